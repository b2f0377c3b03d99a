/*
 * Shows the title image fading in, then after three seconds blinks between the images without and
 * with the start prompt until Start, A or Enter is pressed. Update advances two timers and the
 * fade; HandleInput uses time2 to ignore early presses; Draw picks the image from time2 and the
 * blink flag.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;

namespace FastFastLaserLaser3
{
    class StartScreen : GameScreen
    {
        private Texture2D start1;
        private Texture2D start2;
        private Game mainGame;
        private SpriteManager spriteManager;
        private TimeSpan time;
        private TimeSpan time2;
        private InputAction startAction;
        private Color xColor;
        bool flag = false;

        public StartScreen(Game G, SpriteManager S)
        {
            mainGame = G;
            spriteManager = S;
            start1 = mainGame.Content.Load<Texture2D>("FFLLStartScreenNOstart");
            start2 = mainGame.Content.Load<Texture2D>("FFLLStartScreenwithstart");
            time = new TimeSpan(0, 0, 0, 0, 0);
            time2 = new TimeSpan(0, 0, 0, 0, 0);
            startAction = new InputAction(
                new Buttons[] { Buttons.Start, Buttons.A }, new Keys[] { Keys.Enter }, true);
            xColor = new Color(0, 0, 0, 0);
        }
        public override void HandleInput(GameTime gameTime, InputState input)
        {
            PlayerIndex playerIndex;
            if (startAction.Evaluate(input, ControllingPlayer, out playerIndex))
            {
                // Presses in the first three seconds are ignored; after that the main menu is
                // pushed and this screen exits.
                if (time2.TotalSeconds > 3)
                {
                    ScreenManager.AddScreen(new MainMenuScreen(mainGame, spriteManager, true), null);
                    ExitScreen();
                }
            }
        }
        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            time += gameTime.ElapsedGameTime;
            time2 += gameTime.ElapsedGameTime;

            // Milliseconds is the 0 to 999 component, so once the accumulated time passes 500 ms
            // flag flips and time resets to zero, toggling about every half second.
            if (time.Milliseconds > 500)
            {
                flag = !flag;
                time -= time;
            }

            // Alpha climbs 5 per update from 0; at 240 the +20 test exceeds 255, so it clamps to
            // 255 on the 49th update, and the next update swaps in opaque white.
            if (xColor.A != 255)
            {
                if (xColor.A + 20 > 255)
                    xColor.A = 255;
                else
                    xColor.A += 5;
            }
            else
            {
                xColor = Color.White;
            }
            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);
        }


        /// <summary>
        /// Draws the start screen.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            ScreenManager.SpriteBatch.Begin(SpriteSortMode.FrontToBack, BlendState.AlphaBlend, null, null, null, null, ScreenManager.scales);
            // During the first 200 ms of each second after the third, the else branch draws start1
            // with xColor, white by then; at 4.1 s, for example, start1 shows regardless of flag.
            if (time2.TotalSeconds > 3 && time2.Milliseconds > 200)
            {
                if (flag)
                {
                    ScreenManager.SpriteBatch.Draw(start1, new Vector2(0, 0), Color.White);
                }
                else
                {
                    ScreenManager.SpriteBatch.Draw(start2, new Vector2(0, 0), Color.White);
                }
            }
            else
            {
                ScreenManager.SpriteBatch.Draw(start1, new Vector2(0, 0), xColor);
            }
            ScreenManager.SpriteBatch.End();
        }
    }
}
