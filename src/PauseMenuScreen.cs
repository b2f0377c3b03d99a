/*
 * Pause menu with Resume and Quit entries over a darkened view of the game. Resume reuses
 * MenuScreen's OnCancel; Quit exits the screen held in previousScreen and hands off to
 * LoadingScreen, which brings up a fresh background and main menu.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;

namespace FastFastLaserLaser3
{
        class PauseMenuScreen : MenuScreen
        {
            Game MainGame;
            SpriteManager spriteManager;
            /// <summary>
            /// Assigned only by the four-argument constructor; both quit handlers call ExitScreen
            /// on it when it is set.
            /// </summary>
            GameScreen previousScreen;
            TimeSpan countdownTimer;
            Texture2D count1;
            Texture2D count2;
            Texture2D count3;
            bool flag1 = true, flag2 = true, flag3 = true;
            /// <summary>
            /// Constructor.
            /// </summary>
            public PauseMenuScreen(Game G, SpriteManager S, string menuTitle)
                : base(menuTitle, G)
            {
                MenuEntry resumeGameMenuEntry = new MenuEntry("Resume Game");
                MenuEntry quitGameMenuEntry = new MenuEntry("Quit Game");

                // Both entries are wired before being added, so MenuEntries holds Resume first and
                // Quit second.
                resumeGameMenuEntry.Selected += OnCancel;
                quitGameMenuEntry.Selected += QuitGameMenuEntrySelected;

                MenuEntries.Add(resumeGameMenuEntry);
                MenuEntries.Add(quitGameMenuEntry);
                MainGame = G;
                spriteManager = S;
            }

            public PauseMenuScreen(Game G, SpriteManager S, GameScreen previousscreen, string menuTitle)
                : base(menuTitle, G)
            {
                MenuEntry resumeGameMenuEntry = new MenuEntry("Resume Game");
                MenuEntry quitGameMenuEntry = new MenuEntry("Quit Game");

                resumeGameMenuEntry.Selected += OnCancel;
                quitGameMenuEntry.Selected += QuitGameMenuEntrySelected;

                MenuEntries.Add(resumeGameMenuEntry);
                MenuEntries.Add(quitGameMenuEntry);
                MainGame = G;
                spriteManager = S;
                previousScreen = previousscreen;
            }

            /// <summary>
            /// Event handler for when the Quit Game menu entry is selected.
            /// </summary>
            void QuitGameMenuEntrySelected(object sender, PlayerIndexEventArgs e)
            {
                // The paused game screen is told to exit before loading begins; the new
                // BackgroundScreen uses the one-argument constructor, so it loads its starfield
                // textures and plays no song.
                previousScreen?.ExitScreen();
                LoadingScreen.Load(ScreenManager, false, null,
                    new BackgroundScreen(MainGame),
                    new MainMenuScreen(MainGame, spriteManager));
            }

            /// <summary>
            /// Event handler for when the user selects ok on the "are you sure
            /// you want to quit" message box. This uses the loading screen to
            /// transition from the game back to the main menu screen.
            /// </summary>
            void ConfirmQuitMessageBoxAccepted(object sender, PlayerIndexEventArgs e)
            {
                // Same steps as choosing Quit: exit the game screen, then load the background and
                // main menu.
                previousScreen?.ExitScreen();
                LoadingScreen.Load(ScreenManager, false, null,
                    new BackgroundScreen(MainGame),
                    new MainMenuScreen(MainGame, spriteManager));
            }
            #region display


            /// <summary>
            /// Draws the base screen underneath the message box.
            /// </summary>
            public override void Draw(GameTime gameTime)
            {
                // Darken down any other screens that were drawn beneath the popup.
                ScreenManager.FadeBackBufferToBlack(TransitionAlpha * 2 / 3);

                // The fade runs first so the menu drawn by base.Draw is not dimmed; at a full
                // transition TransitionAlpha * 2 / 3 gives about two thirds.
                base.Draw(gameTime);
            }


            #endregion
        }
}
