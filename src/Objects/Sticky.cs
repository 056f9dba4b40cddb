/*
 * Block given a rectangle body sized to its texture and tagged "Sticky", the tag the Player
 * collision handler maps to code 4; it attaches no collision handler and does nothing in Update.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using FarseerGames.FarseerPhysics;
using FarseerGames.FarseerPhysics.Factories;
using FarseerGames.FarseerPhysics.Dynamics;
using FarseerGames.FarseerPhysics.Collisions;

namespace SpaceEscape.Objects
{
    class Sticky : PShape
    {

        private bool onSticky;


        public Sticky(Vector2 position, Texture2D texture, float mass, PhysicsSimulator phys)
            : base(position, texture, mass)
        {
            body = BodyFactory.Instance.CreateRectangleBody(texture.Width, texture.Height, mass);
            body.Position = position;
            geom = GeomFactory.Instance.CreateRectangleGeom(body, texture.Width, texture.Height);
            geom.CollisionEnabled = true;
            geom.Tag = "Sticky";
        }

        public override void Update(GameTime gameTime)
        {

        }

        public bool onStickyBlock()
        {
            // This reports onSticky, which nothing in this class assigns, so it keeps its default
            // of false.
            return onSticky;
        }

    }
}
