/*
 * Second-stage target that the player breaks by charging into it; its health lives in
 * Global.PowerHealth. Each Update first picks the animation from that health. Once the death
 * animation reaches its last frame, it pays out and hands over to the warehouse stage. While
 * Global.EventTwoCanKillPower is set, a charging overlap with the player removes one health point,
 * and a latch allows one hit per charge. On a randomized schedule driven by its own Timer it also
 * fires a TestPowerShot.
 */
using System;
using System.Collections.Generic;
using Otter;

namespace GiraffeRoller.entities {
    class Power : Entity {

        /// <summary>
        /// Hit latch: it is cleared on a hit and set again only once the player is both out of the
        /// hitbox and no longer charging, so one long charge cannot drain several points.
        /// </summary>
        bool canHitPower = true;
        Spritemap<String> _spriteMap;
        /// <summary>
        /// Update count at which the next shot fires. Each time Timer passes it, it is pushed
        /// forward by a random 80 to 230.
        /// </summary>
        int timer = Rand.Int(20, 40);
        Entity closestItem = null;
        float closestDistanceItem = 3650f;
        /// <summary>
        /// One-shot guards so the voice line at health 6 and the death sound each play once,
        /// although PlayCorrectSpritemap runs every update.
        /// </summary>
        bool getAwayFromPower = false;
        bool death = false;
        public Power(float x, float y) : base() {
            X = x;
            Y = y;
            SetHitbox(100, 100, Global.Type.POWER);

            _spriteMap = new Spritemap<String>("assets/gfx/objects/power.png", 100, 100);

            _spriteMap.Add("0", new int[] { 0, 1 }, 10, 10);
            _spriteMap.Add("1", new int[] { 2, 3 }, 10, 10);
            _spriteMap.Add("2", new int[] { 4, 5 }, 10, 10);
            _spriteMap.Add("3", new int[] { 6, 7 }, 10, 10);
            _spriteMap.Add("4", new int[] { 8, 9 }, 10, 10);
            _spriteMap.Add("5", new int[] { 10, 11 }, 10, 10);
            _spriteMap.Add("6", new int[] { 12, 13 }, 7, 7);
            _spriteMap.Add("death", new int[] { 12, 13, 14, 15, 16, 17, 18, 19 }, 17, 17);
            Graphic = _spriteMap;
            PlayCorrectSpritemap();
            Layer = 1;
        }

        public override void Update() {
            base.Update();

            PlayCorrectSpritemap();

            // Index 7 is the last of the eight death frames. On it, rewards are granted, the power
            // stage flag is cleared and Global.EventThreeCanKillWarehouse is set so the warehouse
            // can take hits next.
            if ((_spriteMap.CurrentAnim == "death") && _spriteMap.CurrentFrameIndex == 7) {
                Global.Score += 200;
                Global.PlayerHealth += 40;
                Global.EventTwoCanKillPower = false;
                Global.EventThreeCanKillWarehouse = true;
                RemoveSelf();

            }

            if (Global.EventTwoCanKillPower) {
                Collider collider = this.Collider.Collide(this.X, this.Y, Global.Type.PLAYER);

                if (collider != null && Player.Charging && canHitPower) {
                    canHitPower = false;
                    Global.PowerHealth--;
                    Global.Score += 20;
                    Global.StopPlayerCharge = true;
                    Utility.SoundManager.PlayRequestedSound(RandomHit(), 1);

                } else if (collider == null && !Player.Charging && !canHitPower) {
                    canHitPower = true;
                }
            }

            // Example: with timer at 30, the first shot fires once Timer passes 30, and timer then
            // moves to something like 30 + 150 = 180 for the next one.
            if (Timer > timer) {
                timer += Rand.Int(80, 230);
                List<Player> listOfPlayers = this.GetEntities<Player>();

                foreach (Player player in listOfPlayers) {
                    float distance = Util.Distance(this, player);
                    if (distance <= closestDistanceItem) {
                        closestDistanceItem = distance;
                        closestItem = player;
                    }
                }

                for (int i = 0; i < 1; i++) {
                    // The shot appears at X + 35, Y + 10 of this entity and finds its own target.
                    Scene.Add(new TestPowerShot(
                        X + 35,
                        Y + 10
                        ));
                }
            }
        }

        string RandomHit() {
            switch (Rand.Int(1, 4)) {
                case 1: return "_metalHit";
                case 2: return "_metalHit2";
                case 3: return "_metalHit3";
                default: return "_metalHit4";
            }
        }

        void PlayCorrectSpritemap() {
            // Health 7 down to 1 maps to animations "0" to "6", and 0 or below maps to "death".
            // Any other value leaves the current animation unchanged.
            if (Global.PowerHealth == 7) Shared.ChangeAnimTo("0", _spriteMap);
            else if (Global.PowerHealth == 6) {
                if (!getAwayFromPower) {
                    getAwayFromPower = true;
                    Utility.SoundManager.PlayRequestedSound("_bossGetAwayThePower", 2);
                }
                Shared.ChangeAnimTo("1", _spriteMap);
            }
            else if (Global.PowerHealth == 5) Shared.ChangeAnimTo("2", _spriteMap);
            else if (Global.PowerHealth == 4) Shared.ChangeAnimTo("3", _spriteMap);
            else if (Global.PowerHealth == 3) Shared.ChangeAnimTo("4", _spriteMap);
            else if (Global.PowerHealth == 2) Shared.ChangeAnimTo("5", _spriteMap);
            else if (Global.PowerHealth == 1) Shared.ChangeAnimTo("6", _spriteMap);
            else if (Global.PowerHealth <= 0) {
                if (!death) {
                    death = true;
                    Utility.SoundManager.PlayRequestedSound("_powerPlantDeath", 1);
                }
                Shared.ChangeAnimTo("death", _spriteMap);
            }
        }

        public override void Render() {
            base.Render();
        }
    }
}
