/*
 * Creates a box whose body and collision geometry match the texture's width and height. Collision
 * is enabled and the geometry is tagged "RGravity", so code handling contacts can tell it apart
 * from other shapes. gravityIsReversed returns the reversedGravity field.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using FarseerGames.FarseerPhysics.Factories;
using FarseerGames.FarseerPhysics;

namespace SpaceEscape.Objects
{
    /// <summary>
    /// For the Reverse Gravity box. Sets the tag
    /// </summary>
    class RGravity : PShape
    {

        bool reversedGravity;

        public RGravity(Vector2 position, Texture2D texture, float mass, PhysicsSimulator phys )
            : base(position, texture, mass)
        {
            body = BodyFactory.Instance.CreateRectangleBody(texture.Width, texture.Height, mass);
            body.Position = position;
            geom = GeomFactory.Instance.CreateRectangleGeom(body, texture.Width, texture.Height);
            geom.CollisionEnabled = true;
            geom.Tag = "RGravity";
        }

        public bool gravityIsReversed()
        {
            return reversedGravity;
        }
    }
}
