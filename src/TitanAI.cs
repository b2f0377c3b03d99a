/*
 * Drives a computer-controlled sprite on a grid of cells, with one update call per frame. Each
 * call finds the sprite's cell and ticks a shot timer and a decision timer. When a new cell is
 * entered it picks a weighted random walking direction, and it rebuilds four corridor rectangles
 * that reach along walkable cells from that cell. The corridors feed three ranked actions:
 * swinging at lasers heading toward the sprite, swinging at an overlapping player, and shooting at
 * players in line of sight, either directly or through the nearest mirror. Shots and swings turn
 * the sprite for a moment, and an event from the shot timer turns it back. Movement and pushing
 * the facing to the sprite come last.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;

namespace FastFastLaserLaser3
{
    public class TitanAI
    {
        public enum Direction
        {
            left, right, up, down
        }

        /// <summary>
        /// Counts frames and reports every tenth call, so the AI's mode can be re-rolled at a fixed
        /// interval. In random mode, update skips slicing, swinging and shooting, but walking goes
        /// on.
        /// </summary>
        public struct DecisionMaker
        {
            public enum State
            {
                correct, random
            }

            public State state;

            public int max;
            public int current;

            /// <summary>
            /// The argument is not read. The fields always start in correct mode, with a period of
            /// 10 and a count of 0.
            /// </summary>
            public DecisionMaker(int zero)
            {
                state = State.correct;
                max = 10;
                current = 0;
            }

            /// <summary>
            /// The count is raised before the test. With max 10, calls one to nine return false and
            /// the tenth resets the count to 0 and returns true.
            /// </summary>
            public bool update()
            {
                ++current;

                if (current >= max)
                {
                    current = 0;
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Tracks frames since the last shot in framesSince, which is capped at max, and a longer
        /// cooldown in recentTimer that keeps recentlyShot set. Because this is a struct held in a
        /// field, its methods must be called on the field itself; a copy would keep its own count.
        /// </summary>
        public struct ShotTimer
        {   
            private int recentTimer;
            private bool recentlyShot;
            private int framesSince;
            private int max;
            public event EventHandler eventHandler;

            /// <summary>
            /// This sets the event to null, so any handler must be attached after this call, as the
            /// TitanAI constructor does. update raises the event directly, without a null check.
            /// </summary>
            public void initialize()
            {
                max = 4;
                framesSince = 0;
                eventHandler = null;
                recentlyShot = false;
                recentTimer = 0;
            }

            /// <summary>
            /// A shot is granted only once framesSince has reached max (4). Granting it restarts
            /// the short count at 0 and starts the 30-frame cooldown.
            /// </summary>
            public bool allowShot()
            {
                if (framesSince >= max)
                {
                    framesSince = 0;
                    recentlyShot = true;
                    recentTimer = 30;
                    return true;
                }

                return false;
            }

            /// <summary>
            /// True while framesSince is 0 to 3 after a shot. During those frames update skips
            /// moving, slicing bullets and swinging at players.
            /// </summary>
            public bool didIJustShoot()
            {
                if (framesSince < max)
                {
                    return true;
                }

                return false;
            }

            /// <summary>
            /// Trace after a shot in frame N: framesSince runs 1 to 4 over frames N+1 to N+4. From
            /// N+5 it would pass 4, so it is clamped back to 4. recentTimer then falls from 30 to 0
            /// over frames N+5 to N+34, and recentlyShot clears in N+35, the earliest frame
            /// shouldIShoot can accept. The event fires on every frame the clamp happens, idle
            /// frames included.
            /// </summary>
            public void update()
            {
                ++framesSince;
                
                if (framesSince > max)
                {
                    framesSince = max;
                    if (recentTimer > 0)
                    {
                        --recentTimer;
                    }
                    else
                    {
                        this.recentlyShot = false;
                    }
                    this.eventHandler(null, null);
                }
            }

            public bool haveIRecentlyShot()
            {
                return this.recentlyShot;
            }
        }

        /// <summary>
        /// Set by activateAI and deactivateAI. While it is false, update does nothing and returns
        /// false.
        /// </summary>
        public bool isActivated;
        /// <summary>
        /// Set at construction and on death. The next live update then resets the previous cell to
        /// -1, so the first cell counts as new and gets a walking decision.
        /// </summary>
        private bool justSpawned;
        private Direction direction;
        /// <summary>
        /// The previous cell is the last cell a walking decision was made in, not simply the cell
        /// from the last frame.
        /// </summary>
        private int previousRow, previousColumn;
        private int currentRow, currentColumn;
        private int bulletSwingDistance;
        private int speed;
        /// <summary>
        /// createRectangles rebuilds these every frame. The mirror fields record the nearest mirror
        /// in each corridor; each X field holds the row and each Y field the column, matching
        /// cells[row, column].
        /// </summary>
        private Rectangle upRect, leftRect, rightRect, downRect;
        private bool mirrorIsLeft, mirrorIsRight, mirrorIsUp, mirrorIsDown;
        private int mirrorLeftX, mirrorLeftY;
        private int mirrorRightX, mirrorRightY;
        private int mirrorUpX, mirrorUpY;
        private int mirrorDownX, mirrorDownY;
        /// <summary>
        /// actionDirection is set by shouldIShoot and playerOnPlayerCollision. oldDirection keeps
        /// the walking direction while forcedDirectionChange is true, so the shot-timer event can
        /// restore it.
        /// </summary>
        private Direction actionDirection;
        private Direction oldDirection;
        public ShotTimer shotTimer;
        public DecisionMaker decisionMaker;
        private bool forcedDirectionChange;
        /// <summary>
        /// Static, so every TitanAI instance draws from the same generator.
        /// </summary>
        public static Random random = new Random();

        public TitanAI()
        {
            direction = Direction.left;
            previousRow = -1;
            previousColumn = -1;
            currentRow = 0;
            currentColumn = 0;
            bulletSwingDistance = 90;
            speed = 4;
            // initialize has to run first because it clears the event; subscribing before it would
            // lose the handler.
            shotTimer.initialize();
            shotTimer.eventHandler += shotAnimationOverSubscription;
            decisionMaker = new DecisionMaker(0);
            this.isActivated = true;
            justSpawned = true;
            forcedDirectionChange = false;
        }

        public void activateAI()
        {
            this.isActivated = true;
        }

        public void deactivateAI()
        {
            this.isActivated = false;
        }

        /// <summary>
        /// The order matters. shotTimer.update runs before any action, so a forced turn from an
        /// earlier frame is undone before new decisions are made. The rectangles are rebuilt after
        /// the cell lookup so they start from the current cell. The method returns false only when
        /// the AI is deactivated.
        /// </summary>
        public bool update(UserControlledSprite thisPlayer, SpriteManager spriteManager, TitanGrid titanGrid)
        {
            if (!this.isActivated) return false;

            if (this.justSpawned)
            {
                previousColumn = -1;
                previousRow = -1;
                justSpawned = false;
                forcedDirectionChange = false;
            }

            // A dead sprite is put back into the spawn state. It only gets its facing pushed, with
            // no movement or actions.
            if (!thisPlayer.isAlive)
            {
                justSpawned = true;
                this.finalize(thisPlayer);
                return true;
            }

            // Writes the row and column through the refs. Every cell lookup below uses them.
            titanGrid.findCurrentCell(ref currentRow, ref currentColumn, thisPlayer);
            shotTimer.update();
            updateDecisions();

            if (!thisPlayer.swordFlag)
                solveWhereToWalk(titanGrid, thisPlayer);
            createRectangles(titanGrid);

            // Slicing runs before the player swing. Both need the correct mode, and both wait out
            // the four frames after a shot.
            if (!thisPlayer.swordFlag &&
                (decisionMaker.state == DecisionMaker.State.correct) &&
                !shotTimer.didIJustShoot())
            {
                sliceIncomingBullets(thisPlayer, spriteManager, titanGrid);
            }

            if (!thisPlayer.swordFlag &&
                decisionMaker.state == DecisionMaker.State.correct &&
                !shotTimer.didIJustShoot())
            {
                // playerOnPlayerCollision sets actionDirection to the current direction, so the
                // swing goes the way the sprite is walking. With forcedDirectionChange set, the
                // next clamped timer tick restores oldDirection.
                if (playerOnPlayerCollision(thisPlayer, spriteManager))
                {
                    this.forcedDirectionChange = true;
                    this.oldDirection = direction;
                    direction = actionDirection;
                    thisPlayer.titanSwing(directionToString(actionDirection));
                }
            }

            if (!thisPlayer.swordFlag &&
                decisionMaker.state == DecisionMaker.State.correct)
            {
                // A shot fires only if there is a target, the sprite is not on a mirror cell, it
                // sits inside its cell, and the timer is ready. allowShot starts both timers.
                if (shouldIShoot(spriteManager, thisPlayer, titanGrid))
                {
                    if (!shouldINotShoot_BecauseIAmOnAMirror(titanGrid))
                    {
                        if (amIInsideMyCurrentCell(titanGrid, thisPlayer))
                        {
                            if (shotTimer.allowShot())
                            {
                                forcedDirectionChange = true;
                                oldDirection = direction;
                                direction = this.actionDirection;
                                thisPlayer.titanShot(directionToString(this.actionDirection));
                            }
                        }
                    }
                }
            }

            // Movement pauses for the four frames in which didIJustShoot is true.
            if (!shotTimer.didIJustShoot())
            {
                this.move(thisPlayer);
            }
            this.finalize(thisPlayer);
            return true;
        }

        /// <summary>
        /// Runs from shotTimer.update. It restores the walking direction only after a forced turn,
        /// and clearing the flag keeps later events from overriding new walking choices.
        /// </summary>
        private void shotAnimationOverSubscription(object sender, EventArgs e)
        {
            if (forcedDirectionChange)
            {
                this.forcedDirectionChange = false;
                this.direction = this.oldDirection;
            }
        }

        /// <summary>
        /// Runs once per cell entered. If canIChangeDirections refuses, the cell is not recorded,
        /// so the check is retried every frame while the sprite stays in that cell.
        /// </summary>
        private void solveWhereToWalk(TitanGrid titanGrid, UserControlledSprite thisPlayer)
        {
            if (previousRow != currentRow || previousColumn != currentColumn)
            {
                if (titanGrid.cells[currentRow, currentColumn].canIChangeDirections(thisPlayer, direction, titanGrid, currentRow, currentColumn))
                {
                    // Each open side gets one entry, plus five more unless it is the reverse of
                    // the current direction. Example: walking left with left, up and right open
                    // gives left 6, up 6 and right 1, so the chance of turning back is 1 in 13.
                    List<Direction> allMoves = new List<Direction>();

                    if (titanGrid.cells[currentRow, currentColumn].isLeftOpen())
                    {
                        allMoves.Add(Direction.left);
                        if (direction != Direction.right)
                        {
                            for (int i = 0; i < 5; ++i) allMoves.Add(Direction.left);
                        }
                    }

                    if (titanGrid.cells[currentRow, currentColumn].isRightOpen())
                    {
                        allMoves.Add(Direction.right);
                        if (direction != Direction.left)
                        {
                            for (int i = 0; i < 5; ++i) allMoves.Add(Direction.right);
                        }
                    }

                    if (titanGrid.cells[currentRow, currentColumn].isUpOpen())
                    { 
                        allMoves.Add(Direction.up);
                        if (direction != Direction.down)
                        {
                            for (int i = 0; i < 5; ++i) allMoves.Add(Direction.up);
                        }
                    }

                    if (titanGrid.cells[currentRow, currentColumn].isDownOpen())
                    {
                        allMoves.Add(Direction.down);
                        if (direction != Direction.up)
                        {
                            for (int i = 0; i < 5; ++i) allMoves.Add(Direction.down);
                        }
                    }
                    
                    // The upper bound of Next is exclusive, so each list entry is equally likely.
                    direction = allMoves[random.Next(0, allMoves.Count)];
                    previousRow = currentRow;
                    previousColumn = currentColumn;
                }
            }
        }

        /// <summary>
        /// Every tenth frame the mode is re-rolled. Values 0 to 84 of 0 to 99 keep correct mode
        /// (85%), and the other 15 give random mode.
        /// </summary>
        private void updateDecisions()
        {
            if (decisionMaker.update())
            {
                decisionMaker.state = DecisionMaker.State.random;
                if (random.Next(0,100) < 85)
                {
                    decisionMaker.state = DecisionMaker.State.correct;
                }
            }
        }

        /// <summary>
        /// A laser moving down must lie in upRect, which is above or in the current cell, and one
        /// moving up must lie in downRect, and so on. Its center must also be within swing
        /// distance. The sprite then swings toward the laser. The scan stops at the first swing
        /// titanSwing accepts; if it refuses, scanning goes on.
        /// </summary>
        private bool sliceIncomingBullets(UserControlledSprite thisPlayer, SpriteManager spriteManager, TitanGrid titanGrid)
        {
            int bulletLeft;
            int bulletRight;
            int bulletTop;
            int bulletBottom;
            string move;

            for (int i = 0; i < spriteManager.laserList.Count; ++i)
            {
                if (spriteManager.laserList[i].isAlive)
                {
                    bulletLeft = spriteManager.laserList[i].collisionRect.Left;
                    bulletRight = spriteManager.laserList[i].collisionRect.Right;
                    bulletTop = spriteManager.laserList[i].collisionRect.Top;
                    bulletBottom = spriteManager.laserList[i].collisionRect.Bottom;

                    // Any move string other than the four directions matches no case and the laser
                    // is ignored.
                    move = spriteManager.laserList[i].getMove();

                    switch (move)
                    {
                        case "down":
                            if (isWithinSwingDistance(thisPlayer.titanRectangle().Center, spriteManager.laserList[i].collisionRect.Center))
                            {
                                if (upRect.Intersects(spriteManager.laserList[i].collisionRect))
                                {
                                    if (thisPlayer.titanSwing("up")) return true;
                                }
                            }
                            break;

                        case "up":
                            if (isWithinSwingDistance(thisPlayer.titanRectangle().Center, spriteManager.laserList[i].collisionRect.Center))
                            {
                                if (downRect.Intersects(spriteManager.laserList[i].collisionRect))
                                {
                                    if (thisPlayer.titanSwing("down")) return true;
                                }
                            }
                            break;

                        case "left":
                            if (isWithinSwingDistance(thisPlayer.titanRectangle().Center, spriteManager.laserList[i].collisionRect.Center))
                            {
                                if (rightRect.Intersects(spriteManager.laserList[i].collisionRect))
                                {
                                    if (thisPlayer.titanSwing("right")) return true;
                                }
                            }
                            break;

                        case "right":
                            if (isWithinSwingDistance(thisPlayer.titanRectangle().Center, spriteManager.laserList[i].collisionRect.Center))
                            {
                                if (leftRect.Intersects(spriteManager.laserList[i].collisionRect))
                                {
                                    if (thisPlayer.titanSwing("left")) return true;
                                }
                            }
                            break;

                        default:
                            break;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// The first check that passes sets actionDirection and returns. Ammo and the 35-frame
        /// cooldown are checked first. Left and right shots need the sprite aligned with its row,
        /// and up and down shots need it aligned with its column.
        /// </summary>
        private bool shouldIShoot(SpriteManager spriteManager, UserControlledSprite thisPlayer, TitanGrid titanGrid)
        {
            if (thisPlayer.numLazers <= 0)
            {
                return false;
            }

            if (this.shotTimer.haveIRecentlyShot())
            {
                return false;
            }

            // Direct hits in order left, right, up, down are tried before any mirror bounce.
            if (canIFireLeftRight(titanGrid, thisPlayer))
            if (collidesWithPlayers(leftRect, spriteManager, thisPlayer))
            {
                this.actionDirection = Direction.left;
                return true;
            }

            if (canIFireLeftRight(titanGrid, thisPlayer))
            if (collidesWithPlayers(rightRect, spriteManager, thisPlayer))
            {
                this.actionDirection = Direction.right;
                return true;
            }

            if (canIFireUpDown(titanGrid, thisPlayer))
            if (collidesWithPlayers(upRect, spriteManager, thisPlayer))
            {
                this.actionDirection = Direction.up;
                return true;
            }

            if (canIFireUpDown(titanGrid, thisPlayer))
            if (collidesWithPlayers(downRect, spriteManager, thisPlayer))
            {
                this.actionDirection = Direction.down;
                return true;
            }

            // Only the nearest mirror in each corridor is considered. The mirror cell's own helper
            // searches the line the shot would reflect into.
            if (canIFireLeftRight(titanGrid, thisPlayer))
            if (mirrorIsLeft)
            if (findPlayers_LeftMirror(spriteManager, thisPlayer, titanGrid))
            {
                this.actionDirection = Direction.left;
                return true;
            }

            if (canIFireLeftRight(titanGrid, thisPlayer))
            if (mirrorIsRight)
            if (findPlayers_RightMirror(spriteManager, thisPlayer, titanGrid))
            {
                this.actionDirection = Direction.right;
                return true;
            }

            if (canIFireUpDown(titanGrid, thisPlayer))
            if (mirrorIsUp)
            if (findPlayers_UpMirror(spriteManager, thisPlayer, titanGrid))
            {
                this.actionDirection = Direction.up;
                return true;
            }

            if (canIFireUpDown(titanGrid, thisPlayer))
            if (mirrorIsDown)
            if (findPlayers_DownMirror(spriteManager, thisPlayer, titanGrid))
            {
                this.actionDirection = Direction.down;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Each corridor starts as the current cell and grows over walkable cells until the first
        /// cell that is not. Example: cells 64 wide at X 0 and 64, with the current cell at 128:
        /// leftRect ends with X 0 and width 192.
        /// </summary>
        private void createRectangles(TitanGrid titanGrid)
        {
            leftRect = titanGrid.cells[currentRow, currentColumn].collisionRect;
            rightRect = titanGrid.cells[currentRow, currentColumn].collisionRect;
            upRect = titanGrid.cells[currentRow, currentColumn].collisionRect;
            downRect = titanGrid.cells[currentRow, currentColumn].collisionRect;
            mirrorIsLeft = false;
            mirrorIsRight = false;
            mirrorIsUp = false;
            mirrorIsDown = false;

            // The left and up loops move the origin back as they grow. The right and down loops
            // only grow the size, since the origin already sits at the current cell.
            for (int i = currentColumn - 1; i >= 0; --i)
            {
                if (titanGrid.cells[currentRow, i].isWalkable())
                {
                    leftRect.X -= titanGrid.cells[currentRow, i].collisionRect.Width;
                    leftRect.Width += titanGrid.cells[currentRow, i].collisionRect.Width;
                    // A mirror counts only if its cell is walkable. The corridor keeps growing
                    // past it, but only the first mirror is recorded.
                    if (titanGrid.cells[currentRow, i].cellType == TitanGrid.TCell.CellType.mirror && !amIOnThisCell(currentRow, i) && !mirrorIsLeft)
                    {
                        mirrorIsLeft = true;
                        mirrorLeftX = currentRow;
                        mirrorLeftY = i;
                    }
                }
                else
                {
                    break;
                }
            }

            for (int i = currentColumn + 1; i < titanGrid.numColumns; ++i)
            {
                if (titanGrid.cells[currentRow, i].isWalkable())
                {
                    rightRect.Width += titanGrid.cells[currentRow, i].collisionRect.Width;
                    if (titanGrid.cells[currentRow, i].cellType == TitanGrid.TCell.CellType.mirror && !amIOnThisCell(currentRow, i) && !mirrorIsRight)
                    {
                        mirrorIsRight = true;
                        mirrorRightX = currentRow;
                        mirrorRightY = i;
                    }
                }
                else
                {
                    break;
                }
            }

            for (int i = currentRow - 1; i >= 0; --i)
            {
                if (titanGrid.cells[i, currentColumn].isWalkable())
                {
                    upRect.Y -= titanGrid.cells[i, currentColumn].collisionRect.Height;
                    upRect.Height += titanGrid.cells[i, currentColumn].collisionRect.Height;
                    if (titanGrid.cells[i, currentColumn].cellType == TitanGrid.TCell.CellType.mirror && !amIOnThisCell(i, currentColumn) && !mirrorIsUp)
                    {
                        mirrorIsUp = true;
                        mirrorUpX = i;
                        mirrorUpY = currentColumn;
                    }
                }
                else
                {
                    break;
                }
            }

            for (int i = currentRow + 1; i < titanGrid.numRows; ++i)
            {
                if (titanGrid.cells[i, currentColumn].isWalkable())
                {
                    downRect.Height += titanGrid.cells[i, currentColumn].collisionRect.Height;
                    if (titanGrid.cells[i, currentColumn].cellType == TitanGrid.TCell.CellType.mirror && !amIOnThisCell(i, currentColumn) && !mirrorIsDown)
                    {
                        mirrorIsDown = true;
                        mirrorDownX = i;
                        mirrorDownY = currentColumn;
                    }
                }
                else
                {
                    break;
                }
            }
        }

        /// <summary>
        /// titanSeed marks the sprite itself. Other players that are not alive are skipped.
        /// </summary>
        private bool collidesWithPlayers(Rectangle _rect, SpriteManager spriteManager, UserControlledSprite thisPlayer)
        {
            for (int i = 0; i < spriteManager.playerList.Count; ++i)
            {
                if (spriteManager.playerList[i].titanSeed != thisPlayer.titanSeed)
                {
                    if (spriteManager.playerList[i].isAlive)
                    {
                        if (_rect.Intersects(spriteManager.playerList[i].titanRectangle()))
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Any other player in the list whose rectangle overlaps counts. actionDirection becomes
        /// the current walking direction.
        /// </summary>
        private bool playerOnPlayerCollision(UserControlledSprite thisPlayer, SpriteManager spriteManager)
        {
            for (int i = 0; i < spriteManager.playerList.Count; ++i)
            {
                // Ensure we don't compare our sprite against itself
                if (thisPlayer.titanSeed != spriteManager.playerList[i].titanSeed)
                {
                    if (thisPlayer.titanRectangle().Intersects(spriteManager.playerList[i].titanRectangle()))
                    {
                        actionDirection = direction;
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// A shot fired left meets the mirror. For upLeft the check looks below the mirror, and for
        /// downLeft it looks above. Any other mirror type in the left corridor throws out of
        /// update.
        /// </summary>
        private bool findPlayers_LeftMirror(SpriteManager spriteManager, UserControlledSprite thisPlayer, TitanGrid titanGrid)
        {
            switch (titanGrid.cells[mirrorLeftX, mirrorLeftY].mirrorType)
            {
                case TitanGrid.TCell.MirrorType.upLeft:
                    return titanGrid.cells[mirrorLeftX, mirrorLeftY].downMirrorPlayer(spriteManager, thisPlayer);

                case TitanGrid.TCell.MirrorType.downLeft:
                    return titanGrid.cells[mirrorLeftX, mirrorLeftY].upMirrorPlayer(spriteManager, thisPlayer);

                default:
                    throw new Exception("A left mirror was found");
            }
        }

        /// <summary>
        /// On the right, upRight checks below the mirror and downRight checks above it. Any other
        /// type throws.
        /// </summary>
        private bool findPlayers_RightMirror(SpriteManager spriteManager, UserControlledSprite thisPlayer, TitanGrid titanGrid)
        {
            switch (titanGrid.cells[mirrorRightX, mirrorRightY].mirrorType)
            {
                case TitanGrid.TCell.MirrorType.upRight:
                    return titanGrid.cells[mirrorRightX, mirrorRightY].downMirrorPlayer(spriteManager, thisPlayer);

                case TitanGrid.TCell.MirrorType.downRight:
                    return titanGrid.cells[mirrorRightX, mirrorRightY].upMirrorPlayer(spriteManager, thisPlayer);

                default:
                    throw new Exception("A right mirror was found");
            }
        }

        /// <summary>
        /// Upward, upRight checks to the left of the mirror and upLeft to the right. Any other type
        /// throws.
        /// </summary>
        private bool findPlayers_UpMirror(SpriteManager spriteManager, UserControlledSprite thisPlayer, TitanGrid titanGrid)
        {
            switch (titanGrid.cells[mirrorUpX, mirrorUpY].mirrorType)
            {
                case TitanGrid.TCell.MirrorType.upRight:
                    return titanGrid.cells[mirrorUpX, mirrorUpY].leftMirrorPlayer(spriteManager, thisPlayer);

                case TitanGrid.TCell.MirrorType.upLeft:
                    return titanGrid.cells[mirrorUpX, mirrorUpY].rightMirrorPlayer(spriteManager, thisPlayer);

                default:
                    throw new Exception("A up mirror was found");
            }
        }

        /// <summary>
        /// Downward, downRight checks to the left and downLeft to the right. Any other type throws.
        /// </summary>
        private bool findPlayers_DownMirror(SpriteManager spriteManager, UserControlledSprite thisPlayer, TitanGrid titanGrid)
        {
            switch (titanGrid.cells[mirrorDownX, mirrorDownY].mirrorType)
            {
                case TitanGrid.TCell.MirrorType.downRight:
                    return titanGrid.cells[mirrorDownX, mirrorDownY].leftMirrorPlayer(spriteManager, thisPlayer);

                case TitanGrid.TCell.MirrorType.downLeft:
                    return titanGrid.cells[mirrorDownX, mirrorDownY].rightMirrorPlayer(spriteManager, thisPlayer);

                default:
                    throw new Exception("A down mirror was found");
            }
        }

        /// <summary>
        /// Takes speed (4) unit steps per frame along the current direction. The steps stop if
        /// swordFlag is set.
        /// </summary>
        private void move(UserControlledSprite thisPlayer)
        {
            for (int i = 0; i < speed; ++i)
            {
                if (!thisPlayer.swordFlag)
                {
                    thisPlayer.position += directionToVector(Vector2.Zero);
                }
            }
        }

        /// <summary>
        /// Pushes the facing to the sprite as a string, except while swordFlag is set.
        /// </summary>
        private void finalize(UserControlledSprite thisPlayer)
        {
            if (!thisPlayer.swordFlag)
            {
                switch (direction)
                {
                    case Direction.left:

                        thisPlayer.titanSetDirCheck("left");

                        break;

                    case Direction.right:

                        thisPlayer.titanSetDirCheck("right");

                        break;

                    case Direction.up:

                        thisPlayer.titanSetDirCheck("up");

                        break;

                    case Direction.down:

                        thisPlayer.titanSetDirCheck("down");

                        break;

                    default:

                        break;
                }
            }
        }

        private bool amIOnThisCell(int r, int c)
        {
            if (this.currentRow == r && this.currentColumn == c) return true;
            return false;
        }

        private bool amIInsideMyCurrentCell(TitanGrid titanGrid, UserControlledSprite thisPlayer)
        {
            return titanGrid.cells[currentRow, currentColumn].isPlayerInside(thisPlayer);
        }

        /// <summary>
        /// The sprite's center Y must be more than 20 inside both the top and bottom of its cell.
        /// Example: with Top 100 and Bottom 164, only Y values from 121 to 143 pass.
        /// </summary>
        private bool canIFireLeftRight(TitanGrid titanGrid, UserControlledSprite thisPlayer)
        {
            float pY = thisPlayer.collisionRect.Center.Y;
            if (pY > titanGrid.cells[currentRow, currentColumn].collisionRect.Top + 20 &&
                pY < titanGrid.cells[currentRow, currentColumn].collisionRect.Bottom - 20)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// The same 20-unit margin as the row check, applied to the center X between the cell's
        /// left and right edges.
        /// </summary>
        private bool canIFireUpDown(TitanGrid titanGrid, UserControlledSprite thisPlayer)
        {
            float pX = thisPlayer.collisionRect.Center.X;
            if (pX > titanGrid.cells[currentRow, currentColumn].collisionRect.Left + 20 &&
                pX < titanGrid.cells[currentRow, currentColumn].collisionRect.Right - 20)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// No shots are taken while standing on a mirror cell.
        /// </summary>
        private bool shouldINotShoot_BecauseIAmOnAMirror(TitanGrid titanGrid)
        {
            if (titanGrid.cells[currentRow, currentColumn].cellType == TitanGrid.TCell.CellType.mirror)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// These strings are the ones passed to titanSwing, titanShot and titanSetDirCheck.
        /// </summary>
        private string directionToString(Direction _direction)
        {
            switch (_direction)
            {
                case Direction.left:
                    return "left";

                case Direction.right:
                    return "right";

                case Direction.up:
                    return "up";

                case Direction.down:
                    return "down";

                default:
                    return "";
            }
        }

        /// <summary>
        /// Reads the direction field, not a parameter, so a forced turn also changes movement. Both
        /// components are overwritten for all four directions.
        /// </summary>
        private Vector2 directionToVector(Vector2 v2)
        {
            switch (direction)
            {
                case Direction.left:
                    v2.X = -1.0f;
                    v2.Y = 0.0f;
                    break;

                case Direction.right:
                    v2.X = 1.0f;
                    v2.Y = 0.0f;
                    break;

                case Direction.up:
                    v2.X = 0.0f;
                    v2.Y = -1.0f;
                    break;

                case Direction.down:
                    v2.X = 0.0f;
                    v2.Y = 1.0f;
                    break;

                default:
                    break;
            }

            return v2;
        }

        /// <summary>
        /// This is a square test, not a circle. Centers (100,100) and (180,30) pass with dX 80 and
        /// dY 70, while (190,100) fails because dX 90 is not below 90.
        /// </summary>
        private bool isWithinSwingDistance(Point pointOne, Point pointTwo)
        {
            float dX = Math.Abs(pointOne.X - pointTwo.X);
            float dY = Math.Abs(pointOne.Y - pointTwo.Y);
            if (dX < bulletSwingDistance &&
                dY < bulletSwingDistance)
            {
                return true;
            }
            return false;
        }
    }
}
