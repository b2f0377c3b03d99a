/*
 * Runs a single update: if the game is in trial mode, it tries to open the purchase flow for the
 * controlling player, then asks to be removed. Depending on sign-in state, it shows the sign-in
 * guide or the marketplace, or pushes a message box screen onto the screen manager.
 */
#region Using Statements
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.GamerServices;
#endregion

namespace FastFastLaserLaser3
{
    /// <summary>
    /// Offers the full game for purchase while running in trial mode,
    /// then closes itself.
    /// </summary>
    class UnlockScreen : GameScreen
    {
        #region Initialization

        /// <summary>
        /// Constructor.
        /// </summary>
        public UnlockScreen(Game g)
            
        {
            
        }

        #endregion

        #region Update and Draw

        /// <summary>
        /// Tries the purchase and closes the screen.
        /// </summary>
        public override void Update(GameTime gameTime, bool otherScreenHasFocus,
                                                       bool coveredByOtherScreen)
        {
            // The attempt comes before ExitScreen in the same update. Any message box it adds is a
            // separate screen, so it stays after this one is removed.
            tryPurchase();

            ExitScreen();

            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);
        }

        /// <summary>
        /// The acceptance handler is empty, so accepting the box simply dismisses it.
        /// </summary>
        protected void MessageBox(PlayerIndex playerIndex, string m)
        {
            MessageBoxScreen message = new MessageBoxScreen(m);
            message.Accepted += messageBoxAccepted;
            ScreenManager.AddScreen(message, playerIndex);
        }  

        private void messageBoxAccepted(Object Sender, PlayerIndexEventArgs e)
        {

        }

        /// <summary>
        /// Acts only when the guide is not already showing and the game is in trial mode. Any
        /// exception is caught, including the one Nullable.Value throws when ControllingPlayer has
        /// no value, so the screen still closes.
        /// </summary>
        private void tryPurchase()
        {
            try
            {
                if (!Guide.IsVisible)
                {
                    if (Guide.IsTrialMode)
                    {
                        PlayerIndex p = ControllingPlayer.Value;
                        // When no one is signed in, or this player's slot is empty, the sign-in
                        // guide opens with one pane and without requiring an online profile.
                        if (Gamer.SignedInGamers.Count <= 0 || Gamer.SignedInGamers[p] == null)
                        {
                            Guide.ShowSignIn(1, false);
                        }
                        else if (Gamer.SignedInGamers[p].IsGuest)
                        {
                            MessageBox(ControllingPlayer.Value, "Guests cannot purchase the game");
                        }
                        else if (Gamer.SignedInGamers[p].Privileges.AllowPurchaseContent)
                        {
                            Guide.ShowMarketplace(p);
                        }
                        else
                            MessageBox(ControllingPlayer.Value, "You must sign up for an XBox Live account to purchase content.");
                    }
                }
            }
            catch (Exception e)
            {
                String m = e.Message;
            }
        }
        #endregion
    }
}
