/*
 * First-stage target: a water tower whose health is Global.WaterHealth and whose hits are not
 * gated by any event flag. Each Update picks the damage animation. On the last death frame it adds
 * score and player health and sets Global.EventTwoCanKillPower, which opens the Power stage. A
 * charging player who overlaps it removes one health point per charge. At random intervals it
 * releases a batch of twelve WaterDrop entities from X + 50, Y + 50.
 */
using System;
using Otter;
using GiraffeRoller.entities.bullets;

namespace GiraffeRoller.entities {
    class WaterTower : Entity {
        /// <summary>
        /// Starts false, unlike the other targets, so the player must first be clear of the tower
        /// and not charging before any hit counts. After that it works as a one-hit-per-charge
        /// latch.
        /// </summary>
        bool canHitWater = false;
        /// <summary>
        /// Guards so that each boss voice line, at health 5 and at health 3, plays only once.
        /// </summary>
        bool notTheWater = false;
        bool notTheWaterResourvoir = false;
        Spritemap<String> _spriteMap;
        int timer = Rand.Int(20, 40);
        public WaterTower(float x, float y) : base() {
            X = x;
            Y = y;
            SetHitbox(100, 200, Global.Type.WATERTOWER);

            _spriteMap = new Spritemap<String>("assets/gfx/objects/waterTower.png", 100, 200);

            _spriteMap.Add("0", new int[] { 0, 1, 2, 3, 4, 5 }, 10, 10);
            _spriteMap.Add("1", new int[] { 6, 7, 8, 9, 10, 11 }, 10, 10);
            _spriteMap.Add("2", new int[] { 12, 13, 14, 15, 16, 17 }, 10, 10);
            _spriteMap.Add("3", new int[] { 18, 19, 20, 21, 22, 23 }, 10, 10);
            _spriteMap.Add("4", new int[] { 24, 25, 26, 27, 28, 29 }, 10, 10);
            _spriteMap.Add("5", new int[] { 30, 31, 32, 33, 34, 35 }, 10, 10);
            _spriteMap.Add("death", new int[] { 36, 37, 38, 39, 40, 41 }, 18, 18);
            Graphic = _spriteMap;
            PlayCorrectSpritemap();
            Layer = 1;
        }

        public override void Update() {
            base.Update();

            PlayCorrectSpritemap();

            // Index 5 is the last of the six death frames.
            if ((_spriteMap.CurrentAnim == "death") && _spriteMap.CurrentFrameIndex == 5) { 
                Global.Score += 100;
                Global.PlayerHealth += 30; 
                Global.EventTwoCanKillPower = true;
                RemoveSelf();

            }

            Collider collider = this.Collider.Collide(this.X, this.Y, Global.Type.PLAYER);

            if (collider != null && Player.Charging && canHitWater) {
                canHitWater = false;
                Global.WaterHealth--;
                Global.Score += 10;
                Global.StopPlayerCharge = true;
                Utility.SoundManager.PlayRequestedSound(RandomHit(), 1.5f);
            }
            else if (collider == null && !Player.Charging && !canHitWater) {
                canHitWater = true;
            }

            if (Timer > timer) {
                // Each volley sets the next one 80 to 300 updates later. The first volley comes
                // after the random 20 to 40 set at creation.
                timer += Rand.Int(80, 300);
                for (int i = 0; i < 12; i++) {
                    // All twelve drops start at the same point and are given the tower itself.
                    Scene.Add(new WaterDrop(
                        
                        X + 50,
                        Y + 50,
                        this
                        ));
                }
            }
        }

        string RandomHit() {
            switch (Rand.Int(1, 10)) {
                case 1: return "_waterTowerHit";
                case 2: return "_waterTowerHit2";
                case 3: return "_waterTowerHit3";
                case 4: return "_waterTowerHit4";
                case 5: return "_waterTowerHit5";
                case 6: return "_waterTowerHit6";
                case 7: return "_waterTowerHit7";
                case 8: return "_waterTowerHit8";
                default: return "_waterTowerHit9";
            }
        }

        void PlayCorrectSpritemap() {
            // These are separate ifs rather than else-if, but health holds a single value, so at
            // most one branch applies. Health 6 to 1 maps to "0" to "5", and 0 or below maps to
            // "death".
            if (Global.WaterHealth == 6) Shared.ChangeAnimTo("0", _spriteMap);
            if (Global.WaterHealth == 5) {
                Shared.ChangeAnimTo("1", _spriteMap);
                if (!notTheWater) {
                    notTheWater = true;
                    Utility.SoundManager.PlayRequestedSound("_bossNotTheWater", 2);
                }
            }
            if (Global.WaterHealth == 4) Shared.ChangeAnimTo("2", _spriteMap);
            if (Global.WaterHealth == 3) {
                if (!notTheWaterResourvoir) {
                    notTheWaterResourvoir = true;
                    Utility.SoundManager.PlayRequestedSound("_bossNotTheWaterResouvoir", 2);
                }
                Shared.ChangeAnimTo("3", _spriteMap);
            }
            if (Global.WaterHealth == 2) Shared.ChangeAnimTo("4", _spriteMap);
            if (Global.WaterHealth == 1) Shared.ChangeAnimTo("5", _spriteMap);
            if (Global.WaterHealth <= 0) Shared.ChangeAnimTo("death", _spriteMap);
        }

        public override void Render() {
            base.Render();
        }
    }
}
