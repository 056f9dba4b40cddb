/*
 * Drives the screen flow with the fixture's key taps and frame steps: title to play, pause and
 * resume, game over back to a fresh title, and a win through name entry into the high-score file.
 * Screens and the player are fetched by member name with Get, and a win is forced with Set. Each
 * test starts from fx.StartLevel or fx.Restart, then checks which screen isActive. The high-score
 * test moves the working directory to a new temp folder, because the score file is read and
 * written by a relative name.
 */
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using SpaceEscape.Objects;
using SpaceEscape.Screens;
using Xunit;
using static SpaceEscape.Tests.GameFixture;

namespace SpaceEscape.Tests
{
    /// <summary>
    /// The "game" collection keeps these from running alongside RuleTests.
    /// </summary>
    [Collection("game")]
    public class ScreenTests
    {
        private readonly GameFixture fx;

        public ScreenTests(GameFixture fixture)
        {
            fx = fixture;
        }

        [Fact]
        public void EnterOnTheTitleShowsThePlayScreen()
        {
            var manager = fx.Restart();
            fx.Frames(2);
            Assert.True(Get<MainMenuScreen>(manager, "mainmenuscreen").isActive());
            fx.Tap(Keys.Enter);
            Assert.True(Get<PlayScreen>(manager, "playscreen").isActive());
            Assert.False(Get<MainMenuScreen>(manager, "mainmenuscreen").isActive());
        }

        [Fact]
        public void SpacePausesAndResumesAndEscOnThePauseScreenQuits()
        {
            var play = fx.StartLevel();
            var pause = Get<PauseScreen>(fx.Manager, "pausescreen");
            fx.Tap(Keys.Space);
            Assert.True(pause.isActive());
            Assert.False(play.isActive());
            fx.Tap(Keys.Space);
            Assert.True(play.isActive());
            // A third Space pauses again, so that Escape is pressed on the pause screen.
            fx.Tap(Keys.Space);
            fx.Press(Keys.Escape);
            Assert.True(fx.Manager.hasQuit());
        }

        [Fact]
        public void ThePlayerStaysOnTheStartBlockOnTheFirstFramesOfPlay()
        {
            var play = fx.StartLevel();
            var player = Get<Player>(play, "player_obj");
            // Ten frames let the player settle onto the start block; the next thirty may move it
            // by at most one pixel up or down.
            fx.Frames(10);
            Vector2 settled = player.getPosition();
            fx.Frames(30);
            // A fresh level places the player at (100, 270), so settling may lower it by up to 20.
            Assert.InRange(settled.Y, 270, 290);
            Assert.InRange(player.getPosition().X, 95, 105);
            Assert.InRange(player.getPosition().Y, settled.Y - 1, settled.Y + 1);
        }

        [Fact]
        public void GameOverGoesToTheTitleWithAFreshLevelOnEnterAndQuitsOnEsc()
        {
            var play = fx.StartLevel();
            var gameover = Get<GameOverScreen>(fx.Manager, "gameoverscreen");
            // Moving the body down to y 701 and running two frames is enough to end the game.
            Get<Player>(play, "player_obj").GetBody().Position = new Vector2(100, 701);
            fx.Frames(2);
            Assert.True(gameover.isActive());
            fx.Tap(Keys.Enter);
            Assert.True(Get<MainMenuScreen>(fx.Manager, "mainmenuscreen").isActive());
            Assert.Equal(MediaState.Playing, MediaPlayer.State);
            var fresh = Get<PlayScreen>(fx.Manager, "playscreen");
            // Enter builds a new PlayScreen rather than reusing the dead one, with the player back
            // at (100, 270) and alive.
            Assert.NotSame(play, fresh);
            Assert.Equal(new Vector2(100, 270), Get<Player>(fresh, "player_obj").getPosition());
            Assert.False(fresh.isDead());

            // A second death checks the other key: Escape on the game-over screen quits.
            Get<Player>(fx.StartLevel(), "player_obj").GetBody().Position = new Vector2(100, 701);
            fx.Frames(2);
            fx.Press(Keys.Escape);
            Assert.True(fx.Manager.hasQuit());
        }

        /// <summary>
        /// Wins at once and presses Enter on the win screen, with a score of 250.
        /// </summary>
        private EntryScreen WinAndEnter()
        {
            // Setting the play screen's win member makes the next frame switch to the win screen.
            Set(fx.StartLevel(), "win", true);
            fx.Frames(1);
            var win = Get<WinScreen>(fx.Manager, "winscreen");
            Assert.True(win.isActive());
            // 10000 × 0.025 time left + 50 × 0 power-ups = 250.
            win.setTime(.025f);
            win.setPowerUps(0);
            fx.Tap(Keys.Enter);
            return Get<EntryScreen>(fx.Manager, "entryscreen");
        }

        [Fact]
        public void AfterAWinThreeKeysAndTheScoreGoIntoTheHighScoreFileOnceThenTheScoreShows()
        {
            string home = Directory.GetCurrentDirectory();
            // The working directory becomes a new temp folder, restored in finally, so myfile.txt
            // is read and written there and no run sees another's scores.
            Directory.SetCurrentDirectory(Directory.CreateTempSubdirectory().FullName);
            try
            {
                // Entries are "NAME SCORE," in descending order of score.
                File.WriteAllText("myfile.txt", "AAA 300,BBB 200,CCC 100,");
                var entry = WinAndEnter();
                Assert.True(entry.isActive());
                fx.Tap(Keys.X);
                fx.Tap(Keys.Y);
                fx.Tap(Keys.Z);
                // The file is written as soon as the third letter is typed, before Enter, with 250
                // placed between 300 and 200.
                Assert.Equal("AAA 300,XYZ 250,BBB 200,CCC 100,", File.ReadAllText("myfile.txt"));
                fx.Tap(Keys.Enter);
                var highscores = Get<HighScoreScreen>(fx.Manager, "highscorescreen");
                Assert.True(highscores.isActive());
                // The high-score screen shows the score that was just entered.
                Assert.Equal("250", Get<string>(highscores, "yourscore"));
                fx.Tap(Keys.Enter);
                Assert.True(Get<MainMenuScreen>(fx.Manager, "mainmenuscreen").isActive());

                // With no file yet, a non-letter key typed nothing and the score is written alone.
                File.Delete("myfile.txt");
                WinAndEnter();
                fx.Tap(Keys.LeftShift);
                fx.Tap(Keys.Q);
                fx.Tap(Keys.R);
                fx.Tap(Keys.S);
                Assert.Equal("QRS 250,", File.ReadAllText("myfile.txt"));
                // Escape on the entry screen quits the game.
                fx.Press(Keys.Escape);
                Assert.True(fx.Manager.hasQuit());
            }
            finally
            {
                Directory.SetCurrentDirectory(home);
            }
        }
    }
}
