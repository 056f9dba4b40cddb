/*
 * Cuts a sprite sheet into frame rectangles, taken down each column and then across, and steps
 * through them at a rate based on time. Update moves a fractional frame counter forward and either
 * wraps it or stops on the last frame. Update is also the only place that sets the source
 * rectangle, so it must run before Draw shows anything. Draw places the current frame's centre at
 * the position.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SpaceEscape
{
    class SpriteAnimation
    {
        private String name = "";
        public String Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        private List<Rectangle> frames;

        private bool isLooped;
        private bool isStarted;
        public bool IsStarted
        {
            get
            {
                return isStarted;
            }
            set
            {
                isStarted = value;
            }
        }

        private float currentFrame;
        private float framesPerSecond;

        private int num_frames;

        private Texture2D sprite_sheet;
        private Vector2 position;
        public Vector2 Position
        {
            get
            {
                return position;
            }
            set
            {
                position = value;
            }
        }
        private Rectangle source;
        protected Vector2 origin;
        private Vector2 frame_size;


        public SpriteAnimation(Texture2D ss_texture, Vector2 ss_position, Vector2 f_size, int nframes)
        {
            frames = new List<Rectangle>();
            sprite_sheet = ss_texture;
            position = ss_position;
            frame_size = f_size;
            num_frames = nframes;
            Initialize();

        }

        public float getCurrentFrame()
        {
            return currentFrame;
        }

        /// <summary>
        /// Indices start at 1, and both 0 and 1 give the top-left cell. For example, on a sheet
        /// three cells wide and four tall, index 6 starts at row 6, column 1; one pass of the loop
        /// gives column 2, row 2. Indices beyond the sheet's cell count clamp to the bottom-right
        /// cell.
        /// </summary>
        public Rectangle CalculateSource(int index)
        {
            if (index <= 0)
            {
                return new Rectangle(0, 0, (int)frame_size.X, (int)frame_size.Y);
            }

            int row = index, col = 1;
            int x = (int)frame_size.X, y = (int)frame_size.Y;
            int wCount = sprite_sheet.Width / x;
            int hCount = sprite_sheet.Height / y;
            while (row > hCount)
            {
                col++;
                row -= hCount;
            }
            if (index > (hCount * wCount))
            {
                col = wCount;
                row = hCount;
            }
            return new Rectangle((col - 1) * x, (row - 1) * y, x, y);
        }

        public void dontLoop()
        {
            isLooped = false;
        }

        public void Initialize()
        {
            framesPerSecond = 15;
            currentFrame = 0;
            isLooped = true;
            isStarted = true;

            // Centring the origin makes position the middle of the frame rather than its top-left
            // corner.
            origin = new Vector2(frame_size.X / 2, frame_size.Y / 2);

            // Frames are numbered 1 to num_frames, which matches the 1-based indexing of
            // CalculateSource.
            for (int i = 1; i <= num_frames; i++)
            {
                frames.Add(CalculateSource(i));
            }
        }

        public void setFrameSpeed(float f)
        {
            framesPerSecond = f;
        }

        public void Update(GameTime gameTime)
        {
            if (isStarted)
            {
                // At the default 15 frames per second and a 1/60 s tick, the counter rises by 0.25
                // each update, so each frame stays on screen for four updates.
                currentFrame += framesPerSecond * (float)gameTime.ElapsedGameTime.TotalSeconds;
                if (isLooped)
                {
                    // The float remainder keeps the fractional part, so the timing stays smooth
                    // when the animation wraps.
                    currentFrame %= frames.Count;
                }
                else if (currentFrame >= frames.Count)
                {
                    // Once at or past the end, the animation stops on the last frame and isStarted
                    // stays false until it is set again.
                    currentFrame = frames.Count - 1;
                    isStarted = false;
                }

            }
            // The cast truncates the counter to pick a frame, so num_frames must be at least 1 or
            // this indexing fails.
            source = frames[(int)currentFrame];
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            spriteBatch.Draw(sprite_sheet, position, source, Color.White, 0f, origin, 1.0f, SpriteEffects.None, 0);
        }

    }
}
