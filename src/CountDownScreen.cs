/*
 * Counts a round in: 3, 2 and 1 are shown over the round for a second each, with a menu sound on
 * each number and another at the end, and then the screen exits so that play begins. While it has
 * the focus the round beneath is frozen.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;

namespace FastFastLaserLaser3
{
    /// <summary>
    /// The 3-2-1 countdown at the start of a round.
    /// </summary>
    class CountDownScreen : GameScreen
    {
        #region Fields

        private TimeSpan time;
        private Texture2D count1;
        private Texture2D count2;
        private Texture2D count3;
        private SoundEffect numberChange;
        private SoundEffect finalnote;
        /// <summary>
        /// The number shown last, so that its sound plays once.
        /// </summary>
        private int shown = 0;

        #endregion

        #region Initialization

        public CountDownScreen(Game G, SpriteManager S, GameplayScreen round, int start)
        {
            IsPopup = true;
            time = TimeSpan.Zero;
            count1 = G.Content.Load<Texture2D>("1countdowntimer");
            count2 = G.Content.Load<Texture2D>("2countdowntimer");
            count3 = G.Content.Load<Texture2D>("3countdowntimer");
            numberChange = G.Content.Load<SoundEffect>("MenuButton");
            finalnote = G.Content.Load<SoundEffect>("MenuBack");
        }

        #endregion

        #region Update and Draw

        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            time += gameTime.ElapsedGameTime;

            if (time.TotalSeconds >= 3)
            {
                if (!IsExiting)
                {
                    finalnote.Play();
                    ExitScreen();
                }
            }
            else if (Number() != shown)
            {
                shown = Number();
                numberChange.Play();
            }

            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);
        }

        /// <summary>
        /// 3 in the first second, 2 in the next, then 1.
        /// </summary>
        private int Number()
        {
            return 3 - (int)time.TotalSeconds;
        }

        public override void Draw(GameTime gameTime)
        {
            Texture2D count = count1;
            if (Number() == 3)
                count = count3;
            else if (Number() == 2)
                count = count2;

            Viewport viewport = ScreenManager.GraphicsDevice.Viewport;
            Vector2 position = new Vector2(viewport.Width - count.Width, viewport.Height - count.Height) / 2;

            ScreenManager.SpriteBatch.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend, null, null, null, null, ScreenManager.scales);
            ScreenManager.SpriteBatch.Draw(count, position, Color.White);
            ScreenManager.SpriteBatch.End();
        }

        #endregion
    }
}
