/*
 * Builds the main game loop around a ScreenManager. It sets a 600-pixel back buffer height and
 * creates the manager once the sprite batch exists. Each frame it forwards Update and Draw to the
 * manager. The game exits when the first gamepad's Back button is pressed or when the manager
 * reports that it has quit.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

using SpaceEscape.Controls;
using SpaceEscape.Managers;

namespace SpaceEscape
{
    public class Game : Microsoft.Xna.Framework.Game
    {
        GraphicsDeviceManager graphics;
        SpriteBatch spriteBatch;
        ScreenManager screenManager;

        public Game()
        {
            graphics = new GraphicsDeviceManager(this);
            graphics.PreferredBackBufferHeight = 600;
            Content.RootDirectory = "Content";
        }

        protected override void Initialize()
        {
           
            base.Initialize();
        }

        protected override void LoadContent()
        {
            // Create a new SpriteBatch, which can be used to draw textures.
            spriteBatch = new SpriteBatch(GraphicsDevice);

            // SpriteBatch needs GraphicsDevice, which is ready by LoadContent, so the manager that
            // shares this batch and content manager is built here and not in the constructor.
            screenManager = new ScreenManager(spriteBatch, Content);

        }

        protected override void UnloadContent()
        {
        }

        protected override void Update(GameTime gameTime)
        {
            Keyboard.GetState();

            // Allows the game to exit
            if (GamePad.GetState(PlayerIndex.One).Buttons.Back == ButtonState.Pressed)
                this.Exit();

            screenManager.Update(gameTime);

            // The quit flag is checked after the screens update, so a quit chosen in this frame
            // ends the game on this same frame.
            if (screenManager.hasQuit())
                this.Exit();

            base.Update(gameTime);
        }

        protected override void Draw(GameTime gameTime)
        {
            // The clear comes before the screens draw, so any area a screen leaves undrawn shows
            // this colour.
            GraphicsDevice.Clear(Color.CornflowerBlue);
            
            screenManager.Draw();
            
            base.Draw(gameTime);

        }

    }

}
