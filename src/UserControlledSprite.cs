/*
 * Drives one player character: each frame it either hands control to a TitanAI or reads the
 * keyboard and the gamepad at controllerIndex to move, face, fire lasers and swing a sword. Update
 * is the hub: on the human path it applies drag snapping, moves by the direction property, clamps
 * to the viewport, derives the facing string dirCheck, then fires or swings on fresh presses.
 * dirCheck is the shared state tying the parts together; it sets upFlag and rightFlag, which steer
 * the drag logic in the direction getter and the *Dragging methods, and it picks the offset and
 * heading of each laser FireLaser builds. The titan* methods let the AI set dirCheck, shoot and
 * swing through the same paths.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;


namespace FastFastLaserLaser3
{
    /// <summary>
    /// A Sprite that turns input, or AI decisions, into movement and attacks; several members it
    /// uses (previousCell, the *Allowed and *Drag flags, targetIsAboveOrRight, godMode, speed) come
    /// from Sprite.
    /// </summary>
    public class UserControlledSprite : Sprite
    {
        /// <summary>
        /// Copied from getSpeed() at construction.
        /// </summary>
        Vector2 userSpeed;
        private int lazerSpeed;
        /// <summary>
        /// Shots available; FireLaser is only reached while it is above zero, and each shot first
        /// caps it at 3 and then takes one away.
        /// </summary>
        public int numLazers;


        /// <summary>
        /// Last vertical facing: true after "up"/"standup", false after "down"/"standdown",
        /// unchanged while facing left or right; the drag logic reads it to choose which side of
        /// the goal to slide toward.
        /// </summary>
        public bool upFlag = false;
        /// <summary>
        /// Last horizontal facing, kept like upFlag: true after "right"/"standright", false after
        /// "left"/"standleft".
        /// </summary>
        public bool rightFlag = false;

        private int previousTime = 0;

        private int lazerBounces;

        /// <summary>
        /// Facing as a string: "up", "down", "left", "right" while moving, or the same with a
        /// "stand" prefix once input has stopped; null until first set.
        /// </summary>
        public string dirCheck;

        private Texture2D texture;
        private Texture2D lasertextureup;
        private Texture2D lasertexturedown;
        private Texture2D lasertextureright;
        private Texture2D lasertextureleft;

        /// <summary>
        /// Passed into every Projectile this player fires.
        /// </summary>
        public int playerID;

        /// <summary>
        /// Captured after the base constructor runs, so it holds whatever position Sprite stored;
        /// rebirth returns here.
        /// </summary>
        public Vector2 startingposition;

        /// <summary>
        /// Gamepad slot read for input and vibration; until assigned it is the enum's first value,
        /// PlayerIndex.One.
        /// </summary>
        public PlayerIndex controllerIndex;

        GraphicsDevice device;

        // Sword timer
        private TimeSpan swordTimer;
        /// <summary>
        /// Public and not advanced by the code here; whatever drives the sword animation owns it.
        /// </summary>
        public TimeSpan swordAniTimer;
        public bool swordAniFlag = false;

        private Vector2 LeftThumbstick;
        /// <summary>
        /// Stick value from the end of the last human-path Update; used for facing when the current
        /// stick gives no clear axis, and to detect that input has stopped.
        /// </summary>
        private Vector2 previousLeftThumbstick;

        /// <summary>
        /// Reset by vibrate and advanced only on the human path, where the motors are set to zero
        /// once at least 50 ms have built up.
        /// </summary>
        public TimeSpan vibTimer;

        /// <summary>
        /// Last frame's pad, so A, X and the triggers act only on the frame they change, not while
        /// held.
        /// </summary>
        private GamePadState previousGamePadState;

        /// <summary>
        /// Reset to zero by each FireLaser; it is not advanced here.
        /// </summary>
        public TimeSpan laserTimer;

        /// <summary>
        /// Reset by rebirth along with godMode.
        /// </summary>
        public TimeSpan godTimer;

        /// <summary>
        /// Sprite the drag logic measures against; it must be set before any drag flag becomes
        /// true, or reading its collisionRect throws.
        /// </summary>
        public Sprite goalSprite = null;

        public bool ra = false;

        // THINGS FOR TITAN:
        // VARS:
        public static int seedFinder = 0;
        /// <summary>
        /// Taken from the static seedFinder by updateSeed, so each object built gets the next
        /// number: 1, 2, 3 and so on.
        /// </summary>
        public int titanSeed;
        /// <summary>
        /// Only the two full constructors create this; objects from the other constructors need ai
        /// assigned before Update, which calls ai.update first thing.
        /// </summary>
        public TitanAI ai;

        /// <summary>
        /// Scratch rectangle reused by titanRectangle and innerTitanRectangle; Rectangle is a
        /// struct, so each call returns a copy.
        /// </summary>
        private Rectangle varRect;
        private int varWidth;

        // Metods:
        // GENERAL
        public UserControlledSprite()
        {
            // AI stuff:
            updateSeed();
        }

        /// <summary>
        /// Like the parameterless constructor, this one only takes a seed; it leaves textures, ai
        /// and the counters at their defaults.
        /// </summary>
        public UserControlledSprite(Texture2D texture, Vector2 position,
            Vector2 direction)
        {
            // AI stuff:
            updateSeed();
        }

        // normal contructor:
        public UserControlledSprite(Texture2D textureImage, Vector2 position,
            Point frameSize, int collisionOffset,int positionXOff, int positionYOff, Point currentFrame, Point sheetSize,
            Vector2 speed, int millisecondsPerFrame,int playerNumber, Texture2D lazerup,Texture2D lazerdown,Texture2D lazerright,Texture2D lazerleft)
            : base(textureImage, position, frameSize, collisionOffset, currentFrame,
            sheetSize, speed, millisecondsPerFrame)
        {
            // Pulls the starting stats and the four directional laser textures into fields that
            // FireLaser and Update use.
            userSpeed = getSpeed();
            lazerSpeed = 1;
            numLazers = 1;

            lazerBounces = 3;

            texture = textureImage;
            playerID = playerNumber;
            lasertextureup = lazerup;
            lasertexturedown = lazerdown;
            lasertextureright = lazerright;
            lasertextureleft = lazerleft;
            positionXOffset = positionXOff;
            positionYOffset = positionYOff;
            // Offsets handed to Sprite as fixed values by this constructor only.
            positionCollisionXDif = 41;
            positionCollisionYDif = 37;
            // Flags the sprite as a player for Sprite's own logic.
            isPlayer = true;

            startingposition = this.position;
            // AI stuff:
            ai = new TitanAI();
            // Seed is taken last, so creating ai never consumes a seed number.
            updateSeed();
        }

        // low difficulty constructor
        public UserControlledSprite(Texture2D textureImage, Vector2 position,
            Vector2 speed, int playerNumber, Texture2D lazer)
            : base(textureImage, position, speed)
        {
            // Same setup as the full constructor, but one laser texture serves all four directions
            // and no position offsets are set.
            userSpeed = getSpeed();
            lazerSpeed = 1;
            numLazers = 1;
            lazerBounces = 3;

            texture = textureImage;
            playerID = playerNumber;
            lasertextureup = lazer;
            lasertexturedown = lazer;
            lasertextureright = lazer;
            lasertextureleft = lazer;

            isPlayer = true;

            startingposition = this.position;
            // AI stuff:
            ai = new TitanAI();
            updateSeed();
        }


        /// <summary>
        /// Returns the current facing string, which may be null before any input or AI command.
        /// </summary>
        public string getdirectioncheck()
        {
            return dirCheck;
        }

        // Set variable speed
        public override Vector2 direction
        {
            // Builds this frame's movement vector from the arrow keys plus the chosen pad, then
            // scales it by speed. It is not a pure read: it can nudge position by 3 px and set or
            // clear the drag flags, so Update reads it once per frame.
            get
            {
                // Starts from pad one and is then replaced by the pad matching controllerIndex.
                GamePadState state = GamePad.GetState(PlayerIndex.One);//current state of controller
                Vector2 direction = Vector2.Zero;

                // Keyboard State
                if (Keyboard.GetState().IsKeyDown(Keys.Left))
                    direction.X -= 1;
                // Arrow keys add ±1 per axis, are read on every call whatever controllerIndex is,
                // and still count while the sword is out.
                if (Keyboard.GetState().IsKeyDown(Keys.Right))
                    direction.X += 1;
                if (Keyboard.GetState().IsKeyDown(Keys.Up))
                    direction.Y -= 1;
                if (Keyboard.GetState().IsKeyDown(Keys.Down))
                    direction.Y += 1;

                // Each of the four PlayerIndex values has its own branch, so state always ends up
                // as controllerIndex's pad.
                if (controllerIndex == PlayerIndex.One)
                    state = GamePad.GetState(PlayerIndex.One);
                if (controllerIndex == PlayerIndex.Two)
                    state = GamePad.GetState(PlayerIndex.Two);
                if (controllerIndex == PlayerIndex.Three)
                    state = GamePad.GetState(PlayerIndex.Three);
                if (controllerIndex == PlayerIndex.Four)
                    state = GamePad.GetState(PlayerIndex.Four);
                // XNA's stick Y is positive when pushed up, while screen Y grows downward, so
                // vertical stick input is subtracted from direction.Y below.
                LeftThumbstick = state.ThumbSticks.Left;

                //if the thumbstick is  disabled
                if (state.DPad.Right != ButtonState.Pressed && state.DPad.Left != ButtonState.Pressed
                    && state.DPad.Down != ButtonState.Pressed && state.DPad.Up != ButtonState.Pressed)
                    LeftThumbstick = Vector2.Zero;
                // Pad input does nothing while the sword is out; the stick is also zeroed just
                // above unless a D-pad direction is held, so with no D-pad held only the keyboard
                // moves the player.
                if (swordFlag == false)
                {
                    // The horizontal branch is taken when the stick leans more sideways than
                    // vertically, e.g. (0.8, 0.3), or when D-pad left or right is held; otherwise
                    // the vertical branch below is tried.
                    if (((LeftThumbstick.X > 0.0f && LeftThumbstick.X > Math.Abs(LeftThumbstick.Y))
                        || state.DPad.Right == ButtonState.Pressed)
                        || ((-LeftThumbstick.X > 0.0f && -LeftThumbstick.X > Math.Abs(LeftThumbstick.Y))
                        || state.DPad.Left == ButtonState.Pressed))
                    {
                        // Right wins when the stick points right or D-pad right is held;
                        // everything else in this branch is treated as left.
                        if (LeftThumbstick.X > 0.0f || state.DPad.Right == ButtonState.Pressed)
                        {
                            // Once Sprite raises rightDrag, rDraggingFlag latches and stays set
                            // until the player moves out of range of the goal.
                            if (rightDrag)
                            {
                                // Latching here means the drag continues even after Sprite clears
                                // rightDrag.
                                rDraggingFlag = true;
                            }
                            if (rDraggingFlag)
                            {
                                // While dragging, pushing right moves the player vertically along
                                // the goal instead of sideways; the vertical sign depends on
                                // targetIsAboveOrRight and the last vertical facing.
                                if (targetIsAboveOrRight == false)
                                {
                                    if (upFlag == false)
                                    {
                                        // above is true
                                        if (Math.Abs(this.collisionRect.Center.Y - this.goalSprite.collisionRect.Center.Y) < 60)

                                        {
                                            if (state.DPad.Right == ButtonState.Pressed)
                                                direction.Y += 1;
                                            else
                                                direction.Y += LeftThumbstick.X;
                                        }
                                        else
                                        {
                                            // Both the latch and Sprite's own flag are cleared, so
                                            // the drag does not restart on the next frame.
                                            rDraggingFlag = false;
                                            rightDrag = false;

                                            if (state.DPad.Right == ButtonState.Pressed)
                                            {
                                                direction.X += 1;
                                            }
                                            else
                                            {
                                                direction.X += LeftThumbstick.X;
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // This case is reached only when facing up.
                                    if (upFlag)
                                    {
                                        // above is false
                                        if (Math.Abs(this.collisionRect.Center.Y - this.goalSprite.collisionRect.Center.Y) < 64)
                                        {
                                            if (state.DPad.Right == ButtonState.Pressed)
                                                direction.Y -= 1;
                                            else
                                                direction.Y -= LeftThumbstick.X;
                                        }
                                        else
                                        {
                                            rDraggingFlag = false;
                                            rightDrag = false;

                                            if (state.DPad.Right == ButtonState.Pressed)
                                            {
                                                direction.X += 1;
                                            }
                                            else
                                            {
                                                direction.X += LeftThumbstick.X;
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // With no drag in effect, the move happens only if Sprite permits
                                // right. The player is first pulled 3 px per frame toward
                                // previousCell's center Y; e.g. center Y 100 against a cell at 110
                                // differs by 10 > 2, so position.Y rises to +3. Within 2 px no
                                // nudge is applied, which keeps the player from overshooting back
                                // and forth.
                                if (rightAllowed) {//scale for isometric view
                                    if ((Math.Abs(collisionRect.Center.Y - previousCell.collisionRect.Center.Y) > 2) && collisionRect.Center.Y < previousCell.collisionRect.Center.Y)
                                    {
                                        this.position.Y += 3;
                                    }
                                    if ((Math.Abs(collisionRect.Center.Y - previousCell.collisionRect.Center.Y) > 2) && collisionRect.Center.Y > previousCell.collisionRect.Center.Y)
                                    {
                                        this.position.Y -= 3;
                                    }


                                    // The D-pad gives a full step; otherwise the stick's analog X
                                    // sets the size of the step.
                                    if (state.DPad.Right == ButtonState.Pressed)
                                        direction.X += 1;
                                    else
                                        direction.X += LeftThumbstick.X;
                                    // A free horizontal move cancels every other drag latch, so at
                                    // most this axis keeps dragging.
                                    lDraggingFlag = false;
                                    uDraggingFlag = false;
                                    dDraggingFlag = false;
                                }
                            }
                        }
                        else// left
                        {
                            // Left mirrors right: leftDrag latches lDraggingFlag, and left input
                            // is exchanged for vertical motion near the goal.
                            if (leftDrag)
                                lDraggingFlag = true;
                            if (lDraggingFlag)
                            {
                                if (targetIsAboveOrRight == false)
                                {
                                    // Reached only when facing down.
                                    if (upFlag == false)
                                    {
                                        // above is true
                                        if (Math.Abs(this.collisionRect.Center.Y - this.goalSprite.collisionRect.Center.Y) < 60)
                                        {
                                            // The D-pad gives +1 (down) here; the stick path uses
                                            // its own sign.
                                            if (state.DPad.Left == ButtonState.Pressed)
                                                direction.Y += 1;
                                            else
                                                direction.Y -= LeftThumbstick.X;
                                        }
                                        else
                                        {
                                            // Out of range, the drag ends and the player moves
                                            // left.
                                            lDraggingFlag = false;
                                            leftDrag = false;
                                            if (state.DPad.Left == ButtonState.Pressed)
                                            {
                                                direction.X -= 1;
                                            }
                                            else
                                            {
                                                direction.X += LeftThumbstick.X;
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // Reached only when facing up.
                                    if (upFlag)
                                    {
                                        // above is false
                                        if (Math.Abs(this.collisionRect.Center.Y - this.goalSprite.collisionRect.Center.Y) < 64)
                                        {
                                            if (state.DPad.Left == ButtonState.Pressed)
                                                direction.Y -= 1;
                                            else
                                                direction.Y += LeftThumbstick.X;
                                        }
                                        else
                                        {
                                            // Out of range, the drag ends and leftward motion
                                            // resumes.
                                            lDraggingFlag = false;
                                            leftDrag = false;
                                            if (state.DPad.Left == ButtonState.Pressed)
                                            {
                                                direction.X -= 1;
                                            }
                                            else
                                            {
                                                direction.X += LeftThumbstick.X;
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // The free left move works like the free right move: the player is
                                // nudged toward previousCell's center Y, then steps left, which
                                // clears the other drag latches.
                                if (leftAllowed)
                                {//scale for isometric view
                                    if ((Math.Abs(collisionRect.Center.Y - previousCell.collisionRect.Center.Y) > 2) && collisionRect.Center.Y < previousCell.collisionRect.Center.Y)
                                    {
                                        this.position.Y += 3;
                                    }
                                    if ((Math.Abs(collisionRect.Center.Y - previousCell.collisionRect.Center.Y) > 2) && collisionRect.Center.Y > previousCell.collisionRect.Center.Y)
                                    {
                                        this.position.Y -= 3;
                                    }

                                    if (state.DPad.Left == ButtonState.Pressed)
                                        direction.X -= 1;
                                    else
                                        direction.X += LeftThumbstick.X;

                                    // As on the right side, a free move drops every other axis's
                                    // drag latch.
                                    rDraggingFlag = false;
                                    uDraggingFlag = false;
                                    dDraggingFlag = false;
                                }

                            }
                        }
                    }

                    else
                    {
                        // The vertical branch needs the stick to lean more vertically than
                        // sideways, or D-pad up or down to be held.
                        if (((LeftThumbstick.Y > 0.0f && LeftThumbstick.Y > Math.Abs(LeftThumbstick.X))
                        || state.DPad.Up == ButtonState.Pressed)
                        || ((-LeftThumbstick.Y > 0.0f && -LeftThumbstick.Y > Math.Abs(LeftThumbstick.X))
                        || state.DPad.Down == ButtonState.Pressed))
                        {
                            // Up is chosen when the stick points up or D-pad up is held; otherwise
                            // this branch treats the input as down.
                            if (LeftThumbstick.Y > 0.0f || state.DPad.Up == ButtonState.Pressed)
                            {
                                // Unlike the other three directions, the up drag latches only
                                // while the player's current cell is the goal sprite itself.
                                if (upDrag)
                                {
                                    if (previousCell == this.goalSprite)
                                        uDraggingFlag = true;
                                }
                                // While the up drag holds, up input becomes sideways motion along
                                // the goal; the side comes from targetIsAboveOrRight and the last
                                // horizontal facing.
                                if (uDraggingFlag)
                                {
                                    if (targetIsAboveOrRight == false)
                                    {
                                        if (rightFlag == false)
                                        {
                                            // above is true
                                            if (Math.Abs(this.collisionRect.Center.X - this.goalSprite.collisionRect.Center.X) < 64)
                                            {
                                                if (state.DPad.Up == ButtonState.Pressed)
                                                    direction.X -= 1;
                                                else
                                                    direction.X -= LeftThumbstick.Y;
                                            }
                                            else
                                            {
                                                // Both flags are cleared so the drag does not
                                                // restart on the next frame.
                                                uDraggingFlag = false;
                                                upDrag = false;
                                                if (state.DPad.Up == ButtonState.Pressed)
                                                {
                                                    direction.Y -= 1;
                                                }
                                                else
                                                {
                                                    direction.Y -= LeftThumbstick.Y;
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // This case is reached only when facing right.
                                        if (rightFlag == true)
                                        {
                                            // above is false
                                            if (Math.Abs(this.collisionRect.Center.X - this.goalSprite.collisionRect.Center.X) < 62)
                                            {
                                                if (state.DPad.Up == ButtonState.Pressed)
                                                    direction.X += 1;
                                                else
                                                    direction.X += LeftThumbstick.Y;
                                            }
                                            else
                                            {
                                                // Out of range, the drag ends and the player moves
                                                // up.
                                                uDraggingFlag = false;
                                                upDrag = false;
                                                if (state.DPad.Up == ButtonState.Pressed)
                                                {
                                                    direction.Y -= 1;
                                                }
                                                else
                                                {
                                                    direction.Y -= LeftThumbstick.Y;
                                                }
                                            }
                                        }
                                    }
                                }

                                else
                                {
                                    // A free vertical move works like the horizontal one, along
                                    // the other axis: the player is first pulled 3 px toward
                                    // previousCell's center X, then steps up.
                                    if (upAllowed)
                                    {//scale for isometric view
                                        if ((Math.Abs(collisionRect.Center.X - previousCell.collisionRect.Center.X) > 2) && collisionRect.Center.X < previousCell.collisionRect.Center.X)
                                        {
                                            this.position.X += 3;
                                        }
                                        if ((Math.Abs(collisionRect.Center.X - previousCell.collisionRect.Center.X) > 2) && collisionRect.Center.X > previousCell.collisionRect.Center.X)
                                        {
                                            this.position.X -= 3;
                                        }

                                        if (state.DPad.Up == ButtonState.Pressed)
                                            direction.Y -= 1;
                                        else
                                            direction.Y -= LeftThumbstick.Y;

                                        // A free move drops the latches of the other three
                                        // directions.
                                        dDraggingFlag = false;
                                        lDraggingFlag = false;
                                        rDraggingFlag = false;
                                    }
                                }
                            }
                            else
                            {
                                // Down mirrors up, but latches from downDrag alone, with no
                                // goal-cell check.
                                if (downDrag)
                                    dDraggingFlag = true;
                                if (dDraggingFlag == true)
                                {
                                    if (targetIsAboveOrRight == false)
                                    {
                                        // Reached only when facing left.
                                        if (rightFlag == false)
                                        {
                                            // above is true
                                            if (Math.Abs(this.collisionRect.Center.X - this.goalSprite.collisionRect.Center.X) < 64)
                                            {
                                                if (state.DPad.Down == ButtonState.Pressed)
                                                    direction.X -= 1;
                                                else
                                                    direction.X += LeftThumbstick.Y;
                                            }
                                            else
                                            {
                                                // Out of range, the drag ends and the player moves
                                                // down.
                                                dDraggingFlag = false;
                                                downDrag = false;
                                                if (state.DPad.Down == ButtonState.Pressed)
                                                {
                                                    direction.Y += 1;
                                                }
                                                else
                                                {
                                                    direction.Y -= LeftThumbstick.Y;
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Reached only when facing right.
                                        if (rightFlag == true)
                                        {
                                            // above is false
                                            if (Math.Abs(this.collisionRect.Center.X - this.goalSprite.collisionRect.Center.X) < 62)
                                            {
                                                if (state.DPad.Down == ButtonState.Pressed)
                                                    direction.X += 1;
                                                else
                                                    direction.X -= LeftThumbstick.Y;
                                            }
                                            else
                                            {
                                                // Out of range, the drag ends and downward motion
                                                // resumes.
                                                dDraggingFlag = false;
                                                downDrag = false;
                                                if (state.DPad.Down == ButtonState.Pressed)
                                                {
                                                    direction.Y += 1;
                                                }
                                                else
                                                {
                                                    direction.Y -= LeftThumbstick.Y;
                                                }
                                            }
                                        }
                                    }
                                }

                                else
                                {

                                    // Free downward move, with the same 3 px horizontal pull
                                    // toward previousCell.
                                    if (downAllowed)
                                    {//scale for isometric view
                                        if ((Math.Abs(collisionRect.Center.X - previousCell.collisionRect.Center.X) > 2) && collisionRect.Center.X < previousCell.collisionRect.Center.X)
                                        {
                                            this.position.X += 3;
                                        }
                                        if ((Math.Abs(collisionRect.Center.X - previousCell.collisionRect.Center.X) > 2) && collisionRect.Center.X > previousCell.collisionRect.Center.X)
                                        {
                                            this.position.X -= 3;
                                        }

                                        if (state.DPad.Down == ButtonState.Pressed)
                                            direction.Y += 1;
                                        else
                                            direction.Y -= LeftThumbstick.Y;
                                        // A free downward move drops the latches of the other
                                        // three directions.
                                        uDraggingFlag = false;
                                        rDraggingFlag = false;
                                        lDraggingFlag = false;
                                    }
                                }
                            }
                        }
                    }
                }
                // Keyboard and pad contributions are summed before scaling, so an arrow key and a
                // D-pad press on the same axis give a step of 2 * speed.
                return direction * speed;
            }
        }

        public override void ChooseBehavior(GameTime g)
        {
            ChaseBehavior chaseBehavior = new ChaseBehavior(this, this);
        }

        #region Game Variable Updators

        /// <summary>
        /// Creates a new Projectile just outside the player's collision box on the facing side and
        /// stores it in laser, replacing the previous one; laserShotFlag and laserTimer are raised
        /// and reset for code that reads them.
        /// </summary>
        public void FireLaser()
        {
            laserShotFlag = 1;
            laserTimer = new TimeSpan(0, 0, 0);
            // Centers the shot on the box using the down texture's height for both axes. E.g.
            // center (200,150), texture height 20, box height 40, facing "up": start (190,140),
            // then Y -= 30 + 20, giving (190,90).
            Vector2 tempPosition = new Vector2(this.collisionRect.Center.X - (lasertexturedown.Height / 2), this.collisionRect.Center.Y - (lasertexturedown.Height / 2));
            // Moving and standing facings push the start point in the same direction; a null or
            // unknown dirCheck matches no case, so the shot starts at the center.
            switch (dirCheck)
            {
                case "up": tempPosition.Y -= (30 + this.collisionRect.Height / 2);
                    break;
                case "down": tempPosition.Y += (30 + this.collisionRect.Height / 2);
                    break;
                case "right": tempPosition.X += (30 + this.collisionRect.Width / 2);
                    break;
                case "left": tempPosition.X -= (30 + this.collisionRect.Width / 2);
                    break;
                case "standup": tempPosition.Y -= (30 + this.collisionRect.Height / 2);
                    break;
                case "standdown": tempPosition.Y += (30 + this.collisionRect.Height / 2);
                    break;
                case "standright": tempPosition.X += (30 + this.collisionRect.Width / 2);
                    break;
                case "standleft": tempPosition.X -= (30 + this.collisionRect.Width / 2);
                    break;
            }
            // dirCheck goes through unchanged, so the Projectile receives the "stand" forms too.
            laser = new Projectile(lasertextureup, lasertexturedown, lasertextureleft, lasertextureright, tempPosition, Vector2.One, playerID, dirCheck, speed);
        }
            

        /// <summary>
        /// Starts as an empty Projectile so getLaser never returns null before the first shot.
        /// </summary>
        Projectile laser = new Projectile();
        public Projectile getLaser()
        {
            return laser;
        }

        // Sword initiator
        public bool swordFlag = false;
        /// <summary>
        /// Starts a swing: the timer restarts, and swordCreate stays true until someone calls
        /// setSwordCreate(false), which lets another part of the game create the sword exactly once
        /// per swing.
        /// </summary>
        public void SwingSword()
        {
            swordFlag = true;
            swordTimer = new TimeSpan(0, 0, 0);
            swordCreate = true;
        }

        /// <summary>
        /// swordFlag stays true until Update or updateAiVariables sees the sword timer past 450;
        /// while it is true no laser can fire and pad movement stops.
        /// </summary>
        public bool getSword()
        {
            return swordFlag;
        }

        private bool swordCreate = false;
        public bool getSwordCreate()
        {
            return swordCreate;
        }

        public void setSwordCreate(bool b)
        {
            swordCreate = b;
        }


        /// <summary>
        /// Respawns at the starting position with godMode on and godTimer restarted.
        /// </summary>
        public void rebirth()
        {
            position = startingposition;
            godMode = true;
            godTimer = new TimeSpan(0, 0, 0);
        }
        #endregion


        #region Dragging Methods
        /// <summary>
        /// Called each human-path frame while rDraggingFlag is set, before movement; it snaps Y
        /// across the goal. The test reduces to |Y - goalY + 23| &lt; 5, so with goalY 100 any Y
        /// from 78 to 82 jumps to 123.
        /// </summary>
        public void rightDragging()
        {
            if (targetIsAboveOrRight == false)
            {
                if (upFlag == false)
                {
                    // above is true
                    if (Math.Abs((this.position.Y - (41)) - this.goalSprite.position.Y + 64) < 5)
                    {
                        setPositionY(this.goalSprite.position.Y + 23);
                    }
                }
            }
            else
            {
                // Mirror case: here the test reduces to |Y - goalY - 23| < 5, so with goalY 100
                // any Y from 118 to 122 jumps to 77.
                if (upFlag == true)
                {
                    // above is false
                    if (Math.Abs((this.position.Y + (41)) - this.goalSprite.position.Y - 64) < 5)
                    {
                        setPositionY(this.goalSprite.position.Y - 23);
                    }
                }
            }
        }

        /// <summary>
        /// Same arithmetic and snap as rightDragging, driven by lDraggingFlag.
        /// </summary>
        public void leftDragging()
        {
            if (targetIsAboveOrRight == false)
            {
                if (upFlag == false)
                {
                    // above is true
                    if (Math.Abs((this.position.Y - (41)) - this.goalSprite.position.Y + 64) < 5)
                    {
                        setPositionY(this.goalSprite.position.Y + 23);
                    }
                }
            }
            else
            {
                if (upFlag == true)
                {
                    // above is false
                    if (Math.Abs((this.position.Y + (41)) - this.goalSprite.position.Y - 64) < 5)
                    {
                        setPositionY(this.goalSprite.position.Y - 23);
                    }
                }
            }
        }

        /// <summary>
        /// Snaps X beside the goal while uDraggingFlag is set. Here the test reduces to |X - goalX
        /// + 34| &lt; 5, so with goalX 200 any X from 166 to 170 locks to exactly 166.
        /// </summary>
        public void upDragging()
        {
            if (targetIsAboveOrRight == true)
            {
                if (rightFlag == true)
                {
                    // above is false
                    if (Math.Abs((this.position.X - (30)) - this.goalSprite.position.X + 64) < 5)
                    {
                        setPositionX(this.goalSprite.position.X - 34);
                    }
                }
            }
            else
            {
                // Other side: |X - goalX - 34| < 5 locks X to goalX + 34, e.g. 230 to 234 becomes
                // 234 when goalX is 200.
                if (rightFlag == false)
                {
                    // above is true
                    if (Math.Abs((this.position.X + (30)) - this.goalSprite.position.X - 64) < 5)
                    {
                        setPositionX(this.goalSprite.position.X + 34);
                    }
                }

            }
        }

        /// <summary>
        /// Same arithmetic and snap as upDragging, driven by dDraggingFlag.
        /// </summary>
        public void downDragging()
        {
            if (targetIsAboveOrRight == true)
            {
                if (rightFlag == true)
                {
                    // above is false
                    if (Math.Abs((this.position.X - (30)) - this.goalSprite.position.X + 64) < 5)
                    {
                        setPositionX(this.goalSprite.position.X - 34);
                    }
                }
            }
            else
            {
                if (rightFlag == false)
                {
                    // above is true
                    if (Math.Abs((this.position.X + (30)) - this.goalSprite.position.X - 64) < 5)
                    {
                        setPositionX(this.goalSprite.position.X + 34);
                    }
                }

            }
        }
        #endregion

        /// <summary>
        /// Public indicators set elsewhere; nothing in this class reads or changes them.
        /// </summary>
        public int laserPowerUpIndicator = 0;
        public int fastPowerUpIndicator = 0;
        public bool shieldPowerUpIndicator = false;


        /// <summary>
        /// Drag latches per direction. The direction getter sets and clears them, and Update uses
        /// them to run the matching *Dragging snap.
        /// </summary>
        public bool rDraggingFlag = false;
        public bool lDraggingFlag = false;
        public bool uDraggingFlag = false;
        public bool dDraggingFlag = false;


        //method to vibrate controller
        public void vibrate(float l, float r)
        {
            // The rumble keeps running until Update's human path sees vibTimer reach 50 ms and
            // sets both motors to 0.
            GamePad.SetVibration(controllerIndex, l, r);
            vibTimer = default(TimeSpan);
        }

        /// <summary>
        /// Public and left false; nothing in this class reads it.
        /// </summary>
        public bool isHuman = false;

        /// <summary>
        /// Set to 1 by FireLaser and never cleared here, so any reset belongs to the code that
        /// consumes the shot.
        /// </summary>
        public int laserShotFlag = 0;
        public string prevDirCheck = "";

        /// <summary>
        /// Bookkeeping for the AI path: it runs the sword timeout and updates the facing flags from
        /// dirCheck, but skips input, dragging and clamping before handing off to Sprite's update.
        /// </summary>
        private void updateAiVariables(GameTime gameTime,GraphicsDeviceManager g)
        {
            // determine if sword is active:
            swordTimer += gameTime.ElapsedGameTime;
            // Ends the swing once the timer passes 450; the human path does the same check, but
            // only before adding this frame's time.
            if (swordTimer.Milliseconds > 450)
            {
                swordFlag = false;
            }
           
            // update directional flags:
            if (dirCheck == "up")
                upFlag =  true;
            else if (dirCheck == "down")
                upFlag = false;
            else if (dirCheck == "right")
                rightFlag = true;
            else if (dirCheck == "left")
                rightFlag = false;
            else if (dirCheck == "standup")
                upFlag =  true;
            else if (dirCheck == "standdown")
                upFlag = false;
            else if (dirCheck == "standright")
                rightFlag = true;
            else if (dirCheck == "standleft")
                rightFlag = false;

            // Called without a SpriteManager, so it uses Sprite's other Update overload.
            base.Update(gameTime, g);
        }

        /// <summary>
        /// ai.update runs first on every frame; true means the AI has control this frame and only
        /// the AI bookkeeping runs, false means the human path runs. previousGamePadState and
        /// previousLeftThumbstick are only refreshed on the human path.
        /// </summary>
        public override void Update(GameTime gameTime, GraphicsDeviceManager g,SpriteManager spriteManager)
        {
            if (ai.update(this,spriteManager, FFLLGame.titanGrid)) {

                updateAiVariables(gameTime, g);
            }

            // project for feed back rumble
            else
            {
                // Stops the rumble once 50 ms have passed since the last vibrate call.
                vibTimer += gameTime.ElapsedGameTime;
                if (vibTimer.Milliseconds >= 50 || vibTimer.Seconds >= 1)
                {
                    GamePad.SetVibration(controllerIndex, 0, 0);
                }

                // Snaps happen before movement, so this frame's position change starts from the
                // snapped spot.
                if (rDraggingFlag)
                    rightDragging();
                if (lDraggingFlag)
                    leftDragging();
                if (uDraggingFlag)
                    upDragging();
                if (dDraggingFlag)
                    downDragging();

                // The only place the getter runs here; besides returning the step it may nudge
                // position and change the drag flags.
                position += direction;


                // Determine if sword is currently out
                if (swordTimer.Milliseconds > 450)
                    swordFlag = false;
                // Time is added after the check, so the swing ends one frame after 450 is passed.
                swordTimer += gameTime.ElapsedGameTime;

                // Keeps the whole texture inside the viewport; e.g. width 800 with a 64 px texture
                // caps X at 736.
                if (position.X < 0)
                    position.X = 0;
                if (position.Y < 0)
                    position.Y = 0;
                if (position.X > g.GraphicsDevice.Viewport.Width - texture.Width)
                    position.X = g.GraphicsDevice.Viewport.Width - texture.Width;
                if (position.Y > g.GraphicsDevice.Viewport.Height - texture.Height)
                    position.Y = g.GraphicsDevice.Viewport.Height - texture.Height;

                // Reads the same pad the getter used, this time for facing and buttons.
                GamePadState state = GamePad.GetState(PlayerIndex.One);//current state of controller
                if (controllerIndex == PlayerIndex.One)
                    state = GamePad.GetState(PlayerIndex.One);
                if (controllerIndex == PlayerIndex.Two)
                    state = GamePad.GetState(PlayerIndex.Two);
                if (controllerIndex == PlayerIndex.Three)
                    state = GamePad.GetState(PlayerIndex.Three);
                if (controllerIndex == PlayerIndex.Four)
                    state = GamePad.GetState(PlayerIndex.Four);

                // The same D-pad gate as in the getter: with no D-pad held the stick counts as
                // zero.
                LeftThumbstick = state.ThumbSticks.Left;
                //if these controls are disables then thumbsticks disable
                if (state.DPad.Right != ButtonState.Pressed && state.DPad.Left != ButtonState.Pressed
                    && state.DPad.Down != ButtonState.Pressed && state.DPad.Up != ButtonState.Pressed)
                    LeftThumbstick = Vector2.Zero;

                // Facing is frozen while the sword is out.
                if (swordFlag == false)
                {
                    //Check which direction character is facing
                    if (((LeftThumbstick.X > 0.0f && LeftThumbstick.X > Math.Abs(LeftThumbstick.Y))
                        || state.DPad.Right == ButtonState.Pressed)
                        || ((LeftThumbstick.X < 0.0f && -LeftThumbstick.X > Math.Abs(LeftThumbstick.Y))
                        || state.DPad.Left == ButtonState.Pressed))
                    {
                        // The stick takes precedence over the D-pad, and a direction Sprite
                        // forbids leaves dirCheck unchanged.
                        if (LeftThumbstick.X > 0.0f && rightAllowed)
                            dirCheck = "right";
                        else if (LeftThumbstick.X < 0.0f && leftAllowed)
                            dirCheck = "left";
                        else if (state.DPad.Left == ButtonState.Pressed && leftAllowed)
                            dirCheck = "left";
                        else if (state.DPad.Right == ButtonState.Pressed && rightAllowed)
                            dirCheck = "right";
                    }

                    else
                    {
                        // Reached only when the horizontal test failed; then vertical wins on a
                        // vertical stick or when D-pad up or down is held.
                        if ((Math.Abs(LeftThumbstick.X) < Math.Abs(LeftThumbstick.Y)
                            || state.DPad.Up == ButtonState.Pressed)
                            || (Math.Abs(LeftThumbstick.X) < Math.Abs(LeftThumbstick.Y)
                            || state.DPad.Down == ButtonState.Pressed))
                        {
                            // Stick Y > 0 means up, as in the getter.
                            if (LeftThumbstick.Y > 0.0f && upAllowed)
                                dirCheck = "up";
                            else if (LeftThumbstick.Y < 0.0f && downAllowed)
                                dirCheck = "down";
                            else if (state.DPad.Up == ButtonState.Pressed && upAllowed)
                                dirCheck = "up";
                            else if (state.DPad.Down == ButtonState.Pressed && downAllowed)
                                dirCheck = "down";
                        }
                        else
                        {
                            // With no current cue the previous frame's stick decides. Both blocks
                            // can run, and the vertical one runs second, so it wins when both
                            // match.
                            if ((Math.Abs(previousLeftThumbstick.X) > Math.Abs(previousLeftThumbstick.Y)
                                   || state.DPad.Left == ButtonState.Pressed)
                                   || (Math.Abs(previousLeftThumbstick.X) > Math.Abs(previousLeftThumbstick.Y)
                                   || state.DPad.Right == ButtonState.Pressed))
                            {
                                if (previousLeftThumbstick.X > 0.0f && rightAllowed)
                                    dirCheck = "right";
                                else if (previousLeftThumbstick.X < 0.0f && leftAllowed)
                                    dirCheck = "left";
                                else if (state.DPad.Left == ButtonState.Pressed && leftAllowed)
                                    dirCheck = "left";
                                else if (state.DPad.Right == ButtonState.Pressed && rightAllowed)
                                    dirCheck = "right";
                            }
                            if ((Math.Abs(previousLeftThumbstick.X) < Math.Abs(previousLeftThumbstick.Y)
                                    || state.DPad.Up == ButtonState.Pressed)
                                    || (Math.Abs(previousLeftThumbstick.X) < Math.Abs(previousLeftThumbstick.Y)
                                    || state.DPad.Down == ButtonState.Pressed))
                            {
                                if (previousLeftThumbstick.Y > 0.0f && upAllowed)
                                    dirCheck = "up";
                                else if (previousLeftThumbstick.Y < 0.0f && downAllowed)
                                    dirCheck = "down";
                                else if (state.DPad.Up == ButtonState.Pressed && upAllowed)
                                    dirCheck = "up";
                                else if (state.DPad.Down == ButtonState.Pressed && downAllowed)
                                    dirCheck = "down";
                            }
                        }
                    }
                }

                // Uses last frame's input: if nothing was held then, a moving facing becomes its
                // "stand" form. So the first frame of a new press still ends standing, and a
                // release shows one frame late.
                if (previousLeftThumbstick == Vector2.Zero && previousGamePadState.DPad.Left == ButtonState.Released
                    && previousGamePadState.DPad.Down == ButtonState.Released
                    && previousGamePadState.DPad.Up == ButtonState.Released
                    && previousGamePadState.DPad.Right == ButtonState.Released)
                {
                    switch (dirCheck)
                    {
                        case "up": dirCheck = "standup";
                            break;
                        case "down": dirCheck = "standdown";
                            break;
                        case "left": dirCheck = "standleft";
                            break;
                        case "right": dirCheck = "standright";
                            break;
                    }
                }

                //************************
                //Techniques with projectiles
                //********************
                //Shoot            
                if ((state.Buttons.A == ButtonState.Pressed && previousGamePadState.Buttons.A == ButtonState.Released
                    && numLazers > 0)
                    ||
                    (state.Triggers.Right > 0.5f && previousGamePadState.Triggers.Right < 0.5f
                    && numLazers > 0))
                {
                    if (swordFlag == false)
                    {
                        if (previousCell != null && dirCheck != null)
                        {
                            if (numLazers > 3)
                                numLazers = 3;
                            numLazers--;
                            FireLaser();
                        }
                    }
                }

                // Sword
                if ((state.Buttons.X == ButtonState.Pressed && previousGamePadState.Buttons.X == ButtonState.Released)
                    ||
                    (state.Triggers.Left > 0.5f && previousGamePadState.Triggers.Left < 0.5f))
                {
                    if (swordFlag == false)
                        SwingSword();
                }


                // update directional flags:
                if (dirCheck == "up")
                    upFlag = true;
                else if (dirCheck == "down")
                    upFlag = false;
                else if (dirCheck == "right")
                    rightFlag = true;
                else if (dirCheck == "left")
                    rightFlag = false;
                else if (dirCheck == "standup")
                    upFlag = true;
                else if (dirCheck == "standdown")
                    upFlag = false;
                else if (dirCheck == "standright")
                    rightFlag = true;
                else if (dirCheck == "standleft")
                    rightFlag = false;

                // Saved last so the next frame's edge tests and stand check compare against this
                // frame.
                previousGamePadState = state;
                previousLeftThumbstick = LeftThumbstick;
                base.Update(gameTime, g);
            }
        }
        // THINGS FOR TITAN:

        // METHODS:
        // GENERAL:
        public void updateSeed()
        {
            // seedFinder is static and shared by every instance, so seeds are unique per process
            // and follow construction order.
            seedFinder += 1;
            titanSeed = seedFinder;
        }
        // AI METHODS:
        public void titanSetDirCheck(string _newDirCheck)
        {
            // Sets the facing directly with no *Allowed check; the flags follow on the next
            // updateAiVariables.
            dirCheck = _newDirCheck;
        }

        public Rectangle titanRectangle()
        {
            // Square with the collision box's top-left corner and its width as both sides,
            // whatever the box's height is.
            varWidth = this.collisionRect.Width;
            varRect.X = this.collisionRect.X;
            varRect.Y = this.collisionRect.Y;
            varRect.Width = varWidth;
            varRect.Height = varWidth;
            return varRect;
        }

        public Rectangle innerTitanRectangle()
        {
            // Quarter-size square whose corner sits half a width in; e.g. a box at (100,50) with
            // width 40 gives (120,70,10,10).
            varWidth = this.collisionRect.Width;
            varRect.X = this.collisionRect.X + varWidth / 2;
            varRect.Y = this.collisionRect.Y + varWidth / 2;
            varRect.Width = varWidth / 4;
            varRect.Height = varWidth / 4;
            return varRect;
        }

        /// <summary>
        /// AI shot gated by the AI's shot timer and then by the same ammo, sword and cell checks as
        /// the pad shot; it fires along the current dirCheck, with no null check, so a null facing
        /// gives an un-offset start.
        /// </summary>
        public void titanShot(SpriteManager spriteManager)
        {
            if (!ai.shotTimer.allowShot())
                return;

            if (numLazers > 0)
            {
                // Sword check
                if (swordFlag == false)
                {
                    // Makes sure it one  is not firing it laser already
                    if (previousCell != null)
                    {
                        // Make sure you dont have to many lazers:
                        if (numLazers > 3)
                            numLazers = 3;
                        numLazers--;
                        FireLaser();
                    }
                }
            }
        }

        /// <summary>
        /// Sets the facing first and then tries to shoot, with no shot-timer gate; dirCheck stays
        /// changed even when no shot fires.
        /// </summary>
        public void titanShot(string _newDirCheck)
        {
            dirCheck = _newDirCheck;

            if (numLazers > 0) {
                // Sword check
                if (swordFlag == false) {
                    // Makes sure it one  is not firing it laser already
                    if (previousCell != null) {
                        // Make sure you dont have to many lazers:
                        if (numLazers > 3)
                            numLazers = 3;
                        numLazers--;
                        FireLaser();
                    }
                }
            }
        }

        /// <summary>
        /// Returns whether a swing started; dirCheck changes only when it does, so a busy sword
        /// leaves the facing as it was.
        /// </summary>
        public bool titanSwing(string _newDirCheck)
        {
            if (swordFlag == false)
            {
                dirCheck = _newDirCheck;
                SwingSword();
                return true;
            }
            return false;
        }
    }
}
