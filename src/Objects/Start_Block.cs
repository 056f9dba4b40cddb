/*
 * Uses the asteroid outline as the level's starting floor, tags its geometry "start_block" and
 * exposes the body position.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using FarseerGames.FarseerPhysics.Collisions;
using FarseerGames.FarseerPhysics.Factories;
using Microsoft.Xna.Framework.Input;



namespace SpaceEscape.Objects
{
    /// <summary>
    /// The floor of the starting block. Sets the tag of this object
    /// </summary>
    class Start_Block : Asteroid
    {

        public Start_Block(Vector2 position, Texture2D texture, float mass) : base(position, texture, mass)
        {
            geom.Tag = "start_block";
        }

        public Vector2 getPosition()
        {
            return body.Position;
        }

        /// <summary>
        /// Y is saved before the base update and written back after it, so only horizontal movement
        /// from that update survives.
        /// </summary>
        public override void Update(GameTime gameTime)
        {
            float fixed_y = body.Position.Y;
            base.Update(gameTime);
            body.Position = new Vector2(body.Position.X, fixed_y);
        }
    }
}
