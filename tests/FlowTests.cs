/*
 * What the menus and screens do, through the game as the program starts it.
 */
using System.Linq;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace FastFastLaserLaser3.Tests
{
    public class FlowTests
    {
        [Fact]
        public void StartShowsTitleOverStarfieldAndEnterAfterThreeSecondsOpensMainMenu()
        {
            using (GameHarness h = new GameHarness())
            {
                // The back buffer is asserted at 1920 by 1080.
                Assert.Equal(1920, h.Game.GraphicsDevice.PresentationParameters.BackBufferWidth);
                Assert.Equal(1080, h.Game.GraphicsDevice.PresentationParameters.BackBufferHeight);
                GameScreen[] screens = h.Manager.GetScreens();
                // The starfield sits at the bottom of the screen stack, with the title screen
                // above it.
                Assert.IsType<BackgroundScreen>(screens[0]);
                Assert.IsType<StartScreen>(screens[1]);

                // Enter pressed before three seconds have run opens no main menu.
                h.Press(Keys.Enter);
                Assert.Empty(h.Manager.GetScreens().OfType<MainMenuScreen>());

                // After 3.5 seconds, past the three, Enter does open the main menu, and the
                // starfield is still among the screens.
                h.Run(3.5);
                h.Press(Keys.Enter);
                h.WaitFor<MainMenuScreen>();
                Assert.Contains(h.Manager.GetScreens(), s => s is BackgroundScreen);
            }
        }
    }
}
