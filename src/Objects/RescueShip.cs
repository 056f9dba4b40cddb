/*
 * Replaces the full-size body and geom made by the base constructor with ones 171 pixels shorter,
 * moved down by 171, so collisions use only the lower part of the texture.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using FarseerGames.FarseerPhysics.Collisions;
using FarseerGames.FarseerPhysics.Factories;

namespace SpaceEscape.Objects
{
    class RescueShip : PShape
    {
        public RescueShip(Vector2 position, Texture2D texture, float mass)
            : base(position, texture, mass)
        {
            // These new objects replace the references to the ones PShape created, so those are no
            // longer used.
            body = BodyFactory.Instance.CreateRectangleBody(texture.Width, texture.Height - 171, mass);
            body.Position = Vector2.Add(position, new Vector2(0, 171));
            geom = GeomFactory.Instance.CreateRectangleGeom(body, texture.Width, texture.Height - 171);
        }
    }
}
