/*
 * One action a screen listens for: a set of pad buttons and keys, either pressed this frame
 * (newPressOnly) or simply held. Evaluate checks one player, or every player in turn when none is
 * given, and tells who pressed.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace FastFastLaserLaser3
{
    /// <summary>
    /// Buttons and keys that trigger the same action.
    /// </summary>
    public class InputAction
    {
        private readonly Buttons[] buttons;
        private readonly Keys[] keys;
        private readonly bool newPressOnly;

        public InputAction(Buttons[] buttons, Keys[] keys, bool newPressOnly)
        {
            this.buttons = buttons;
            this.keys = keys;
            this.newPressOnly = newPressOnly;
        }

        /// <summary>
        /// True when the action was triggered by controllingPlayer, or by any player when it is
        /// null; player then tells who triggered it.
        /// </summary>
        public bool Evaluate(InputState state, PlayerIndex? controllingPlayer, out PlayerIndex player)
        {
            if (controllingPlayer.HasValue)
            {
                player = controllingPlayer.Value;
                return EvaluateFor(state, (int)player);
            }

            for (int i = 0; i < InputState.MaxInputs; i++)
            {
                if (EvaluateFor(state, i))
                {
                    player = (PlayerIndex)i;
                    return true;
                }
            }

            player = PlayerIndex.One;
            return false;
        }

        /// <summary>
        /// Whether one player's pad or keyboard triggers the action.
        /// </summary>
        private bool EvaluateFor(InputState state, int i)
        {
            foreach (Buttons button in buttons)
            {
                if (state.CurrentGamePadStates[i].IsButtonDown(button) &&
                    (!newPressOnly || state.LastGamePadStates[i].IsButtonUp(button)))
                    return true;
            }

            foreach (Keys key in keys)
            {
                if (state.CurrentKeyboardStates[i].IsKeyDown(key) &&
                    (!newPressOnly || state.LastKeyboardStates[i].IsKeyUp(key)))
                    return true;
            }

            return false;
        }
    }
}
