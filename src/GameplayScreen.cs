/*
 * Runs one round of play for a chosen level. The constructor resets the shared SpriteManager,
 * Activate loads the font and starts the level's song, and each Update advances the SpriteManager
 * and checks whether the round is over. When it is, points and places are written back into the
 * SpriteManager and a WinScreen is pushed with those values. Music and vibration then stop and
 * this screen exits. HandleInput pushes a PauseMenuScreen on the pause buttons, or when a pad used
 * by an active player is unplugged, and the first Update pushes a CountDownScreen once. Draw fades
 * toward black during transitions or while paused, then lets the SpriteManager draw the sprites.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace FastFastLaserLaser3
{
    /// <summary>
    /// This screen implements the actual game logic.
    /// </summary>
    internal class GameplayScreen : GameScreen
    {
        private Vector2 playerPosition = new Vector2(100, 100);
        private Vector2 enemyPosition = new Vector2(100, 100);
        private Random random = new Random();

        private ContentManager content;
        private SpriteFont gameFont;

        private TimeSpan startGameTimer = TimeSpan.Zero;
        /// <summary>
        /// pauseAlpha stays between 0 and 1. Update moves it by 1/32 each frame, up while another
        /// screen covers this one and down otherwise, so a full fade takes 32 updates; Draw uses
        /// half of it to darken the view.
        /// </summary>
        private float pauseAlpha;

        private InputAction pauseAction;

        private Texture2D backgroundTexture;
        private Game MainGame;
        private SpriteManager spriteManager;
        
        /// <summary>
        /// level indexes the five-entry music array, so it must lie in 0 to 4 or Activate throws
        /// IndexOutOfRangeException.
        /// </summary>
        private int level;
        /// <summary>
        /// Starts true so the first Update pushes the countdown screen; Countdown clears it, and it
        /// stays false for the life of this screen.
        /// </summary>
        private bool countdownFlag = true;

        private Song[] music = new Song[5];
        
        #region Initialization

        /// <summary>
        /// Constructor.
        /// </summary>
        public GameplayScreen(Game G, SpriteManager S, int l)
        {
            TransitionOnTime = TimeSpan.FromSeconds(1.5);
            TransitionOffTime = TimeSpan.FromSeconds(0.5);

            // Start, Back or Escape pauses; HandleInput evaluates this against any player, not
            // only ControllingPlayer.
            pauseAction = new InputAction(
                new Buttons[] { Buttons.Start, Buttons.Back },
                new Keys[] { Keys.Escape },
                true);

            level = l;
            MainGame = G;
            spriteManager = S;
            // The SpriteManager is passed in and shared with other screens, so it is reset with
            // Restart and then Initialize before the round begins; both calls run here, before
            // Activate loads any content.
            spriteManager.Restart();
            spriteManager.Initialize();
        }
        
       public override void Activate(bool instancePreserved)
        {
            // Loading runs only on a fresh activation; a preserved instance keeps its font and
            // leaves the music as it was.
            if (!instancePreserved)
            {

                // The ContentManager is created once and reused; Unload releases what it loaded,
                // which here is only the font.
                if (content == null)
                    content = new ContentManager(ScreenManager.Game.Services, "Content");

                gameFont = content.Load<SpriteFont>("gamefont");
                // ResetElapsedTime keeps the game loop from treating the loading time as elapsed
                // game time and trying to catch up.
                ScreenManager.Game.ResetElapsedTime();

                spriteManager.LoadRound();

                // Songs are loaded through MainGame.Content rather than this screen's own
                // ContentManager, so Unload does not release them.
                music[0] = (MainGame.Content.Load<Song>("Asteroids and Pickles"));
                music[1] = (MainGame.Content.Load<Song>("Cathedral for Frogs"));
                music[2] = (MainGame.Content.Load<Song>("Digitally-Inclined Cave People"));
                music[3] = (MainGame.Content.Load<Song>("Robot Filpflop"));
                music[4] = (MainGame.Content.Load<Song>("Yo"));
                // level picks the song by position, e.g. level 2 plays the third entry.
                MediaPlayer.Play(music[level]);
                
            }
        }
        public override void Unload()
        {
            content.Unload();
        }


        #endregion

        #region Update and Draw



       

        /// <summary>
        /// Updates the state of the game. This method checks the GameScreen.IsActive
        /// property, so the game will stop updating when the pause menu is active,
        /// or if you tab away to a different application.
        /// </summary>
        public override void Update(GameTime gameTime, bool otherScreenHasFocus,
                                                       bool coveredByOtherScreen)
        {
            // The base update is always given false for coveredByOtherScreen; the real value is
            // still used just below for the pause fade.
            base.Update(gameTime, otherScreenHasFocus, false);
            // Gradually fade in or out depending on whether we are covered by the pause screen.
            if (coveredByOtherScreen)
                pauseAlpha = Math.Min(pauseAlpha + 1f / 32, 1);
            else
                pauseAlpha = Math.Max(pauseAlpha - 1f / 32, 0);

            // When IsActive is false the SpriteManager is not updated and no result can be decided
            // this frame.
            if (IsActive)
            {
                //Update the game...
                spriteManager.Update(gameTime);

                // Detect who won
                if (((spriteManager.playerList.Count == 0) || ((spriteManager.playerList.Count == 1) && (spriteManager.comList.Count == 0))) && ((spriteManager.purgatory.Count == 0) && (spriteManager.ghostList.Count == 0) && (spriteManager.WarpLaserList.Count == 0) && (spriteManager.WarpList.Count == 0)))
                {
                    // This ending applies when playerList is empty, or holds one player while
                    // comList is empty, with purgatory, ghostList, WarpLaserList and WarpList all
                    // empty. The sole survivor's colour gets 3 points and first place, checked
                    // Blue, Red, Purple, Green; with playerList empty no branch matches and nobody
                    // scores.
                    if (spriteManager.playerList.Contains(spriteManager.playerBlue))
                    {
                        spriteManager.player1Points += 3;
                        spriteManager.playerOnePlace = 1;
                    }
                    else if (spriteManager.playerList.Contains(spriteManager.playerRed))
                    {
                        spriteManager.player2Points += 3;
                        spriteManager.playerTwoPlace = 1;
                    }
                    else if (spriteManager.playerList.Contains(spriteManager.playerPurple))
                    {
                        spriteManager.player3Points += 3;
                        spriteManager.playerThreePlace = 1;
                    }
                    else if (spriteManager.playerList.Contains(spriteManager.playerGreen))
                    {
                        spriteManager.player4Points += 3;
                        spriteManager.playerFourPlace = 1;
                    }
                    // The WinScreen gets this screen, the level, the four point totals, each
                    // colour's Player and Com flags and the four places, all read after scoring so
                    // it sees this round's results.
                    ScreenManager.AddScreen(new WinScreen(MainGame, spriteManager, this, level, spriteManager.player1Points, spriteManager.player2Points, spriteManager.player3Points, spriteManager.player4Points, spriteManager.BluePlayer, spriteManager.RedPlayer, spriteManager.PurplePlayer, spriteManager.GreenPlayer, spriteManager.BlueCom, spriteManager.RedCom, spriteManager.PurpleCom, spriteManager.GreenCom, spriteManager.playerOnePlace, spriteManager.playerTwoPlace, spriteManager.playerThreePlace, spriteManager.playerFourPlace), ControllingPlayer);
                    // Music and the vibration of all four pads stop before ExitScreen removes this
                    // screen.
                    MediaPlayer.Stop();

                    GamePad.SetVibration(PlayerIndex.One, 0.0f, 0.0f);
                    GamePad.SetVibration(PlayerIndex.Two, 0.0f, 0.0f);
                    GamePad.SetVibration(PlayerIndex.Three, 0.0f, 0.0f);
                    GamePad.SetVibration(PlayerIndex.Four, 0.0f, 0.0f);
                    ExitScreen();
                }
                else if ((spriteManager.HumanList.Count == 0) && (spriteManager.ghostList.Count == 0) && (spriteManager.WarpLaserList.Count == 0) && (spriteManager.WarpList.Count == 0) && (spriteManager.WarpInLaserList.Count == 0) && (spriteManager.WarpInList.Count == 0))
                {
                    // This second ending applies when HumanList and every ghost, warp and warp-in
                    // list are empty. Every colour still in playerList is ranked in random order,
                    // and place i+1 earns 3 - i points: first 3, second 2, third 1, fourth 0. For
                    // example, with Blue and Green left, Green might be drawn first for 3 points
                    // and place 1, then draws repeat until Blue comes up for 2 points and place 2.
                    bool blue = true; bool red = true; bool purple = true; bool green = true; bool foundYet = true;
                    Random random = new Random();
                    for (int i = 0; i < spriteManager.playerList.Count; i++)
                    {
                        // Draws repeat until one gives a colour that is in playerList and not yet
                        // placed. That colour's bool is then cleared so it cannot be placed twice,
                        // and clearing foundYet ends the loop.
                        while (foundYet)
                        {
                            switch (random.Next(0, 4))
                            {
                                case 0:
                                    if (spriteManager.playerList.Contains(spriteManager.playerBlue) && (blue))
                                    {
                                        spriteManager.player1Points += 3 - i;
                                        spriteManager.playerOnePlace = i + 1;
                                        blue = false;
                                        foundYet = false;
                                    }
                                    break;
                                case 1:
                                    if (spriteManager.playerList.Contains(spriteManager.playerRed) && red)
                                    {
                                        spriteManager.player2Points += 3 - i;
                                        spriteManager.playerTwoPlace = i + 1;
                                        red = false;
                                        foundYet = false;
                                    }
                                    break;
                                case 2:
                                    if (spriteManager.playerList.Contains(spriteManager.playerPurple) && (purple))
                                    {
                                        spriteManager.player3Points += 3 - i;
                                        spriteManager.playerThreePlace = i + 1;
                                        purple = false;
                                        foundYet = false;
                                    }
                                    break;
                                case 3:
                                    if (spriteManager.playerList.Contains(spriteManager.playerGreen) && (green))
                                    {
                                        spriteManager.player4Points += 3 - i;
                                        spriteManager.playerFourPlace = i + 1;
                                        green = false;
                                        foundYet = false;
                                    }
                                    break;
                                case 4:
                                    if (spriteManager.playerList.Contains(spriteManager.playerBlue) && (blue))
                                    {
                                        spriteManager.player1Points += 3 - i;
                                        spriteManager.playerOnePlace = i + 1;
                                        blue = false;
                                        foundYet = false;
                                    }
                                    break;
                            }
                        }
                        // foundYet goes back to true so the next place starts a fresh series of
                        // draws.
                        foundYet = true;
                    }

                   


                    // Same hand-off as the first ending: the WinScreen gets the updated points and
                    // places, then music and vibration stop and this screen exits.
                    ScreenManager.AddScreen(new WinScreen(MainGame, spriteManager, this, level, spriteManager.player1Points, spriteManager.player2Points, spriteManager.player3Points, spriteManager.player4Points, spriteManager.BluePlayer, spriteManager.RedPlayer, spriteManager.PurplePlayer, spriteManager.GreenPlayer, spriteManager.BlueCom, spriteManager.RedCom, spriteManager.PurpleCom, spriteManager.GreenCom,spriteManager.playerOnePlace,spriteManager.playerTwoPlace,spriteManager.playerThreePlace,spriteManager.playerFourPlace), ControllingPlayer);
                    MediaPlayer.Stop();

                    GamePad.SetVibration(PlayerIndex.One, 0.0f, 0.0f);
                    GamePad.SetVibration(PlayerIndex.Two, 0.0f, 0.0f);
                    GamePad.SetVibration(PlayerIndex.Three, 0.0f, 0.0f);
                    GamePad.SetVibration(PlayerIndex.Four, 0.0f, 0.0f);
                    ExitScreen();
                }
            }



            // Runs on the first Update only, after that frame's game logic.
            if (countdownFlag)
            {
                Countdown();
            }
        }

        /// <summary>
        /// Lets the game respond to player input. Unlike the Update method,
        /// this will only be called when the gameplay screen is active.
        /// </summary>
        public override void HandleInput(GameTime gameTime, InputState input)
        {
            if (input == null)
                throw new ArgumentNullException("input");
            // pauseMenuTitle is the text handed to the pause menu; it stays "Paused" unless a pad in
            // use is found unplugged.
            string pauseMenuTitle = "Paused";
            // ControllingPlayer.Value throws InvalidOperationException when ControllingPlayer is
            // null, so this screen needs a controlling player.
            int playerIndex = (int)ControllingPlayer.Value;
            bool gamePadDisconnected = false;

            // playerPause starts as the controlling player and is later replaced by the unplugged
            // pad or by whoever pressed pause.
            PlayerIndex playerPause = (PlayerIndex)ControllingPlayer;


            KeyboardState keyboardState = input.CurrentKeyboardStates[playerIndex];

            // The four pads are checked in order; gamePadDisconnected is rewritten on every pass, so the loop
            // must stop at the first match for the result to survive.
            for (int i = 0; i <= 3; i++)
            {
                GamePadState gamepadState = input.CurrentGamePadStates[i];
                // A pad counts as unplugged only if it is disconnected now and InputState records
                // it as connected before, so a player with no pad never triggers this.
                gamePadDisconnected = (!gamepadState.IsConnected && input.GamePadWasConnected[i]);
                if (gamePadDisconnected)
                {
                    // Each case looks for an active colour (its Player flag set) whose
                    // controllerIndex is this pad. On a match, that pad and a message naming it
                    // are kept; otherwise gamePadDisconnected is cleared and the scan moves on.
                    switch(i)
                    {
                        case 0:
                            if (spriteManager.BluePlayer && spriteManager.playerBlue.controllerIndex == PlayerIndex.One)
                            {
                                playerPause = PlayerIndex.One;
                                pauseMenuTitle = "Controller 1 disconnected";
                            }
                            else if (spriteManager.RedPlayer && spriteManager.playerRed.controllerIndex == PlayerIndex.One)
                            {
                                playerPause = PlayerIndex.One;
                                pauseMenuTitle = "Controller 1 disconnected";
                            }
                            else if (spriteManager.PurplePlayer && spriteManager.playerPurple.controllerIndex == PlayerIndex.One)
                            {
                                playerPause = PlayerIndex.One;
                                pauseMenuTitle = "Controller 1 disconnected";
                            }
                            else if (spriteManager.GreenPlayer && spriteManager.playerGreen.controllerIndex == PlayerIndex.One)
                            {
                                playerPause = PlayerIndex.One;
                                pauseMenuTitle = "Controller 1 disconnected";
                            }
                            else
                            {
                                gamePadDisconnected = false;
                            }
                            break;
                        case 1:
                            if (spriteManager.BluePlayer && spriteManager.playerBlue.controllerIndex == PlayerIndex.Two)
                            {
                                playerPause = PlayerIndex.Two;
                                pauseMenuTitle = "Controller 2 disconnected";
                            }
                            else if (spriteManager.RedPlayer && spriteManager.playerRed.controllerIndex == PlayerIndex.Two)
                            {
                                playerPause = PlayerIndex.Two;
                                pauseMenuTitle = "Controller 2 disconnected";
                            }
                            else if (spriteManager.PurplePlayer && spriteManager.playerPurple.controllerIndex == PlayerIndex.Two)
                            {
                                playerPause = PlayerIndex.Two;
                                pauseMenuTitle = "Controller 2 disconnected";
                            }
                            else if (spriteManager.GreenPlayer && spriteManager.playerGreen.controllerIndex == PlayerIndex.Two)
                            {
                                playerPause = PlayerIndex.Two;
                                pauseMenuTitle = "Controller 2 disconnected";
                            }
                            else
                            {
                                gamePadDisconnected = false;
                            }
                            break;
                        case 2:
                            if (spriteManager.BluePlayer && spriteManager.playerBlue.controllerIndex == PlayerIndex.Three)
                            {
                                playerPause = PlayerIndex.Three;
                                pauseMenuTitle = "Controller 3 disconnected";
                            }
                            else if (spriteManager.RedPlayer && spriteManager.playerRed.controllerIndex == PlayerIndex.Three)
                            {
                                playerPause = PlayerIndex.Three;
                                pauseMenuTitle = "Controller 3 disconnected";
                            }
                            else if (spriteManager.PurplePlayer && spriteManager.playerPurple.controllerIndex == PlayerIndex.Three)
                            {
                                playerPause = PlayerIndex.Three;
                                pauseMenuTitle = "Controller 3 disconnected";
                            }
                            else if (spriteManager.GreenPlayer && spriteManager.playerGreen.controllerIndex == PlayerIndex.Three)
                            {
                                playerPause = PlayerIndex.Three;
                                pauseMenuTitle = "Controller 3 disconnected";
                            } 
                            else
                            {
                                gamePadDisconnected = false;
                            }
                            break;
                        case 3:
                            if (spriteManager.BluePlayer && spriteManager.playerBlue.controllerIndex == PlayerIndex.Four)
                            {
                                playerPause = PlayerIndex.Four;
                                pauseMenuTitle = "Controller 4 disconnected";
                            }
                            else if (spriteManager.RedPlayer && spriteManager.playerRed.controllerIndex == PlayerIndex.Four)
                            {
                                playerPause = PlayerIndex.Four;
                                pauseMenuTitle = "Controller 4 disconnected";
                            }
                            else if (spriteManager.PurplePlayer && spriteManager.playerPurple.controllerIndex == PlayerIndex.Four)
                            {
                                playerPause = PlayerIndex.Four;
                                pauseMenuTitle = "Controller 4 disconnected";
                            }
                            else if (spriteManager.GreenPlayer && spriteManager.playerGreen.controllerIndex == PlayerIndex.Four)
                            {
                                playerPause = PlayerIndex.Four;
                                pauseMenuTitle = "Controller 4 disconnected";
                            }
                            else
                            {
                                gamePadDisconnected = false;
                            }
                            break;
                    }
                    if (gamePadDisconnected)
                    {
                        // Setting i to 5 ends the for loop, keeping gamePadDisconnected true and the first
                        // matching pad.
                        i = 5;
                    }
                }
            }

            // The game pauses either if the user presses the pause button, or if
            // they unplug the active gamepad. This requires us to keep track of
            // whether a gamepad was ever plugged in, because we don't want to pause
            // on PC if they are playing with a keyboard and have no gamepad at all!
            if (gamePadDisconnected == true || pauseAction.Evaluate(input, null, out playerPause))
            {
                //Stop Vibration of Controllers
                GamePad.SetVibration(PlayerIndex.One, 0.0f, 0.0f);
                GamePad.SetVibration(PlayerIndex.Two, 0.0f, 0.0f);
                GamePad.SetVibration(PlayerIndex.Three, 0.0f, 0.0f);
                GamePad.SetVibration(PlayerIndex.Four, 0.0f, 0.0f);
                // Because || short-circuits, pauseAction is not evaluated when a pad was found,
                // and playerPause keeps that pad. Otherwise Evaluate checks every player (null),
                // and its out value replaces playerPause. All vibration stops before the
                // PauseMenuScreen is pushed with pauseMenuTitle.
                ScreenManager.AddScreen(new PauseMenuScreen(MainGame, spriteManager, this, pauseMenuTitle), playerPause);
            }

           
        }

        #endregion

        #region Draw

        /// <summary>
        /// Draws the gameplay screen.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            
            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            spriteBatch.Begin();

            Rectangle background = new Rectangle(0, 0, 1920, 1080);
            spriteBatch.End();
         
            spriteManager.Draw(gameTime);

            // If the game is transitioning on or off, fade it out to black.
            if (TransitionPosition > 0 || pauseAlpha > 0)
            {
                // The transition fade is blended toward full black by half of pauseAlpha. For
                // example, fully paused with the screen fully on (TransitionAlpha 1) gives Lerp(0,
                // 1, 0.5) = 0.5.
                float alpha = MathHelper.Lerp(1f - TransitionAlpha, 1f, pauseAlpha / 2);

                ScreenManager.FadeBackBufferToBlack(alpha);
            }
        }


        public void Countdown()
        {
            // The CountDownScreen is pushed on top of this screen for the controlling player;
            // clearing countdownFlag keeps Update from pushing it again.
            ScreenManager.AddScreen(new CountDownScreen(MainGame, spriteManager, this, 0), ControllingPlayer);
            countdownFlag = false;
        }
        #endregion
    }
}
