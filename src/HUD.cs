using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace SpaceEscape
{
    /// <summary>
    /// Handles all of the HUD Graphics
    /// </summary>
    class HUD
    {
        //Current Variables that are either updated or ticked down, and then used to visualize the state of the in-game current variables
        private float oxygen, fuel, progress;

        //HUD sprites
        private Texture2D hud, barBackground, oxygenBar, fuelBar, progressBar, progressAvatar;

        //Positions for each of the HUD sprites;
        private Vector2 position, oxygenPosition, fuelPosition, progressPosition, progressEnd, currentProgress;

        //Rectangles so that the oxygen and fuel bar can be sliced to fit the meters
        private Rectangle oxygenRect, fuelRect;

        public HUD(ContentManager cm)
        {
            //Load the HUD sprites
            hud = cm.Load<Texture2D>("Sprites/hud_main");
            // Draw order sets the layers: bar background, then the cropped meters, then the frame,
            // progress bar and avatar on top.
            barBackground = cm.Load<Texture2D>("Sprites/hud_background");
            oxygenBar = cm.Load<Texture2D>("Sprites/hud_oxygen");
            fuelBar = cm.Load<Texture2D>("Sprites/hud_fuel");
            progressBar = cm.Load<Texture2D>("Sprites/hud_progressbar");
            progressAvatar = cm.Load<Texture2D>("Sprites/hud_progressavatar");

            //Set the default values for each variable here
            oxygen = 1.0f;
            fuel = 1.0f;
            progress = 0;

            //Set the positions of each HUD sprite
            position = new Vector2(0, -20);
            oxygenPosition = new Vector2(48, 4);
            fuelPosition = new Vector2(48, 25);
            progressPosition = new Vector2(437, 10);
            currentProgress = progressPosition;
            // The avatar moves along x from 437 to 728, a span of 291 pixels.
            progressEnd = new Vector2(728, 10);

            //Set the rectangles for the oxygen and fuel bars
            oxygenRect = new Rectangle(0, 0, (int)(oxygen * oxygenBar.Width), oxygenBar.Height);
            fuelRect = new Rectangle(0, 0, (int)(fuel * fuelBar.Width), fuelBar.Height);
        }

        /// <summary>
        /// Update all the current values to be shown via the hud bars
        /// </summary>
        /// <param name="oxygen">Current Oxygen percent</param>
        /// <param name="fuel">Current Fuel Percent</param>
        /// <param name="progress">Current progression percent</param>
        public void Update(float oxygen, float fuel, float progress)
        {
            this.oxygen = oxygen;
            this.fuel = fuel;
            this.progress = progress;

            // Progress is a 0-to-1 fraction: 0.5 puts the avatar at 437 + 145.5 = 582.5.
            currentProgress.X = progressPosition.X + progress * (progressEnd.X - progressPosition.X);

            // Meters are cropped from the left by their fraction: an oxygen value of 0.5 on a
            // 200-pixel bar shows its left 100 pixels.
            oxygenRect = new Rectangle(0, 0, (int)(oxygen * oxygenBar.Width), oxygenBar.Height);
            fuelRect = new Rectangle(0, 0, (int)(fuel * fuelBar.Width), fuelBar.Height);
        }

        //Draws all the HUD sprites at their positions
        public void Draw(SpriteBatch sb)
        {
            sb.Draw(barBackground, position, Color.White);
            // The crop rectangle sets only the source region, so the on-screen position comes from
            // oxygenPosition.
            sb.Draw(oxygenBar, oxygenPosition, oxygenRect, Color.White);
            sb.Draw(fuelBar, fuelPosition, fuelRect, Color.White);
            sb.Draw(hud, position, Color.White);
            sb.Draw(progressBar, position, Color.White);
            sb.Draw(progressAvatar, currentProgress, Color.White);
        }
    }
}
