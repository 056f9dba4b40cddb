/*
 * Player body driven by flags and forces: a rectangle body tagged "player" reports contacts
 * through its collision handler, which zeroes lateral_vel on walls and, for nearly vertical
 * contact normals, stores a code chosen by the other geom's tag and can mark the level won.
 * Callers read and clear that code with getCollision and resetCollision, and they set the can_move
 * flags. Each Update applies any reversed gravity and movement force, then moves the current
 * animation onto the body and animates it; Draw shows only that animation.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using FarseerGames.FarseerPhysics;
using FarseerGames.FarseerPhysics.Factories;
using FarseerGames.FarseerPhysics.Dynamics;
using FarseerGames.FarseerPhysics.Collisions;

namespace SpaceEscape.Objects
{
    class Player : PShape
    {
        private bool won;
        private bool reverse_gravity;
        /// <summary>
        /// Contact code: 0 after resetCollision, 1 for shipPiece, Bounce, start_block or end_block,
        /// 3 for RGravity and 4 for Sticky; setCollision can store any value.
        /// </summary>
        private int collision;
        private float lateral_vel;
        SpriteAnimation current_animation;
        SpriteAnimation standing_still;
        //bounce properties
        double minRad = (135 * (Math.PI / 180));
        /// <summary>
        /// Despite the names, min is 135 degrees and max is 45 degrees; the constructor turns both
        /// into vectors.
        /// </summary>
        double maxRad = (45 * (Math.PI / 180));
        Vector2 MinVector;                          //the max and min vectors
        Vector2 MaxVector;
        private bool move_right;
        private bool move_left;
        public bool isJumping = false;


        public Player(Vector2 position, Texture2D texture, float mass)
            : base(position, texture, mass)
        {
            
            body = BodyFactory.Instance.CreateRectangleBody(texture.Width, texture.Height, mass);
            body.Position = position;
            geom = GeomFactory.Instance.CreateRectangleGeom(body, texture.Width, texture.Height);
            geom.CollisionEnabled = true;
            geom.OnCollision += MyCollisionMethod;
            geom.Tag = "player";

            // The default animation is built from the player's own texture at full size, and
            // resetAnimation returns to this same instance.
            standing_still = new SpriteAnimation(texture, new Vector2(body.Position.X, body.Position.Y), new Vector2(texture.Width, texture.Height), 1);
            current_animation = standing_still;


            // These are unit vectors on those angles, about (-0.707, 0.707) and (0.707, 0.707).
            MinVector = new Vector2((float)Math.Cos(minRad), (float)Math.Sin(minRad));
            MaxVector = new Vector2((float)Math.Cos(maxRad), (float)Math.Sin(maxRad));

        }

        public bool MyCollisionMethod(Geom geomA, Geom geomB,
                ContactList list)
        {
            // Every contact is checked, so when several match, the code from the last one stands.
            foreach (Contact c in list)
            {
                // A wall stops lateral speed whichever way its normal points.
                if ("player".Equals(geomA.Tag) && "wall".Equals(geomB.Tag))
                {
                    lateral_vel = 0;
                }
                                
                // This accepts normals within 0.25 of straight up or down: (0.1, -0.95) gives 0.05
                // and 0.1 and passes, while (0.7, 0.7) gives 0.3 and fails, so angled and side
                // contacts set no code.
                if (Math.Abs(Math.Abs(c.Normal.Y) - 1) <= .25 && Math.Abs(c.Normal.X) <= .25)               
                {
                    if ("player".Equals(geomA.Tag) && "shipPiece".Equals(geomB.Tag))
                    { 
                        collision = 1;  
                    }           
                    else if ("player".Equals(geomA.Tag) && "Bounce".Equals(geomB.Tag))
                    {
                        collision = 1;
                    }
                    else if ("player".Equals(geomA.Tag) && "RGravity".Equals(geomB.Tag))
                    {
                        collision = 3;
                    }
                    else if ("player".Equals(geomA.Tag) && "Sticky".Equals(geomB.Tag))
                    {
                        collision = 4;
                    }
                    else if ("player".Equals(geomA.Tag) && "start_block".Equals(geomB.Tag))
                    {

                        collision = 1;
                    }
                    else if ("player".Equals(geomA.Tag) && "end_block".Equals(geomB.Tag))
                    {

                        collision = 1;
                        // won is only ever set true here; nothing in this class clears it.
                        won = true;
                    }
                    

                }
               
            }
            
            // Returning true lets Farseer resolve the contact, so the player is still pushed apart
            // from whatever it hit.
            return true;
        }

        public bool hasWon()
        {
            return won;
        }

        public int getCollision()
        {
            return collision;
        }

        public void resetCollision()
        {
            collision = 0;
        }

        public void setCollision(int i)
        {
            collision = i;
        }


        public Vector2 getPosition()
        {
           return body.Position;
        }

        public void setAnimation(SpriteAnimation spa)
        {
            current_animation = spa;
        }
        public SpriteAnimation getCurrentA()
        {
            return current_animation;
        }

        public void resetAnimation()
        {
            current_animation = standing_still;
        }

        public void setForce(float f)
        {
            
            body.ApplyForce(new Vector2(f, 0));
        }

        public void reverseGravity()
        {
            reverse_gravity = true; 
        }

        public void setLateralVel(float f)
        {
            lateral_vel = f;
        }

        public float getLateralVel()
        {
            return lateral_vel;
        }

        //check if player is in placce
        public bool isXBounded()
        {
            // Both limits are exclusive: an X of 0 or 800 counts as out of bounds.
            if ((body.Position.X < 800) && (body.Position.X > 0))
            {
                return true;
            }
            return false;
        }

        //check if left bound
        public bool isXLeftBounded()
        {
            if (body.Position.X > 0)
            {
                return true;
            }
            return false;
        }

        //check if right bound
        public bool isXRightBounded()
        {
            if (body.Position.X < 800)
            {
                return true;
            }
            return false;
        }

        public float getYvel()
        {
            return body.LinearVelocity.Y;
        }


        public void can_move_right(bool b)
        {
            move_right = b;
        }

        public void can_move_left(bool b)
        {
            move_left = b;
        }

        public void bounce()
        {
            // Both vectors are fixed small values; the point is 20 up and left of the body's
            // centre, wherever the player is.
            body.ApplyForceAtLocalPoint(new Vector2(5f, 5f), new Vector2(-20, -20));
        }


        public override void Update(GameTime gameTime)
        {
            //gravity pull
            if (reverse_gravity)
            {
                // This force is applied every frame once reverseGravity has been called; nothing
                // here turns reverse_gravity off.
                body.ApplyForce(new Vector2(0, -10));
            }

            //horizontal movement
            if ((body.LinearVelocity.X <= max_velocity) && move_right)
            {
                body.ApplyForce(new Vector2(15, 0));
            }
            else if ((body.LinearVelocity.X >= min_velocity) && move_left)
            {
                body.ApplyForce(new Vector2(-15, 0));
            }
            else if ((!move_right) && (!move_left))
            {
                // X velocity is zeroed only when both flags are off; with move_right on at top
                // speed and move_left off, no branch runs and the current speed is kept.
                body.LinearVelocity = new Vector2(0, body.LinearVelocity.Y);
                
            }

            // The position is copied before the animation's own Update so that the drawn sprite
            // follows the body in this frame.
            current_animation.Position = body.Position;

            current_animation.Update(gameTime);
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            current_animation.Draw(spriteBatch);
        }

    }
}
