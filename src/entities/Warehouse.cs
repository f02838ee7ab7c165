/*
 * Third-stage target: a 300 by 300 building whose health lives in Global.WarehouseHealth. It
 * follows the same loop as Power. Each Update chooses the damage animation, and when the death
 * animation reaches its final frame it pays out, clears its own stage flag and sets
 * Global.EventFourCanKillBoss. Hits count only while Global.EventThreeCanKillWarehouse is set, and
 * only once per charge. At random intervals it also drops ConcreteBlock entities and hands each
 * one the nearest player found.
 */
using System;
using System.Collections.Generic;
using Otter;
using GiraffeRoller.entities.bullets;

namespace GiraffeRoller.entities {
    class Warehouse : Entity {

        /// <summary>
        /// Latch that is re-armed only when the player is both out of the hitbox and not charging,
        /// so each charge deals at most one point.
        /// </summary>
        bool canHitWarehouse = true;
        Spritemap<String> _spriteMap;
        /// <summary>
        /// Starts at 0, so the first block drops almost at once. Each drop pushes it forward by a
        /// random 1 to 80 updates, a much faster rate than Power's shots.
        /// </summary>
        float timer = 0;
        Entity closestItem = null;
        /// <summary>
        /// Starts large and only shrinks, so closestItem stays the nearest player seen across all
        /// drops. It stays null if no player was ever within 3650.
        /// </summary>
        float closestDistanceItem = 3650f;

        bool death = false;
        public Warehouse(float x, float y) : base() {
            X = x;
            Y = y;
            SetHitbox(300, 300, Global.Type.WAREHOUSE);

            _spriteMap = new Spritemap<String>("assets/gfx/objects/warehouse.png", 300, 300);

            _spriteMap.Add("0", new int[] { 0 }, 10, 10);
            _spriteMap.Add("1", new int[] { 1 }, 10, 10);
            _spriteMap.Add("2", new int[] { 2 }, 10, 10);
            _spriteMap.Add("3", new int[] { 3 }, 10, 10);
            _spriteMap.Add("4", new int[] { 4 }, 10, 10);
            _spriteMap.Add("5", new int[] { 5 }, 10, 10);
            _spriteMap.Add("6", new int[] { 6 }, 7, 7);
            _spriteMap.Add("7", new int[] { 7 }, 7, 7);
            _spriteMap.Add("8", new int[] { 8 }, 7, 7);
            _spriteMap.Add("death", new int[] { 9, 10, 11, 12, 13, 14, 15 }, 17, 17);
            Graphic = _spriteMap;
            PlayCorrectSpritemap();
            Layer = 1;
        }

        public override void Update() {
            base.Update();

            PlayCorrectSpritemap();

            // Index 6 is the last of the seven death frames.
            if ((_spriteMap.CurrentAnim == "death") && _spriteMap.CurrentFrameIndex == 6) {
                Global.Score += 300;
                Global.PlayerHealth += 50;
                Global.EventThreeCanKillWarehouse = false;
                Global.EventFourCanKillBoss = true;
                RemoveSelf();

            }

            if (Global.EventThreeCanKillWarehouse) {
                Collider collider = this.Collider.Collide(this.X, this.Y, Global.Type.PLAYER);

                if (collider != null && Player.Charging && canHitWarehouse) {
                    canHitWarehouse = false;
                    Global.WarehouseHealth--;
                    Global.Score += 10;
                    Global.StopPlayerCharge = true;
                    Utility.SoundManager.PlayRequestedSound(RandomHit(), 1);
                }  else if (collider == null && !Player.Charging && !canHitWarehouse) {
                    canHitWarehouse = true;
                }
            }

            if (Timer > timer) {
                timer += Rand.Int(1, 80);
                List<Player> listOfPlayers = GetEntities<Player>();
                
                foreach (Player player in listOfPlayers) {
                    float distance = Util.Distance(this, player);
                    if (distance <= closestDistanceItem) {
                        closestDistanceItem = distance;
                        closestItem = player;
                    }
                }

                for (int i = 0; i < 1; i++) {
                    // Each block starts at a random point inside the warehouse's 300 by 300 area.
                    Scene.Add(new ConcreteBlock(
                        X + Rand.Int(0, 300),
                        Y + Rand.Int(0, 300),
                        closestItem
                        ));
                }
            }
        }

        string RandomHit() {
            switch (Rand.Int(1, 3)) {
                case 1: return "_warehouseHit";
                case 2: return "_warehouseHit2";
                default: return "_warehouseHit3";
            }
        }

        void PlayCorrectSpritemap() {
            // Health 9 down to 1 selects animations "0" to "8". Health 0 or below selects the
            // death animation and plays a one-time sound. Any other value keeps the current
            // animation.
            if (Global.WarehouseHealth == 9) Shared.ChangeAnimTo("0", _spriteMap);
            else if (Global.WarehouseHealth == 8) Shared.ChangeAnimTo("1", _spriteMap);
            else if (Global.WarehouseHealth == 7) Shared.ChangeAnimTo("2", _spriteMap);
            else if (Global.WarehouseHealth == 6) Shared.ChangeAnimTo("3", _spriteMap);
            else if (Global.WarehouseHealth == 5) Shared.ChangeAnimTo("4", _spriteMap);
            else if (Global.WarehouseHealth == 4) Shared.ChangeAnimTo("5", _spriteMap);
            else if (Global.WarehouseHealth == 3) Shared.ChangeAnimTo("6", _spriteMap);
            else if (Global.WarehouseHealth == 2) Shared.ChangeAnimTo("7", _spriteMap);
            else if (Global.WarehouseHealth == 1) Shared.ChangeAnimTo("8", _spriteMap);
            else if (Global.WarehouseHealth <= 0) {
                if (!death) {
                    death = true;
                    Utility.SoundManager.PlayRequestedSound("_warehouseDeath", 1);
                }
                Shared.ChangeAnimTo("death", _spriteMap);
            }
        }

        public override void Render() {
            base.Render();
        }
    }
}
