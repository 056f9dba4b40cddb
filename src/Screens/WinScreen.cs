/*
 * Shows the win backdrop with the time value, the powerup count, the points each earns and the
 * total. The values come from the constructor and can be replaced through the setters. Update does
 * nothing, and Draw renders the numbers with SpaceFont after the backdrop's batch ends.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace SpaceEscape.Screens
{
    /// <summary>
    /// Shown when the player wins. Draws the time, powerups and the total score
    /// </summary>
    class WinScreen : GameScreen
    {
        private Texture2D wintexture;
        private SpaceFont spacefont;
        private int powerups;
        private float time;

        public WinScreen(GameState gs, SpriteBatch sb, ContentManager cm, int p, float t)
            : base(gs, sb, cm)
        {
            wintexture = cm.Load<Texture2D>("Sprites/winscreen_with_score");
            powerups = p;
            time = t;
            spacefont = new SpaceFont(sb, cm);
        }

        public int getScore()
        {
            // Each powerup is worth 50 and each whole unit of time 10000, rounded once at the end.
            // For example, 2 powerups and time 0.5 give 100 + 5000 = 5100.
            return (int)Math.Round(50 * powerups + 10000f * time);
        }

        public void setPowerUps(int p)
        {
            powerups = p;
        }

        public void setTime(float t)
        {
            time = t;
        }

        public override void Update(GameTime gameTime)
        {
        }

        public override void Draw()
        {
            spritebatch.Begin();
            spritebatch.Draw(wintexture, new Rectangle(0, 0, wintexture.Width, wintexture.Height), Color.White);
            spritebatch.End();

            string powerupText = powerups.ToString();
            // Time is shown as a rounded percentage, so 0.5 shows as 50.
            int timePercent = (int)Math.Round(time * 100f);
            string timeText = timePercent.ToString();
            spacefont.DrawNumbers(timeText, 225, 365);
            spacefont.DrawNumbers(powerupText, 245, 425);

            int powerupPoints = powerups * 50;
            string powerupPointsText = powerupPoints.ToString();
            // The cast drops any fraction, so time 0.5 shows 5000 points.
            int timePoints = (int)(time * 10000f);
            string timePointsText = timePoints.ToString();
            spacefont.DrawNumbers(timePointsText, 575, 365);
            spacefont.DrawNumbers(powerupPointsText, 575, 425);

            string scoreText = getScore().ToString();
            spacefont.DrawNumbers(scoreText, 575, 530);
        }
    }
}
