/*
 * Builds the match's starting state when the component loads its content. It first walks the
 * level's cells once, recording a 0/1 passability grid in paths and sorting each textured cell
 * into mirror, wall or open-floor lists. It then loads the player, laser, HUD and power-up
 * textures and the sound effects through the game's ContentManager, and registers the HUD textures
 * in hudTextures under keys that equal their field names. Finally it creates twelve HUD items,
 * three per color slot. It fills each of the four color slots with a human-driven sprite, an
 * AI-driven sprite or greyed HUD items, and passes the finished component to
 * FFLLGame.titanGrid.create.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
namespace FastFastLaserLaser3
{
    public partial class SpriteManager : Microsoft.Xna.Framework.DrawableGameComponent
    {
        /// <summary>
        /// XNA calls this after the graphics device exists, so the SpriteBatch and texture loads
        /// can happen here. The steps depend on their order. The laser textures must be loaded
        /// before the player sprites, which take them as constructor arguments. The HUD items must
        /// exist before the player branches write their phase and greyFlag fields.
        /// </summary>
        protected override void LoadContent()
        {
            // The batch is tied to this game's GraphicsDevice, so it can only be created once that
            // device is available.
            spriteBatch = new SpriteBatch(Game.GraphicsDevice);
            // MasterVolume is a static setting on SoundEffect, so 0.1f scales every sound effect
            // in the game to a tenth of full volume, not just the ones loaded below.
            SoundEffect.MasterVolume = 0.1f;
            // All four warp flags start out true on every load; this method sets them to nothing
            // else.
            warpflag1 = true;
            warpflag2 = true;
            warpflag3 = true;
            warpflag4 = true;
            // paths gets the same row and column extents as cells, so a 15 by 20 cell grid yields
            // a 15 by 20 paths array. Allocating it anew here drops any grid from an earlier load.
            paths = new int[cells.GetLength(0), cells.GetLength(1)];
            // foreach over a two-dimensional array visits every element, so every cell gets a
            // paths entry even when it has no texture.
            foreach (Cell thisCell in cells)
            {
                // The passability encoding is 0 for an accessible cell and 1 for a blocked one.
                // The indices come from the cell's own row and column fields, not from the loop
                // position, so those fields must lie within the bounds of cells.
                if (thisCell.isAccessible)
                {
                    paths[thisCell.row, thisCell.column] = 0;
                }
                else paths[thisCell.row, thisCell.column] = 1;
                // Only cells with a texture are sorted into sprite lists. A textureless cell still
                // has its paths entry but lands in none of the lists.
                if (thisCell.getTexture() != null)
                {
                    // A non-null reflectDir marks a mirror whatever isAccessible says, which is
                    // why this test runs before the wall test.
                    if (thisCell.reflectDir != null)
                    {
                        // Every mirror enters totalMirrorList. A reflectDir other than the four
                        // strings "ur", "dr", "dl" and "ul" lands only here and in no direction
                        // list. String == compares by value, not by reference.
                        totalMirrorList.Add(thisCell.getSprite());
                        if (thisCell.reflectDir == "ur")
                            urMirrorList.Add(thisCell.getSprite());
                        else if (thisCell.reflectDir == "dr")
                            drMirrorList.Add(thisCell.getSprite());
                        else if (thisCell.reflectDir == "dl")
                            dlMirrorList.Add(thisCell.getSprite());
                        else if (thisCell.reflectDir == "ul")
                            ulMirrorList.Add(thisCell.getSprite());
                    }
                    else if (!thisCell.isAccessible)
                        wallList.Add(thisCell.getSprite());
                    else
                    {
                        // An accessible, textured, non-mirror cell goes into both spriteList and
                        // PowerUpGeneratorList, with getSprite called separately for each list.
                        spriteList.Add(thisCell.getSprite());
                        PowerUpGeneratorList.Add(thisCell.getSprite());
                    }
                }
            }
            // These five metal textures are loaded by asset name. ContentManager caches assets by
            // name, so loading the same name again returns the Texture2D that is already loaded
            // rather than a second copy.
            checker = Game.Content.Load<Texture2D>("MetalWall");
            checkerul = Game.Content.Load<Texture2D>("MetalTopLeftMirror");
            checkerur = Game.Content.Load<Texture2D>("MetalTopRightMirror");
            checkerdl = Game.Content.Load<Texture2D>("MetalBottomLeftMirror");
            checkerdr = Game.Content.Load<Texture2D>("MetalBottomRightMirror");
            // Each color gets four laser textures, filled in the order up, down, right, left.
            // These must be loaded before the player sprites are built at the end, because they
            // are passed into each UserControlledSprite constructor.
            playerBlueLaser = Game.Content.Load<Texture2D>("blueLaserUp");
            playerBlueLaserdown = Game.Content.Load<Texture2D> ("blueLaserDown");
            playerBlueLaserright = Game.Content.Load<Texture2D> ("blueLaserRight");
            playerBlueLaserleft = Game.Content.Load<Texture2D> ("blueLaserLeft");
            playerRedLaser = Game.Content.Load<Texture2D>("redLaserUp");
            playerRedLaserdown = Game.Content.Load<Texture2D> ("redLaserDown");
            playerRedLaserright = Game.Content.Load<Texture2D>("redLaserRight");
            playerRedLaserleft = Game.Content.Load<Texture2D> ("redLaserLeft");
            playerPurpleLaser = Game.Content.Load<Texture2D>("purpleLaserUp");
            playerPurpleLaserdown = Game.Content.Load<Texture2D> ("purpleLaserDown");
            playerPurpleLaserright = Game.Content.Load<Texture2D> ("purpleLaserRight");
            playerPurpleLaserleft = Game.Content.Load<Texture2D> ("purpleLaserLeft");
            playerGreenLaser = Game.Content.Load<Texture2D>("greenLaserUp");
            playerGreenLaserdown = Game.Content.Load<Texture2D> ("greenLaserDown");
            playerGreenLaserright = Game.Content.Load<Texture2D> ("greenLaserRight");
            playerGreenLaserleft = Game.Content.Load<Texture2D> ("greenLaserLeft");
            // swordTex uses the BlankSpace asset, the same cached texture that every greya HUD
            // field below receives.
            swordTex = Game.Content.Load<Texture2D> ("BlankSpace");
            // Running textures come as four colors times four directions, sixteen loads, with each
            // field paired with the asset of the same color and direction.
            playerBluedown = Game.Content.Load<Texture2D>("Down_RunBlue");
            playerBlueleft = Game.Content.Load<Texture2D>("Left_RunBlue");
            playerBlueright = Game.Content.Load<Texture2D>("Right_RunBlue");
            playerBlueup = Game.Content.Load<Texture2D>("Up_RunBlue");
            playerReddown = Game.Content.Load<Texture2D>("Down_RunRed");
            playerRedleft = Game.Content.Load<Texture2D>("Left_RunRed");
            playerRedright = Game.Content.Load<Texture2D>("Right_RunRed");
            playerRedup = Game.Content.Load<Texture2D>("Up_RunRed");
            playerPurpledown = Game.Content.Load<Texture2D>("Down_RunPurple");
            playerPurpleleft = Game.Content.Load<Texture2D>("Left_RunPurple");
            playerPurpleright = Game.Content.Load<Texture2D>("Right_RunPurple");
            playerPurpleup = Game.Content.Load<Texture2D>("Up_RunPurple");
            playerGreendown = Game.Content.Load<Texture2D>("Down_RunGreen");
            playerGreenleft = Game.Content.Load<Texture2D>("Left_RunGreen");
            playerGreenright = Game.Content.Load<Texture2D>("Right_RunGreen");
            playerGreenup = Game.Content.Load<Texture2D>("Up_RunGreen");

            // Sword-pose textures follow the same color-by-direction layout as the running set.
            playerBluedownSword = Game.Content.Load<Texture2D>("Down_SwordBlue");
            playerBlueleftSword = Game.Content.Load<Texture2D>("Left_SwordBlue");
            playerBluerightSword = Game.Content.Load<Texture2D>("Right_SwordBlue(1)");
            playerBlueupSword = Game.Content.Load<Texture2D>("Up_SwordBlue");
            playerReddownSword = Game.Content.Load<Texture2D>("Down_SwordRed");
            playerRedleftSword = Game.Content.Load<Texture2D>("Left_SwordRed");
            playerRedrightSword = Game.Content.Load<Texture2D>("Right_SwordRed");
            playerRedupSword = Game.Content.Load<Texture2D>("Up_SwordRed");
            playerPurpledownSword = Game.Content.Load<Texture2D>("Down_SwordPurple");
            playerPurpleleftSword = Game.Content.Load<Texture2D>("Left_SwordPurple");
            playerPurplerightSword = Game.Content.Load<Texture2D>("Right_SwordPurple");
            playerPurpleupSword = Game.Content.Load<Texture2D>("Up_SwordPurple");
            playerGreendownSword = Game.Content.Load<Texture2D>("Down_SwordGreen");
            playerGreenleftSword = Game.Content.Load<Texture2D>("Left_SwordGreen");
            playerGreenrightSword = Game.Content.Load<Texture2D>("Right_SwordGreen");
            playerGreenupSword = Game.Content.Load<Texture2D>("Up_SwordGreen");

            // Shooting-pose textures repeat the same sixteen-entry color-by-direction layout.
            playerBluedownShoot = Game.Content.Load<Texture2D>("Down_ShootBlue");
            playerBlueleftShoot = Game.Content.Load<Texture2D>("Left_ShootBlue");
            playerBluerightShoot = Game.Content.Load<Texture2D>("Right_ShootBlue");
            playerBlueupShoot = Game.Content.Load<Texture2D>("Up_ShootBlue");
            playerReddownShoot = Game.Content.Load<Texture2D>("Down_ShootRed");
            playerRedleftShoot = Game.Content.Load<Texture2D>("Left_ShootRed");
            playerRedrightShoot = Game.Content.Load<Texture2D>("Right_ShootRed");
            playerRedupShoot = Game.Content.Load<Texture2D>("Up_ShootRed");
            playerPurpledownShoot = Game.Content.Load<Texture2D>("Down_ShootPurple");
            playerPurpleleftShoot = Game.Content.Load<Texture2D>("Left_ShootPurple");
            playerPurplerightShoot = Game.Content.Load<Texture2D>("Right_ShootPurple");
            playerPurpleupShoot = Game.Content.Load<Texture2D>("Up_ShootPurple");
            playerGreendownShoot = Game.Content.Load<Texture2D>("Down_ShootGreen"); 
            playerGreenleftShoot = Game.Content.Load<Texture2D>("Left_ShootGreen"); 
            playerGreenrightShoot = Game.Content.Load<Texture2D>("Right_ShootGreen"); 
            playerGreenupShoot = Game.Content.Load<Texture2D>("Up_ShootGreen"); 

            // Standing textures. The player constructors below load the asset names
            // "Down_RunBlueStand", "Down_RunRedStand", "Up_RunPurpleStand" and "Up_RunGreenStand"
            // again, which the ContentManager cache serves without reloading.
            playerBluedownStand = Game.Content.Load<Texture2D>("Down_RunBlueStand");
            playerBlueleftStand = Game.Content.Load<Texture2D>("Left_RunBlueStand");
            playerBluerightStand = Game.Content.Load<Texture2D>("Right_RunBlueStand");
            playerBlueupStand = Game.Content.Load<Texture2D>("Up_RunBlueStand");
            playerReddownStand = Game.Content.Load<Texture2D>("Down_RunRedStand");
            playerRedleftStand = Game.Content.Load<Texture2D>("Left_RunRedStand");
            playerRedrightStand = Game.Content.Load<Texture2D>("Right_RunRedStand");
            playerRedupStand = Game.Content.Load<Texture2D>("Up_RunRedStand");
            playerPurpledownStand = Game.Content.Load<Texture2D>("Down_RunPurpleStand");
            playerPurpleleftStand = Game.Content.Load<Texture2D>("Left_RunPurpleStand");
            playerPurplerightStand = Game.Content.Load<Texture2D>("Right_RunPurpleStand");
            playerPurpleupStand = Game.Content.Load<Texture2D>("Up_RunPurpleStand");
            playerGreendownStand = Game.Content.Load<Texture2D>("Down_RunGreenStand");
            playerGreenleftStand = Game.Content.Load<Texture2D>("Left_RunGreenStand");
            playerGreenrightStand = Game.Content.Load<Texture2D>("Right_RunGreenStand");
            playerGreenupStand = Game.Content.Load<Texture2D>("Up_RunGreenStand");

            // One shared gold shield texture, not split by color.
            goldShield = Game.Content.Load<Texture2D>("GoldShield");

            // One death texture per color.
            playerBlueDead = Game.Content.Load<Texture2D>("DeathBlue");
            playerRedDead = Game.Content.Load<Texture2D>("DeathRed");
            playerPurpleDead= Game.Content.Load<Texture2D>("DeathPurple");
            playerGreenDead = Game.Content.Load<Texture2D>("DeathGreen");

            // Per-color warp textures, followed by a separate per-color set for the laser warp.
            blueWarp = Game.Content.Load<Texture2D>("warpout_blue");
            redWarp = Game.Content.Load<Texture2D>("warpout_red");
            purpleWarp= Game.Content.Load<Texture2D>("warpout_purple");
            greenWarp = Game.Content.Load<Texture2D>("warpout_green");

            blueWarpLaser = Game.Content.Load<Texture2D>("warpout_laser_blue");
            redWarpLaser = Game.Content.Load<Texture2D>("warpout_laser_red");
            purpleWarpLaser = Game.Content.Load<Texture2D>("warpout_laser_purple");
            greenWarpLaser = Game.Content.Load<Texture2D>("warpout_laser_green");

            // Three power-up icons plus the shield overlay texture, each loaded once and shared by
            // all players.
            fastPowerUp = Game.Content.Load<Texture2D>("fastPower1");
            laserPowerUp = Game.Content.Load<Texture2D>("laserPower1");
            shieldPowerUp = Game.Content.Load<Texture2D>("shieldPower1");
            shieldTexture = Game.Content.Load<Texture2D>("biggershield");
            // HUD backgrounds. Each color's asset is loaded into two fields, an x0 field and an x1
            // field. Because of the name cache, a010 and a011 end up holding the same
            // "hudback_blue" Texture2D instance.
            a010 = Game.Content.Load<Texture2D>("hudback_blue");
            a020 = Game.Content.Load<Texture2D>("hudback_red");
            a030 = Game.Content.Load<Texture2D>("hudback_purple");
            a040 = Game.Content.Load<Texture2D>("hudback_green");
            a011 = Game.Content.Load<Texture2D>("hudback_blue");
            a021 = Game.Content.Load<Texture2D>("hudback_red");
            a031 = Game.Content.Load<Texture2D>("hudback_purple");
            a041 = Game.Content.Load<Texture2D>("hudback_green");
            // In the a1 group, all four x0 fields share "3lasersOff", while the x1, x2 and x3
            // fields load color-specific assets.
            a110 = Game.Content.Load<Texture2D>("3lasersOff");
            a120 = Game.Content.Load<Texture2D>("3lasersOff");
            a130 = Game.Content.Load<Texture2D>("3lasersOff");
            a140 = Game.Content.Load<Texture2D>("3lasersOff");
            a111 = Game.Content.Load<Texture2D>("2andBlue");
            a121 = Game.Content.Load<Texture2D>("2andRed");
            a131 = Game.Content.Load<Texture2D>("2andPurple");
            a141 = Game.Content.Load<Texture2D>("2andGreen");
            a112 = Game.Content.Load<Texture2D>("1and2Blue");
            a122 = Game.Content.Load<Texture2D>("1and2Red");
            a132 = Game.Content.Load<Texture2D>("1and2Purple");
            a142 = Game.Content.Load<Texture2D>("1and2Green");
            a113 = Game.Content.Load<Texture2D>("3Blue");
            a123 = Game.Content.Load<Texture2D>("3Red");
            a133 = Game.Content.Load<Texture2D>("3Purple");
            a143 = Game.Content.Load<Texture2D>("3Green");
            // In the a2 group, the textures are shared across colors by suffix. For example, a210,
            // a220, a230 and a240 all load "1lives", and the x3 fields all load "0lives".
            a210 = Game.Content.Load<Texture2D>("1lives");
            a220 = Game.Content.Load<Texture2D>("1lives");
            a230 = Game.Content.Load<Texture2D>("1lives");
            a240 = Game.Content.Load<Texture2D>("1lives");
            a211 = Game.Content.Load<Texture2D>("2lives");
            a221 = Game.Content.Load<Texture2D>("2lives");
            a231 = Game.Content.Load<Texture2D>("2lives");
            a241 = Game.Content.Load<Texture2D>("2lives");
            a212 = Game.Content.Load<Texture2D>("3lives");
            a222 = Game.Content.Load<Texture2D>("3lives");
            a232 = Game.Content.Load<Texture2D>("3lives");
            a242 = Game.Content.Load<Texture2D>("3lives");
            a213 = Game.Content.Load<Texture2D>("0lives");
            a223 = Game.Content.Load<Texture2D>("0lives");
            a233 = Game.Content.Load<Texture2D>("0lives");
            a243 = Game.Content.Load<Texture2D>("0lives");
            // Every greya field loads BlankSpace, so all forty greya keys registered below resolve
            // to one texture.
            greya010 = Game.Content.Load<Texture2D>("BlankSpace");
            greya020 = Game.Content.Load<Texture2D>("BlankSpace");
            greya030 = Game.Content.Load<Texture2D>("BlankSpace");
            greya040 = Game.Content.Load<Texture2D>("BlankSpace");
            greya011 = Game.Content.Load<Texture2D>("BlankSpace");
            greya021 = Game.Content.Load<Texture2D>("BlankSpace");
            greya031 = Game.Content.Load<Texture2D>("BlankSpace");
            greya041 = Game.Content.Load<Texture2D>("BlankSpace");
            greya110 = Game.Content.Load<Texture2D>("BlankSpace");
            greya120 = Game.Content.Load<Texture2D>("BlankSpace");
            greya130 = Game.Content.Load<Texture2D>("BlankSpace");
            greya140 = Game.Content.Load<Texture2D>("BlankSpace");
            greya111 = Game.Content.Load<Texture2D>("BlankSpace");
            greya121 = Game.Content.Load<Texture2D>("BlankSpace");
            greya131 = Game.Content.Load<Texture2D>("BlankSpace");
            greya141 = Game.Content.Load<Texture2D>("BlankSpace");
            greya112 = Game.Content.Load<Texture2D>("BlankSpace");
            greya122 = Game.Content.Load<Texture2D>("BlankSpace");
            greya132 = Game.Content.Load<Texture2D>("BlankSpace");
            greya142 = Game.Content.Load<Texture2D>("BlankSpace");
            greya113 = Game.Content.Load<Texture2D>("BlankSpace");
            greya123 = Game.Content.Load<Texture2D>("BlankSpace");
            greya133 = Game.Content.Load<Texture2D>("BlankSpace");
            greya143 = Game.Content.Load<Texture2D>("BlankSpace");
            greya210 = Game.Content.Load<Texture2D>("BlankSpace");
            greya220 = Game.Content.Load<Texture2D>("BlankSpace");
            greya230 = Game.Content.Load<Texture2D>("BlankSpace");
            greya240 = Game.Content.Load<Texture2D>("BlankSpace");
            greya211 = Game.Content.Load<Texture2D>("BlankSpace");
            greya221 = Game.Content.Load<Texture2D>("BlankSpace");
            greya231 = Game.Content.Load<Texture2D>("BlankSpace");
            greya241 = Game.Content.Load<Texture2D>("BlankSpace");
            greya212 = Game.Content.Load<Texture2D>("BlankSpace");
            greya222 = Game.Content.Load<Texture2D>("BlankSpace");
            greya232 = Game.Content.Load<Texture2D>("BlankSpace");
            greya242 = Game.Content.Load<Texture2D>("BlankSpace");
            greya213 = Game.Content.Load<Texture2D>("BlankSpace");
            greya223 = Game.Content.Load<Texture2D>("BlankSpace");
            greya233 = Game.Content.Load<Texture2D>("BlankSpace");
            greya243 = Game.Content.Load<Texture2D>("BlankSpace");
            // Each HUD texture is registered under a key that matches its field name exactly:
            // forty "a" keys and then forty "greya" keys. A key built as a string must match one
            // of these spellings to find a texture.
            hudTextures["a010"] = a010;
            hudTextures["a020"] = a020;
            hudTextures["a030"] = a030;
            hudTextures["a040"] = a040;
            hudTextures["a011"] = a011;
            hudTextures["a021"] = a021;
            hudTextures["a031"] = a031;
            hudTextures["a041"] = a041;
            hudTextures["a110"] = a110;
            hudTextures["a120"] = a120;
            hudTextures["a130"] = a130;
            hudTextures["a140"] = a140;
            hudTextures["a111"] = a111;
            hudTextures["a121"] = a121;
            hudTextures["a131"] = a131;
            hudTextures["a141"] = a141;
            hudTextures["a112"] = a112;
            hudTextures["a122"] = a122;
            hudTextures["a132"] = a132;
            hudTextures["a142"] = a142;
            hudTextures["a113"] = a113;
            hudTextures["a123"] = a123;
            hudTextures["a133"] = a133;
            hudTextures["a143"] = a143;
            hudTextures["a210"] = a210;
            hudTextures["a220"] = a220;
            hudTextures["a230"] = a230;
            hudTextures["a240"] = a240;
            hudTextures["a211"] = a211;
            hudTextures["a221"] = a221;
            hudTextures["a231"] = a231;
            hudTextures["a241"] = a241;
            hudTextures["a212"] = a212;
            hudTextures["a222"] = a222;
            hudTextures["a232"] = a232;
            hudTextures["a242"] = a242;
            hudTextures["a213"] = a213;
            hudTextures["a223"] = a223;
            hudTextures["a233"] = a233;
            hudTextures["a243"] = a243;
            // The greya keys mirror the a keys one for one with a "grey" prefix, and every one
            // maps to the BlankSpace texture.
            hudTextures["greya010"] = greya010;
            hudTextures["greya020"] = greya020;
            hudTextures["greya030"] = greya030;
            hudTextures["greya040"] = greya040;
            hudTextures["greya011"] = greya011;
            hudTextures["greya021"] = greya021;
            hudTextures["greya031"] = greya031;
            hudTextures["greya041"] = greya041;
            hudTextures["greya110"] = greya110;
            hudTextures["greya120"] = greya120;
            hudTextures["greya130"] = greya130;
            hudTextures["greya140"] = greya140;
            hudTextures["greya111"] = greya111;
            hudTextures["greya121"] = greya121;
            hudTextures["greya131"] = greya131;
            hudTextures["greya141"] = greya141;
            hudTextures["greya112"] = greya112;
            hudTextures["greya122"] = greya122;
            hudTextures["greya132"] = greya132;
            hudTextures["greya142"] = greya142;
            hudTextures["greya113"] = greya113;
            hudTextures["greya123"] = greya123;
            hudTextures["greya133"] = greya133;
            hudTextures["greya143"] = greya143;
            hudTextures["greya210"] = greya210;
            hudTextures["greya220"] = greya220;
            hudTextures["greya230"] = greya230;
            hudTextures["greya240"] = greya240;
            hudTextures["greya211"] = greya211;
            hudTextures["greya221"] = greya221;
            hudTextures["greya231"] = greya231;
            hudTextures["greya241"] = greya241;
            hudTextures["greya212"] = greya212;
            hudTextures["greya222"] = greya222;
            hudTextures["greya232"] = greya232;
            hudTextures["greya242"] = greya242;
            hudTextures["greya213"] = greya213;
            hudTextures["greya223"] = greya223;
            hudTextures["greya233"] = greya233;
            hudTextures["greya243"] = greya243;
            // Sound effects load by asset name. Several of these names contain spaces, hyphens or
            // unusual capitalization and must match the content asset names character for
            // character. Their playback volume is scaled by the MasterVolume set above.
            laserShoot = Game.Content.Load<SoundEffect>("LaserShoot");
            laserBounce = Game.Content.Load<SoundEffect>("LASERreflect-1");
            laserReflectLaser = Game.Content.Load<SoundEffect>("laser_laser_bounce");
            laserReflectSword = Game.Content.Load<SoundEffect>("SWORDreflectlaser");
            swordSwing = Game.Content.Load<SoundEffect>("swordSwung");
            shieldPickup = Game.Content.Load<SoundEffect>("shieldpowerup");
            laserPickup = Game.Content.Load<SoundEffect>("laser powerup- gun loaded");
            fastPickup = Game.Content.Load<SoundEffect>("SpeeeeedyPowerup-");
            death = Game.Content.Load<SoundEffect>("playerkilled");
            warpIn = Game.Content.Load<SoundEffect>("WarpINsOUND");
            warpOut = Game.Content.Load<SoundEffect>("warpOutSound");
            laserWall = Game.Content.Load<SoundEffect>("laserWall");
            powerUpApper = Game.Content.Load<SoundEffect>("LaserFire");

            // The four slots' HUD items sit 390 pixels apart horizontally (180, 570, 960, 1350).
            // The second argument is the slot number 1 to 4, which matches the player number later
            // passed to that color's sprite constructor. The third argument is 0 for these ID
            // items, 1 for laser meters and 2 for lives items.
            playerIDone = new HudItem(new Vector2(180, 108), 1, 0);
            playerIDtwo = new HudItem(new Vector2(570, 108), 2, 0);
            playerIDthree = new HudItem(new Vector2(960, 108), 3, 0);
            playerIDfour = new HudItem(new Vector2(1350, 108), 4, 0);
            // Each laser meter sits 60 pixels right of and 4 pixels below its slot's ID item, for
            // example 240 against 180. Its phase is overwritten from the sprite's numLazers
            // whenever the slot is filled.
            laserMeterone = new HudItem(new Vector2(240, 112), 1, 1, 1);
            laserMetertwo = new HudItem(new Vector2(630, 112), 2, 1, 1);
            laserMeterthree = new HudItem(new Vector2(1020, 112), 3, 1, 1);
            laserMeterfour = new HudItem(new Vector2(1410, 112), 4, 1, 1);
            // Each lives item sits 228 pixels right of and 24 pixels below its ID item, for
            // example 408 and 132 against 180 and 108. It takes playerLives, the same value later
            // copied into each sprite's lives field.
            playerLivesone = new HudItem(new Vector2(408, 132), 1, 2, playerLives);
            playerLivestwo = new HudItem(new Vector2(798, 132), 2, 2, playerLives);
            playerLivesthree = new HudItem(new Vector2(1188, 132), 3, 2, playerLives);
            playerLivesfour = new HudItem(new Vector2(1578, 132), 4, 2, playerLives);
            // Every HUD item goes into TotalHudList and into exactly one of PlayerHudList,
            // LaserHudList or LivesHudList. Each of those three lists ends up ordered by slot, 1
            // through 4.
            TotalHudList.Add(playerIDone);
            TotalHudList.Add(playerIDtwo);
            TotalHudList.Add(playerIDthree);
            TotalHudList.Add(playerIDfour);
            PlayerHudList.Add(playerIDone);
            PlayerHudList.Add(playerIDtwo);
            PlayerHudList.Add(playerIDthree);
            PlayerHudList.Add(playerIDfour);
            TotalHudList.Add(laserMeterone);
            TotalHudList.Add(laserMetertwo);
            TotalHudList.Add(laserMeterthree);
            TotalHudList.Add(laserMeterfour);
            LaserHudList.Add(laserMeterone);
            LaserHudList.Add(laserMetertwo);
            LaserHudList.Add(laserMeterthree);
            LaserHudList.Add(laserMeterfour);
            TotalHudList.Add(playerLivesone);
            TotalHudList.Add(playerLivestwo);
            TotalHudList.Add(playerLivesthree);
            TotalHudList.Add(playerLivesfour);
            LivesHudList.Add(playerLivesone);
            LivesHudList.Add(playerLivestwo);
            LivesHudList.Add(playerLivesthree);
            LivesHudList.Add(playerLivesfour);
            // The chained assignments below store the same new sprite both in its color field and
            // in newPlayer, which is then used for playerList.Add.
            UserControlledSprite newPlayer;
           
            // Each slot is settled in priority order: the human flag, then the computer flag,
            // otherwise the slot stays empty. If both BluePlayer and BlueCom are true, the human
            // branch wins.
            if (BluePlayer)
            {
                // The 128 by 128 frame is placed 32 pixels left of and above the play area's
                // top-left corner. With playArea at (100, 50), it starts at (68, 18). This sprite
                // is player number 1, given the blue laser textures.
                playerBlue = newPlayer = (new UserControlledSprite(Game.Content.Load<Texture2D>("Down_RunBlueStand"), new Vector2(playArea.Left - 32, playArea.Top - 32), new Point(128, 128), 44, (int)(41 * scaler), (int)(51 * scaler), new Point(0, 0), new Point(1, 1), new Vector2(4, 4), 100, 1, playerBlueLaser, playerBlueLaserdown, playerBlueLaserright, playerBlueLaserleft)); 
                playerList.Add(newPlayer);
                // Lives come from playerLives, and numberPlayers rises by one for each slot that
                // gets a sprite, whether human or computer.
                playerBlue.lives = playerLives;
                numberPlayers++;
                // The slot-1 laser meter takes its starting phase from the sprite's numLazers
                // after construction.
                laserMeterone.phase = playerBlue.numLazers;
                // A human sprite has its AI switched off, takes player1ControllerIndex, is flagged
                // isHuman and is added to HumanList. The computer branch skips the last three of
                // these steps.
                playerBlue.ai.deactivateAI();
                // dirCheck and prevDirCheck both start at "standdown", matching the down-facing
                // stand texture given to the constructor. The two top-corner players, blue and
                // red, start facing down.
                playerBlue.dirCheck = "standdown";
                playerBlue.prevDirCheck = "standdown";
                playerBlue.controllerIndex = player1ControllerIndex;
                playerBlue.isHuman = true;
                HumanList.Add(playerBlue);
            }
            else if (BlueCom)
            {
                // The computer-controlled blue sprite uses the same constructor call and spawn
                // point as the human one.
                playerBlue = newPlayer = (new UserControlledSprite(Game.Content.Load<Texture2D>("Down_RunBlueStand"), new Vector2(playArea.Left - 32, playArea.Top - 32), new Point(128, 128), 44, (int)(41 * scaler), (int)(51 * scaler), new Point(0, 0), new Point(1, 1), new Vector2(4, 4), 100, 1, playerBlueLaser, playerBlueLaserdown, playerBlueLaserright, playerBlueLaserleft));
                playerList.Add(newPlayer);
                playerBlue.lives = playerLives;
                numberPlayers++;
                laserMeterone.phase = playerBlue.numLazers;
                // The AI is switched on here, and no controller index, isHuman flag or HumanList
                // entry is set.
                playerBlue.ai.activateAI();
                playerBlue.dirCheck = "standdown";
                playerBlue.prevDirCheck = "standdown";
            }
            else
            {
                // With no blue player, no sprite is created, playerBlue keeps whatever it held
                // before and numberPlayers is not incremented. Only the slot's three HUD items get
                // greyFlag set.
                playerIDone.greyFlag = true;
                laserMeterone.greyFlag = true;
                playerLivesone.greyFlag = true;
            }

            if (RedPlayer)
            {
                // Red spawns at the top-right corner: x = playArea.X + Width - 96 and y =
                // playArea.Y - 32. With playArea at (100, 50) and width 1000, that gives (1004,
                // 18), so the frame overhangs the right edge by 32 pixels, as blue does on the
                // left.
                playerRed = newPlayer = (new UserControlledSprite(Game.Content.Load<Texture2D>("Down_RunRedStand"), new Vector2(playArea.Location.X + playArea.Width - 128 + 32, playArea.Location.Y - 32), new Point(128, 128), 44, (int)(41 * scaler), (int)(41 * scaler), new Point(0, 0), new Point(1, 1), new Vector2(4, 4), 100, 2, playerRedLaser, playerRedLaserdown, playerRedLaserright, playerRedLaserleft));
                playerList.Add(newPlayer);
                playerRed.lives = playerLives;
                numberPlayers++;
                laserMetertwo.phase = playerRed.numLazers;
                playerRed.ai.deactivateAI();
                playerRed.dirCheck = "standdown";
                playerRed.prevDirCheck = "standdown";
                // Human red reads input from player2ControllerIndex and joins HumanList after blue
                // if blue is also human.
                playerRed.controllerIndex = player2ControllerIndex;
                playerRed.isHuman = true;
                HumanList.Add(playerRed);
            }
            else if (RedCom)
            {
                // The computer red sprite uses the same constructor arguments as the human red
                // sprite, including player number 2.
                playerRed = newPlayer = (new UserControlledSprite(Game.Content.Load<Texture2D>("Down_RunRedStand"), new Vector2(playArea.Location.X + playArea.Width - 128 + 32, playArea.Location.Y - 32), new Point(128, 128), 44, (int)(41 * scaler), (int)(41 * scaler), new Point(0, 0), new Point(1, 1), new Vector2(4, 4), 100, 2, playerRedLaser, playerRedLaserdown, playerRedLaserright, playerRedLaserleft));
                playerList.Add(newPlayer);
                playerRed.lives = playerLives;
                numberPlayers++;
                laserMetertwo.phase = playerRed.numLazers;
                playerRed.ai.activateAI();
                playerRed.dirCheck = "standdown";
                playerRed.prevDirCheck = "standdown";
            }
            else
            {
                // An empty red slot greys its three HUD items and leaves playerRed unassigned by
                // this method.
                playerIDtwo.greyFlag = true;
                laserMetertwo.greyFlag = true;
                playerLivestwo.greyFlag = true;
            }
            // Purple spawns at the bottom-left corner: y = playArea.Top + Height - 96. It starts
            // from the up-facing stand texture as player number 3.
            if (PurplePlayer)
            {
                playerPurple = newPlayer = (new UserControlledSprite(Game.Content.Load<Texture2D>("Up_RunPurpleStand"), new Vector2(playArea.Left - 32, playArea.Top + playArea.Height - 128 + 32), new Point(128, 128), 44, (int)(41 * scaler), (int)(41 * scaler), new Point(0, 0), new Point(1, 1), new Vector2(4, 4), 100, 3, playerPurpleLaser, playerPurpleLaserdown, playerPurpleLaserright, playerPurpleLaserleft));
                playerList.Add(newPlayer);
                playerPurple.lives = playerLives;
                numberPlayers++;
                laserMeterthree.phase = playerPurple.numLazers;
                playerPurple.ai.deactivateAI();
                // The bottom-corner players, purple and green, start facing up, so both direction
                // fields are "standup" to match their starting texture.
                playerPurple.dirCheck = "standup";
                playerPurple.prevDirCheck = "standup";
                // Human purple reads input from player3ControllerIndex.
                playerPurple.controllerIndex = player3ControllerIndex;
                playerPurple.isHuman = true;
                HumanList.Add(playerPurple);
            }
            else if (PurpleCom)
            {
                // The computer purple sprite uses the same constructor arguments and spawn point
                // as the human purple one.
                playerPurple = newPlayer = (new UserControlledSprite(Game.Content.Load<Texture2D>("Up_RunPurpleStand"), new Vector2(playArea.Left - 32, playArea.Top + playArea.Height - 128 + 32), new Point(128, 128), 44, (int)(41 * scaler), (int)(41 * scaler), new Point(0, 0), new Point(1, 1), new Vector2(4, 4), 100, 3, playerPurpleLaser, playerPurpleLaserdown, playerPurpleLaserright, playerPurpleLaserleft));
                playerList.Add(newPlayer);
                playerPurple.lives = playerLives;
                numberPlayers++;
                laserMeterthree.phase = playerPurple.numLazers;
                playerPurple.ai.activateAI();
                playerPurple.dirCheck = "standup";
                playerPurple.prevDirCheck = "standup";
            }
            else
            {
                // An empty purple slot greys its three HUD items.
                playerIDthree.greyFlag = true;
                laserMeterthree.greyFlag = true;
                playerLivesthree.greyFlag = true;
            }
            // Green spawns at the bottom-right corner, offset from both the right and bottom
            // edges. With playArea (100, 50, 1000, 600), it starts at (1004, 554).
            if (GreenPlayer)
            {
                playerGreen = newPlayer = (new UserControlledSprite(Game.Content.Load<Texture2D>("Up_RunGreenStand"), new Vector2(playArea.Left + playArea.Width - 128 + 32, playArea.Top + playArea.Height - 128 + 32), new Point(128, 128), 44, (int)(41 * scaler), (int)(41 * scaler), new Point(0, 0), new Point(1, 1), new Vector2(4, 4), 100, 4, playerGreenLaser, playerGreenLaserdown, playerGreenLaserright, playerGreenLaserleft));
                playerList.Add(newPlayer);
                playerGreen.lives = playerLives;
                numberPlayers++;
                laserMeterfour.phase = playerGreen.numLazers;
                playerGreen.ai.deactivateAI();
                playerGreen.dirCheck = "standup";
                playerGreen.prevDirCheck = "standup";
                // Human green reads input from player4ControllerIndex.
                playerGreen.controllerIndex = player4ControllerIndex;
                playerGreen.isHuman = true;
                HumanList.Add(playerGreen);
            }
            else if (GreenCom)
            {
                // The computer green sprite uses the same constructor arguments and spawn point as
                // the human green one, as player number 4.
                playerGreen = newPlayer = (new UserControlledSprite(Game.Content.Load<Texture2D>("Up_RunGreenStand"), new Vector2(playArea.Left + playArea.Width - 128 + 32, playArea.Top + playArea.Height - 128 + 32), new Point(128, 128), 44, (int)(41 * scaler), (int)(41 * scaler), new Point(0, 0), new Point(1, 1), new Vector2(4, 4), 100, 4, playerGreenLaser, playerGreenLaserdown, playerGreenLaserright, playerGreenLaserleft));
                playerList.Add(newPlayer);
                playerGreen.lives = playerLives;
                numberPlayers++;
                laserMeterfour.phase = playerGreen.numLazers;
                playerGreen.ai.activateAI();
                playerGreen.dirCheck = "standup";
                playerGreen.prevDirCheck = "standup";
            }
            else
            {
                // An empty green slot greys its three HUD items.
                playerIDfour.greyFlag = true;
                laserMeterfour.greyFlag = true;
                playerLivesfour.greyFlag = true;
            }
            // This runs after paths, the cell lists, the HUD items and the player sprites are all
            // in place. Anything create reads from this component therefore sees the finished
            // setup.
            FFLLGame.titanGrid.create(this);
            // The base DrawableGameComponent load step runs last.
            base.LoadContent();
        }
    }
}
