/*
 * Holds the shared state for a grid-based multiplayer game component. The fields cover textures,
 * sprite lists, sounds, per-player flags, scores, controller bindings and timers, and the rest of
 * the partial SpriteManager class reads and writes them. The main constructor stores the graphics
 * manager, scale matrix, scaler and cell grid. From the grid it builds an empty path grid of the
 * same shape and the pixel rectangle of the play area. Initialize rebuilds the play-area and
 * title-safe rectangles and then hands off to Restart, so the cell grid must already be assigned
 * by then.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace FastFastLaserLaser3
{
    /// <summary>
    /// A Sprite Manager class is a component that will allow us
    /// to draw many sprite objects with one SpriteBatch call instead
    /// of several.  It derives from DrawableGameComponent since it
    /// is a gameComponent that will have Draw called each game 
    /// cycle.
    /// </summary>
    public partial class SpriteManager : DrawableGameComponent
    {
        /// <summary>
        /// Player count and finishing places for the four players. Each place starts at 4 until
        /// something in the class assigns a better one.
        /// </summary>
        public int numberPlayers = 0;
        public int playerOnePlace = 4;
        public int playerTwoPlace = 4;
        public int playerThreePlace = 4;
        public int playerFourPlace = 4;
        #region Warps
            /// <summary>
            /// Warp textures, one per player colour, with a matching laser variant for each; the
            /// AutomatedSprite fields below are built from them.
            /// </summary>
            Texture2D blueWarp;
            Texture2D redWarp;
            Texture2D purpleWarp;
            Texture2D greenWarp;
            Texture2D blueWarpLaser;
            Texture2D redWarpLaser;
            Texture2D purpleWarpLaser;
            Texture2D greenWarpLaser;
            AutomatedSprite BlueWarp;
            AutomatedSprite RedWarp;
            AutomatedSprite PurpleWarp;
            AutomatedSprite GreenWarp;
            AutomatedSprite BlueWarpLaser;
            AutomatedSprite RedWarpLaser;
            AutomatedSprite PurpleWarpLaser;
            AutomatedSprite GreenWarpLaser;
            /// <summary>
            /// Public collections of warp-in sprites and their laser counterparts, kept separate
            /// from WarpList and WarpLaserList further down.
            /// </summary>
            public List<AutomatedSprite> WarpInList = new List<AutomatedSprite>();
            public List<AutomatedSprite> WarpInLaserList = new List<AutomatedSprite>();
        #endregion

        #region powerUps
            Texture2D shieldTexture;
            Texture2D fastPowerUp;
            Texture2D laserPowerUp;
            Texture2D shieldPowerUp;
            /// <summary>
            /// Public flags, one per power-up kind, all off at start. Other code in the class can
            /// switch them to enable or disable each kind.
            /// </summary>
            public bool fastPowerUpOn = false;
            public bool LaserPowerUpOn = false;
            public bool shieldPowerUpOn = false;
            /// <summary>
            /// Starts at zero and accumulates elapsed time between power-up events; randomNum
            /// supplies the random choices that go with it.
            /// </summary>
            TimeSpan powerUpTimer = new TimeSpan(0,0,0);
            Random randomNum = new Random();
            List<Shield> ShieldList = new List<Shield>();
            /// <summary>
            /// HUD items are grouped by role (player IDs, laser meters, lives, power-ups), and
            /// TotalHudList can hold all of them together.
            /// </summary>
            List<HudItem> TotalHudList = new List<HudItem>();
            List<HudItem> PlayerHudList = new List<HudItem>();
            List<HudItem> LaserHudList = new List<HudItem>();
            List<HudItem> LivesHudList = new List<HudItem>();
            List<HudItem> PowerUpsHudList = new List<HudItem>();
            List<Sprite> PowerUpGeneratorList = new List<Sprite>();
            List<PowerUp> PowerUpList = new List<PowerUp>();
            /// <summary>
            /// Starts false; a flag controlling whether power-ups may stack.
            /// </summary>
            bool stackedPowerUps = false;
            
            /// <summary>
            /// One HUD element per player for each role, indexed by the words one to four in the
            /// field name.
            /// </summary>
            HudItem playerIDone;
            HudItem playerIDtwo;
            HudItem playerIDthree;
            HudItem playerIDfour;
            HudItem laserMeterone;
            HudItem laserMetertwo;
            HudItem laserMeterthree;
            HudItem laserMeterfour;
            HudItem playerLivesone;
            HudItem playerLivestwo;
            HudItem playerLivesthree;
            HudItem playerLivesfour;
            /// <summary>
            /// Public list of human-controlled sprites, separate from playerList below.
            /// </summary>
            public List<UserControlledSprite> HumanList = new List<UserControlledSprite>();
        #endregion

        #region a textures
                /// <summary>
                /// Forty textures named a followed by three digits. The first digit runs 0 to 2,
                /// the second 1 to 4 and the third 0 to 3, except that the 0 group has only third
                /// digits 0 and 1.
                /// </summary>
                Texture2D a010;
                Texture2D a020;
                Texture2D a030;
                Texture2D a040;
                Texture2D a011;
                Texture2D a021;
                Texture2D a031;
                Texture2D a041;
                Texture2D a110;
                Texture2D a120;
                Texture2D a130;
                Texture2D a140;
                Texture2D a111;
                Texture2D a121;
                Texture2D a131;
                Texture2D a141;
                Texture2D a112;
                Texture2D a122;
                Texture2D a132;
                Texture2D a142;
                Texture2D a113;
                Texture2D a123;
                Texture2D a133;
                Texture2D a143;
                Texture2D a210;
                Texture2D a220;
                Texture2D a230;
                Texture2D a240;
                Texture2D a211;
                Texture2D a221;
                Texture2D a231;
                Texture2D a241;
                Texture2D a212;
                Texture2D a222;
                Texture2D a232;
                Texture2D a242;
                Texture2D a213;
                Texture2D a223;
                Texture2D a233;
                Texture2D a243;
                
                /// <summary>
                /// A parallel set of forty textures with the same three-digit suffixes as the a
                /// set, prefixed with greya.
                /// </summary>
                Texture2D greya010;
                Texture2D greya020;
                Texture2D greya030;
                Texture2D greya040;
                Texture2D greya011;
                Texture2D greya021;
                Texture2D greya031;
                Texture2D greya041;
                Texture2D greya110;
                Texture2D greya120;
                Texture2D greya130;
                Texture2D greya140;
                Texture2D greya111;
                Texture2D greya121;
                Texture2D greya131;
                Texture2D greya141;
                Texture2D greya112;
                Texture2D greya122;
                Texture2D greya132;
                Texture2D greya142;
                Texture2D greya113;
                Texture2D greya123;
                Texture2D greya133;
                Texture2D greya143;
                Texture2D greya210;
                Texture2D greya220;
                Texture2D greya230;
                Texture2D greya240;
                Texture2D greya211;
                Texture2D greya221;
                Texture2D greya231;
                Texture2D greya241;
                Texture2D greya212;
                Texture2D greya222;
                Texture2D greya232;
                Texture2D greya242;
                Texture2D greya213;
                Texture2D greya223;
                Texture2D greya233;
                Texture2D greya243;
        #endregion




        
            Texture2D testingTexture;
            Sprite testingSprite;
            /// <summary>
            /// Frame coordinate used when drawing ghost sprites.
            /// </summary>
            Point ghostframe;
            /// <summary>
            /// HUD textures looked up by string key, so a missing key throws when indexed directly.
            /// </summary>
            Dictionary<String, Texture2D> hudTextures = new Dictionary<String, Texture2D>();



            // added player selection for # of people playing.
            public int numPlayers;

            SpriteBatch spriteBatch; //this is the mechinism through which we will do draw operations
            /// <summary>
            /// The four player sprites, one per colour.
            /// </summary>
            public UserControlledSprite playerBlue;
            public UserControlledSprite playerRed;
            public UserControlledSprite playerPurple;
            public UserControlledSprite playerGreen;
            /// <summary>
            /// A plain checker texture plus four corner variants (ul, ur, dl, dr), matching the
            /// four mirror lists below.
            /// </summary>
            Texture2D checker;
            Texture2D checkerul;
            Texture2D checkerur;
            Texture2D checkerdl;
            Texture2D checkerdr;
            //making lasers for the players that support the textures
            Texture2D playerBlueLaser;
            /// <summary>
            /// Each colour has a base laser texture and down, right and left variants, four
            /// textures per colour.
            /// </summary>
            Texture2D playerBlueLaserdown;
            Texture2D playerBlueLaserright;
            Texture2D playerBlueLaserleft;
            Texture2D playerRedLaser;
            Texture2D playerRedLaserdown;
            Texture2D playerRedLaserright;
            Texture2D playerRedLaserleft;
            Texture2D playerPurpleLaser;
            Texture2D playerPurpleLaserdown;
            Texture2D playerPurpleLaserright;
            Texture2D playerPurpleLaserleft;
            Texture2D playerGreenLaser;
            Texture2D playerGreenLaserdown;
            Texture2D playerGreenLaserright;
            Texture2D playerGreenLaserleft;
        


            /// <summary>
            /// Direction string remembered from a previous update, public so other code can compare
            /// against it.
            /// </summary>
            public string previousDir;

            Texture2D playerBlueup; //new textures to include directions
            Texture2D playerBluedown;
            Texture2D playerBlueleft;
            Texture2D playerBlueright;
            Texture2D playerRedup;
            Texture2D playerReddown;
            Texture2D playerRedleft;
            Texture2D playerRedright;
            Texture2D playerPurpleup;
            Texture2D playerPurpledown;
            Texture2D playerPurpleleft;
            Texture2D playerPurpleright;
            Texture2D playerGreenup;
            Texture2D playerGreendown;
            Texture2D playerGreenleft;
            Texture2D playerGreenright;


            /// <summary>
            /// Sword-pose textures per colour and direction, laid out in the same order as the
            /// walking textures above.
            /// </summary>
            Texture2D playerBlueupSword; //new textures to include directions
            Texture2D playerBluedownSword;
            Texture2D playerBlueleftSword;
            Texture2D playerBluerightSword;
            Texture2D playerRedupSword;
            Texture2D playerReddownSword;
            Texture2D playerRedleftSword;
            Texture2D playerRedrightSword;
            Texture2D playerPurpleupSword;
            Texture2D playerPurpledownSword;
            Texture2D playerPurpleleftSword;
            Texture2D playerPurplerightSword;
            Texture2D playerGreenupSword;
            Texture2D playerGreendownSword;
            Texture2D playerGreenleftSword;
            Texture2D playerGreenrightSword;
            
            /// <summary>
            /// Shooting-pose textures, same colour and direction layout.
            /// </summary>
            Texture2D playerBlueupShoot; //new textures to include directions
            Texture2D playerBluedownShoot;
            Texture2D playerBlueleftShoot;
            Texture2D playerBluerightShoot;
            Texture2D playerRedupShoot;
            Texture2D playerReddownShoot;
            Texture2D playerRedleftShoot;
            Texture2D playerRedrightShoot;
            Texture2D playerPurpleupShoot;
            Texture2D playerPurpledownShoot;
            Texture2D playerPurpleleftShoot;
            Texture2D playerPurplerightShoot;
            Texture2D playerGreenupShoot;
            Texture2D playerGreendownShoot;
            Texture2D playerGreenleftShoot;
            Texture2D playerGreenrightShoot;

            /// <summary>
            /// Standing-pose textures, same colour and direction layout.
            /// </summary>
            Texture2D playerBlueupStand;
            Texture2D playerBluedownStand;
            Texture2D playerBlueleftStand;
            Texture2D playerBluerightStand;
            Texture2D playerRedupStand;
            Texture2D playerReddownStand;
            Texture2D playerRedleftStand;
            Texture2D playerRedrightStand;
            Texture2D playerPurpleupStand;
            Texture2D playerPurpledownStand;
            Texture2D playerPurpleleftStand;
            Texture2D playerPurplerightStand;
            Texture2D playerGreenupStand;
            Texture2D playerGreendownStand;
            Texture2D playerGreenleftStand;
            Texture2D playerGreenrightStand;

            /// <summary>
            /// Marks which colours are in play as human players; all four start false.
            /// </summary>
            public bool BluePlayer = false;
            public bool RedPlayer = false;
            public bool GreenPlayer = false;
            public bool PurplePlayer = false;

            /// <summary>
            /// Marks which colours are computer-controlled; all four start false.
            /// </summary>
            public bool BlueCom = false;
            public bool RedCom = false;
            public bool GreenCom = false;
            public bool PurpleCom = false;

            /// <summary>
            /// Ghost sprite and dead texture for each colour, paired with the ghostLife timers
            /// below.
            /// </summary>
            AutomatedSprite playerBlueGhost;
            AutomatedSprite playerRedGhost;
            AutomatedSprite playerPurpleGhost;
            AutomatedSprite playerGreenGhost;
            Texture2D playerBlueDead;
            Texture2D playerRedDead;
            Texture2D playerPurpleDead;
            Texture2D playerGreenDead;

            Texture2D swordTex;
            /// <summary>
            /// Holds the most recent sword sprite and a spare UserControlledSprite, both working
            /// references for the class's sword handling.
            /// </summary>
            Sprite lastSheathedSword;
            UserControlledSprite dummy3;

            public List<Sprite> ghostList = new List<Sprite>(); //this list holds all the sprites that need to be drawn
            /// <summary>
            /// Scale factor passed in by the constructors alongside the SpriteScale matrix.
            /// </summary>
            public float scaler;

            /// <summary>
            /// Combined list that can hold mirrors of all four corner types.
            /// </summary>
            List<Sprite> totalMirrorList = new List<Sprite>(); //this list holds all the sprites that need to be drawn
            
            /// <summary>
            /// Computer-controlled sprites, kept apart from the human playerList.
            /// </summary>
            public List<AutomatedSprite> comList = new List<AutomatedSprite>(); //this list holds all the sprites that need to be drawn

            AutomatedSprite com1;


            /// <summary>
            /// Public so other game code can reach the graphics device manager through this
            /// component.
            /// </summary>
            public GraphicsDeviceManager graphics;

            /// <summary>
            /// The board grid; cells[row, column], so GetLength(0) is the row count and
            /// GetLength(1) the column count.
            /// </summary>
            public Cell[,] cells;
            /// <summary>
            /// Integer grid with exactly the shape of cells, zero-filled when the main constructor
            /// creates it.
            /// </summary>
            public int[,] paths;
            /// <summary>
            /// Pixel rectangle covering the whole board, built from the top-left cell's location
            /// and a 64-pixel cell size.
            /// </summary>
            Rectangle playArea;

            /// <summary>
            /// Scratch vectors for a wall centre, a player centre and the vector between them.
            /// </summary>
            Vector2 wallcenter;
            Vector2 playercenter;
            Vector2 wallToPlayer;




            /// <summary>
            /// Working references to the most recently handled dead sprite and dead computer
            /// sprite.
            /// </summary>
            Sprite lastDeadSprite;
            AutomatedSprite deadCom;

           
#warning Point(row, column) NOT Point(x,y)
            /// <summary>
            /// Because Points here are (row, column), X indexes the first dimension of cells and Y
            /// the second, the reverse of screen x and y.
            /// </summary>
            public List<Sprite> removalList = new List<Sprite>();

            /// <summary>
            /// Master sprite list, with per-role lists for players, walls and lasers beside it.
            /// </summary>
            public List<Sprite> spriteList = new List<Sprite>();
            public List<UserControlledSprite> playerList = new List<UserControlledSprite>();
            /// <summary>
            /// Holds human-controlled sprites apart from playerList.
            /// </summary>
            public List<UserControlledSprite> purgatory = new List<UserControlledSprite>();
            public List<Sprite> wallList = new List<Sprite>();
            public List<AutomatedSprite> laserList = new List<AutomatedSprite>();
            /// <summary>
            /// Score per player, all starting at zero, with bestOf as the match length setting.
            /// </summary>
            public int player1Points = 0;
            public int player2Points = 0;
            public int player3Points = 0;
            public int player4Points = 0;
            public int bestOf = 0;
            /// <summary>
            /// One list per mirror corner type (ul, ur, dl, dr), matching the corner checker
            /// textures.
            /// </summary>
            public List<Sprite> ulMirrorList = new List<Sprite>();
            public List<Sprite> urMirrorList = new List<Sprite>();
            public List<Sprite> dlMirrorList = new List<Sprite>();
            public List<Sprite> drMirrorList = new List<Sprite>();
            /// <summary>
            /// Shields held in a second public list besides ShieldList.
            /// </summary>
            public List<Shield> godList = new List<Shield>();

            public Matrix SpriteScale;// allows us to scale down all the stuff for the AV center thing
            /// <summary>
            /// Starting lives value, zero until set.
            /// </summary>
            public Int32 playerLives = 0;

            /// <summary>
            /// Maps each player slot to an XNA controller index, One to Four by default. These are
            /// public so a slot can be rebound to a different pad.
            /// </summary>
            public PlayerIndex player1ControllerIndex = PlayerIndex.One;
            public PlayerIndex player2ControllerIndex = PlayerIndex.Two;
            public PlayerIndex player3ControllerIndex = PlayerIndex.Three;
            public PlayerIndex player4ControllerIndex = PlayerIndex.Four;

            /// <summary>
            /// Sword sprites tracked separately from the main sprite list.
            /// </summary>
            List<Sprite> swordList = new List<Sprite>(); //this list holds all the sprites

            #region timers
                /// <summary>
                /// Remaining or elapsed time for each colour's ghost.
                /// </summary>
                TimeSpan ghostLife1;
                TimeSpan ghostLife2;
                TimeSpan ghostLife3;
                TimeSpan ghostLife4;
                AutomatedSprite deadGhost;
                /// <summary>
                /// Size adjustment applied when drawing the sword texture.
                /// </summary>
                Point swordTexSizeChange;
                /// <summary>
                /// Separate warp-out and warp-in timers for each colour.
                /// </summary>
                TimeSpan blueWarpLife;
                TimeSpan redWarpLife;
                TimeSpan purpleWarpLife;
                TimeSpan greenWarpLife;
                TimeSpan blueWarpInLife;
                TimeSpan redWarpInLife;
                TimeSpan purpleWarpInLife;
                TimeSpan greenWarpInLife;
            #endregion
            /// <summary>
            /// One flag per player slot, all starting true.
            /// </summary>
            public bool warpflag1 = true;
            public bool warpflag2 = true;
            public bool warpflag3 = true;
            public bool warpflag4 = true;
            Viewport titleSafeViewport;

            /// <summary>
            /// Warp sprites and their lasers, separate from the warp-in lists above.
            /// </summary>
            public List<AutomatedSprite> WarpList = new List<AutomatedSprite>();
            public List<AutomatedSprite> WarpLaserList = new List<AutomatedSprite>();


            /// <summary>
            /// Set to the fixed rectangle from (192,108) to (1920,1080) in both the constructor and
            /// Initialize.
            /// </summary>
            Rectangle titleSafeRect;

            #region more random textures...
                /// <summary>
                /// Gold shield texture.
                /// </summary>
                Texture2D goldShield;
            #endregion
            #region WAV files played
                 /// <summary>
                 /// Sound effects for laser, sword, pickup, death, warp and power-up events.
                 /// </summary>
                 SoundEffect laserShoot;
                 SoundEffect laserWall;
                 SoundEffect laserBounce;
                 SoundEffect laserReflectLaser;
                 SoundEffect laserReflectSword;
                 SoundEffect swordSwing;
                 SoundEffect shieldPickup;
                 SoundEffect laserPickup;
                 SoundEffect fastPickup;
                 SoundEffect death;
                 SoundEffect warpIn;
                 SoundEffect warpOut;
                 SoundEffect powerUpApper;
            #endregion

        /// <summary>
        /// Constructs a new SpriteManager.
        /// </summary>
        /// <param name="game">The game that this component will be attached to.</param>
        public SpriteManager(Game game)
            : base(game)
        {            
        }

        /// <summary>
        /// Main constructor: stores the shared graphics and scaling objects and the board, then
        /// derives the path grid and play area from the board's shape.
        /// </summary>
        public SpriteManager(Game game, GraphicsDeviceManager g,
                            Cell[,] cellarray, Matrix s, float scales, Viewport titleSafeArea)
            : base(game)
        {
            graphics = g;
            cells = cellarray;
            scaler = scales;
            SpriteScale = s;
            // Sized from cells, so cells must be non-null here or this line throws.
            paths = new int[cells.GetLength(0), cells.GetLength(1)];

            

            // The play area starts at the top-left cell's location. Its width is columns × 64 and
            // its height is rows × 64. For a 15-row, 20-column grid that gives 1280 × 960 pixels.
            float x1 = cells[0, 0].getLocation().X;
            float y1 = cells[0, 0].getLocation().Y;
            float width1 = cells.GetLength(1) * 64;
            float height1 = cells.GetLength(0) * 64;

            playArea = new Rectangle((int)x1, (int)y1, (int)width1, (int)height1);

            // The viewport is stored, but titleSafeRect below is built from constants rather than
            // from it.
            titleSafeViewport = titleSafeArea;
            titleSafeRect = new Rectangle(192, 108, 1728, 972);
        }
        
        

        /// <summary>
        /// Constructor that sets only graphics and scale and leaves cells, paths and playArea
        /// unset. cells must be assigned before Initialize runs, because Initialize reads cells[0,
        /// 0].
        /// </summary>
        public SpriteManager(Game game, GraphicsDeviceManager g, 
                             Matrix s, float scales)
            : base(game)
        {
            graphics = g;
            scaler = scales;
            SpriteScale = s;
        }

        /// <summary>
        /// Called by XNA when the component initializes. It recomputes the play area and title-safe
        /// rectangle the same way the main constructor does, so both are valid whichever
        /// constructor was used, as long as cells is set.
        /// </summary>
        public override void Initialize()
        {


            // Same derivation as in the constructor: origin from cells[0, 0], width from the
            // column count and height from the row count, each times 64.
            float x1 = cells[0, 0].getLocation().X;
            float y1 = cells[0, 0].getLocation().Y;
            float width1 = cells.GetLength(1) * 64;
            float height1 = cells.GetLength(0) * 64;

            playArea = new Rectangle((int)x1, (int)y1, (int)width1, (int)height1);

            titleSafeRect = new Rectangle(192, 108,
                                      1728, 972);

            // Runs last, so Restart can rely on playArea and titleSafeRect already being set.
            Restart();
 	       }
 	   
    }
}
