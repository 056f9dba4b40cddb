// Stand-in for Farseer Physics 2's Body (FarseerGames.FarseerPhysics.Dynamics), a library that no
// registry serves. Written from this game's calls only; pixel units. Not the original library.
using System;
using Microsoft.Xna.Framework;

namespace FarseerGames.FarseerPhysics.Dynamics
{
    /// <summary>
    /// A rigid body: mass, position, rotation and velocities. Forces and torques last one Update;
    /// an impulse waits for the next Update unless ClearImpulse drops it first.
    /// </summary>
    public class Body
    {
        private Vector2 force, impulse;
        private float torque;

        internal Body(float mass, float momentOfInertia)
        {
            Mass = mass;
            MomentOfInertia = momentOfInertia;
        }

        internal float Mass { get; private set; }
        public Vector2 Position { get; set; }
        public float Rotation { get; internal set; }
        public Vector2 LinearVelocity { get; set; }
        internal float AngularVelocity { get; set; }
        public bool IsStatic { get; set; }
        public bool IgnoreGravity { get; set; }
        public bool IsQuadraticDragEnabled { get; set; }
        public float QuadraticDragCoefficient { get; set; }

        /// <summary>
        /// Infinity stops the body from rotating at all.
        /// </summary>
        public float MomentOfInertia { get; set; }

        internal float InverseMass
        {
            get { return IsStatic ? 0 : 1 / Mass; }
        }

        internal float InverseInertia
        {
            get { return IsStatic || float.IsInfinity(MomentOfInertia) ? 0 : 1 / MomentOfInertia; }
        }

        public void ApplyForce(Vector2 amount)
        {
            force += amount;
        }

        public void ApplyTorque(float amount)
        {
            torque += amount;
        }

        public void ApplyImpulse(Vector2 amount)
        {
            impulse += amount;
        }

        public void ClearImpulse()
        {
            impulse = Vector2.Zero;
        }

        /// <summary>
        /// A force at a point given relative to the body's centre also turns the body.
        /// </summary>
        public void ApplyForceAtLocalPoint(Vector2 amount, Vector2 point)
        {
            force += amount;
            torque += Cross(Rotate(point, Rotation), amount);
        }

        /// <summary>
        /// Velocities from gravity, forces, torque and the waiting impulse. Quadratic drag
        /// (-c|v|v) is taken at the new velocity, so a large coefficient slows the body without
        /// overshooting.
        /// </summary>
        internal void IntegrateVelocity(Vector2 gravity, float dt)
        {
            if (!IsStatic)
            {
                Vector2 acceleration = force * InverseMass;
                if (!IgnoreGravity)
                {
                    acceleration += gravity;
                }
                Vector2 velocity = LinearVelocity + acceleration * dt + impulse * InverseMass;
                float speed = velocity.Length(), drag = dt * QuadraticDragCoefficient * InverseMass;
                if (IsQuadraticDragEnabled && speed > 0 && drag > 0)
                {
                    // The new speed s solves s + drag * s * s = speed.
                    velocity *= ((float)Math.Sqrt(1 + 4 * drag * speed) - 1) / (2 * drag * speed);
                }
                LinearVelocity = velocity;
                AngularVelocity += torque * InverseInertia * dt;
            }
            force = Vector2.Zero;
            torque = 0;
            impulse = Vector2.Zero;
        }

        internal void IntegratePosition(float dt)
        {
            if (!IsStatic)
            {
                Position += LinearVelocity * dt;
                Rotation += AngularVelocity * dt;
            }
        }

        internal static float Cross(Vector2 a, Vector2 b)
        {
            return a.X * b.Y - a.Y * b.X;
        }

        internal static Vector2 Rotate(Vector2 v, float angle)
        {
            float cos = (float)Math.Cos(angle), sin = (float)Math.Sin(angle);
            return new Vector2(v.X * cos - v.Y * sin, v.X * sin + v.Y * cos);
        }
    }
}
