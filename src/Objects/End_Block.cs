/*
 * A RescueShip tagged "end_block" so that collision code can recognise it. Its Update applies the
 * stored force, then moves the body sideways by the scroll speed plus its own fixed speed. It also
 * exposes the body's position and an on-screen flag.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using FarseerGames.FarseerPhysics.Collisions;
using FarseerGames.FarseerPhysics.Factories;

namespace SpaceEscape.Objects
{
    class End_Block : RescueShip
    {
        private bool is_on_screen;
        public End_Block(Vector2 position, Texture2D texture, float mass)
            : base(position, texture, mass)
        {
            // Sets the tag on the shorter geom that RescueShip created, not on the base's "wall"
            // geom that RescueShip replaced.
            geom.Tag = "end_block";

        }

        public Vector2 getPosition()
        {
            return body.Position;
        }

        public bool on_screen()
        {
            return is_on_screen;
        }

        public virtual void Update(GameTime gameTime)
        {

            // The horizontal moves below set body.Position directly, once per call and not scaled
            // by elapsed time; for example, a scroll of -3 and a vel of 1 move the body 2 pixels
            // left each frame.
            body.ApplyForce(force);

            Vector2 drift = new Vector2(scroll_speed, 0);
            body.Position = Vector2.Add(body.Position, drift);

            Vector2 move = new Vector2(vel, 0);
            body.Position = Vector2.Add(body.Position, move);

        }
    }
}
