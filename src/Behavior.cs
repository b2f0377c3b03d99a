/*
 * Base for the steering behaviours a Sprite can hold in CurrentBehavior. A behaviour is bound to
 * one entity when it is built; each Update picks a point for that entity to face and turns its
 * Orientation toward it through TurnToFace, which limits every turn to a given angle.
 */
#region Using Statements

using System;
using Microsoft.Xna.Framework;

#endregion

namespace FastFastLaserLaser3
{
    /// <summary>
    /// Subclasses supply Update; they steer entity only through its Orientation.
    /// </summary>
    public abstract class Behavior
    {
        /// <summary>
        /// The sprite this behaviour steers.
        /// </summary>
        protected Sprite entity;

        /// <summary>
        /// Binds the behaviour to the sprite it steers.
        /// </summary>
        public Behavior(Sprite entity)
        {
            this.entity = entity;
        }

        /// <summary>
        /// Runs one step of the behaviour.
        /// </summary>
        public abstract void Update();

        /// <summary>
        /// Turns entity.Orientation toward target by at most maxTurn radians, the shorter way
        /// round, and returns the new orientation, wrapped into -pi..pi. An entity at (0,0) facing
        /// 0 with target (0,10) and maxTurn 0.5 ends at 0.5; with maxTurn 2 it ends facing the
        /// target at pi/2. A target on the entity's own position gives no heading, so the
        /// orientation is left as it is.
        /// </summary>
        protected float TurnToFace(Vector2 target, float maxTurn)
        {
            Vector2 offset = target - entity.position;
            if (offset == Vector2.Zero)
                return entity.Orientation;

            float desiredAngle = (float)Math.Atan2(offset.Y, offset.X);
            float difference = MathHelper.WrapAngle(desiredAngle - entity.Orientation);
            difference = MathHelper.Clamp(difference, -maxTurn, maxTurn);

            entity.Orientation = MathHelper.WrapAngle(entity.Orientation + difference);
            return entity.Orientation;
        }
    }
}
