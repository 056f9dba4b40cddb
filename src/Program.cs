namespace SpaceEscape
{
    /// <summary>
    /// The main class.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        static void Main(string[] args)
        {
            // The using block disposes the game and its graphics resources when Run returns, even
            // if it throws.
            using (SpaceEscape.Game game = new SpaceEscape.Game())
            {
                game.Run();
            }
        }
    }
}
