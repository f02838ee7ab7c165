/*
 * A concrete-block projectile that is aimed once, when it spawns, at a point offset from a given
 * entity and then flies in a straight line at Global.enemyBulletSpeed. The constructor builds the
 * sprite and hitbox and fixes the heading through GetDirection. Each Update plays a random launch
 * sound on the first frame, moves the block, counts down its lifetime and then runs
 * HandleCollisions. Hitting the player costs health and score, solids simply remove the block, and
 * a wild giraffe it touches loses one health point.
 */
using System;
using GiraffeRoller.Utility;
using Otter;

namespace GiraffeRoller.entities.bullets
{
    internal class ConcreteBlock : Entity
    {
        /// <summary>
        /// Read only by GetDirection during construction, so later movement of this entity does not
        /// steer the block.
        /// </summary>
        private Entity _destination;
        private Spritemap<string> _spriteMap;
        /// <summary>
        /// The initial random value is replaced by GetDirection before the first Update.
        /// </summary>
        private double angleInRadians = Rand.Angle;
        /// <summary>
        /// Counts down one per update: the block survives 350 updates and is removed on the next
        /// one, after a final move.
        /// </summary>
        private int life = 350;
        /// <summary>
        /// Set on the first Update so the launch sound plays exactly once.
        /// </summary>
        private bool shot;

        public ConcreteBlock(float x, float y, Entity destination)
        {
            X = x;
            Y = y;
            _destination = destination;
            _spriteMap = new Spritemap<string>("assets/gfx/objects/concreteBlock.png", 20, 20);
            _spriteMap.Add("spin", new[] {0, 1 , 2, 3}, 7, 7);
            // A 4x4 box shifted by -2 on both axes is centred on X,Y, matching the centred sprite
            // origin.
            SetHitbox(4, 4, Global.Type.CONCRETEBLOCK);
            Collider.X = -2;
            Collider.Y = -2;
            _spriteMap.CenterOrigin();
            _spriteMap.Play("spin", true);
            Graphic = _spriteMap;
            
            
            GetDirection();
        }
        
        public override void Update()
        {
            base.Update();
            if (!shot)
            {
                shot = true;
                SoundManager.PlayRequestedSound(RandomShot(), 0.7f);

            }
            // The heading points from the target to the block, so subtracting cos and sin moves
            // the block toward the target.
            X -= Global.enemyBulletSpeed * (float) Math.Cos(angleInRadians);
            Y -= Global.enemyBulletSpeed * (float) Math.Sin(angleInRadians);
            
            // The expiry check comes after the move, so the last frame still moves but skips the
            // collision checks.
            if(!(life > 0)) { Destroy(); return; }
            if (life > 0) life--;
            HandleCollisions();
        }
        
        /// <summary>
        /// Any value other than 1 to 3 falls through to the fourth sound name.
        /// </summary>
        private string RandomShot()
        {
            switch (Rand.Int(1, 4))
            {
                case 1: return "_concreteShot";
                case 2: return "_concreteShot2";
                case 3: return "_concreteShot3";
                default: return "_concreteShot4";
            }
        }
        
        /// <summary>
        /// Checks run in the order player, solid, giraffe, and each branch that destroys the block
        /// returns or ends the method, so at most one of these outcomes happens per update.
        /// </summary>
        public void HandleCollisions()
        {
            var c = Collider.Collide((int)X,(int)Y,Global.Type.PLAYER);
            
            if (c != null)
            {
                Global.PlayerHealth -= 15;
                Global.Score -= 13;
                SoundManager.PlayRequestedSound(Shared.RandomBossLaugh(), 0.8f);
                Destroy();
                return;
            }
            
            var c2 = Collider.Collide((int)X,(int)Y,Global.Type.SOLID);
            
            if (c2 != null)
            {
                Destroy();
                return;
            }

            var c3 = Collider.Collide((int)X,(int)Y,Global.Type.WILDGIRAFFE);
            var c4 = Collider.Collide((int)X,(int)Y,Global.Type.RUNNINGWILDGIRAFFE);
            
            if (c3 != null || c4 != null)
            {
                // If both giraffe tags match, the WILDGIRAFFE collider wins; the block is removed
                // even when the collided entity is not a WildGiraffe.
                enemies.WildGiraffe giraffe = (c3 ?? c4).Entity as enemies.WildGiraffe;
                if (giraffe != null)
                {
                    giraffe.Health -= 1;
                    // WildGiraffe.Destroy only starts its dying sequence; the giraffe stays in the
                    // scene until it finishes bouncing.
                    if (giraffe.Health <= 0)
                    {
                        SoundManager.PlayRequestedSound("_giraffeDying", 0.5f);
                        giraffe.Destroy();
                    }
                }
                
                Destroy();
            }
            
            
        }

        public void GetDirection()
        {
            //sourcePoint is xy where block is, destpoint is xy where where player is
            var destPoint = new Point((int)_destination.X + 20, (int)_destination.Y + 40);
            var sourcePoint = new Point((int) X, (int) Y);
            
            // Example: block at (100,50) and destination at (0,10) give destPoint (20,50) and
            // atan2(0,80) = 0, so Update decreases X and the block flies left.
            angleInRadians = Math.Atan2(sourcePoint.Y - destPoint.Y, sourcePoint.X - destPoint.X);
            
            var angleInDegrees = MathHelper.ToDegrees((float) angleInRadians);
            // Adding 360 degrees only moves a negative angle into the 0 to 360 range; cos and sin,
            // and so the flight path, are unchanged.
            if (angleInDegrees < 0)
            {
                angleInDegrees += 360;
                angleInRadians = MathHelper.ToRadians(angleInDegrees);
            }
            
        }
        
        /// <summary>
        /// Removes the block from its scene; callers return right after, so nothing else runs on it
        /// in this update.
        /// </summary>
        public void Destroy()
        {
            RemoveSelf();
        }
        public override void Render()
        {
            base.Render();
        }
    }
}
