using System;
using System.Threading;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;
namespace FastFastLaserLaser3
{
    /// <summary>
    /// The Controller select menu.
    /// </summary>
    class ControllerSelect : MenuScreen
    {
        #region Fields
        private Game MainGame;
        SpriteManager spriteManager;
        Holder previousScreen;
        TimeSpan countdownTimer;
        PlayerIndex playerOneIndex, playerTwoIndex, playerThreeIndex, playerFourIndex;
        bool flag0 = true; // so we know to set player index 1
        bool flag1 = true; // so we know to set player index 2
        bool flag2 = true; // so we know to set player index 3 
        bool flag3 = true; //so we know to set if player 4 exist
        Int32 numplayers;
        int[] promptPlayerNumbers = new int[4]; 
        PlayerIndex[] order = new PlayerIndex[4]; //int array of player inputs order
        int loopControl = 0; //to count the players confirms, 1 will mean there is 2 players
        SoundEffect numberChange;
        SoundEffect finalnote;
        Texture2D count1;
        Texture2D count2;
        Texture2D count3;
        MenuEntry promptEntry; //this stops the menu from not be able to confirm almost every time. 
        #endregion

        #region Initialization
        /// <summary>
        /// Constructor.
        /// </summary>
        public ControllerSelect(Game G, SpriteManager S,Holder previousscreen,Int32 NumberPlayers)
            : base("",G)
        {
            promptEntry = new MenuEntry(string.Empty);
            promptEntry.Selected += new EventHandler<PlayerIndexEventArgs>(promptEntrySelected);
            MenuEntries.Add(promptEntry);
            MainGame = G;
            spriteManager = S;
            previousScreen = previousscreen;
            numberChange = MainGame.Content.Load<SoundEffect>("MenuButton");
            finalnote = MainGame.Content.Load<SoundEffect>("MenuBack");
            numplayers = NumberPlayers; //sets to the number of players selected
            flag3 = true;

            countdownTimer = new TimeSpan(0, 0, 6); //sets countdown timer for 6 seconds

            //loads in images for countdown
            count1 = G.Content.Load<Texture2D>("1countdowntimer");
            count2 = G.Content.Load<Texture2D>("2countdowntimer");
            count3 = G.Content.Load<Texture2D>("3countdowntimer");

            
            //To initialize the player holding the 4 green controllers? it works for 4,3, and 2 controllers
            promptPlayerNumbers[0] = 0;
            promptPlayerNumbers[1] = 0;
            promptPlayerNumbers[2] = 0;
            promptPlayerNumbers[3] = 0;
            for (int i=0; i < numplayers; i++)
            {
                if (previousScreen.row0 == 1 && flag0) { promptPlayerNumbers[i] = 1; flag0 = false; }
                else
                    if (previousScreen.row1 == 1 && flag1) { promptPlayerNumbers[i] = 2; flag1= false; }
                else
                    if (previousScreen.row2 == 1 && flag2) { promptPlayerNumbers[i] = 3; flag2= false; }
                else//if this is the case they have selected that it be four green controllers
                    if (previousScreen.row3 == 1) { if (flag3) { promptPlayerNumbers[i] = 4; flag3 = false; } 
                }
                
            }
            flag0 = true; // so we know to set player index 1
            flag1 = true; // so we know to set player index 2
            flag2 = true; // so we know to set player index 3 
            flag3 = true; //so we know to set if player 4 exist
            
        }
        public override void Activate(Boolean instancePreserved)
        {
            if (!instancePreserved)
                Thread.Sleep(100);
        }
        #endregion

        #region Handle Input
        /// <summary>
        /// Event handler for when the Quit Game menu entry is selected.
        /// </summary>
        void QuitGameMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            const string message = "Are you sure you want to quit this game?";
            MessageBoxScreen confirmQuitMessageBox = new MessageBoxScreen(message);
            confirmQuitMessageBox.Accepted += ConfirmQuitMessageBoxAccepted;
            ScreenManager.AddScreen(confirmQuitMessageBox, ControllingPlayer);
        }
        /// <summary>
        /// Updates the promptEntry meaning it will read player one index first, when its read it will activate player twos. etc, until its read 3 or 4 (if those exist) confirm buttons.
        /// This uses the promptPlayerNumbers int array to check that 
        /// this makes sure that the players are always playing in who choose and have selected t
        /// </summary>
        public void setMenuEntryText()
        {
            promptEntry.Text = "Press A, Player: "+promptPlayerNumbers[loopControl];
        }
        private void promptEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            //this makes it so the player order goes 1 2 3 4 and there can be less buttons pressed.  
            switch (loopControl)
            {
                case 0://goes through each of the flags which check what screen activation they want to have and sets thier controller to what the person confirm is.
                    if (previousScreen.row0 == 1) { playerOneIndex = e.PlayerIndex; flag0 = false; order[loopControl] = playerOneIndex; }
                    else if (previousScreen.row1 == 1) { playerTwoIndex = e.PlayerIndex; flag1 = false; order[loopControl] = playerTwoIndex; }
                    else if (previousScreen.row2 == 1) { playerThreeIndex = e.PlayerIndex; flag2 = false; order[loopControl] = playerThreeIndex; }
                    else if (previousScreen.row3 == 1) { playerFourIndex = e.PlayerIndex; flag3 = false; order[loopControl] = playerFourIndex; }
                    loopControl++;//incrases how many people have entered and selected they controller so far
                    //This is a large check to make sure that when a player selects that they play with 1 or not there is only 1 choice.
                    if (!flag0) { if (!flag1) { order[loopControl] = 0; if (!flag2) flag2 = true; if (!flag3) flag3 = true; } 
                    if (!flag2) { if (!flag3) flag3 = true; } }
                    else  if (!flag1) { order[loopControl] = 0; if (!flag2) { if (!flag3) flag3 = true; } } 
                    if (!flag0) { if (!flag1) flag1 = true; if (!flag2) flag2 = true; if (!flag3) flag3 = true; } 
                    else if (!flag1){order[loopControl] = 0; if (!flag2) flag2 = true; if (!flag3) flag3 = true;  }
                    else if (!flag2) { if (!flag3) flag3 = true;  }
                    numberChange.Play();
                    break; //breaks out of the play1 setup
                case 1: //loops through the player 1 set up to player 2 set up
                    if (e.PlayerIndex != playerOneIndex && e.PlayerIndex != playerTwoIndex && e.PlayerIndex != playerThreeIndex
                       && e.PlayerIndex != playerFourIndex ||
                        e.PlayerIndex == 0 && order[0] != 0)
                    {
                        if (previousScreen.row0 == 1 && flag0) { playerOneIndex = e.PlayerIndex; flag0 = false; order[loopControl] = playerOneIndex; }
                        else if (previousScreen.row1 == 1 && flag1) { playerTwoIndex = e.PlayerIndex; flag1 = false; order[loopControl] = playerTwoIndex; }
                        else if (previousScreen.row2 == 1 && flag2) { playerThreeIndex = e.PlayerIndex; flag2 = false; order[loopControl] = playerThreeIndex; }
                        else if (previousScreen.row3 == 1) { if (flag3) { playerFourIndex = e.PlayerIndex; flag3 = false; order[loopControl] = playerFourIndex; } }
                        loopControl++;
                        //check to see that controller has already set something it doesn't and not setting another one
                        if (!flag0 && !flag1 && !flag2 && !flag3) { order[loopControl] = 0; flag3 = true; } 
                        if (!flag0){if (!flag1) { order[loopControl] = 0; if (!flag2) flag2 = true; if (!flag3) flag3 = true;  }
                        if (!flag2) { if (!flag3) flag3 = true;  } }
                        else if (!flag1){order[loopControl] = 0; if (!flag2) { if (!flag3) flag3 = true; }  }
                        numberChange.Play();
                    }
                    break;
                case 2://loops throug player 2 and 3 set up
                    if (e.PlayerIndex != playerOneIndex && e.PlayerIndex != playerTwoIndex && e.PlayerIndex != playerThreeIndex
                     && e.PlayerIndex != playerFourIndex ||
                      e.PlayerIndex == 0 && order[0] != 0 && order[1] != 0)
                    {
                        if (previousScreen.row0 == 1 && flag0) { playerOneIndex = e.PlayerIndex; flag0 = false; order[loopControl] = playerOneIndex; }
                        else if (previousScreen.row1 == 1 && flag1) { playerTwoIndex = e.PlayerIndex; flag1 = false; order[loopControl] = playerTwoIndex; }
                        else if (previousScreen.row2 == 1 && flag2) { playerThreeIndex = e.PlayerIndex; flag2 = false; order[loopControl] = playerThreeIndex; }
                        else if (previousScreen.row3 == 1) { if (flag3) { playerFourIndex = e.PlayerIndex; flag3 = false; order[loopControl] = playerFourIndex; } }
                        loopControl++;
                        if (!flag0 && !flag1 && !flag2 && !flag3) { order[loopControl] = 0; flag3 = true; } 
                        numberChange.Play();
                    }
                    break;
                case 3://loops through player 3 and 4 setups
                    if (e.PlayerIndex != playerOneIndex && e.PlayerIndex != playerTwoIndex && e.PlayerIndex != playerThreeIndex
                     && e.PlayerIndex != playerFourIndex ||
                       e.PlayerIndex == 0 && order[0] != 0 && order[1] != 0 && order[2] != 0)
                    {
                        if (previousScreen.row0 == 1 && flag0) { playerOneIndex = e.PlayerIndex; flag0 = false; order[loopControl] = playerOneIndex; }
                        else if (previousScreen.row1 == 1 && flag1) { playerTwoIndex = e.PlayerIndex; flag1 = false; order[loopControl] = playerTwoIndex; }
                        else if (previousScreen.row2 == 1 && flag2) { playerThreeIndex = e.PlayerIndex; flag2 = false; order[loopControl] = playerThreeIndex; }
                        else if (previousScreen.row3 == 1) { if (flag3) { playerFourIndex = e.PlayerIndex; flag3 = false; order[loopControl] = playerFourIndex; } }
                        loopControl++;
                        numberChange.Play();
                    }
                    break;

            }

        }

        /// <summary>
        /// When "Back" button is pressed by the default in MenuScreen this works.
        /// </summary>
        /// <param name="playerIndex"></param>
        protected override void OnCancel(PlayerIndex playerIndex)
        {
            ExitScreen();
            previousScreen.pageNumber--;
        }


        public override void HandleInput(GameTime gameTime, InputState input)
       {

           base.HandleInput(gameTime, input);
       }

        /// <summary>
        /// If they are sure, the previous screen closes and they are sent back to the main menu.
        /// </summary>
        void ConfirmQuitMessageBoxAccepted(object sender, PlayerIndexEventArgs e)
        {
            previousScreen.ExitScreen();
            LoadingScreen.Load(ScreenManager, false, null, new BackgroundScreen(MainGame), new MainMenuScreen(MainGame,spriteManager));
        }
        #endregion

        #region Update and Draw
        public override void Update(GameTime gameTime, Boolean otherScreenHasFocus, Boolean coveredByOtherScreen)
        {
            if (loopControl >= numplayers)
            {
                previousScreen.player1Index = playerOneIndex;
                previousScreen.player2Index = playerTwoIndex;
                previousScreen.player3Index = playerThreeIndex;
                previousScreen.player4Index = playerFourIndex;

                //after starting the game
                ExitScreen();
            }
            if (!IsExiting)
                setMenuEntryText();
            
            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);
        }
        /// <summary>
        /// Draws the controller select screen.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            // Darken down any other screens that were drawn beneath the popup.
            ScreenManager.FadeBackBufferToBlack(TransitionAlpha * 4 / 5);

            ScreenManager.SpriteBatch.Begin();

            ScreenManager.SpriteBatch.End();

            
            //Draw all the menu stuff
            base.Draw(gameTime);
        }
        #endregion
    }
}
