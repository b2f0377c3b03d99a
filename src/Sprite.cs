/*
 * Base for every animated arena object. It keeps a sprite-sheet position, a speed, a string
 * heading and four direction textures, while subclasses supply direction and ChooseBehavior. Each
 * Update overload steps the animation frame along the sheet row; the GameTime-only overload also
 * moves an auto-controlled sprite by twice direction once laserFlag is 1. Mirror and wall hits go
 * through reverse, the four bounce methods, or bounceModerate followed by bounceAllocate, which
 * pick a new heading from where the sprite came from relative to the mirror centre. collisionRect,
 * boundCheck and the Draw overloads all read the same position and frame fields.
 */
#region Using Statements

using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

#endregion

namespace FastFastLaserLaser3
{
    /// <summary>
    /// Subclasses must supply direction, which scales movement, and ChooseBehavior. Most state is
    /// public fields, so managers and subclasses edit it directly.
    /// </summary>
    public abstract class Sprite
    {
        /// <summary>
        /// Gate for auto-controlled movement: Update(GameTime) moves the sprite only while this
        /// equals 1, which setlaserCheck sets.
        /// </summary>
        public int laserFlag = 0;
        public int positionYOffset = 0;
        public int positionXOffset = 0;
        private const int defaultMillisecondsPerFrame = 16;
        public int timeSinceLastFrame = 0;
        public Texture2D textureImage;
        public Point frameSize;
        public Point currentFrame;
        public Point sheetSize;
        /// <summary>
        /// Pixel inset applied on every side of the frame for non-player collision boxes, and the
        /// fallback value for both position offsets.
        /// </summary>
        public int collisionOffset;
        public int playerIDa;

        public int millisecondsPerFrame;
        public Vector2 speed;
        public Vector2 position;
        public int row;
        public int column;
        public bool isAlive = true;
        public TimeSpan bounceTime;

        public Texture2D swordTex;
        public Vector2 sloc;
        private Behavior currentBehavior;
        private float orientation;
        public Vector2 vector2;
        /// <summary>
        /// Current heading as a string: up, down, left or right, or one of these with a stand
        /// prefix. The movement and bounce code compares against these exact strings.
        /// </summary>
        public string move;

        public Texture2D Textureup;
        public Texture2D Texturedown;
        public Texture2D Textureright;
        public Texture2D Textureleft;

        /// <summary>
        /// Read by bounceModerate and bounceAllocate as the point the sprite approached the mirror
        /// from.
        /// </summary>
        public Point previousPosition;
        public Point lastMirrorCenter;

        public int positionCollisionXDif;
        public int positionCollisionYDif;



        public Sprite() { }
        // Constructors
        public Sprite(Texture2D textureImage, Vector2 position,
            Point frameSize, int collisionOffset, Point currentFrame,
            Point sheetSize, Vector2 speed)
            : this(textureImage, position, frameSize, collisionOffset, currentFrame,
            sheetSize, speed, defaultMillisecondsPerFrame)
        {
        }

        public Sprite(Texture2D textureImage, Vector2 position,
            Point frameSize, int collisionOffset, Point currentFrame,
            Point sheetSize, Vector2 speed, int millisecondsPerFrame)
        {
            this.textureImage = textureImage;
            this.position = position;
            this.frameSize = frameSize;
            this.collisionOffset = collisionOffset;
            this.currentFrame = currentFrame;
            this.sheetSize = sheetSize;
            this.speed = speed;
            this.millisecondsPerFrame = millisecondsPerFrame;
        }

        /// <summary>
        /// Leaves sheetSize, currentFrame and millisecondsPerFrame at their defaults. Any update
        /// with elapsed time above 0 then advances currentFrame.X to 1, and with sheetSize.X at 0
        /// it wraps straight back to 0.
        /// </summary>
        public Sprite(Texture2D textureImage, Vector2 position, Vector2 speed, Point framesize)
        {
            this.textureImage = textureImage;
            this.position = position;
            this.speed = speed;
            this.frameSize = framesize;
        }

        /// <summary>
        /// Also leaves frameSize at zero, so the framed Draw overloads would read a 0 by 0 source
        /// rectangle; the whole-texture overloads fit this sprite.
        /// </summary>
        public Sprite(Texture2D textureImage, Vector2 position, Vector2 speed)
        {
            this.textureImage = textureImage;
            this.position = position;
            this.speed = speed;
        }

        /// <summary>
        /// collisionOffset is not kept: SpriteManager centres a laser turning at a mirror by half
        /// its collision box's height, which it takes to be the whole frame.
        /// </summary>
        public Sprite(Texture2D textureImage, Vector2 position, Vector2 speed, string mov, Point framesize,
            int collisionOffset, Point currentFrame, Point sheetSize, int millisecondsPerFrame)
        {
            this.textureImage = textureImage;
            this.position = position;
            this.speed = speed;
            this.move = mov;
            this.frameSize = framesize;
            this.currentFrame = currentFrame;
            this.sheetSize = sheetSize;
            this.millisecondsPerFrame = millisecondsPerFrame;
        }

        /// <summary>
        /// Set by bounceModerate together with bounceTimer and bounceModDirection; this class only
        /// writes them.
        /// </summary>
        public bool bounceFlag = true;
        public TimeSpan bounceTimer = new TimeSpan(0, 0, 0);
        public string bounceModDirection = "";

        /// <summary>
        /// Per-axis step size: Update(GameTime) moves by twice the relevant component, with the
        /// sign chosen by move.
        /// </summary>
        public abstract Vector2 direction
        {
            get;
        }

        public void setAiControlled()
        {
            this.isAutoControlled = true;
        }

        /// <summary>
        /// Animation only; no movement or bounds are applied in this overload.
        /// </summary>
        public virtual void Update(GameTime gameTime, GraphicsDeviceManager g)
        {
            // Update animation frame
            timeSinceLastFrame += gameTime.ElapsedGameTime.Milliseconds;
            // The test is strictly greater. With the 16 ms default and updates reporting 16 ms
            // each, the first update reaches 16 and waits, and the second reaches 32 and advances.
            // Resetting to 0 drops the excess instead of carrying it over.
            if (timeSinceLastFrame > millisecondsPerFrame)
            {
                timeSinceLastFrame = 0;
                ++currentFrame.X;
                // Wraps along the sheet's X axis only; currentFrame.Y is left unchanged, so each
                // row plays as one animation.
                if (currentFrame.X >= sheetSize.X)
                    currentFrame.X = 0;
            }
        }

        /// <summary>
        /// Arena bounds used by boundCheck and collisionCheck. Width and Height are compared as
        /// absolute right and bottom limits, not added to X and Y.
        /// </summary>
        private Rectangle playArea = new Rectangle(80, 120, 1840, 900);
        public bool isAutoControlled = false;
        public int AILevel = 1;
        public abstract void ChooseBehavior(GameTime gametime);

        public bool targetIsAboveOrRight = false;
        public Sprite previousCell = null;
        public bool upAllowed = false;
        public bool downAllowed = false;
        public bool rightAllowed = false;
        public bool leftAllowed = false;

        public bool upDrag = false;
        public bool downDrag = false;
        public bool rightDrag = false;
        public bool leftDrag = false;

        public bool godMode = false;
        public int lives = 2;
        public bool isOpenForPowerUp = true;

        public int bounceTimingHelp = 0; 
        public int laserBKey = 0;
        public int bounces = 3;
        public bool isWall = false;
        public bool isPlayer = false;

        public bool startingFlag = true;

        public Behavior CurrentBehavior
        {
            get { return currentBehavior; }
            set { currentBehavior = value; }
        }
        public float Orientation
        {
            get { return orientation; }
            set { orientation = value; }
        }

        /// <summary>
        /// Non-virtual overload: the same animation step, then movement for auto-controlled
        /// sprites.
        /// </summary>
        public void Update(GameTime gameTime)
        {
            // Update animation frame
            timeSinceLastFrame += gameTime.ElapsedGameTime.Milliseconds;

            if (timeSinceLastFrame > millisecondsPerFrame)
            {
                timeSinceLastFrame = 0;
                ++currentFrame.X;
                if (currentFrame.X >= sheetSize.X)
                    currentFrame.X = 0;
            }
            // Both setAiControlled and setlaserCheck must have run; a sprite without both flags is
            // not moved here.
            if (isAutoControlled)
            {
                if (laserCheck() == 1)
                {
                    // Each heading adds or subtracts twice one direction component, and the stand
                    // headings move exactly like their plain ones. For example, direction (3,3)
                    // with move left shifts X by -6 per update. An unrecognised heading leaves the
                    // position as is.
                    if (move == "up")
                    {
                        position.Y = position.Y - direction.Y * 2;
                    }
                    if (move == "down")
                    {
                        position.Y = position.Y + direction.Y * 2;
                    }
                    if (move == "left")
                    {
                        position.X = position.X - direction.X * 2;
                    }

                    if (move == "right")
                    {
                        position.X = position.X + direction.X * 2;
                    }
                    if (move == "standup")
                    {
                        position.Y = position.Y - direction.Y * 2;
                    }
                    if (move == "standdown")
                    {
                        position.Y = position.Y + direction.Y * 2;
                    }
                    if (move == "standleft")
                    {
                        position.X = position.X - direction.X * 2;
                    }

                    if (move == "standright")
                    {
                        position.X = position.X + direction.X * 2;
                    }
                }
            }

        } 
        /// <summary>
        /// Draws the full texture with no layer depth; the float overloads below add one.
        /// </summary>
        public virtual void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            spriteBatch.Draw(textureImage, position, Color.White);
        }
        /// <summary>
        /// Picks one cell from the sheet grid. A 64 by 64 frame at currentFrame (2,1) gives source
        /// rectangle (128,64,64,64), drawn at scale 1 at layerDepth.
        /// </summary>
        public virtual void Draw(GameTime gameTime, SpriteBatch spriteBatch, float layerDepth)
        {
            spriteBatch.Draw(textureImage, position,
                new Rectangle(frameSize.X * currentFrame.X,
                              frameSize.Y * currentFrame.Y,
                              frameSize.X, frameSize.Y),
                               Color.White, 0, Vector2.Zero, 1, SpriteEffects.None, layerDepth);
        }
        /// <summary>
        /// Same cell selection, tinted with x instead of white.
        /// </summary>
        public virtual void Draw(GameTime gameTime, SpriteBatch spriteBatch, float layerDepth, Color x)
        {
            spriteBatch.Draw(textureImage, position,
                new Rectangle(frameSize.X * currentFrame.X,
                              frameSize.Y * currentFrame.Y,
                              frameSize.X, frameSize.Y),
                               x, 0, Vector2.Zero, 1, SpriteEffects.None, layerDepth);
        }
        /// <summary>
        /// The int a only selects this overload; it draws the whole texture at layerDepth.
        /// </summary>
        public virtual void Draw(GameTime gameTime, SpriteBatch spriteBatch, float layerDepth, int a)
        {
            spriteBatch.Draw(textureImage, position, null, Color.White, 0, Vector2.Zero, 1, SpriteEffects.None, layerDepth);
        }

        /// <summary>
        /// Animation-only overload that also receives the manager, for subclasses that override it.
        /// </summary>
        public virtual void Update(GameTime gameTime, GraphicsDeviceManager g, SpriteManager spriteManager)
        {
            // Update animation frame
            timeSinceLastFrame += gameTime.ElapsedGameTime.Milliseconds;
            if (timeSinceLastFrame > millisecondsPerFrame)
            {
                timeSinceLastFrame = 0;
                ++currentFrame.X;
                if (currentFrame.X >= sheetSize.X)
                    currentFrame.X = 0;
            }
        } 

        /// <summary>
        /// Like the int overload above, but tinted with x.
        /// </summary>
        public virtual void Draw(GameTime gameTime, SpriteBatch spriteBatch, float layerDepth, int a, Color x)
        {
            spriteBatch.Draw(textureImage, position, null, x, 0, Vector2.Zero, 1, SpriteEffects.None, layerDepth);
        }
      
        public void setlaserCheck()
        {
            laserFlag = 1;
        }
        public void setWall()
        {
            this.isWall = true;
        }
        public void toggleisAlive()
        {
            this.isAlive = false;
        }
        public bool getisAlive()
        {
            return isAlive;
        }
        /// <summary>
        /// Returns laserFlag, which Update(GameTime) compares with 1.
        /// </summary>
        public int laserCheck()
        {
            return laserFlag;
        }
        public int getParent()
        {
            return playerIDa;
        }
        public Vector2 getSpeed()
        {
            return speed;
        }
        /// <summary>
        /// Clamps the top-left corner into the arena: X to at least 80 and Y to at least 120. With
        /// a 128-pixel-wide frame, X is held to at most 1840 - 128 = 1712.
        /// </summary>
        public void boundCheck()
        {
            if (position.X < playArea.X) position.X = playArea.X;
            if (position.Y < playArea.Y) position.Y = playArea.Y;
            if (position.X > playArea.Width - frameSize.X) position.X = playArea.Width - frameSize.X;
            if (position.Y > playArea.Height - frameSize.Y) position.Y = playArea.Height - frameSize.Y;
        }
        public Vector2 getPosition()
        {
            return position;
        }
        public void setPositionX(float x)
        {
            position.X = x;
        }
        public void setPositionY(float y)
        {
            position.Y = y;
        }
        public void collisionCheck(Sprite ob, Sprite pl)
        {
            //ob is the obstacle and pl is me (the player or enemy)
            if (pl.collisionRect.X < ob.collisionRect.X)
                position.X = playArea.X;
            // These three clamps match boundCheck; only the X snap above depends on the two
            // sprites passed in.
            if (position.Y < playArea.Y)
                position.Y = playArea.Y;
            if (position.X > playArea.Width - frameSize.X)
                position.X = playArea.Width - frameSize.X;
            if (position.Y > playArea.Height - frameSize.Y)
                position.Y = playArea.Height - frameSize.Y;
        }
        public Vector2 ClampToViewport(Vector2 vector)
        {
            vector.X = MathHelper.Clamp(vector.X,
                viewport.X, viewport.X + viewport.Width);
            vector.Y = MathHelper.Clamp(vector.Y,
                viewport.Y, viewport.Y + viewport.Height);

            return vector;
        }
        private Viewport viewport;
        public Viewport Viewport
        {
            get { return viewport;  }
        }

        /// <summary>
        /// Backing value reused by collisionRect, which rewrites it and returns a copy on each
        /// read.
        /// </summary>
        Rectangle varCollisionRect;
        public Rectangle collisionRect
        {
            get
            {
                // Offsets of 0 are replaced with collisionOffset on the first read and stay
                // replaced, so a zero offset can't be kept while collisionOffset is non-zero.
                if (positionXOffset == 0)
                    positionXOffset = collisionOffset;
                if (positionYOffset == 0)
                    positionYOffset = collisionOffset;

                // Players ignore frameSize and the offsets and use a fixed 30 by 30 box starting
                // 46 right and 56 down from position.
                if (isPlayer)
                {
                    varCollisionRect.X = (int)position.X + 46;
                    varCollisionRect.Y = (int)position.Y + 56;
                    varCollisionRect.Width = 30;
                    varCollisionRect.Height = 30;
                    return varCollisionRect;
                }
                else
                {
                    // Non-players are shifted by the offsets at the top-left and shrunk by
                    // collisionOffset on every side. A 64 by 64 frame with collisionOffset 10
                    // gives a 44 by 44 box at position plus (10,10).
                    varCollisionRect.X = (int)position.X + positionXOffset;
                    varCollisionRect.Y = (int)position.Y + positionYOffset;
                    varCollisionRect.Width = frameSize.X - collisionOffset * 2;
                    varCollisionRect.Height = frameSize.Y - collisionOffset * 2;
                    return varCollisionRect;
                }
                
            }
        }
        /// <summary>
        /// Same box as collisionRect, built as a new Rectangle each time and with the same
        /// offset-defaulting side effect.
        /// </summary>
        public Rectangle collisionRect2
        {
            get
            {
                if (positionXOffset == 0)
                    positionXOffset = collisionOffset;
                if (positionYOffset == 0)
                    positionYOffset = collisionOffset;

                if (isPlayer)
                {
                    return new Rectangle((int)position.X + 46, (int)position.Y + 56, 30, 30);
                }
                else
                {
                    return new Rectangle((int)position.X + positionXOffset, (int)position.Y + positionYOffset,
                        frameSize.X - collisionOffset * 2, frameSize.Y - collisionOffset * 2);
                }
            }
        }
        /// <summary>
        /// A 2 by 2 box around the collision box centre, for overlap tests that need roughly a
        /// single point.
        /// </summary>
        public Rectangle centerRect
        {
            get
            {
                return new Rectangle(collisionRect.Center.X - 1, collisionRect.Center.Y - 1, 2, 2);
            }
        }
        /// <summary>
        /// Turns the sprite around; plain and stand headings both end up moving the opposite way.
        /// Horizontal headings pair with the opposite-named texture (right shows Textureleft), the
        /// same pairing the bounce methods use, so keep them in step.
        /// </summary>
        public void reverse(bool laser)
        {
            if (move == "up")
            {
                move = "down";
                textureImage = Texturedown;
            }
            else if (move == "down")
            {
                move = "up";
                textureImage = Textureup;
            }
            else if (move == "left")
            {
                move = "right";
                textureImage = Textureleft;
            }
            else if (move == "right")
            {
                move = "left";
                textureImage = Textureright;
            }
            else if (move == "standup")
            {
                move = "down";
                textureImage = Texturedown;
            }
            else if (move == "standdown")
            {
                move = "up";
                textureImage = Textureup;
            }
            else if (move == "standleft")
            {
                move = "right";
                textureImage = Textureleft;
            }
            else if (move == "standright")
            {
                move = "left";
                textureImage = Textureright;
            }
            // Each non-laser reversal adds 2 to both speed components and the increase
            // accumulates: speed (4,4) becomes (6,6), then (8,8).
            if (!laser)
                this.speed += new Vector2(2, 2);
        }
        public string getMove()
        {
            return move;
        }
        public int getLBKey()
        {
            return laserBKey;
        }
        public void setLBKey(int a)
        {
            laserBKey = a;
        }
        /// <summary>
        /// Does nothing when already heading right, plain or standing, so repeated hits during one
        /// contact don't reset bounceTime; the other three bounce methods follow the same rule.
        /// </summary>
        public void bounceRight()
        {
            if (move != "right" && move != "standright")
            {
                move = "right";
                textureImage = Textureleft;
                bounceTime = new TimeSpan(0, 0, 0);
            }
        }

        public void bounceLeft()
        {
            if (move != "left" && move != "standleft")
            {
                move = "left";
                textureImage = Textureright;
                bounceTime = new TimeSpan(0, 0, 0);
            }
        }

        public void bounceUp()
        {
            if (move != "up" && move != "standup")
            {
                move = "up";
                textureImage = Textureup;
                bounceTime = new TimeSpan(0, 0, 0);
            }
        }

        public void bounceDown()
        {
            if (move != "down" && move != "standdown")
            {
                move = "down";
                textureImage = Texturedown;
                bounceTime = new TimeSpan(0, 0, 0);
            }
        }

        /// <summary>
        /// Records the hit for later timing instead of turning: it sets bounceFlag, zeroes
        /// bounceTimer and stores the mirror direction and centre. bounceTimingHelp becomes the
        /// larger axis distance from previousPosition to the centre; for example, (100,200) against
        /// (130,205) gives 30. When the two distances are equal, the old value is kept.
        /// </summary>
        public void bounceModerate(Point mirrorCenter, string mirrorDir)
        {
            bounceFlag = true;
            bounceTimer = new TimeSpan(0, 0, 0);
            bounceModDirection = mirrorDir;
            lastMirrorCenter = mirrorCenter;

            if (Math.Abs(previousPosition.X - mirrorCenter.X) > Math.Abs(previousPosition.Y - mirrorCenter.Y))
                bounceTimingHelp = Math.Abs(previousPosition.X - mirrorCenter.X);
            else if (Math.Abs(previousPosition.X - mirrorCenter.X) < Math.Abs(previousPosition.Y - mirrorCenter.Y))
                bounceTimingHelp = Math.Abs(previousPosition.Y - mirrorCenter.Y);
        }

        /// <summary>
        /// Chooses the new heading from the dominant axis of approach. If the horizontal gap is
        /// larger, ur and ul send the sprite down and dr and dl send it up. If the vertical gap is
        /// larger, ur and dr send it left and ul and dl send it right. From (100,200) to a dl
        /// mirror at (130,205), the X gap of 30 wins, so the sprite bounces up. Equal gaps or an
        /// unknown mirrorDir leave the heading unchanged.
        /// </summary>
        public void bounceAllocate(Point mirrorCenter, string mirrorDir)
        {
            if (Math.Abs(previousPosition.X - mirrorCenter.X) > Math.Abs(previousPosition.Y - mirrorCenter.Y))
            {
                switch (mirrorDir)
                {
                    case "ur":
                        bounceDown();
                        break;
                    case "ul":
                        bounceDown();
                        break;
                    case "dr":
                        bounceUp();
                        break;
                    case "dl":
                        bounceUp();
                        break;
                    default:
                        break;
                }
            }
            else if (Math.Abs(previousPosition.X - mirrorCenter.X) < Math.Abs(previousPosition.Y - mirrorCenter.Y))
            {
                switch (mirrorDir)
                {
                    case "ur":
                        bounceLeft();
                        break;
                    case "ul":
                        bounceRight();
                        break;
                    case "dr":
                        bounceLeft();
                        break;
                    case "dl":
                        bounceRight();
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Stores the owning player's id, which getParent reads back.
        /// </summary>
        public void setParent(int a)
        {
            playerIDa = a;
        }

        public Sprite getPreviousCell()
        {
            return previousCell;
        }
    }
}
