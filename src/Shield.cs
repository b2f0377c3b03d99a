/*
 * A sprite tied to one UserControlledSprite: the constructor keeps that player in playerOn and
 * copies its playerID into playerIDa. It has no behaviour of its own and a fixed direction of
 * Vector2.One, while flag and flicker start false and zero for other code to change.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace FastFastLaserLaser3
{
    public class Shield : Sprite
    {
        public UserControlledSprite playerOn;
        public bool flag = false;
        public TimeSpan flicker = new TimeSpan(0,0,0,0,0);


        public Shield(UserControlledSprite player, Texture2D textureP, Vector2 position, Point framesize) : base(textureP, position, framesize, 0, new Point(0,0), new Point(4,1), new Vector2(0,0), 100)
        {
            playerOn = player;
            playerIDa = player.playerID;
        }

        public override void ChooseBehavior(GameTime game) { }

        public override Vector2 direction
        {
            get { return Vector2.One; }
        }
        
    }
}
