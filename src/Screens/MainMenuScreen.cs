/*
 * Draws the title screen: a background, a slowly turning planet built from glow, land and shading
 * layers, the title artwork on top, and a "Press Enter to Start" prompt. The constructor loads
 * every texture and creates the font. Update only advances the planet's angle, and Draw applies
 * that angle to the land layer alone.
 */
using SpaceEscape;
using SpaceEscape.Objects;
using FarseerGames.FarseerPhysics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Media;
using FarseerGames.FarseerPhysics.Factories;
using FarseerGames.FarseerPhysics.Collisions;
using FarseerGames.FarseerPhysics.Dynamics;

namespace SpaceEscape.Screens
{
    partial class MainMenuScreen : GameScreen
    {
        Texture2D titlebackground;
        Texture2D titlewords;
        Texture2D planet;
        Texture2D planetShading;
        Texture2D planetGlow;
        float planetRotation;
        float planetRotationRate;
        private SpaceFont spacefont;
        

        public MainMenuScreen(GameState gs, SpriteBatch sb,ContentManager cm)
            : base(gs,sb,cm)
        {
            titlebackground = cm.Load<Texture2D>("Sprites/anotherbackground");
            planet = cm.Load<Texture2D>("Sprites/planet_land");
            planetShading = cm.Load<Texture2D>("Sprites/planet_shading");
            planetGlow = cm.Load<Texture2D>("Sprites/planet_glow");
            planetRotation = 0.0f;
            // Radians added once per Update. At XNA's default of 60 updates per second, the planet
            // turns about 0.012 radians each second.
            planetRotationRate = 0.0002f;
            
            
            titlewords = cm.Load<Texture2D>("Sprites/titlescreen_wordsonly_altcontrols");
            spacefont = new SpaceFont(sb, cm);
        }

        public override void Update(GameTime gameTime)
        {
            planetRotation += planetRotationRate;
            
        }

        public override void Draw()
        {
            spritebatch.Begin();
            spritebatch.Draw(titlebackground, new Rectangle(0, 0, titlebackground.Width, titlebackground.Height), Color.White);
            // All three layers share centre (400, 1100), scale .75 and the land texture's
            // half-size as origin, so glow and shading stay centred on the land. Because they are
            // drawn in this order, the glow sits behind the land and the shading lies over it.
            spritebatch.Draw(planetGlow, new Vector2(400, 1100), null, Color.White, 0, new Vector2(planet.Width / 2, planet.Height / 2), .75f, SpriteEffects.None, 0.0f);   
            spritebatch.Draw(planet, new Vector2(400, 1100), null, Color.White, planetRotation, new Vector2(planet.Width / 2, planet.Height / 2), .75f, SpriteEffects.None, 0.0f);
            spritebatch.Draw(planetShading, new Vector2(400, 1100), null, Color.White, 0, new Vector2(planet.Width / 2, planet.Height / 2), .75f, SpriteEffects.None, 0.0f);

            spritebatch.Draw(titlewords, new Rectangle(0, 0, titlewords.Width, titlewords.Height), Color.White);

            spritebatch.End();
            
            spacefont.DrawLetters("Press Enter to Start", 50, 450);
            
        }
    }
    
}
