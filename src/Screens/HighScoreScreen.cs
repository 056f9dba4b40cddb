/*
 * Shows a static results screen: a background image, the player's score and a prompt to play
 * again, with all text drawn through SpaceFont.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using SpaceEscape.Controls;

namespace SpaceEscape.Screens
{
    class HighScoreScreen : GameScreen
    {
        private Texture2D highscoretexture;
        private SpaceFont spacefont;
        private string yourscore;

        public HighScoreScreen(GameState gs, SpriteBatch sb, ContentManager cm, int score)
            : base(gs, sb, cm)
        {
            highscoretexture = cm.Load<Texture2D>("Sprites/highscores_background");
            spacefont = new SpaceFont(sb, cm);
            // The score is kept as text because it is only ever drawn, through DrawNumbers.
            yourscore = score.ToString();
        }

        public void setScore(int newscore)
        {
            yourscore = newscore.ToString();
        }

        /// <summary>
        /// Left empty because the screen has nothing to animate; ScreenManager handles its Enter
        /// and Escape keys.
        /// </summary>
        public override void Update(GameTime gameTime)
        {

        }

        public override void Draw()
        {
            spritebatch.Begin();
            // Drawn at the origin at the texture's own pixel size, so the image is not scaled.
            spritebatch.Draw(highscoretexture, new Rectangle(0, 0, highscoretexture.Width, highscoretexture.Height), Color.White);
            // The batch is ended before the SpaceFont calls, which use the same SpriteBatch given
            // to SpaceFont at construction, so the text is drawn after the background.
            spritebatch.End();
            spacefont.DrawLetters("Your score", 225, 100);
            spacefont.DrawNumbers(yourscore, 340, 250);
            spacefont.DrawLetters("Press Enter to", 175, 400);
            spacefont.DrawLetters("Play Again", 230, 450);
        }
    }
}
