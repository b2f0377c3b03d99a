/*
 * A round and the rules it rests on: the countdown, firing, the sword and the bots in a
 * round reached through the menus; how lasers move, turn at mirrors, die on walls and come back
 * off a sword; the five maps; the HUD's texture keys; who scores when a round ends; and the slips
 * mended in the warp and power-up timers, the Up and Down arrows, the laser frames, a
 * one-texture player's laser and the power-up cell search. Rules are driven through a
 * SpriteManager set up the way GameOptionScreen and GameplayScreen set it up, stepped one
 * sixtieth of a second at a time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace FastFastLaserLaser3.Tests
{
    public class RoundTests
    {
        [Fact]
        public void RoundCountsDownFrozenThenPadOneFiresAtMostThreeLasersAndSwingsWhileBotsMove()
        {
            using (GameHarness h = new GameHarness())
            using (VirtualPad pad = new VirtualPad())
            {
                h.PumpEvents();
                SpriteManager round = StartRoundThroughMenus(h, 3);

                CountDownScreen countdown = h.WaitFor<CountDownScreen>();
                System.Diagnostics.Stopwatch watch = System.Diagnostics.Stopwatch.StartNew();
                Vector2 frozenBot = round.playerRed.position;
                h.Frames(3);
                Assert.Equal(frozenBot, round.playerRed.position);

                while (h.Manager.GetScreens().Contains(countdown) && watch.Elapsed.TotalSeconds < 10)
                    h.Frames(1);
                Assert.InRange(watch.Elapsed.TotalSeconds, 2.5, 10);

                // Three laser power-ups would raise Blue's stock like this; four presses of A
                // still put only three of Blue's lasers in flight.
                round.playerBlue.numLazers = 5;
                for (int i = 0; i < 4; i++)
                    PressPadButton(h, pad, Buttons.A);
                Assert.Equal(3, round.laserList.Count(laser => laser.playerIDa == 1));

                PressPadButton(h, pad, Buttons.X);
                Assert.True(round.playerBlue.getSword());

                h.Run(1);
                Assert.NotEqual(frozenBot, round.playerRed.position);

                // Badge, laser meter and lives for each colour; the colours left Off are grey.
                List<HudItem> hud = GameHarness.Field<List<HudItem>>(round, "TotalHudList");
                Assert.Equal(12, hud.Count);
                Assert.Equal(new[] { 3, 4 }, hud.Where(item => item.greyFlag).Select(item => item.playerIDa).Distinct().OrderBy(id => id));
            }
        }

        [Fact]
        public void LaserMovesAlongItsHeadingTurnsAtEachMirrorDiesOnAWallAndComesBackOffASword()
        {
            using (GameHarness h = new GameHarness())
            {
                SpriteManager round = BuildRound(h, 1, 3, false);
                Step(round, 1, true);

                // Map 1: floor at row 2 column 5, a wall right of it.
                Projectile laser = AddLaser(h, round, 1, "right", CellCentre(round, 2, 5));
                Vector2 start = laser.position;
                Step(round, 1, true);
                Assert.Equal(start + new Vector2(2, 0), laser.position);
                Step(round, 8, true);
                Assert.False(laser.getisAlive());

                var turns = new[]
                {
                    (round.urMirrorList, "right", "down"), (round.urMirrorList, "up", "left"),
                    (round.ulMirrorList, "left", "down"), (round.ulMirrorList, "up", "right"),
                    (round.drMirrorList, "right", "up"), (round.drMirrorList, "down", "left"),
                    (round.dlMirrorList, "left", "up"), (round.dlMirrorList, "down", "right"),
                };
                foreach (var (mirrors, heading, turned) in turns)
                {
                    round.laserList.Clear();
                    Point centre = mirrors[0].collisionRect.Center;
                    laser = AddLaser(h, round, 1, heading, new Vector2(centre.X, centre.Y));
                    Step(round, 1, true);
                    Vector2 turnedAt = laser.position;
                    Step(round, 1, true);
                    Vector2 moved = laser.position - turnedAt;
                    Assert.Equal((heading, turned), (heading, laser.move));
                    Assert.Equal(Heading(turned), new Vector2(Math.Sign(moved.X), Math.Sign(moved.Y)));
                }

                // Blue (Human, top left, facing down) swings; Red's laser coming up at Blue, which
                // would reach Blue in 17 updates, turns back off the sword and Blue stays in play.
                round.laserList.Clear();
                round.playerBlue.SwingSword();
                Step(round, 1, true);
                Rectangle blue = round.playerBlue.collisionRect;
                laser = AddLaser(h, round, 2, "up", new Vector2(blue.Center.X, blue.Bottom + 52));
                Step(round, 20, true);
                Assert.Equal("down", laser.move);
                Assert.Contains(round.playerBlue, round.playerList);

                // A laser plays the two frames of its sheet, half a second each, and a
                // player made with one laser texture fires with it whichever way it faces.
                round.laserList.Clear();
                laser = AddLaser(h, round, 1, "right", CellCentre(round, 2, 8));
                Step(round, 32, true);
                Assert.True(laser.getisAlive());
                Assert.Equal(new Point(1, 0), laser.currentFrame);
                UserControlledSprite plain = new UserControlledSprite(laser.Textureup, Vector2.Zero, Vector2.One, 1, laser.Textureup);
                plain.dirCheck = "down";
                plain.FireLaser();
                Assert.Same(laser.Textureup, plain.getLaser().Texturedown);
            }
        }

        [Fact]
        public void EachOfTheFiveMapsIsAFullConnectedGridWithAllFourMirrorsAndOpenStartCorners()
        {
            using (GameHarness h = new GameHarness())
            {
                for (int map = 1; map <= 5; map++)
                {
                    Grid grid = new Grid(map, h.Game.Content, 1);
                    grid.makeGrid();
                    Cell[,] cells = grid.getCells();

                    Assert.Equal(12, cells.GetLength(0));
                    Assert.Equal(24, cells.GetLength(1));
                    for (int row = 0; row < 12; row++)
                    {
                        for (int column = 0; column < 24; column++)
                        {
                            Cell cell = cells[row, column];
                            Assert.Equal((row, column), (cell.row, cell.column));
                            Assert.Equal(new Vector2(192 + 64 * column, 204 + 64 * row), cell.getLocation());
                            Assert.NotNull(cell.getSprite().textureImage);
                        }
                    }

                    List<Cell> all = cells.Cast<Cell>().ToList();
                    Assert.Equal(new[] { "dl", "dr", "ul", "ur" },
                                 all.Where(cell => cell.reflectDir != null).Select(cell => cell.reflectDir).Distinct().OrderBy(dir => dir));
                    Assert.Contains(all, cell => !cell.isAccessible);
                    Assert.True(cells[0, 0].isAccessible && cells[0, 23].isAccessible && cells[11, 0].isAccessible && cells[11, 23].isAccessible,
                                "map " + map + ": a player starts in a closed corner");
                    Assert.Equal(all.Count(cell => cell.isAccessible), CountReachable(cells));
                }
            }
        }

        [Fact]
        public void EveryHudTextureKeyPlainAndGreyIsInSpriteManagersTable()
        {
            using (GameHarness h = new GameHarness())
            {
                SpriteManager round = BuildRound(h, 1, 1, true);
                Dictionary<string, Texture2D> table = GameHarness.Field<Dictionary<string, Texture2D>>(round, "hudTextures");

                // Descriptor 0 is a player's badge, which stays at phase 0; 1 the laser meter and
                // 2 the lives, each phase 0 to 3.
                for (int player = 1; player <= 4; player++)
                {
                    for (int descriptor = 0; descriptor <= 2; descriptor++)
                    {
                        for (int phase = 0; phase <= (descriptor == 0 ? 0 : 3); phase++)
                        {
                            HudItem item = new HudItem(Vector2.Zero, player, descriptor, phase);
                            string plain = item.textureString;
                            item.greying();
                            Assert.True(table.ContainsKey(plain), plain);
                            Assert.True(table.ContainsKey(item.textureString), item.textureString);
                            Assert.NotEqual(plain, item.textureString);
                        }
                    }
                }

                // Red's only life goes: its HUD turns grey and is drawn from the table.
                round.playerRed.toggleisAlive();
                Step(round, 2, true);
                List<HudItem> redHud = GameHarness.Field<List<HudItem>>(round, "TotalHudList").Where(item => item.playerIDa == 2).ToList();
                Assert.Equal(3, redHud.Count);
                Assert.All(redHud, item => Assert.StartsWith("grey", item.textureString));
            }
        }

        [Fact]
        public void SoleSurvivorOfAOneLifeRoundGetsThreePointsAndFirstPlaceAndTheWinScreen()
        {
            using (GameHarness h = new GameHarness())
            {
                SpriteManager round = StartRoundThroughMenus(h, 1);
                GameplayScreen gameplay = h.WaitFor<GameplayScreen>();
                h.WaitFor<CountDownScreen>();

                // Red (Bot) is hit while the countdown runs; once play begins its ghost and warp
                // leave and Blue is the only one left.
                round.playerRed.toggleisAlive();
                h.WaitFor<WinScreen>();

                Assert.Equal((3, 1), (round.player1Points, round.playerOnePlace));
                Assert.Equal((2, 2), (round.player2Points, round.playerTwoPlace));
                Assert.True(gameplay.IsExiting);
            }
        }

        [Fact]
        public void WarpBeamWaitsASecondAfterEveryDeathANewRoundRestartsThePowerUpClockAndPowerUpsComeOnOpenCells()
        {
            using (GameHarness h = new GameHarness())
            {
                // The warp timer is reset when the warp image goes, so the beam stays a
                // second before the player warps in, at the first death and at the second.
                SpriteManager round = BuildRound(h, 1, 3, false);
                Step(round, 1, true);
                for (int death = 1; death <= 2; death++)
                {
                    round.playerBlue.toggleisAlive();
                    Step(round, 1, true);
                    Assert.Contains(round.playerBlue, round.purgatory);
                    int warpGone = -1;
                    int warpIn = -1;
                    bool warped = false;
                    for (int update = 0; update < 600 && !round.playerList.Contains(round.playerBlue); update++)
                    {
                        Step(round, 1, update % 6 == 5);
                        warped |= round.WarpList.Count > 0;
                        if (warped && warpGone < 0 && round.WarpList.Count == 0)
                            warpGone = update;
                        if (warpIn < 0 && round.WarpInLaserList.Count > 0)
                            warpIn = update;
                    }
                    Assert.True(round.playerList.Contains(round.playerBlue), "Blue did not warp back in after death " + death);
                    Assert.True(warpIn - warpGone >= 55, "death " + death + ": beam stayed " + (warpIn - warpGone) + " sixtieths of a second");
                    Step(round, 150, false);
                }

                // A new round starts the power-up clock again, so 15.5 s into one round
                // and 2 s into the next no power-up has come (one comes every 16 s).
                round = BuildRound(h, 1, 3, false);
                round.fastPowerUpOn = round.LaserPowerUpOn = round.shieldPowerUpOn = true;
                Step(round, 930, false);
                Assert.Empty(GameHarness.Field<List<PowerUp>>(round, "PowerUpList"));
                round.Restart();
                round.Initialize();
                round.LoadRound();
                Step(round, 120, false);
                Assert.Empty(GameHarness.Field<List<PowerUp>>(round, "PowerUpList"));

                // The cell drawn for the next power-up, the last, is taken, so the
                // search goes on from the first cells to the only one still open.
                List<Sprite> cells = GameHarness.Field<List<Sprite>>(round, "PowerUpGeneratorList");
                cells.ForEach(cell => cell.isOpenForPowerUp = cell == cells[5]);
                typeof(SpriteManager).GetField("randomNum", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(round, new HighestDraw());
                Step(round, 900, false);
                Assert.Equal(cells[5].position - new Vector2(15, 30), GameHarness.Field<List<PowerUp>>(round, "PowerUpList").Single().position);
            }
        }

        [Fact]
        public void UpArrowMovesThePlayerUpAndDownArrowMovesItDown()
        {
            using (GameHarness h = new GameHarness())
            {
                SpriteManager round = BuildRound(h, 1, 3, false);
                Step(round, 1, false);

                float y = round.playerBlue.position.Y;
                Key(h, Keys.Down, true);
                Step(round, 3, false);
                Key(h, Keys.Down, false);
                Assert.True(round.playerBlue.position.Y > y, "Down moved Blue from " + y + " to " + round.playerBlue.position.Y);

                y = round.playerBlue.position.Y;
                Key(h, Keys.Up, true);
                Step(round, 3, false);
                Key(h, Keys.Up, false);
                Assert.True(round.playerBlue.position.Y < y, "Up moved Blue from " + y + " to " + round.playerBlue.position.Y);
            }
        }

        #region Helpers

        /// <summary>
        /// Reaches a round with Blue (Human, on pad one) against Red (Bot) on Map 1, as a player
        /// does from the title: the main menu the title screen opens, Play!, the setup with Purple
        /// and Green turned Off, pad one claiming Blue, the level, and the game options with the
        /// given lives. Returns the round's SpriteManager.
        /// </summary>
        static SpriteManager StartRoundThroughMenus(GameHarness h, int lives)
        {
            // What the title screen does on Enter after its three seconds.
            StartScreen title = h.Manager.GetScreens().OfType<StartScreen>().Single();
            h.Manager.AddScreen(new MainMenuScreen(h.Game, GameHarness.Field<SpriteManager>(title, "spriteManager"), true), null);
            title.ExitScreen();

            // Play!; the setup starts at Blue Human and three Bots: Purple and Green go Off.
            Tap(h, Keys.Enter);
            Holder holder = (Holder)h.Top;
            Tap(h, Keys.Down, Keys.Down, Keys.Right, Keys.Down, Keys.Right, Keys.Enter);

            // Pad one (the keyboard acts as pad one) claims Blue; back at the level choice.
            Tap(h, Keys.Enter);
            for (int i = 0; i < 20 && h.Top != holder; i++)
                h.Frames(1);

            // Map 1, the only one in trial mode.
            Tap(h, Keys.Enter);
            GameOptionScreen options = (GameOptionScreen)h.Top;
            // Enter on Lives steps it 3, 1, 2, 3; then down to Start Game.
            Tap(h, Enumerable.Repeat(Keys.Enter, lives % 3).Concat(Enumerable.Repeat(Keys.Down, 5)).Append(Keys.Enter).ToArray());
            Assert.True(options.IsExiting);
            return GameHarness.Field<SpriteManager>(h.WaitFor<GameplayScreen>(), "spriteManager");
        }

        /// <summary>
        /// Sets up a round on a SpriteManager as GameOptionScreen and GameplayScreen do, without
        /// screens: Blue Human and, when asked, Red Bot, on the map, with the lives.
        /// </summary>
        static SpriteManager BuildRound(GameHarness h, int map, int lives, bool redBot)
        {
            SpriteManager title = GameHarness.Field<SpriteManager>(h.Manager.GetScreens().OfType<StartScreen>().Single(), "spriteManager");
            SpriteManager round = new SpriteManager(h.Game, title.graphics, title.SpriteScale, title.scaler);
            round.PlayerRestart();
            round.BluePlayer = true;
            round.RedCom = redBot;
            round.playerLives = lives - 1;
            Grid grid = new Grid(map, h.Game.Content, 1);
            grid.makeGrid();
            round.cells = grid.getCells();
            round.Restart();
            round.Initialize();
            round.LoadRound();
            return round;
        }

        /// <summary>
        /// Runs the round's Update, and Draw when asked, for that many sixtieths of a second.
        /// </summary>
        static void Step(SpriteManager round, int updates, bool draw)
        {
            for (int i = 0; i < updates; i++)
            {
                stepped += TimeSpan.FromTicks(TimeSpan.TicksPerSecond / 60);
                GameTime time = new GameTime(stepped, TimeSpan.FromTicks(TimeSpan.TicksPerSecond / 60));
                round.Update(time);
                if (draw)
                    round.Draw(time);
            }
        }

        /// <summary>
        /// The game time Step has reached.
        /// </summary>
        static TimeSpan stepped = TimeSpan.Zero;

        /// <summary>
        /// Adds a laser of that player centred on the point, made as UserControlledSprite.FireLaser
        /// makes Blue's.
        /// </summary>
        static Projectile AddLaser(GameHarness h, SpriteManager round, int player, string heading, Vector2 centre)
        {
            Func<string, Texture2D> load = name => h.Game.Content.Load<Texture2D>(name);
            Projectile laser = new Projectile(load("blueLaserUp"), load("blueLaserDown"), load("blueLaserLeft"), load("blueLaserRight"),
                                              centre - new Vector2(20, 20), Vector2.One, player, heading, new Vector2(4, 4));
            round.laserList.Add(laser);
            return laser;
        }

        /// <summary>
        /// The middle of a cell of the round's map.
        /// </summary>
        static Vector2 CellCentre(SpriteManager round, int row, int column)
        {
            return round.cells[row, column].getLocation() + new Vector2(32, 32);
        }

        /// <summary>
        /// The unit step of a heading, y growing downwards.
        /// </summary>
        static Vector2 Heading(string move)
        {
            switch (move)
            {
                case "up": return new Vector2(0, -1);
                case "down": return new Vector2(0, 1);
                case "left": return new Vector2(-1, 0);
                default: return new Vector2(1, 0);
            }
        }

        /// <summary>
        /// How many open cells can be walked to from the top left one.
        /// </summary>
        static int CountReachable(Cell[,] cells)
        {
            bool[,] seen = new bool[cells.GetLength(0), cells.GetLength(1)];
            Stack<Point> open = new Stack<Point>(new[] { Point.Zero });
            int count = 0;
            while (open.Count > 0)
            {
                Point p = open.Pop();
                if (p.X < 0 || p.Y < 0 || p.X >= cells.GetLength(0) || p.Y >= cells.GetLength(1) || seen[p.X, p.Y] || !cells[p.X, p.Y].isAccessible)
                    continue;
                seen[p.X, p.Y] = true;
                count++;
                foreach (Point step in new[] { new Point(1, 0), new Point(-1, 0), new Point(0, 1), new Point(0, -1) })
                    open.Push(p + step);
            }
            return count;
        }

        /// <summary>
        /// Hands new presses of the keys, one after another, to the screen that gets input, then
        /// lets two frames run.
        /// </summary>
        static void Tap(GameHarness h, params Keys[] keys)
        {
            foreach (Keys key in keys)
            {
                InputState input = new InputState();
                for (int i = 0; i < InputState.MaxInputs; i++)
                    input.CurrentKeyboardStates[i] = new KeyboardState(key);
                h.Top.HandleInput(new GameTime(), input);
            }
            h.Frames(2);
        }

        /// <summary>
        /// Presses a pad button for one update of the game and lets it go for the next.
        /// </summary>
        static void PressPadButton(GameHarness h, VirtualPad pad, Buttons button)
        {
            pad.Button(button, true);
            OneUpdate(h);
            pad.Button(button, false);
            OneUpdate(h);
        }

        /// <summary>
        /// Delivers the SDL events, then runs one frame with a single update, as after
        /// ResetElapsedTime.
        /// </summary>
        static void OneUpdate(GameHarness h)
        {
            h.PumpEvents();
            h.Game.ResetElapsedTime();
            h.Frames(1);
        }

        /// <summary>
        /// Draws the highest number every time.
        /// </summary>
        class HighestDraw : Random
        {
            public override int Next(int minValue, int maxValue)
            {
                return maxValue - 1;
            }
        }

        /// <summary>
        /// SDL's keyboard event, as SDL_PushEvent takes it.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 56)]
        struct SdlKeyboardEvent
        {
            [FieldOffset(0)] public uint Type;
            [FieldOffset(12)] public byte State;
            [FieldOffset(16)] public int Scancode;
            [FieldOffset(20)] public int Keycode;
        }

        [DllImport("libSDL2-2.0.so.0")]
        static extern int SDL_PushEvent(ref SdlKeyboardEvent e);

        /// <summary>
        /// Presses or releases an arrow key through SDL's event queue, so that Keyboard.GetState
        /// shows it.
        /// </summary>
        static void Key(GameHarness h, Keys key, bool down)
        {
            int scancode = key == Keys.Up ? 82 : key == Keys.Down ? 81 : key == Keys.Left ? 80 : 79;
            SdlKeyboardEvent e = new SdlKeyboardEvent
            {
                Type = down ? 0x300u : 0x301u,
                State = (byte)(down ? 1 : 0),
                Scancode = scancode,
                Keycode = scancode | (1 << 30),
            };
            Assert.Equal(1, SDL_PushEvent(ref e));
            h.PumpEvents();
            Assert.Equal(down, Keyboard.GetState().IsKeyDown(key));
        }


        #endregion
    }
}
