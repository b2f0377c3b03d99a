/*
 * Advances the arena by one frame. It first drives each colour's respawn chain: the ghost from
 * playerDied, a warp-out image, a warp laser climbing off the top, a return laser falling onto the
 * player, a warp-in image, and re-entry into playerList with a gold shield. Then it moves shields,
 * spawns and hands out power-ups, resolves laser hits on players, swords, lasers, mirrors,
 * computer sprites and walls, keeps sprites inside playArea, and sets grid movement from paths.
 * Later it creates lasers and swords, ages ghosts and swaps player textures. The stages share
 * per-colour sprite fields, TimeSpan timers and warpflag1 to warpflag4.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace FastFastLaserLaser3
{
    public partial class SpriteManager : DrawableGameComponent
    {
        /// <summary>
        /// Every timer below grows by gameTime.ElapsedGameTime, so delays are measured in game
        /// time, while the warp-laser speeds grow by a fixed step per call. The stages run in a
        /// fixed order: warp-in lasers are tested before warp-in images, warp-out images before
        /// rising lasers, and ghosts near the end, so a warp image that the ghost stage adds is
        /// first timed on the next call. base.Update runs last, after every list has been changed
        /// for this frame.
        /// </summary>
        public override void Update(GameTime gameTime)
        {
            //Warping
            //Increment how long the ghost has been on the screen
            ghostLife1 += gameTime.ElapsedGameTime;
            // All four ghost timers advance every frame whether or not that colour has a ghost.
            // playerDied sets its colour's timer back to zero, so only the time since the latest
            // death counts. At a fixed step of about 16.7 ms, the 1.4 s mark tested in the ghost
            // stage is reached on roughly the 84th frame after death.
            ghostLife2 += gameTime.ElapsedGameTime;
            ghostLife3 += gameTime.ElapsedGameTime;
            ghostLife4 += gameTime.ElapsedGameTime;

            //Have Warp In Lasers finish their downward animation

            if (WarpInLaserList.Contains(BlueWarpLaser))
            {
                // While BlueWarpLaser is falling, the blue controller's rumble is set to zero on
                // every frame; each stage of the respawn chain repeats this call for its colour.
                // Contains is called with whatever BlueWarpLaser holds now, so this block runs
                // only while that same object sits in WarpInLaserList.
                GamePad.SetVibration(playerBlue.controllerIndex, 0.0f, 0.0f);
                // The falling laser counts as arrived once its Y reaches 48 pixels above the
                // player's collision centre, 48 being the second number of the Point(14, 48) it
                // was built with. For a centre Y of 400 the test first passes at a Y of 352 or
                // more; because the fall speeds up each frame, the laser can cross that line by
                // more than a pixel before the test sees it.
                if (BlueWarpLaser.position.Y >= playerBlue.collisionRect.Center.Y - 48)
                {
                    BlueWarp.currentFrame = new Point(0, 0);
                    // The warp-in image reuses the BlueWarp object from the warp-out stage,
                    // restarted at frame (0, 0) and placed 30 pixels left of and above the
                    // player's collision rectangle; a rectangle at Left 200, Top 300 puts it at
                    // (170, 270).
                    BlueWarp.position = new Vector2(playerBlue.collisionRect.Left - 30,
                                                playerBlue.collisionRect.Top - 30);
                    // Joining WarpInList is what starts the warp-in timing block below, which also
                    // animates the image through the WarpInList loop further on.
                    WarpInList.Add(BlueWarp);
                    // blueWarpInLife is zeroed here so the warp-in stage measures only the time
                    // since arrival, not time left over from an earlier respawn.
                    blueWarpInLife = new TimeSpan(0, 0, 0, 0, 0);
                    WarpInLaserList.Remove(BlueWarpLaser);
                    // With the field nulled, the laser-movement step stops moving it and the
                    // laser-adding step has nothing to put back into WarpLaserList, so the return
                    // laser is gone after this frame.
                    BlueWarpLaser = null;
                }
            }

            if (WarpInLaserList.Contains(RedWarpLaser))
            {
                // Same arrival handling for red, with playerRed, RedWarp, RedWarpLaser and
                // redWarpInLife. The four colour blocks share only WarpInLaserList and WarpInList,
                // so one colour's arrival never touches another colour's fields or timers.
                GamePad.SetVibration(playerRed.controllerIndex, 0.0f, 0.0f);
                if (RedWarpLaser.position.Y >= playerRed.collisionRect.Center.Y - 48)
                {
                    RedWarp.currentFrame = new Point(0, 0);
                    RedWarp.position = new Vector2(playerRed.collisionRect.Left - 30,
                                                playerRed.collisionRect.Top - 30);
                    WarpInList.Add(RedWarp);
                    redWarpInLife = new TimeSpan(0, 0, 0, 0, 0);
                    WarpInLaserList.Remove(RedWarpLaser);
                    RedWarpLaser = null;
                }
            }

            if (WarpInLaserList.Contains(PurpleWarpLaser))
            {
                // Purple arrival: the same steps with playerPurple, PurpleWarp, PurpleWarpLaser
                // and purpleWarpInLife.
                GamePad.SetVibration(playerPurple.controllerIndex, 0.0f, 0.0f);
                if (PurpleWarpLaser.position.Y >= playerPurple.collisionRect.Center.Y - 48)
                {
                    PurpleWarp.currentFrame = new Point(0, 0);
                    PurpleWarp.position = new Vector2(playerPurple.collisionRect.Left - 30,
                                                playerPurple.collisionRect.Top - 30);
                    WarpInList.Add(PurpleWarp);
                    purpleWarpInLife = new TimeSpan(0, 0, 0, 0, 0);
                    WarpInLaserList.Remove(PurpleWarpLaser);
                    PurpleWarpLaser = null;
                }
            }

            if (WarpInLaserList.Contains(GreenWarpLaser))
            {
                // Green arrival: the same steps with playerGreen, GreenWarp, GreenWarpLaser and
                // greenWarpInLife.
                GamePad.SetVibration(playerGreen.controllerIndex, 0.0f, 0.0f);
                if (GreenWarpLaser.position.Y >= playerGreen.collisionRect.Center.Y - 48)
                {
                    GreenWarp.currentFrame = new Point(0, 0);
                    GreenWarp.position = new Vector2(playerGreen.collisionRect.Left - 30,
                                                playerGreen.collisionRect.Top - 30);
                    WarpInList.Add(GreenWarp);
                    greenWarpInLife = new TimeSpan(0, 0, 0, 0, 0);
                    WarpInLaserList.Remove(GreenWarpLaser);
                    GreenWarpLaser = null;
                }
            }

            //Remove Warping Players from the World
            if (WarpInList.Contains(BlueWarp))
            {
                GamePad.SetVibration(playerBlue.controllerIndex, 0.0f, 0.0f);
                // blueWarpInLife grows while the warp-in image plays. Milliseconds and Seconds are
                // components of the TimeSpan, not totals, so the test is first true at 421 ms,
                // where Milliseconds reads 421; at a fixed 16.7 ms step that is the 26th frame
                // after arrival, at about 433 ms.
                blueWarpInLife += gameTime.ElapsedGameTime;
                if (blueWarpInLife.Milliseconds > 420
                    || blueWarpInLife.Seconds >= 1)
                {
                    // Re-entry: the player goes back into playerList, the list that the laser,
                    // sword, wall, power-up and movement code walks, and a gold Shield is added to
                    // godList at the player's position plus (25, 30) with a 128 by 128 size. The
                    // player then leaves purgatory and the warp-in image leaves WarpInList, all on
                    // this same frame.
                    playerList.Add(playerBlue);
                    godList.Add(new Shield(playerBlue, goldShield, playerBlue.position + new Vector2(25, 30),
                        new Point(128, 128)));
                    //Remove player from Purgatory, add beck into real world, add in shield
                    purgatory.Remove(playerBlue);
                    // BlueWarp leaves WarpInList but the field keeps the object, so the ghost
                    // stage, which builds a new one only when the field is null, reuses it on the
                    // next death.
                    WarpInList.Remove(BlueWarp);
                }
            }

            if (WarpInList.Contains(RedWarp))
            {
                // Red re-entry, same 421 ms rule with redWarpInLife, putting playerRed back into
                // playerList with a gold shield.
                GamePad.SetVibration(playerRed.controllerIndex, 0.0f, 0.0f);
                redWarpInLife += gameTime.ElapsedGameTime;
                if (redWarpInLife.Milliseconds > 420
                    || redWarpInLife.Seconds >= 1)
                {
                    playerList.Add(playerRed);
                    godList.Add(new Shield(playerRed, goldShield, playerRed.position + new Vector2(25, 30),
                        new Point(128, 128)));
                    //Remove player from Purgatory, add beck into real world, add in shield
                    purgatory.Remove(playerRed);
                    WarpInList.Remove(RedWarp);
                }
            }

            if (WarpInList.Contains(PurpleWarp))
            {
                // Purple re-entry, same steps with purpleWarpInLife and playerPurple.
                GamePad.SetVibration(playerPurple.controllerIndex, 0.0f, 0.0f);
                purpleWarpInLife += gameTime.ElapsedGameTime;
                if (purpleWarpInLife.Milliseconds > 420
                    || purpleWarpInLife.Seconds >= 1)
                {
                    playerList.Add(playerPurple);
                    godList.Add(new Shield(playerPurple, goldShield, playerPurple.position + new Vector2(25, 30),
                       new Point(128, 128)));
                    //Remove player from Purgatory, add beck into real world, add in shield
                    purgatory.Remove(playerPurple);
                    WarpInList.Remove(PurpleWarp);
                }
            }

            if (WarpInList.Contains(GreenWarp))
            {
                // Green re-entry, same steps with greenWarpInLife and playerGreen.
                GamePad.SetVibration(playerGreen.controllerIndex, 0.0f, 0.0f);
                greenWarpInLife += gameTime.ElapsedGameTime;
                if (greenWarpInLife.Milliseconds > 420
                    || greenWarpInLife.Seconds >= 1)
                {
                    playerList.Add(playerGreen);
                    godList.Add(new Shield(playerGreen, goldShield, playerGreen.position + new Vector2(25, 30),
                       new Point(128, 128)));
                    //Remove player from Purgatory, add beck into real world, add in shield
                    purgatory.Remove(playerGreen);
                    WarpInList.Remove(GreenWarp);
                }
            }

            //Remove Warp Images
            if (WarpList.Contains(BlueWarp))
            {
                GamePad.SetVibration(playerBlue.controllerIndex, 0.0f, 0.0f);
                // Warp-out stage: the image that replaces the ghost stays for the same 421 ms rule
                // as the warp-in image. blueWarpLife is also read by the rising-laser stage and
                // the laser-creation block below, and the rising-laser stage adds the frame time
                // to it as well, so while the image and the rising laser both exist it gains two
                // frame times per call.
                blueWarpLife += gameTime.ElapsedGameTime;
                if (blueWarpLife.Milliseconds > 420
                    || blueWarpLife.Seconds >= 1)
                {
                    WarpList.Remove(BlueWarp);
                    // Subtracting the TimeSpan from itself leaves zero, so the rising laser's
                    // one-second wait below is counted again from the moment the image goes.
                    blueWarpLife -= blueWarpLife;
                }
            }

            if (WarpList.Contains(RedWarp))
            {
                // Red warp-out image, same rule on redWarpLife, which the red rising laser also
                // reads.
                GamePad.SetVibration(playerRed.controllerIndex, 0.0f, 0.0f);
                redWarpLife += gameTime.ElapsedGameTime;
                if (redWarpLife.Milliseconds > 420
                    || redWarpLife.Seconds >= 1)
                {
                    WarpList.Remove(RedWarp);
                    redWarpLife -= redWarpLife;
                }
            }

            if (WarpList.Contains(PurpleWarp))
            {
                // Purple warp-out image, same rule on purpleWarpLife.
                GamePad.SetVibration(playerPurple.controllerIndex, 0.0f, 0.0f);
                purpleWarpLife += gameTime.ElapsedGameTime;
                if (purpleWarpLife.Milliseconds > 420
                    || purpleWarpLife.Seconds >= 1)
                {
                    WarpList.Remove(PurpleWarp);
                    purpleWarpLife -= purpleWarpLife;
                }
            }

            if (WarpList.Contains(GreenWarp))
            {
                // Green warp-out image, same rule on greenWarpLife.
                GamePad.SetVibration(playerGreen.controllerIndex, 0.0f, 0.0f);
                greenWarpLife += gameTime.ElapsedGameTime;
                if (greenWarpLife.Milliseconds > 420
                    || greenWarpLife.Seconds >= 1)
                {
                    WarpList.Remove(GreenWarp);
                    greenWarpLife -= greenWarpLife;
                }
            }

            //Find if Warp Lasers are Off Screen or Remove Them
            if (WarpLaserList.Contains(BlueWarpLaser))
            {
                GamePad.SetVibration(playerBlue.controllerIndex, 0.0f, 0.0f);
                // Rising warp laser: while warpflag1 is true, the movement step below moves it
                // upward. It is retired only when its Y is above the top of the screen (below 0)
                // and blueWarpLife has a Seconds component of at least 1, so a laser that leaves
                // the screen before the timer gets there keeps climbing until it does.
                blueWarpLife += gameTime.ElapsedGameTime;
                if (BlueWarpLaser.position.Y < 0
                    && blueWarpLife.Seconds >= 1)
                {
                    WarpLaserList.Remove(BlueWarpLaser);
                    BlueWarpLaser = null;
                    // Clearing warpflag1 both stops the creation block from building another
                    // rising laser and flips the movement step to add speed, so the next laser
                    // stored in BlueWarpLaser falls instead of climbing.
                    warpflag1 = false;
                    // A return laser is sent only when playerBlue.lives is zero or more; otherwise
                    // BlueWarpLaser stays null, nothing reaches WarpInLaserList, and nothing in
                    // this method puts the player back into playerList. The laser starts at Y 0
                    // above the player's current collision centre, shifted 7 pixels left, half of
                    // the 14 in Point(14, 48), so a centre X of 300 puts it at X 293.
                    if (playerBlue.lives >= 0)
                    {
                        BlueWarpLaser = new AutomatedSprite(blueWarpLaser,
                                                        new Vector2(playerBlue.collisionRect.Center.X - 7, 0),
                                                        new Point(14, 48),
                                                        0,
                                                        new Point(0, 0),
                                                        new Point(2, 1),
                                                        new Vector2(0, 1),
                                                        50);
                        WarpInLaserList.Add(BlueWarpLaser);
                        // warpIn plays once, on the frame the return laser is created.
                        warpIn.Play();
                    }
                }
            }

            if (WarpLaserList.Contains(RedWarpLaser))
            {
                // Red rising laser, same rule: off the top and redWarpLife at a second or more,
                // then warpflag2 is cleared and a return laser falls over playerRed if its lives
                // are zero or more.
                GamePad.SetVibration(playerRed.controllerIndex, 0.0f, 0.0f);
                redWarpLife += gameTime.ElapsedGameTime;
                if (RedWarpLaser.position.Y < 0
                    && redWarpLife.Seconds >= 1)
                {
                    WarpLaserList.Remove(RedWarpLaser);
                    RedWarpLaser = null;
                    warpflag2 = false;
                    if (playerRed.lives >= 0)
                    {
                        RedWarpLaser = new AutomatedSprite(redWarpLaser,
                                                        new Vector2(playerRed.collisionRect.Center.X - 7, 0),
                                                        new Point(14, 48),
                                                        0,
                                                        new Point(0, 0),
                                                        new Point(2, 1),
                                                        new Vector2(0, 1),
                                                        50);
                        WarpInLaserList.Add(RedWarpLaser);
                        warpIn.Play();
                    }
                }
            }

            if (WarpLaserList.Contains(PurpleWarpLaser))
            {
                // Purple rising laser, same rule with purpleWarpLife, warpflag3 and playerPurple.
                GamePad.SetVibration(playerPurple.controllerIndex, 0.0f, 0.0f);
                purpleWarpLife += gameTime.ElapsedGameTime;
                if (PurpleWarpLaser.position.Y < 0
                    && purpleWarpLife.Seconds >= 1)
                {
                    WarpLaserList.Remove(PurpleWarpLaser);
                    PurpleWarpLaser = null;
                    warpflag3 = false;
                    if (playerPurple.lives >= 0
                        && purpleWarpLife.Seconds >= 1)
                    {
                        PurpleWarpLaser = new AutomatedSprite(purpleWarpLaser,
                                                        new Vector2(playerPurple.collisionRect.Center.X - 7, 0),
                                                        new Point(14, 48),
                                                        0,
                                                        new Point(0, 0),
                                                        new Point(2, 1),
                                                        new Vector2(0, 1),
                                                        50);
                        WarpInLaserList.Add(PurpleWarpLaser);
                        warpIn.Play();
                    }
                }
            }

            if (WarpLaserList.Contains(GreenWarpLaser))
            {
                // Green rising laser, same rule with greenWarpLife, warpflag4 and playerGreen.
                GamePad.SetVibration(playerGreen.controllerIndex, 0.0f, 0.0f);
                greenWarpLife += gameTime.ElapsedGameTime;
                if (GreenWarpLaser.position.Y < 0 
                    && greenWarpLife.Seconds >= 1)
                {
                    WarpLaserList.Remove(GreenWarpLaser);
                    GreenWarpLaser = null;
                    warpflag4 = false;
                    if (playerGreen.lives >= 0
                        && greenWarpLife.Seconds >= 1)
                    {
                        GreenWarpLaser = new AutomatedSprite(greenWarpLaser,
                                                        new Vector2(playerGreen.collisionRect.Center.X - 7, 0),
                                                        new Point(14, 48),
                                                        0,
                                                        new Point(0, 0),
                                                        new Point(2, 1),
                                                        new Vector2(0, 1),
                                                        50);
                        WarpInLaserList.Add(GreenWarpLaser);
                        warpIn.Play();
                    }
                }
            }

            //Create Warp Laser When Ghost was in World for a Certain Time
            if (blueWarpLife.Milliseconds > 210
                || blueWarpLife.Seconds >= 1)
            {
                // Laser creation once blueWarpLife passes 210 ms: while the warp-out image is
                // still in WarpList and warpflag1 is set, a rising laser is built on the image's
                // collision centre, X minus 7 and Y minus 48; a centre of (245, 345) gives (238,
                // 297). The !Contains guard keeps it from being rebuilt once it is already in
                // WarpLaserList.
                if (BlueWarp != null)
                {
                    if (WarpList.Contains(BlueWarp))
                    {
                        if (warpflag1)
                        {
                            if (!WarpLaserList.Contains(BlueWarpLaser))
                                BlueWarpLaser = new AutomatedSprite(blueWarpLaser, 
                                    new Vector2(BlueWarp.collisionRect.Center.X - 7, BlueWarp.collisionRect.Center.Y - 48),
                                                    new Point(14, 48),
                                                    0,
                                                    new Point(0, 0),
                                                    new Point(2, 1),
                                                    new Vector2(0, 1),
                                                    50);
                        }
                    }
                }

                // A laser goes into WarpLaserList only if it is in neither warp-laser list. The
                // second test matters because BlueWarpLaser also holds the return laser while it
                // falls in WarpInLaserList, and blueWarpLife is still at a second or more then, so
                // this block runs; without the test the falling laser would be put back into the
                // rising stage.
                if (BlueWarpLaser != null)
                {
                    //add warp laser to lists so it will shoot down
                    if (!WarpLaserList.Contains(BlueWarpLaser))
                    {
                        if (!WarpInLaserList.Contains(BlueWarpLaser))
                        WarpLaserList.Add(BlueWarpLaser);
                    }
                }
            }

            // Red laser creation, same 210 ms rule on redWarpLife, needing RedWarp in WarpList and
            // warpflag2 set.
            if (redWarpLife.Milliseconds > 210
                || redWarpLife.Seconds >= 1)
            {
                if (RedWarp != null)
                {
                    if (WarpList.Contains(RedWarp))
                    {
                        if (warpflag2)
                        {
                            if (!WarpLaserList.Contains(RedWarpLaser))
                                RedWarpLaser = new AutomatedSprite(redWarpLaser,
                                    new Vector2(RedWarp.collisionRect.Center.X - 7, RedWarp.collisionRect.Center.Y - 48),
                                                    new Point(14, 48),
                                                    0,
                                                    new Point(0, 0),
                                                    new Point(2, 1),
                                                    new Vector2(0, 1),
                                                    50);
                        }
                    }
                }

                if (RedWarpLaser != null)
                {
                    //add warp laser to lists so it will shoot down
                    if (!WarpLaserList.Contains(RedWarpLaser))
                    {
                        if (!WarpInLaserList.Contains(RedWarpLaser))
                        WarpLaserList.Add(RedWarpLaser);
                    }
                }
            }

            // Purple laser creation, same rule on purpleWarpLife and warpflag3.
            if (purpleWarpLife.Milliseconds > 210
                || purpleWarpLife.Seconds >= 1)
            {
                if (PurpleWarp != null)
                {
                    if (WarpList.Contains(PurpleWarp))
                    {
                        if (warpflag3)
                        {
                            if (!WarpLaserList.Contains(PurpleWarpLaser))
                                PurpleWarpLaser = new AutomatedSprite(purpleWarpLaser,
                                    new Vector2(PurpleWarp.collisionRect.Center.X - 7, PurpleWarp.collisionRect.Center.Y - 48),
                                                    new Point(14, 48),
                                                    0,
                                                    new Point(0, 0),
                                                    new Point(2, 1),
                                                    new Vector2(0, 1),
                                                    50);
                        }
                    }
                }

                if (PurpleWarpLaser != null)
                {
                    //add warp laser to lists so it will shoot down
                    if (!WarpLaserList.Contains(PurpleWarpLaser))
                    {
                        if (!WarpInLaserList.Contains(PurpleWarpLaser))
                        WarpLaserList.Add(PurpleWarpLaser);
                    }
                }
            }

            // Green laser creation, same rule on greenWarpLife and warpflag4.
            if (greenWarpLife.Milliseconds > 210
                || greenWarpLife.Seconds >= 1)
            {
                if (GreenWarp != null)
                {
                    if (WarpList.Contains(GreenWarp))
                    {
                        if (warpflag4)
                        {
                            if (!WarpLaserList.Contains(GreenWarpLaser))
                                GreenWarpLaser = new AutomatedSprite(greenWarpLaser,
                                    new Vector2(GreenWarp.collisionRect.Center.X - 7, GreenWarp.collisionRect.Center.Y - 48),
                                                    new Point(14, 48),
                                                    0,
                                                    new Point(0, 0),
                                                    new Point(2, 1),
                                                    new Vector2(0, 1),
                                                    50);
                        }
                    }
                }

                if (GreenWarpLaser != null)
                {
                    //add warp laser to lists so it will shoot down
                    if (!WarpLaserList.Contains(GreenWarpLaser))
                    {
                        if (!WarpInLaserList.Contains(GreenWarpLaser))
                        WarpLaserList.Add(GreenWarpLaser);
                    }
                }
            }

            //update lasers
            if (BlueWarpLaser != null)
            {
                // Each frame speed.Y grows by 1 and the laser moves that far: up while warpflag1
                // is true, down once it is cleared. The step counts frames, not time. If speed.Y
                // is 1 when the laser is built, it moves 2, 3 and 4 pixels on its first frames and
                // 65 pixels in total after ten frames.
                BlueWarpLaser.speed.Y += 1.0f;
                if (warpflag1 == false)
                {
                    BlueWarpLaser.position.Y += BlueWarpLaser.speed.Y;
                }
                else
                {
                    BlueWarpLaser.position.Y -= BlueWarpLaser.speed.Y;
                }
            }

            // Red laser movement, direction taken from warpflag2.
            if (RedWarpLaser != null)
            {
                RedWarpLaser.speed.Y += 1.0f;
                if (warpflag2 == false)
                {
                    RedWarpLaser.position.Y += RedWarpLaser.speed.Y;
                }
                else
                {
                    RedWarpLaser.position.Y -= RedWarpLaser.speed.Y;
                }
            }

            // Purple laser movement, direction taken from warpflag3.
            if (PurpleWarpLaser != null)
            {
                PurpleWarpLaser.speed.Y += 1.0f;
                if (warpflag3 == false)
                {
                    PurpleWarpLaser.position.Y += PurpleWarpLaser.speed.Y;
                }
                else
                {
                    PurpleWarpLaser.position.Y -= PurpleWarpLaser.speed.Y;
                }
            }

            // Green laser movement, direction taken from warpflag4.
            if (GreenWarpLaser != null)
            {
                GreenWarpLaser.speed.Y += 1.0f;
                if (warpflag4 == false)
                {
                    GreenWarpLaser.position.Y += GreenWarpLaser.speed.Y;
                }
                else
                {
                    GreenWarpLaser.position.Y -= GreenWarpLaser.speed.Y;
                }
            }

            //End of Warping

            foreach (AutomatedSprite auto in WarpInList)
            {
                // Warp-in and warp-out images are animated here, after all the stage tests above
                // have added or removed them for this frame.
                auto.Update(gameTime, graphics);
            }

            foreach (AutomatedSprite auto in WarpList)
            {
                auto.Update(gameTime, graphics);
            }

            foreach (Shield shield in ShieldList)
            {
                // Each shield is moved onto its player's position every frame, replacing the (25,
                // 30) offset it was built with.
                shield.position = shield.playerOn.position;

                foreach (Projectile laser in laserList)
                {
                    if (laser.collisionRect.Intersects(shield.collisionRect))
                    {
                        if (laser.collisionRect.Intersects(shield.playerOn.collisionRect))
                        {
                            // A laser touching both the shield and its wearer is handled unless it
                            // is the wearer's own laser in its first 200 ms: laserShieldTimer must
                            // show a Milliseconds component of 200 or a Seconds component of 1. An
                            // own laser 150 ms old passes; at 210 ms, or from another player at
                            // any age, toggleisAlive is called on the laser, and on the shield too
                            // when it is alive.
                            if (laser.laserShieldTimer.Seconds >= 1 || laser.laserShieldTimer.Milliseconds >= 200
                                || shield.playerOn.playerID != laser.playerIDa)
                            {
                                laser.toggleisAlive();
                                if (shield.isAlive)
                                    shield.toggleisAlive();
                                laserReflectLaser.Play();
                                GamePadState gpss = GamePad.GetState(shield.playerOn.controllerIndex);

                                // Rumble is only requested for a human player whose pad GetState
                                // reports as connected; computer players and unplugged pads are
                                // skipped.
                                if (gpss.IsConnected)
                                {
                                    if (shield.playerOn.isHuman)
                                        shield.playerOn.vibrate(1.0f, 1.0f);
                                }
                            }
                        }
                    }
                }

                // A shield whose wearer is no longer alive gets the same alive-guarded
                // toggleisAlive call.
                if (!shield.playerOn.isAlive)
                {
                    if (shield.isAlive)
                        shield.toggleisAlive();
                }

            }

            foreach (Shield god in godList)
            {
                // Gold shields from re-entry only follow their players; nothing in this method
                // tests them for hits, and they leave godList in the player loop when godTimer
                // runs out.
                god.position = god.playerOn.position;
            }

            //spawn power ups
            powerUpTimer += gameTime.ElapsedGameTime;

            // powerUpTimer is tested by component: Seconds above 15 is first true at 16 s, and the
            // Minutes test catches a timer already past a whole minute. The timer is zeroed on
            // every trigger, even when all three power-up switches are off, so the 16 s count
            // restarts either way.
            if (powerUpTimer.Seconds > 15 || powerUpTimer.Minutes > 0)
            {
                powerUpTimer -= powerUpTimer;
                if (fastPowerUpOn || LaserPowerUpOn || shieldPowerUpOn)
                {
                    // Random.Next's upper bound is exclusive, so powerType is 0, 1 or 2 and
                    // randomCell runs from 0 to Count - 1; with an empty PowerUpGeneratorList,
                    // Next(0, 0) returns 0.
                    int powerType = randomNum.Next(0, 3);
                    int randomCell = randomNum.Next(0, PowerUpGeneratorList.Count);
                    Texture2D texture = null;

                    while (powerType == 3)
                    {
                        powerType = randomNum.Next(0, 3);
                    }

                    // Each type falls back when switched off: 0 (fast) to shield then laser, 1
                    // (laser) to fast then shield, 2 (shield) to laser then fast. powerType is
                    // rewritten with the fallback so the pickup switch applies the effect that
                    // matches the texture. With only the shield switched on, a roll of 1 finds
                    // laser and fast off and ends as type 2.
                    switch (powerType)
                    {
                        case 0:
                            if (fastPowerUpOn)
                                texture = fastPowerUp;
                            else
                            {
                                if (shieldPowerUpOn)
                                {
                                    texture = shieldPowerUp;
                                    powerType = 2;
                                }
                                else
                                {
                                    texture = laserPowerUp;
                                    powerType = 1;
                                }
                            }
                            break;
                        case 1:
                            if (LaserPowerUpOn)
                                texture = laserPowerUp;
                            else
                            {
                                if (fastPowerUpOn)
                                {
                                    texture = fastPowerUp;
                                    powerType = 0;
                                }
                                else
                                {
                                    texture = shieldPowerUp;
                                    powerType = 2;
                                }
                            }
                            break;
                        case 2:
                            if (shieldPowerUpOn)
                                texture = shieldPowerUp;
                            else
                            {
                                if (LaserPowerUpOn)
                                {
                                    texture = laserPowerUp;
                                    powerType = 1;
                                }
                                else
                                {
                                    texture = fastPowerUp;
                                    powerType = 0;
                                }
                            }
                            break;
                    }
                    // If no open cell is found, the power-up is placed at playArea's top-left
                    // corner.
                    Vector2 pos = new Vector2(playArea.Left, playArea.Top);
                    // Two laps, so a taken cell near the end passes the search on to the first cells.
                    for (int i = 0; i < PowerUpGeneratorList.Count * 2; i++)
                    {
                        // Only the index equal to randomCell is checked; a taken cell moves
                        // randomCell on by one, so the search walks forward from the random start.
                        // With five cells, randomCell 3 and cells 3 and 4 taken, i 3 and i 4 push
                        // it to 5, and i 5 tests cell 5 % 5 = 0. If every cell is taken, the loop
                        // ends at i 9 without a match.
                        if (i == randomCell)
                        {
                            if (PowerUpGeneratorList.ElementAt(i % PowerUpGeneratorList.Count).isOpenForPowerUp)
                            {
                                // The power-up is drawn 15 pixels left of and 30 above the cell's
                                // position, and the cell is marked closed so later spawns skip it.
                                pos = PowerUpGeneratorList.ElementAt(i % PowerUpGeneratorList.Count).position - new Vector2(15, 30);
                                PowerUpGeneratorList.ElementAt(i % PowerUpGeneratorList.Count).isOpenForPowerUp = false;
                                break;
                            }
                            else
                            {
                                randomCell = i + 1;
                            }
                        }

                    }
                    // Each power-up has a 90 by 90 size; powerupType carries the final, possibly
                    // fallen-back type for the pickup switch.
                    PowerUp powerUp = new PowerUp(texture, pos, new Point(90, 90));
                    powerUp.powerupType = powerType;
                    PowerUpList.Add(powerUp);
                    powerUpApper.Play();
                }
            }

            foreach (PowerUp powerUpUpdate in PowerUpList)
            {
                powerUpUpdate.Update(gameTime, graphics);
                // The pickup area trims the power-up's rectangle by 16 pixels on each side and 40
                // from the top. A 90 by 90 rectangle at (500, 300) becomes (516, 340), 58 wide and
                // 50 tall, keeping the same bottom edge.
                Rectangle powerUpCollision = new Rectangle(powerUpUpdate.collisionRect.X + 16, powerUpUpdate.collisionRect.Y + 40, powerUpUpdate.collisionRect.Width - 32,
                    powerUpUpdate.collisionRect.Height - 40);
                foreach (UserControlledSprite player in playerList)
                {
                    //create rectangle for collision lowered only for the powerup sprite

                    if (player.collisionRect.Intersects(powerUpCollision)
                        && powerUpUpdate.isAlive)
                    {
                        // The effect needs the power-up to be alive, and toggleisAlive is called
                        // on it after the effect has been applied.
                        switch (powerUpUpdate.powerupType)
                        {
                            case 0:
                                // Speed pickups stack at most twice: fastPowerUpIndicator goes 0,
                                // 1, 2 and each step adds (2, 2) to speed, so a speed of (5, 5)
                                // ends at (9, 9). Further fast pickups only play the sound.
                                if (player.fastPowerUpIndicator < 2)
                                {
                                    player.fastPowerUpIndicator++;
                                    player.speed += new Vector2(2, 2);
                                }
                                fastPickup.Play();
                                break;
                            case 1:
                                // Laser pickups always add a laser and a laserPowerUpIndicator
                                // step, but the player's meter in LaserHudList only rises to phase
                                // 3; a meter already at 3 stays there.
                                player.numLazers++;
                                foreach (HudItem laserMeter in LaserHudList)
                                {
                                    if (laserMeter.playerIDa == player.playerID)
                                    {
                                        if (laserMeter.phase != 3)
                                            laserMeter.phase = laserMeter.phase + 1;
                                    }
                                }

                                player.laserPowerUpIndicator++;
                                laserPickup.Play();
                                break;
                            case 2:
                                // A second shield pickup while shieldPowerUpIndicator is set adds
                                // no Shield, so pickups never give one player two shields at once.
                                if (player.shieldPowerUpIndicator == false)
                                {
                                    player.shieldPowerUpIndicator = true;
                                    Shield shield = new Shield(player, shieldTexture, player.position + new Vector2(25, 30), new Point(128, 128));
                                    ShieldList.Add(shield);
                                }
                                shieldPickup.Play();
                                break;
                        }
                        powerUpUpdate.toggleisAlive();
                    }
                }
            }

            foreach (Projectile laser in laserList)
            {
                // Every laser advances its three timers by the frame time: laserShieldTimer is the
                // own-shot grace clock read by the shield and player checks, laseroverlaptimer
                // gates laser-against-laser reversals, and bounceTimer is only advanced in this
                // method.
                laser.Update(gameTime, graphics);
                laser.bounceTimer += gameTime.ElapsedGameTime;
                laser.laserShieldTimer += gameTime.ElapsedGameTime;
                laser.laseroverlaptimer += gameTime.ElapsedGameTime;

                // Set when this laser hits a player this frame, so a sword touching the same laser
                // on the same frame does not reflect it.
                bool collidedWithPlayerFlag = false;
                //code for hitting a projectile

                foreach (UserControlledSprite player in playerList)
                {
                    if (laser.collisionRect.Intersects(player.collisionRect))
                    {
                        // A hit counts only for a player who is neither in godMode nor wearing a
                        // pickup shield; shielded players are handled by the shield loop above.
                        if (!player.godMode)
                        {
                            if (!player.shieldPowerUpIndicator)
                            {
                                // Same 200 ms grace as the shields: a laser can hit its own
                                // shooter only once its laserShieldTimer has a Milliseconds
                                // component of 200 or a Seconds component of 1, while another
                                // player's laser counts at once.
                                if (laser.laserShieldTimer.Seconds >= 1 || laser.laserShieldTimer.Milliseconds >= 200
                                || laser.playerIDa != player.playerID)
                                {
                                    GamePadState gps = GamePad.GetState(player.controllerIndex);

                                    if (gps.IsConnected)
                                    {
                                        if (player.isHuman)
                                            player.vibrate(1.0f, 1.0f);
                                    }

                                    // The player stays in playerList for the rest of this frame,
                                    // so the later loops still see it.
                                    player.toggleisAlive();
                                    death.Play();
                                    collidedWithPlayerFlag = true;
                                }
                            }
                        }
                    }
                }

                //Laser Collisions with Sword
                foreach (Sprite sword in swordList)
                {
                    // A sword reflects a laser with reverse(false), calls toggleisAlive on the
                    // sword itself, and rumbles the sword owner's pad at 0.7 strength.
                    if (sword.collisionRect.Intersects(laser.collisionRect))
                    {
                        if (!collidedWithPlayerFlag)
                        {
                            laser.reverse(false);
                            laser.bounceFlag = false;
                            // Adding a second to both timers ends the own-shot grace and the
                            // overlap wait at once, so the reflected laser can hit its shooter,
                            // and can meet another laser, straight away.
                            laser.laseroverlaptimer += new TimeSpan(0, 0, 1);
                            laser.laserShieldTimer += new TimeSpan(0, 0, 1);
                            foreach (UserControlledSprite player in playerList)
                            {
                                if (player.playerID == sword.playerIDa)
                                {
                                    GamePadState gps3 = GamePad.GetState(player.controllerIndex);

                                    if (gps3.IsConnected)
                                    {
                                        if (player.isHuman)
                                            player.vibrate(0.7f, 0.7f);
                                    }
                                }
                            }
                            laserReflectSword.Play();
                            sword.toggleisAlive();
                            // Swords are collected in removalList instead of being removed here,
                            // because changing swordList while the foreach above walks it would
                            // throw.
                            removalList.Add(sword);
                        }
                    }
                }

                // removalList is emptied after each laser, so it only ever holds swords struck by
                // the current laser.
                foreach (Sprite swordDele in removalList)
                {
                    swordList.Remove(swordDele);
                }

                removalList.Clear();

                //Laser Collisions with another laser
                foreach (Projectile otherLaser in laserList)
                {
                    // Two different lasers from different players meet. Both laserShieldTimers
                    // gain a second, which ends any own-shot grace, so either laser can later hit
                    // its own shooter.
                    if (laser.collisionRect.Intersects(otherLaser.collisionRect) && !ReferenceEquals(laser, otherLaser) && laser.playerIDa != otherLaser.playerIDa)
                    {
                        otherLaser.laserShieldTimer += new TimeSpan(0, 0, 1);
                        laser.laserShieldTimer += new TimeSpan(0, 0, 1);
                        // A reversal needs a new partner and at least 200 ms on laseroverlaptimer.
                        // lastLaserHit stops the same pair from reversing again from this side on
                        // the next frames while they still overlap, and zeroing the timer opens a
                        // 200 ms window in which this laser's side of the check does nothing.
                        if ((!ReferenceEquals(laser.lastLaserHit, otherLaser) && (laser.laseroverlaptimer.Milliseconds >= 200 || laser.laseroverlaptimer.Seconds >= 1)))

                        {

                            laser.lastLaserHit = otherLaser;
                            laser.laseroverlaptimer -= laser.laseroverlaptimer;

                            // When both travel along the same line the same way, only the one
                            // behind turns: moving up, a partner with a smaller Y is ahead, so
                            // this laser reverses; otherwise the partner does. A stand direction
                            // counts as its moving direction. Lasers meeting head-on or crossing
                            // at right angles both reverse.
                            switch (laser.move)
                            {
                                case "up":
                                    if (otherLaser.move == "up" || otherLaser.move == "standup")
                                    {
                                        if (otherLaser.position.Y < laser.position.Y)
                                        {
                                            laser.reverse(true);
                                            laser.bounceFlag = false;
                                            laserReflectLaser.Play();
                                        }
                                        else
                                        {
                                            otherLaser.reverse(true);
                                            otherLaser.bounceFlag = false;
                                            laserReflectLaser.Play();
                                        }
                                    }
                                    else
                                    {
                                        // Partner moving any other way, head-on or across: both
                                        // lasers reverse and both lose their bounceFlag.
                                        laser.reverse(true);
                                        otherLaser.reverse(true);
                                        laser.bounceFlag = false;
                                        otherLaser.bounceFlag = false;
                                        laserReflectLaser.Play();
                                    }
                                    break;

                                // Moving down, the partner ahead has the larger Y; at Y 200 with a
                                // partner at Y 220, this laser is behind and turns.
                                case "down":
                                    if (otherLaser.move == "down" || otherLaser.move == "standdown")
                                    {
                                        if (otherLaser.position.Y > laser.position.Y)
                                        {
                                            laser.reverse(true);
                                            laser.bounceFlag = false;
                                            laserReflectLaser.Play();
                                        }
                                        else
                                        {
                                            otherLaser.reverse(true);
                                            otherLaser.bounceFlag = false;
                                            laserReflectLaser.Play();
                                        }
                                    }
                                    else
                                    {
                                        laser.reverse(true);
                                        otherLaser.reverse(true);
                                        laser.bounceFlag = false;
                                        otherLaser.bounceFlag = false;
                                        laserReflectLaser.Play();
                                    }
                                    break;

                                // Moving left, the partner ahead has the smaller X; a partner at X
                                // 100 against this laser at X 130 makes this laser turn.
                                case "left":
                                    if (otherLaser.move == "left" || otherLaser.move == "standleft")
                                    {
                                        if (otherLaser.position.X < laser.position.X)
                                        {
                                            laser.reverse(true);
                                            laser.bounceFlag = false;
                                            laserReflectLaser.Play();
                                        }
                                        else
                                        {
                                            otherLaser.reverse(true);
                                            otherLaser.bounceFlag = false;
                                            laserReflectLaser.Play();
                                        }
                                    }
                                    else
                                    {
                                        laser.reverse(true);
                                        otherLaser.reverse(true);
                                        laser.bounceFlag = false;
                                        otherLaser.bounceFlag = false;
                                        laserReflectLaser.Play();
                                    }
                                    break;

                                // Moving right, the partner with the larger X is ahead, so the one
                                // with the smaller X reverses.
                                case "right":
                                    if (otherLaser.move == "right" || otherLaser.move == "standright")
                                    {
                                        if (otherLaser.position.X > laser.position.X)
                                        {
                                            laser.reverse(true);
                                            laser.bounceFlag = false;
                                            laserReflectLaser.Play();
                                        }
                                        else
                                        {
                                            otherLaser.reverse(true);
                                            otherLaser.bounceFlag = false;
                                            laserReflectLaser.Play();
                                        }
                                    }
                                    else
                                    {
                                        laser.reverse(true);
                                        otherLaser.reverse(true);
                                        laser.bounceFlag = false;
                                        otherLaser.bounceFlag = false;
                                        laserReflectLaser.Play();
                                    }
                                    break;
                                // The stand cases repeat the moving cases line for line, so a
                                // laser marked standup behaves exactly as one moving up.
                                case "standup":
                                    if (otherLaser.move == "up" || otherLaser.move == "standup")
                                    {
                                        if (otherLaser.position.Y < laser.position.Y)
                                        {
                                            laser.reverse(true);
                                            laser.bounceFlag = false;
                                            laserReflectLaser.Play();
                                        }
                                        else
                                        {
                                            otherLaser.reverse(true);
                                            otherLaser.bounceFlag = false;
                                            laserReflectLaser.Play();
                                        }
                                    }
                                    else
                                    {
                                        laser.reverse(true);
                                        otherLaser.reverse(true);
                                        laser.bounceFlag = false;
                                        otherLaser.bounceFlag = false;
                                        laserReflectLaser.Play();
                                    }
                                    break;

                                case "standdown":
                                    if (otherLaser.move == "down" || otherLaser.move == "standdown")
                                    {
                                        if (otherLaser.position.Y > laser.position.Y)
                                        {
                                            laser.reverse(true);
                                            laser.bounceFlag = false;
                                            laserReflectLaser.Play();
                                        }
                                        else
                                        {
                                            otherLaser.reverse(true);
                                            otherLaser.bounceFlag = false;
                                            laserReflectLaser.Play();
                                        }
                                    }
                                    else
                                    {
                                        laser.reverse(true);
                                        otherLaser.reverse(true);
                                        laser.bounceFlag = false;
                                        otherLaser.bounceFlag = false;
                                        laserReflectLaser.Play();
                                    }
                                    break;

                                case "standleft":
                                    if (otherLaser.move == "left" || otherLaser.move == "standleft")
                                    {
                                        if (otherLaser.position.X < laser.position.X)
                                        {
                                            laser.reverse(true);
                                            laser.bounceFlag = false;
                                            laserReflectLaser.Play();
                                        }
                                        else
                                        {
                                            otherLaser.reverse(true);
                                            otherLaser.bounceFlag = false;
                                            laserReflectLaser.Play();
                                        }
                                    }
                                    else
                                    {
                                        laser.reverse(true);
                                        otherLaser.reverse(true);
                                        laser.bounceFlag = false;
                                        otherLaser.bounceFlag = false;
                                        laserReflectLaser.Play();
                                    }
                                    break;

                                case "standright":
                                    if (otherLaser.move == "right" || otherLaser.move == "standright")
                                    {
                                        if (otherLaser.position.X > laser.position.X)
                                        {
                                            laser.reverse(true);
                                            laser.bounceFlag = false;
                                            laserReflectLaser.Play();
                                        }
                                        else
                                        {
                                            otherLaser.reverse(true);
                                            otherLaser.bounceFlag = false;
                                            laserReflectLaser.Play();
                                        }
                                    }
                                    else
                                    {
                                        laser.reverse(true);
                                        otherLaser.reverse(true);
                                        laser.bounceFlag = false;
                                        otherLaser.bounceFlag = false;
                                        laserReflectLaser.Play();
                                    }
                                    break;


                            }


                        }
                    }
                    else if (laser.collisionRect.Intersects(otherLaser.collisionRect) && !ReferenceEquals(laser, otherLaser))
                    {
                        // Lasers from the same player pass through each other, but each overlap
                        // frame still adds a second to both laserShieldTimers.
                        otherLaser.laserShieldTimer += new TimeSpan(0, 0, 1);
                        laser.laserShieldTimer += new TimeSpan(0, 0, 1);
                    }
                }
                //laser bounce off mirrors
                foreach (Sprite mirror in urMirrorList)
                {
                    // Mirror tests use centerRect, so a laser turns only once it reaches the
                    // middle of the mirror. This kind sends right-moving lasers down and up-moving
                    // ones left, snapping the laser onto the mirror's centre line; lasers moving
                    // left or down are left unchanged.
                    if (laser.collisionRect.Intersects(mirror.centerRect))
                    {
                        if (laser.move == "right" || laser.move == "standright")
                        {
                            laser.move = "down";
                            laser.textureImage = laser.Texturedown;
                            // The snap uses half the laser's collision height: with a height of 14
                            // and a mirror centre X of 320, the laser's X becomes 313.
                            laser.setPositionX(mirror.collisionRect.Center.X - laser.collisionRect.Height / 2);
                            laserBounce.Play();
                        }
                        else if (laser.move == "up" || laser.move == "standup")
                        {
                            laser.setPositionY(mirror.collisionRect.Center.Y - laser.collisionRect.Height / 2);
                            laser.move = "left";
                            laser.textureImage = laser.Textureright;
                            laserBounce.Play();
                        }

                    }
                }

                // This kind sends left-moving lasers down and up-moving ones right.
                foreach (Sprite mirror in ulMirrorList)
                {
                    if (laser.collisionRect.Intersects(mirror.centerRect))
                    {
                        if (laser.move == "left" || laser.move == "standleft")
                        {
                            laser.setPositionX(mirror.collisionRect.Center.X - laser.collisionRect.Height / 2);
                            laser.move = "down";
                            laser.textureImage = laser.Texturedown;
                            laserBounce.Play();
                        }
                        else if (laser.move == "up" || laser.move == "standup")
                        {
                            laser.setPositionY(mirror.collisionRect.Center.Y - laser.collisionRect.Height / 2);
                            laser.move = "right";
                            laser.textureImage = laser.Textureleft;
                            laserBounce.Play();
                        }

                    }
                }

                // This kind sends right-moving lasers up and down-moving ones left.
                foreach (Sprite mirror in drMirrorList)
                {
                    if (laser.collisionRect.Intersects(mirror.centerRect))
                    {
                        if (laser.move == "right" || laser.move == "standright")
                        {
                            laser.setPositionX(mirror.collisionRect.Center.X - laser.collisionRect.Height / 2);
                            laser.move = "up";
                            laser.textureImage = laser.Textureup;
                            laserBounce.Play();
                        }
                        else if (laser.move == "down" || laser.move == "standdown")
                        {
                            laser.setPositionY(mirror.collisionRect.Center.Y - laser.collisionRect.Height / 2);
                            laser.move = "left";
                            laser.textureImage = laser.Textureright;
                            laserBounce.Play();
                        }

                    }
                }

                // This kind sends left-moving lasers up and down-moving ones right. Each loop
                // reads the move set by the loops before it, so a laser turned by one mirror list
                // can be turned again by a later list on the same frame.
                foreach (Sprite mirror in dlMirrorList)
                {
                    if (laser.collisionRect.Intersects(mirror.centerRect))
                    {
                        if (laser.move == "left" || laser.move == "standleft")
                        {
                            laser.setPositionX(mirror.collisionRect.Center.X - laser.collisionRect.Height / 2);
                            laser.move = "up";
                            laser.textureImage = laser.Textureup;
                            laserBounce.Play();
                        }
                        else if (laser.move == "down" || laser.move == "standdown")
                        {
                            laser.setPositionY(mirror.collisionRect.Center.Y - laser.collisionRect.Height / 2);
                            laser.move = "right";
                            laser.textureImage = laser.Textureleft;
                            laserBounce.Play();
                        }
                    }
                }
                //end of laser bounce

                //Laser Collisions with COM
                foreach (AutomatedSprite comSprite in comList)
                {
                    // Any laser touching a computer sprite calls that sprite's toggleisAlive and
                    // plays the death sound; nothing here changes the laser.
                    if (laser.collisionRect.Intersects(comSprite.collisionRect))
                    {
                        comSprite.toggleisAlive();
                        death.Play();
                    }
                }

                //laser collision with wall
                if (laser.getPosition().X < playArea.Left)
                {
                    // Laser bounds: left and top are playArea's edges, while right and bottom
                    // subtract the laser's frame size so the whole frame must fit. Each edge
                    // crossed calls toggleisAlive and plays laserWall.
                    laser.toggleisAlive();
                    laserWall.Play();
                }
                if (laser.getPosition().Y < playArea.Top)
                {
                    laser.toggleisAlive();
                    laserWall.Play();
                }
                // With playArea Left 100 and Width 1000 and a frame 48 wide, the right limit is
                // 1052, so a laser at X 1053 fails this test.
                if (laser.getPosition().X > playArea.Width + playArea.Left - laser.frameSize.X)
                {
                    laser.toggleisAlive();
                    laserWall.Play();
                }
                if (laser.getPosition().Y > playArea.Height + playArea.Top - laser.frameSize.Y)
                {
                    laser.toggleisAlive();
                    laserWall.Play();
                }
            }//end for each loop of laser
            #region mirror updates

            foreach (Sprite sprite in spriteList)
            {
                // Sprites in spriteList are updated and then clamped into playArea; low edges
                // clamp to Left and Top, high edges to the last position at which the whole frame
                // still fits.
                sprite.Update(gameTime, graphics);
                // make it so player cant move beyond top bound
                if (sprite.getPosition().X < playArea.Left)
                {
                    sprite.setPositionX(playArea.Left);
                }
                if (sprite.getPosition().Y < playArea.Top)
                {
                    sprite.setPositionY(playArea.Top);
                }
                if (sprite.getPosition().X > playArea.Width + playArea.Left - sprite.frameSize.X)
                {
                    // With Left 100, Width 1000 and a frame 90 wide, an X of 1030 is pulled back
                    // to 1010.
                    sprite.setPositionX(playArea.Width + playArea.Left - sprite.frameSize.X);
                }
                if (sprite.getPosition().Y > playArea.Height + playArea.Top - sprite.frameSize.Y)
                {
                    sprite.setPositionY(playArea.Height + playArea.Top - sprite.frameSize.Y);
                }
            }

            foreach (Sprite sprite in totalMirrorList)
            {
                // Mirrors get the same update and clamp as spriteList.
                sprite.Update(gameTime, graphics);
                // make it so player cant move beyond top bound
                if (sprite.getPosition().X < playArea.Left)
                {
                    sprite.setPositionX(playArea.Left);
                }
                if (sprite.getPosition().Y < playArea.Top)
                {
                    sprite.setPositionY(playArea.Top);
                }
                if (sprite.getPosition().X > playArea.Width + playArea.Left - sprite.frameSize.X)
                {
                    sprite.setPositionX(playArea.Width + playArea.Left - sprite.frameSize.X);
                }
                if (sprite.getPosition().Y > playArea.Height + playArea.Top - sprite.frameSize.Y)
                {
                    sprite.setPositionY(playArea.Height + playArea.Top - sprite.frameSize.Y);
                }
            }

            foreach (Sprite sprite in wallList)
            {
                // Walls are updated and clamped the same way, then push players out and end
                // lasers.
                sprite.Update(gameTime, graphics);
                // make it so player cant move beyond top bound
                if (sprite.getPosition().X < playArea.Left)
                {
                    sprite.setPositionX(playArea.Left);
                }
                if (sprite.getPosition().Y < playArea.Top)
                {
                    sprite.setPositionY(playArea.Top);
                }
                if (sprite.getPosition().X > playArea.Width + playArea.Left - sprite.frameSize.X)
                {
                    sprite.setPositionX(playArea.Width + playArea.Left - sprite.frameSize.X);
                }
                if (sprite.getPosition().Y > playArea.Height + playArea.Top - sprite.frameSize.Y)
                {
                    sprite.setPositionY(playArea.Height + playArea.Top - sprite.frameSize.Y);
                }
                //fix collision problems for walls
                foreach (UserControlledSprite player in playerList)
                {
                    if (sprite.collisionRect.Intersects(player.collisionRect))
                    {
                        // The push side is chosen from the direction between the two rectangles'
                        // centres, found with integer halves of width and height.
                        wallcenter = new Vector2(sprite.collisionRect.X + sprite.collisionRect.Width / 2, sprite.collisionRect.Y + sprite.collisionRect.Height / 2);
                        playercenter = new Vector2(player.collisionRect.X + player.collisionRect.Width / 2, player.collisionRect.Y + player.collisionRect.Height / 2);


                        // After normalising, the larger of |X| and |Y| picks the axis and its sign
                        // picks the side: a player centred 40 pixels right of and 10 below the
                        // wall centre gives about (0.97, 0.24), so it is pushed out to the right.
                        wallToPlayer = Vector2.Normalize(playercenter - wallcenter);
                        if (Math.Abs(wallToPlayer.X) > Math.Abs(wallToPlayer.Y))
                        {
                            if (wallToPlayer.X >= 0)
                            {
                                // Placed at the wall's right edge, less positionCollisionXDif
                                // times scaler. With the wall at X 200, a frame 64 wide, an offset
                                // of 10 and scaler 1, the player's X becomes 254.
                                player.setPositionX(sprite.getPosition().X + (sprite.frameSize.X) - player.positionCollisionXDif * scaler);
                            }
                            else if (wallToPlayer.X <= 0)
                            {
                                // On the left side: wall X minus the player's frame width, plus
                                // the scaled offset.
                                player.setPositionX(sprite.getPosition().X - player.frameSize.X + player.positionCollisionXDif * scaler);
                            }
                        }
                        else
                        {
                            // Vertical case: the same rule on Y with positionCollisionYDif.
                            if (wallToPlayer.Y >= 0)
                            {
                                player.setPositionY(sprite.getPosition().Y + (sprite.frameSize.Y) - player.positionCollisionYDif * scaler);
                            }
                            else if (wallToPlayer.Y <= 0)
                            {
                                player.setPositionY(sprite.getPosition().Y - player.frameSize.Y + player.positionCollisionYDif * scaler);
                            }
                        }

                    }
                }

                //destroy laser if it collides with a wall
                foreach (AutomatedSprite proj in laserList)
                {
                    // Any laser touching a wall gets toggleisAlive and the wall sound; walls do
                    // not reverse lasers here.
                    if (sprite.collisionRect.Intersects(proj.collisionRect))
                    {
                        proj.toggleisAlive();
                        laserWall.Play();
                    }
                }

            }

            // Computer sprites are pushed out of walls in a separate pass, after all walls have
            // handled players and lasers.
            foreach (Sprite sprite in wallList)
            {
                foreach (AutomatedSprite comSprite in comList)
                {
                    if (sprite.collisionRect.Intersects(comSprite.collisionRect))
                    {
                        wallcenter = new Vector2(sprite.collisionRect.X + sprite.collisionRect.Width / 2, sprite.collisionRect.Y + sprite.collisionRect.Height / 2);
                        playercenter = new Vector2(comSprite.collisionRect.X + comSprite.collisionRect.Width / 2, comSprite.collisionRect.Y + comSprite.collisionRect.Height / 2);


                        wallToPlayer = Vector2.Normalize(playercenter - wallcenter);
                        if (Math.Abs(wallToPlayer.X) > Math.Abs(wallToPlayer.Y))
                        {
                            if (wallToPlayer.X >= 0)
                            {
                                // Same side choice as for players, but placed exactly on the wall
                                // edge with no collision offset: with the wall at X 200 and 64
                                // wide, the sprite's X becomes 264.
                                comSprite.setPositionX(sprite.getPosition().X + (sprite.frameSize.X));

                            }
                            else if (wallToPlayer.X <= 0)
                            {
                                comSprite.setPositionX(sprite.getPosition().X - comSprite.frameSize.X);
                            }
                        }
                        else
                        {
                            if (wallToPlayer.Y >= 0)
                            {
                                comSprite.setPositionY(sprite.getPosition().Y + (sprite.frameSize.Y));

                            }
                            else if (wallToPlayer.Y <= 0)
                            {
                                comSprite.setPositionY(sprite.getPosition().Y - comSprite.frameSize.Y);
                            }
                        }
                    }
                }
            }

            // Computer sprites are updated after the wall push, then clamped into playArea like
            // the other sprites.
            foreach (AutomatedSprite comSprite in comList)
            {
                comSprite.Update(gameTime, graphics);
                // make it so player cant move beyond top bound
                if (comSprite.getPosition().X < playArea.Left)
                    comSprite.setPositionX(playArea.Left);
                if (comSprite.getPosition().Y < playArea.Top)
                    comSprite.setPositionY(playArea.Top);
                if (comSprite.getPosition().X > playArea.Width + playArea.Left - comSprite.frameSize.X)
                    comSprite.setPositionX(playArea.Width + playArea.Left - comSprite.frameSize.X);
                if (comSprite.getPosition().Y > playArea.Height + playArea.Top - comSprite.frameSize.Y)
                    comSprite.setPositionY(playArea.Height + playArea.Top - comSprite.frameSize.Y);
            }
            #endregion

            //checking collisions for sword and players
            foreach (Sprite sword in swordList)
            {
                foreach (UserControlledSprite player in playerList)
                {
                    // Any player not in godMode who touches a sword dies; the sword is not removed
                    // here, so one sword can hit several players on one frame.
                    if (sword.collisionRect.Intersects(player.collisionRect))
                    {
                        if (!player.godMode)
                        {
                            // The sword's owner is found by matching its playerIDa to playerID
                            // and, if human and connected, gets a 0.7 rumble; the victim gets full
                            // strength below.
                            foreach (UserControlledSprite otherPlayer in playerList)
                            {
                                if (sword.playerIDa == otherPlayer.playerID)
                                {
                                    GamePadState gps3 = GamePad.GetState(otherPlayer.controllerIndex);

                                    if (gps3.IsConnected)
                                    {
                                        if (otherPlayer.isHuman)
                                            otherPlayer.vibrate(0.7f, 0.7f);
                                    }
                                }
                            }

                            GamePadState gps = GamePad.GetState(player.controllerIndex);

                            if (gps.IsConnected)
                            {
                                if (player.isHuman)
                                    player.vibrate(1.0f, 1.0f);
                            }
                            player.toggleisAlive();
                            death.Play();

                            // Every pickup shield on the victim has isAlive set false directly, so
                            // a pickup shield does not stop a sword.
                            foreach (Shield shield in ShieldList)
                            {
                                if (player == shield.playerOn)
                                {
                                    shield.isAlive = false;
                                }
                            }

                        }
                    }
                }
            }

            foreach (UserControlledSprite player in playerList)
            {
                // The player updates itself first, so the cell and movement checks below work from
                // its new position.
                player.Update(gameTime, graphics, this);

                // godTimer grows only while godMode is set.
                if (player.godMode)
                    player.godTimer += gameTime.ElapsedGameTime;

                // Seconds above 2 is first true at 3 s; godMode is cleared and the player's gold
                // shield, if any, leaves godList.
                if (player.godTimer.Seconds > 2)
                {
                    player.godMode = false;
                    // shieldOff starts as a throwaway Shield so the variable has a value; it is
                    // replaced by the player's gold shield when one is in godList, and only then
                    // removed. If several match, the last one found is removed.
                    Shield shieldOff = new Shield(player, goldShield, Vector2.Zero, Point.Zero);
                    bool shieldToggle = false;
                    foreach (Shield shield in godList)
                    {
                        if (shield.playerOn == player)
                        {
                            shieldOff = shield;
                            shieldToggle = true;
                        }
                    }
                    if (shieldToggle)
                        godList.Remove(shieldOff);
                }


                // If at most one of the four directions is allowed, all four are opened again.
                // With only up allowed, the third clause matches and the player is released before
                // the cell checks below rebuild the permissions.
                if (player.upAllowed != true && player.downAllowed != true && player.rightAllowed != true || player.upAllowed != true && player.downAllowed != true && player.leftAllowed != true ||
                    player.leftAllowed != true && player.downAllowed != true && player.rightAllowed != true ||
                    player.upAllowed != true && player.leftAllowed != true && player.rightAllowed != true)
                {
                    player.upAllowed = true;
                    player.downAllowed = true;
                    player.leftAllowed = true;
                    player.rightAllowed = true;
                }

                // Cells in spriteList that the player overlaps pull the player onto their line
                // across the direction of travel: horizontal movement sets Y to the cell's Y minus
                // 41, vertical movement sets X to the cell's X minus 30.
                foreach (Sprite mirror in spriteList)
                {
                    if (player.collisionRect.Intersects(mirror.collisionRect))
                    {
                        if (player.getdirectioncheck() == "right" || player.getdirectioncheck() == "left" || player.getdirectioncheck() == "standright" || player.getdirectioncheck() == "standleft")
                        {
                            player.setPositionY(mirror.position.Y - 41);
                        }

                        if (player.getdirectioncheck() == "up" || player.getdirectioncheck() == "down" || player.getdirectioncheck() == "standup" || player.getdirectioncheck() == "standdown")
                        {
                            player.setPositionX(mirror.position.X - 30);
                        }

                        // previousCell is the cell the player counts as standing in. It changes
                        // only when the player no longer overlaps the old one, so while two cells
                        // overlap the player the old one is kept. Each change clears all drag
                        // flags and permissions.
                        if (player.previousCell == null)
                        {
                            player.previousCell = mirror;
                            player.rightDrag = false;
                            player.upDrag = false;
                            player.downDrag = false;
                            player.leftDrag = false;
                            player.upAllowed = false;
                            player.downAllowed = false;
                            player.leftAllowed = false;
                            player.rightAllowed = false;
                        }
                        else
                        {
                            if (!player.collisionRect.Intersects(player.previousCell.collisionRect))
                            {
                                player.previousCell = mirror;
                                player.rightDrag = false;
                                player.upDrag = false;
                                player.downDrag = false;
                                player.leftDrag = false;
                                player.upAllowed = false;
                                player.downAllowed = false;
                                player.leftAllowed = false;
                                player.rightAllowed = false;
                            }
                        }
                    }
                }

                foreach (Sprite mirror in totalMirrorList)
                {
                    // Mirror cells in totalMirrorList count as cells too, but without the line
                    // snapping.
                    if (player.collisionRect.Intersects(mirror.collisionRect))
                    {
                        if (player.previousCell == null)
                        {
                            player.previousCell = mirror;
                            player.rightDrag = false;
                            player.upDrag = false;
                            player.downDrag = false;
                            player.leftDrag = false;
                            player.upAllowed = false;
                            player.downAllowed = false;
                            player.leftAllowed = false;
                            player.rightAllowed = false;
                        }
                        else
                        {
                            if (!player.collisionRect.Intersects(player.previousCell.collisionRect))
                            {
                                player.previousCell = mirror;
                                player.rightDrag = false;
                                player.upDrag = false;
                                player.downDrag = false;
                                player.leftDrag = false;
                                player.upAllowed = false;
                                player.downAllowed = false;
                                player.leftAllowed = false;
                                player.rightAllowed = false;
                            }
                        }
                    }
                }

                // With a current cell, all permissions and drags are cleared and rebuilt every
                // frame: first from how far the player is into the cell, then from the paths grid.
                if (player.previousCell != null)
                {
                    player.rightDrag = false;
                    player.upDrag = false;
                    player.downDrag = false;
                    player.leftDrag = false;
                    player.upAllowed = false;
                    player.downAllowed = false;
                    player.leftAllowed = false;
                    player.rightAllowed = false;

                    //necessary movement calculation
                    switch (player.getdirectioncheck())
                    {
                        case "down":
                            {
                                // Moving down, the player may keep going only while its top edge
                                // is less than 15 pixels below the cell's top, and may always turn
                                // back up. With the cell top at 300, a top of 310 allows down and
                                // 316 does not, unless the grid check below reopens it.
                                if (player.collisionRect.Top < player.previousCell.collisionRect.Top + 15)
                                    player.downAllowed = true;
                                player.upAllowed = true;
                                break;
                            }
                        case "standdown":
                            {
                                if (player.collisionRect.Top < player.previousCell.collisionRect.Top + 15)
                                    player.downAllowed = true;
                                player.upAllowed = true;
                                break;
                            }
                        case "up":
                            {
                                // Moving up, the bottom edge must be within 15 pixels of the
                                // cell's bottom to keep going; down is always allowed.
                                if (player.collisionRect.Bottom > player.previousCell.collisionRect.Bottom - 15)
                                    player.upAllowed = true;
                                player.downAllowed = true;
                                break;
                            }
                        case "standup":
                            {
                                if (player.collisionRect.Bottom > player.previousCell.collisionRect.Bottom - 15)
                                    player.upAllowed = true;
                                player.downAllowed = true;
                                break;
                            }
                        case "right":
                            {
                                // Moving right, the left edge must be less than 15 pixels past the
                                // cell's left; left is always allowed.
                                if (player.collisionRect.Left < player.previousCell.collisionRect.Left + 15)
                                    player.rightAllowed = true;
                                player.leftAllowed = true;
                                break;
                            }
                        case "standright":
                            {
                                if (player.collisionRect.Left < player.previousCell.collisionRect.Left + 15)
                                    player.rightAllowed = true;
                                player.leftAllowed = true;
                                break;
                            }
                        case "left":
                            {
                                // Moving left, the right edge must be within 15 pixels of the
                                // cell's right; right is always allowed.
                                if (player.collisionRect.Right > player.previousCell.collisionRect.Right - 15)
                                    player.leftAllowed = true;
                                player.rightAllowed = true;
                                break;
                            }
                        case "standleft":
                            {
                                if (player.collisionRect.Right > player.previousCell.collisionRect.Right - 15)
                                    player.leftAllowed = true;
                                player.rightAllowed = true;
                                break;
                            }

                    }
                    //end of necessary movement calculation


                    if (player.previousCell.row != 0)
                    {
                        //test up
                        if (paths[player.previousCell.row - 1, player.previousCell.column] == 0)
                        {
                            // A 0 in paths[row, column] is treated as passable. If the cell above
                            // is passable, up is allowed outright and any up drag is cancelled.
                            // The row 0 branch further down skips this test, so the grid is never
                            // read above the first row.
                            player.upAllowed = true;
                            player.upDrag = false;
                        }
                        else
                        {
                            //test up left
                            if (player.previousCell.column != 0)
                            {
                                // Cell above blocked: if the up-left cell is passable, the player
                                // is more than 3 pixels left of the cell's centre, the left cell
                                // is passable and no drag is running, upDrag is set with
                                // targetIsAboveOrRight false and the current cell as goalSprite.
                                // For a cell centre X of 200, a player centre X of 196 qualifies
                                // and 198 does not.
                                if (paths[player.previousCell.row - 1, player.previousCell.column - 1] == 0)
                                {
                                    if (Math.Abs(player.collisionRect.Center.X - player.previousCell.collisionRect.Center.X) > 3)
                                        if (player.collisionRect.Center.X < player.previousCell.collisionRect.Center.X)
                                        {
                                            if (paths[player.previousCell.row, player.previousCell.column - 1] == 0)
                                            {
                                                if (!player.rDraggingFlag && !player.lDraggingFlag && !player.uDraggingFlag && !player.dDraggingFlag)
                                                {
                                                    player.upDrag = true;
                                                    player.targetIsAboveOrRight = false;
                                                    player.goalSprite = player.previousCell;
                                                }
                                            }
                                        }
                                }
                            }
                            //end of test up left

                            //test up right
                            if (player.previousCell.column != paths.GetLength(1) - 1)
                            {
                                // The up-right form of that rule: more than 3 pixels right of
                                // centre with the right and up-right cells passable sets upDrag
                                // with targetIsAboveOrRight true. The player cannot be both left
                                // and right of centre, so at most one of the two sets the drag.
                                if (paths[player.previousCell.row - 1, player.previousCell.column + 1] == 0)
                                {
                                    if (Math.Abs(player.collisionRect.Center.X - player.previousCell.collisionRect.Center.X) > 3)
                                        if (player.collisionRect.Center.X > player.previousCell.collisionRect.Center.X)
                                        {
                                            if (paths[player.previousCell.row, player.previousCell.column + 1] == 0)
                                            {
                                                if (!player.rDraggingFlag && !player.lDraggingFlag && !player.uDraggingFlag && !player.dDraggingFlag)
                                                {
                                                    player.upDrag = true;
                                                    player.targetIsAboveOrRight = true;
                                                    player.goalSprite = player.previousCell;
                                                }
                                            }
                                        }
                                }
                            }
                            //end of test up right
                        }

                        //end of test up

                        //test down
                        if (player.previousCell.row != paths.GetLength(0) - 1)
                        {
                            // Down test, skipped on the last row: a passable cell below allows
                            // down and cancels the down drag; otherwise the diagonal drag checks
                            // run.
                            if (paths[player.previousCell.row + 1, player.previousCell.column] == 0)
                            {
                                player.downAllowed = true;
                                player.downDrag = false;
                            }
                            else
                            {
                                //test down left
                                if (player.previousCell.column != 0)
                                {
                                    if (paths[player.previousCell.row + 1, player.previousCell.column - 1] == 0)
                                    {
                                        // Down-left drag: same 3-pixel offset and
                                        // passable-neighbour rule, setting downDrag with
                                        // targetIsAboveOrRight false.
                                        if (Math.Abs(player.collisionRect.Center.X - player.previousCell.collisionRect.Center.X) > 3)
                                            if (player.collisionRect.Center.X < player.previousCell.collisionRect.Center.X)
                                            {
                                                if (paths[player.previousCell.row, player.previousCell.column - 1] == 0)
                                                {
                                                    if (!player.rDraggingFlag && !player.lDraggingFlag && !player.uDraggingFlag && !player.dDraggingFlag)
                                                    {
                                                        player.downDrag = true;
                                                        player.targetIsAboveOrRight = false;
                                                        player.goalSprite = player.previousCell;
                                                    }
                                                }
                                            }
                                    }
                                }
                                //end of test down left

                                //test down right
                                if (player.previousCell.column != paths.GetLength(1) - 1)
                                {
                                    if (paths[player.previousCell.row + 1, player.previousCell.column + 1] == 0)
                                    {
                                        // Down-right drag, with targetIsAboveOrRight true.
                                        if (Math.Abs(player.collisionRect.Center.X - player.previousCell.collisionRect.Center.X) > 3)
                                            if (player.collisionRect.Center.X > player.previousCell.collisionRect.Center.X)
                                            {
                                                if (paths[player.previousCell.row, player.previousCell.column + 1] == 0)
                                                {
                                                    if (!player.rDraggingFlag && !player.lDraggingFlag && !player.uDraggingFlag && !player.dDraggingFlag)
                                                    {
                                                        player.downDrag = true;
                                                        player.targetIsAboveOrRight = true;
                                                        player.goalSprite = player.previousCell;
                                                    }
                                                }
                                            }
                                    }
                                }
                                //end of test down right
                            }
                        }
                    }
                    else
                    {
                        // Row 0: the up tests are skipped and the down test reads row 1 directly,
                        // so paths must have at least two rows.
                        if (paths[player.previousCell.row + 1, player.previousCell.column] == 0)
                        {
                            player.downAllowed = true;
                            player.downDrag = false;
                        }
                        else
                        {
                            //test down left
                            if (player.previousCell.column != 0)
                            {
                                if (paths[player.previousCell.row + 1, player.previousCell.column - 1] == 0)
                                {
                                    if (Math.Abs(player.collisionRect.Center.X - player.previousCell.collisionRect.Center.X) > 3)
                                        if (player.collisionRect.Center.X < player.previousCell.collisionRect.Center.X)
                                        {
                                            if (paths[player.previousCell.row, player.previousCell.column - 1] == 0)
                                            {
                                                if (!player.rDraggingFlag && !player.lDraggingFlag && !player.uDraggingFlag && !player.dDraggingFlag)
                                                {
                                                    player.downDrag = true;
                                                    player.targetIsAboveOrRight = false;
                                                    player.goalSprite = player.previousCell;
                                                }
                                            }
                                        }
                                }
                            }
                            //end of test down left

                            //test down right
                            if (player.previousCell.column != paths.GetLength(1) - 1)
                            {
                                if (paths[player.previousCell.row + 1, player.previousCell.column + 1] == 0)
                                {
                                    if (Math.Abs(player.collisionRect.Center.X - player.previousCell.collisionRect.Center.X) > 3)
                                        if (player.collisionRect.Center.X > player.previousCell.collisionRect.Center.X)
                                        {
                                            if (paths[player.previousCell.row, player.previousCell.column + 1] == 0)
                                            {
                                                if (!player.rDraggingFlag && !player.lDraggingFlag && !player.uDraggingFlag && !player.dDraggingFlag)
                                                {
                                                    player.downDrag = true;
                                                    player.targetIsAboveOrRight = true;
                                                    player.goalSprite = player.previousCell;
                                                }
                                            }
                                        }
                                }
                            }
                            //end of test down right
                        }
                    }

                    //test left
                    if (player.previousCell.column != 0)
                    {
                        // Left test, skipped in column 0: a passable cell to the left allows left
                        // and cancels the left drag; otherwise a vertical offset of more than 3
                        // pixels from the cell's centre picks a left-up or left-down drag.
                        if (paths[player.previousCell.row, player.previousCell.column - 1] == 0)
                        {
                            player.leftAllowed = true;
                            player.leftDrag = false;
                        }
                        else
                        {
                            //test left up
                            if (player.previousCell.row != 0)
                            {
                                if (paths[player.previousCell.row - 1, player.previousCell.column - 1] == 0)
                                {
                                    // Left-up drag: player centre more than 3 pixels above the
                                    // cell's centre with the up and up-left cells passable;
                                    // targetIsAboveOrRight is true because the target is above.
                                    if (Math.Abs(player.collisionRect.Center.Y - player.previousCell.collisionRect.Center.Y) > 3)
                                        if (player.collisionRect.Center.Y < player.previousCell.collisionRect.Center.Y)
                                        {
                                            if (paths[player.previousCell.row - 1, player.previousCell.column] == 0)
                                            {
                                                if (!player.rDraggingFlag && !player.lDraggingFlag && !player.uDraggingFlag && !player.dDraggingFlag)
                                                {
                                                    player.leftDrag = true;
                                                    player.targetIsAboveOrRight = true;
                                                    player.goalSprite = player.previousCell;
                                                }
                                            }
                                        }
                                }
                            }
                            //end of test left up

                            //test left down
                            if (player.previousCell.row != paths.GetLength(0) - 1)
                            {
                                if (paths[player.previousCell.row + 1, player.previousCell.column - 1] == 0)
                                {
                                    // Left-down drag, with targetIsAboveOrRight false.
                                    if (Math.Abs(player.collisionRect.Center.Y - player.previousCell.collisionRect.Center.Y) > 3)
                                        if (player.collisionRect.Center.Y > player.previousCell.collisionRect.Center.Y)
                                        {
                                            if (paths[player.previousCell.row + 1, player.previousCell.column] == 0)
                                            {
                                                if (!player.rDraggingFlag && !player.lDraggingFlag && !player.uDraggingFlag && !player.dDraggingFlag)
                                                {
                                                    player.leftDrag = true;
                                                    player.targetIsAboveOrRight = false;
                                                    player.goalSprite = player.previousCell;
                                                }
                                            }
                                        }
                                }
                            }
                            //end of test left down
                        }
                        // The right test sits inside the column-not-0 block, and column 0 gets its
                        // own copy in the else branch; it is skipped in the last column.
                        if (player.previousCell.column != paths.GetLength(1) - 1)
                        {
                            if (paths[player.previousCell.row, player.previousCell.column + 1] == 0)
                            {
                                player.rightAllowed = true;
                                player.rightDrag = false;
                            }
                            else
                            {
                                if (player.previousCell.row != 0)
                                {
                                    // Right-up drag: more than 3 pixels above centre with the up
                                    // and up-right cells passable, targetIsAboveOrRight true.
                                    if (paths[player.previousCell.row - 1, player.previousCell.column + 1] == 0)
                                    {
                                        if (Math.Abs(player.collisionRect.Center.Y - player.previousCell.collisionRect.Center.Y) > 3)
                                            if (player.collisionRect.Center.Y < player.previousCell.collisionRect.Center.Y)
                                            {
                                                if (paths[player.previousCell.row - 1, player.previousCell.column] == 0)
                                                {
                                                    if (!player.rDraggingFlag && !player.lDraggingFlag && !player.uDraggingFlag && !player.dDraggingFlag)
                                                    {
                                                        player.rightDrag = true;
                                                        player.targetIsAboveOrRight = true;
                                                        player.goalSprite = player.previousCell;
                                                    }
                                                }
                                            }
                                    }
                                }
                                if (player.previousCell.row != paths.GetLength(0) - 1)
                                {
                                    // Right-down drag, with targetIsAboveOrRight false.
                                    if (paths[player.previousCell.row + 1, player.previousCell.column + 1] == 0)
                                    {
                                        if (Math.Abs(player.collisionRect.Center.Y - player.previousCell.collisionRect.Center.Y) > 3)
                                            if (player.collisionRect.Center.Y > player.previousCell.collisionRect.Center.Y)
                                            {
                                                if (paths[player.previousCell.row + 1, player.previousCell.column] == 0)
                                                {
                                                    if (!player.rDraggingFlag && !player.lDraggingFlag && !player.uDraggingFlag && !player.dDraggingFlag)
                                                    {
                                                        player.rightDrag = true;
                                                        player.targetIsAboveOrRight = false;
                                                        player.goalSprite = player.previousCell;
                                                    }
                                                }
                                            }
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // Column 0: the left test is skipped and the right test reads column 1
                        // directly, so paths must have at least two columns.
                        if (paths[player.previousCell.row, player.previousCell.column + 1] == 0)
                        {
                            player.rightAllowed = true;
                            player.rightDrag = false;
                        }
                        else
                        {
                            if (player.previousCell.row != 0)
                            {
                                if (paths[player.previousCell.row - 1, player.previousCell.column + 1] == 0)
                                {
                                    if (Math.Abs(player.collisionRect.Center.Y - player.previousCell.collisionRect.Center.Y) > 3)
                                        if (player.collisionRect.Center.Y < player.previousCell.collisionRect.Center.Y)
                                        {
                                            if (paths[player.previousCell.row - 1, player.previousCell.column] == 0)
                                            {
                                                if (!player.rDraggingFlag && !player.lDraggingFlag && !player.uDraggingFlag && !player.dDraggingFlag)
                                                {
                                                    player.rightDrag = true;
                                                    player.targetIsAboveOrRight = true;
                                                    player.goalSprite = player.previousCell;
                                                }
                                            }
                                        }
                                }
                            }
                            if (player.previousCell.row != paths.GetLength(0) - 1)
                            {
                                if (paths[player.previousCell.row + 1, player.previousCell.column + 1] == 0)
                                {
                                    if (Math.Abs(player.collisionRect.Center.Y - player.previousCell.collisionRect.Center.Y) > 3)
                                        if (player.collisionRect.Center.Y > player.previousCell.collisionRect.Center.Y)
                                        {
                                            if (paths[player.previousCell.row + 1, player.previousCell.column] == 0)
                                            {
                                                if (!player.rDraggingFlag && !player.lDraggingFlag && !player.uDraggingFlag && !player.dDraggingFlag)
                                                {
                                                    player.targetIsAboveOrRight = false;
                                                    player.rightDrag = true;
                                                    player.goalSprite = player.previousCell;
                                                }
                                            }
                                        }
                                }
                            }
                        }
                    }
                }
                //shoot projectiles
                if (player.laserShotFlag == 0 && !player.getSword())
                {
                    // When no shot is animating and getSword() is false, the texture follows the
                    // facing: a (3, 0) walking sheet for moving directions and a (1, 0) standing
                    // sheet for stand directions, chosen per playerID 1 to 4; other IDs keep their
                    // current texture.
                    switch (player.getdirectioncheck())
                    {
                        case "left":
                            switch (player.playerID)
                            {
                                case 1:
                                    player.textureImage = playerBlueleft;
                                    // The walking frame is reset only when the sheet size changes,
                                    // so an ongoing walk keeps animating across frames; a player
                                    // coming from a (1, 0) standing sheet starts again at frame
                                    // (0, 0).
                                    if (player.sheetSize != new Point(3, 0))
                                    {
                                        player.sheetSize = new Point(3, 0);
                                        player.currentFrame = new Point(0, 0);
                                    }

                                    break;
                                case 2:
                                    player.textureImage = playerRedleft;
                                    if (player.sheetSize != new Point(3, 0))
                                    {
                                        player.sheetSize = new Point(3, 0);
                                        player.currentFrame = new Point(0, 0);
                                    }
                                    break;
                                case 3:
                                    player.textureImage = playerPurpleleft;
                                    if (player.sheetSize != new Point(3, 0))
                                    {
                                        player.sheetSize = new Point(3, 0);
                                        player.currentFrame = new Point(0, 0);
                                    }
                                    break;
                                case 4:
                                    player.textureImage = playerGreenleft;
                                    if (player.sheetSize != new Point(3, 0))
                                    {
                                        player.sheetSize = new Point(3, 0);
                                        player.currentFrame = new Point(0, 0);
                                    }
                                    break;
                            }
                            break;
                        case "up":
                            switch (player.playerID)
                            {
                                case 1:
                                    player.textureImage = playerBlueup;
                                    if (player.sheetSize != new Point(3, 0))
                                    {
                                        player.sheetSize = new Point(3, 0);
                                        player.currentFrame = new Point(0, 0);
                                    }
                                    break;
                                case 2:
                                    player.textureImage = playerRedup;
                                    if (player.sheetSize != new Point(3, 0))
                                    {
                                        player.sheetSize = new Point(3, 0);
                                        player.currentFrame = new Point(0, 0);
                                    }
                                    break;
                                case 3:
                                    player.textureImage = playerPurpleup;
                                    if (player.sheetSize != new Point(3, 0))
                                    {
                                        player.sheetSize = new Point(3, 0);
                                        player.currentFrame = new Point(0, 0);
                                    }
                                    break;
                                case 4:
                                    player.textureImage = playerGreenup;
                                    if (player.sheetSize != new Point(3, 0))
                                    {
                                        player.sheetSize = new Point(3, 0);
                                        player.currentFrame = new Point(0, 0);
                                    }
                                    break;
                            }
                            break;
                        case "down":
                            switch (player.playerID)
                            {
                                case 1:
                                    player.textureImage = playerBluedown;
                                    if (player.sheetSize != new Point(3, 0))
                                    {
                                        player.sheetSize = new Point(3, 0);
                                        player.currentFrame = new Point(0, 0);
                                    }
                                    break;
                                case 2:
                                    player.textureImage = playerReddown;
                                    if (player.sheetSize != new Point(3, 0))
                                    {
                                        player.sheetSize = new Point(3, 0);
                                        player.currentFrame = new Point(0, 0);
                                    }
                                    break;
                                case 3:
                                    player.textureImage = playerPurpledown;
                                    if (player.sheetSize != new Point(3, 0))
                                    {
                                        player.sheetSize = new Point(3, 0);
                                        player.currentFrame = new Point(0, 0);
                                    }
                                    break;
                                case 4:
                                    player.textureImage = playerGreendown;
                                    if (player.sheetSize != new Point(3, 0))
                                    {
                                        player.sheetSize = new Point(3, 0);
                                        player.currentFrame = new Point(0, 0);
                                    }
                                    break;
                            }
                            break;
                        case "right":
                            switch (player.playerID)
                            {
                                case 1:
                                    player.textureImage = playerBlueright;
                                    if (player.sheetSize != new Point(3, 0))
                                    {
                                        player.sheetSize = new Point(3, 0);
                                        player.currentFrame = new Point(0, 0);
                                    }
                                    break;
                                case 2:
                                    player.textureImage = playerRedright;
                                    if (player.sheetSize != new Point(3, 0))
                                    {
                                        player.sheetSize = new Point(3, 0);
                                        player.currentFrame = new Point(0, 0);
                                    }
                                    break;
                                case 3:
                                    player.textureImage = playerPurpleright;
                                    if (player.sheetSize != new Point(3, 0))
                                    {
                                        player.sheetSize = new Point(3, 0);
                                        player.currentFrame = new Point(0, 0);
                                    }
                                    break;
                                case 4:
                                    player.textureImage = playerGreenright;
                                    if (player.sheetSize != new Point(3, 0))
                                    {
                                        player.sheetSize = new Point(3, 0);
                                        player.currentFrame = new Point(0, 0);
                                    }
                                    break;
                            }
                            break;
                        case "standleft":
                            switch (player.playerID)
                            {
                                case 1:
                                    player.textureImage = playerBlueleftStand;
                                    // Standing sheets are reset to frame (0, 0) on every call.
                                    player.sheetSize = new Point(1, 0);
                                    player.currentFrame = new Point(0, 0);
                                    break;
                                case 2:
                                    player.textureImage = playerRedleftStand;
                                    player.sheetSize = new Point(1, 0);
                                    player.currentFrame = new Point(0, 0);
                                    break;
                                case 3:
                                    player.textureImage = playerPurpleleftStand;
                                    player.sheetSize = new Point(1, 0);
                                    player.currentFrame = new Point(0, 0);
                                    break;
                                case 4:
                                    player.textureImage = playerGreenleftStand;
                                    player.sheetSize = new Point(1, 0);
                                    player.currentFrame = new Point(0, 0);
                                    break;
                            }
                            break;
                        case "standup":
                            switch (player.playerID)
                            {
                                case 1:
                                    player.textureImage = playerBlueupStand;
                                    player.sheetSize = new Point(1, 0);
                                    player.currentFrame = new Point(0, 0);
                                    break;
                                case 2:
                                    player.textureImage = playerRedupStand;
                                    player.sheetSize = new Point(1, 0);
                                    player.currentFrame = new Point(0, 0);
                                    break;
                                case 3:
                                    player.textureImage = playerPurpleupStand;
                                    player.sheetSize = new Point(1, 0);
                                    player.currentFrame = new Point(0, 0);
                                    break;
                                case 4:
                                    player.textureImage = playerGreenupStand;
                                    player.sheetSize = new Point(1, 0);
                                    player.currentFrame = new Point(0, 0);
                                    break;
                            }
                            break;
                        case "standdown":
                            switch (player.playerID)
                            {
                                case 1:
                                    player.textureImage = playerBluedownStand;
                                    player.sheetSize = new Point(1, 0);
                                    player.currentFrame = new Point(0, 0);
                                    break;
                                case 2:
                                    player.textureImage = playerReddownStand;
                                    player.sheetSize = new Point(1, 0);
                                    player.currentFrame = new Point(0, 0);
                                    break;
                                case 3:
                                    player.textureImage = playerPurpledownStand;
                                    player.sheetSize = new Point(1, 0);
                                    player.currentFrame = new Point(0, 0);
                                    break;
                                case 4:
                                    player.textureImage = playerGreendownStand;
                                    player.sheetSize = new Point(1, 0);
                                    player.currentFrame = new Point(0, 0);
                                    break;
                            }
                            break;
                        case "standright":
                            switch (player.playerID)
                            {
                                case 1:
                                    player.textureImage = playerBluerightStand;
                                    player.sheetSize = new Point(1, 0);
                                    player.currentFrame = new Point(0, 0);
                                    break;
                                case 2:
                                    player.textureImage = playerRedrightStand;
                                    player.sheetSize = new Point(1, 0);
                                    player.currentFrame = new Point(0, 0);
                                    break;
                                case 3:
                                    player.textureImage = playerPurplerightStand;
                                    player.sheetSize = new Point(1, 0);
                                    player.currentFrame = new Point(0, 0);
                                    break;
                                case 4:
                                    player.textureImage = playerGreenrightStand;
                                    player.sheetSize = new Point(1, 0);
                                    player.currentFrame = new Point(0, 0);
                                    break;
                            }
                            break;
                    }
                }
                //check if laser is created, if it is create laser
                if (player.getLaser().Active)
                {
                    // A laser the player has made is taken into play: each of this player's meters
                    // drops one phase, not below 0, and is rebuilt with reconstruct.
                    foreach (HudItem laserMeter in LaserHudList)
                    {
                        if (laserMeter.playerIDa == player.playerID)
                        {
                            if (laserMeter.phase != 0)
                                laserMeter.phase--;
                            laserMeter.reconstruct();
                        }
                    }
                    // The laser joins laserList and its Active flag is cleared, so the same laser
                    // is not added again on the next frame.
                    laserList.Add(player.getLaser());
                    player.getLaser().Active = false;
                    laserShoot.Play();
                }

                if (player.getSwordCreate())
                {
                    // Swords start at the collision rectangle's top-left and move to the facing
                    // side: up and left go back 30 times scaler, down and right go past the
                    // rectangle plus 10 times scaler. Vertical facings use 64 by 20, horizontal
                    // ones 20 by 64. With scaler 1, a rectangle at (100, 200) sized 40 by 60
                    // facing down gives (100, 270).
                    Vector2 swordPosition = new Vector2(player.collisionRect.X, player.collisionRect.Y);
                    switch (player.getdirectioncheck())
                    {
                        case "up":
                            swordPosition.Y -= 30 * scaler;
                            swordTexSizeChange.X = 64;
                            swordTexSizeChange.Y = 20;
                            break;
                        case "down":
                            swordPosition.Y += player.collisionRect.Height + 10 * scaler;
                            swordTexSizeChange.X = 64;
                            swordTexSizeChange.Y = 20;
                            break;
                        case "right":
                            swordPosition.X += player.collisionRect.Width + 10 * scaler;
                            swordTexSizeChange.X = 20;
                            swordTexSizeChange.Y = 64;
                            break;
                        case "left":
                            swordPosition.X -= 30 * scaler;
                            swordTexSizeChange.X = 20;
                            swordTexSizeChange.Y = 64;
                            break;
                        case "standup":
                            swordPosition.Y -= 30 * scaler;
                            swordTexSizeChange.X = 64;
                            swordTexSizeChange.Y = 20;
                            break;
                        case "standdown":
                            swordPosition.Y += player.collisionRect.Height + 10 * scaler;
                            swordTexSizeChange.X = 64;
                            swordTexSizeChange.Y = 20;
                            break;
                        case "standright":
                            swordPosition.X += player.collisionRect.Width + 10 * scaler;
                            swordTexSizeChange.X = 20;
                            swordTexSizeChange.Y = 64;
                            break;
                        case "standleft":
                            swordPosition.X -= 30 * scaler;
                            swordTexSizeChange.X = 20;
                            swordTexSizeChange.Y = 64;
                            break;
                    }

                    // The sword is built with no speed and the chosen size, tagged with the
                    // player's ID so sword hits can find its owner, and the create flag is cleared
                    // so one request makes one sword.
                    AutomatedSprite sword = new AutomatedSprite(swordTex, swordPosition,
                        Vector2.Zero,
                        swordTexSizeChange,
                        0,
                        0);
                    sword.setParent(player.playerID);
                    swordList.Add(sword);
                    player.setSwordCreate(false);
                    player.swordAniFlag = true;
                    // SoundEffect.Play takes volume, pitch and pan: 0.9 volume, unchanged pitch,
                    // centred.
                    swordSwing.Play(0.9f, 0, 0);
                }
            }

            // Each ghost is handled by the colour matching its playerIDa.
            foreach (AutomatedSprite ghosting in ghostList)
            {
                switch (ghosting.playerIDa)
                {
                    case 1:
                        // Until the colour's ghost timer shows Seconds 1 and Milliseconds 400 or
                        // more, the ghost animates; from then, first at 1.4 s, toggleisAlive is
                        // called and rumble is cleared. At 1.45 s the components are 1 and 450, so
                        // the test passes.
                        if (ghostLife1.Milliseconds >= 400
                            && ghostLife1.Seconds >= 1)
                        {
                            ghosting.toggleisAlive();
                            GamePad.SetVibration(playerBlue.controllerIndex, 0.0f, 0.0f);
                        }
                        else
                            ghosting.Update(gameTime, graphics);

                        // The same test then hands the ghost over to the warp-out stage.
                        if (ghostLife1.Milliseconds >= 400
                            && ghostLife1.Seconds >= 1)
                        {
                            // BlueWarp is built only when the field is null, 90 by 90, and reused
                            // on later deaths; its position is set below either way.
                            if (BlueWarp == null)
                            {
                                BlueWarp = new AutomatedSprite(blueWarp,
                                                    new Vector2(ghosting.collisionRect.Left, ghosting.collisionRect.Top),
                                                        new Point(90, 90),
                                                        0,
                                                        new Point(0, 0),
                                                        new Point(6, 1),
                                                        Vector2.Zero,
                                                        70);
                            }

                            // The WarpList check lets the hand-over run only while the image is
                            // not already showing: the image goes 16 pixels right of and below the
                            // ghost's top-left, blueWarpLife is zeroed for the warp-out timing and
                            // warpOut plays. A ghost rectangle at (300, 200) puts the image at
                            // (316, 216).
                            if (!WarpList.Contains(BlueWarp))
                            {
                                BlueWarp.position = new Vector2(ghosting.collisionRect.Left + 16, ghosting.collisionRect.Top + 16);
                                WarpList.Add(BlueWarp);
                                blueWarpLife = new TimeSpan(0, 0, 0, 0, 0);
                                warpOut.Play();
                            }
                        }
                        break;
                    // Red ghost, same steps with ghostLife2, RedWarp, redWarpLife and playerRed's
                    // controller.
                    case 2:
                        if (ghostLife2.Milliseconds >= 400
                            && ghostLife2.Seconds >= 1)
                        {
                            ghosting.toggleisAlive();
                            GamePad.SetVibration(playerRed.controllerIndex, 0.0f, 0.0f);
                        }
                        else
                            ghosting.Update(gameTime, graphics);

                        if (ghostLife2.Milliseconds >= 400
                            && ghostLife2.Seconds >= 1)
                        {
                            if (RedWarp == null)
                            {
                                RedWarp = new AutomatedSprite(redWarp,
                                                    new Vector2(ghosting.collisionRect.Left, ghosting.collisionRect.Top),
                                                        new Point(90, 90),
                                                        0,
                                                        new Point(0, 0),
                                                        new Point(6, 1),
                                                        Vector2.Zero,
                                                        70);
                            }

                            if (!WarpList.Contains(RedWarp))
                            {
                                RedWarp.position = new Vector2(ghosting.collisionRect.Left + 16, ghosting.collisionRect.Top + 16);
                                WarpList.Add(RedWarp);
                                redWarpLife = new TimeSpan(0, 0, 0, 0, 0);
                                warpOut.Play();
                            }
                        }
                        break;
                    // Purple ghost, same steps with ghostLife3, PurpleWarp and purpleWarpLife.
                    case 3:
                        if (ghostLife3.Milliseconds >= 400
                            && ghostLife3.Seconds >= 1)
                        {
                            ghosting.toggleisAlive();
                            GamePad.SetVibration(playerPurple.controllerIndex, 0.0f, 0.0f);
                        }
                        else
                            ghosting.Update(gameTime, graphics);

                        if (ghostLife3.Milliseconds >= 400
                            && ghostLife3.Seconds >= 1)
                        {
                            if (PurpleWarp == null)
                            {
                                PurpleWarp = new AutomatedSprite(purpleWarp,
                                                    new Vector2(ghosting.collisionRect.Left, ghosting.collisionRect.Top),
                                                        new Point(90, 90),
                                                        0,
                                                        new Point(0, 0),
                                                        new Point(6, 1),
                                                        Vector2.Zero,
                                                        70);
                            }

                            if (!WarpList.Contains(PurpleWarp))
                            {
                                PurpleWarp.position = new Vector2(ghosting.collisionRect.Left + 16, ghosting.collisionRect.Top + 16);
                                WarpList.Add(PurpleWarp);
                                purpleWarpLife = new TimeSpan(0, 0, 0, 0, 0);
                                warpOut.Play();
                            }
                        }
                        break;
                    // Green ghost, same steps with ghostLife4, GreenWarp and greenWarpLife.
                    case 4:
                        if (ghostLife4.Milliseconds >= 400
                            && ghostLife4.Seconds >= 1)
                        {
                            ghosting.toggleisAlive();
                            GamePad.SetVibration(playerGreen.controllerIndex, 0.0f, 0.0f);
                        }
                        else
                            ghosting.Update(gameTime, graphics);

                        if (ghostLife4.Milliseconds >= 400
                            && ghostLife4.Seconds >= 1)
                        {
                            if (GreenWarp == null)
                            {
                                GreenWarp = new AutomatedSprite(greenWarp,
                                                    new Vector2(ghosting.collisionRect.Left, ghosting.collisionRect.Top),
                                                        new Point(90, 90),
                                                        0,
                                                        new Point(0, 0),
                                                        new Point(6, 1),
                                                        Vector2.Zero,
                                                        70);
                            }

                            if (!WarpList.Contains(GreenWarp))
                            {
                                GreenWarp.position = new Vector2(ghosting.collisionRect.Left + 16, ghosting.collisionRect.Top + 16);
                                WarpList.Add(GreenWarp);
                                greenWarpLife = new TimeSpan(0, 0, 0, 0, 0);
                                warpOut.Play();
                            }
                        }
                        break;
                }
            }

            #region laser animation

            foreach (UserControlledSprite player in playerList)
            {
                // Shot animation: while laserShotFlag is 1, laserTimer runs and the texture shows
                // the (4, 0) shooting sheet for the facing.
                if (player.laserShotFlag == 1)
                {
                    player.laserTimer += gameTime.ElapsedGameTime;

                    // The shot ends once laserTimer's Milliseconds passes four frame times: with
                    // millisecondsPerFrame 100, at 401 ms. The timer and flag reset and the
                    // walking or standing texture comes back at frame (0, 0).
                    if (player.laserTimer.Milliseconds > player.millisecondsPerFrame * 4)
                    {
                        player.laserTimer = new TimeSpan(0, 0, 0);
                        player.laserShotFlag = 0;
                        switch (player.getdirectioncheck())
                        {
                            case "left":
                                switch (player.playerID)
                                {
                                    case 1:
                                        player.textureImage = playerBlueleft;
                                        player.sheetSize = new Point(3, 0);
                                        player.currentFrame = new Point(0, 0);
                                        break;
                                    case 2:
                                        player.textureImage = playerRedleft;
                                        player.sheetSize = new Point(3, 0);
                                        player.currentFrame = new Point(0, 0);
                                        break;
                                    case 3:
                                        player.textureImage = playerPurpleleft;
                                        player.sheetSize = new Point(3, 0);
                                        player.currentFrame = new Point(0, 0);
                                        break;
                                    case 4:
                                        player.textureImage = playerGreenleft;
                                        player.sheetSize = new Point(3, 0);
                                        player.currentFrame = new Point(0, 0);
                                        break;
                                }
                                break;
                            case "up":
                                switch (player.playerID)
                                {
                                    case 1:
                                        player.textureImage = playerBlueup;
                                        player.sheetSize = new Point(3, 0);
                                        player.currentFrame = new Point(0, 0);
                                        break;
                                    case 2:
                                        player.textureImage = playerRedup;
                                        player.sheetSize = new Point(3, 0);
                                        player.currentFrame = new Point(0, 0);
                                        break;
                                    case 3:
                                        player.textureImage = playerPurpleup;
                                        player.sheetSize = new Point(3, 0);
                                        player.currentFrame = new Point(0, 0);
                                        break;
                                    case 4:
                                        player.textureImage = playerGreenup;
                                        player.sheetSize = new Point(3, 0);
                                        player.currentFrame = new Point(0, 0);
                                        break;
                                }
                                break;
                            case "down":
                                switch (player.playerID)
                                {
                                    case 1:
                                        player.textureImage = playerBluedown;
                                        player.sheetSize = new Point(3, 0);
                                        player.currentFrame = new Point(0, 0);
                                        break;
                                    case 2:
                                        player.textureImage = playerReddown;
                                        player.sheetSize = new Point(3, 0);
                                        player.currentFrame = new Point(0, 0);
                                        break;
                                    case 3:
                                        player.textureImage = playerPurpledown;
                                        player.sheetSize = new Point(3, 0);
                                        player.currentFrame = new Point(0, 0);
                                        break;
                                    case 4:
                                        player.textureImage = playerGreendown;
                                        player.sheetSize = new Point(3, 0);
                                        player.currentFrame = new Point(0, 0);
                                        break;
                                }
                                break;
                            case "right":
                                switch (player.playerID)
                                {
                                    case 1:
                                        player.textureImage = playerBlueright;
                                        player.sheetSize = new Point(3, 0);
                                        player.currentFrame = new Point(0, 0);
                                        break;
                                    case 2:
                                        player.textureImage = playerRedright;
                                        player.sheetSize = new Point(3, 0);
                                        player.currentFrame = new Point(0, 0);
                                        break;
                                    case 3:
                                        player.textureImage = playerPurpleright;
                                        player.sheetSize = new Point(3, 0);
                                        player.currentFrame = new Point(0, 0);
                                        break;
                                    case 4:
                                        player.textureImage = playerGreenright;
                                        player.sheetSize = new Point(3, 0);
                                        player.currentFrame = new Point(0, 0);
                                        break;
                                }
                                break;
                            case "standleft":
                                switch (player.playerID)
                                {
                                    case 1:
                                        player.textureImage = playerBlueleftStand;
                                        player.sheetSize = new Point(1, 0);
                                        player.currentFrame = new Point(0, 0);
                                        break;
                                    case 2:
                                        player.textureImage = playerRedleftStand;
                                        player.sheetSize = new Point(1, 0);
                                        player.currentFrame = new Point(0, 0);
                                        break;
                                    case 3:
                                        player.textureImage = playerPurpleleftStand;
                                        player.sheetSize = new Point(1, 0);
                                        player.currentFrame = new Point(0, 0);
                                        break;
                                    case 4:
                                        player.textureImage = playerGreenleftStand;
                                        player.sheetSize = new Point(1, 0);
                                        player.currentFrame = new Point(0, 0);
                                        break;
                                }
                                break;
                            case "standup":
                                switch (player.playerID)
                                {
                                    case 1:
                                        player.textureImage = playerBlueupStand;
                                        player.sheetSize = new Point(1, 0);
                                        player.currentFrame = new Point(0, 0);
                                        break;
                                    case 2:
                                        player.textureImage = playerRedupStand;
                                        player.sheetSize = new Point(1, 0);
                                        player.currentFrame = new Point(0, 0);
                                        break;
                                    case 3:
                                        player.textureImage = playerPurpleupStand;
                                        player.sheetSize = new Point(1, 0);
                                        player.currentFrame = new Point(0, 0);
                                        break;
                                    case 4:
                                        player.textureImage = playerGreenupStand;
                                        player.sheetSize = new Point(1, 0);
                                        player.currentFrame = new Point(0, 0);
                                        break;
                                }
                                break;
                            case "standdown":
                                switch (player.playerID)
                                {
                                    case 1:
                                        player.textureImage = playerBluedownStand;
                                        player.sheetSize = new Point(1, 0);
                                        player.currentFrame = new Point(0, 0);
                                        break;
                                    case 2:
                                        player.textureImage = playerReddownStand;
                                        player.sheetSize = new Point(1, 0);
                                        player.currentFrame = new Point(0, 0);
                                        break;
                                    case 3:
                                        player.textureImage = playerPurpledownStand;
                                        player.sheetSize = new Point(1, 0);
                                        player.currentFrame = new Point(0, 0);
                                        break;
                                    case 4:
                                        player.textureImage = playerGreendownStand;
                                        player.sheetSize = new Point(1, 0);
                                        player.currentFrame = new Point(0, 0);
                                        break;
                                }
                                break;
                            case "standright":
                                switch (player.playerID)
                                {
                                    case 1:
                                        player.textureImage = playerBluerightStand;
                                        player.sheetSize = new Point(1, 0);
                                        player.currentFrame = new Point(0, 0);
                                        break;
                                    case 2:
                                        player.textureImage = playerRedrightStand;
                                        player.sheetSize = new Point(1, 0);
                                        player.currentFrame = new Point(0, 0);
                                        break;
                                    case 3:
                                        player.textureImage = playerPurplerightStand;
                                        player.sheetSize = new Point(1, 0);
                                        player.currentFrame = new Point(0, 0);
                                        break;
                                    case 4:
                                        player.textureImage = playerGreenrightStand;
                                        player.sheetSize = new Point(1, 0);
                                        player.currentFrame = new Point(0, 0);
                                        break;
                                }
                                break;
                        }

                    }
                    else
                    { 
                        switch (player.getdirectioncheck())
                        {
                            case "left":
                                switch (player.playerID)
                                {
                                    case 1:
                                        player.textureImage = playerBlueleftShoot;
                                        player.sheetSize = new Point(4, 0);
                                        // The shooting frame restarts only when laserTimer's
                                        // millisecond component is exactly 0, so a shot in
                                        // progress keeps advancing its frames.
                                        if (player.laserTimer.Milliseconds == 0)
                                            player.currentFrame = new Point(0, 0);
                                        break;
                                    case 2:
                                        player.textureImage = playerRedleftShoot;
                                        player.sheetSize = new Point(4, 0);
                                        if (player.laserTimer.Milliseconds == 0)
                                            player.currentFrame = new Point(0, 0);
                                        break;
                                    case 3:
                                        player.textureImage = playerPurpleleftShoot;
                                        player.sheetSize = new Point(4, 0);
                                        if (player.laserTimer.Milliseconds == 0)
                                            player.currentFrame = new Point(0, 0);
                                        break;
                                    case 4:
                                        player.textureImage = playerGreenleftShoot;
                                        player.sheetSize = new Point(4, 0);
                                        if (player.laserTimer.Milliseconds == 0)
                                            player.currentFrame = new Point(0, 0);
                                        break;
                                }
                                break;
                            case "up":
                                switch (player.playerID)
                                {
                                    case 1:
                                        player.textureImage = playerBlueupShoot;
                                        player.sheetSize = new Point(4, 0);
                                        if (player.laserTimer.Milliseconds == 0)
                                            player.currentFrame = new Point(0, 0);
                                        break;
                                    case 2:
                                        player.textureImage = playerRedupShoot;
                                        player.sheetSize = new Point(4, 0);
                                        if (player.laserTimer.Milliseconds == 0)
                                            player.currentFrame = new Point(0, 0);
                                        break;
                                    case 3:
                                        player.textureImage = playerPurpleupShoot;
                                        player.sheetSize = new Point(4, 0);
                                        if (player.laserTimer.Milliseconds == 0)
                                            player.currentFrame = new Point(0, 0);
                                        break;
                                    case 4:
                                        player.textureImage = playerGreenupShoot;
                                        player.sheetSize = new Point(4, 0);
                                        if (player.laserTimer.Milliseconds == 0)
                                            player.currentFrame = new Point(0, 0);
                                        break;
                                }
                                break;
                            case "down":
                                switch (player.playerID)
                                {
                                    case 1:
                                        player.textureImage = playerBluedownShoot;
                                        player.sheetSize = new Point(4, 0);
                                        if (player.laserTimer.Milliseconds == 0)
                                            player.currentFrame = new Point(0, 0);
                                        break;
                                    case 2:
                                        player.textureImage = playerReddownShoot;
                                        player.sheetSize = new Point(4, 0);
                                        if (player.laserTimer.Milliseconds == 0)
                                            player.currentFrame = new Point(0, 0);
                                        break;
                                    case 3:
                                        player.textureImage = playerPurpledownShoot;
                                        player.sheetSize = new Point(4, 0);
                                        if (player.laserTimer.Milliseconds == 0)
                                            player.currentFrame = new Point(0, 0);
                                        break;
                                    case 4:
                                        player.textureImage = playerGreendownShoot;
                                        player.sheetSize = new Point(4, 0);
                                        if (player.laserTimer.Milliseconds == 0)
                                            player.currentFrame = new Point(0, 0);
                                        break;
                                }
                                break;
                            case "right":
                                switch (player.playerID)
                                {
                                    case 1:
                                        player.textureImage = playerBluerightShoot;
                                        player.sheetSize = new Point(4, 0);
                                        if (player.laserTimer.Milliseconds == 0)
                                            player.currentFrame = new Point(0, 0);
                                        break;
                                    case 2:
                                        player.textureImage = playerRedrightShoot;
                                        player.sheetSize = new Point(4, 0);
                                        if (player.laserTimer.Milliseconds == 0)
                                            player.currentFrame = new Point(0, 0);
                                        break;
                                    case 3:
                                        player.textureImage = playerPurplerightShoot;
                                        player.sheetSize = new Point(4, 0);
                                        if (player.laserTimer.Milliseconds == 0)
                                            player.currentFrame = new Point(0, 0);
                                        break;
                                    case 4:
                                        player.textureImage = playerGreenrightShoot;
                                        player.sheetSize = new Point(4, 0);
                                        if (player.laserTimer.Milliseconds == 0)
                                            player.currentFrame = new Point(0, 0);
                                        break;
                                }
                                break;
                            case "standleft":
                                // Stand facings use the same shooting sheets as the moving ones.
                                switch (player.playerID)
                                {
                                    case 1:
                                        player.textureImage = playerBlueleftShoot;
                                        player.sheetSize = new Point(4, 0);
                                        if (player.laserTimer.Milliseconds == 0)
                                            player.currentFrame = new Point(0, 0);
                                        break;
                                    case 2:
                                        player.textureImage = playerRedleftShoot;
                                        player.sheetSize = new Point(4, 0);
                                        if (player.laserTimer.Milliseconds == 0)
                                            player.currentFrame = new Point(0, 0);
                                        break;
                                    case 3:
                                        player.textureImage = playerPurpleleftShoot;
                                        player.sheetSize = new Point(4, 0);
                                        if (player.laserTimer.Milliseconds == 0)
                                            player.currentFrame = new Point(0, 0);
                                        break;
                                    case 4:
                                        player.textureImage = playerGreenleftShoot;
                                        player.sheetSize = new Point(4, 0);
                                        if (player.laserTimer.Milliseconds == 0)
                                            player.currentFrame = new Point(0, 0);
                                        break;
                                }
                                break;
                            case "standup":
                                switch (player.playerID)
                                {
                                    case 1:
                                        player.textureImage = playerBlueupShoot;
                                        player.sheetSize = new Point(4, 0);
                                        if (player.laserTimer.Milliseconds == 0)
                                            player.currentFrame = new Point(0, 0);
                                        break;
                                    case 2:
                                        player.textureImage = playerRedupShoot;
                                        player.sheetSize = new Point(4, 0);
                                        if (player.laserTimer.Milliseconds == 0)
                                            player.currentFrame = new Point(0, 0);
                                        break;
                                    case 3:
                                        player.textureImage = playerPurpleupShoot;
                                        player.sheetSize = new Point(4, 0);
                                        if (player.laserTimer.Milliseconds == 0)
                                            player.currentFrame = new Point(0, 0);
                                        break;
                                    case 4:
                                        player.textureImage = playerGreenupShoot;
                                        player.sheetSize = new Point(4, 0);
                                        if (player.laserTimer.Milliseconds == 0)
                                            player.currentFrame = new Point(0, 0);
                                        break;
                                }
                                break;
                            case "standdown":
                                switch (player.playerID)
                                {
                                    case 1:
                                        player.textureImage = playerBluedownShoot;
                                        player.sheetSize = new Point(4, 0);
                                        if (player.laserTimer.Milliseconds == 0)
                                            player.currentFrame = new Point(0, 0);
                                        break;
                                    case 2:
                                        player.textureImage = playerReddownShoot;
                                        player.sheetSize = new Point(4, 0);
                                        if (player.laserTimer.Milliseconds == 0)
                                            player.currentFrame = new Point(0, 0);
                                        break;
                                    case 3:
                                        player.textureImage = playerPurpledownShoot;
                                        player.sheetSize = new Point(4, 0);
                                        if (player.laserTimer.Milliseconds == 0)
                                            player.currentFrame = new Point(0, 0);
                                        break;
                                    case 4:
                                        player.textureImage = playerGreendownShoot;
                                        player.sheetSize = new Point(4, 0);
                                        if (player.laserTimer.Milliseconds == 0)
                                            player.currentFrame = new Point(0, 0);
                                        break;
                                }
                                break;
                            case "standright":
                                switch (player.playerID)
                                {
                                    case 1:
                                        player.textureImage = playerBluerightShoot;
                                        player.sheetSize = new Point(4, 0);
                                        if (player.laserTimer.Milliseconds == 0)
                                            player.currentFrame = new Point(0, 0);
                                        break;
                                    case 2:
                                        player.textureImage = playerRedrightShoot;
                                        player.sheetSize = new Point(4, 0);
                                        if (player.laserTimer.Milliseconds == 0)
                                            player.currentFrame = new Point(0, 0);
                                        break;
                                    case 3:
                                        player.textureImage = playerPurplerightShoot;
                                        player.sheetSize = new Point(4, 0);
                                        if (player.laserTimer.Milliseconds == 0)
                                            player.currentFrame = new Point(0, 0);
                                        break;
                                    case 4:
                                        player.textureImage = playerGreenrightShoot;
                                        player.sheetSize = new Point(4, 0);
                                        if (player.laserTimer.Milliseconds == 0)
                                            player.currentFrame = new Point(0, 0);
                                        break;
                                }
                                break;
                        }
                    }
                }
            }
            #endregion

            #region Sword Animation

            foreach (UserControlledSprite player in playerList)
            {
                // Sword animation: swordAniFlag is set when the sword is created above and runs on
                // its own timer.
                if (player.swordAniFlag)
                {
                    player.swordAniTimer += gameTime.ElapsedGameTime;


                    // The end test reads millisecondsPerFrame, which the else branch sets to 150
                    // while swinging. If it is 100 when the swing starts, the first frame compares
                    // against 300 and every later one against 450, so the swing ends when
                    // swordAniTimer's Milliseconds passes 450 and the frame time is set back to
                    // 100.
                    if (player.swordAniTimer.Milliseconds > player.millisecondsPerFrame * 3)
                    {
                        player.swordAniTimer = new TimeSpan(0, 0, 0);
                        player.swordAniFlag = false;
                        player.millisecondsPerFrame = 100;
                        switch (player.getdirectioncheck())
                        {
                            case "left":
                                switch (player.playerID)
                                {
                                    case 1:
                                        player.textureImage = playerBlueleft;
                                        player.sheetSize = new Point(3, 0);
                                        player.currentFrame = new Point(0, 0);
                                        break;
                                    case 2:
                                        player.textureImage = playerRedleft;
                                        player.sheetSize = new Point(3, 0);
                                        player.currentFrame = new Point(0, 0);
                                        break;
                                    case 3:
                                        player.textureImage = playerPurpleleft;
                                        player.sheetSize = new Point(3, 0);
                                        player.currentFrame = new Point(0, 0);
                                        break;
                                    case 4:
                                        player.textureImage = playerGreenleft;
                                        player.sheetSize = new Point(3, 0);
                                        player.currentFrame = new Point(0, 0);
                                        break;
                                }
                                break;
                            case "up":
                                switch (player.playerID)
                                {
                                    case 1:
                                        player.textureImage = playerBlueup;
                                        player.sheetSize = new Point(3, 0);
                                        player.currentFrame = new Point(0, 0);
                                        break;
                                    case 2:
                                        player.textureImage = playerRedup;
                                        player.sheetSize = new Point(3, 0);
                                        player.currentFrame = new Point(0, 0);
                                        break;
                                    case 3:
                                        player.textureImage = playerPurpleup;
                                        player.sheetSize = new Point(3, 0);
                                        player.currentFrame = new Point(0, 0);
                                        break;
                                    case 4:
                                        player.textureImage = playerGreenup;
                                        player.sheetSize = new Point(3, 0);
                                        player.currentFrame = new Point(0, 0);
                                        break;
                                }
                                break;
                            case "down":
                                switch (player.playerID)
                                {
                                    case 1:
                                        player.textureImage = playerBluedown;
                                        player.sheetSize = new Point(3, 0);
                                        player.currentFrame = new Point(0, 0);
                                        break;
                                    case 2:
                                        player.textureImage = playerReddown;
                                        player.sheetSize = new Point(3, 0);
                                        player.currentFrame = new Point(0, 0);
                                        break;
                                    case 3:
                                        player.textureImage = playerPurpledown;
                                        player.sheetSize = new Point(3, 0);
                                        player.currentFrame = new Point(0, 0);
                                        break;
                                    case 4:
                                        player.textureImage = playerGreendown;
                                        player.sheetSize = new Point(3, 0);
                                        player.currentFrame = new Point(0, 0);
                                        break;
                                }
                                break;
                            case "right":
                                switch (player.playerID)
                                {
                                    case 1:
                                        player.textureImage = playerBlueright;
                                        player.sheetSize = new Point(3, 0);
                                        player.currentFrame = new Point(0, 0);
                                        break;
                                    case 2:
                                        player.textureImage = playerRedright;
                                        player.sheetSize = new Point(3, 0);
                                        player.currentFrame = new Point(0, 0);
                                        break;
                                    case 3:
                                        player.textureImage = playerPurpleright;
                                        player.sheetSize = new Point(3, 0);
                                        player.currentFrame = new Point(0, 0);
                                        break;
                                    case 4:
                                        player.textureImage = playerGreenright;
                                        player.sheetSize = new Point(3, 0);
                                        player.currentFrame = new Point(0, 0);
                                        break;
                                }
                                break;
                            case "standleft":
                                switch (player.playerID)
                                {
                                    case 1:
                                        player.textureImage = playerBlueleftStand;
                                        player.sheetSize = new Point(1, 0);
                                        player.currentFrame = new Point(0, 0);
                                        break;
                                    case 2:
                                        player.textureImage = playerRedleftStand;
                                        player.sheetSize = new Point(1, 0);
                                        player.currentFrame = new Point(0, 0);
                                        break;
                                    case 3:
                                        player.textureImage = playerPurpleleftStand;
                                        player.sheetSize = new Point(1, 0);
                                        player.currentFrame = new Point(0, 0);
                                        break;
                                    case 4:
                                        player.textureImage = playerGreenleftStand;
                                        player.sheetSize = new Point(1, 0);
                                        player.currentFrame = new Point(0, 0);
                                        break;
                                }
                                break;
                            case "standup":
                                switch (player.playerID)
                                {
                                    case 1:
                                        player.textureImage = playerBlueupStand;
                                        player.sheetSize = new Point(1, 0);
                                        player.currentFrame = new Point(0, 0);
                                        break;
                                    case 2:
                                        player.textureImage = playerRedupStand;
                                        player.sheetSize = new Point(1, 0);
                                        player.currentFrame = new Point(0, 0);
                                        break;
                                    case 3:
                                        player.textureImage = playerPurpleupStand;
                                        player.sheetSize = new Point(1, 0);
                                        player.currentFrame = new Point(0, 0);
                                        break;
                                    case 4:
                                        player.textureImage = playerGreenupStand;
                                        player.sheetSize = new Point(1, 0);
                                        player.currentFrame = new Point(0, 0);
                                        break;
                                }
                                break;
                            case "standdown":
                                switch (player.playerID)
                                {
                                    case 1:
                                        player.textureImage = playerBluedownStand;
                                        player.sheetSize = new Point(1, 0);
                                        player.currentFrame = new Point(0, 0);
                                        break;
                                    case 2:
                                        player.textureImage = playerReddownStand;
                                        player.sheetSize = new Point(1, 0);
                                        player.currentFrame = new Point(0, 0);
                                        break;
                                    case 3:
                                        player.textureImage = playerPurpledownStand;
                                        player.sheetSize = new Point(1, 0);
                                        player.currentFrame = new Point(0, 0);
                                        break;
                                    case 4:
                                        player.textureImage = playerGreendownStand;
                                        player.sheetSize = new Point(1, 0);
                                        player.currentFrame = new Point(0, 0);
                                        break;
                                }
                                break;
                            case "standright":
                                switch (player.playerID)
                                {
                                    case 1:
                                        player.textureImage = playerBluerightStand;
                                        player.sheetSize = new Point(1, 0);
                                        player.currentFrame = new Point(0, 0);
                                        break;
                                    case 2:
                                        player.textureImage = playerRedrightStand;
                                        player.sheetSize = new Point(1, 0);
                                        player.currentFrame = new Point(0, 0);
                                        break;
                                    case 3:
                                        player.textureImage = playerPurplerightStand;
                                        player.sheetSize = new Point(1, 0);
                                        player.currentFrame = new Point(0, 0);
                                        break;
                                    case 4:
                                        player.textureImage = playerGreenrightStand;
                                        player.sheetSize = new Point(1, 0);
                                        player.currentFrame = new Point(0, 0);
                                        break;
                                }
                                break;
                        }

                    }
                    else
                    {
                        // During the swing, frames run at 150 ms on the (3, 0) sword sheet for the
                        // facing; the frame restarts only when swordAniTimer's millisecond
                        // component is exactly 0.
                        player.millisecondsPerFrame = 150;
                        switch (player.getdirectioncheck())
                        {
                            case "left":
                                switch (player.playerID)
                                {
                                    case 1:
                                        player.textureImage = playerBlueleftSword;
                                        player.sheetSize = new Point(3, 0);
                                        if (player.swordAniTimer.Milliseconds == 0)
                                            player.currentFrame = new Point(0, 0);
                                        break;
                                    case 2:
                                        player.textureImage = playerRedleftSword;
                                        player.sheetSize = new Point(3, 0);
                                        if (player.swordAniTimer.Milliseconds == 0)
                                            player.currentFrame = new Point(0, 0);
                                        break;
                                    case 3:
                                        player.textureImage = playerPurpleleftSword;
                                        player.sheetSize = new Point(3, 0);
                                        if (player.swordAniTimer.Milliseconds == 0)
                                            player.currentFrame = new Point(0, 0);
                                        break;
                                    case 4:
                                        player.textureImage = playerGreenleftSword;
                                        player.sheetSize = new Point(3, 0);
                                        if (player.swordAniTimer.Milliseconds == 0)
                                            player.currentFrame = new Point(0, 0);
                                        break;
                                }
                                break;
                            case "up":
                                switch (player.playerID)
                                {
                                    case 1:
                                        player.textureImage = playerBlueupSword;
                                        player.sheetSize = new Point(3, 0);
                                        if (player.swordAniTimer.Milliseconds == 0)
                                            player.currentFrame = new Point(0, 0);
                                        break;
                                    case 2:
                                        player.textureImage = playerRedupSword;
                                        player.sheetSize = new Point(3, 0);
                                        if (player.swordAniTimer.Milliseconds == 0)
                                            player.currentFrame = new Point(0, 0);
                                        break;
                                    case 3:
                                        player.textureImage = playerPurpleupSword;
                                        player.sheetSize = new Point(3, 0);
                                        if (player.swordAniTimer.Milliseconds == 0)
                                            player.currentFrame = new Point(0, 0);
                                        break;
                                    case 4:
                                        player.textureImage = playerGreenupSword;
                                        player.sheetSize = new Point(3, 0);
                                        if (player.swordAniTimer.Milliseconds == 0)
                                            player.currentFrame = new Point(0, 0);
                                        break;
                                }
                                break;
                            case "down":
                                switch (player.playerID)
                                {
                                    case 1:
                                        player.textureImage = playerBluedownSword;
                                        player.sheetSize = new Point(3, 0);
                                        if (player.swordAniTimer.Milliseconds == 0)
                                            player.currentFrame = new Point(0, 0);
                                        break;
                                    case 2:
                                        player.textureImage = playerReddownSword;
                                        player.sheetSize = new Point(3, 0);
                                        if (player.swordAniTimer.Milliseconds == 0)
                                            player.currentFrame = new Point(0, 0);
                                        break;
                                    case 3:
                                        player.textureImage = playerPurpledownSword;
                                        player.sheetSize = new Point(3, 0);
                                        if (player.swordAniTimer.Milliseconds == 0)
                                            player.currentFrame = new Point(0, 0);
                                        break;
                                    case 4:
                                        player.textureImage = playerGreendownSword;
                                        player.sheetSize = new Point(3, 0);
                                        if (player.swordAniTimer.Milliseconds == 0)
                                            player.currentFrame = new Point(0, 0);
                                        break;
                                }
                                break;
                            case "right":
                                switch (player.playerID)
                                {
                                    case 1:
                                        player.textureImage = playerBluerightSword;
                                        player.sheetSize = new Point(3, 0);
                                        if (player.swordAniTimer.Milliseconds == 0)
                                            player.currentFrame = new Point(0, 0);
                                        break;
                                    case 2:
                                        player.textureImage = playerRedrightSword;
                                        player.sheetSize = new Point(3, 0);
                                        if (player.swordAniTimer.Milliseconds == 0)
                                            player.currentFrame = new Point(0, 0);
                                        break;
                                    case 3:
                                        player.textureImage = playerPurplerightSword;
                                        player.sheetSize = new Point(3, 0);
                                        if (player.swordAniTimer.Milliseconds == 0)
                                            player.currentFrame = new Point(0, 0);
                                        break;
                                    case 4:
                                        player.textureImage = playerGreenrightSword;
                                        player.sheetSize = new Point(3, 0);
                                        if (player.swordAniTimer.Milliseconds == 0)
                                            player.currentFrame = new Point(0, 0);
                                        break;
                                }
                                break;
                            case "standleft":
                                switch (player.playerID)
                                {
                                    case 1:
                                        player.textureImage = playerBlueleftSword;
                                        player.sheetSize = new Point(3, 0);
                                        if (player.swordAniTimer.Milliseconds == 0)
                                            player.currentFrame = new Point(0, 0);
                                        break;
                                    case 2:
                                        player.textureImage = playerRedleftSword;
                                        player.sheetSize = new Point(3, 0);
                                        if (player.swordAniTimer.Milliseconds == 0)
                                            player.currentFrame = new Point(0, 0);
                                        break;
                                    case 3:
                                        player.textureImage = playerPurpleleftSword;
                                        player.sheetSize = new Point(3, 0);
                                        if (player.swordAniTimer.Milliseconds == 0)
                                            player.currentFrame = new Point(0, 0);
                                        break;
                                    case 4:
                                        player.textureImage = playerGreenleftSword;
                                        player.sheetSize = new Point(3, 0);
                                        if (player.swordAniTimer.Milliseconds == 0)
                                            player.currentFrame = new Point(0, 0);
                                        break;
                                }
                                break;
                            case "standup":
                                switch (player.playerID)
                                {
                                    case 1:
                                        player.textureImage = playerBlueupSword;
                                        player.sheetSize = new Point(3, 0);
                                        if (player.swordAniTimer.Milliseconds == 0)
                                            player.currentFrame = new Point(0, 0);
                                        break;
                                    case 2:
                                        player.textureImage = playerRedupSword;
                                        player.sheetSize = new Point(3, 0);
                                        if (player.swordAniTimer.Milliseconds == 0)
                                            player.currentFrame = new Point(0, 0);
                                        break;
                                    case 3:
                                        player.textureImage = playerPurpleupSword;
                                        player.sheetSize = new Point(3, 0);
                                        if (player.swordAniTimer.Milliseconds == 0)
                                            player.currentFrame = new Point(0, 0);
                                        break;
                                    case 4:
                                        player.textureImage = playerGreenupSword;
                                        player.sheetSize = new Point(3, 0);
                                        if (player.swordAniTimer.Milliseconds == 0)
                                            player.currentFrame = new Point(0, 0);
                                        break;
                                }
                                break;
                            case "standdown":
                                switch (player.playerID)
                                {
                                    case 1:
                                        player.textureImage = playerBluedownSword;
                                        player.sheetSize = new Point(3, 0);
                                        if (player.swordAniTimer.Milliseconds == 0)
                                            player.currentFrame = new Point(0, 0);
                                        break;
                                    case 2:
                                        player.textureImage = playerReddownSword;
                                        player.sheetSize = new Point(3, 0);
                                        if (player.swordAniTimer.Milliseconds == 0)
                                            player.currentFrame = new Point(0, 0);
                                        break;
                                    case 3:
                                        player.textureImage = playerPurpledownSword;
                                        player.sheetSize = new Point(3, 0);
                                        if (player.swordAniTimer.Milliseconds == 0)
                                            player.currentFrame = new Point(0, 0);
                                        break;
                                    case 4:
                                        player.textureImage = playerGreendownSword;
                                        player.sheetSize = new Point(3, 0);
                                        if (player.swordAniTimer.Milliseconds == 0)
                                            player.currentFrame = new Point(0, 0);
                                        break;
                                }
                                break;
                            case "standright":
                                switch (player.playerID)
                                {
                                    case 1:
                                        player.textureImage = playerBluerightSword;
                                        player.sheetSize = new Point(3, 0);
                                        if (player.swordAniTimer.Milliseconds == 0)
                                            player.currentFrame = new Point(0, 0);
                                        break;
                                    case 2:
                                        player.textureImage = playerRedrightSword;
                                        player.sheetSize = new Point(3, 0);
                                        if (player.swordAniTimer.Milliseconds == 0)
                                            player.currentFrame = new Point(0, 0);
                                        break;
                                    case 3:
                                        player.textureImage = playerPurplerightSword;
                                        player.sheetSize = new Point(3, 0);
                                        if (player.swordAniTimer.Milliseconds == 0)
                                            player.currentFrame = new Point(0, 0);
                                        break;
                                    case 4:
                                        player.textureImage = playerGreenrightSword;
                                        player.sheetSize = new Point(3, 0);
                                        if (player.swordAniTimer.Milliseconds == 0)
                                            player.currentFrame = new Point(0, 0);
                                        break;
                                }
                                break;
                        }

                    }
                }

            }
            #endregion
            // The base DrawableGameComponent update runs after every list and sprite has been
            // changed for this frame.
            base.Update(gameTime);
        }

    }
}
