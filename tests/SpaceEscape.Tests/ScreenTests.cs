using Microsoft.Xna.Framework.Input;
using SpaceEscape.Screens;
using Xunit;
using static SpaceEscape.Tests.GameFixture;

namespace SpaceEscape.Tests
{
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
            fx.Tap(Keys.Space);
            fx.Press(Keys.Escape);
            Assert.True(fx.Manager.hasQuit());
        }
    }
}
