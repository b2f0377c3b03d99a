/*
 * The auto-controlled sprite: lasers (through Projectile), ghosts, warps and warp beams, map tiles
 * and the sword box. Every constructor turns auto-control on, so once setlaserCheck has also run
 * (Projectile does so) Update moves the sprite along its move heading by twice direction, which
 * is its speed unless a subclass overrides it. The constructors only forward to Sprite's, and the
 * tile form also records the grid row and column that SpriteManager indexes paths with.
 */
#region Using Statements

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

#endregion

namespace FastFastLaserLaser3
{
    /// <summary>
    /// A Sprite with no player input: it animates, and moves only along move.
    /// </summary>
    public class AutomatedSprite : Sprite
    {
        /// <summary>
        /// Empty sprite, as used by Projectile() for a laser that has not been fired.
        /// </summary>
        public AutomatedSprite()
        {
            setAiControlled();
        }

        /// <summary>
        /// Laser form, forwarded to the matching Sprite constructor. That constructor keeps every
        /// field but collisionOffset, which stays 0.
        /// </summary>
        public AutomatedSprite(Texture2D textureImage, Vector2 position, Vector2 speed, string move,
            Point frameSize, int collisionOffset, Point currentFrame, Point sheetSize,
            int millisecondsPerFrame)
            : base(textureImage, position, speed, move, frameSize, collisionOffset, currentFrame,
            sheetSize, millisecondsPerFrame)
        {
            setAiControlled();
        }

        /// <summary>
        /// Sheet-animated form for ghosts, warps and warp beams; every field is kept.
        /// </summary>
        public AutomatedSprite(Texture2D textureImage, Vector2 position, Point frameSize,
            int collisionOffset, Point currentFrame, Point sheetSize, Vector2 speed,
            int millisecondsPerFrame)
            : base(textureImage, position, frameSize, collisionOffset, currentFrame, sheetSize,
            speed, millisecondsPerFrame)
        {
            setAiControlled();
        }

        /// <summary>
        /// Single-frame form for map tiles and the sword box; row and column place it in the grid.
        /// </summary>
        public AutomatedSprite(Texture2D textureImage, Vector2 position, Vector2 speed,
            Point frameSize, int row, int column)
            : base(textureImage, position, speed, frameSize)
        {
            this.row = row;
            this.column = column;
            setAiControlled();
        }

        /// <summary>
        /// The current texture, which is textureImage; Projectile reads its size.
        /// </summary>
        protected Texture2D texture
        {
            get { return textureImage; }
        }

        /// <summary>
        /// Step size for Sprite.Update: the sprite's own speed.
        /// </summary>
        public override Vector2 direction
        {
            get { return speed; }
        }

        /// <summary>
        /// Automated sprites follow their heading and pick no behaviour.
        /// </summary>
        public override void ChooseBehavior(GameTime gametime) { }

        /// <summary>
        /// Runs Sprite.Update(GameTime): one animation step, then the move along the heading.
        /// </summary>
        public override void Update(GameTime gameTime, GraphicsDeviceManager g)
        {
            base.Update(gameTime);
        }
    }
}
