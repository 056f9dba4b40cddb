/*
 * Gives an object a fixed irregular outline. The constructor builds the vertices, creates a
 * polygon body of the given mass from them, moves the body to the given position and attaches a
 * polygon geometry built from the same vertices.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using FarseerGames.FarseerPhysics.Collisions;
using FarseerGames.FarseerPhysics.Factories;
using Microsoft.Xna.Framework.Input;

namespace SpaceEscape.Objects
{
    /// <summary>
    /// Asteroid PShape Child
    /// </summary>
    class Asteroid : PShape
    {

        public Asteroid(Vector2 position, Texture2D texture, float mass)
            : base(position, texture, mass)
        {

            Vertices vert = initVerts();
            body = BodyFactory.Instance.CreatePolygonBody(vert, mass);
            body.Position = position;
            geom = GeomFactory.Instance.CreatePolygonGeom(body, vert, 0);
            
        }

        /// <summary>
        /// Sixteen points inside a 400 by 400 box. They run from the top-left corner (0,0)
        /// rightwards along the top, down the uneven right side and back along the bottom to
        /// (0,400), so the left side is the straight edge that closes the shape.
        /// </summary>
        private Vertices initVerts()
        {

            List<Vector2> list = new List<Vector2>();
            list.Add(new Vector2(0, 0));
            list.Add(new Vector2(135, 0));
            list.Add(new Vector2(195, 24));
            list.Add(new Vector2(225, 31));
            list.Add(new Vector2(270, 29));
            list.Add(new Vector2(325, 25));
            list.Add(new Vector2(355, 30));
            list.Add(new Vector2(380, 50));
            list.Add(new Vector2(400, 95));
            list.Add(new Vector2(400, 145));
            list.Add(new Vector2(380, 210));
            list.Add(new Vector2(310, 305));
            list.Add(new Vector2(245, 330));
            list.Add(new Vector2(210, 390));
            list.Add(new Vector2(170, 400));
            list.Add(new Vector2(0, 400));
            return new Vertices(list);
                
        }

       
    }
}
