/*
 * A water-drop projectile that flies in a random direction, not toward its target, for a limited
 * number of updates. The constructor sets up the sprite and hitbox and draws a heading through
 * GetDirection. Update plays one of two launch sounds once, moves the drop at
 * Global.enemyBulletSpeed, ages it and then checks collisions. A player hit costs 15 health and 2
 * score, solids remove the drop, and a wild giraffe it touches loses one health point.
 */
using System;
using GiraffeRoller.Utility;
using Otter;

namespace GiraffeRoller.entities.bullets
{
    internal class WaterDrop : Entity
    {
        /// <summary>
        /// GetDirection does not read this, so the drop's path does not depend on the destination.
        /// </summary>
        private Entity _destination;
        private Spritemap<string> _spriteMap;
        private double angleInRadians = Rand.Angle;
        /// <summary>
        /// A shorter life than the other enemy shots: the drop lasts 250 updates and is removed on
        /// the next one.
        /// </summary>
        private int life = 250;

        public WaterDrop(float x, float y, Entity destination)
        {
            X = x;
            Y = y;
            _destination = destination;
            _spriteMap = new Spritemap<string>("assets/gfx/objects/waterdrop.png", 10, 10);
            _spriteMap.Add("spin", new[] {0, 1 , 2, 3, 2, 1}, 5, 5);
            SetHitbox(4, 4, Global.Type.WATERDROP);
            Collider.X = -2;
            Collider.Y = -2;
            _spriteMap.CenterOrigin();
            _spriteMap.Play("spin", true);
            Graphic = _spriteMap;
            
            
            GetDirection();
        }

        private bool waterShot;
        public override void Update()
        {
            base.Update();
            if (!waterShot)
            {
                waterShot = true;
                // A result of 0 selects the first launch sound and any other result selects the
                // second.
                int rand = Rand.Int(0, 2);
                if (rand == 0) SoundManager.PlayRequestedSound("_waterTowerShot", 2f);
                else SoundManager.PlayRequestedSound("_waterTowerShot2", 2f);
            }
            X -= Global.enemyBulletSpeed * (float) Math.Cos(angleInRadians);
            Y -= Global.enemyBulletSpeed * (float) Math.Sin(angleInRadians);
            // Expiry goes through Destroy, so the dying sound also plays when the drop simply
            // times out.
            if(!(life > 0)) { Destroy(); return; }
            if (life > 0) life--;
            HandleCollisions();
        }

        public void HandleCollisions()
        {
            var c = Collider.Collide((int)X,(int)Y,Global.Type.PLAYER);
            
            if (c != null)
            {
                Global.PlayerHealth -= 15;
                Global.Score -= 2;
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
                // The WILDGIRAFFE match is preferred; the drop is removed even if the collided
                // entity is not a WildGiraffe.
                enemies.WildGiraffe giraffe = (c3 ?? c4).Entity as enemies.WildGiraffe;
                if (giraffe != null)
                {
                    giraffe.Health -= 1;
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
            // Rand.Angle is used directly as the heading passed to Math.Cos and Math.Sin.
            angleInRadians = Rand.Angle;
        }
        
        public void Destroy()
        {
            // Every removal path plays this sound, whether the drop hits the player, a solid or a
            // giraffe, or times out.
            SoundManager.PlayRequestedSound("_waterDropDie", 1f);
            RemoveSelf();
        }
        public override void Render()
        {
            base.Render();
        }
    }
}
