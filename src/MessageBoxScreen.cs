/*
 * A popup that asks a yes or no question over the darkened screens beneath it. Accept raises
 * Accepted and closes the box; cancel only closes it.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace FastFastLaserLaser3
{
    /// <summary>
    /// A message with an OK and a cancel choice.
    /// </summary>
    class MessageBoxScreen : GameScreen
    {
        #region Fields

        /// <summary>
        /// The question followed by the key help lines the constructor appends; Draw measures and
        /// centres this whole string.
        /// </summary>
        string message;

        InputAction menuSelect;
        InputAction menuCancel;

        #endregion

        #region Events

        /// <summary>
        /// Raised only on accept, with the index of the player who pressed; cancel raises nothing.
        /// </summary>
        public event EventHandler<PlayerIndexEventArgs> Accepted;

        #endregion

        #region Initialization

        public MessageBoxScreen(string message)
        {
            this.message = message + "\nA button, Space, Enter = ok" +
                                     "\nB button, Esc = cancel";

            // ScreenManager.Update does not report the screens beneath as covered while this popup
            // is on top.
            IsPopup = true;

            TransitionOnTime = TimeSpan.FromSeconds(0.2);
            TransitionOffTime = TimeSpan.FromSeconds(0.2);

            menuSelect = new InputAction(
                new Buttons[] { Buttons.A, Buttons.Start },
                new Keys[] { Keys.Space, Keys.Enter },
                true);
            menuCancel = new InputAction(
                new Buttons[] { Buttons.B, Buttons.Back },
                new Keys[] { Keys.Escape },
                true);
        }

        #endregion

        #region Handle Input

        public override void HandleInput(GameTime gameTime, InputState input)
        {
            PlayerIndex playerIndex;

            // With ControllingPlayer null any player can answer; Accepted handlers run before
            // ExitScreen is called.
            if (menuSelect.Evaluate(input, ControllingPlayer, out playerIndex))
            {
                if (Accepted != null)
                    Accepted(this, new PlayerIndexEventArgs(playerIndex));

                ExitScreen();
            }
            else if (menuCancel.Evaluate(input, ControllingPlayer, out playerIndex))
            {
                ExitScreen();
            }
        }

        #endregion

        #region Draw

        /// <summary>
        /// Darkens the screens beneath, then draws the message centred.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            SpriteFont font = ScreenManager.Font;

            // Two thirds of the transition alpha: once the box is fully shown, the screens beneath
            // are darkened by black at about 0.67 opacity.
            ScreenManager.FadeBackBufferToBlack(TransitionAlpha * 2 / 3);

            Viewport viewport = ScreenManager.GraphicsDevice.Viewport;
            Vector2 textSize = font.MeasureString(message);
            // Centres the whole text block: a 1280 by 720 viewport and a 400 by 100 text give a
            // top left corner of (440, 310).
            Vector2 textPosition = (new Vector2(viewport.Width, viewport.Height) - textSize) / 2;

            // A plain Begin, without the ScreenManager.scales matrix the menus pass, so the
            // message is placed in unscaled viewport pixels.
            spriteBatch.Begin();
            spriteBatch.DrawString(font, message, textPosition, Color.White * TransitionAlpha);
            spriteBatch.End();
        }

        #endregion
    }
}
