/*
 * Holds no state: the class has only an empty constructor, and each screen takes an instance.
 */
namespace SpaceEscape
{
    class GameState
    {
        public GameState()
        {
        }
    }
}
