/*
 * Builds a rectangular physics block the size of its texture, with full restitution and a "Bounce"
 * tag, placed at the given position.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using FarseerGames.FarseerPhysics.Collisions;
using FarseerGames.FarseerPhysics;
using FarseerGames.FarseerPhysics.Factories;
using SpaceEscape.Controls;

namespace SpaceEscape.Objects
{
    class Bounce : PShape
    {
        private bool onBounce;
        
        public Bounce(Vector2 position, Texture2D texture, float mass, PhysicsSimulator phys)
            : base(position, texture, mass)
        {
            // Body and geometry both take the texture's pixel width and height, so the collision
            // box matches the sprite.
            body = BodyFactory.Instance.CreateRectangleBody(texture.Width, texture.Height, mass);
            body.Position = position;
            
            geom = GeomFactory.Instance.CreateRectangleGeom(body, texture.Width, texture.Height);
            geom.CollisionEnabled = true;
            geom.Tag = "Bounce";
            // A coefficient of 1.0 asks the physics engine for fully elastic contacts with this
            // block.
            geom.RestitutionCoefficient = 1.0f;
        }

        public bool isOnBounceBlock()
        {
            return onBounce;
        }
    }
}
