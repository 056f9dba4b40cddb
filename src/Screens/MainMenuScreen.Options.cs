/*
 * Loads the main menu's five textures through contentmanager into private fields of the partial
 * MainMenuScreen class.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using SpaceEscape.Managers;


namespace SpaceEscape.Screens
{
    partial class MainMenuScreen : GameScreen
    {

        private Texture2D mainimg, playimg, playwalksimg, instructionsimg, creditsimg;
        
        /// <summary>
        /// Call this before reading the fields, since they stay null until it runs; each path names
        /// a content asset relative to the content manager's root directory.
        /// </summary>
        public void loadContent()
        {
            playwalksimg = contentmanager.Load<Texture2D>("Sprites/mainMenuPlayWalking");
            mainimg = contentmanager.Load<Texture2D>("Sprites/Play_screen");
            playimg = contentmanager.Load<Texture2D>("Sprites/Start_Play");
            instructionsimg = contentmanager.Load<Texture2D>("Sprites/Start_Instruc");
            creditsimg = contentmanager.Load<Texture2D>("Sprites/Start_Credits");

        }
        
        public void setHighlight(int x)
        {
        }



    }
}
