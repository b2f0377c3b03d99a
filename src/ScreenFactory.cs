/*
 * The game's IScreenFactory: makes a screen of a given type through its parameterless
 * constructor.
 */
using System;

namespace FastFastLaserLaser3
{
    /// <summary>
    /// Creates screens by type.
    /// </summary>
    public class ScreenFactory : IScreenFactory
    {
        public GameScreen CreateScreen(Type screenType)
        {
            return Activator.CreateInstance(screenType) as GameScreen;
        }
    }
}
