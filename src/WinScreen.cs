/*
 * Shows the end-of-match results screen. The constructor copies each slot's points, place value
 * and human/computer flags, sorts the four place values into `order`, picks a display name for
 * each slot and counts how many slots took part. Update runs once per frame: it slides the laser
 * bars in from the left, then fades in the portraits, medals and names, plays the win sound, the
 * coin sound and the music at fixed elapsed times, and relabels the menu depending on whether any
 * slot has reached spriteManager.bestOf. Draw reads that shared animation state and the sorted
 * order to lay out one row per ranked slot. The menu handlers hand off to gameplay, a level
 * chooser or the main menu through LoadingScreen.Load.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace FastFastLaserLaser3
{
    /// <summary>
    /// The win screen is displayed after a match and shows each player's placement.
    /// </summary>
    class WinScreen : MenuScreen
    {
        /// <summary>
        /// Kept from the constructor so the menu handlers can build the next screens and Update can
        /// load the music by name.
        /// </summary>
        Game MainGame;
        /// <summary>
        /// Shared match state: Update reads its live point totals and bestOf, the new-game handler
        /// resets those totals, and the constructor reads its slot flags and controller indices.
        /// </summary>
        SpriteManager spriteManager;

        MenuEntry newGameMenuEntry;//start game
        MenuEntry quitGameMenuEntry;//quit game
        MenuEntry levelSelect; //select new match

        /// <summary>
        /// Each sound is played once by Update: the win sound after half a second of elapsed time
        /// and the coin sound after two whole seconds.
        /// </summary>
        SoundEffect win;
        SoundEffect coin;
        /// <summary>
        /// Total game time that Update has accumulated since construction; the sound and music
        /// timings are measured against it.
        /// </summary>
        TimeSpan time;
        
        /// <summary>
        /// Portraits in slot order blue, red, purple, green, matching the player1 to player4 fields
        /// by their loaded asset names.
        /// </summary>
        Texture2D player1Tex;
        Texture2D player2Tex;
        Texture2D player3Tex;
        Texture2D player4Tex;

        Texture2D laserTex;
        /// <summary>
        /// Drawn once per point a slot has, stepping 35 pixels right along that slot's row.
        /// </summary>
        Texture2D coinImage;

        /// <summary>
        /// Copies of the point totals passed in, used by Draw for coin counts; the match-won test
        /// in Update reads spriteManager's live totals instead.
        /// </summary>
        int player1Points;
        int player2Points;
        int player3Points;
        int player4Points;
        /// <summary>
        /// Place values passed in for each slot; once sorted into order they decide which row each
        /// slot is drawn on.
        /// </summary>
        int playerOnePlace;
        int playerTwoPlace;
        int playerThreePlace;
        int playerFourPlace;

        string player1Name;
        string player2Name;
        string player3Name;
        string player4Name;

        /// <summary>
        /// Medals are drawn at x 192, one per row, with later rows only shown while numplayers is
        /// large enough.
        /// </summary>
        Texture2D medal1;
        Texture2D medal2;
        Texture2D medal3;
        Texture2D medal4;
        /// <summary>
        /// Shared tint for medals, portraits, names and coins. It starts fully transparent with
        /// zero RGB. Update raises only its alpha, then replaces it with Color.White once alpha
        /// reaches 255.
        /// </summary>
        Color xColor;

        /// <summary>
        /// The four place values (or point totals) sorted ascending; each row in Draw looks up
        /// which slot holds the value at its index.
        /// </summary>
        int[] order = new int[4];
        /// <summary>
        /// Set by Update once any live total reaches bestOf; the new-game handler then clears all
        /// totals before starting a rematch.
        /// </summary>
        bool matchWon = false;
        /// <summary>
        /// One-shot guards so each sound and the music start only once, however many frames pass.
        /// </summary>
        bool winSoundPending = true;
        bool coinSoundPending = true;
        /// <summary>
        /// X position shared by every laser bar. Update moves it 20 pixels right per frame until it
        /// reaches 0, and reaching 0 then starts the fade-in.
        /// </summary>
        int laserXPosition = -1728;
        bool songPending = true;

        /// <summary>
        /// Human-controlled flags per slot, followed by computer-controlled flags; a slot counts as
        /// taking part when either of its two flags is set.
        /// </summary>
        bool playerBlue;
        bool playerRed;
        bool playerPurple;
        bool playerGreen;
        bool playerBlueCom;
        bool playerRedCom;
        bool playerPurpleCom;
        bool playerGreenCom;

        /// <summary>
        /// Level index handed to the next GameplayScreen for Next Match or Rematch.
        /// </summary>
        int Level;

        SpriteFont Font1;

        /// <summary>
        /// Per-Draw markers for slots already placed on a row, so that a slot whose value ties with
        /// another row is not drawn twice. Draw clears them at its start.
        /// </summary>
        bool p1Flag = false;
        bool p2Flag = false;
        bool p3Flag = false;
        bool p4Flag = false;
        bool fadeIn = false;
        /// <summary>
        /// Ranks rows by point totals when true and by the passed place values when false; it
        /// starts false.
        /// </summary>
        bool orderFlag = false;

        /// <summary>
        /// Number of slots taking part, counted down from 4 by the constructor; Draw uses it to
        /// limit how many laser bars and medals appear.
        /// </summary>
        int numplayers = 4;

        /// <summary>
        /// Constructor fills in the menu contents.
        /// </summary>
        public WinScreen(Game G, SpriteManager S, GameScreen previousScreen, int level, int player1, int player2, int player3, int player4, bool blue, bool red, bool purple, bool green, bool blueC, bool redC, bool purpleC, bool greenC,
            int p1place, int p2place, int p3place, int p4place)
            : base("", G)
        {
            // Entries start with empty text because Update sets their labels every frame from the
            // match-won state.
            newGameMenuEntry = new MenuEntry(string.Empty);
            quitGameMenuEntry = new MenuEntry(string.Empty);
            levelSelect = new MenuEntry(string.Empty);      

            // Hook up menu event handlers.
            newGameMenuEntry.Selected += newGameMenuEntrySelected;
            quitGameMenuEntry.Selected += OnCancel;
            levelSelect.Selected += levelSelectSelected;

            // Add entries to the menu.
            MenuEntries.Add(newGameMenuEntry);
            // Only two entries join the menu here; levelSelect is added by Update once the match
            // is won.
            MenuEntries.Add(quitGameMenuEntry);

            player1Points = player1;
            player2Points = player2;
            player3Points = player3;
            player4Points = player4;
            playerOnePlace = p1place;
            playerTwoPlace = p2place;
            playerThreePlace = p3place;
            playerFourPlace = p4place;
            Level = level;

            // Assets are loaded by name through the game's ContentManager each time a WinScreen is
            // built.
            player1Tex = G.Content.Load<Texture2D>("winscreen_portrait_blue");
            player2Tex = G.Content.Load<Texture2D>("winscreen_portrait_red");
            player3Tex = G.Content.Load<Texture2D>("winscreen_portrait_purple");
            player4Tex = G.Content.Load<Texture2D>("winscreen_portrait_green");
            laserTex = G.Content.Load<Texture2D>("newlaser");

            Font1 = G.Content.Load<SpriteFont>("SpriteFont1");
            coinImage = G.Content.Load<Texture2D>("winscreen_kill_red");
            
            medal1 = G.Content.Load<Texture2D>("winscreen_medal_1");
            medal2 = G.Content.Load<Texture2D>("winscreen_medal_2");
            medal3 = G.Content.Load<Texture2D>("winscreen_medal_3");
            medal4 = G.Content.Load<Texture2D>("winscreen_medal_4");

            // Starts from zero so that the sound timings in Update count from this screen's first
            // update.
            time = new TimeSpan(0);
            MainGame = G;
            spriteManager = S;
            win = MainGame.Content.Load<SoundEffect>("Emblem Win-Sound");
            coin = MainGame.Content.Load<SoundEffect>("SNES-Button");
            // Fully transparent black, so medals, portraits, names and coins are invisible until
            // the fade-in begins.
            xColor = new Color(0, 0, 0, 0);

            // Both branches copy four values and sort them ascending. For example, places 2, 1, 4,
            // 3 become order 1, 2, 3, 4, so order[0] holds the best place; in the points branch
            // order[3] would hold the highest total.
            if (orderFlag)
            {
                order[0] = player1Points;
                order[1] = player2Points;
                order[2] = player3Points;
                order[3] = player4Points;

                Array.Sort(order);
            }
            else
            {
                order[0] = playerOnePlace;
                order[1] = playerTwoPlace;
                order[2] = playerThreePlace;
                order[3] = playerFourPlace;

                Array.Sort(order);
            }

            // Names come from spriteManager's slot flags, not from the constructor's flag
            // parameters. A human slot shows the Gamertag of the gamer signed in on that slot's
            // controller index, or a numbered player label if nobody is signed in there; any other
            // slot gets a numbered bot label.
            if (spriteManager.BluePlayer)
            {
                if (Gamer.SignedInGamers[S.player1ControllerIndex] != null)
                    player1Name = Gamer.SignedInGamers[S.player1ControllerIndex].Gamertag;
                else
                    player1Name = "Player 1";
            }
            else
                player1Name = "Bot 1";

            if (spriteManager.RedPlayer)
            {
                if (Gamer.SignedInGamers[S.player2ControllerIndex] != null)
                    player2Name = Gamer.SignedInGamers[S.player2ControllerIndex].Gamertag;
                else
                    player2Name = "Player 2";
            }
            else
                player2Name = "Bot 2";

            if (spriteManager.PurplePlayer)
            {
                if (Gamer.SignedInGamers[S.player3ControllerIndex] != null)
                    player3Name = Gamer.SignedInGamers[S.player3ControllerIndex].Gamertag;
                else
                    player3Name = "Player 3";
            }
            else
                player3Name = "Bot 3";

            if (spriteManager.GreenPlayer)
            {
                if (Gamer.SignedInGamers[S.player4ControllerIndex] != null)
                    player4Name = Gamer.SignedInGamers[S.player4ControllerIndex].Gamertag;
                else
                    player4Name = "Player 4";
            }
            else
                player4Name = "Bot 4";
                
            // Slot flags are stored so the level-select handler can pass the same line-up on, and
            // so Draw can skip slots that did not take part.
            playerBlue = blue;
            playerRed = red;
            playerPurple = purple;
            playerGreen = green;
            playerBlueCom = blueC;
            playerRedCom = redC;
            playerPurpleCom = purpleC;
            playerGreenCom = greenC;

            // Each slot with neither a human nor a computer flag lowers the count. For example,
            // blue human, red computer, and purple and green with neither flag leaves 2.
            if (!playerBlue && !playerBlueCom)
                numplayers--;

            if (!playerRed && !playerRedCom)
                numplayers--;

            if (!playerPurple && !playerPurpleCom)
                numplayers--;

            if (!playerGreen && !playerGreenCom)
                numplayers--;
            
        }

        /// <summary>
        /// Event handler for when the Quit Game menu entry is selected.
        /// </summary>
        protected override void OnCancel(PlayerIndex playerIndex)
        {                    
            // Stops the music that Update started, loads the main menu over a fresh background
            // with no controlling player, then removes this screen.
            MediaPlayer.Stop();
            LoadingScreen.Load(ScreenManager, false, null, new BackgroundScreen(MainGame), new MainMenuScreen(MainGame, spriteManager));
            ExitScreen();
        }


        void newGameMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            // After a won match the shared totals return to 0 so the rematch starts fresh; after a
            // non-final match they carry into the next one.
            if (matchWon)
            {
                spriteManager.player1Points = 0;
                spriteManager.player2Points = 0;
                spriteManager.player3Points = 0;
                spriteManager.player4Points = 0;
            }
            
            // The same level is reloaded as a new GameplayScreen, passing the selecting player's
            // index; this handler does not call ExitScreen itself.
            LoadingScreen.Load(ScreenManager, true, e.PlayerIndex, new BackgroundScreen(MainGame), new GameplayScreen(MainGame, spriteManager, Level));

        }

        void levelSelectSelected(object sender, PlayerIndexEventArgs e)
        {
            // Exits first, then loads Holder with this screen's slot flags and spriteManager's
            // controller indices, so the next choice keeps the same line-up.
            ExitScreen();
            LoadingScreen.Load(ScreenManager, false, e.PlayerIndex, new BackgroundScreen(MainGame), new Holder(MainGame, spriteManager, playerBlue, playerRed, playerPurple, playerGreen, playerBlueCom, playerRedCom, playerPurpleCom, playerGreenCom,
                spriteManager.player1ControllerIndex, spriteManager.player2ControllerIndex, spriteManager.player3ControllerIndex, spriteManager.player4ControllerIndex));
        }

        /// <summary>
        /// Event handler for when the user selects ok on the "are you sure
        /// you want to exit" message box.
        /// </summary>
        void ConfirmQuitMessageBoxAccepted(object sender, PlayerIndexEventArgs e)
        {           
            // Same hand-off as OnCancel: stop the music, load the main menu, then exit this
            // screen.
            MediaPlayer.Stop();
            LoadingScreen.Load(ScreenManager, false, null, new BackgroundScreen(MainGame), new MainMenuScreen(MainGame, spriteManager));
            ExitScreen();
        }

        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            // ElapsedGameTime is added on every call, so the timings below are in game time since
            // construction.
            time += gameTime.ElapsedGameTime;
            
            // Worked: starting at -1728 and adding 20 per frame, the bar reaches -8 after 86
            // frames and is clamped to 0 on frame 87. The frame after that sees 0 and turns fadeIn
            // on, so the fade never starts while the bars are still moving.
            if (laserXPosition != 0)
            {
                laserXPosition += 20;
                if (laserXPosition > 0)
                    laserXPosition = 0;
            }
            else
            {
                fadeIn = true;            
            }

            if (fadeIn)
            {
                // Alpha climbs 0, 20, …, 240; adding 20 to 240 would pass 255, so it is capped at
                // 255. The next frame swaps in Color.White, giving full colour instead of a
                // zero-RGB tint.
                if (xColor.A != 255)
                    if (xColor.A + 20 > 255)
                        xColor.A = 255;
                    else
                        xColor.A += 20;
                else
                {
                    xColor = Color.White;                    
                }
            }

            // Milliseconds and Seconds are components of the TimeSpan, not totals. Checking
            // Seconds > 0 as well keeps the test true after the millisecond part wraps, so the win
            // sound fires as soon as elapsed time passes 500 ms.
            if (((time.Milliseconds > 500 || time.Seconds > 0) && winSoundPending))
            {
                win.Play();
                winSoundPending = false;
            }

            // Seconds > 1 first holds once 2 s have elapsed.
            if (time.Seconds > 1 && coinSoundPending)
            {
                coin.Play();
                coinSoundPending = false;
            }

            // Music begins once 3 s have elapsed and only after the coin sound has played;
            // clearing songPending stops MediaPlayer.Play from restarting it on later frames.
            if (time.Seconds > 2 && !coinSoundPending && songPending)
            {
                Song song = MainGame.Content.Load<Song>("game");
                MediaPlayer.Play(song);
                songPending = false;
            }

            // Uses spriteManager's live totals rather than the copies taken in the constructor;
            // any one slot reaching bestOf ends the match.
            if (spriteManager.player1Points >= spriteManager.bestOf || spriteManager.player2Points >= spriteManager.bestOf || spriteManager.player3Points >= spriteManager.bestOf || spriteManager.player4Points >= spriteManager.bestOf)
            {
                matchWon = true;
                // The Contains check stops the entry from being added again on every later frame.
                if(!MenuEntries.Contains(levelSelect))
                {
                    MenuEntries.Add(levelSelect);                   
                }
                // Labels are rewritten every frame, so they always match the current won or
                // not-won state.
                newGameMenuEntry.Text = "Rematch";
                quitGameMenuEntry.Text = "Return to Main Menu";
                levelSelect.Text = "Choose a different level";
            }
            else
            {
                newGameMenuEntry.Text = "Next Match";
                quitGameMenuEntry.Text = "Return to Main Menu";            
            }

            // The base menu update runs last, after this frame's entries and labels are in place.
            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);
        }

        protected override void UpdateMenuEntryLocations()
        {
            // Squaring TransitionPosition eases the slide. For example, 0.5 gives 0.25, which
            // moves entries 64 pixels left while transitioning on, or 128 pixels right otherwise.
            float transitionOffset = (float)Math.Pow(TransitionPosition, 2);

            // Start at Y = 175; each X value is generated per entry.
            Vector2 position = new Vector2(0f, 175f);

            // Update each menu entry's location in turn.
            for (int i = 0; i < menuEntries.Count; i++)
            {
                MenuEntry menuEntry = menuEntries[i];

                // each entry is to be centered horizontally
                position.X = ScreenManager.GraphicsDevice.Viewport.Width / 2 - menuEntry.GetWidth(this) / 2;

                // Worked centring: viewport width 1280 and entry width 200 give X 540, before the
                // transition offset is applied.
                if (ScreenState == ScreenState.TransitionOn)
                    position.X -= transitionOffset * 256;
                else
                    position.X += transitionOffset * 512;

                // set the entry's position
                menuEntry.Position = position;

                // move down for the next entry the size of this entry
                position.Y += menuEntry.GetHeight(this);
            }
        }

        public override void Draw(GameTime gameTime)
        {
            // Flags are cleared every frame because each Draw places every slot afresh.
            p1Flag = false;
            p2Flag = false;
            p3Flag = false;
            p4Flag = false;


            // Darken down any other screens that were drawn beneath the popup.
            ScreenManager.FadeBackBufferToBlack(TransitionAlpha * 2 / 3);

            // Origins at half the text height centre each name vertically on its row's y (395 for
            // the top row), while x stays at the text's left edge.
            Vector2 s1 = new Vector2(0, Font1.MeasureString(player1Name).Y / 2);
            Vector2 s2 = new Vector2(0, Font1.MeasureString(player2Name).Y / 2);
            Vector2 s3 = new Vector2(0, Font1.MeasureString(player3Name).Y / 2);
            Vector2 s4 = new Vector2(0, Font1.MeasureString(player4Name).Y / 2);


            // FrontToBack sorting uses the layerDepth values given below; ScreenManager.scales is
            // passed as the batch's transform matrix.
            ScreenManager.SpriteBatch.Begin(SpriteSortMode.FrontToBack,

                        BlendState.AlphaBlend, null, null, null, null, ScreenManager.scales);

            // Rows are 107 pixels apart: bars sit at y 395, 502, 609 and 716, the same y values
            // used for the names. The top bar is drawn whatever numplayers is.
            ScreenManager.SpriteBatch.Draw(laserTex, new Vector2(laserXPosition, 395), Color.White);

            if (numplayers > 1)
                ScreenManager.SpriteBatch.Draw(laserTex, new Vector2(laserXPosition, 502), Color.White);

            if (numplayers > 2)
                ScreenManager.SpriteBatch.Draw(laserTex, new Vector2(laserXPosition, 609), Color.White);

            if (numplayers > 3)
                ScreenManager.SpriteBatch.Draw(laserTex, new Vector2(laserXPosition, 716), Color.White);

            // Points ranking: order[3], the highest total, takes the top row and order[0] the
            // bottom. Within a row, the first taking-part slot in blue, red, purple, green order
            // whose total matches takes the row.
            if (orderFlag)
            {
                // Medals sit 87 pixels above each row's name y (308 for 395); portraits are 67
                // pixels above it and coins 57.
                ScreenManager.SpriteBatch.Draw(medal1, new Vector2(192, 308), xColor);

                if (numplayers > 1)
                    ScreenManager.SpriteBatch.Draw(medal2, new Vector2(192, 415), xColor);

                if (numplayers > 2)
                    ScreenManager.SpriteBatch.Draw(medal3, new Vector2(192, 522), xColor);

                if (numplayers > 3)
                    ScreenManager.SpriteBatch.Draw(medal4, new Vector2(192, 629), xColor);

                // A tie on points is settled by slot order. Later rows skip any slot whose flag is
                // already set.
                if (order[3] == player1Points && (playerBlue || playerBlueCom))
                {
                    if (playerBlue || playerBlueCom)
                    {
                        ScreenManager.SpriteBatch.DrawString(Font1, player1Name, new Vector2(542, 395), xColor, 0, s1, 1, SpriteEffects.None, .5f);
                        ScreenManager.SpriteBatch.Draw(player1Tex, new Vector2(342, 328), xColor);

                        // Coins step 35 pixels right from x 1292; for example, 3 points places
                        // them at 1292, 1327 and 1362.
                        for (int i = 0; i < player1Points; i++)
                        {
                            // Depth rises with each coin: 0.5, 0.667, 0.75 and so on towards 1.
                            // This gives these coins distinct sort keys in the FrontToBack batch;
                            // the first coin shares 0.5 with the name text.
                            float layerDepth = 1 - (1f / (i + 2));
                            ScreenManager.SpriteBatch.Draw(coinImage, new Vector2(1292 + (35 * i), 338), null, xColor, 0, Vector2.Zero, 1, SpriteEffects.None, layerDepth);
                        }
                        p1Flag = true;
                    }
                }

                else if (order[3] == player2Points && (playerRed || playerRedCom))
                {
                    if (playerRed || playerRedCom)
                    {
                        ScreenManager.SpriteBatch.DrawString(Font1, player2Name, new Vector2(542, 395), xColor, 0, s2, 1, SpriteEffects.None, .5f);
                        ScreenManager.SpriteBatch.Draw(player2Tex, new Vector2(342, 328), xColor);

                        // Unlike the blue coins above, these use the plain Draw overload and so
                        // keep its default depth.
                        for (int i = 0; i < player2Points; i++)
                        {
                            ScreenManager.SpriteBatch.Draw(coinImage, new Vector2(1292 + (35 * i), 338), xColor);
                        }
                        p2Flag = true;
                    }
                }

                else if (order[3] == player3Points && (playerPurple || playerPurpleCom))
                {
                    if (playerPurple || playerPurpleCom)
                    {
                        ScreenManager.SpriteBatch.DrawString(Font1, player3Name, new Vector2(542, 395), xColor, 0, s3, 1, SpriteEffects.None, .5f);
                        ScreenManager.SpriteBatch.Draw(player3Tex, new Vector2(342, 328), xColor);

                        for (int i = 0; i < player3Points; i++)
                        {
                            ScreenManager.SpriteBatch.Draw(coinImage, new Vector2(1292 + (35 * i), 338), xColor);
                        }
                        p3Flag = true;
                    }
                }

                else if (order[3] == player4Points && (playerGreen || playerGreenCom))
                {
                    if (playerGreen || playerGreenCom)
                    {
                        ScreenManager.SpriteBatch.DrawString(Font1, player4Name, new Vector2(542, 395), xColor, 0, s4, 1, SpriteEffects.None, .5f);
                        ScreenManager.SpriteBatch.Draw(player4Tex, new Vector2(342, 328), xColor);

                        for (int i = 0; i < player4Points; i++)
                        {
                            ScreenManager.SpriteBatch.Draw(coinImage, new Vector2(1292 + (35 * i), 338), xColor);
                        }
                        p4Flag = true;
                    }
                }

                // Second row: the !p1Flag test stops a slot already placed on the top row from
                // matching again when its total ties.
                if (order[2] == player1Points && !p1Flag && (playerBlue || playerBlueCom))
                {
                    if (playerBlue || playerBlueCom)
                    {
                        ScreenManager.SpriteBatch.DrawString(Font1, player1Name, new Vector2(542, 502), xColor, 0, s1, 1, SpriteEffects.None, .5f);
                        ScreenManager.SpriteBatch.Draw(player1Tex, new Vector2(342, 435), xColor);

                        for (int i = 0; i < player1Points; i++)
                        {
                            ScreenManager.SpriteBatch.Draw(coinImage, new Vector2(1292 + (35 * i), 445), xColor);
                        }
                        p1Flag = true;
                    }
                }

                else if (order[2] == player2Points && !p2Flag && (playerRed || playerRedCom))
                {
                    if (playerRed || playerRedCom)
                    {
                        ScreenManager.SpriteBatch.DrawString(Font1, player2Name, new Vector2(542, 502), xColor, 0, s2, 1, SpriteEffects.None, .5f);
                        ScreenManager.SpriteBatch.Draw(player2Tex, new Vector2(342, 435), xColor);

                        for (int i = 0; i < player2Points; i++)
                        {
                            ScreenManager.SpriteBatch.Draw(coinImage, new Vector2(1292 + (35 * i), 445), xColor);
                        }
                        p2Flag = true;
                    }
                }

                else if (order[2] == player3Points && !p3Flag && (playerPurple || playerPurpleCom))
                {
                    if (playerPurple || playerPurpleCom)
                    {
                        ScreenManager.SpriteBatch.DrawString(Font1, player3Name, new Vector2(542, 502), xColor, 0, s3, 1, SpriteEffects.None, .5f);
                        ScreenManager.SpriteBatch.Draw(player3Tex, new Vector2(342, 435), xColor);

                        for (int i = 0; i < player3Points; i++)
                        {
                            ScreenManager.SpriteBatch.Draw(coinImage, new Vector2(1292 + (35 * i), 445), xColor);
                        }
                        p3Flag = true;
                    }
                }

                else if (order[2] == player4Points && !p4Flag && (playerGreen || playerGreenCom))
                {
                    if (playerGreen || playerGreenCom)
                    {
                        ScreenManager.SpriteBatch.DrawString(Font1, player4Name, new Vector2(542, 502), xColor, 0, s4, 1, SpriteEffects.None, .5f);
                        ScreenManager.SpriteBatch.Draw(player4Tex, new Vector2(342, 435), xColor);

                        for (int i = 0; i < player4Points; i++)
                        {
                            ScreenManager.SpriteBatch.Draw(coinImage, new Vector2(1292 + (35 * i), 445), xColor);
                        }
                        p4Flag = true;
                    }
                }

                // Third row, at y 609, with the portrait at 542 and coins at 552, following the
                // same 107-pixel spacing.
                if (order[1] == player1Points && !p1Flag && (playerBlue || playerBlueCom))
                {
                    if (playerBlue || playerBlueCom)
                    {
                        ScreenManager.SpriteBatch.DrawString(Font1, player1Name, new Vector2(542, 609), xColor, 0, s1, 1, SpriteEffects.None, .5f);
                        ScreenManager.SpriteBatch.Draw(player1Tex, new Vector2(342, 542), xColor);

                        for (int i = 0; i < player1Points; i++)
                        {
                            ScreenManager.SpriteBatch.Draw(coinImage, new Vector2(1292 + (35 * i), 552), xColor);
                        }
                        p1Flag = true;
                    }
                }

                else if (order[1] == player2Points && !p2Flag && (playerRed || playerRedCom))
                {
                    if (playerRed || playerRedCom)
                    {
                        ScreenManager.SpriteBatch.DrawString(Font1, player2Name, new Vector2(542, 609), xColor, 0, s2, 1, SpriteEffects.None, .5f);
                        ScreenManager.SpriteBatch.Draw(player2Tex, new Vector2(342, 542), xColor);

                        for (int i = 0; i < player2Points; i++)
                        {
                            ScreenManager.SpriteBatch.Draw(coinImage, new Vector2(1292 + (35 * i), 552), xColor);
                        }
                        p2Flag = true;
                    }
                }

                else if (order[1] == player3Points && !p3Flag && (playerPurple || playerPurpleCom))
                {
                    if (playerPurple || playerPurpleCom)
                    {
                        ScreenManager.SpriteBatch.DrawString(Font1, player3Name, new Vector2(542, 609), xColor, 0, s3, 1, SpriteEffects.None, .5f);
                        ScreenManager.SpriteBatch.Draw(player3Tex, new Vector2(342, 542), xColor);

                        for (int i = 0; i < player3Points; i++)
                        {
                            ScreenManager.SpriteBatch.Draw(coinImage, new Vector2(1292 + (35 * i), 552), xColor);
                        }
                        p3Flag = true;
                    }
                }

                else if (order[1] == player4Points && !p4Flag && (playerGreen || playerGreenCom))
                {
                    if (playerGreen || playerGreenCom)
                    {
                        ScreenManager.SpriteBatch.DrawString(Font1, player4Name, new Vector2(542, 609), xColor, 0, s4, 1, SpriteEffects.None, .5f);
                        ScreenManager.SpriteBatch.Draw(player4Tex, new Vector2(342, 542), xColor);

                        for (int i = 0; i < player4Points; i++)
                        {
                            ScreenManager.SpriteBatch.Draw(coinImage, new Vector2(1292 + (35 * i), 552), xColor);
                        }
                        p4Flag = true;
                    }
                }
                
                // Bottom row, at y 716; any slot not yet flagged whose total equals the lowest
                // sorted value is placed here.
                if (order[0] == player1Points && !p1Flag && (playerBlue || playerBlueCom))
                {
                    if (playerBlue || playerBlueCom)
                    {
                        ScreenManager.SpriteBatch.DrawString(Font1, player1Name, new Vector2(542, 716), xColor, 0, s1, 1, SpriteEffects.None, .5f);
                        ScreenManager.SpriteBatch.Draw(player1Tex, new Vector2(342, 649), xColor);

                        for (int i = 0; i < player1Points; i++)
                        {
                            ScreenManager.SpriteBatch.Draw(coinImage, new Vector2(1292 + (35 * i), 659), xColor);
                        }
                        p1Flag = true;
                    }
                }
                
                else if (order[0] == player2Points && !p2Flag && (playerRed || playerRedCom))
                {
                    if (playerRed || playerRedCom)
                    {
                        ScreenManager.SpriteBatch.DrawString(Font1, player2Name, new Vector2(542, 716), xColor, 0, s2, 1, SpriteEffects.None, .5f);
                        ScreenManager.SpriteBatch.Draw(player2Tex, new Vector2(342, 649), xColor);

                        for (int i = 0; i < player2Points; i++)
                        {
                            ScreenManager.SpriteBatch.Draw(coinImage, new Vector2(1292 + (35 * i), 659), xColor);
                        }
                        p2Flag = true;
                    }
                }

                else if (order[0] == player3Points && !p3Flag && (playerPurple || playerPurpleCom))
                {
                    if (playerPurple || playerPurpleCom)
                    {
                        ScreenManager.SpriteBatch.DrawString(Font1, player3Name, new Vector2(542, 716), xColor, 0, s3, 1, SpriteEffects.None, .5f);
                        ScreenManager.SpriteBatch.Draw(player3Tex, new Vector2(342, 649), xColor);

                        for (int i = 0; i < player3Points; i++)
                        {
                            ScreenManager.SpriteBatch.Draw(coinImage, new Vector2(1292 + (35 * i), 659), xColor);
                        }
                        p3Flag = true;
                    }
                }

                else if (order[0] == player4Points && !p4Flag && (playerGreen || playerGreenCom))
                {
                    if (playerGreen || playerGreenCom)
                    {
                        ScreenManager.SpriteBatch.DrawString(Font1, player4Name, new Vector2(542, 716), xColor, 0, s4, 1, SpriteEffects.None, .5f);
                        ScreenManager.SpriteBatch.Draw(player4Tex, new Vector2(342, 649), xColor);

                        for (int i = 0; i < player4Points; i++)
                        {
                            ScreenManager.SpriteBatch.Draw(coinImage, new Vector2(1292 + (350 * i), 659), xColor);
                        }
                        p4Flag = true;
                    }
                }
            }

            else
            {
                // Place ranking: order[0], the lowest place value, gets the top row. When the two
                // lowest values tie, the top medal is medal2 instead of medal1, the same medal as
                // the second row.
                if (!(order[0] == order[1]))
                    ScreenManager.SpriteBatch.Draw(medal1, new Vector2(192, 308), xColor);
                else
                    ScreenManager.SpriteBatch.Draw(medal2, new Vector2(192, 308), xColor);

                if (numplayers > 1)
                    ScreenManager.SpriteBatch.Draw(medal2, new Vector2(192, 415), xColor);

                if (numplayers > 2)
                    ScreenManager.SpriteBatch.Draw(medal3, new Vector2(192, 522), xColor);

                if (numplayers > 3)
                    ScreenManager.SpriteBatch.Draw(medal4, new Vector2(192, 629), xColor);

                // The top row needs no flag check because Draw has just cleared every flag. The
                // first taking-part slot in blue, red, purple, green order whose place equals
                // order[0] takes it.
                if (order[0] == playerOnePlace && (playerBlue || playerBlueCom))
                {
                    if (playerBlue || playerBlueCom)
                    {
                        ScreenManager.SpriteBatch.DrawString(Font1, player1Name, new Vector2(542, 395), xColor, 0, s1, 1, SpriteEffects.None, .5f);
                        ScreenManager.SpriteBatch.Draw(player1Tex, new Vector2(342, 328), xColor);

                        for (int i = 0; i < player1Points; i++)
                        {
                            // Same rising depth as in the points branch: 0.5, 0.667, 0.75 and so
                            // on for successive coins.
                            float layerDepth = 1 - (1f / (i + 2));
                            ScreenManager.SpriteBatch.Draw(coinImage, new Vector2(1292 + (35 * i), 338), null, xColor, 0, Vector2.Zero, 1, SpriteEffects.None, layerDepth);
                        }
                        p1Flag = true;
                    }
                }

                else if (order[0] == playerTwoPlace && (playerRed || playerRedCom))
                {
                    if (playerRed || playerRedCom)
                    {
                        ScreenManager.SpriteBatch.DrawString(Font1, player2Name, new Vector2(542, 395), xColor, 0, s2, 1, SpriteEffects.None, .5f);
                        ScreenManager.SpriteBatch.Draw(player2Tex, new Vector2(342, 328), xColor);

                        for (int i = 0; i < player2Points; i++)
                        {
                            ScreenManager.SpriteBatch.Draw(coinImage, new Vector2(1292 + (35 * i), 338), xColor);
                        }
                        p2Flag = true;
                    }
                }

                else if (order[0] == playerThreePlace && (playerPurple || playerPurpleCom))
                {
                    if (playerPurple || playerPurpleCom)
                    {
                        ScreenManager.SpriteBatch.DrawString(Font1, player3Name, new Vector2(542, 395), xColor, 0, s3, 1, SpriteEffects.None, .5f);
                        ScreenManager.SpriteBatch.Draw(player3Tex, new Vector2(342, 328), xColor);

                        for (int i = 0; i < player3Points; i++)
                        {
                            ScreenManager.SpriteBatch.Draw(coinImage, new Vector2(1292 + (35 * i), 338), xColor);
                        }
                        p3Flag = true;
                    }
                }

                else if (order[0] == playerFourPlace && (playerGreen || playerGreenCom))
                {
                    if (playerGreen || playerGreenCom)
                    {
                        ScreenManager.SpriteBatch.DrawString(Font1, player4Name, new Vector2(542, 395), xColor, 0, s4, 1, SpriteEffects.None, .5f);
                        ScreenManager.SpriteBatch.Draw(player4Tex, new Vector2(342, 328), xColor);

                        for (int i = 0; i < player4Points; i++)
                        {
                            ScreenManager.SpriteBatch.Draw(coinImage, new Vector2(1292 + (35 * i), 338), xColor);
                        }
                        p4Flag = true;
                    }
                }

                // Worked tie: places 1, 1, 3, 4 sort to 1, 1, 3, 4. Blue takes the top row. Here
                // order[1] = 1 matches blue again, but p1Flag is set, so red, also at place 1,
                // takes the second row.
                if (order[1] == playerOnePlace && !p1Flag && (playerBlue || playerBlueCom))
                {
                    if (playerBlue || playerBlueCom)
                    {
                        ScreenManager.SpriteBatch.DrawString(Font1, player1Name, new Vector2(542, 502), xColor, 0, s1, 1, SpriteEffects.None, .5f);
                        ScreenManager.SpriteBatch.Draw(player1Tex, new Vector2(342, 435), xColor);

                        for (int i = 0; i < player1Points; i++)
                        {
                            ScreenManager.SpriteBatch.Draw(coinImage, new Vector2(1292 + (35 * i), 445), xColor);
                        }
                        p1Flag = true;
                    }
                }

                else if (order[1] == playerTwoPlace && !p2Flag && (playerRed || playerRedCom))
                {
                    if (playerRed || playerRedCom)
                    {
                        ScreenManager.SpriteBatch.DrawString(Font1, player2Name, new Vector2(542, 502), xColor, 0, s2, 1, SpriteEffects.None, .5f);
                        ScreenManager.SpriteBatch.Draw(player2Tex, new Vector2(342, 435), xColor);

                        for (int i = 0; i < player2Points; i++)
                        {
                            ScreenManager.SpriteBatch.Draw(coinImage, new Vector2(1292 + (35 * i), 445), xColor);
                        }
                        p2Flag = true;
                    }
                }

                else if (order[1] == playerThreePlace && !p3Flag && (playerPurple || playerPurpleCom))
                {
                    if (playerPurple || playerPurpleCom)
                    {
                        ScreenManager.SpriteBatch.DrawString(Font1, player3Name, new Vector2(542, 502), xColor, 0, s3, 1, SpriteEffects.None, .5f);
                        ScreenManager.SpriteBatch.Draw(player3Tex, new Vector2(342, 435), xColor);

                        for (int i = 0; i < player3Points; i++)
                        {
                            ScreenManager.SpriteBatch.Draw(coinImage, new Vector2(1292 + (35 * i), 445), xColor);
                        }
                        p3Flag = true;
                    }
                }

                else if (order[1] == playerFourPlace && !p4Flag && (playerGreen || playerGreenCom))
                {
                    if (playerGreen || playerGreenCom)
                    {
                        ScreenManager.SpriteBatch.DrawString(Font1, player4Name, new Vector2(542, 502), xColor, 0, s4, 1, SpriteEffects.None, .5f);
                        ScreenManager.SpriteBatch.Draw(player4Tex, new Vector2(342, 435), xColor);

                        for (int i = 0; i < player4Points; i++)
                        {
                            ScreenManager.SpriteBatch.Draw(coinImage, new Vector2(1292 + (35 * i), 445), xColor);
                        }
                        p4Flag = true;
                    }
                }

                // Third row, at y 609, with the portrait at 542 and coins at 552.
                if (order[2] == playerOnePlace && !p1Flag && (playerBlue || playerBlueCom))
                {
                    if (playerBlue || playerBlueCom)
                    {
                        ScreenManager.SpriteBatch.DrawString(Font1, player1Name, new Vector2(542, 609), xColor, 0, s1, 1, SpriteEffects.None, .5f);
                        ScreenManager.SpriteBatch.Draw(player1Tex, new Vector2(342, 542), xColor);

                        for (int i = 0; i < player1Points; i++)
                        {
                            ScreenManager.SpriteBatch.Draw(coinImage, new Vector2(1292 + (35 * i), 552), xColor);
                        }
                        p1Flag = true;
                    }
                }

                else if (order[2] == playerTwoPlace && !p2Flag && (playerRed || playerRedCom))
                {
                    if (playerRed || playerRedCom)
                    {
                        ScreenManager.SpriteBatch.DrawString(Font1, player2Name, new Vector2(542, 609), xColor, 0, s2, 1, SpriteEffects.None, .5f);
                        ScreenManager.SpriteBatch.Draw(player2Tex, new Vector2(342, 542), xColor);

                        for (int i = 0; i < player2Points; i++)
                        {
                            ScreenManager.SpriteBatch.Draw(coinImage, new Vector2(1292 + (35 * i), 552), xColor);
                        }
                        p2Flag = true;
                    }
                }

                else if (order[2] == playerThreePlace && !p3Flag && (playerPurple || playerPurpleCom))
                {
                    if (playerPurple || playerPurpleCom)
                    {
                        ScreenManager.SpriteBatch.DrawString(Font1, player3Name, new Vector2(542, 609), xColor, 0, s3, 1, SpriteEffects.None, .5f);
                        ScreenManager.SpriteBatch.Draw(player3Tex, new Vector2(342, 542), xColor);

                        for (int i = 0; i < player3Points; i++)
                        {
                            ScreenManager.SpriteBatch.Draw(coinImage, new Vector2(1292 + (35 * i), 552), xColor);
                        }
                        p3Flag = true;
                    }
                }

                else if (order[2] == playerFourPlace && !p4Flag && (playerGreen || playerGreenCom))
                {
                    if (playerGreen || playerGreenCom)
                    {
                        ScreenManager.SpriteBatch.DrawString(Font1, player4Name, new Vector2(542, 609), xColor, 0, s4, 1, SpriteEffects.None, .5f);
                        ScreenManager.SpriteBatch.Draw(player4Tex, new Vector2(342, 542), xColor);

                        for (int i = 0; i < player4Points; i++)
                        {
                            ScreenManager.SpriteBatch.Draw(coinImage, new Vector2(1292 + (35 * i), 552), xColor);
                        }
                        p4Flag = true;
                    }
                }

                // Bottom row. A row whose value matches no remaining taking-part slot is left
                // without a name, portrait or coins, though its bar and medal still depend only on
                // numplayers.
                if (order[3] == playerOnePlace && !p1Flag && (playerBlue || playerBlueCom))
                {
                    if (playerBlue || playerBlueCom)
                    {
                        ScreenManager.SpriteBatch.DrawString(Font1, player1Name, new Vector2(542, 716), xColor, 0, s1, 1, SpriteEffects.None, .5f);
                        ScreenManager.SpriteBatch.Draw(player1Tex, new Vector2(342, 649), xColor);

                        for (int i = 0; i < player1Points; i++)
                        {
                            ScreenManager.SpriteBatch.Draw(coinImage, new Vector2(1292 + (35 * i), 659), xColor);
                        }
                        p1Flag = true;
                    }
                }

                else if (order[3] == playerTwoPlace && !p2Flag && (playerRed || playerRedCom))
                {
                    if (playerRed || playerRedCom)
                    {
                        ScreenManager.SpriteBatch.DrawString(Font1, player2Name, new Vector2(542, 716), xColor, 0, s2, 1, SpriteEffects.None, .5f);
                        ScreenManager.SpriteBatch.Draw(player2Tex, new Vector2(342, 649), xColor);

                        for (int i = 0; i < player2Points; i++)
                        {
                            ScreenManager.SpriteBatch.Draw(coinImage, new Vector2(1292 + (35 * i), 659), xColor);
                        }
                        p2Flag = true;
                    }
                }

                else if (order[3] == playerThreePlace && !p3Flag && (playerPurple || playerPurpleCom))
                {
                    if (playerPurple || playerPurpleCom)
                    {
                        ScreenManager.SpriteBatch.DrawString(Font1, player3Name, new Vector2(542, 716), xColor, 0, s3, 1, SpriteEffects.None, .5f);
                        ScreenManager.SpriteBatch.Draw(player3Tex, new Vector2(342, 649), xColor);

                        for (int i = 0; i < player3Points; i++)
                        {
                            ScreenManager.SpriteBatch.Draw(coinImage, new Vector2(1292 + (35 * i), 659), xColor);
                        }
                        p3Flag = true;
                    }
                }

                else if (order[3] == playerFourPlace && !p4Flag && (playerGreen || playerGreenCom))
                {
                    if (playerGreen || playerGreenCom)
                    {
                        ScreenManager.SpriteBatch.DrawString(Font1, player4Name, new Vector2(542, 716), xColor, 0, s4, 1, SpriteEffects.None, .5f);
                        ScreenManager.SpriteBatch.Draw(player4Tex, new Vector2(342, 649), xColor);

                        for (int i = 0; i < player4Points; i++)
                        {
                            ScreenManager.SpriteBatch.Draw(coinImage, new Vector2(1292 + (35 * i), 659), xColor);
                        }
                        p4Flag = true;
                    }
                }
            }

            // Ending the batch submits every queued sprite; the base draw then runs outside this
            // batch.
            ScreenManager.SpriteBatch.End();

            base.Draw(gameTime);
        }
    }
}
