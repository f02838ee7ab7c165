/*
 * A homing rocket that alternates between scanning for the nearest Player and flying at
 * Global.rocketSpeed along a heading aimed at the entity given at construction. Each Update plays
 * a random launch sound once, runs HandleCollisions at the current position and then calls
 * SeekPlayerMovement, which either moves or scans. A countdown of ScanTimerMax updates
 * periodically drops the target, so the heading is recomputed from the rocket's new position. The
 * rocket has no lifetime limit; within this class it is removed only when it hits the player, a
 * solid or a wild giraffe.
 */
using System;
using System.Collections.Generic;
using GiraffeRoller.Utility;
using GiraffeRoller.entities.enemies;
using Otter;

namespace GiraffeRoller.entities.bullets
{
    internal class Rocket : Entity
    {
        private Entity _destination;
        private Spritemap<string> _spriteMap;
        /// <summary>
        /// The nearest Player found by the last scan; it is non-null whenever isSeekingTarget is
        /// false, and AmICloseEnoughToPlayer relies on that.
        /// </summary>
        private Entity closestItem;
        private const int ScanTimerMax = 50;
        private bool isSeekingTarget = true;
        private bool _isCloseEnoughToPlayer;
        /// <summary>
        /// Search radius for the first scan; each periodic reset sets it to 1670, and every match
        /// shrinks it to the distance found.
        /// </summary>
        private float closestDistanceItem = 3650f;
        private double angleInRadians = 1f;
        private bool rocketShot;
        /// <summary>
        /// Updates left until the next rescan.
        /// </summary>
        private int scanAgain = ScanTimerMax;
        private int hitTimerMax = Rand.Int(100, 150);

        public Rocket(float x, float y, Entity destination)
        {
            X = x;
            Y = y;
            _destination = destination;
            _spriteMap = new Spritemap<string>("assets/gfx/objects/rocket.png", 30, 30);
            _spriteMap.Add("walkLeft", new[] {0, 1 , 2, 3}, 7, 7);
            _spriteMap.Add("walkRight", new[] {0, 1, 2, 3}, 7, 7);
            // The 30x30 box offset by -2 spans X-2 to X+28, while the sprite is drawn centred.
            SetHitbox(30, 30, Global.Type.ROCKET);
            Collider.X = -2;
            Collider.Y = -2;
            _spriteMap.CenterOrigin();
            _spriteMap.Play("walkRight", true);
            Graphic = _spriteMap;
            
            
            GetDirection();
        }
        
        public override void Update()
        {
            base.Update();
            if (!rocketShot)
            {
                rocketShot = true;
                SoundManager.PlayRequestedSound(RandomRocket(), 1f);
            }
            
            // Collisions are tested before moving, so a hit registers at the position reached on
            // the previous update.
            HandleCollisions();
            SeekPlayerMovement();

        }
        
        
        private string RandomRocket()
        {
            // Values 1 to 16 pick numbered sound names; anything else falls back to the first
            // name.
            switch (Rand.Int(1, 17))
            {
                case 1: return "_rocketShot";
                case 2: return "_rocketShot2";
                case 3: return "_rocketShot3";
                case 4: return "_rocketShot4";
                case 5: return "_rocketShot5";
                case 6: return "_rocketShot6";
                case 7: return "_rocketShot7";
                case 8: return "_rocketShot8";
                case 9: return "_rocketShot9";
                case 10: return "_rocketShot10";
                case 11: return "_rocketShot11";
                case 12: return "_rocketShot12";
                case 13: return "_rocketShot13";
                case 14: return "_rocketShot14";
                case 15: return "_rocketShot15";
                case 16: return "_rocketShot16";
                default: return "_rocketShot";
            }
        }
        
        /// <summary>
        /// Three states: seeking (scan only, no movement), far from the target (fly and face the
        /// player), or within 1 unit of the target (face only).
        /// </summary>
        public void SeekPlayerMovement()
        {
            // While seeking, the rocket stays still; if no Player lies within the radius, it scans
            // again on each update until the periodic reset.
            if (isSeekingTarget)
            {
                ScanAllTargets();
            }
            else if (!AmICloseEnoughToPlayer())
            {
                X -= Global.rocketSpeed * (float) Math.Cos(angleInRadians);
                Y -= Global.rocketSpeed * (float) Math.Sin(angleInRadians);
                // Facing is decided by Global.PlayerX rather than by the scanned target; walkLeft
                // and walkRight share frames, so only FlippedX shows the direction.
                if (X >= Global.PlayerX)
                {
                    Shared.ChangeAnimTo("walkLeft", _spriteMap);
                    _spriteMap.FlippedX = true;
                }
                else
                {
                    Shared.ChangeAnimTo("walkRight", _spriteMap);
                    _spriteMap.FlippedX = false;
                }
            }
            else if (_isCloseEnoughToPlayer)
            {
                if (X >= Global.PlayerX)
                {
                    Shared.ChangeAnimTo("walkLeft", _spriteMap);
                    _spriteMap.FlippedX = true;
                }
                else
                {
                    Shared.ChangeAnimTo("walkRight", _spriteMap);
                    _spriteMap.FlippedX = false;
                }
            }

            // scanAgain runs from 50 down to 0 over 50 updates, and the reset happens on the 51st;
            // the scan that follows calls GetDirection again from the current position.
            if (scanAgain <= 0)
            {
                isSeekingTarget = true;
                closestItem = null;
                closestDistanceItem = 1670f;
                scanAgain = ScanTimerMax;
            }

            if (scanAgain > 0) scanAgain--;

        }
        
        /// <summary>
        /// Keeps the nearest Player within closestDistanceItem; because of &lt;=, a tie goes to the
        /// later item.
        /// </summary>
        private void ScanAllTargets()
        {
            List<Player> items = GetEntities<Player>();
            foreach (var item in items)
            {
                var distance = Util.Distance(this, item);
                if (distance <= closestDistanceItem)
                {
                    closestDistanceItem = distance;
                    closestItem = item;
                }
            }
            
            // A heading is computed only once a target exists. GetDirection aims at _destination
            // plus its offset, not at closestItem, which only gates movement and the closeness
            // test.
            if (closestItem != null)
            {
                isSeekingTarget = false;
                GetDirection();
            }

        }

        /// <summary>
        /// The caller guarantees that closestItem is set; the flag stored here is read by the last
        /// branch of SeekPlayerMovement.
        /// </summary>
        public bool AmICloseEnoughToPlayer()
        {
            float distance;
            distance = Util.Distance(this, closestItem);
            if (distance <= 1)
            {
                _isCloseEnoughToPlayer = true;
                return true;
            }
            _isCloseEnoughToPlayer = false;
            return false;

        }
        
        /// <summary>
        /// A player hit costs 5 health and 3 score; solids just remove the rocket; a giraffe, with
        /// the WILDGIRAFFE match preferred, loses one health point and starts dying at zero.
        /// </summary>
        public void HandleCollisions()
        {
            var c = Collider.Collide((int)X,(int)Y,Global.Type.PLAYER);
            
            if (c != null)
            {
                Global.PlayerHealth -= 5;
                Global.Score -= 3;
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
                WildGiraffe giraffe = (c3 ?? c4).Entity as WildGiraffe;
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
            var destPoint = new Point((int)_destination.X + 20, (int)_destination.Y + 40);
            var sourcePoint = new Point((int) X, (int) Y);

            // Example: rocket at (300,200) and destination at (100,100) give destPoint (120,140);
            // atan2(60,180) is about 0.32 rad, and subtracting rocketSpeed times cos and sin moves
            // the rocket left and slightly up.
            angleInRadians = Math.Atan2(sourcePoint.Y - destPoint.Y, sourcePoint.X - destPoint.X);

            var angleInDegrees = MathHelper.ToDegrees((float) angleInRadians);
            // Adding 360 degrees only moves a negative angle into the 0 to 360 range; the
            // direction stays the same.
            if (angleInDegrees < 0)
            {
                angleInDegrees += 360;
                angleInRadians = MathHelper.ToRadians(angleInDegrees);
            }
        }
        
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
