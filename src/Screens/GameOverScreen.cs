/*
 * Static game-over screen: Update does nothing. Draw paints the gameover texture at its own size
 * from the top-left corner, then writes three lines of prompt text through SpaceFont after the
 * batch ends. The Enter and Esc keys named in the prompt are not read in this class.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace SpaceEscape.Screens
{
    class GameOverScreen : GameScreen
    {

        Texture2D gameoverscreen;
        SpaceFont spacefont;

        public GameOverScreen(GameState gs, SpriteBatch sb, ContentManager cm)
            : base(gs,sb,cm)
        {
            gameoverscreen = cm.Load<Texture2D>("Sprites/gameover");
            spacefont = new SpaceFont(sb, cm);
        }

        public override void Update(GameTime gameTime)
        {
        }

        public override void Draw()
        {
            spritebatch.Begin();
            spritebatch.Draw(gameoverscreen, new Rectangle(0, 0, gameoverscreen.Width, gameoverscreen.Height), Color.White);
            spritebatch.End();
            spacefont.DrawLetters("Press Enter to", 150, 400);
            spacefont.DrawLetters("Try Again", 250, 450);
            spacefont.DrawLetters("Press Esc to Quit", 100, 550);
        }
    }
}
