/*
 * Runs the game's screen flow as a state machine. Each screen carries its own active flag, and
 * every frame Update and Draw look for the first active screen in a fixed order and handle only
 * that one. Update compares the keyboard with the previous frame's state to catch fresh Enter and
 * Space presses, and moves between screens by hiding one and activating the next. All screens
 * share one SpriteBatch, ContentManager and GameState, and Draw also pauses or resumes the looping
 * background music.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using SpaceEscape.Screens;
using SpaceEscape.Managers;

namespace SpaceEscape.Controls
{
    class ScreenManager
    {
        private MainMenuScreen mainmenuscreen;
        private PlayScreen playscreen;
        private PauseScreen pausescreen;
        private GameOverScreen gameoverscreen;
        private WinScreen winscreen;
        private HighScoreScreen highscorescreen;
        private EntryScreen entryscreen;
        private SpriteBatch spritebatch;
        private ContentManager contentmanager;
        private Song backgroundSong;
        /// <summary>
        /// Keyboard state from the previous Update, kept so Enter and Space act once per press
        /// rather than on every frame the key is held.
        /// </summary>
        private KeyboardState prevKS;
        private SoundManager soundManager;
        private bool quit;
        /// <summary>
        /// Passed to every screen at construction, so they all hold references to the same
        /// GameState object.
        /// </summary>
        private GameState gamestate;
        public ScreenManager(SpriteBatch sb, ContentManager cm)
        {
            gamestate = new GameState();

            // Seeding from the current keyboard means a key already held when the manager is built
            // does not count as a new press on the first Update.
            prevKS = Keyboard.GetState();
            spritebatch = sb;
            contentmanager = cm;
            backgroundSong = cm.Load<Song>("Songs/backgroundSong");
            soundManager = new SoundManager(cm);

            mainmenuscreen = new MainMenuScreen(gamestate, spritebatch, contentmanager);
            playscreen = new PlayScreen(gamestate, spritebatch, contentmanager);
            pausescreen = new PauseScreen(gamestate, spritebatch, contentmanager);
            gameoverscreen = new GameOverScreen(gamestate, spritebatch, contentmanager);
            // The starting score of 0 is replaced through setScore just before this screen is
            // activated from the entry screen.
            highscorescreen = new HighScoreScreen(gamestate, spritebatch, contentmanager, 0);
            // Before this screen is activated, Update gives it the play screen's power-ups and
            // time through setPowerUps and setTime.
            winscreen = new WinScreen(gamestate, spritebatch, contentmanager, 1, 1);
            entryscreen = new EntryScreen(gamestate, spritebatch, contentmanager, 0);
            mainmenuscreen.makeActive();
            // The song loops at a quarter of full volume; Draw later pauses and resumes it rather
            // than restarting it.
            MediaPlayer.IsRepeating = true;
            MediaPlayer.Play(backgroundSong);
            MediaPlayer.Volume = 0.25f;
            quit = false;
        }

        public void Update(GameTime gametime)
        {
            KeyboardState currKS = Keyboard.GetState();

            // The else-if chain handles at most one screen per frame, so if two were ever active,
            // the one earlier in this order would win.
            if (mainmenuscreen.isActive())
            {
                // Fires only on the frame Enter goes from up to down. Holding Enter for three
                // frames gives down/up, then down/down twice, so only one transition happens.
                if (currKS.IsKeyDown(Keys.Enter) && prevKS.IsKeyUp(Keys.Enter))
                {
                    mainmenuscreen.hide();
                    playscreen.makeActive();
                }
                else
                {
                    mainmenuscreen.Update(gametime);
                }
            }
            else if (playscreen.isActive())
            {
                if (currKS.IsKeyDown(Keys.Space) && prevKS.IsKeyUp(Keys.Space))
                {
                    playscreen.hide();
                    pausescreen.makeActive();
                    soundManager.Play(SoundManager.coolsound2);
                }
                else if (playscreen.isDead())
                {
                    playscreen.hide();
                    gameoverscreen.makeActive();
                    // The game over Draw never calls Resume, so the music stays paused until the
                    // main menu or play screen is drawn again.
                    MediaPlayer.Pause();
                }
                // This check runs after the pause and death branch, whatever that branch did. When
                // the play screen has not won, it is updated in this frame even if it was just
                // hidden.
                if (playscreen.hasWon())
                {
                    playscreen.hide();
                    winscreen.setPowerUps(playscreen.getPowerups());
                    winscreen.setTime(playscreen.getTime());
                    winscreen.makeActive();
                }
                else
                {
                    playscreen.Update(gametime);
                }
            }
            else if (pausescreen.isActive())
            {
                if (currKS.IsKeyDown(Keys.Space) && prevKS.IsKeyUp(Keys.Space))
                {
                    pausescreen.hide();
                    playscreen.makeActive();
                    // Stops the sound started when the game was paused, so it does not carry on
                    // into play.
                    soundManager.Stop(SoundManager.coolsound2);
                }
                else if (currKS.IsKeyDown(Keys.Escape))
                {
                    pausescreen.hide();
                    quit = true;
                }
                else
                {
                    pausescreen.Update(gametime);
                }
            }
            else if (gameoverscreen.isActive())
            {
                if (currKS.IsKeyDown(Keys.Enter) && prevKS.IsKeyUp(Keys.Enter))
                {
                    gameoverscreen.hide();
                    // The new play screen is built before gamestate is replaced, so it receives
                    // the old GameState instance, like every screen built in the constructor.
                    playscreen = new PlayScreen(gamestate, spritebatch, contentmanager);
                    gamestate = new GameState();
                    mainmenuscreen.makeActive();
                }
                else if (currKS.IsKeyDown(Keys.Escape))
                {
                    gameoverscreen.hide();
                    quit = true;
                }
                else
                {
                    gameoverscreen.Update(gametime);
                }
            }
            else if (winscreen.isActive())
            {
                if (currKS.IsKeyDown(Keys.Enter) && prevKS.IsKeyUp(Keys.Enter))
                {
                    winscreen.hide();
                    // A new play screen gives the next run a fresh start. The hidden win screen is
                    // kept because the entry and high score steps read its score.
                    playscreen = new PlayScreen(gamestate, spritebatch, contentmanager);
                    // A fresh entry screen takes the keyboard state now, so the held Enter is not
                    // typed as a letter.
                    entryscreen = new EntryScreen(gamestate, spritebatch, contentmanager, winscreen.getScore());
                    entryscreen.makeActive();
                }
                else if (currKS.IsKeyDown(Keys.Escape))
                {
                    winscreen.hide();
                    quit = true;
                }
                else
                {
                    winscreen.Update(gametime);
                }
            }
            else if (entryscreen.isActive())
            {
                if (currKS.IsKeyDown(Keys.Enter) && prevKS.IsKeyUp(Keys.Enter))
                {
                    entryscreen.hide();
                    // The score shown on the high score screen comes from the win screen, which
                    // still holds it while hidden.
                    highscorescreen.setScore(winscreen.getScore());
                    highscorescreen.makeActive();
                }
                else if (currKS.IsKeyDown(Keys.Escape))
                {
                    entryscreen.hide();
                    quit = true;
                }
                else
                {
                    entryscreen.Update(gametime);
                }
            }
            else if (highscorescreen.isActive())
            {
                if (currKS.IsKeyDown(Keys.Enter) && prevKS.IsKeyUp(Keys.Enter))
                {
                    highscorescreen.hide();
                    mainmenuscreen.makeActive();
                }
                else if (currKS.IsKeyDown(Keys.Escape))
                {
                    highscorescreen.hide();
                    quit = true;
                }
                else
                {
                    highscorescreen.Update(gametime);
                }
            }
            // Saved last so every branch above compares against the same previous frame.
            prevKS = currKS;
        }

        /// <summary>
        /// Picks the active screen in the same order as Update and sets the music to match: resumed
        /// on the menu and play screens, paused on the pause screen, and left unchanged on the
        /// others.
        /// </summary>
        public void Draw()
        {
            if (mainmenuscreen.isActive())
            {
                mainmenuscreen.Draw();
                MediaPlayer.Resume();
            }
            else if (playscreen.isActive())
            {
                playscreen.Draw();
                MediaPlayer.Resume();
            }
            else if (pausescreen.isActive())
            {
                pausescreen.Draw();
                MediaPlayer.Pause();
            }
            else if (gameoverscreen.isActive())
            {
                gameoverscreen.Draw();
            }
            else if (winscreen.isActive())
            {
                winscreen.Draw();
            }
            else if (entryscreen.isActive())
            {
                entryscreen.Draw();
            }
            else if (highscorescreen.isActive())
            {
                highscorescreen.Draw();
            }
        }

        /// <summary>
        /// Becomes true after Escape on the pause, game over, win, name entry or high score
        /// screen, and is never reset.
        /// </summary>
        public bool hasQuit()
        {
            if (quit)
            {
                return true;
            }
            return false;
        }

    }
}
