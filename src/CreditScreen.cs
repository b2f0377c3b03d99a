/*
 * Shows a three-page credits screen that the player steps through with left and right and closes
 * with B or Escape. HandleInput changes pageNumber within 0 to 2, pageDisplay turns that number
 * into the texture held in tempPage, and Draw always shows tempPage. All three pages load the same
 * CreditsScreen texture.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace FastFastLaserLaser3
{
    internal class CreditScreen : GameScreen
    {
        #region Fields
        Texture2D page0;
        Texture2D page1;
        Texture2D page2;
        Texture2D tempPage;
        /// <summary>
        /// pageNumber stays between 0 and 2, because HandleInput checks the bounds before changing
        /// it.
        /// </summary>
        int pageNumber = 0;

        InputAction pageRight;
        InputAction pageLeft;
        InputAction cancel;

        #endregion

        public CreditScreen(Game game)
        {
            pageLeft = new InputAction(new Buttons[] { Buttons.LeftThumbstickLeft }, new Keys[] { Keys.Left }, true);
            pageRight = new InputAction(new Buttons[] { Buttons.LeftThumbstickRight }, new Keys[] { Keys.Right }, true);
            cancel = new InputAction(new Buttons[] { Buttons.B }, new Keys[] { Keys.Escape }, true);


            page0 = game.Content.Load<Texture2D>("CreditsScreen");
            page1 = game.Content.Load<Texture2D>("CreditsScreen");
            page2 = game.Content.Load<Texture2D>("CreditsScreen");
            // tempPage starts on the first page so Draw has a texture before any input arrives.
            tempPage = page0;

        }

        /// <summary>
        /// Switch between the different pages of the Screen
        /// </summary>
        public void pageDisplay()
        {

            // Numbers outside 0 to 2 match no case and leave tempPage unchanged.
            switch (pageNumber)
            {
                case 0:
                    tempPage = page0;
                    break;
                case 1:
                    tempPage = page1;
                    break;
                case 2:
                    tempPage = page2;
                    break;
            }
        }

        /// <summary>
        /// Handle user Input
        /// </summary>
        public override void HandleInput(GameTime gameTime, InputState input)
        {
            PlayerIndex playerIndex;

            // All three actions are read only from ControllingPlayer, and left and right can both
            // apply in the same frame.
            if (pageLeft.Evaluate(input, ControllingPlayer, out playerIndex))//decides what page is displayed
            {
                if (pageNumber > 0)
                {
                    pageNumber--;
                    pageDisplay();

                }

            }

            if (pageRight.Evaluate(input, ControllingPlayer, out playerIndex))//decides what page is displayed
            {
                if (pageNumber < 2)
                {
                    pageNumber++;
                    pageDisplay();
                }

            }

            if (cancel.Evaluate(input, ControllingPlayer, out playerIndex))//exit the menu
            {
                ExitScreen();
            }
        }


        /// <summary>
        /// Draw the screen onto the user display
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;

            spriteBatch.Begin();


            // The page is drawn untinted at the top-left corner at its own size.
            spriteBatch.Draw(tempPage, Vector2.Zero, Color.White);

            spriteBatch.End();
        }



        void ConfirmQuitMessageBoxAccepted(object sender, PlayerIndexEventArgs e)
        {
            ExitScreen();
        }
    }
}
