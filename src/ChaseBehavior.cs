/*
 * The mirror of EvadeBehavior: each Update turns the entity to face its target's position, by at
 * most the entity's speed.X per call, where EvadeBehavior faces the point reflected away from it.
 */
#region Using Statements

using Microsoft.Xna.Framework;

#endregion

namespace FastFastLaserLaser3
{
    /// <summary>
    /// Steers entity toward target.
    /// </summary>
    public class ChaseBehavior : Behavior
    {
        /// <summary>
        /// The sprite being chased.
        /// </summary>
        private Sprite target;

        public ChaseBehavior(Sprite entity, Sprite target)
            : base(entity)
        {
            this.target = target;
        }

        /// <summary>
        /// Turns toward the target's current position.
        /// </summary>
        public override void Update()
        {
            TurnToFace(target.position, entity.speed.X);
        }
    }
}
