using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;
namespace FastFastLaserLaser3
{
    class HTPScreen : GameScreen
    {
        private SoundEffect back;

        private InputAction pageRight, pageLeft, cancel;
        private Texture2D page0, page1, page2, tempPage;
        private int pageNumber = 0;
        
        public HTPScreen(Game game)
        {
            pageLeft = new InputAction(new Buttons[] { Buttons.LeftThumbstickLeft }, new Keys[] { Keys.Left }, true);
            pageRight = new InputAction(new Buttons[] { Buttons.LeftThumbstickRight }, new Keys[] { Keys.Right }, true);
            cancel = new InputAction(new Buttons[] { Buttons.B }, new Keys[] { Keys.Escape }, true);

            page0 = game.Content.Load<Texture2D>("How-To-Laser");
            page1 = game.Content.Load<Texture2D>("How-To-Laser");
            page2 = game.Content.Load<Texture2D>("How-To-Laser");
            tempPage = page0;
            

            back = game.Content.Load<SoundEffect>("MenuBack");
        }

        public void pageDisplay()
        {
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
        /// Handles user input. In this case we check if the user wants to change pictures.
        /// If the left thumbstick is pushed right, it will cycle to the next pictures up until the
        /// last picture. If it is pushed left it will cycle to the previous picture
        /// until the beginning. If the B Button is pressed it will return to the main menu.
        /// </summary>
        public override void HandleInput(GameTime gameTime, InputState input)
        {
            PlayerIndex playerIndex;
            if (pageLeft.Evaluate(input, ControllingPlayer, out playerIndex))
            {
                if (pageNumber != 0)
                {
                    pageNumber--;
                    pageDisplay();
                }
            }
            if (pageRight.Evaluate(input, ControllingPlayer, out playerIndex))
            {
                if (pageNumber != 2)
                {
                    pageNumber++; 
                    pageDisplay();
                }
            }
           if (cancel.Evaluate(input, ControllingPlayer, out playerIndex))
           {

               ExitScreen();
               back.Play();
           }
        }

       
        public override void Draw(GameTime gameTime)
        {

            SpriteBatch sb = ScreenManager.SpriteBatch;

            sb.Begin(SpriteSortMode.FrontToBack, BlendState.AlphaBlend, 
                    null, null, null, null, ScreenManager.scales);

            
            sb.Draw(tempPage, Vector2.Zero, Color.White);

            sb.End();
            
        }

        void ConfirmQuitMessageBoxAccepted(object sender, PlayerIndexEventArgs e)
        {
            ExitScreen();
        }
    }
}
