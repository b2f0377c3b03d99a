/*
 * Event arguments carrying which gamepad player triggered an event, as menu entries' Selected
 * handlers receive it.
 */
using System;
using Microsoft.Xna.Framework;

namespace FastFastLaserLaser3
{
    class PlayerIndexEventArgs : EventArgs
    {
        PlayerIndex playerIndex;
        public PlayerIndexEventArgs(PlayerIndex playerIndex)
        {
            this.playerIndex = playerIndex;
        }
        public PlayerIndex PlayerIndex
        {
            get { return playerIndex; }
        }
    }
}
