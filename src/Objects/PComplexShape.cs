/*
 * Declares a shape class that holds no state and has only an empty parameterless constructor.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using FarseerGames.FarseerPhysics;
using FarseerGames.FarseerPhysics.Factories;
using Microsoft.Xna.Framework.Input;

namespace SpaceEscape.Objects
{
    class PComplexShape
    {
        public PComplexShape()
        {

        }
    }
}
