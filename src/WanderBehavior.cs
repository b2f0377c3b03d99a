/*
 * Steers a sprite each frame by first turning it toward a randomly drifting heading and then
 * turning it toward the viewport center. The pull toward the center grows with the sprite's
 * distance from it. The heading persists between calls, so the random offsets accumulate into a
 * smooth wander rather than jitter.
 */
using System;
using Microsoft.Xna.Framework;

using Microsoft.Xna.Framework.Graphics;


namespace FastFastLaserLaser3
{

        public class WanderBehavior : Behavior
        {

                public WanderBehavior(Sprite entity)
                    : base(entity)
                {
                    // The heading starts as the unit vector of the sprite's current orientation,
                    // so wandering begins straight ahead.
                    wanderDirection.X = (float)Math.Cos(entity.Orientation);
                    wanderDirection.Y = (float)Math.Sin(entity.Orientation);
                }


                public override void Update()
                {

                    // Each component shifts by up to 0.25 either way; for example, a random value
                    // of 0.5 leaves it unchanged.
                    wanderDirection.X += MathHelper.Lerp(-0.25f, 0.25f,
                                                         (float)random.NextDouble());
                    wanderDirection.Y += MathHelper.Lerp(-0.25f, 0.25f,
                                                         (float)random.NextDouble());

                    // Normalizing a zero vector would divide by a zero length, so that case is
                    // left as it is.
                    if (wanderDirection != Vector2.Zero)
                    {
                        wanderDirection.Normalize();
                    }

                    // The target lies one unit ahead along the heading, and the turn allowance
                    // scales with speed.X.
                    TurnToFace(entity.position + wanderDirection,
                               0.15f * entity.speed.X);

                    // Now pull back toward the middle of the screen, harder the
                    // farther away we are.

                    Vector2 screenCenter =
                        new Vector2(entity.Viewport.Width / 2, entity.Viewport.Height / 2);

                    // How far are we from the center of the screen?
                    float distance = Vector2.Distance(screenCenter,
                        entity.position);

                    // Distance relative to the smaller half of the screen: 0 means
                    // we are at the center, 1 means we are at the nearest edge.
                    float normalizedRadiusDistance =
                        (distance / Math.Min(screenCenter.Y, screenCenter.X));

                    // Square the result to make it non-linear.
                    float acceleration = 0.30f *
                        normalizedRadiusDistance * normalizedRadiusDistance *
                        entity.speed.X;

                    // At half the smaller half-size away, the normalized value of 0.5 gives 0.30 ×
                    // 0.25 = 0.075 × speed.X, half the wander turn. At the nearest edge it is 0.30
                    // × speed.X, twice the wander turn.
                    TurnToFace(screenCenter, acceleration);

                }

                Vector2 wanderDirection;
                /// <summary>
                /// Shared by all instances, so behaviors created at nearly the same moment don't
                /// get identical time-based seeds.
                /// </summary>
                static Random random = new Random();
        }
}
