/*
 * Holds the stack of screens and runs them as one game component. Each frame it reads the input
 * once, updates the screens from the top down, lets only the topmost active screen handle input
 * and tells the screens beneath a non-popup screen that they are covered. It then draws every
 * screen that is not hidden from the bottom up, each with its own Begin and End. Screens added
 * before the manager is initialised are activated once it is.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace FastFastLaserLaser3
{
    /// <summary>
    /// Manages one or more GameScreen instances and shares a SpriteBatch, a menu font and the
    /// sprite scale matrix between them.
    /// </summary>
    public class ScreenManager : DrawableGameComponent
    {
        #region Fields

        List<GameScreen> screens = new List<GameScreen>();
        List<GameScreen> screensToUpdate = new List<GameScreen>();

        InputState input = new InputState();

        SpriteBatch spriteBatch;
        SpriteFont font;
        Texture2D blankTexture;

        bool isInitialized;

        /// <summary>
        /// The sprite scale matrix that screens pass to SpriteBatch.Begin.
        /// </summary>
        public Matrix scales;

        #endregion

        #region Properties

        public SpriteBatch SpriteBatch
        {
            get { return spriteBatch; }
        }

        /// <summary>
        /// The font menus and message boxes draw with.
        /// </summary>
        public SpriteFont Font
        {
            get { return font; }
        }

        #endregion

        #region Initialization

        public ScreenManager(Game game, Matrix scales)
            : base(game)
        {
            this.scales = scales;
        }

        public override void Initialize()
        {
            base.Initialize();

            isInitialized = true;
        }

        protected override void LoadContent()
        {
            spriteBatch = new SpriteBatch(GraphicsDevice);
            font = Game.Content.Load<SpriteFont>("gamefont");
            blankTexture = new Texture2D(GraphicsDevice, 1, 1);
            blankTexture.SetData(new Color[] { Color.White });

            foreach (GameScreen screen in screens)
            {
                screen.Activate(false);
            }
        }

        protected override void UnloadContent()
        {
            foreach (GameScreen screen in screens)
            {
                screen.Unload();
            }
        }

        #endregion

        #region Update and Draw

        public override void Update(GameTime gameTime)
        {
            input.Update();

            // The list may change while screens update, so a copy is walked from the top.
            screensToUpdate.Clear();
            screensToUpdate.AddRange(screens);

            bool otherScreenHasFocus = false;
            bool coveredByOtherScreen = false;

            while (screensToUpdate.Count > 0)
            {
                GameScreen screen = screensToUpdate[screensToUpdate.Count - 1];
                screensToUpdate.RemoveAt(screensToUpdate.Count - 1);

                screen.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);

                if (screen.ScreenState == ScreenState.TransitionOn ||
                    screen.ScreenState == ScreenState.Active)
                {
                    // The first active screen gets the input; the ones beneath do not.
                    if (!otherScreenHasFocus)
                    {
                        screen.HandleInput(gameTime, input);

                        otherScreenHasFocus = true;
                    }

                    if (!screen.IsPopup)
                        coveredByOtherScreen = true;
                }
            }
        }

        public override void Draw(GameTime gameTime)
        {
            foreach (GameScreen screen in screens.ToArray())
            {
                if (screen.ScreenState == ScreenState.Hidden)
                    continue;

                screen.Draw(gameTime);
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Adds a screen on top, read by the given player (null for any player). A screen still
        /// leaving is brought back on top.
        /// </summary>
        public void AddScreen(GameScreen screen, PlayerIndex? controllingPlayer)
        {
            screen.ControllingPlayer = controllingPlayer;
            screen.ScreenManager = this;
            screen.IsExiting = false;

            // A manager not yet initialised activates its screens in LoadContent.
            if (isInitialized)
            {
                screen.Activate(false);
            }

            screens.Remove(screen);
            screens.Add(screen);
        }

        /// <summary>
        /// Removes a screen at once, without a transition; a screen that is not there is ignored.
        /// </summary>
        public void RemoveScreen(GameScreen screen)
        {
            if (!screens.Contains(screen))
                return;

            if (isInitialized)
            {
                screen.Unload();
            }

            screens.Remove(screen);
            screensToUpdate.Remove(screen);
        }

        /// <summary>
        /// A copy of the screens, bottom first.
        /// </summary>
        public GameScreen[] GetScreens()
        {
            return screens.ToArray();
        }

        /// <summary>
        /// Draws a translucent black rectangle over the whole screen, to fade the screens beneath
        /// a popup.
        /// </summary>
        public void FadeBackBufferToBlack(float alpha)
        {
            Viewport viewport = GraphicsDevice.Viewport;

            spriteBatch.Begin();
            spriteBatch.Draw(blankTexture, new Rectangle(0, 0, viewport.Width, viewport.Height),
                             Color.Black * alpha);
            spriteBatch.End();
        }

        #endregion
    }
}
