/*
 * Plays the level through the shared game fixture. Each test calls StartLevel for a fresh start,
 * reaches private state by reflection with Get and Set, places bodies with Put, then runs frames
 * of one 60th of a second and checks positions, counters and which screen is active. Press and
 * Release each run one frame, and Tap runs four, so the frame counts below include these. Field
 * names given to Get and Set must match the game's own fields exactly, or Field throws
 * MissingFieldException.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using SpaceEscape.Objects;
using SpaceEscape.Screens;
using Xunit;
using static SpaceEscape.Tests.GameFixture;

namespace SpaceEscape.Tests
{
    /// <summary>
    /// The level, played through the real game: keys in, the game's own Update, physics
    /// and collision handlers between.
    /// </summary>
    [Collection("game")]
    public class PlayTests
    {
        private readonly GameFixture fx;

        /// <summary>
        /// The fixture, and so the one game, is shared by every class in the "game" collection,
        /// whose tests xUnit does not run in parallel.
        /// </summary>
        public PlayTests(GameFixture fixture)
        {
            fx = fixture;
        }

        private static Player PlayerOf(PlayScreen play)
        {
            return Get<Player>(play, "player_obj");
        }

        /// <summary>
        /// Zeroing the velocity keeps a moved body from carrying speed from earlier frames into its
        /// new place.
        /// </summary>
        private static void Put(PShape shape, float x, float y)
        {
            shape.GetBody().Position = new Vector2(x, y);
            shape.GetBody().LinearVelocity = Vector2.Zero;
        }

        [Fact]
        public void WalkingMovesThePlayerThenScrollsTheLevelWithinItsLimits()
        {
            var play = fx.StartLevel();
            var player = PlayerOf(play);
            var start = Get<Start_Block>(play, "start_block");
            var end = Get<End_Block>(play, "end_block");
            // Ten frames let the player settle before the starting x is read.
            fx.Frames(10);
            float x = player.getPosition().X;

            fx.Press(Keys.Right);
            fx.Frames(10);
            // Press runs one frame itself, so he walks for eleven frames and must cover more than
            // 20.
            Assert.True(player.getPosition().X > x + 20);
            fx.Release(Keys.Right);
            x = player.getPosition().X;
            // Release already ran a frame without the key, so these five frames check that he
            // stops within half a pixel rather than sliding.
            fx.Frames(5);
            Assert.InRange(player.getPosition().X, x - .5f, x + .5f);

            // Past x 400 the level scrolls 3 a frame and the player stays put.
            Put(player, 450, 100);
            fx.Press(Keys.Right);
            fx.Frames(4);
            // Press plus four frames is five frames of scrolling: 100 - 3 * 5 = 85.
            Assert.Equal(100 - 3 * 5, start.getPosition().X);
            Assert.Equal(450, player.getPosition().X, 1);
            fx.Release(Keys.Right);
            // Three frames after release the block is still at 85, so scrolling needs the key
            // held.
            fx.Frames(3);
            Assert.Equal(100 - 3 * 5, start.getPosition().X);

            // The rescue ship stops at x 800, and the player walks on.
            Put(end, 806, end.getPosition().Y);
            // From 806 the ship reaches 800 in two steps of 3 and stops, after which the player
            // himself moves on past 460.
            fx.Press(Keys.Right);
            fx.Frames(10);
            fx.Release(Keys.Right);
            Assert.Equal(800, end.getPosition().X);
            Assert.True(player.getPosition().X > 460);

            // Going back, the level scrolls right until the start block is back at x 100.
            Put(end, 1794, end.getPosition().Y);
            Put(start, 94, start.getPosition().Y);
            Put(player, 450, 100);
            // Scrolling right from 94 gives 97 and then 100; the range allows one step past 100.
            fx.Press(Keys.Left);
            fx.Frames(10);
            fx.Release(Keys.Left);
            Assert.InRange(start.getPosition().X, 100, 103);
            Assert.True(player.getPosition().X < 440);
        }

        [Fact]
        public void UpJumpsFromTheStartBlockButNotFromAStickyPieceAndRMakesANewPlayer()
        {
            var play = fx.StartLevel();
            var player = PlayerOf(play);
            // The flat left part of the start block's top.
            Put(player, -20, 270);
            // After ten frames to land, getCollision reports 1 on the start block.
            fx.Frames(10);
            Assert.Equal(1, player.getCollision());
            float ground = player.getPosition().Y;
            // Up is held for three frames; five frames later he must be more than 50 above the
            // ground.
            fx.Tap(Keys.Up);
            fx.Frames(5);
            Assert.True(player.getPosition().Y < ground - 50);
            // Eighty more frames bring him back to within a pixel of the same ground.
            fx.Frames(80);
            Assert.InRange(player.getPosition().Y, ground - 1, ground + 1);
            Assert.Equal(1, player.getCollision());

            // A power module (piece 5, "Sticky"), with the player just above its top corner.
            var shapes = Get<List<PShape>>(play, "shapes");
            var physics = Get<FarseerGames.FarseerPhysics.PhysicsSimulator>(play, "physics");
            var sticky = new ShipPiece(new Vector2(600, 300), Get<List<Texture2D>>(play, "platforms")[4], 250, 5);
            sticky.ApplyDrag(400);
            // The swap runs on the game's thread between frames, and the simulator queues the
            // Remove and Add until the start of its next Update.
            fx.Run(() =>
            {
                shapes[0].RemoveFromPhysicsSimulator(physics);
                shapes[0] = sticky;
                sticky.AddToPhysicsSimulator(physics);
                // x 581 and y 300 - 56 - 35 - 10 = 199 put him ten above standing height over a
                // point 56 above the piece's centre, as he stands 35 above his own centre.
                Put(player, 600 - 19, 300 - 56 - 35 - 10);
            });
            fx.Frames(20);
            Assert.Equal(4, player.getCollision());
            fx.Tap(Keys.Up);
            fx.Frames(5);
            // After the jump he is still within 2 of that standing height relative to the piece,
            // so Up did not lift him off it.
            Assert.InRange(player.getPosition().Y - sticky.GetBody().Position.Y, -56 - 35 - 2, -56 - 35 + 2);

            fx.Tap(Keys.R);
            // R replaces the player object; the new one appears at x 100 and y 50 to 55.
            Assert.NotSame(player, PlayerOf(play));
            Assert.Equal(100, PlayerOf(play).getPosition().X, 1);
            Assert.InRange(PlayerOf(play).getPosition().Y, 50, 55);
        }

        [Fact]
        public void APieceThatFallsPast650IsReplacedSoThereAreAlways15()
        {
            var play = fx.StartLevel();
            var shapes = Get<List<PShape>>(play, "shapes");
            var fallen = shapes[3];
            Put(fallen, fallen.GetBody().Position.X, 651);
            fx.Frames(1);
            // One frame later the list still holds 15, and slot 3 holds a new piece placed above
            // the screen.
            Assert.Equal(15, shapes.Count);
            Assert.NotSame(fallen, shapes[3]);
            Assert.True(shapes[3].GetBody().Position.Y < 0);
        }

        [Fact]
        public void TheJetpackIsPickedUpThenBoostsUntilItsFuelIsUsedAndCountsOnePowerup()
        {
            var play = fx.StartLevel();
            var player = PlayerOf(play);
            var jetpack = Get<JetPack>(play, "jetpack");
            // A geom with no tag, as an asteroid's, is no player and is ignored.
            var asteroid = new Asteroid(Vector2.Zero, Get<Texture2D>(play, "start"), 1);
            // Returning false lets the simulator pass the pair through each other.
            Assert.False(jetpack.MyCollisionMethod(jetpack.GetGeom(), asteroid.GetGeom(), new FarseerGames.FarseerPhysics.Collisions.ContactList()));
            Assert.False(jetpack.isAcquired());
            fx.Press(Keys.Left);
            // Walks left for at most 40 frames, stopping as soon as the jetpack is picked up.
            for (int i = 0; i < 40 && !jetpack.already_acquired; i++)
            {
                fx.Frames(1);
            }
            fx.Release(Keys.Left);
            Assert.True(jetpack.isAcquired());
            Assert.Equal(.5f, jetpack.getFuel());
            Assert.Equal(.5f, Get<float>(Get<HUD>(play, "hud"), "fuel"));

            // Jump, then each new Up press in the air boosts; the pieces are moved out of the way.
            var shapes = Get<List<PShape>>(play, "shapes");
            for (int i = 0; i < shapes.Count; i++)
            {
                // Pieces go to x 3000, 3200 and so on at y -50, so none is near the start block.
                Put(shapes[i], 3000 + 200 * i, -50);
            }
            Put(player, -20, 270);
            fx.Frames(10);
            // This first tap is the jump; fuel stays 0.5 through it, as the first boost leaves
            // 0.4.
            fx.Tap(Keys.Up);
            for (int boost = 1; boost <= 6; boost++)
            {
                float speed = player.getYvel();
                fx.Tap(Keys.Up);
                // Each boost must lower the Y velocity, where negative is up, by more than 25 and
                // take 0.1 fuel: 0.4, 0.3 and so on down to -0.1 after the sixth.
                Assert.True(player.getYvel() < speed - 25);
                Assert.Equal(.5f - .1f * boost, jetpack.getFuel(), 4);
            }
            // With the fuel used up the jetpack is no longer held and counts as one powerup; a
            // further tap adds none.
            Assert.False(jetpack.isAcquired());
            Assert.Equal(1, play.getPowerups());
            fx.Tap(Keys.Up);
            Assert.Equal(1, play.getPowerups());
        }

        [Fact]
        public void OxygenRunsDownThenTheSuffocateAnimationPlaysForASecondAndAHalfBeforeGameOver()
        {
            var play = fx.StartLevel();
            var oxygen = Get<OxygenBar>(play, "Oxybar");
            fx.Frames(40);
            // Forty frames use 0.01 of the oxygen, and the HUD's field shows the same value.
            Assert.Equal(.99f, oxygen.getScore(), 4);
            Assert.Equal(.99f, Get<float>(Get<HUD>(play, "hud"), "oxygen"), 4);
            // The meter is cropped from the left of its own texture.
            Assert.Equal(Point.Zero, Get<Rectangle>(Get<HUD>(play, "hud"), "oxygenRect").Location);

            // The bar's frames stop at the last of its 20 rows.
            Set(oxygen, "currentFrame", 19);
            fx.Frames(31);
            // Thirty-one frames on it is still row 19, at source y 19 * 30 = 570.
            Assert.Equal(19 * 30, Get<Rectangle>(oxygen, "sourceRect").Y);

            // Just above empty, so it runs out within the 40-frame loop.
            Set(oxygen, "score", .005f);
            for (int i = 0; i < 40 && !oxygen.hasSuffocated(); i++)
            {
                fx.Frames(1);
            }
            Assert.True(oxygen.hasSuffocated());
            fx.Frames(1);
            Assert.Same(Get<SpriteAnimation>(play, "suffocate"), PlayerOf(play).getCurrentA());
            // Play is still active 81 frames after suffocation and game over shows at 96; the 90
            // frames of a second and a half lie between.
            fx.Frames(80);
            Assert.True(play.isActive());
            fx.Frames(15);
            Assert.True(Get<GameOverScreen>(fx.Manager, "gameoverscreen").isActive());
        }

        [Fact]
        public void FallingBelow700IsGameOver()
        {
            var play = fx.StartLevel();
            // Below 700, two frames bring game over and deactivate the play screen.
            Put(PlayerOf(play), 100, 701);
            fx.Frames(2);
            Assert.True(Get<GameOverScreen>(fx.Manager, "gameoverscreen").isActive());
            Assert.False(play.isActive());
        }

        [Fact]
        public void LandingOnTheRescueShipPlaysTheWinAnimationThenShowsTheWinScreen()
        {
            var play = fx.StartLevel();
            var player = PlayerOf(play);
            var end = Get<End_Block>(play, "end_block");
            Assert.InRange(Get<Vector2>(Get<HUD>(play, "hud"), "currentProgress").X, 437, 440);
            Set(play, "powerups", 2);
            // The ship's collision box is 229 high; the player stands 35 above his centre.
            Put(player, end.getPosition().X, end.getPosition().Y - 114.5f - 35 - 10);
            // Twenty frames to land: he has won, plays the win animation, and the progress marker
            // has moved from about 438 to between 720 and 740.
            fx.Frames(20);
            Assert.True(player.hasWon());
            Assert.Same(Get<SpriteAnimation>(play, "wina"), player.getCurrentA());
            Assert.InRange(Get<Vector2>(Get<HUD>(play, "hud"), "currentProgress").X, 720, 740);
            // Still playing after 70 more frames, and the win screen follows within 20 more.
            fx.Frames(70);
            Assert.True(play.isActive());
            fx.Frames(20);
            var win = Get<WinScreen>(fx.Manager, "winscreen");
            Assert.True(win.isActive());
            // The win screen gets the play time and the two powerups set above; the score is
            // round(100 + 10000 * time), so a time of 0.25 would give 2600.
            Assert.Equal(play.getTime(), Get<float>(win, "time"));
            Assert.Equal(2, Get<int>(win, "powerups"));
            Assert.Equal((int)System.Math.Round(100 + 10000 * play.getTime()), win.getScore());
        }
    }
}
