/*
 * Static pause screen: Update does nothing, and Draw paints the pausescreen texture at its own
 * width and height from the top-left corner inside one Begin and End batch; no keys are read here.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace SpaceEscape.Screens
{
    class PauseScreen : GameScreen
    {
        Texture2D pausetexture;
        public PauseScreen(GameState gs, SpriteBatch sb, ContentManager cm)
            : base(gs,sb,cm)
        {
            pausetexture = cm.Load<Texture2D>("Sprites/pausescreen");
        }

        public override void Update(GameTime gameTime)
        {
        }

        public override void Draw()
        {
            spritebatch.Begin();
            spritebatch.Draw(pausetexture, new Rectangle(0, 0, pausetexture.Width, pausetexture.Height), Color.White);
            spritebatch.End();
               
        }
    }
}
