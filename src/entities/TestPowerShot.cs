/*
 * Projectile fired by Power. While it has no target, it circles its spawn point at radius 10 and
 * rescans for the nearest Player each update. Once it finds one, it fixes its direction a single
 * time and flies straight at 9 pixels per update, leaving a BlueParticle trail. Collisions are
 * checked every update: a player hit costs health and score, solids stop it, and wild giraffes
 * lose one health. After locking on, it removes itself within 200 updates.
 */
using System;
using System.Collections.Generic;
using Otter;
using GiraffeRoller.entities.enemies;

namespace GiraffeRoller.entities {
    class TestPowerShot : Entity {
        Spritemap<String> _spriteMap;
        public int GeneratorHealth = 100;
        Entity closestItem = null;
        bool isSeekingTarget = true;
        /// <summary>
        /// Search radius that also shrinks to the best distance found, so only a player at or
        /// within it can be chosen.
        /// </summary>
        float closestDistanceItem = 1650f;
        double angleInRadians = 1;

        float startingX = 0, startingY = 0;
        public int deathTimer = 200;
        double angle = Rand.Angle;
        /// <summary>
        /// Number of moving updates to wait before the BlueParticle trail starts. After it hits
        /// zero, a particle is added on every update.
        /// </summary>
        int particleTimer = 10;
        /// <summary>
        /// One-shot guards for the firing sound: one while circling, two once it starts flying.
        /// </summary>
        bool one = true;
        bool two = true;
        public TestPowerShot(float x, float y) : base() {
            X = x;
            Y = y;
            startingX = x; startingY = y;
            SetHitbox(10, 10, Global.Type.WATERDROP);
            Collider.X = -5;
            Collider.Y = -5;
            _spriteMap = new Spritemap<String>("assets/gfx/objects/powerdrop.png", 10, 10);
            _spriteMap.Add("main", new int[] { 0, 1, 2, 3, 4 }, 10, 10);
            _spriteMap.Play("main");
            _spriteMap.CenterOrigin();
            Graphic = _spriteMap;
        }

        public override void Update() {
            base.Update();
            if (isSeekingTarget) {
                ScanAllTargets();
            }
            else {
                if (two) {
                    two = false;
                    Utility.SoundManager.PlayRequestedSound("_powerDropShot", 1);
                }
                if (particleTimer <= 0)
                    Scene.Add(new BlueParticle(X, Y));
                if (particleTimer > 0) particleTimer--;
                float speed = 9;
                // Subtracting moves the shot toward the target, because angleInRadians points from
                // the target to the shot.
                X -= (speed * (float)(Math.Cos(angleInRadians)));
                Y -= (speed * (float)(Math.Sin(angleInRadians)));
            }

            // The lifetime only runs once a target exists, so a shot that is still circling is
            // never removed by this timer.
            if (deathTimer > 0 && closestItem != null) deathTimer--;
            if (deathTimer <= 0) Destroy();

            HandleCollisions();
        }

        public void ScanAllTargets() {
            List<Player> allPlayers = GetEntities<Player>();
            foreach (Player player in allPlayers) {
                float distance = Util.Distance(this, player);
                if (distance <= closestDistanceItem) {
                    closestDistanceItem = distance;
                    closestItem = player;
                }
            }

            if (closestItem != null) {
                isSeekingTarget = false;
                GetDirection();
            }
            else {
                if (one) {
                    one = false;
                    Utility.SoundManager.PlayRequestedSound("_powerDropShot", 1);
                }
                // Orbit of radius 10 around the spawn point, advancing 0.1 radians per update.
                X = startingX - (10 * (float)(Math.Cos(angle)));
                Y = startingY - (10 * (float)(Math.Sin(angle)));
                angle += 0.1f;
                if (angle >= 360) angle = 1;
            }
        }

        public void HandleCollisions() {
            Collider collideWithPlayer = this.Collider.Collide((int)this.X, (int)this.Y, Global.Type.PLAYER);

            if (collideWithPlayer != null) {
                Global.PlayerHealth -= 20;
                Global.Score -= 20;
                Utility.SoundManager.PlayRequestedSound(Shared.RandomBossLaugh(), 0.8f);
                Destroy();
            }


            Collider collideSolid = this.Collider.Collide((int)this.X, (int)this.Y, Global.Type.SOLID);
            if (collideSolid != null) {
                Destroy();
            }

            Collider collideWithWildGiraffe = this.Collider.Collide((int)this.X, (int)this.Y, Global.Type.WILDGIRAFFE);
            Collider collideWithRunningWildGiraffe = this.Collider.Collide((int)this.X, (int)this.Y, Global.Type.RUNNINGWILDGIRAFFE);
            if (collideWithWildGiraffe != null || collideWithRunningWildGiraffe != null) {
                // Either collider type belongs to a WildGiraffe, and the first non-null one is
                // used.
                WildGiraffe wildGiraffe = (WildGiraffe)(collideWithWildGiraffe ?? collideWithRunningWildGiraffe).Entity;
                
                wildGiraffe.Health --;

                if (wildGiraffe.Health <= 0) {
                    Utility.SoundManager.PlayRequestedSound("_giraffeDying", 0.5f);
                    wildGiraffe.Destroy();
                }
                
                Destroy();
            }
        }

        public void GetDirection() {
            Point endPoint = new Point((int)closestItem.X + 50, (int)closestItem.Y + 50);
            Point beginningPoint = new Point((int)this.X, (int)this.Y);


            // Atan2 of shot minus target gives the angle from the target point (player position
            // plus 50, 50) toward the shot. Example: a shot at (0, 0) and a target point at (100,
            // 0) give pi, so Update's X -= 9 * cos(pi) moves the shot 9 pixels right.
            angleInRadians = Math.Atan2(beginningPoint.Y - endPoint.Y, beginningPoint.X - endPoint.X);


            float angle = MathHelper.ToDegrees((float)angleInRadians);
            // Negative results are shifted by 360 degrees, so -90 becomes 270, which is the same
            // direction.
            if (angle < 0) { angle += 360; angleInRadians = MathHelper.ToRadians(angle); }

        }

        public double GetAngle(float angle) {
            return MathHelper.ToRadians(angle);
        }

        public override void Render() {
            base.Render();
        }

        public void Destroy() {
            RemoveSelf();
        }
    }
}
