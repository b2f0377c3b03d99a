/*
 * The game settings menu. It has no settings yet: cancel closes it.
 */
using Microsoft.Xna.Framework;

namespace FastFastLaserLaser3
{
    /// <summary>
    /// An empty settings menu that closes on cancel.
    /// </summary>
    class OptionsMenuScreen : MenuScreen
    {
        public OptionsMenuScreen(Game game)
            : base("Game Settings", game)
        {
        }
    }
}
