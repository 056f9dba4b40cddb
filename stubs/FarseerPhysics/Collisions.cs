// Stand-in for Farseer Physics 2's collision types (FarseerGames.FarseerPhysics.Collisions), a
// library that no registry serves. Written from this game's calls only; pixel units. Not the
// original library.
using System;
using System.Collections.Generic;
using FarseerGames.FarseerPhysics.Dynamics;
using Microsoft.Xna.Framework;

namespace FarseerGames.FarseerPhysics.Collisions
{
    /// <summary>
    /// Called for each geom of a touching pair, with that geom first. Returning false means the
    /// pair passes through each other this step.
    /// </summary>
    public delegate bool CollisionEventHandler(Geom geometry1, Geom geometry2, ContactList contactList);

    /// <summary>
    /// An outline; points in either winding, concave allowed.
    /// </summary>
    public class Vertices : List<Vector2>
    {
        public Vertices(IEnumerable<Vector2> points)
            : base(points)
        {
        }

        /// <summary>
        /// Twice the signed area of each triangle that an edge makes with the origin.
        /// </summary>
        private float Cross(int i)
        {
            return Body.Cross(this[i], this[(i + 1) % Count]);
        }

        /// <summary>
        /// Positive when the outward normal of each edge (a to b) is (b - a) turned by (y, -x).
        /// </summary>
        internal float GetSignedArea()
        {
            float area = 0;
            for (int i = 0; i < Count; i++)
            {
                area += Cross(i) / 2;
            }
            return area;
        }

        internal Vector2 GetCentroid()
        {
            Vector2 sum = Vector2.Zero;
            for (int i = 0; i < Count; i++)
            {
                sum += (this[i] + this[(i + 1) % Count]) * Cross(i);
            }
            return sum / (6 * GetSignedArea());
        }

        /// <summary>
        /// Moment of inertia of a solid polygon of this mass about its centroid.
        /// </summary>
        internal float GetMomentOfInertia(float mass)
        {
            Vector2 centroid = GetCentroid();
            Vertices centred = new Vertices(ConvertAll(v => v - centroid));
            float sum = 0;
            for (int i = 0; i < Count; i++)
            {
                Vector2 a = centred[i], b = centred[(i + 1) % Count];
                sum += centred.Cross(i) * (Vector2.Dot(a, a) + Vector2.Dot(a, b) + Vector2.Dot(b, b));
            }
            return mass * sum / (12 * GetSignedArea());
        }
    }

    public class Contact
    {
        internal Contact(Vector2 position, Vector2 normal, float depth)
        {
            Position = position;
            Normal = normal;
            Depth = depth;
        }

        internal Vector2 Position { get; private set; }

        /// <summary>
        /// Unit vector from the first geom of the pair towards the second.
        /// </summary>
        public Vector2 Normal { get; private set; }

        internal float Depth { get; private set; }
    }

    public class ContactList : List<Contact>
    {
    }

    /// <summary>
    /// A body's collision outline. It follows the body's position and rotation.
    /// </summary>
    public class Geom
    {
        private readonly Vector2[] localVertices;
        private Vector2[] worldVertices;
        private Vector2 min, max;

        public CollisionEventHandler OnCollision;

        /// <summary>
        /// The points are taken relative to the body's centre and turned to one winding, so each
        /// edge's outward normal is on the same side.
        /// </summary>
        internal Geom(Body body, Vertices vertices)
        {
            Body = body;
            localVertices = vertices.ToArray();
            if (vertices.GetSignedArea() < 0)
            {
                Array.Reverse(localVertices);
            }
            CollisionEnabled = true;
            FrictionCoefficient = .2f;
            UpdateWorldVertices();
        }

        internal Body Body { get; private set; }
        public object Tag { get; set; }
        public bool CollisionEnabled { get; set; }
        public int CollisionId { get; set; }
        public float FrictionCoefficient { get; set; }
        public float RestitutionCoefficient { get; set; }

        public Vector2 Position
        {
            get { return Body.Position; }
        }

        internal void UpdateWorldVertices()
        {
            worldVertices = Array.ConvertAll(localVertices, v => Body.Position + Body.Rotate(v, Body.Rotation));
            min = max = worldVertices[0];
            foreach (Vector2 v in worldVertices)
            {
                min = Vector2.Min(min, v);
                max = Vector2.Max(max, v);
            }
        }

        /// <summary>
        /// Bounding boxes first, then every vertex of either geom that lies inside the other.
        /// Normals point from this geom towards the other.
        /// </summary>
        internal ContactList Collide(Geom other)
        {
            ContactList contacts = new ContactList();
            if (min.X > other.max.X || other.min.X > max.X || min.Y > other.max.Y || other.min.Y > max.Y)
            {
                return contacts;
            }
            foreach (Vector2 v in worldVertices)
            {
                if (other.Contains(v))
                {
                    Contact c = other.NearestEdge(v);
                    contacts.Add(new Contact(v, -c.Normal, c.Depth));
                }
            }
            foreach (Vector2 v in other.worldVertices)
            {
                if (Contains(v))
                {
                    contacts.Add(NearestEdge(v));
                }
            }
            return contacts;
        }

        /// <summary>
        /// Even-odd ray test, which holds for concave outlines too.
        /// </summary>
        private bool Contains(Vector2 point)
        {
            bool inside = false;
            for (int i = 0, j = worldVertices.Length - 1; i < worldVertices.Length; j = i++)
            {
                Vector2 a = worldVertices[i], b = worldVertices[j];
                if ((a.Y > point.Y) != (b.Y > point.Y) && point.X < a.X + (point.Y - a.Y) * (b.X - a.X) / (b.Y - a.Y))
                {
                    inside = !inside;
                }
            }
            return inside;
        }

        /// <summary>
        /// The edge closest to a point inside: its outward normal and the point's distance from it.
        /// </summary>
        private Contact NearestEdge(Vector2 point)
        {
            Contact nearest = null;
            for (int i = 0; i < worldVertices.Length; i++)
            {
                Vector2 a = worldVertices[i], b = worldVertices[(i + 1) % worldVertices.Length];
                Vector2 edge = b - a;
                float along = MathHelper.Clamp(Vector2.Dot(point - a, edge) / edge.LengthSquared(), 0, 1);
                float distance = Vector2.Distance(point, a + edge * along);
                if (nearest == null || distance < nearest.Depth)
                {
                    nearest = new Contact(point, Vector2.Normalize(new Vector2(edge.Y, -edge.X)), distance);
                }
            }
            return nearest;
        }
    }
}
