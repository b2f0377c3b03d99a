using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using System;

namespace FastFastLaserLaser3
{
    /// <summary>
    /// Abstract factory interface that can create game screen instances based
    /// on their type. Doing this provides a way for background screens to create
    /// their gameplay items without explicitly knowing what any of those items are.
    /// </summary>
    public interface IScreenFactory
    {
        /// <summary>
        /// Creates a new screen instance of the specified screen type.
        /// </summary>
        /// <param name="screenType">Type of screen to create</param>
        /// <returns>A new screen of the specified type</returns>
        GameScreen CreateScreen(Type screenType);
    }
}
