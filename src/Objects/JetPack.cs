/*
 * Pickup that grants timed fuel: a rectangle body sized to the texture is tagged "jetpack", and
 * when it touches a geom tagged "player" it marks itself acquired, adds fuel and takes itself out
 * of the stored physics simulator. Update then burns fuel on each call, and isAcquired turns false
 * once fuel reaches zero, while already_acquired stays true.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using FarseerGames.FarseerPhysics;
using FarseerGames.FarseerPhysics.Factories;
using FarseerGames.FarseerPhysics.Dynamics;
using FarseerGames.FarseerPhysics.Collisions;

namespace SpaceEscape.Objects
{
    class JetPack : PShape
    {
        
        private bool is_acquired;
        /// <summary>
        /// Set together with is_acquired but never cleared, so it records any pickup even after the
        /// fuel is spent.
        /// </summary>
        public bool already_acquired;
        private float fuel;
        private PhysicsSimulator physics;
        
        
        public JetPack(Vector2 position, Texture2D texture, float mass, PhysicsSimulator phys) : base(position, texture, mass){
            body = BodyFactory.Instance.CreateRectangleBody(texture.Width, texture.Height, mass);
            body.Position = position;
            geom = GeomFactory.Instance.CreateRectangleGeom(body, texture.Width, texture.Height);
          
            geom.CollisionEnabled = true;     
            geom.Tag = "jetpack";       
            geom.OnCollision += MyCollisionMethod;
            physics = phys;
        }
        public void acquireJetPack()
        {
            is_acquired = true;
            already_acquired = true;
            fuel = fuel + .5f;
        }

        public bool isAcquired()
        {
            return is_acquired;
        }
        public override void Update(GameTime gameTime)
        {
            // Each call removes 0.1 whether or not the pack is held, so one 0.5 pickup lasts about
            // five calls before is_acquired is cleared.
            fuel = fuel - .1f;
            if (fuel <= 0)
            {
                is_acquired = false;
            }
            
        }

        public override void checkCollision(Player p)
        {
        }

        public float getFuel()
        {
            return fuel;
        }

        public bool MyCollisionMethod(Geom geomA, Geom geomB,
                  ContactList list)
        {
            if (("jetpack".Equals(geomA.Tag)) && ("player".Equals(geomB.Tag))){
                acquireJetPack();
                RemoveFromPhysicsSimulator(physics);
                
            }
            return false;
        }
    }           
}
