/*
 * Runs the real FFLLGame frame by frame on a real GraphicsDevice (under Xvfb with null audio) and
 * presses keys and pad buttons the way the ScreenManager hands input to its topmost active screen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FastFastLaserLaser3.Tests
{
    /// <summary>
    /// One running game and the ScreenManager it made.
    /// </summary>
    public sealed class GameHarness : IDisposable
    {
        public readonly FFLLGame Game;
        public readonly ScreenManager Manager;

        public GameHarness()
        {
            Game = new FFLLGame();
            Game.RunOneFrame();
            Manager = Game.Components.OfType<ScreenManager>().Single();
        }

        /// <summary>
        /// Runs the game loop for that many frames.
        /// </summary>
        public void Frames(int count)
        {
            for (int i = 0; i < count; i++)
                Game.RunOneFrame();
        }

        /// <summary>
        /// Delivers queued SDL events (keys, pads) to MonoGame as Game.Run does every loop;
        /// RunOneFrame alone does not.
        /// </summary>
        public void PumpEvents()
        {
            object platform = typeof(Game).GetField("Platform", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Game);
            platform.GetType().GetMethod("SdlRunLoop", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(platform, null);
        }

        /// <summary>
        /// Runs the game loop for that long; the game's clock follows real time.
        /// </summary>
        public void Run(double seconds)
        {
            System.Diagnostics.Stopwatch watch = System.Diagnostics.Stopwatch.StartNew();
            while (watch.Elapsed.TotalSeconds < seconds)
                Game.RunOneFrame();
        }

        /// <summary>
        /// Runs frames until the screens hold one of type T, or fails after the limit.
        /// </summary>
        public T WaitFor<T>(int limit = 300) where T : GameScreen
        {
            for (int i = 0; i < limit; i++)
            {
                T screen = Manager.GetScreens().OfType<T>().FirstOrDefault(s => !s.IsExiting);
                if (screen != null)
                    return screen;
                Game.RunOneFrame();
            }
            throw new Xunit.Sdk.XunitException("no " + typeof(T).Name + " in " + Describe());
        }

        /// <summary>
        /// The screen that gets input: the topmost one that is transitioning on or active.
        /// </summary>
        public GameScreen Top
        {
            get
            {
                return Manager.GetScreens().Reverse().First(s =>
                    s.ScreenState == ScreenState.TransitionOn || s.ScreenState == ScreenState.Active);
            }
        }

        /// <summary>
        /// Presses keys and buttons for one frame on the screen that gets input, then lets two
        /// frames run.
        /// </summary>
        public void Press(Keys key, Buttons? button = null, PlayerIndex pad = PlayerIndex.One)
        {
            InputState input = new InputState();
            for (int i = 0; i < InputState.MaxInputs; i++)
                input.CurrentKeyboardStates[i] = new KeyboardState(key);
            if (button.HasValue)
                input.CurrentGamePadStates[(int)pad] = new GamePadState(
                    new GamePadThumbSticks(), new GamePadTriggers(), new GamePadButtons(button.Value), new GamePadDPad());
            Top.HandleInput(new GameTime(), input);
            Frames(2);
        }

        /// <summary>
        /// Waits out the title screen and presses Enter to open the main menu.
        /// </summary>
        internal MainMenuScreen OpenMainMenu()
        {
            Run(3.5);
            Press(Keys.Enter);
            return WaitFor<MainMenuScreen>();
        }

        /// <summary>
        /// Reads a field that no public member tells, looking through the base classes.
        /// </summary>
        public static T Field<T>(object target, string name)
        {
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (field != null)
                    return (T)field.GetValue(target);
            }
            throw new MissingFieldException(target.GetType().Name, name);
        }

        /// <summary>
        /// The texts of a menu's entries, top first.
        /// </summary>
        internal static string[] EntryTexts(MenuScreen menu)
        {
            return Field<List<MenuEntry>>(menu, "menuEntries").Select(e => e.Text).ToArray();
        }

        /// <summary>
        /// Puts the Xbox Live stand-in in or out of trial mode; callers put it back in a finally.
        /// </summary>
        public static void SetTrialMode(bool trialMode)
        {
            typeof(Guide).GetField("isTrialMode", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, trialMode);
        }

        public string Describe()
        {
            return string.Join(", ", Manager.GetScreens().Select(s => s.GetType().Name + ":" + s.ScreenState));
        }

        public void Dispose()
        {
            Game.Dispose();
        }
    }
}
