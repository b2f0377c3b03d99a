/*
 * Starts a player's respawn. playerDied sets that colour's warp flag, places an animated ghost at
 * the given spot, tags it with the player's ID through setParent, adds it to ghostList and zeroes
 * the colour's ghost timer. Update then grows that timer and turns the ghost into the warp
 * sequence. LoadRound reloads assets through LoadContent.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace FastFastLaserLaser3
{
    public partial class SpriteManager : DrawableGameComponent
    {
        public void LoadRound()
        {
            LoadContent();
        }
        public void playerDied(Vector2 restingPlace, int playerID)
        {
            // An ID outside 1 to 4 matches no case, so no ghost is made and no flag or timer
            // changes.
            switch (playerID)
            {
                case 1:
                    warpflag1 = true;
                    // Every case builds its ghost with the same arguments apart from the texture,
                    // and fills only its own colour's fields, so the four colours never share this
                    // state.
                    playerBlueGhost = new AutomatedSprite(playerBlueDead, restingPlace, new Point(128, 128), 0, new Point(0, 0), new Point(12, 1), Vector2.Zero, 100);
                    playerBlueGhost.setParent(playerID);
                    ghostList.Add(playerBlueGhost);
                    // new TimeSpan() is zero, so Update's ghost test counts from this death.
                    ghostLife1 = new TimeSpan();
                    break;

                case 2:
                    warpflag2 = true;
                    playerRedGhost = new AutomatedSprite(playerRedDead, restingPlace, new Point(128, 128), 0, new Point(0, 0), new Point(12, 1), Vector2.Zero, 100);
                    playerRedGhost.setParent(playerID);
                    ghostList.Add(playerRedGhost);
                    ghostLife2 = new TimeSpan();
                    break;

                case 3:
                    warpflag3 = true;
                    playerPurpleGhost = new AutomatedSprite(playerPurpleDead, restingPlace, new Point(128, 128), 0, new Point(0, 0), new Point(12, 1), Vector2.Zero, 100);
                    playerPurpleGhost.setParent(playerID);
                    ghostList.Add(playerPurpleGhost);
                    ghostLife3 = new TimeSpan();
                    break;
                case 4:
                    warpflag4 = true;
                    playerGreenGhost = new AutomatedSprite(playerGreenDead, restingPlace, new Point(128, 128), 0, new Point(0, 0), new Point(12, 1), Vector2.Zero, 100);
                    playerGreenGhost.setParent(playerID);
                    ghostList.Add(playerGreenGhost);
                    ghostLife4 = new TimeSpan();
                    break;

            }

        }
    }
}
