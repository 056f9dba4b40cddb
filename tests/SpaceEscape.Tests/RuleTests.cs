/*
 * Checks the game's rules through the fixture's running game: landing codes taken from contact
 * tags and normals, the win-screen score, sprite-sheet frame rectangles, animation stepping and
 * sound-index bounds. Textures and the sound manager are built inside fx.Run, and the win screen
 * comes from a fixture restart. The Tagged and Touching helpers build a bare Farseer geom and a
 * one-contact list, so the player's collision callback can be called directly without a physics
 * step.
 */
using FarseerGames.FarseerPhysics.Collisions;
using FarseerGames.FarseerPhysics.Factories;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using SpaceEscape.Managers;
using SpaceEscape.Objects;
using SpaceEscape.Screens;
using Xunit;
using static SpaceEscape.Tests.GameFixture;

namespace SpaceEscape.Tests
{
    /// <summary>
    /// The rules the game rests on: landing codes, the score, sprite frames and sound indices.
    /// </summary>
    [Collection("game")]
    public class RuleTests
    {
        /// <summary>
        /// Both test classes sit in the "game" collection, so xUnit runs them one at a time against
        /// the fixture's game.
        /// </summary>
        private readonly GameFixture fx;

        public RuleTests(GameFixture fixture)
        {
            fx = fixture;
        }

        private Texture2D Load(string name)
        {
            Texture2D texture = null;
            fx.Run(() => texture = fx.Game.Content.Load<Texture2D>(name));
            return texture;
        }

        private static Geom Tagged(string tag)
        {
            // A 10 by 10 body of mass 1 with a matching rectangle geom; only its Tag changes
            // between tests.
            Geom geom = GeomFactory.Instance.CreateRectangleGeom(BodyFactory.Instance.CreateRectangleBody(10, 10, 1), 10, 10);
            geom.Tag = tag;
            return geom;
        }

        private static ContactList Touching(float normalX, float normalY)
        {
            // Normalizing keeps the normal at unit length, so its X part alone gives the lean from
            // vertical: (.2, 1) gives about 0.196 and (.5, 1) about 0.447.
            return new ContactList { new Contact(Vector2.Zero, Vector2.Normalize(new Vector2(normalX, normalY)), 1) };
        }

        [Theory]
        [InlineData("shipPiece", 1)]
        [InlineData("Bounce", 1)]
        [InlineData("start_block", 1)]
        [InlineData("end_block", 1)]
        [InlineData("RGravity", 3)]
        [InlineData("Sticky", 4)]
        [InlineData("jetpack", 0)]
        [InlineData(null, 0)]
        public void ThePlayerTakesItsLandingCodeFromTheTagOfANearVerticalContact(string tag, int code)
        {
            var player = new Player(Vector2.Zero, Load("Sprites/gamepieces_player_stand_still"), 1);
            // The player's own geom comes first and the normal leans about 0.196 off vertical, so
            // the contact is accepted and its tag picks the code: the four solid tags give 1,
            // RGravity 3, Sticky 4, and jetpack or no tag 0. Only end_block also flags a win.
            Assert.True(player.MyCollisionMethod(player.GetGeom(), Tagged(tag), Touching(.2f, 1)));
            Assert.Equal(code, player.getCollision());
            Assert.Equal(tag == "end_block", player.hasWon());

            // A side hit, or a contact where the player comes second, sets nothing.
            player.resetCollision();
            // The code is cleared first, so the zero checked below can come only from these two
            // rejected contacts.
            player.MyCollisionMethod(player.GetGeom(), Tagged(tag), Touching(.5f, 1));
            player.MyCollisionMethod(Tagged(tag), player.GetGeom(), Touching(0, 1));
            Assert.Equal(0, player.getCollision());
        }

        [Fact]
        public void TheScoreIsFiftyAPowerupAndTenThousandTimesTheTimeLeft()
        {
            var win = Get<WinScreen>(fx.Restart(), "winscreen");
            win.setPowerUps(2);
            win.setTime(.42f);
            // 50 × 2 power-ups + 10000 × 0.42 time left = 100 + 4200 = 4300.
            Assert.Equal(4300, win.getScore());
        }

        [Fact]
        public void SpriteFramesRunDownEachColumnAndClampToTheLastFrame()
        {
            // With 200 × 300 frames, the asserts show two frames to a column: frame 2 sits under
            // frame 1, frame 3 starts the next column 200 across, frame 0 is treated like frame 1,
            // and frame 7, past the count of 6, stays on the last cell.
            var animation = new SpriteAnimation(Load("Sprites/oxygenbar"), Vector2.Zero, new Vector2(200, 300), 6);
            Assert.Equal(new Rectangle(0, 0, 200, 300), animation.CalculateSource(0));
            Assert.Equal(new Rectangle(0, 0, 200, 300), animation.CalculateSource(1));
            Assert.Equal(new Rectangle(0, 300, 200, 300), animation.CalculateSource(2));
            Assert.Equal(new Rectangle(200, 0, 200, 300), animation.CalculateSource(3));
            Assert.Equal(new Rectangle(400, 300, 200, 300), animation.CalculateSource(6));
            Assert.Equal(new Rectangle(400, 300, 200, 300), animation.CalculateSource(7));
        }

        [Fact]
        public void ALoopingAnimationWrapsAndAnotherStopsOnItsLastFrame()
        {
            var strip = Load("Sprites/player_launch");
            var looping = new SpriteAnimation(strip, Vector2.Zero, new Vector2(50, 82), 4);
            var once = new SpriteAnimation(strip, Vector2.Zero, new Vector2(50, 82), 4);
            once.dontLoop();
            var halfASecond = new GameTime(System.TimeSpan.Zero, System.TimeSpan.FromSeconds(.5));
            looping.Update(halfASecond);
            once.Update(halfASecond);
            // The looping animation keeps the fractional 3.5, while the non-looping one holds at 3
            // and stops itself by clearing IsStarted.
            Assert.Equal(3.5f, looping.getCurrentFrame());
            Assert.Equal(3, once.getCurrentFrame());
            Assert.False(once.IsStarted);
            once.Update(halfASecond);
            Assert.Equal(3, once.getCurrentFrame());

            // Started again, it lands exactly on the frame count and stops there too.
            once.IsStarted = true;
            once.setFrameSpeed(2);
            once.Update(halfASecond);
            Assert.Equal(3, once.getCurrentFrame());
        }

        [Fact]
        public void TheSoundManagerIgnoresAnIndexOutOfRange()
        {
            SoundManager sounds = null;
            fx.Run(() => sounds = new SoundManager(fx.Game.Content));
            // 20 and −1 are dropped, so only jump1 reaches the queue.
            sounds.AddSound(20);
            sounds.AddSound(-1);
            sounds.AddSound(SoundManager.jump1);
            Assert.Single(Get<System.Collections.Generic.Queue<int>>(sounds, "plays"));
            // The same bad indices go straight to Play and Stop; the test passes as long as these
            // calls, and PlayAll on the queued jump1, throw nothing.
            fx.Run(() =>
            {
                sounds.Play(20);
                sounds.Stop(-1);
                sounds.PlayAll();
            });
        }
    }
}
