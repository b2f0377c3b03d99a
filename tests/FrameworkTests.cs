/*
 * The screen framework rules the game rests on: how an InputAction reads the players, how a
 * MenuScreen moves, chooses and cancels, how LoadingScreen.Load and GameScreen.ExitScreen replace
 * screens, and how the ScreenManager hands input to the topmost screen and hides covered ones.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace FastFastLaserLaser3.Tests
{
    public class FrameworkTests
    {
        [Fact]
        public void InputActionWithNewPressOnlyFiresOnlyWhenTheButtonWasUpLastFrameAndOtherwiseWhileHeld()
        {
            InputState held = new InputState();
            held.CurrentGamePadStates[0] = PadWith(Buttons.A);
            held.LastGamePadStates[0] = PadWith(Buttons.A);
            InputState pressed = new InputState();
            pressed.CurrentGamePadStates[0] = PadWith(Buttons.A);

            InputAction newPress = new InputAction(new Buttons[] { Buttons.A }, new Keys[0], true);
            InputAction whileHeld = new InputAction(new Buttons[] { Buttons.A }, new Keys[0], false);
            PlayerIndex player;

            Assert.True(newPress.Evaluate(pressed, PlayerIndex.One, out player));
            Assert.False(newPress.Evaluate(held, PlayerIndex.One, out player));
            Assert.True(whileHeld.Evaluate(held, PlayerIndex.One, out player));
        }

        [Fact]
        public void InputActionReadsEveryPlayerOrOnlyTheControllingOneAndTheKeyboardCountsForAnyPlayer()
        {
            InputAction select = new InputAction(new Buttons[] { Buttons.A }, new Keys[] { Keys.Enter }, true);
            InputState padTwo = new InputState();
            padTwo.CurrentGamePadStates[1] = PadWith(Buttons.A);
            PlayerIndex player;

            Assert.True(select.Evaluate(padTwo, null, out player));
            Assert.Equal(PlayerIndex.Two, player);
            Assert.False(select.Evaluate(padTwo, PlayerIndex.One, out player));

            // InputState.Update gives every player the same keyboard state.
            InputState keyboard = new InputState();
            for (int i = 0; i < InputState.MaxInputs; i++)
                keyboard.CurrentKeyboardStates[i] = new KeyboardState(Keys.Enter);

            Assert.True(select.Evaluate(keyboard, null, out player));
            Assert.Equal(PlayerIndex.One, player);
            Assert.True(select.Evaluate(keyboard, PlayerIndex.Four, out player));
            Assert.Equal(PlayerIndex.Four, player);
        }

        [Fact]
        public void MenuSelectionWrapsSurvivesAnEntryRemovedAtRunTimeAndSelectTellsWhoChose()
        {
            using (GameHarness h = new GameHarness())
            {
                MainMenuScreen menu = h.OpenMainMenu();
                bool trialMode = Guide.IsTrialMode;
                try
                {
                    // Cancel calls the main menu's OnCancel, which asks before exiting.
                    h.Press(Keys.Escape);
                    Assert.IsType<MessageBoxScreen>(h.Top);
                    h.Press(Keys.Escape);

                    // Up from Play! wraps to Exit; leaving trial mode then removes Unlock All
                    // Levels above it, and Exit stays selected.
                    h.Press(Keys.Up);
                    GameHarness.SetTrialMode(false);
                    h.Frames(1);
                    Assert.DoesNotContain(GameHarness.Field<List<MenuEntry>>(menu, "menuEntries"), e => e.Text == "Unlock All Levels");
                    h.Press(Keys.Enter);
                    Assert.IsType<MessageBoxScreen>(h.Top);
                    h.Press(Keys.Escape);

                    // Down from Exit wraps to Play!, which pad two chooses.
                    h.Press(Keys.Down);
                    h.Press(Keys.None, Buttons.A, PlayerIndex.Two);
                    Assert.Equal(PlayerIndex.Two, h.WaitFor<Holder>().ControllingPlayer);
                }
                finally
                {
                    GameHarness.SetTrialMode(trialMode);
                }
            }
        }

        [Fact]
        public void LoadingScreenExitsEveryScreenAtOnceOrAfterItsTransitionThenAddsItsScreensInOrderForThePlayer()
        {
            using (GameHarness h = new GameHarness())
            {
                GameScreen background = h.Manager.GetScreens().OfType<BackgroundScreen>().Single();
                GameScreen title = h.Manager.GetScreens().OfType<StartScreen>().Single();
                GameScreen[] next = { new BackgroundScreen(h.Game), new HTPScreen(h.Game) };

                LoadingScreen.Load(h.Manager, false, PlayerIndex.Three, next);

                // ExitScreen marks both at once; the title has no transition off and is gone at
                // once, the starfield fades for its 0.5 s. Asking again changes nothing.
                Assert.True(background.IsExiting);
                Assert.True(title.IsExiting);
                Assert.DoesNotContain(title, h.Manager.GetScreens());
                Assert.Contains(background, h.Manager.GetScreens());
                title.ExitScreen();
                background.ExitScreen();
                h.Game.ResetElapsedTime();
                h.Frames(1);
                Assert.Equal(ScreenState.TransitionOff, background.ScreenState);
                Assert.DoesNotContain(next[0], h.Manager.GetScreens());

                for (int i = 0; i < 300 && !h.Manager.GetScreens().Contains(next[0]); i++)
                    h.Frames(1);
                Assert.Equal(1, background.TransitionPosition);
                Assert.Equal(next, h.Manager.GetScreens());
                Assert.All(next, s => Assert.Equal(PlayerIndex.Three, s.ControllingPlayer));
            }
        }

        [Fact]
        public void OnlyTheTopmostActiveScreenGetsInputAndOnlyANonPopupHidesTheScreensBeneath()
        {
            using (GameHarness h = new GameHarness())
            {
                MainMenuScreen menu = h.OpenMainMenu();
                h.Press(Keys.Escape);
                Assert.IsType<MessageBoxScreen>(h.Top);
                InputProbe beneath = new InputProbe();
                InputProbe top = new InputProbe();
                h.Manager.AddScreen(beneath, null);
                h.Manager.AddScreen(top, null);
                h.Run(0.6);

                // Under the message box and the two popups the menu is still drawn.
                Assert.Equal(0, beneath.Calls);
                Assert.True(top.Calls > 0);
                Assert.Equal(ScreenState.Active, menu.ScreenState);

                // How to LASER is not a popup: the menu beneath goes hidden once it has faded.
                h.Manager.RemoveScreen(top);
                h.Manager.RemoveScreen(beneath);
                h.Press(Keys.Escape);
                h.Press(Keys.Down);
                h.Press(Keys.Enter);
                h.WaitFor<HTPScreen>();
                h.Run(0.6);
                Assert.Equal(ScreenState.Hidden, menu.ScreenState);
            }
        }



        /// <summary>
        /// A pad state with those buttons down.
        /// </summary>
        private static GamePadState PadWith(Buttons buttons)
        {
            return new GamePadState(new GamePadThumbSticks(), new GamePadTriggers(), new GamePadButtons(buttons), new GamePadDPad());
        }


        /// <summary>
        /// A popup that counts the frames it is handed the input.
        /// </summary>
        private sealed class InputProbe : GameScreen
        {
            public int Calls;

            public InputProbe()
            {
                IsPopup = true;
            }

            public override void HandleInput(GameTime gameTime, InputState input)
            {
                Calls++;
            }
        }
    }
}
