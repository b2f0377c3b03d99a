/*
 * One piece of a player's HUD: the player badge (descriptor 0), the laser meter (1) or the lives
 * counter (2). It holds no texture of its own; reconstruct composes textureString, the key
 * SpriteManager looks textureImage up by, from descriptor, player id and phase, for example "a113"
 * for player 1's laser meter at phase 3, and "greya113" once greying has run. It never moves, and
 * the one-frame Draw shows the whole texture.
 */
#region Using Statements

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

#endregion

namespace FastFastLaserLaser3
{
    /// <summary>
    /// A static Sprite whose texture is chosen by SpriteManager from textureString.
    /// </summary>
    public class HudItem : Sprite
    {
        /// <summary>
        /// Which state of the item to show, such as lasers ready or lives left.
        /// </summary>
        public int phase;
        /// <summary>
        /// Set by SpriteManager to draw the item dimmed.
        /// </summary>
        public bool greyFlag = false;
        /// <summary>
        /// Kind of item: 0 player badge, 1 laser meter, 2 lives.
        /// </summary>
        public int descriptor;
        /// <summary>
        /// Texture key built by reconstruct.
        /// </summary>
        public string textureString;
        /// <summary>
        /// Set by greying; makes reconstruct build the grey key.
        /// </summary>
        private bool greyed = false;

        public HudItem(Vector2 position, int playerID, int descriptor)
            : this(position, playerID, descriptor, 0)
        {
        }

        public HudItem(Vector2 position, int playerID, int descriptor, int phase)
            : base(null, position, Vector2.Zero)
        {
            playerIDa = playerID;
            this.descriptor = descriptor;
            this.phase = phase;
            reconstruct();
        }

        /// <summary>
        /// Builds textureString as "a", descriptor, player id and phase, prefixed with "grey"
        /// once greying has run: descriptor 2, player 3, phase 1 gives "a231" or "greya231".
        /// </summary>
        public void reconstruct()
        {
            textureString = "a" + descriptor + playerIDa + phase;
            if (greyed)
                textureString = "grey" + textureString;
        }

        /// <summary>
        /// Switches the item to its grey key for good, for a player who is out.
        /// </summary>
        public void greying()
        {
            greyed = true;
            reconstruct();
        }

        /// <summary>
        /// The HUD never moves.
        /// </summary>
        public override Vector2 direction
        {
            get { return Vector2.Zero; }
        }

        public override void ChooseBehavior(GameTime gametime) { }

        /// <summary>
        /// Sizes the frame to the current texture first, so the one-frame draw at currentFrame
        /// (0,0) shows the whole image.
        /// </summary>
        public override void Draw(GameTime gameTime, SpriteBatch spriteBatch, float layerDepth)
        {
            frameSize = new Point(textureImage.Width, textureImage.Height);
            base.Draw(gameTime, spriteBatch, layerDepth);
        }
    }
}
