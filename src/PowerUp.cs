/*
 * A sprite with no behaviour of its own: ChooseBehavior is empty, direction is always Vector2.One,
 * and Update only forwards to Sprite.Update. powerupType starts at 0 as a public field for other
 * code to set.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace FastFastLaserLaser3
{
    public class PowerUp : Sprite
    {
        #region Stuff
        public int powerupType = 0;
        public override void ChooseBehavior(GameTime g) { }
        public override Vector2 direction
        {
            get { return Vector2.One; }
        }
        #endregion
  

        public PowerUp(Texture2D textureP, Vector2 position, Point framesize)
            : base(textureP, position, framesize, 0, new Point(0,0), new Point(8, 1), new Vector2(0,0), 100)
        {

        }
        public override void Update(GameTime gameTime, GraphicsDeviceManager g)
        {
            base.Update(gameTime, g);
        }
       
    }
}
