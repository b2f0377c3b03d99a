/*
 * One line of text in a MenuScreen. The screen places it through Position, draws it highlighted
 * while it is selected, and raises Selected when a player picks it.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace FastFastLaserLaser3
{
    /// <summary>
    /// A menu entry: its text, where it is drawn, and the event its screen raises when it is
    /// chosen.
    /// </summary>
    class MenuEntry
    {
        #region Properties

        public string Text { get; set; }

        public Vector2 Position { get; set; }

        #endregion

        #region Events

        /// <summary>
        /// Raised with the index of the player who chose the entry.
        /// </summary>
        public event EventHandler<PlayerIndexEventArgs> Selected;

        protected internal virtual void OnSelectEntry(PlayerIndex playerIndex)
        {
            if (Selected != null)
                Selected(this, new PlayerIndexEventArgs(playerIndex));
        }

        #endregion

        #region Initialization

        public MenuEntry(string text)
        {
            Text = text;
        }

        #endregion

        #region Draw

        /// <summary>
        /// Draws the entry, yellow while selected, fading with the screen.
        /// </summary>
        public virtual void Draw(MenuScreen screen, bool isSelected, GameTime gameTime)
        {
            Color color = isSelected ? Color.Yellow : Color.White;
            color *= screen.TransitionAlpha;

            SpriteFont font = screen.ScreenManager.Font;
            Vector2 origin = new Vector2(0, font.LineSpacing / 2);

            screen.ScreenManager.SpriteBatch.DrawString(font, Text, Position, color, 0,
                                                        origin, 1, SpriteEffects.None, 0);
        }

        public virtual int GetHeight(MenuScreen screen)
        {
            return screen.ScreenManager.Font.LineSpacing;
        }

        public virtual int GetWidth(MenuScreen screen)
        {
            return (int)screen.ScreenManager.Font.MeasureString(Text).X;
        }

        #endregion
    }
}
