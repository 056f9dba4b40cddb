/*
 * Background panel given a rectangle body sized to its texture and tagged "scroll_bkg", with a
 * collision handler that accepts no contact.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using FarseerGames.FarseerPhysics;
using FarseerGames.FarseerPhysics.Factories;
using FarseerGames.FarseerPhysics.Dynamics;
using FarseerGames.FarseerPhysics.Collisions;

namespace SpaceEscape.Objects
{
    class scrolling_background : PShape
    {
        private bool reversedGravity;

        public scrolling_background(Vector2 position, Texture2D texture, float mass, PhysicsSimulator phys) : base(position, texture, mass){
           
            body = BodyFactory.Instance.CreateRectangleBody(texture.Width, texture.Height, mass);
            body.Position = position;
            geom = GeomFactory.Instance.CreateRectangleGeom(body, texture.Width, texture.Height);
            geom.CollisionEnabled = true;
            geom.OnCollision += MyCollisionMethod;
            geom.Tag = "scroll_bkg";
    

        }


        public bool MyCollisionMethod(Geom geomA, Geom geomB,
                  ContactList list)
        {
            // Returning false makes Farseer skip the response for every contact, so other bodies
            // pass through the background instead of colliding with it.
            return false;
        }
    }
}
