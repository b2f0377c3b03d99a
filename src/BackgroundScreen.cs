/*
 * Draws the menu background as a fixed back starfield under two repeating layers that scroll left
 * at different speeds, and can start the title song once. The constructor chosen sets the mode: f
 * makes Activate load through the game's shared ContentManager, and the three-argument form
 * preloads the song for the first Update to play. Activate seeds each scrolling layer as two
 * copies, Update moves and wraps them every frame, and Draw stretches each texture over a
 * viewport-sized rectangle at those offsets.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace FastFastLaserLaser3
{
     class BackgroundScreen : GameScreen
        {
            private TimeSpan time;
            ContentManager content;
            Texture2D backgroundTexture;
            Texture2D background2;
            Texture2D background3;
            Game MainGame;
            /// <summary>
            /// Set only by the three-argument constructor and cleared by the first Update after
            /// playing, so the song starts once per instance.
            /// </summary>
            bool flagForSong = false;
            /// <summary>
            /// Each scrolling layer is drawn twice: mid1/mid2 for the middle texture and
            /// front1/front2 for the front one.
            /// </summary>
            Vector2 mid1;
            Vector2 mid2;
            Vector2 front1;
            Vector2 front2;
            Song startup; 
            #region Initialization

            /// <summary>
            /// Constructor.
            /// </summary>
            public BackgroundScreen(Game game)
            {
                TransitionOnTime = TimeSpan.FromSeconds(0.5);
                TransitionOffTime = TimeSpan.FromSeconds(0.5);
                MainGame = game;

                time = new TimeSpan(0,0,0,0,0);
            }

            /// <summary>
            /// When true, Activate loads through the game's shared ContentManager, which Unload
            /// then unloads.
            /// </summary>
            bool flag = false;

            public BackgroundScreen(Game game, bool f)
            {
                TransitionOnTime = TimeSpan.FromSeconds(0.5);
                TransitionOffTime = TimeSpan.FromSeconds(0.5);
                MainGame = game;
                flag = f;

                time = new TimeSpan(0, 0, 0, 0, 0);
            }

            /// <summary>
            /// The int argument's value is never read; choosing this overload is what turns the
            /// song on, loading it through the game's ContentManager at construction.
            /// </summary>
            public BackgroundScreen(Game game, bool f, int flagforSong)
            {
                TransitionOnTime = TimeSpan.FromSeconds(0.5);
                TransitionOffTime = TimeSpan.FromSeconds(0.5);
                MainGame = game;
                flag = f;
                flagForSong = true;
                startup = game.Content.Load<Song>("FAST LASERS");
                time = new TimeSpan(0, 0, 0, 0, 0);
            }

            /// <summary>
            /// Loads the starfield layer textures into this screen's own
            /// ContentManager and resets the scroll positions of the layers.
            /// </summary>
            public override void Activate(bool instancePreserved)
            {
                // Loading happens only for a fresh instance, through the game's shared
                // ContentManager when flag is true; a preserved instance keeps its textures and
                // current scroll offsets.
                if (!instancePreserved)
                {
                    if (content == null)
                        content = flag ? MainGame.Content : new ContentManager(ScreenManager.Game.Services, "Content");

                    backgroundTexture = content.Load<Texture2D>("starfield_back");
                    background2 = content.Load<Texture2D>("starfield_mid");
                    background3 = content.Load<Texture2D>("starfield_front");
                    mid1 = new Vector2(0, 0);
                    // Second copies start 1920 pixels to the left; the first Update pushes them
                    // past -1920, so they jump to 1920 and sit just right of the first copy.
                    mid2 = new Vector2(-1920, 0);
                    front1 = new Vector2(0, 0);
                    front2 = new Vector2(-1920, 0);
                }
            }
            /// <summary>
            /// Replaces only the back layer, loading through the game's shared ContentManager
            /// rather than this screen's private one.
            /// </summary>
            public void changeTexture(string texture)
            {
                backgroundTexture = MainGame.Content.Load<Texture2D>(texture);
            }
            /// <summary>
            /// Unloads graphics content for this screen.
            /// </summary>
            public override void Unload()
            {
                // The shared-manager fallback releases every asset loaded through it, not only
                // this screen's.
                if (content != null)
                    content.Unload();
                else
                    MainGame.Content.Unload();
            }


            #endregion

            #region Update and Draw


            /// <summary>
            /// Updates the background screen. Unlike most screens, this should not
            /// transition off even if it has been covered by another screen: it is
            /// supposed to be covered, after all! This overload forces the
            /// coveredByOtherScreen parameter to false in order to stop the base
            /// Update method wanting to transition off.
            /// </summary>
            public override void Update(GameTime gameTime, bool otherScreenHasFocus,
                                                           bool coveredByOtherScreen)
            {
                time += gameTime.ElapsedGameTime;
                // MediaPlayer.Play runs on the first Update after construction, not in the
                // constructor.
                if (flagForSong)
                {
                    MediaPlayer.Play(startup);
                    flagForSong = false;
                }
                // Middle copies move 0.4 pixels per update: after the first update mid1 is at -0.4
                // and mid2 at 1920, and 4800 updates later mid1 reaches -1920 and wraps behind
                // mid2, then near 0.
                mid1.X -= .4f;
                mid2.X -= .4f;
                if (mid1.X <= -1920)
                    mid1.X = 1920;
                if (mid2.X <= -1920)
                    mid2.X = 1920;
                // The front layer moves 0.8 pixels per update, so each copy crosses 1920 pixels in
                // 2400 updates, twice the middle layer's speed.
                front1.X -= .8f;
                front2.X -= .8f;
                if (front1.X <= -1920)
                    front1.X = 1920;
                if (front2.X <= -1920)
                    front2.X = 1920;
                base.Update(gameTime, otherScreenHasFocus, false);
            }


            /// <summary>
            /// Draws the background screen.
            /// </summary>
            public override void Draw(GameTime gameTime)
            {
                SpriteBatch spriteBatch = ScreenManager.SpriteBatch;

                Viewport viewport = ScreenManager.GraphicsDevice.Viewport;
                Rectangle fullscreen = new Rectangle(
               0, 0,
               viewport.Width, viewport.Height);

                // Scrolling copies keep the viewport's size and only shift horizontally; X offsets
                // are truncated to whole pixels.
                Rectangle fullscreen2 = new Rectangle(
               (int)mid1.X, 0,
               viewport.Width, viewport.Height);
                Rectangle fullscreen3 = new Rectangle(
               (int)mid2.X, 0,
               viewport.Width, viewport.Height);
                Rectangle fullscreen4 = new Rectangle(
               (int)front1.X, 0,
               viewport.Width, viewport.Height);
                Rectangle fullscreen5 = new Rectangle(
               (int)front2.X, 0,
               viewport.Width, viewport.Height);

                // Drawing back, middle, then front puts the front starfield on top; equal RGB from
                // TransitionAlpha fades every layer from black during transitions.
                spriteBatch.Begin();

                spriteBatch.Draw(backgroundTexture, fullscreen,
                                 new Color(TransitionAlpha, TransitionAlpha, TransitionAlpha));

                spriteBatch.Draw(background2, fullscreen2,
                                 new Color(TransitionAlpha, TransitionAlpha, TransitionAlpha));

                spriteBatch.Draw(background2, fullscreen3,
                                 new Color(TransitionAlpha, TransitionAlpha, TransitionAlpha));

                spriteBatch.Draw(background3, fullscreen4,
                                 new Color(TransitionAlpha, TransitionAlpha, TransitionAlpha));

                spriteBatch.Draw(background3, fullscreen5,
                                 new Color(TransitionAlpha, TransitionAlpha, TransitionAlpha));


                spriteBatch.End();
            }


            #endregion
        }
}
