/*
 * Runs the playable level. The constructor builds a physics simulator, the player, a static
 * jetpack pickup, static start and end blocks and fifteen random ship-piece platforms, along with
 * animations, sounds, the HUD and the oxygen bar. Each Update feeds the HUD and oxygen bar, then
 * takes exactly one branch: suffocation, falling below y 700, winning, or normal play. Normal play
 * recycles fallen platforms, moves the player or scrolls the whole level on arrow keys, and
 * handles jumps by surface type. It then updates the objects, plays queued sounds and steps
 * physics. Callers read the dead and win flags, time and powerups through getters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FarseerGames.FarseerPhysics;
using FarseerGames.FarseerPhysics.Collisions;
using FarseerGames.FarseerPhysics.Dynamics;
using FarseerGames.FarseerPhysics.Factories;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using SpaceEscape.Objects;
using SpaceEscape.Managers;







namespace SpaceEscape.Screens
{
    /// <summary>
    /// Where things get interesting. This class holds the lions share of the game logic 
    /// and is the most bloated.
    /// </summary>
    class PlayScreen : GameScreen
    {
        private PhysicsSimulator physics;
        private Texture2D player_text;
        private Texture2D planet, planetShading, planetGlow;
        private float planetRotation = 0;
        private OxygenBar Oxybar;
        /// <summary>
        /// Keyboard state from the previous normal-play update. Comparing it with the current state
        /// detects the update on which a key goes down or up.
        /// </summary>
        private KeyboardState prevks = Keyboard.GetState();
        /// <summary>
        /// Platform textures, indexed by the type value (0 to 4) chosen in generatePlatform.
        /// </summary>
        private List<Texture2D> platforms;
        /// <summary>
        /// Live platforms. A fallen platform is replaced in its own slot, so the count stays at the
        /// 15 made in loadPlatforms.
        /// </summary>
        private List<PShape> shapes;
        private Player player_obj;
        private JetPack jetpack;
        private Texture2D cake2, rocket;
        private Bounce bounce_block;
        private Sticky sticky_block;
        private RGravity reverse_gravity_block;
        private Random rand;
        private Texture2D background, walk_right_text, walk_left_text, launch_text, land_text, win_text, suffocate_text, jump_frame;
        private Texture2D start, end, block, scroll_bkground;
        private SpriteAnimation walk_right, walk_left, launch, land, wina, suffocate, in_air;
        private Start_Block start_block;
        private End_Block end_block;
        private bool dead = false, win = false;
        private float time;
        /// <summary>
        /// Counts jetpacks whose fuel ran out; read through getPowerups.
        /// </summary>
        private int powerups;
        /// <summary>
        /// Set by a ground jump. While it is true, walking and key releases leave the current
        /// animation alone. It is cleared when jump_timer's wait expires.
        /// </summary>
        private bool still_in_air = false;
        private SoundManager soundManager;
        private HUD hud;
        /// <summary>
        /// Start time of the suffocation or win delay, with 0 meaning not started. Both branches
        /// wait win_wait (1.5 s) from it.
        /// </summary>
        double win_timer = 0;
        /// <summary>
        /// Start time of a cycle that ends with the landing animation after jump_wait (1 s). A jump
        /// press sets it back to 0.
        /// </summary>
        double jump_timer = 0;
        double win_wait = 1.5;
        double jump_wait = 1;


        public PlayScreen(GameState gs, SpriteBatch sb, ContentManager cm)
            : base(gs, sb, cm)
        {
            // Gravity (0, 10) points toward larger y, which is down on screen.
            physics = new PhysicsSimulator(new Vector2(0, 10));
            soundManager = new SoundManager(cm);
            hud = new HUD(cm);

            platforms = new List<Texture2D>();
            shapes = new List<PShape>();
            background = cm.Load<Texture2D>("Backgrounds/spaceBackground");
            planet = cm.Load<Texture2D>("Sprites/planet_land");
            planetShading = cm.Load<Texture2D>("Sprites/planet_shading");
            planetGlow = cm.Load<Texture2D>("Sprites/planet_glow");
            rand = new Random();

            cake2 = contentmanager.Load<Texture2D>("Sprites/cake2");
            rocket = contentmanager.Load<Texture2D>("Sprites/rocket_energy");

            // Static, so the pickup stays at (30, 240) instead of falling.
            jetpack = new JetPack(new Vector2(30, 240), rocket, 1, physics);
            jetpack.SetStatic(true);
            jetpack.AddToPhysicsSimulator(physics);

            player_text = contentmanager.Load<Texture2D>("Sprites/gamepieces_player_stand_still");
            player_obj = new Player(new Vector2(100, 270), player_text, 1);
            // No bounce, gravity on, infinite inertia so contacts cannot spin the player, and
            // friction .5. The R reset repeats this same setup.
            player_obj.setRestitution(0);
            player_obj.setAffectedByGravity(true);
            player_obj.infiniteInertia();
            player_obj.setFriction(.5f);
            player_obj.AddToPhysicsSimulator(physics);

            enableOxygenbar();

            // Replaced by the oxygen bar's score on the first Update.
            time = 1.0f;
            powerups = 0;


            win = false;
            dead = false;

            walk_right_text = contentmanager.Load<Texture2D>("Sprites/walk_strip");
            walk_left_text = contentmanager.Load<Texture2D>("Sprites/walk_strip_left");
            launch_text = contentmanager.Load<Texture2D>("Sprites/player_launch");
            land_text = contentmanager.Load<Texture2D>("Sprites/player_land");
            win_text = contentmanager.Load<Texture2D>("Sprites/win_strip");
            suffocate_text = contentmanager.Load<Texture2D>("Sprites/suffocate_strip");
            jump_frame = contentmanager.Load<Texture2D>("Sprites/player_launch_last_frame");
            block = contentmanager.Load<Texture2D>("Sprites/Rect1");



            walk_right = new SpriteAnimation(walk_right_text, new Vector2(0, 0), new Vector2(50, 70), 6);
            walk_left = new SpriteAnimation(walk_left_text, new Vector2(0, 0), new Vector2(50, 70), 6);
            launch = new SpriteAnimation(launch_text, new Vector2(0, 0), new Vector2(50, 82), 4);
            land = new SpriteAnimation(land_text, new Vector2(0, 0), new Vector2(50, 82), 4);
            wina = new SpriteAnimation(win_text, new Vector2(0, 0), new Vector2(50, 70), 18);
            suffocate = new SpriteAnimation(suffocate_text, new Vector2(0, 0), new Vector2(50, 70), 6);
            in_air = new SpriteAnimation(jump_frame, new Vector2(0, 0), new Vector2(50, 82), 1);

            // These three play once instead of looping. Suffocate is also set to play once when it
            // starts.
            wina.dontLoop();
            launch.dontLoop();
            land.dontLoop();

            start = contentmanager.Load<Texture2D>("Sprites/game1_start_piece");
            end = contentmanager.Load<Texture2D>("Sprites/game1_end_piece_no_stairs");

            // Both blocks are static and 1700 apart in X. Their positions drive the progress
            // fraction sent to the HUD and the no-spawn zones in generatePlatform.
            start_block = new Start_Block(new Vector2(100, 500), start, 500);
            start_block.SetStatic(true);
            end_block = new End_Block(new Vector2(1800, 350), end, 500);
            end_block.SetStatic(true);
            start_block.AddToPhysicsSimulator(physics);
            end_block.AddToPhysicsSimulator(physics);

            // Runs last because generatePlatform reads player_obj, both blocks and shapes, which
            // must already be set.
            loadPlatforms();
        }


        /// <summary>
        /// Loads the platform sprites and generates the starting platforms
        /// </summary>
        private void loadPlatforms()
        {
            
            platforms.Add(contentmanager.Load<Texture2D>("Sprites/ship1"));
            platforms.Add(contentmanager.Load<Texture2D>("Sprites/ship2"));
            platforms.Add(contentmanager.Load<Texture2D>("Sprites/ship3"));
            platforms.Add(contentmanager.Load<Texture2D>("Sprites/ship4"));
            platforms.Add(contentmanager.Load<Texture2D>("Sprites/game1_magnet_piece"));
            

            // Each platform is added to shapes before the next one is generated, so later
            // platforms are pushed away from earlier ones.
            int size = 15;
            for (int i = 0; i < size; i++)
            {
                PShape temp = generatePlatform();
                shapes.Add(temp);
                temp.AddToPhysicsSimulator(physics);
            }
        }

        /// <summary>
        /// Initialize the oxygen bar and load its sprites
        /// </summary>
        private void enableOxygenbar()
        {

            Oxybar = new OxygenBar();
            Oxybar.barSpriteSheet = contentmanager.Load<Texture2D>("Sprites/oxygenbar");
            Oxybar.LoadContent();
        }

        public bool hasWon()
        {
            if (win)
                return true;
            else
                return false;
        }

        public bool isDead()
        {
            if (dead)
                return true;
            else
                return false;
        }

        public int getPowerups()
        {
            return powerups;
        }

        public float getTime()
        {
            return time;
        }

        /// <summary>
        /// Update stuff
        /// </summary>
        /// <param name="gameTime"></param>
        public override void Update(GameTime gameTime)
        {

            // Progress is player X minus start X, divided by the start-to-end gap less 10. With
            // start at 100 and end at 1800, a player at 950 gives 850 / 1690, about 0.5.
            hud.Update(Oxybar.getScore(), jetpack.getFuel(), (player_obj.getPosition().X - start_block.getPosition().X) / (end_block.getPosition().X - start_block.getPosition().X - 10));
            planetRotation += .001f;
            Oxybar.Update(gameTime);
            // time copies the oxygen score on every update, including during the death and win
            // delays.
            time = Oxybar.getScore();

            Vector2 position = player_obj.getPosition();
            
            // The branches exclude each other in this order: suffocation, falling below y 700,
            // winning, normal play. The first three neither read input nor step physics.
            if (Oxybar.hasSuffocated())
            {
                suffocate.dontLoop();
                player_obj.setAnimation(suffocate);
                player_obj.Update(gameTime);
                // The first suffocating update stores the time. Once 1.5 s have passed, dead is
                // set, the sound plays and the timer clears. Until then only the player updates,
                // so its animation plays out.
                if (win_timer == 0)
                {
                    win_timer = gameTime.TotalGameTime.TotalSeconds;
                }
                else if (gameTime.TotalGameTime.TotalSeconds - win_timer >= win_wait)
                {
                    dead = true;
                    soundManager.Play(SoundManager.death1);
                    win_timer = 0;
                }

            }
            else if (position.Y > 700)
            {

                // A fall ends the run at once, with no delay.
                dead = true;
                soundManager.Play(SoundManager.death2);

            }
            else if (player_obj.hasWon())
            {
                player_obj.setAnimation(wina);
                player_obj.Update(gameTime);
                // Uses the same delay as suffocation, so the win animation shows for 1.5 s before
                // win is reported.
                if (win_timer == 0)
                {
                    win_timer = gameTime.TotalGameTime.TotalSeconds;
                }
                else if (gameTime.TotalGameTime.TotalSeconds - win_timer >= win_wait)
                {
                    win = true;
                    win_timer = 0;
                }
            }
            else
            {

                //if the shape has fallen more than 650 resets its position
                for (int i = 0; i < shapes.Count; i++)
                {
                    // A fallen platform is not moved back. It leaves the simulator and a newly
                    // generated random platform takes its slot.
                    if (shapes[i].GetBody().Position.Y > 650)
                    {
                        shapes[i].RemoveFromPhysicsSimulator(physics);
                        shapes[i] = generatePlatform();
                        shapes[i].AddToPhysicsSimulator(physics);
                    }
                }

                //Move right
                KeyboardState ks = Keyboard.GetState();
                if (ks.IsKeyDown(Keys.Right) && ks.IsKeyUp(Keys.Left))
                {

                    // Past x 400, while the end block is still beyond x 800, the player is held in
                    // place and the level scrolls at -3 instead. Once the end block reaches 800,
                    // the player walks.
                    if (player_obj.getPosition().X > 400 && end_block.getPosition().X > 800)
                    {
                        player_obj.can_move_right(false);
                        player_obj.can_move_left(false);
                        scrollLevel(-3);
                    }
                    else
                    {
                        scrollLevel(0);
                        // Walking right is enabled only when isXRightBounded is true; otherwise
                        // both directions are disabled.
                        if (!player_obj.isXRightBounded())
                        {
                            player_obj.can_move_right(false);
                            player_obj.can_move_left(false);
                        }
                        else
                        {
                            player_obj.can_move_right(true);
                            player_obj.can_move_left(false);
                        }
                    }
                    if (!still_in_air)
                    {
                        player_obj.setAnimation(walk_right);
                    }


                }

                // A release means the key was down last update and is up now. Movement flags,
                // scrolling and sideways velocity are all cleared, so the player stops at once.
                if (ks.IsKeyUp(Keys.Right) && prevks.IsKeyDown(Keys.Right))
                {
                    player_obj.can_move_right(false);
                    player_obj.can_move_left(false);
                    scrollLevel(0);
                    player_obj.setLateralVel(0);
                    if (!still_in_air)
                    {
                        player_obj.resetAnimation();
                    }
                }
                //Move Left
                if (ks.IsKeyDown(Keys.Left) && ks.IsKeyUp(Keys.Right))
                {
                    // Mirror of the right case. The level scrolls at +3 only when the player is at
                    // or past x 400, the end block is beyond 800 and the start block is at or left
                    // of x 100. Scrolling back therefore stops once the start block passes x 100.
                    if (player_obj.getPosition().X < 400 || end_block.getPosition().X <= 800 || start_block.getPosition().X > 100)
                    {
                        scrollLevel(0);
                        if (!player_obj.isXLeftBounded())
                        {
                            player_obj.can_move_left(false);
                            player_obj.can_move_right(false);
                        }
                        else
                        {
                            player_obj.can_move_left(true);
                            player_obj.can_move_right(false);
                        }

                    }
                    else
                    {
                        if (start_block.getPosition().X <= 100)
                        {
                            player_obj.can_move_right(false);
                            player_obj.can_move_left(false);
                            scrollLevel(3);
                        }
                    }
                    if (!still_in_air)
                    {
                        player_obj.setAnimation(walk_left);
                    }

                }
                if (ks.IsKeyUp(Keys.Left) && prevks.IsKeyDown(Keys.Left))
                {
                    player_obj.can_move_right(false);
                    player_obj.can_move_left(false);
                    scrollLevel(0);
                    player_obj.setLateralVel(0);
                    if (!still_in_air)
                    {
                        player_obj.resetAnimation();
                    }
                }

                //reset collision allows the player to switch between different
                //surface effects without being entirely in the air
                if (ks.IsKeyDown(Keys.Up) && player_obj.isJumping)
                {
                    // isJumping lasts from a press until the following update. With Up still held,
                    // this clears the collision once, one update after the jump.
                    player_obj.resetCollision();


                }

                //Jumping
                if (ks.IsKeyDown(Keys.Up) && prevks.IsKeyUp(Keys.Up))
                {
                    // Runs only on the update Up goes down, and getCollision picks the response. A
                    // value of 1 applies impulse -60 and starts the jump timing. Failing that, a
                    // held jetpack applies -40. Failing that, 2 bounces with restitution 1, and 3
                    // reverses gravity and applies +60. With the jetpack held, 2 and 3 are never
                    // reached from this key.
                    jump_timer = 0;
                    if (player_obj.getCollision() == 1)
                    {
                        player_obj.ApplyImpulse(-60);
                        player_obj.isJumping = true;
                        player_obj.resetCollision();
                        player_obj.setAnimation(launch);
                        still_in_air = true;
                        jump_timer = 0;
                    }
                    else if (jetpack.isAcquired())
                    {
                        player_obj.ApplyImpulse(-40);
                        player_obj.setAnimation(launch);
                        if (prevks.IsKeyUp(Keys.Up))
                        {
                            soundManager.Stop(SoundManager.propulsion4);
                        }
                        soundManager.AddSound(SoundManager.propulsion4);
                        jetpack.Update(gameTime);
                        // An empty jetpack leaves the simulator and counts as a powerup. The extra
                        // .1 step comes on top of the usual .2 step at the end.
                        if (jetpack.getFuel() <= 0)
                        {
                            jetpack.RemoveFromPhysicsSimulator(physics);
                            powerups++;
                            physics.Update(.1f);
                        }
                    }
                    else if (player_obj.getCollision() == 2)
                    {

                        player_obj.setRestitution(1);
                        player_obj.bounce();
                        soundManager.AddSound(SoundManager.bouncy2);
                    }
                    else if (player_obj.getCollision() == 3)
                    {

                        player_obj.reverseGravity();
                        player_obj.ApplyImpulse(60);

                    }


                }
                // True on the update after any update with Up down, so impulse and isJumping are
                // cleared one update after they are set.
                if (prevks.IsKeyDown(Keys.Up))
                {

                    player_obj.clearImpulse();
                    player_obj.isJumping = false;




                }
                //reset level
                if (ks.IsKeyDown(Keys.R) && prevks.IsKeyUp(Keys.R))
                {
                    // R rebuilds only the player, at (100, 50), with the constructor's settings.
                    // Platforms, blocks, oxygen and jetpack keep their state.
                    player_obj.RemoveFromPhysicsSimulator(physics);
                    player_obj = new Player(new Vector2(100, 50), player_text, 1);
                    player_obj.setRestitution(0);
                    player_obj.setAffectedByGravity(true);
                    player_obj.infiniteInertia();
                    player_obj.setFriction(.5f);
                    player_obj.AddToPhysicsSimulator(physics);
                }
                // This cycle runs on every normal-play update. A 0 timer takes the current time,
                // and 1 s later the landing animation is set and still_in_air is cleared. A jump
                // press zeroes the timer, so the second counts from the press.
                if (jump_timer == 0)
                {
                    jump_timer = gameTime.TotalGameTime.TotalSeconds;
                }
                else if (gameTime.TotalGameTime.TotalSeconds - jump_timer >= jump_wait)
                {
                    player_obj.setAnimation(land);
                    jump_timer = 0;
                    still_in_air = false;
                }
                // Saved before the objects update, so the next update's press and release checks
                // compare against this one.
                prevks = ks;

                player_obj.Update(gameTime);
                start_block.Update(gameTime);
                end_block.Update(gameTime);
                for (int i = 0; i < shapes.Count; i++)
                {
                    shapes[i].Update(gameTime);
                }

                soundManager.PlayAll();

                // A fixed step of .2, independent of elapsed real time.
                physics.Update(.2f);
            }
        }

        /// <summary>
        /// Sets the scroll speed of the start and end blocks and every platform; 0 stops them.
        /// </summary>
        private void scrollLevel(float speed)
        {
            start_block.Scroll(speed);
            end_block.Scroll(speed);
            for (int i = 0; i < shapes.Count; i++)
            {
                shapes[i].Scroll(speed);
            }
        }

        /// <summary>
        /// Draw the game
        /// </summary>


        public override void Draw()
        {
            spritebatch.Begin();
            spritebatch.Draw(background, new Vector2(0, 0), Color.White);
            // Same three planet layers as the title screen, but here the angle grows .001 per
            // update.
            spritebatch.Draw(planetGlow, new Vector2(400, 1100), null, Color.White, 0f, new Vector2(planet.Width / 2, planet.Height / 2), .75f, SpriteEffects.None, 0);

            spritebatch.Draw(planet, new Vector2(400, 1100), null, Color.White, planetRotation, new Vector2(planet.Width / 2, planet.Height / 2), .75f, SpriteEffects.None, 0);

            spritebatch.Draw(planetShading, new Vector2(400, 1100), null, Color.White, 0f, new Vector2(planet.Width / 2, planet.Height / 2), .75f, SpriteEffects.None, 0);
            if (!jetpack.already_acquired)
            {
                jetpack.Draw(spritebatch);
            }
            // Drawn back to front: platforms, then blocks, then the player, with the HUD last on
            // top, all in one batch.
            for (int i = 0; i < shapes.Count; i++)
            {
                shapes[i].Draw(spritebatch);
            }
            start_block.Draw(spritebatch);
            end_block.Draw(spritebatch);
            player_obj.Draw(spritebatch);


            hud.Draw(spritebatch);
            spritebatch.End();
        }


        

        /// <summary>
        /// Randomly generate a platform near the player, away from the start and end blocks
        /// </summary>
        /// <returns>a random ShipPiece</returns>
        public ShipPiece generatePlatform()
        {
            // New pieces start at y -50. X is chosen below, and Y only rises if another piece is
            // in the way.
            Vector2 screen = new Vector2(0.0f, -50);
            ShipPiece piece;

            float mass;
            // The first draw picks the texture index. Above .85 gives 2 (15%), .65 to .85 gives 3
            // (20%), .3 to .65 gives 1 (35%), .2 to .3 gives 4 (10%), and .2 or less keeps 0
            // (20%).
            int type = 0;
            double type_determiner = 0;
            mass = 250;

            type_determiner = rand.NextDouble();
            if (type_determiner > .85)
            {
                type = 2;
            }
            else if (type_determiner > .65)
            {
                type = 3;
            }
            else if (type_determiner > .3)
            {
                type = 1;
            }
            else if (type_determiner > .2)
            {
                type = 4;
            }

            type_determiner = rand.NextDouble();


            if (player_obj != null)
            {
                // Base X is the player's X plus Y (screen.X was 0), so a player at (300, 400)
                // gives 700. A player at or below y 650, or a null player_obj, gives 500.
                if (player_obj.GetGeom().Position.Y < 650)
                {
                    screen.X += player_obj.GetGeom().Position.Y + player_obj.GetGeom().Position.X;
                }
                else
                {
                    screen.X = 500;
                }
            }
            else
            {
                screen.X = 500;
            }


            screen.X += rand.Next(-100, 100);

            // The second draw shifts X: below .4 no shift, below .55 -200, below .75 +200, below
            // .9 -400, otherwise -600. Next(-100, 100) above has already added -100 to 99.
            if (type_determiner >= .4)
            {
                if (type_determiner < .55)
                {
                    screen.X -= 200;

                }
                else if (type_determiner < .75)
                {
                    screen.X += 200;
                }
                else if (type_determiner < .9)
                {
                    screen.X -= 400;
                }
                else
                {
                    screen.X -= 600;
                }
            }

            // && binds tighter than ||, so this tests two ranges: within 275 of either block's X.
            // A hit restarts with fresh random draws, recursing until a clear X comes up.
            if (screen.X < start_block.GetGeom().Position.X + 275 && screen.X > start_block.GetGeom().Position.X - 275 || screen.X < end_block.GetGeom().Position.X + 275 && screen.X > end_block.GetGeom().Position.X - 275)
            {
                return generatePlatform();
            }
            bool condition = true;




            // Any platform closer than 200 in X and 150 in Y moves the candidate 75 up and 50
            // right, and the scan restarts. A candidate at (500, -50) beside a piece at (550, -50)
            // moves to (550, -125), then to (600, -200), where the Y gap of 150 no longer counts.
            while (condition)
            {
                condition = false;
                foreach (PShape shape in shapes)
                {
                    Vector2 shape_pos = shape.GetGeom().Position;
                    if (Math.Abs(shape_pos.X - screen.X) < 200 && Math.Abs(shape_pos.Y - screen.Y) < 150)
                    {
                        screen.Y -= 75;
                        screen.X += 50;
                        condition = true;
                        break;
                    }
                    else
                        condition = false;
                }
            }
            // The piece receives type + 1 (1 to 5) while the texture uses type (0 to 4). Drag is
            // mass + 150, so 400.
            piece = new ShipPiece(screen, platforms[type], mass, type + 1);
            piece.ApplyDrag(mass + 150);
            return piece;


        }








    }
}
