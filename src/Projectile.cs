//creates sprites that laser fire based on direction
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using System;

namespace FastFastLaserLaser3
{
    /// <summary>
    /// A laser shot that moves by a fixed per-frame vector given at construction, after starting
    /// one step ahead of its firer along the named direction.
    /// </summary>
    public class Projectile : AutomatedSprite
    {
        public Vector2 Position;
        public int Width
        {
            get { return texture.Width; }
        }
        public int Height
        {
            get { return texture.Height; }
        }
        public int Damage;
        Viewport viewport;
        Cell cell;
        public Sprite lastLaserHit;
        public TimeSpan laseroverlaptimer;
        private string movstr;
        private Vector2 dir;
        public bool Active = false;

        private float projectileMoveSpeed;
        public TimeSpan laserShieldTimer;
        public Projectile()
        {
        }
        public Projectile(Texture2D texture, Texture2D texturedown, Texture2D textureright, Texture2D textureleft, Vector2 position, Vector2 dir, int player, string direxion, Vector2 speedOfPlayer)
            : base(texture, position, dir, direxion, new Point(40, 40), 10, new Point(0, 0), new Point(2, 1), 500)

        {
            Textureup = texture;
            Textureright = textureright;
            Textureleft = textureleft;
            Texturedown = texturedown;

            Position = position;
            this.playerIDa = player;
            speed = speedOfPlayer;
            // The firer's speed is raised by 3 on each axis, so (4, 4) becomes (7, 7); in this
            // constructor that value only sets how far ahead of the given position the shot
            // starts.
            speed = speed + 3f * Vector2.One;
            Active = true;
            this.dir = dir;
            setlaserCheck();
            movstr = direxion;

            laserShieldTimer = new TimeSpan();

            // The direction string picks both the starting offset and the image; a string matching
            // neither chain leaves Position as passed in and textureImage as the base constructor
            // set it.
            if (movstr == "up")
            {
                Position.Y = Position.Y - speed.Y;
                textureImage = texture;
            }
            else if (movstr == "down")
            {
                Position.Y = Position.Y + speed.Y;
                textureImage = texturedown;
            }
            else if (movstr == "left")
            {
                Position.X = Position.X - speed.X;
                textureImage = textureright;
            }
            else if (movstr == "right")
            {
                Position.X = Position.X + speed.X;
                textureImage = textureleft;
            }
            // The "stand" strings get the same offsets and images as their moving counterparts; at
            // most one branch across both chains can match a given string.
            if (movstr == "standup")
            {
                Position.Y = Position.Y - speed.Y;
                textureImage = texture;
            }
            else if (movstr == "standdown")
            {
                Position.Y = Position.Y + speed.Y;
                textureImage = texturedown;
            }
            else if (movstr == "standleft")
            {
                Position.X = Position.X - speed.X;
                textureImage = textureright;
            }
            else if (movstr == "standright")
            {
                Position.X = Position.X + speed.X;
                textureImage = textureleft;
            }
            projectileMoveSpeed = 5;
        }

        public override void Update(GameTime gameTime, GraphicsDeviceManager g)
        {
            // The step ignores elapsed time, so the shot moves dir pixels on each Update call
            // however long the frame took.
            this.Position = this.Position + direction;
            base.Update(gameTime, g);
        }

        /// <summary>
        /// Returns the dir fixed in the constructor, so every read of direction, including the step
        /// in Update, gets that same vector.
        /// </summary>
        public override Vector2 direction
        {
            get
            {
                return dir;
            }
        }
    }
}
