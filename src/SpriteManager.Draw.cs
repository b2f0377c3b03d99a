/*
 * Draws one frame of the match and settles its outcomes in the same pass. Every living sprite goes
 * into a single batch sorted by layer depth, and dead lasers, players, swords, computer sprites,
 * ghosts, warps, power-ups and shields leave their lists. Dead lasers give ammunition back to
 * their owners. Dead players lose a life and either wait in purgatory or are eliminated and scored
 * by finishing place, and any death may drop a random enabled power-up. One shared removalList
 * gathers the dead of one kind at a time and is emptied before the next kind.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace FastFastLaserLaser3
{
    public partial class SpriteManager : DrawableGameComponent
    {
        public override void Draw(GameTime gameTime)
        {
            // Markers for the last sprite of each kind found dead; clearing them first keeps a
            // sprite from an earlier frame from being acted on again, so the Remove calls further
            // down only act on one found dead this frame.
            dummy3 = null;
            lastSheathedSword = null;
            deadCom = null;
            deadGhost = null;
            lastDeadSprite = null;
            // FrontToBack sorts the whole batch by layer depth when End is called, so stacking
            // follows depth rather than the order of the calls below; SpriteScale transforms every
            // sprite in the batch.
            spriteBatch.Begin(SpriteSortMode.FrontToBack,BlendState.AlphaBlend,null,null,null,null,SpriteScale);
            // Background sprites, walls and mirrors are drawn every frame and never removed here.
            for (int i = 0; i < spriteList.Count; i++)
                spriteList[i].Draw(gameTime,spriteBatch,0.0f);

            for (int i = 0; i < wallList.Count; i++)
                wallList[i].Draw(gameTime, spriteBatch,0.0f);

            for (int i = 0; i < totalMirrorList.Count; i++)
                totalMirrorList[i].Draw(gameTime, spriteBatch,0.0f);

            
            foreach (AutomatedSprite laser in laserList)
            {
                // A dead laser is not drawn: its owner's laser HUD item steps up one phase,
                // stopping at 3, and the laser is queued so that laserList is not changed while it
                // is being enumerated.
                if (laser.getisAlive())
                    laser.Draw(gameTime, spriteBatch,1.0f);

                else
                {
                    foreach(HudItem lazeritem in LaserHudList)
                    {
                        if(lazeritem.playerIDa == laser.playerIDa)
                        {
                            if (lazeritem.phase != 3)
                                lazeritem.phase++;
                        }
                    }
                    // lastDeadSprite is overwritten later by dead power-ups and shields, so after
                    // Draw it holds the last of those found.
                    lastDeadSprite = laser;
                    removalList.Add(laser);

                }
            }
            // Each removed laser gives one laser back to its owner, whether playing or waiting in
            // purgatory, up to 3: an owner holding 2 with two lasers gone ends at 3, the second
            // refund being blocked.
            foreach (UserControlledSprite player in playerList)
            {
                foreach (Sprite s in removalList)
                {
                    if (s.playerIDa == player.playerID && player.numLazers < 3)
                        player.numLazers++;
                }
            }
            foreach (UserControlledSprite player in purgatory)
            {
                foreach (Sprite s in removalList)
                {
                    if (s.playerIDa == player.playerID && player.numLazers < 3)
                        player.numLazers++;
                }
            }
            // removalList is shared by every kind below and each foreach casts its items to one
            // type, so it must be emptied before the next kind is queued.
            foreach (AutomatedSprite deadLaser in removalList)
                laserList.Remove(deadLaser);
            removalList.Clear();

            foreach (UserControlledSprite player in playerList)
            {
                if (player.getisAlive())
                {
                    player.Draw(gameTime, spriteBatch,.8f);
                }
                else
                {
                    // A dead player loses a life, is queued for removal and reported through
                    // playerDied; powerUpPosition is the death position moved 15 in both x and y.
                    player.lives--;
                    Vector2 powerUpPosition = player.position + new Vector2(15.0f);
                    removalList.Add(player);
                    playerDied(player.position, player.playerID);
                    // Lives below zero eliminate the player: the lives HUD goes to phase 3, all of
                    // the player's HUD items are greyed, and the finishing place is scored.
                    if (player.lives < 0)
                    {
                        foreach (HudItem living in LivesHudList)
                        {
                            if (living.playerIDa == player.playerID)
                            {
                                living.phase = 3;
                            }
                        }
                        foreach (HudItem hudItem in TotalHudList)
                        {
                            if (hudItem.playerIDa == player.playerID)
                            {
                                hudItem.greyFlag = true;
                                hudItem.greying();
                            }
                        }
                        // The number of players out of the match, this one included. playerList
                        // still holds this player, hence the minus one, and also anyone queued
                        // earlier in this same frame, who is therefore not counted; purgatory
                        // holds those waiting to respawn.
                        int points = numberPlayers - (playerList.Count-1) - purgatory.Count;
                        switch (numberPlayers)
                        {
                            // With four players and nobody respawning, the first out gets 4 - 3 -
                            // 0 = 1, which matches no case and scores nothing; the second gets 2,
                            // one point and third place; the third gets 3, two points and second
                            // place.
                            case 4:
                                switch (points)
                                {
                                    case 2:
                                        switch (player.playerID)
                                        {
                                            case 1:
                                                player1Points++;
                                                playerOnePlace = 3;
                                                break;
                                            case 2:
                                                player2Points++;
                                                playerTwoPlace = 3;
                                                break;
                                            case 3:
                                                player3Points++;
                                                playerThreePlace = 3;
                                                break;
                                            case 4:
                                                player4Points++;
                                                playerFourPlace = 3;
                                                break;
                                        }
                                        break;
                                    case 3:
                                        switch (player.playerID)
                                        {
                                            case 1:
                                                player1Points += 2;
                                                playerOnePlace = 2;
                                                break;
                                            case 2:
                                                player2Points += 2;
                                                playerTwoPlace = 2;
                                                break;
                                            case 3:
                                                player3Points += 2;
                                                playerThreePlace = 2;
                                                break;
                                            case 4:
                                                player4Points += 2;
                                                playerFourPlace = 2;
                                                break;
                                        }
                                        break;
                                    case 4:
                                        switch (player.playerID)
                                        {
                                            case 1:
                                                player1Points += 2;
                                                playerOnePlace = 2;
                                                break;
                                            case 2:
                                                player2Points += 2;
                                                playerTwoPlace = 2;
                                                break;
                                            case 3:
                                                player3Points += 2;
                                                playerThreePlace = 2;
                                                break;
                                            case 4:
                                                player4Points += 2;
                                                playerFourPlace = 2;
                                                break;
                                        }
                                        break;
                                }
                                break;

                            // With three players the first out gets 3 - 2 - 0 = 1, one point and
                            // third place; the second out gets 2, two points and second place.
                            case 3:
                                switch (points)
                                {
                                    case 1:
                                        switch (player.playerID)
                                        {
                                            case 1:
                                                player1Points++;
                                                playerOnePlace = 3;
                                                break;
                                            case 2:
                                                player2Points++;
                                                playerTwoPlace = 3;
                                                break;
                                            case 3:
                                                player3Points++;
                                                playerThreePlace = 3;
                                                break;
                                            case 4:
                                                player4Points++;
                                                playerFourPlace = 3;
                                                break;
                                        }
                                        break;
                                    case 2:
                                        switch (player.playerID)
                                        {
                                            case 1:
                                                player1Points += 2;
                                                playerOnePlace = 2;
                                                break;
                                            case 2:
                                                player2Points += 2;
                                                playerTwoPlace = 2;
                                                break;
                                            case 3:
                                                player3Points += 2;
                                                playerThreePlace = 2;
                                                break;
                                            case 4:
                                                player4Points += 2;
                                                playerFourPlace = 2;
                                                break;
                                        }
                                        break;
                                }
                                break;
                            // With two players the one eliminated gets 2 - 1 - 0 = 1, two points
                            // and second place.
                            case 2:
                                switch (points)
                                {
                                    case 1:
                                        switch (player.playerID)
                                        {
                                            case 1:
                                                player1Points += 2;
                                                playerOnePlace = 2;
                                                break;
                                            case 2:
                                                player2Points += 2;
                                                playerTwoPlace = 2;
                                                break;
                                            case 3:
                                                player3Points += 2;
                                                playerThreePlace = 2;
                                                break;
                                            case 4:
                                                player4Points += 2;
                                                playerFourPlace = 2;
                                                break;
                                        }
                                        break;
                                }
                                break;
                        }
                        // Only an eliminated human leaves HumanList; a player with lives left
                        // stays in it.
                        if (player.isHuman)
                            HumanList.Remove(player);
                    }
                    else
                    {
                        // A player with lives left is revived at once, but is still moved from
                        // playerList to purgatory below.
                        player.rebirth();
                        player.isAlive = true;
                        int numLaser = 0;
                        foreach (Projectile laser in laserList)
                        {
                            if (laser.playerIDa == player.playerID)
                                numLaser++;
                        }
                        // Lasers still in flight count against the new stock: with
                        // laserPowerUpIndicator 2 and one of this player's lasers in laserList,
                        // numLazers becomes 1 + 2 - 1 = 2.
                        player.numLazers = 1 + player.laserPowerUpIndicator - numLaser;
                        foreach (HudItem hudItem in LaserHudList)
                        {
                            if (hudItem.playerIDa == player.playerID)
                            {
                                // The HUD phase uses the same sum but is held at 0 or above.
                                hudItem.phase = 1 + player.laserPowerUpIndicator - numLaser;
                                if (hudItem.phase < 0)
                                    hudItem.phase = 0;
                            }
                        }
                        foreach (HudItem hudItem in LivesHudList)
                        {
                            if (hudItem.playerIDa == player.playerID)
                            {
                                // The lives HUD steps down one phase per life lost, stopping at 0.
                                if (hudItem.phase != 0)
                                    hudItem.phase--;
                            }
                        }
                    }
                    // Any death, whether or not it eliminates the player, drops a power-up while
                    // at least one kind is enabled.
                    if (fastPowerUpOn || LaserPowerUpOn || shieldPowerUpOn)
                    {
                        // Next(0, 3) gives 0, 1 or 2, standing for fast, laser and shield.
                        int powerUpSelect = randomNum.Next(0, 3);
                        Texture2D powertexture2 = null;
                        while (powerUpSelect == 3)
                        {
                            powerUpSelect = randomNum.Next(0, 3);
                        }
                        // A roll for a disabled kind falls back to an enabled one and
                        // powerUpSelect is rewritten to match, so powerupType always names the
                        // chosen texture: with only shields enabled, a roll of 1 finds laser and
                        // fast off and becomes 2.
                        switch (powerUpSelect)
                        {
                            case 0:
                                if (fastPowerUpOn)
                                {
                                    powertexture2 = fastPowerUp;
                                }
                                else
                                {
                                    if (shieldPowerUpOn)
                                    {
                                        powertexture2 = shieldPowerUp;
                                        powerUpSelect = 2;
                                    }
                                    else
                                    {
                                        powertexture2 = laserPowerUp;
                                        powerUpSelect = 1;
                                    }
                                }
                                break;
                            case 1:
                                if (LaserPowerUpOn)
                                {
                                    powertexture2 = laserPowerUp;
                                }
                                else
                                {
                                    if (fastPowerUpOn)
                                    {
                                        powertexture2 = fastPowerUp;
                                        powerUpSelect = 0;
                                    }
                                    else
                                    {
                                        powertexture2 = shieldPowerUp;
                                        powerUpSelect = 2;
                                    }
                                }
                                break;
                            case 2:
                                if (shieldPowerUpOn)
                                {
                                    powertexture2 = shieldPowerUp;
                                }
                                else
                                {
                                    if (LaserPowerUpOn)
                                    {
                                        powertexture2 = laserPowerUp;
                                        powerUpSelect = 1;
                                    }
                                    else
                                    {
                                        powertexture2 = fastPowerUp;
                                        powerUpSelect = 0;
                                    }
                                }
                                break;
                        }
                        // The new power-up is drawn from PowerUpList later in this same pass.
                        PowerUp PU = new PowerUp(powertexture2, powerUpPosition, new Point(90, 90));
                        PU.powerupType = powerUpSelect;
                        PowerUpList.Add(PU);
                    }
                }
            }
            // Dead players leave playerList only now, after it has been enumerated; those with
            // lives left wait in purgatory, while eliminated ones are kept in neither list.
            foreach (UserControlledSprite deadPlayer in removalList)
            {
                playerList.Remove(deadPlayer);
                if (deadPlayer.lives >= 0)
                    purgatory.Add(deadPlayer);
            }
            removalList.Clear();
            // A sword is drawn only while its owner is in playerList and getSword is true;
            // safeGuard marks that the owner was found, so a sword whose owner died or waits in
            // purgatory is removed as well as a sheathed one.
            foreach (Sprite sword in swordList)
            {
                int safeGuard = 0;
                foreach (UserControlledSprite player in playerList)
                {
                    if (sword.playerIDa == player.playerID)
                    {
                        safeGuard = 1;
                        if (player.getSword())
                            sword.Draw(gameTime, spriteBatch,1.0f);
                        else
                        {
                            lastSheathedSword = sword;
                            removalList.Add(sword);
                        }
                    }
                }
                if (safeGuard == 0)
                    removalList.Add(sword);
            }
            foreach (Sprite sword in removalList)
            {
                swordList.Remove(sword);
            }
            removalList.Clear();

            // A dead computer sprite greys its HUD items; deadCom keeps only the last dead one
            // found, and that one is removed after the loop.
            foreach (AutomatedSprite comSprite in comList)
            {
                if (comSprite.getisAlive())
                    comSprite.Draw(gameTime, spriteBatch, 1.0f);
                else
                {
                    foreach (HudItem hudItem in TotalHudList)
                    {
                        if (hudItem.playerIDa == comSprite.playerIDa)
                        {
                            hudItem.greyFlag = true;
                        }
                    }
                    deadCom = comSprite;
                }
            }
            comList.Remove(deadCom);

            // As with computer sprites, only the last dead ghost found in the loop is removed.
            foreach (AutomatedSprite ghosticles in ghostList)
            {
                if (ghosticles.getisAlive())
                    ghosticles.Draw(gameTime, spriteBatch, 1.0f);
                else
                    deadGhost = ghosticles;
            }
            ghostList.Remove(deadGhost);

            // Each player HUD item is rebuilt and its texture is looked up by textureString every
            // frame; a lookup that throws writes the key to the console and rethrows, ending Draw.
            foreach (HudItem hudItem in PlayerHudList)
            {
                hudItem.reconstruct();
                try
                {
                    hudItem.textureImage = hudTextures[hudItem.textureString];
                }
                catch (Exception e)
                {
                    Console.Write(hudItem.textureString);
                    throw;
                }
                if(hudItem.greyFlag)
                    hudItem.Draw(gameTime, spriteBatch, 0.0f, 0, Color.DimGray);
                else
                    hudItem.Draw(gameTime, spriteBatch);

            }
            // Items with descriptor 0 are skipped. Here a failed lookup is only written to the
            // console, and the item is still drawn with whatever textureImage it already had;
            // greyed items use DimGray and 0.5 instead of 1.
            foreach (HudItem hudItem in TotalHudList)
            {
                if (hudItem.descriptor != 0)
                {
                    hudItem.reconstruct();
                    try
                    {
                        hudItem.textureImage = hudTextures[hudItem.textureString];
                    }
                    catch (Exception e)
                    {
                        Console.Write(hudItem.textureString);
                    }
                    if (hudItem.greyFlag)
                        hudItem.Draw(gameTime, spriteBatch, 0.5f, 0,Color.DimGray);
                    else
                        hudItem.Draw(gameTime, spriteBatch, 1.0f);
                }
            }

            removalList.Clear();

            // Each of the four warp lists draws its living effects and drops the dead ones through
            // removalList in the same way.
            foreach (AutomatedSprite warp in WarpList)
            {
                if (warp.getisAlive())
                    warp.Draw(gameTime, spriteBatch, 1.0f);
                else
                    removalList.Add(warp);
            }
            foreach (AutomatedSprite warp in removalList)
            {
                WarpList.Remove(warp);
            }
            removalList.Clear();

            foreach (AutomatedSprite warp in WarpLaserList)
            {
                if (warp.getisAlive())
                    warp.Draw(gameTime, spriteBatch, 1.0f);
                else
                    removalList.Add(warp);
            }
            foreach (AutomatedSprite warp in removalList)
            {
                WarpLaserList.Remove(warp);
            }
            removalList.Clear();

            foreach (AutomatedSprite warp in WarpInList)
            {
                if (warp.getisAlive())
                    warp.Draw(gameTime, spriteBatch, 1.0f);
                else
                    removalList.Add(warp);
            }
            foreach (AutomatedSprite warp in removalList)
            {
                WarpInList.Remove(warp);
            }
            removalList.Clear();

            foreach (AutomatedSprite warp in WarpInLaserList)
            {
                if (warp.getisAlive())
                    warp.Draw(gameTime, spriteBatch, 1.0f);
                else
                    removalList.Add(warp);
            }
            foreach (AutomatedSprite warp in removalList)
            {
                WarpInLaserList.Remove(warp);
            }
            removalList.Clear();

            // Power-ups test their isAlive field directly; dead ones are removed after the loop.
            foreach (PowerUp PU in PowerUpList)
            {
                if (PU.isAlive)
                {
                    PU.Draw(gameTime, spriteBatch,1.0f);
                }
                else
                {
                    lastDeadSprite = PU;
                    removalList.Add(PU);
                }
            }
            foreach (PowerUp PU in removalList)
            {
                PowerUpList.Remove(PU);
            }
            removalList.Clear();

            foreach (Shield barrySheild in ShieldList)
            {
                if (barrySheild.isAlive)
                {
                    // A living shield alternates between alpha 200 and 100: flicker gathers each
                    // frame's elapsed time, and once its millisecond part passes 100 the flag
                    // flips and flicker returns to zero. At 60 frames a second that happens on the
                    // seventh frame, at about 116 ms.
                    barrySheild.flicker += gameTime.ElapsedGameTime;
                    if (barrySheild.flag == false)
                        barrySheild.Draw(gameTime, spriteBatch,1.0f,new Color(255,255,255,200));
                    else
                        barrySheild.Draw(gameTime, spriteBatch,1.0f,new Color(255,255,255,100));
                    if (barrySheild.flicker.Milliseconds > 100)
                    {
                        barrySheild.flag = !barrySheild.flag;
                        barrySheild.flicker -= barrySheild.flicker;
                    }
                    
                }
                else
                {
                    // A dead shield clears its owner's shieldPowerUpIndicator before it is
                    // removed.
                    barrySheild.playerOn.shieldPowerUpIndicator = false;
                    lastDeadSprite = barrySheild;
                    removalList.Add(barrySheild);
                }
            }
            foreach (Shield BadBarry in removalList)
            {
                ShieldList.Remove(BadBarry);
            }
            removalList.Clear();

            // Shields in godList are always drawn faint, at alpha 10, and are never removed here.
            foreach (Shield barry in godList)
            {
                barry.Draw(gameTime, spriteBatch,1.0f,new Color(255,255,255,10));
            }
            // End draws the whole sorted batch at once, after every list has been cleaned.
            spriteBatch.End();
            base.Draw(gameTime);
        }
    }
}
