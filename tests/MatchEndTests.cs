/*
 * How a round ends, through the game as the program starts it: the pause menu over a running
 * round, and the win screen with its next match, rematch, level choice and way back to the menu.
 * A round is reached by pressing through the menus with Blue human and the other three bots; it
 * is ended by hitting the bots the way a laser hit does.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Xunit;

namespace FastFastLaserLaser3.Tests
{
    public class MatchEndTests
    {
        [Fact]
        public void EscapeOrUnpluggingThePadInUsePausesTheRoundResumeGoesOnAndQuitReturnsToTheMainMenu()
        {
            using (GameHarness h = new GameHarness())
            using (VirtualPad pad = new VirtualPad())
            {
                h.PumpEvents();
                GameplayScreen round = StartRound(h, 3, 6, 0);
                h.WaitFor<CountDownScreen>();
                for (int i = 0; i < 600 && h.Top != round; i++)
                    h.Frames(1);

                h.Press(Keys.Escape);
                PauseMenuScreen pause = h.WaitFor<PauseMenuScreen>();
                Assert.Equal("Paused", GameHarness.Field<string>(pause, "menuTitle"));
                Assert.NotEqual(ScreenState.Hidden, round.ScreenState);
                Assert.False(round.IsActive);

                h.Press(Keys.Enter);
                h.Run(0.6);
                Assert.DoesNotContain(pause, h.Manager.GetScreens());
                Assert.True(round.IsActive);

                pad.Dispose();
                h.PumpEvents();
                h.Frames(2);
                pause = h.WaitFor<PauseMenuScreen>();
                Assert.Equal("Controller 1 disconnected", GameHarness.Field<string>(pause, "menuTitle"));
                h.Press(Keys.Down);
                h.Press(Keys.Enter);
                MainMenuScreen menu = h.WaitFor<MainMenuScreen>();
                Assert.Equal(new[] { typeof(BackgroundScreen), typeof(MainMenuScreen) },
                             h.Manager.GetScreens().Select(s => s.GetType()));

                // A pause menu made without the screen it pauses quits as well.
                h.Manager.AddScreen(new PauseMenuScreen(h.Game, GameHarness.Field<SpriteManager>(round, "spriteManager"), "Paused"), null);
                h.Press(Keys.Down);
                h.Press(Keys.Enter);
                Assert.NotSame(menu, h.WaitFor<MainMenuScreen>());
            }
        }

        [Fact]
        public void WinScreenOffersNextMatchOnTheSameLevelAndPlayersUntilTheMatchIsWonAndReturnKeepsTheMenuSongPlaying()
        {
            using (GameHarness h = new GameHarness())
            {
                bool trialMode = Guide.IsTrialMode;
                try
                {
                    // Out of trial mode the level choice can pick Map 2, so that "the same level"
                    // is not just the first one.
                    GameHarness.SetTrialMode(false);
                    GameplayScreen round = StartRound(h, 1, 6, 1);
                    SpriteManager s = GameHarness.Field<SpriteManager>(round, "spriteManager");

                    WinScreen win = EndRound(h, round);
                    Assert.Equal(new[] { "Next Match", "Return to Main Menu" }, GameHarness.EntryTexts(win));
                    Assert.Equal("Player 1", GameHarness.Field<string>(win, "player1Name"));
                    Assert.Equal("Bot 2", GameHarness.Field<string>(win, "player2Name"));
                    Assert.Equal(3, GameHarness.Field<int>(win, "player1Points"));
                    Assert.Equal(1, GameHarness.Field<int>(win, "playerOnePlace"));

                    h.Press(Keys.Enter);
                    GameplayScreen next = h.WaitFor<GameplayScreen>();
                    Assert.NotSame(round, next);
                    Assert.Equal(1, GameHarness.Field<int>(next, "level"));
                    Assert.True(s.BluePlayer && s.RedCom && s.PurpleCom && s.GreenCom);
                    Assert.Same(s.playerBlue, s.HumanList.Single());
                    Assert.Equal(4, s.playerList.Count);

                    win = EndRound(h, next);
                    Assert.Equal(6, s.player1Points);
                    Assert.Equal(new[] { "Rematch", "Return to Main Menu", "Choose a different level" }, GameHarness.EntryTexts(win));

                    // The placeholder songs last half a second; repeating them keeps a started
                    // song playing as a real one would. The win screen's own song starts after 3 s.
                    h.Run(3.2);
                    MediaPlayer.IsRepeating = true;
                    h.Press(Keys.Down);
                    h.Press(Keys.Enter);
                    h.WaitFor<MainMenuScreen>();
                    Assert.Equal(new[] { typeof(BackgroundScreen), typeof(MainMenuScreen) },
                                 h.Manager.GetScreens().Select(screen => screen.GetType()));
                    Assert.Equal(MediaState.Playing, MediaPlayer.State);
                    Assert.Equal("FAST LASERS", MediaPlayer.Queue.ActiveSong.Name);
                }
                finally
                {
                    MediaPlayer.IsRepeating = false;
                    GameHarness.SetTrialMode(trialMode);
                }
            }
        }

        [Fact]
        public void RematchResetsThePointsAndChooseADifferentLevelGoesBackToTheLevelChoiceWithTheSamePlayersPreviewingMapOne()
        {
            using (GameHarness h = new GameHarness())
            {
                GameplayScreen round = StartRound(h, 1, 3, 0);
                SpriteManager s = GameHarness.Field<SpriteManager>(round, "spriteManager");

                EndRound(h, round);
                h.Press(Keys.Enter);
                GameplayScreen rematch = h.WaitFor<GameplayScreen>();
                Assert.NotSame(round, rematch);
                Assert.Equal(0, s.player1Points + s.player2Points + s.player3Points + s.player4Points);

                WinScreen win = EndRound(h, rematch);
                Assert.Equal("Choose a different level", GameHarness.EntryTexts(win)[2]);
                h.Press(Keys.Down);
                h.Press(Keys.Down);
                h.Press(Keys.Enter);
                Holder holder = h.WaitFor<Holder>();
                Assert.Equal(1, holder.pageNumber);
                Assert.Equal(new[] { 1, 2, 2, 2 }, new[] { holder.row0, holder.row1, holder.row2, holder.row3 });
                Assert.Equal(PlayerIndex.One, holder.player1Index);
                Assert.Equal(0, GameHarness.Field<int>(holder, "level"));

                // The five map placeholders are alike, so Map 1 is painted to tell it apart.
                Texture2D map1 = h.Game.Content.Load<Texture2D>("Map 1");
                map1.SetData(Enumerable.Repeat(Color.Magenta, map1.Width * map1.Height).ToArray());
                GraphicsDevice device = h.Game.GraphicsDevice;
                using (RenderTarget2D frame = new RenderTarget2D(device, 1920, 1080))
                {
                    device.SetRenderTarget(frame);
                    h.Manager.Draw(new GameTime());
                    device.SetRenderTarget(null);
                    Color[] centre = new Color[1];
                    frame.GetData(0, new Rectangle(960, 540, 1, 1), centre, 0, 1);
                    Assert.Equal(Color.Magenta, centre[0]);
                }

                // Paid, right from that Map 1 preview goes on to Map 2.
                try
                {
                    GameHarness.SetTrialMode(false);
                    h.Press(Keys.Right);
                    Assert.Equal(1, GameHarness.Field<int>(holder, "level"));
                }
                finally
                {
                    GameHarness.SetTrialMode(true);
                }
            }
        }

        /// <summary>
        /// Presses from the title through setup (Blue human, the others bots), the pad claim, the
        /// level choice (right that many times) and the game options with the given lives and
        /// points to win, and returns the round once it is loaded, before its countdown.
        /// </summary>
        private static GameplayScreen StartRound(GameHarness h, int lives, int pointsToWin, int level)
        {
            h.OpenMainMenu();
            h.Press(Keys.Enter);
            h.WaitFor<Holder>();
            h.Press(Keys.Enter);
            h.WaitFor<ControllerSelect>();
            h.Press(Keys.Enter);
            for (int i = 0; i < level; i++)
                h.Press(Keys.Right);
            h.Press(Keys.Enter);
            List<MenuEntry> options = GameHarness.Field<List<MenuEntry>>(h.WaitFor<GameOptionScreen>(), "menuEntries");
            while (options[0].Text != "Lives: " + lives)
                h.Press(Keys.Enter);
            h.Press(Keys.Down);
            while (options[1].Text != "Points to Win: " + pointsToWin)
                h.Press(Keys.Enter);
            for (int i = 0; i < 4; i++)
                h.Press(Keys.Down);
            h.Press(Keys.Enter);
            return h.WaitFor<GameplayScreen>();
        }

        /// <summary>
        /// Hits every bot as a laser does, and returns the win screen once the round has ended.
        /// </summary>
        private static WinScreen EndRound(GameHarness h, GameplayScreen round)
        {
            foreach (UserControlledSprite bot in GameHarness.Field<SpriteManager>(round, "spriteManager").playerList.Where(p => !p.isHuman))
                bot.toggleisAlive();
            WinScreen win = h.WaitFor<WinScreen>(3000);
            h.Frames(1);
            return win;
        }



    }
}
