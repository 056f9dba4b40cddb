/*
 * Defines what every screen has in common. Each screen keeps the game state, sprite batch and
 * content manager passed to its constructor, and must implement Update and Draw. It also carries
 * an active flag that starts false, is set by makeActive, is cleared by hide and is read by
 * isActive.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace SpaceEscape.Screens
{
    /// <summary>
    /// Base class of all screens. Holds the state, sprite batch and content manager
    /// </summary>
    abstract class GameScreen
    {
        public GameState gamestate;
        public SpriteBatch spritebatch;
        public ContentManager contentmanager;
        public bool active;

        public abstract void Update(GameTime gametime);
        public abstract void Draw();

        public GameScreen(GameState gs, SpriteBatch sb, ContentManager cm)
        {
            gamestate = gs;
            spritebatch = sb;
            contentmanager = cm;
            active = false;
        }

        public void makeActive()
        {
            active = true;
        }

        public void hide()
        {
            active = false;
        }

        public bool isActive()
        {
            if (active)
                return true;
            else
                return false;
        }
    }
}
