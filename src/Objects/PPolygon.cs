/*
 * Turns a list of points into a polygon body and a matching collision geometry, placed at the
 * given position and marked as a platform.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using FarseerGames.FarseerPhysics;
using FarseerGames.FarseerPhysics.Factories;
using FarseerGames.FarseerPhysics.Dynamics;
using FarseerGames.FarseerPhysics.Collisions;

namespace SpaceEscape.Objects
{
    class PPolygon : PShape
    {
        public PPolygon(List<Vector2> points, Vector2 position, Texture2D texture, float mass)
            : base(position, texture, mass)
        {
            // Create a body for the vertices to occupy
            Vertices vertices = new Vertices(points);
            // The same Vertices object shapes both the body and the geometry, so the mass
            // distribution and the collision outline agree.
            body = BodyFactory.Instance.CreatePolygonBody(vertices, mass);
            body.Position = position;

            // Bind the vertices to the rigid body
            geom = GeomFactory.Instance.CreatePolygonGeom(body, vertices,0);
        
            geom.CollisionId = 1;
            // Collision id 1 and the "platform" tag are values other code can test to tell these
            // shapes apart from the "Bounce" blocks.
            geom.Tag = "platform";
        }

    }
}
