/*
 * The menus between the title screen and a round: the main
 * menu, Exit, How to LASER, Credits, Unlock All Levels, player setup, controller select, level
 * choice and game options, each driven through the running game from the title screen with the
 * keys and buttons a player would press; and the LevelSelectScreen that no menu opens.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace FastFastLaserLaser3.Tests
{
    /// <summary>
    /// Each test builds its own GameHarness and disposes it through using. The assembly attribute
    /// runs tests one at a time, which matters because SetTrialMode changes a static field of Guide
    /// that every game reads.
    /// </summary>
    public class MenuFlowTests
    {
        [Fact]
        public void MainMenuListsItsEntriesMovesTheSelectionWithWrapAndPlayOpensPlayerSetup()
        {
            // StartAtMainMenu hands over a harness already on the main menu; the using disposes
            // the game even when an assert fails.
            using (GameHarness h = StartAtMainMenu())
            {
                MainMenuScreen menu = h.WaitFor<MainMenuScreen>();
                Assert.Equal(new[] { "Play!", "How to LASER", "Credits", "Unlock All Levels", "Exit" }, GameHarness.EntryTexts(menu));

                // Up from the first entry wraps to the last: with five entries selectedEntry goes
                // 0 to 4, then two Downs go 4 to 0 to 1, and the last Up puts it back on 0.
                h.Press(Keys.Up);
                Assert.Equal(4, GameHarness.Field<int>(menu, "selectedEntry"));
                h.Press(Keys.Down);
                h.Press(Keys.Down);
                Assert.Equal(1, GameHarness.Field<int>(menu, "selectedEntry"));
                h.Press(Keys.Up);

                // Out of trial mode, one frame later the menu has rebuilt its list without Unlock
                // All Levels. The finally sets trial mode back to true, which the Unlock All
                // Levels test below expects after its own press.
                try
                {
                    GameHarness.SetTrialMode(false);
                    // One frame lets the menu's update see the changed flag before its entries are
                    // read.
                    h.Frames(1);
                    Assert.Equal(new[] { "Play!", "How to LASER", "Credits", "Exit" }, GameHarness.EntryTexts(menu));
                }
                finally
                {
                    GameHarness.SetTrialMode(true);
                }

                // Selection is 0, so Enter picks Play!; the menu then exits and the Holder opens
                // on page 0, the player setup.
                h.Press(Keys.Enter);
                Holder holder = h.WaitFor<Holder>();
                Assert.True(menu.IsExiting);
                Assert.Equal(0, holder.pageNumber);
            }
        }

        [Fact]
        public void ExitAsksFirstCancelKeepsTheMenuAndAcceptQuitsTheGame()
        {
            using (GameHarness h = StartAtMainMenu())
            {
                bool exiting = false;
                // The handler records the exit request and cancels it, so the game stays alive for
                // the rest of the test and for Dispose.
                h.Game.Exiting += (sender, e) => { exiting = true; e.Cancel = true; };

                // Up from entry 0 wraps to Exit, the last of the five entries in trial mode.
                h.Press(Keys.Up);
                h.Press(Keys.Enter);
                MessageBoxScreen box = Assert.IsType<MessageBoxScreen>(h.Top);
                Assert.StartsWith("Are you sure you want to exit the game?", GameHarness.Field<string>(box, "message"));

                // Escape declines the box; 0.3 s of real frames lets it leave the screen list
                // before the checks.
                h.Press(Keys.Escape);
                h.Run(0.3);
                Assert.Empty(h.Manager.GetScreens().OfType<MessageBoxScreen>());
                Assert.IsType<MainMenuScreen>(h.Top);
                Assert.False(exiting);

                // The selection is still on Exit, so Enter asks again; the second Enter accepts
                // and raises Exiting.
                h.Press(Keys.Enter);
                Assert.IsType<MessageBoxScreen>(h.Top);
                h.Press(Keys.Enter);
                Assert.True(exiting);
            }
        }

        [Fact]
        public void HowToLaserTurnsThroughThreePagesWithArrowsAndEscapeReturnsToTheMenu()
        {
            using (GameHarness h = StartAtMainMenu())
            {
                // One Down moves from Play! to How to LASER.
                h.Press(Keys.Down);
                h.Press(Keys.Enter);
                HTPScreen howTo = Assert.IsType<HTPScreen>(h.Top);

                // Pages stop at both ends rather than wrap: Left on page 0 stays 0, and three
                // Rights from 0 stop at 2.
                h.Press(Keys.Left);
                Assert.Equal(0, GameHarness.Field<int>(howTo, "pageNumber"));
                h.Press(Keys.Right);
                h.Press(Keys.Right);
                h.Press(Keys.Right);
                Assert.Equal(2, GameHarness.Field<int>(howTo, "pageNumber"));
                h.Press(Keys.Left);
                Assert.Equal(1, GameHarness.Field<int>(howTo, "pageNumber"));

                // Press runs two frames after the input, which is enough here for the screen to be
                // gone.
                h.Press(Keys.Escape);
                Assert.DoesNotContain(howTo, h.Manager.GetScreens());
                Assert.IsType<MainMenuScreen>(h.Top);
            }
        }

        [Fact]
        public void CreditsTurnThroughThreePagesWithThePadAndBReturnsToTheMenu()
        {
            using (GameHarness h = StartAtMainMenu())
            {
                // Two Downs reach Credits, the third entry.
                h.Press(Keys.Down);
                h.Press(Keys.Down);
                h.Press(Keys.Enter);
                CreditScreen credits = Assert.IsType<CreditScreen>(h.Top);

                // Keys.None with a button sets only that pad-one button, so this pages through the
                // pad path; paging stops at 0 and 2 as in How to LASER.
                h.Press(Keys.None, Buttons.LeftThumbstickLeft);
                Assert.Equal(0, GameHarness.Field<int>(credits, "pageNumber"));
                h.Press(Keys.None, Buttons.LeftThumbstickRight);
                h.Press(Keys.None, Buttons.LeftThumbstickRight);
                h.Press(Keys.None, Buttons.LeftThumbstickRight);
                Assert.Equal(2, GameHarness.Field<int>(credits, "pageNumber"));
                h.Press(Keys.None, Buttons.LeftThumbstickLeft);
                Assert.Equal(1, GameHarness.Field<int>(credits, "pageNumber"));

                // B on pad one backs out to the main menu.
                h.Press(Keys.None, Buttons.B);
                Assert.DoesNotContain(credits, h.Manager.GetScreens());
                Assert.IsType<MainMenuScreen>(h.Top);
            }
        }

        [Fact]
        public void UnlockAllLevelsAsksForSignInBuysNothingAndCloses()
        {
            using (GameHarness h = StartAtMainMenu())
            {
                // Two Ups from Play! wrap past Exit to Unlock All Levels.
                h.Press(Keys.Up);
                h.Press(Keys.Up);
                // Standard output is captured only around the Enter press, and the finally
                // restores it even if the press throws.
                TextWriter console = Console.Out;
                StringWriter output = new StringWriter();
                try
                {
                    Console.SetOut(output);
                    h.Press(Keys.Enter);
                }
                finally
                {
                    Console.SetOut(console);
                }

                // A sign-in for one player is asked for, nothing is offered for sale, trial mode
                // stays on, no UnlockScreen stays up and the entry is still listed.
                Assert.Contains("sign-in asked for 1 player(s)", output.ToString());
                Assert.DoesNotContain("marketplace", output.ToString());
                Assert.True(Guide.IsTrialMode);
                Assert.Empty(h.Manager.GetScreens().OfType<UnlockScreen>());
                Assert.Contains("Unlock All Levels", GameHarness.EntryTexts(Assert.IsType<MainMenuScreen>(h.Top)));
            }
        }

        [Fact]
        public void PlayerSetupGoesOnOnlyWithAHumanAndAnOpponentAndEscapeAsksBeforeTheMainMenu()
        {
            using (GameHarness h = StartAtPlayerSetup())
            {
                Holder holder = h.WaitFor<Holder>();
                // Default rows: Blue Human and Red, Purple and Green Bot.
                Assert.Equal(new[] { 1, 2, 2, 2 }, Rows(holder));

                // Blue Off: no human.
                h.Press(Keys.Left);
                // With no human, Enter leaves the Holder on page 0 and opens no ControllerSelect.
                h.Press(Keys.Enter);
                Assert.Equal(new[] { 0, 2, 2, 2 }, Rows(holder));
                Assert.Empty(h.Manager.GetScreens().OfType<ControllerSelect>());

                // Blue Human, then Green, Purple and Red Off (Up wraps, Right wraps Bot to Off):
                // no opponent.
                h.Press(Keys.Right);
                // Each turn moves Up one row, the first wrapping from Blue to Green, then turns
                // that row from Bot to Off, so Green, Purple and Red go Off in that order.
                for (int i = 0; i < 3; i++)
                {
                    h.Press(Keys.Up);
                    h.Press(Keys.Right);
                }
                h.Press(Keys.Enter);
                // The cursor is left on Red, which is the row the Left below changes.
                Assert.Equal(new[] { 1, 0, 0, 0 }, Rows(holder));
                Assert.Empty(h.Manager.GetScreens().OfType<ControllerSelect>());
                Assert.Equal(0, holder.pageNumber);

                // Red Bot (Left wraps Off to Bot): one human and one opponent.
                h.Press(Keys.Left);
                Assert.Equal(new[] { 1, 2, 0, 0 }, Rows(holder));
                // One human and one bot are enough: the Holder moves to page 1 and
                // ControllerSelect opens on top.
                h.Press(Keys.Enter);
                Assert.IsType<ControllerSelect>(h.Top);
                Assert.Equal(1, holder.pageNumber);

                // The first Escape closes the pad claim back to the setup page; the second, on the
                // setup page, asks before leaving.
                h.Press(Keys.Escape);
                h.Press(Keys.Escape);
                MessageBoxScreen box = Assert.IsType<MessageBoxScreen>(h.Top);
                Assert.StartsWith("Are you sure you want to go back to the menu?", GameHarness.Field<string>(box, "message"));
                // Accepting returns to the main menu and removes the Holder altogether.
                h.Press(Keys.Enter);
                h.WaitFor<MainMenuScreen>();
                Assert.Empty(h.Manager.GetScreens().OfType<Holder>());
            }
        }

        [Fact]
        public void ControllerSelectLetsEachHumanClaimADifferentPadAndEscapeGoesBackToSetup()
        {
            using (GameHarness h = StartAtPlayerSetup())
            {
                Holder holder = h.WaitFor<Holder>();
                // Down selects Red and Left turns Bot into Human, giving two humans to claim pads.
                h.Press(Keys.Down);
                h.Press(Keys.Left);
                Assert.Equal(new[] { 1, 1, 2, 2 }, Rows(holder));

                h.Press(Keys.Enter);
                ControllerSelect select = Assert.IsType<ControllerSelect>(h.Top);
                // Escape closes the claim and puts the Holder back on page 0.
                h.Press(Keys.Escape);
                Assert.True(select.IsExiting);
                Assert.Equal(0, holder.pageNumber);

                // A new ControllerSelect is opened, so Top is read again.
                h.Press(Keys.Enter);
                select = Assert.IsType<ControllerSelect>(h.Top);
                // Enter claims pad one for the first human; a second Enter from the same pad does
                // not claim for the second, so the screen stays open.
                h.Press(Keys.Enter);
                h.Press(Keys.Enter);
                Assert.False(select.IsExiting);
                // A on pad two claims it for player 2, which completes the claim and moves the
                // Holder to page 1.
                h.Press(Keys.None, Buttons.A, PlayerIndex.Two);
                Assert.True(select.IsExiting);
                Assert.Equal(PlayerIndex.One, holder.player1Index);
                Assert.Equal(PlayerIndex.Two, holder.player2Index);
                Assert.Equal(1, holder.pageNumber);
            }
        }

        [Fact]
        public void LevelChoiceStaysOnMapOneInTrialModeWrapsOverFiveMapsWhenPaidAndEnterOpensOptions()
        {
            using (GameHarness h = StartAtPlayerSetup())
            {
                Holder holder = h.WaitFor<Holder>();
                // ClaimPads reaches the level choice; Escape from there goes back to the setup
                // page with the Holder still topmost.
                ClaimPads(h);
                h.Press(Keys.Escape);
                Assert.Equal(0, holder.pageNumber);
                Assert.Same(holder, h.Top);

                ClaimPads(h);
                // In trial mode Right and Left both leave level on 0, Map 1.
                h.Press(Keys.Right);
                h.Press(Keys.Left);
                h.Press(Keys.Left);
                Assert.Equal(0, GameHarness.Field<int>(holder, "level"));

                try
                {
                    GameHarness.SetTrialMode(false);
                    // Paid, the choice wraps over 0 to 4: Right 0 to 1, two Lefts 1 to 0 to 4,
                    // Right 4 to 0, and Left 0 to 4.
                    h.Press(Keys.Right);
                    Assert.Equal(1, GameHarness.Field<int>(holder, "level"));
                    h.Press(Keys.Left);
                    h.Press(Keys.Left);
                    Assert.Equal(4, GameHarness.Field<int>(holder, "level"));
                    h.Press(Keys.Right);
                    Assert.Equal(0, GameHarness.Field<int>(holder, "level"));
                    h.Press(Keys.Left);
                }
                finally
                {
                    GameHarness.SetTrialMode(true);
                }

                // Level 4 is kept after trial mode is set back, and Enter passes it to
                // GameOptionScreen.
                h.Press(Keys.Enter);
                GameOptionScreen options = h.WaitFor<GameOptionScreen>();
                Assert.Equal(4, GameHarness.Field<int>(options, "level"));
                Assert.True(holder.IsExiting);
            }
        }

        [Fact]
        public void GameOptionsChangeWithEnterCancelReturnsToLevelChoiceAndStartLoadsTheRound()
        {
            using (GameHarness h = StartAtPlayerSetup())
            {
                Holder holder = h.WaitFor<Holder>();
                ClaimPads(h);
                try
                {
                    GameHarness.SetTrialMode(false);
                    // Right while paid chooses level 1, Map 2, which the round below is checked
                    // against.
                    h.Press(Keys.Right);
                }
                finally
                {
                    GameHarness.SetTrialMode(true);
                }
                h.Press(Keys.Enter);
                h.WaitFor<GameOptionScreen>();
                // The options screen runs 0.6 s of real time before Escape; it then returns to the
                // Holder, still on page 1.
                h.Run(0.6);
                h.Press(Keys.Escape);
                Assert.Same(holder, h.Top);
                Assert.Equal(1, holder.pageNumber);

                h.Press(Keys.Enter);
                GameOptionScreen options = h.WaitFor<GameOptionScreen>();
                // Default options: 3 lives, 6 points to win, every power-up on.
                Assert.Equal(new[] { "Lives: 3", "Points to Win: 6", "Fast Power-Up: On", "Laser Power-Up: On", "Shield Power-Up: On", "Start Game" }, GameHarness.EntryTexts(options));
                // Enter on Lives turns 3 to 1, Down and Enter turns Points 6 to 9, and two Downs
                // and Enter turn the Laser power-up off.
                h.Press(Keys.Enter);
                h.Press(Keys.Down);
                h.Press(Keys.Enter);
                h.Press(Keys.Down);
                h.Press(Keys.Down);
                h.Press(Keys.Enter);
                Assert.Equal(new[] { "Lives: 1", "Points to Win: 9", "Fast Power-Up: On", "Laser Power-Up: Off", "Shield Power-Up: On", "Start Game" }, GameHarness.EntryTexts(options));

                // From the Laser entry, two Downs reach Start Game.
                h.Press(Keys.Down);
                h.Press(Keys.Down);
                h.Press(Keys.Enter);
                GameplayScreen round = h.WaitFor<GameplayScreen>();
                Assert.Contains(h.Manager.GetScreens(), s => s is BackgroundScreen);
                Assert.Equal(1, GameHarness.Field<int>(round, "level"));
                SpriteManager sprites = GameHarness.Field<SpriteManager>(round, "spriteManager");
                // The default rows carry through: only Blue is human and the other three are bots.
                Assert.Equal(new[] { true, false, false, false, false, true, true, true },
                    new[] { sprites.BluePlayer, sprites.RedPlayer, sprites.PurplePlayer, sprites.GreenPlayer,
                            sprites.BlueCom, sprites.RedCom, sprites.PurpleCom, sprites.GreenCom });
                // The options entry read Lives: 1 while playerLives holds 0, and Points to Win 9
                // arrives as bestOf.
                Assert.Equal(0, sprites.playerLives);
                Assert.Equal(9, sprites.bestOf);
                Assert.Equal(new[] { true, false, true }, new[] { sprites.fastPowerUpOn, sprites.LaserPowerUpOn, sprites.shieldPowerUpOn });
                // A Grid built with these arguments and laid out by makeGrid gives the expected
                // map; MapLayout compares its cells with the round's.
                Grid map2 = new Grid(2, h.Game.Content, 1);
                map2.makeGrid();
                Assert.Equal(MapLayout(map2.getCells()), MapLayout(sprites.cells));
            }
        }

        [Fact]
        public void LevelSelectScreenShowsTheCycledLevelInABoxAndPutsUpItsStarfieldOnlyOnceTheBoxIsAccepted()
        {
            // LevelSelectScreen, which no menu opens, added as a menu would add it.
            using (GameHarness h = StartAtMainMenu())
            {
                // The screen is built with the main menu's sprite manager, read from Top, and
                // added with no controlling player.
                LevelSelectScreen select = new LevelSelectScreen(h.Game, GameHarness.Field<SpriteManager>(h.Top, "spriteManager"));
                h.Manager.AddScreen(select, null);
                // The count of backgrounds before any choice, to show Enter alone adds none.
                int backgrounds = h.Manager.GetScreens().Count(s => s is BackgroundScreen);

                // Enter cycles index to 1 and opens a confirm box without adding a background.
                h.Press(Keys.Enter);
                Assert.IsType<MessageBoxScreen>(h.Top);
                Assert.Equal(1, GameHarness.Field<int>(select, "index"));
                Assert.Equal(backgrounds, h.Manager.GetScreens().Count(s => s is BackgroundScreen));

                // Accepting the box and 30 more frames leave a BackgroundScreen as the last screen
                // and no box.
                h.Press(Keys.Enter);
                h.Frames(30);
                Assert.IsType<BackgroundScreen>(h.Manager.GetScreens().Last());
                Assert.DoesNotContain(h.Manager.GetScreens(), s => s is MessageBoxScreen);
            }
        }

        /// <summary>
        /// Starts the game, waits out the title screen and presses Enter to open the main menu.
        /// </summary>
        static GameHarness StartAtMainMenu()
        {
            GameHarness h = new GameHarness();
            // OpenMainMenu waits 3.5 s of real frames, so each test spends that long on the title.
            h.OpenMainMenu();
            return h;
        }

        /// <summary>
        /// Opens the main menu and picks Play! to reach the player setup (Holder page 0).
        /// </summary>
        static GameHarness StartAtPlayerSetup()
        {
            GameHarness h = StartAtMainMenu();
            // Enter on Play!, the default selection, opens the player setup.
            h.Press(Keys.Enter);
            h.WaitFor<Holder>();
            return h;
        }

        /// <summary>
        /// From the player setup with one human, goes on and claims pad one with Enter, which
        /// leaves the Holder on the level choice.
        /// </summary>
        static void ClaimPads(GameHarness h)
        {
            // The first Enter leaves the setup for the pad claim; the second claims pad one from
            // the keyboard, which closes the claim and moves the Holder to page 1.
            h.Press(Keys.Enter);
            h.Press(Keys.Enter);
            Assert.Equal(1, h.WaitFor<Holder>().pageNumber);
        }




        /// <summary>
        /// The setup rows Blue, Red, Purple, Green: 0 Off, 1 Human, 2 Bot.
        /// </summary>
        static int[] Rows(Holder holder)
        {
            // Read in setup order, so arrays compare directly with the expected rows.
            return new[] { holder.row0, holder.row1, holder.row2, holder.row3 };
        }

        /// <summary>
        /// The walls and mirrors of a map, cell by cell.
        /// </summary>
        static string MapLayout(Cell[,] cells)
        {
            // Cast flattens the array in row-major order; # is a blocked cell, / an open
            // reflective one and . an open plain one.
            return string.Join("", cells.Cast<Cell>().Select(c => c.isAccessible ? (c.isReflective ? "/" : ".") : "#"));
        }
    }
}
