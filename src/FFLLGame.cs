/*
 * Sets a 1920×1080 back buffer and derives a sprite scale matrix, a scalar scale and an inset
 * title-safe viewport in the constructor, before Initialize runs. Initialize builds the first
 * SpriteManager from those scales and hands it to the splash screen, which is added after the
 * screen factory is registered as a service. NewGame later swaps in a new SpriteManager that also
 * carries the safe area.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

using FastFastLaserLaser3;



namespace FastFastLaserLaser3
{
    public class FFLLGame : Game
    {
        GraphicsDeviceManager graphics;
        SpriteBatch spriteBatch;
        SpriteManager spriteManager;

        Texture2D texture2;
        Texture2D backgroundTexture;
       
        ScreenManager screenManager;
        public static TitanGrid titanGrid = new TitanGrid();

        Matrix SpriteScale;
        float screenscale;

        int screenWidth;
        int screenHeight;

        GraphicsDevice device;

        ScreenFactory screenFactory;
        GamerServicesComponent gamer;

        float vibfloat;

        Grid grid;
        Cell[,] levelCells;

        public Viewport titleSafeArea;
        public FFLLGame()
            : base()
        {
            UserControlledSprite.seedFinder = 0;
            graphics = new GraphicsDeviceManager(this);
            Content.RootDirectory = "Content";

            // Both branches choose 1920×1080 and differ only in scale: a display mode 640 wide or
            // 480 high gets a fixed non-uniform sprite scale, any other gets a uniform one.
            if (GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width == 640 || GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height == 480)
            {               
                graphics.PreferredBackBufferWidth = 1920;
                graphics.PreferredBackBufferHeight = 1080;
                graphics.ApplyChanges();
                // Width/1920 is integer division and gives 1, so screenscale here is 1/1.5, about
                // 0.667.
                screenscale = graphics.PreferredBackBufferWidth/1920/1.5f;
                SpriteScale = Matrix.CreateScale(0.660f, 0.880f, 1.0f);
            }
            else
            {
                graphics.PreferredBackBufferWidth = 1920;
                graphics.PreferredBackBufferHeight = 1080;
                graphics.ApplyChanges();                             
                // Dividing by 1280f keeps this in float math: 1920/1280 = 1.5, then /1.5 gives
                // 1.0, so SpriteScale is the identity scale.
                screenscale = graphics.PreferredBackBufferWidth/1280f/1.5f;
                SpriteScale = Matrix.CreateScale(screenscale, screenscale, 1.0f);
            }

             // X and Y start at 0. Each inset is taken from the full size before it shrinks, so
             // 1920×1080 gives X=192, Width=1536, Y=108, Height=864.
             titleSafeArea.Width  = graphics.PreferredBackBufferWidth;
             titleSafeArea.Height = graphics.PreferredBackBufferHeight;
             titleSafeArea.X += (int)(0.1f * titleSafeArea.Width);
             titleSafeArea.Width -= (int)(0.2f * titleSafeArea.Width);
             titleSafeArea.Y += (int)(0.1f * titleSafeArea.Height);
             titleSafeArea.Height -= (int)(0.2f * titleSafeArea.Height);

            gamer = new GamerServicesComponent(this);
            Components.Add(gamer);
        }

        private void AddInitialScreens()
        {
            screenFactory = new ScreenFactory();
            Services.AddService(typeof(IScreenFactory), screenFactory);

            screenManager = new ScreenManager(this, SpriteScale);


            Components.Add(screenManager);
            screenManager.AddScreen(new BackgroundScreen(this, false, 0), null);
            screenManager.AddScreen(new StartScreen(this, spriteManager), null);


        }
        /// <summary>
        /// The sprite manager is built first because the splash screen receives that instance, and
        /// base.Initialize runs last so the components added here are initialized too.
        /// </summary>
        protected override void Initialize()
        {
            spriteManager = new SpriteManager(this, graphics, SpriteScale, screenscale);
            AddInitialScreens();
            
            base.Initialize();
        }

        /// <summary>
        /// Replaces the field with a manager that also gets the level cells and safe area, while
        /// screens given the earlier instance keep it.
        /// </summary>
        public SpriteManager NewGame()
        {
            spriteManager = new SpriteManager(this, graphics, levelCells, SpriteScale, screenscale, titleSafeArea);
            return spriteManager;
        }

        static readonly string[] preloadAssets =
{
    "gradient", "cat", "chat_ready", "chat_able", "chat_talking", "chat_mute"
};

        protected override void LoadContent()
        {
            spriteBatch = new SpriteBatch(GraphicsDevice);
            device = graphics.GraphicsDevice;
            

            screenWidth = device.PresentationParameters.BackBufferWidth;
            screenHeight = device.PresentationParameters.BackBufferHeight;
	    }

	    protected override void UnloadContent()
	    {
	    }


        protected override void Update(GameTime gameTime)
        {
                base.Update(gameTime);
        }

        protected override void Draw(GameTime gameTime)
        {

            // Clearing comes first so that components drawn in base.Draw appear on top.
            graphics.GraphicsDevice.Clear(Color.Black);
            base.Draw(gameTime);
        }


    }

}
