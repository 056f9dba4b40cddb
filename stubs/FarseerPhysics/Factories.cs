// Stand-in for Farseer Physics 2's factories (FarseerGames.FarseerPhysics.Factories), a library
// that no registry serves. Written from this game's calls only; pixel units. Not the original
// library.
using FarseerGames.FarseerPhysics.Collisions;
using FarseerGames.FarseerPhysics.Dynamics;
using Microsoft.Xna.Framework;

namespace FarseerGames.FarseerPhysics.Factories
{
    public class BodyFactory
    {
        public static readonly BodyFactory Instance = new BodyFactory();

        public Body CreateRectangleBody(float width, float height, float mass)
        {
            return new Body(mass, mass * (width * width + height * height) / 12);
        }

        public Body CreatePolygonBody(Vertices vertices, float mass)
        {
            return new Body(mass, vertices.GetMomentOfInertia(mass));
        }
    }

    public class GeomFactory
    {
        public static readonly GeomFactory Instance = new GeomFactory();

        /// <summary>
        /// A rectangle centred on the body.
        /// </summary>
        public Geom CreateRectangleGeom(Body body, float width, float height)
        {
            return new Geom(body, new Vertices(new[] {
                new Vector2(-width / 2, -height / 2), new Vector2(width / 2, -height / 2),
                new Vector2(width / 2, height / 2), new Vector2(-width / 2, height / 2) }));
        }

        /// <summary>
        /// The points, in texture pixels, are centred on their centroid, which is the body's
        /// position. Collisions test the outline itself, so the grid size is not used.
        /// </summary>
        public Geom CreatePolygonGeom(Body body, Vertices vertices, float gridSize)
        {
            Vector2 centroid = vertices.GetCentroid();
            return new Geom(body, new Vertices(vertices.ConvertAll(v => v - centroid)));
        }
    }
}
