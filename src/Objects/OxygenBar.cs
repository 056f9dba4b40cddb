/*
 * Animated oxygen gauge that also keeps a score: Update adds elapsed milliseconds to a timer and,
 * each time it passes depletionRate, moves the frame down one row and lowers the score by 0.01
 * until suffocation. LoadContent places the 600x30 bar at (100, 50), the caller must assign
 * barSpriteSheet, and Draw copies the row that Update last chose.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using FarseerGames.FarseerPhysics.Factories;
using FarseerGames.FarseerPhysics.Collisions;
using FarseerGames.FarseerPhysics.Dynamics;


namespace SpaceEscape.Objects
{
    class OxygenBar
    {
        
        public Texture2D barSpriteSheet;

        float timer = 0f;
        /// <summary>
        /// Milliseconds per step; each step moves one frame, up to the last of frameCount, and
        /// takes 0.01 off the score.
        /// </summary>
        float depletionRate = 500f;
        int currentFrame = 0;
        int frameCount = 20;
        int spriteWidth = 600;
        int spriteHeight = 30;
        Rectangle sourceRect;
        Rectangle destinationRect;
        float score = 1.00f;
        bool suffocated = false;
        

        public OxygenBar()
        {
        }

        public float getScore()
        {
            return score;
        }

        public bool hasSuffocated()
        {
            return suffocated;
        }

        public void LoadContent()
        {
                destinationRect = new Rectangle(100, 50, spriteWidth, spriteHeight);  
        }

        public void Update(GameTime gameTime)
        {
            timer += (float)gameTime.ElapsedGameTime.TotalMilliseconds;
            // The test is strictly greater and the timer is then reset to zero, so any overshoot
            // past 500 ms is dropped rather than carried into the next step.
            if (timer > depletionRate)
            {
                if (currentFrame < frameCount - 1)
                {
                    currentFrame++;
                }
                score -= 0.01f;
                if (score <= 0)
                {
                    // From 1.00 at 0.01 a step this takes about 100 steps, roughly 50 seconds;
                    // every later step sets the frame back to 0.
                    suffocated = true;
                    currentFrame = 0;
                }
                timer = 0f;
            }

            // Frames are stacked vertically: frame 3 reads the 600x30 strip that starts at y = 90.
            sourceRect = new Rectangle(0, currentFrame * spriteHeight, spriteWidth, spriteHeight);
        }
       

        public void Draw(SpriteBatch spriteBatch) //Draw SpriteSheet, just like any other type of draw
        {
            
                spriteBatch.Draw(barSpriteSheet, destinationRect, sourceRect, Color.White);
        }
        
            
    }
}
