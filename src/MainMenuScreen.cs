/*
 * Builds the main menu and routes each choice to another screen. Play replaces the menu with a
 * Holder screen, while how-to, credits and unlock screens are pushed on top, and Exit asks for
 * confirmation before quitting. Both constructors build the same entries in the same order and
 * start the menu song unless told to skip it. Each Update removes the unlock entry whenever the
 * game is not in trial mode.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Media;

namespace FastFastLaserLaser3
{
    /// <summary>
    /// The main menu screen is the first thing displayed when the game starts up.
    /// </summary>
    internal class MainMenuScreen : MenuScreen
    {
        private Game mainGame;
        private SpriteManager spriteManager;
        /// <summary>
        /// When true, flag skips starting the menu song; the two-argument constructor always leaves
        /// it false, so the song always starts there.
        /// </summary>
        private bool flag;

        /// <summary>
        /// Kept as a field so Update can find and remove this entry later.
        /// </summary>
        MenuEntry unlockMenuEntry;
        
        #region Initialization

        /// <summary>
        /// Constructor fills in the menu contents.
        /// </summary>
        public MainMenuScreen(Game G, SpriteManager S) : base("Main Menu",G)
        {
            flag = false;
            // Create our menu entries.
            MenuEntry playGameMenuEntry = new MenuEntry("Play!");
            MenuEntry optionsMenuEntry = new MenuEntry("Game Settings");
            MenuEntry exitMenuEntry = new MenuEntry("Exit");
            MenuEntry HTPMenuEntry = new MenuEntry("How to LASER");
            MenuEntry CreditsMenuEntry = new MenuEntry("Credits");
            unlockMenuEntry = new MenuEntry("Unlock All Levels");
            

            // Hook up menu event handlers.
            playGameMenuEntry.Selected += PlayGameMenuEntrySelected;
            optionsMenuEntry.Selected += OptionsMenuEntrySelected;
            exitMenuEntry.Selected += OnCancel;
            HTPMenuEntry.Selected += HTPMenuEntrySelected;
            CreditsMenuEntry.Selected += CreditsMenuEntrySelected;
            unlockMenuEntry.Selected += UnlockMenuEntrySelected;

            // Add entries to the menu.
            MenuEntries.Add(playGameMenuEntry);
            MenuEntries.Add(HTPMenuEntry);
            MenuEntries.Add(CreditsMenuEntry);
            MenuEntries.Add(unlockMenuEntry);
            MenuEntries.Add(exitMenuEntry);

            mainGame = G;
            spriteManager = S;

            if (!flag)
            {
                // Loading and playing the song here restarts the menu music every time this
                // constructor runs.
                Song song = mainGame.Content.Load<Song>("FAST LASERS");
                 MediaPlayer.Play(song);
            }
        }
        public MainMenuScreen(Game G, SpriteManager S, bool songFlag)
            : base("Main Menu", G)
        {
            flag = false;
            // Create our menu entries.
            MenuEntry playGameMenuEntry = new MenuEntry("Play!");
            MenuEntry optionsMenuEntry = new MenuEntry("Game Settings");
            MenuEntry exitMenuEntry = new MenuEntry("Exit");
            MenuEntry HTPMenuEntry = new MenuEntry("How to LASER");
            MenuEntry CreditsMenuEntry = new MenuEntry("Credits");
            unlockMenuEntry = new MenuEntry("Unlock All Levels");


            // Hook up menu event handlers.
            playGameMenuEntry.Selected += PlayGameMenuEntrySelected;
            optionsMenuEntry.Selected += OptionsMenuEntrySelected;
            exitMenuEntry.Selected += OnCancel;
            HTPMenuEntry.Selected += HTPMenuEntrySelected;
            CreditsMenuEntry.Selected += CreditsMenuEntrySelected;
            unlockMenuEntry.Selected += UnlockMenuEntrySelected;

            // Add entries to the menu.
            MenuEntries.Add(playGameMenuEntry);
            MenuEntries.Add(HTPMenuEntry);
            MenuEntries.Add(CreditsMenuEntry);
            MenuEntries.Add(unlockMenuEntry);
            MenuEntries.Add(exitMenuEntry);

            mainGame = G;
            spriteManager = S;
            // songFlag true skips loading and playing the menu song, leaving MediaPlayer as it is.
            flag = songFlag;

            if (!flag)
            {
                Song song = mainGame.Content.Load<Song>("FAST LASERS");
                 MediaPlayer.Play(song);
            }
        }


        #endregion

        #region Handle Input

        /// <summary>
        /// Event handler for when the Play Game menu entry is selected.
        /// </summary>
        void PlayGameMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            // The menu exits first. A new SpriteManager is then built from the current one's
            // graphics, SpriteScale and scaler, and it is handed to the Holder screen for the same
            // player.
            ExitScreen();
            spriteManager = new SpriteManager(mainGame, spriteManager.graphics, spriteManager.SpriteScale, spriteManager.scaler);
            ScreenManager.AddScreen(new Holder(mainGame, spriteManager), e.PlayerIndex);
        }
        
        void HTPMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            // The how-to, credits, unlock and options handlers push their screen on top without
            // exiting this menu, which stays beneath them.
            ScreenManager.AddScreen(new HTPScreen(mainGame), e.PlayerIndex);
        }
        
        void CreditsMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            ScreenManager.AddScreen(new CreditScreen(mainGame), e.PlayerIndex);//Calls Credits Screen
        }

       void UnlockMenuEntrySelected(object sender, PlayerIndexEventArgs e)
       {
           ScreenManager.AddScreen(new UnlockScreen(mainGame), e.PlayerIndex);
       }

        /// <summary>
        /// Event handler for when the Options menu entry is selected.
        /// </summary>
        void OptionsMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            ScreenManager.AddScreen(new OptionsMenuScreen(mainGame),e.PlayerIndex);
        }


        /// <summary>
        /// The Exit entry is wired to this override; the game quits only when the message box is
        /// accepted.
        /// </summary>
        protected override void OnCancel(PlayerIndex playerIndex)
        {
            const string message = "Are you sure you want to exit the game?";

            MessageBoxScreen confirmQuitMessageBox = new MessageBoxScreen(message);

            confirmQuitMessageBox.Accepted += ConfirmExitMessageBoxAccepted;
            ScreenManager.AddScreen(confirmQuitMessageBox, playerIndex);
        }


        /// <summary>
        /// Event handler for when the user selects ok on the "are you sure
        /// you want to exit" message box.
        /// </summary>
        void ConfirmExitMessageBoxAccepted(object sender, PlayerIndexEventArgs e)
        {
            ScreenManager.Game.Exit();
        }

        #endregion

        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            // Guide.IsTrialMode is false outside trial mode, so the unlock entry is removed there.
            // The Contains check means only the first such frame removes it, and later frames do
            // nothing.
            if (!Guide.IsTrialMode)
            {
                if (MenuEntries.Contains(unlockMenuEntry))
                {
                    MenuEntries.Remove(unlockMenuEntry);
                }
            }


            // Propoagate Everything
            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);
        }
    }
}
