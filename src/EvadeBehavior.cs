/*
 * Steers an entity away from another sprite by turning it toward the threat's position mirrored
 * through the entity. For example, entity (10,0) and threat (4,0) give a target of (16,0).
 */
using Microsoft.Xna.Framework;


namespace FastFastLaserLaser3
{
    public class EvadeBehavior : Behavior
    {
        private Sprite evade;
        public EvadeBehavior(Sprite entity, Sprite evade)
            : base(entity)
        {
            this.evade = evade;
        }
        public override void Update()
        {
            Vector2 TargetLocation = (2 * entity.position - evade.position);
            TurnToFace(TargetLocation, entity.speed.X);

        }
      
    }
}
