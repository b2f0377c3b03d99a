/*
 * Resets the arena between rounds. PlayerRestart clears every colour's human and computer flags
 * and zeroes all four scores, then calls Restart. Restart empties every sprite, mirror, HUD, warp,
 * power-up and player list. It also puts the player count and every placement back to their
 * starting values.
 */
#region Using Statements

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

#endregion

namespace FastFastLaserLaser3
{
    public partial class SpriteManager : Microsoft.Xna.Framework.DrawableGameComponent
    {
        public void PlayerRestart()
        {
            BlueCom = false;
            BluePlayer = false;
            RedCom = false;
            RedPlayer = false;
            GreenCom = false;
            GreenPlayer = false;
            PurpleCom = false;
            PurplePlayer = false;

            player1Points = 0;
            player2Points = 0;
            player3Points = 0;
            player4Points = 0;

            // This call comes last, after the slot flags and scores are already cleared, and
            // empties the object lists.
            Restart();
        }

        /// <summary>
        /// Leaves the colour Com/Player flags and the four scores untouched. Calling it on its own
        /// therefore starts a fresh round with the same line-up and running totals.
        /// </summary>
        public void Restart()
        {

            PowerUpList.Clear();
            PowerUpGeneratorList.Clear();
            spriteList.Clear();
            wallList.Clear();
            laserList.Clear();
            ulMirrorList.Clear();
            urMirrorList.Clear();
            drMirrorList.Clear();
            dlMirrorList.Clear();
            playerList.Clear();
            comList.Clear();
            swordList.Clear();
            ghostList.Clear();
            totalMirrorList.Clear();
            removalList.Clear();
            LaserHudList.Clear();
            TotalHudList.Clear();
            LivesHudList.Clear();
            PlayerHudList.Clear();
            PowerUpsHudList.Clear();
            ShieldList.Clear();
            powerUpTimer -= powerUpTimer;
            WarpList.Clear();
            WarpLaserList.Clear();
            WarpInLaserList.Clear();
            WarpInList.Clear();
            godList.Clear();
            numberPlayers = 0;
            playerOnePlace = 4;
            playerTwoPlace = 4;
            playerThreePlace = 4;
            playerFourPlace = 4;
            HumanList.Clear();
            purgatory.Clear();
        }
    }
}
