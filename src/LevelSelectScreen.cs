/*
 * Presents three menu entries: one cycles a level index and shows it in a message box, one builds
 * a Grid from that index and hands its cells to the shared SpriteManager before loading the
 * gameplay screen, and one reloads the main menu. The index is the only state carried from the
 * level entry to the start entry. The start entry therefore uses the level chosen last, or 0 if
 * the player never cycled.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace FastFastLaserLaser3
{

    class LevelSelectScreen : MenuScreen
    {
        //This is how we handle the level select 
        Game game;
        SpriteManager S;
        MenuEntry newGameMenuEntry;
        MenuEntry quitGameMenuEntry;
        MenuEntry levelSelectEntry;
        SpriteBatch spritebatch;
        Grid grid;
        Cell[,] cells;

        /// <summary>
        /// Only the length of this array is read here, and it sets how many levels the index cycles
        /// through.
        /// </summary>
        string[] levels = new string[3];
        int index = 0;
        #region Constructor

        public LevelSelectScreen(Game G, SpriteManager S)
            : base("Select Level!", G)
        {
            this.game = G;
            this.S = S;
            this.levels[2] = "MetalPath";
            this.levels[1] = "sam";
            this.levels[0] = "sam";
            levelSelectEntry = new MenuEntry("Choose Level");
            newGameMenuEntry = new MenuEntry("Start Game!");
            quitGameMenuEntry = new MenuEntry("Quit Game");

            levelSelectEntry.Selected += levelSelected;
            newGameMenuEntry.Selected += newGameSelected;
            quitGameMenuEntry.Selected += QuitGameMenuEntrySelected;
            MenuEntries.Add(levelSelectEntry);
            MenuEntries.Add(newGameMenuEntry);
            MenuEntries.Add(quitGameMenuEntry);
        }

        /// <summary>
        /// Grid gets index + 3 as its first argument, so levels 0, 1 and 2 give 3, 4 and 5. The
        /// resulting cells are stored on S, the same SpriteManager that the GameplayScreen
        /// receives.
        /// </summary>
        void newGameSelected(object sender, PlayerIndexEventArgs e)
        {
            //Get the cells from here 
            grid = new Grid(index + 3,game.Content,1);
            grid.makeGrid();
            cells = grid.getCells();
            S.cells = cells;
            LoadingScreen.Load(ScreenManager, true, e.PlayerIndex,
                               new GameplayScreen(game,S,0));

        }



        /// <summary>
        /// Pressing this from index 2 wraps to 0, so the box then shows "Level :0".
        /// </summary>
        void levelSelected(object sender, PlayerIndexEventArgs e)
        {

                //Cycles to the next level 
                index = (index + 1) % this.levels.Length;

                string levelString = "Level :" + index;
                MessageBoxScreen levelbox = new MessageBoxScreen(levelString);

                // LevelBoxAccepted runs when the box is accepted.
                levelbox.Accepted += (acceptedBox, acceptedArgs) => LevelBoxAccepted(levelbox);
                ScreenManager.AddScreen(levelbox, ControllingPlayer);

        }

        /// <summary>
        /// Pushes a BackgroundScreen and removes the message box just added.
        /// </summary>
        EventHandler<PlayerIndexEventArgs> LevelBoxAccepted(MessageBoxScreen levelbox)
        {
            
            //Only need this bloody thing for adding screens 
            BackgroundScreen backgroundScreen = new BackgroundScreen(game, true);
            
            ScreenManager.AddScreen(backgroundScreen,ControllingPlayer);
            ScreenManager.RemoveScreen(levelbox);
            
            return null;
        }


        /// <summary>
        /// Replaces the current screens with a background and a new main menu, and passes the same
        /// SpriteManager back to it.
        /// </summary>
        void QuitGameMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            LoadingScreen.Load(ScreenManager, false, null,
                               new BackgroundScreen(this.game), new MainMenuScreen(this.game,S));

        }

        void ConfirmQuitMessageBoxAccepted(object sender, PlayerIndexEventArgs e)
        {
            LoadingScreen.Load(ScreenManager, false, null,
                               new BackgroundScreen(this.game), new MainMenuScreen(this.game, S));

        }
    #endregion



    }
}
