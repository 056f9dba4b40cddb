/*
 * Oxygen tank shape: a rectangle body sized to its texture, with collision on and a CollisionId of
 * 6, whose collision handler accepts every contact and has no other effect. acquireTank adds 300
 * to an integer level and Update takes one off per call, so getOLevel counts down from each
 * pickup.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using FarseerGames.FarseerPhysics;
using FarseerGames.FarseerPhysics.Factories;
using FarseerGames.FarseerPhysics.Dynamics;
using FarseerGames.FarseerPhysics.Collisions;

namespace SpaceEscape.Objects
{
    class Oxygen : PShape
    {
        private bool acquired_tank;
        private int oxygen_level;
        private PhysicsSimulator physics;
        

        public Oxygen(Vector2 position, Texture2D texture, float mass, PhysicsSimulator phys)
            : base(position, texture, mass)
        {
            body = BodyFactory.Instance.CreateRectangleBody(texture.Width, texture.Height, mass); // physics engine body
            body.Position = position;
            geom = GeomFactory.Instance.CreateRectangleGeom(body, texture.Width, texture.Height); // collision engine body
            geom.CollisionEnabled = true;
            geom.CollisionId = 6;
            geom.OnCollision += MyCollisionMethod;
            physics = phys;
        }

        public void acquireTank()
        {
            acquired_tank = true;
            // Each pickup adds 300, about 300 Update calls of supply; pickups stack, and with no
            // floor in Update the level can go below zero.
            oxygen_level += 300;
        }

        public bool AcquiredTank()
        {
            return acquired_tank;
        }

   
       
        public override void Update(GameTime gameTime)
        {
            oxygen_level--;
        }

        public int getOLevel()
        {
            return oxygen_level;
        }


        public bool MyCollisionMethod(Geom geomA, Geom geomB,
                  ContactList list)
        {
            return true;
        }
    }
}
