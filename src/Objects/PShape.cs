/*
 * Wraps a Farseer body and a rectangular geom sized to a texture, with setters for drag, friction,
 * restitution, gravity and inertia. Each Update applies a stored constant force, then moves the
 * body sideways by the scroll speed plus a fixed per-frame speed. That sideways move sets the
 * position directly instead of going through the physics velocity. The body and geom take part in
 * collisions only after AddToPhysicsSimulator is called. Draw centres the texture on the body
 * position and applies the body's rotation.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using FarseerGames.FarseerPhysics.Collisions;
using FarseerGames.FarseerPhysics.Factories;
using FarseerGames.FarseerPhysics.Dynamics;

namespace SpaceEscape.Objects
{
    class PShape
    {
        protected float max_velocity = 15;
        protected float min_velocity = -15;
               
        protected Body body;
        protected Geom geom;
        protected Texture2D texture;
        /// <summary>
        /// Applied again on every Update, so it acts as a steady push rather than a one-off kick.
        /// </summary>
        protected Vector2 force;

        /// <summary>
        /// Horizontal offset in pixels added to the position each Update, set through Scroll.
        /// </summary>
        protected float scroll_speed;
        /// <summary>
        /// Own per-frame horizontal offset, set by setVel(float); unlike setVel(Vector2), it never
        /// touches body.LinearVelocity.
        /// </summary>
        protected float vel;
        protected bool collisionDetected;
        protected bool scroll_right;
        protected bool scroll_left;

        /// <summary>
        /// This constructor tags the geom "wall" and starts with no constant force.
        /// </summary>
        public PShape(Vector2 position, Texture2D texture, float mass)
        {
            this.texture = texture;
            body = BodyFactory.Instance.CreateRectangleBody(texture.Width, texture.Height, mass);
            body.Position = position;
            geom = GeomFactory.Instance.CreateRectangleGeom(body, texture.Width, texture.Height);
            geom.Tag = "wall";

            force = new Vector2(0, 0);
        }
        /// <summary>
        /// Unlike the constructor above, this one leaves the geom's tag unset.
        /// </summary>
        public PShape(Vector2 position, Texture2D texture, float mass, Vector2 force)
        {
            this.texture = texture;
            body = BodyFactory.Instance.CreateRectangleBody(texture.Width, texture.Height, mass);
            body.Position = position;
            geom = GeomFactory.Instance.CreateRectangleGeom(body, texture.Width, texture.Height);

            this.force = force;
        }

        /// <summary>
        /// The force goes through the physics body, but both horizontal moves are direct position
        /// changes per frame and are not scaled by elapsed time.
        /// </summary>
        public virtual void Update(GameTime gameTime)
        {
            
            body.ApplyForce(force);

            Vector2 drift = new Vector2(scroll_speed, 0);
            body.Position = Vector2.Add(body.Position, drift);

            Vector2 move = new Vector2(vel, 0);
            body.Position = Vector2.Add(body.Position, move);

        }

        /// <summary>
        /// Sets the physics velocity, which the simulator then integrates; see setVel(float) for
        /// the direct per-frame offset.
        /// </summary>
        public void setVel(Vector2 vel)
        {
            body.LinearVelocity = vel;
        }
        public void setVel(float statVel)
        {
            vel = statVel;
        }
        public void setAffectedByGravity(bool gravity)
        {
            // The flag is inverted: passing true makes the body respond to gravity.
            body.IgnoreGravity = !gravity;
        }
        public void SetStatic(bool stat)
        {
            body.IsStatic = stat;
        }

        public void SetFriction(float fric)
        {
            geom.FrictionCoefficient = fric;
        }
        public Texture2D GetTexture()
        {
            return texture;
        }
        public void ApplyForce(Vector2 frc)
        {
            body.ApplyForce(frc);
        }

        public void ApplyTorque(float t)
        {
            body.ApplyTorque(t);
        }

        public void ApplyDrag(float d)
        {
            body.IsQuadraticDragEnabled = true;
            body.QuadraticDragCoefficient = d;
        }

        public void ApplyImpulse(float f)
        {
            // The impulse is always vertical, and a negative value pushes upward in screen
            // coordinates.
            body.ApplyImpulse(new Vector2(0,f));
        }
        public void clearImpulse()
        {
            body.ClearImpulse();
        }

        public void DisableDrag()
        {
            body.IsQuadraticDragEnabled = false;
        }

        public void setRestitution(float f)
        {
            geom.RestitutionCoefficient = f;
        }

        public void setFriction(float mu)
        {
            geom.FrictionCoefficient = mu;
        }

        public void infiniteInertia()
        {
            // With infinite moment of inertia, torque and collisions cannot spin the body, so it
            // keeps its rotation.
            body.MomentOfInertia = float.PositiveInfinity;
        }
        //scroll speed is the velocity at which the backgrounds scroll
        public void Scroll(float ss)
        {
            scroll_speed = ss;
        }
        public Body GetBody()
        {
            return body;
        }
        public Geom GetGeom()
        {
            return geom;
        }

        public virtual void checkCollision(Player p)
        {
            
        }
        /// <summary>
        /// The body and geom are added together; adding only the body would leave it without
        /// collision.
        /// </summary>
        public virtual void AddToPhysicsSimulator(FarseerGames.FarseerPhysics.PhysicsSimulator physics)
        {
            physics.Add(body);
            physics.Add(geom);
        }

        public virtual void RemoveFromPhysicsSimulator(FarseerGames.FarseerPhysics.PhysicsSimulator physics)
        {
            physics.Remove(body);
            physics.Remove(geom);
        }

        public virtual void Draw(SpriteBatch spriteBatch)
        {
            // The origin is the texture's centre because the rectangle body's position is its
            // centre, so the sprite lines up with the collision box.
            spriteBatch.Draw(texture, body.Position, null, Color.White, body.Rotation, new Vector2(texture.Width / 2, texture.Height / 2), 1, SpriteEffects.None, 0);
                            
        }
    }
}
