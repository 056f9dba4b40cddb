using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using SpaceEscape.Managers;


namespace SpaceEscape.Screens
{
    class MainMenuScreen : GameScreen
    {

        private Texture2D mainimg, playimg, playwalksimg, instructionsimg, creditsimg;
        
        public MainMenuScreen(GameState gs, SpriteBatch sb, ContentManager cm)
            :base(gs,sb,cm)
        {
            // Textures are loaded once here, so Draw can assume every field is set.
            loadContent();
        }
        public void loadContent()
        {
            playwalksimg = contentmanager.Load<Texture2D>("Sprites/mainMenuPlayWalking");
            mainimg = contentmanager.Load<Texture2D>("Sprites/Play_screen");
            playimg = contentmanager.Load<Texture2D>("Sprites/Start_Play");
            instructionsimg = contentmanager.Load<Texture2D>("Sprites/Start_Instruc");
            creditsimg = contentmanager.Load<Texture2D>("Sprites/Start_Credits");

        }
        
        public override void Update(GameTime gametime)
        {
            
        }
        public override void Draw()
        {
            
            // Layers are drawn in call order, so the walking figure goes first and the menu art is
            // painted over it; the three option images sit 140 pixels apart at x 225.
            spritebatch.Begin();
            spritebatch.Draw(playwalksimg, new Vector2(0, 0), Color.White);
            spritebatch.Draw(mainimg, new Vector2(0, 0), Color.White);
            spritebatch.Draw(playimg, new Vector2(225, 220), Color.White);
            spritebatch.Draw(instructionsimg, new Vector2(225, 360), Color.White);
            spritebatch.Draw(creditsimg, new Vector2(225, 500), Color.White);
            
            spritebatch.End();
            
        }

        /// <summary>
        /// Takes an option index but changes nothing, so no option is ever drawn highlighted.
        /// </summary>
        public void setHighlight(int x)
        {
        }



    }
}
