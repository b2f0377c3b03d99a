/*
 * Starts the game.
 */
namespace FastFastLaserLaser3
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the game.
        /// </summary>
        static void Main(string[] args)
        {
            using (FFLLGame game = new FFLLGame())
            {
                game.Run();
            }
        }
    }
}
