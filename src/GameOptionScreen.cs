/*
 * The last step before a round: the players' lives, the points that win the match and the fast,
 * laser and shield power-ups, each an entry that cycles its value. Start Game clears the last
 * match, turns the setup rows (0 Off, 1 Human, 2 Bot for Blue, Red, Purple, Green) into the
 * SpriteManager's Player and Com flags, builds the chosen map and loads the round. Cancel goes
 * back to the level choice.
 */
using Microsoft.Xna.Framework;

namespace FastFastLaserLaser3
{
    /// <summary>
    /// Match options for the players and level chosen in the Holder.
    /// </summary>
    class GameOptionScreen : MenuScreen
    {
        #region Fields

        Game game;
        SpriteManager S;
        Holder previousScreen;
        int row0, row1, row2, row3;
        /// <summary>
        /// 0 to 4; the map is level + 1.
        /// </summary>
        int level;

        MenuEntry livesEntry;
        MenuEntry pointsEntry;
        MenuEntry fastEntry;
        MenuEntry laserEntry;
        MenuEntry shieldEntry;

        /// <summary>
        /// Lives in all, 1 to 3.
        /// </summary>
        int lives = 3;
        /// <summary>
        /// A round's winner gets 3 points, so the choices go in steps of 3.
        /// </summary>
        int points = 6;
        bool fast = true;
        bool laser = true;
        bool shield = true;

        #endregion

        #region Initialization

        public GameOptionScreen(Game G, SpriteManager S, int row0, int row1, int row2, int row3, int level, Holder previousScreen)
            : base("Game Options", G)
        {
            game = G;
            this.S = S;
            this.row0 = row0;
            this.row1 = row1;
            this.row2 = row2;
            this.row3 = row3;
            this.level = level;
            this.previousScreen = previousScreen;

            livesEntry = new MenuEntry(string.Empty);
            pointsEntry = new MenuEntry(string.Empty);
            fastEntry = new MenuEntry(string.Empty);
            laserEntry = new MenuEntry(string.Empty);
            shieldEntry = new MenuEntry(string.Empty);
            MenuEntry startGameMenuEntry = new MenuEntry("Start Game");

            livesEntry.Selected += livesSelected;
            pointsEntry.Selected += pointsSelected;
            fastEntry.Selected += fastSelected;
            laserEntry.Selected += laserSelected;
            shieldEntry.Selected += shieldSelected;
            startGameMenuEntry.Selected += startGameSelected;

            MenuEntries.Add(livesEntry);
            MenuEntries.Add(pointsEntry);
            MenuEntries.Add(fastEntry);
            MenuEntries.Add(laserEntry);
            MenuEntries.Add(shieldEntry);
            MenuEntries.Add(startGameMenuEntry);

            SetMenuEntryText();
        }

        void SetMenuEntryText()
        {
            livesEntry.Text = "Lives: " + lives;
            pointsEntry.Text = "Points to Win: " + points;
            fastEntry.Text = "Fast Power-Up: " + (fast ? "On" : "Off");
            laserEntry.Text = "Laser Power-Up: " + (laser ? "On" : "Off");
            shieldEntry.Text = "Shield Power-Up: " + (shield ? "On" : "Off");
        }

        #endregion

        #region Handle Input

        void livesSelected(object sender, PlayerIndexEventArgs e)
        {
            lives = lives % 3 + 1;
            SetMenuEntryText();
        }

        void pointsSelected(object sender, PlayerIndexEventArgs e)
        {
            points = points % 15 + 3;
            SetMenuEntryText();
        }

        void fastSelected(object sender, PlayerIndexEventArgs e)
        {
            fast = !fast;
            SetMenuEntryText();
        }

        void laserSelected(object sender, PlayerIndexEventArgs e)
        {
            laser = !laser;
            SetMenuEntryText();
        }

        void shieldSelected(object sender, PlayerIndexEventArgs e)
        {
            shield = !shield;
            SetMenuEntryText();
        }

        /// <summary>
        /// Sets up the match on the SpriteManager and loads the round.
        /// </summary>
        void startGameSelected(object sender, PlayerIndexEventArgs e)
        {
            S.PlayerRestart();

            S.BluePlayer = row0 == 1;
            S.BlueCom = row0 == 2;
            S.RedPlayer = row1 == 1;
            S.RedCom = row1 == 2;
            S.PurplePlayer = row2 == 1;
            S.PurpleCom = row2 == 2;
            S.GreenPlayer = row3 == 1;
            S.GreenCom = row3 == 2;

            // playerLives counts the lives left after the first.
            S.playerLives = lives - 1;
            S.bestOf = points;
            S.fastPowerUpOn = fast;
            S.LaserPowerUpOn = laser;
            S.shieldPowerUpOn = shield;

            Grid grid = new Grid(level + 1, game.Content, 1);
            grid.makeGrid();
            S.cells = grid.getCells();

            LoadingScreen.Load(ScreenManager, true, ControllingPlayer,
                               new BackgroundScreen(game),
                               new GameplayScreen(game, S, level));
        }

        /// <summary>
        /// Goes back to the level choice.
        /// </summary>
        protected override void OnCancel(PlayerIndex playerIndex)
        {
            ExitScreen();
            ScreenManager.AddScreen(previousScreen, ControllingPlayer);
        }

        #endregion
    }
}
