// Stand-in for Farseer Physics 2's PhysicsSimulator (FarseerGames.FarseerPhysics), a library that
// no registry serves. Written from this game's calls only; pixel units. Not the original library.
using System;
using System.Collections.Generic;
using FarseerGames.FarseerPhysics.Collisions;
using FarseerGames.FarseerPhysics.Dynamics;
using Microsoft.Xna.Framework;

namespace FarseerGames.FarseerPhysics
{
    /// <summary>
    /// Steps the bodies and resolves contacts between their geoms. Add and Remove take effect at
    /// the start of the next Update, so a collision handler may remove its own geom.
    /// </summary>
    public class PhysicsSimulator
    {
        private const int Iterations = 8;
        private const float Slop = .5f, Correction = .8f;

        private readonly Vector2 gravity;
        private readonly List<Body> bodies = new List<Body>();
        private readonly List<Geom> geoms = new List<Geom>();
        private readonly List<Action> pending = new List<Action>();

        public PhysicsSimulator(Vector2 gravity)
        {
            this.gravity = gravity;
        }

        public void Add(Body body)
        {
            pending.Add(() => { if (!bodies.Contains(body)) bodies.Add(body); });
        }

        public void Add(Geom geom)
        {
            pending.Add(() => { if (!geoms.Contains(geom)) geoms.Add(geom); });
        }

        public void Remove(Body body)
        {
            pending.Add(() => bodies.Remove(body));
        }

        public void Remove(Geom geom)
        {
            pending.Add(() => geoms.Remove(geom));
        }

        public void Update(float dt)
        {
            pending.ForEach(change => change());
            pending.Clear();

            foreach (Body body in bodies)
            {
                body.IntegrateVelocity(gravity, dt);
            }

            List<Tuple<Geom, Geom, ContactList>> touching = new List<Tuple<Geom, Geom, ContactList>>();
            geoms.ForEach(geom => geom.UpdateWorldVertices());
            for (int i = 0; i < geoms.Count; i++)
            {
                for (int j = i + 1; j < geoms.Count; j++)
                {
                    Geom a = geoms[i], b = geoms[j];
                    if (a.Body.IsStatic && b.Body.IsStatic)
                    {
                        continue;
                    }
                    ContactList contacts = a.Collide(b);
                    if (contacts.Count == 0)
                    {
                        continue;
                    }
                    // Both handlers run even when the first refuses the contact.
                    bool respondA = a.OnCollision == null || a.OnCollision(a, b, contacts);
                    bool respondB = b.OnCollision == null || b.OnCollision(b, a, contacts);
                    if (respondA && respondB && a.CollisionEnabled && b.CollisionEnabled)
                    {
                        touching.Add(Tuple.Create(a, b, contacts));
                    }
                }
            }

            Solve(touching);

            foreach (Body body in bodies)
            {
                body.IntegratePosition(dt);
            }

            foreach (var pair in touching)
            {
                Separate(pair.Item1.Body, pair.Item2.Body, pair.Item3);
            }
        }

        /// <summary>
        /// Sequential impulses: each contact stops the bodies closing along its normal, less what
        /// restitution gives back, and friction takes away sliding up to its share of that impulse.
        /// </summary>
        private static void Solve(List<Tuple<Geom, Geom, ContactList>> touching)
        {
            List<Constraint> constraints = new List<Constraint>();
            foreach (var pair in touching)
            {
                foreach (Contact c in pair.Item3)
                {
                    Constraint k = new Constraint { A = pair.Item1.Body, B = pair.Item2.Body, C = c };
                    k.Bounce = -(pair.Item1.RestitutionCoefficient + pair.Item2.RestitutionCoefficient) / 2 * Math.Min(0, RelativeVelocity(k.A, k.B, c, c.Normal));
                    k.Friction = (pair.Item1.FrictionCoefficient + pair.Item2.FrictionCoefficient) / 2;
                    constraints.Add(k);
                }
            }
            for (int iteration = 0; iteration < Iterations; iteration++)
            {
                foreach (Constraint k in constraints)
                {
                    Vector2 normal = k.C.Normal, tangent = new Vector2(-normal.Y, normal.X);

                    float normalImpulse = Math.Max(k.NormalImpulse + (k.Bounce - RelativeVelocity(k.A, k.B, k.C, normal)) / Mass(k.A, k.B, k.C, normal), 0);
                    Push(k.A, k.B, k.C, normal * (normalImpulse - k.NormalImpulse));
                    k.NormalImpulse = normalImpulse;

                    float limit = k.Friction * k.NormalImpulse;
                    float tangentImpulse = MathHelper.Clamp(k.TangentImpulse - RelativeVelocity(k.A, k.B, k.C, tangent) / Mass(k.A, k.B, k.C, tangent), -limit, limit);
                    Push(k.A, k.B, k.C, tangent * (tangentImpulse - k.TangentImpulse));
                    k.TangentImpulse = tangentImpulse;
                }
            }
        }

        /// <summary>
        /// One contact of a touching pair: the speed restitution gives back along the normal, the
        /// friction coefficient, and the impulses applied so far in this step.
        /// </summary>
        private class Constraint
        {
            public Body A, B;
            public Contact C;
            public float Bounce, Friction, NormalImpulse, TangentImpulse;
        }

        /// <summary>
        /// How fast the second body's contact point moves away from the first's along a direction.
        /// </summary>
        private static float RelativeVelocity(Body a, Body b, Contact c, Vector2 direction)
        {
            return Vector2.Dot(PointVelocity(b, c.Position) - PointVelocity(a, c.Position), direction);
        }

        private static Vector2 PointVelocity(Body body, Vector2 point)
        {
            Vector2 r = point - body.Position;
            return body.LinearVelocity + new Vector2(-body.AngularVelocity * r.Y, body.AngularVelocity * r.X);
        }

        /// <summary>
        /// The mass that an impulse along a direction at the contact meets.
        /// </summary>
        private static float Mass(Body a, Body b, Contact c, Vector2 direction)
        {
            float ra = Body.Cross(c.Position - a.Position, direction), rb = Body.Cross(c.Position - b.Position, direction);
            return a.InverseMass + b.InverseMass + ra * ra * a.InverseInertia + rb * rb * b.InverseInertia;
        }

        private static void Push(Body a, Body b, Contact c, Vector2 impulse)
        {
            a.LinearVelocity -= impulse * a.InverseMass;
            a.AngularVelocity -= Body.Cross(c.Position - a.Position, impulse) * a.InverseInertia;
            b.LinearVelocity += impulse * b.InverseMass;
            b.AngularVelocity += Body.Cross(c.Position - b.Position, impulse) * b.InverseInertia;
        }

        /// <summary>
        /// Moves the pair apart along the deepest contact's normal, by mass, so that resting
        /// bodies neither sink nor jump.
        /// </summary>
        private static void Separate(Body a, Body b, ContactList contacts)
        {
            Contact deepest = contacts[0];
            contacts.ForEach(c => { if (c.Depth > deepest.Depth) deepest = c; });
            float share = Math.Max(deepest.Depth - Slop, 0) * Correction / (a.InverseMass + b.InverseMass);
            a.Position -= deepest.Normal * share * a.InverseMass;
            b.Position += deepest.Normal * share * b.InverseMass;
        }
    }
}
