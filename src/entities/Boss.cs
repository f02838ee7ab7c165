/*
 * Runs the boss enemy once per frame. It picks a target (the nearest Player, or the nearest
 * WildGiraffe while a Base scene is in the stack and the boss fight has not started), locks a
 * heading toward it, and steps along that heading until it is within 20 units. It rescans every
 * ScanTimerMax frames. Global flags choose the mode: a normal chase, a slower fight that fires
 * rockets and takes damage from a charging player, or walking off to the right in LevelOne.
 * Global.BossHealth picks the fight animation, and the boss removes itself when the death
 * animation reaches its last frame.
 */
using System;
using System.Collections.Generic;
using Otter;
using GiraffeRoller.entities.bullets;
using GiraffeRoller.entities.enemies;
using GiraffeRoller.scenes.Levels;
using GiraffeRoller.Utility;
using GiraffeRoller.scenes;

namespace GiraffeRoller.entities
{
    /// <summary>
    /// Movement, targeting and animation state all live in per-instance fields; health, score and
    /// event flags are read from and written to Global.
    /// </summary>
    class Boss : Entity
    {
        // This is used if your character has animations
        Spritemap<string> _spriteMap;
        /// <summary>
        /// Built with arrow-key input and speed Global.BossSpeed, but the chase code below moves
        /// the boss by writing X and Y directly.
        /// </summary>
        BasicMovement movement;
        bool _hMove = true, _vMove = true;
        /// <summary>
        /// isSpritemapChanged is shared by every Boss, so setting it true anywhere makes each
        /// instance rebuild its spritemap on its next Update; LoadCorrectSpritemap sets it back to
        /// false.
        /// </summary>
        public static bool canPlayerCollide = true, isSpritemapChanged = true;
        float _grappleDragSpeed = 9;
        Vector2 velocity;

        const float chaseSpeedMax = 4;
        const float bossFightSpeedMax = 1;
        /// <summary>
        /// closestDistanceItem is both the search radius and the best distance found so far: the
        /// first scan accepts targets up to 3650 away, and each rescan resets it to 1670.
        /// </summary>
        float chaseSpeed = chaseSpeedMax, closestDistanceItem = 3650;
        /// <summary>
        /// While true, the next seek call scans for a target instead of moving; it goes false once
        /// a scan finds one.
        /// </summary>
        bool isSeekingTarget = true;
        Entity closestItem = null;
        /// <summary>
        /// Heading from the target to the boss, in radians normalised to [0, 2π); the chase
        /// subtracts its cosine and sine, so the boss closes on the target.
        /// </summary>
        double angleInRadians = 1;
        const int ScanTimerMax = 50;
        /// <summary>
        /// Frames left before the current target and heading are thrown away and a new scan is
        /// forced.
        /// </summary>
        int scanAgain = ScanTimerMax;
        int hitTimerMax = Rand.Int(100, 150);
        float _X = 0, _Y = 0;
        bool _isCloseEnoughToPlayer = false;

        bool isInLevelOne = false, isInBase = false;
        /// <summary>
        /// Latch so that one charge contact removes only one point of health; it is re-armed only
        /// after the player stops touching the boss and stops charging.
        /// </summary>
        bool canHitBoss = true;
        /// <summary>
        /// Scene Timer value after which the next rocket may be fired.
        /// </summary>
        float timer = 0;

        public Boss(float x, float y)
        {
            // Any stored boss speed of 5 or more is put back to 1 before it is copied into
            // movement.Speed below.
            if (Global.BossSpeed >= 5f)
                Global.BossSpeed = 1.0f;
            

            X = x;
            Y = y;

            // Hitbox of 130 by 100, shifted by -55 on both axes so it sits around the centred
            // sprite origin rather than starting at it.
            SetHitbox(130, 100, Global.Type.BOSS);
            Collider.X = -55; Collider.Y = -55;
            // Create our Axis Component
            Axis axis = Axis.CreateArrowKeys();

            // Create the movement component
            movement = new BasicMovement(400, 400, 400);

            movement.Axis = axis;
            // what our Movement uses to collide with (grid colliders)
            movement.Collider = Collider;
            // The tags that stop our movement
            movement.AddCollision((int)Global.Type.SOLID);

            // Add our components to this entity.
            AddComponents(movement, axis);
            // Load the spritemap
            LoadCorrectSpritemap();
            // Center the origin
            _spriteMap.CenterOrigin();

            // Set last, after the clamp above has run.
            movement.Speed = Global.BossSpeed;
        }

        /// <summary>
        /// One-shot flags that make each voice line or sound play only the first time its branch is
        /// reached.
        /// </summary>
        private bool getHim = false, comeBackHere = false, getAwayOH = false, bossHurt1 = false, bossHurt2 = false, death = false;

        public override void Update()
        {
            // Update must still be called for the entity to update its components.
            base.Update();

            // Checked before any animation is chosen, so a rebuild here never drops an animation
            // picked later in the same frame.
            if (isSpritemapChanged)
                LoadCorrectSpritemap();

            // Once the loop flag is set, each scene in the game's scene stack is checked.
            // isInLevelOne and isInBase are never cleared, and because the behaviour blocks sit
            // inside this loop, they run once per scene left in the stack after a match.
            if(Global.StuckInLoop)
            {
                foreach (Scene item in Global.GAME.Scenes)
                {
                    if (item == Global.GAME.GetScene<LevelOne>())
                    {

                        isInLevelOne = true;

                    }

                    if(item == Global.GAME.GetScene<scenes.Levels.Base>())
                    {
                        isInBase = true;
                    }

                    // In the base, the boss hunts giraffes until the fight event starts, then
                    // chases the player; once "death" is playing it stops moving.
                    if(isInBase)
                    {
                        if (_spriteMap.CurrentAnim != "death")
                        {
                            if (Global.EventFourCanKillBoss)
                            {
                                
                                if (!comeBackHere)
                                {
                                    comeBackHere = true;
                                    SoundManager.PlayRequestedSound("_bossComeBackHere", 2);
                                }

                                SeekPlayerMovement();
                            }
                            else
                                CaptureGiraffes();
                        }
                    }

                    // In LevelOne, the boss plays its hurt lines once and walks right 1 unit per
                    // pass, removing itself once X reaches 1640.
                    if(isInLevelOne)
                    {
                        if (!getAwayOH)
                        {
                            getAwayOH = true;
                            SoundManager.PlayRequestedSound("_hitCar", 2);
                            SoundManager.PlayRequestedSound("_bossOof", 2);
                        }

                        ChangeAnimTo("lossLoopWalkRight");
                        _spriteMap.FlippedX = true;
                        X += 1.0f;
                        if (X >= 1640)
                            RemoveSelf();
                    }
                }
            }
            else
            {
                // Without the loop flag, the boss makes its entrance sounds once and simply chases
                // the nearest player.
                if (!getHim)
                {
                    getHim = true;
                    SoundManager.PlayRequestedSound("_bossGetHim", 4);
                    SoundManager.PlayRequestedSound("_carEntrance", 0.5f);
                }

                SeekPlayerMovement();
            }
            
            // Damage applies only during the fight event and only on a frame where the player is
            // charging and the latch is open; each hit costs 1 health, adds 50 score and tells the
            // player to stop charging.
            if(Global.EventFourCanKillBoss)
            {
                Collider hit = Collider.Collide(X, Y, Global.Type.PLAYER);
                if(hit != null)
                {
                    if (Player.Charging && canHitBoss)
                    {
                        canHitBoss = false;
                        Global.BossHealth--;
                        Global.Score += 50;

                        Global.StopPlayerCharge = true;

                        SoundManager.PlayRequestedSound(RandomHit(), 1);
                    }
                }
                else if(hit == null)
                {
                    // Re-arms only when both the contact has ended and the charge is over, so
                    // holding a charge against the boss never scores twice.
                    if((!Player.Charging) && !canHitBoss)
                    {
                        canHitBoss = true;
                    }
                }
            }
            
            // CHECK TO SEE IF THE ANIMATION IS FINISHED, TO BE REMOVED
            if (_spriteMap.CurrentAnim == "death" && _spriteMap.CurrentFrameIndex == 5)
            {
                // Index 5 is the sixth and last entry of the six-frame death animation registered
                // in AddNewSprites. Reaching it adds 500 score, ends the fight flag, raises
                // TriggerEnd and removes the boss.
                Global.Score += 500;
                Global.EventFourCanKillBoss = false;
                Global.TriggerEnd = true;

                RemoveSelf();
            }
        }

        private string RandomHit()
        {
            // Picks one of the hit sounds; any value other than 1, 2 or 3 falls to the default
            // sound.
            switch(Rand.Int(1,4))
            {
                case 1:
                    return "_hitCar";
                case 2:
                    return "_bossHitCar2";
                case 3:
                    return "_bossHitCar3";
                default:
                    return "_bossHitCar4";
            }
        }

        private void PlayCorrectSpritemap()
        {
            // Maps remaining health to a fight animation, two points per stage: for example, 9 or
            // 8 gives "shootLoop1" and plays the first hurt line once, 5 or 4 gives "shootLoop3",
            // and 0 or less gives "death". A health of 1 matches no branch and leaves the current
            // animation playing.
            if (Global.BossHealth >= 10)
                Shared.ChangeAnimTo("shootLoop0", _spriteMap);
            else if (Global.BossHealth >= 8 && Global.BossHealth < 10)
            {
                if (!bossHurt1)
                {
                    bossHurt1 = true;
                    SoundManager.PlayRequestedSound("_bossHurt", 2);
                }

                Shared.ChangeAnimTo("shootLoop1", _spriteMap);
            }
            else if (Global.BossHealth >= 6 && Global.BossHealth < 8)
                Shared.ChangeAnimTo("shootLoop2", _spriteMap);
            else if (Global.BossHealth >= 4 && Global.BossHealth < 6)
            {
                if (!bossHurt2)
                {
                    bossHurt2 = true;
                    SoundManager.PlayRequestedSound("_bossHurt2", 2);
                }

                Shared.ChangeAnimTo("shootLoop3", _spriteMap);
            }
            else if (Global.BossHealth >= 2 && Global.BossHealth < 4)
                Shared.ChangeAnimTo("shootLoop4", _spriteMap);
            else if (Global.BossHealth <= 0)
            {
                if (!death)
                {
                    death = true;
                    SoundManager.PlayRequestedSound("_bossDeath", 1);
                }

                Shared.ChangeAnimTo("death", _spriteMap);
            }
        }

        public void SeekPlayerMovement()
        {
            // Alternates between scanning for the nearest Player and moving along the locked
            // heading. The countdown at the end runs on every call, whether this call scanned or
            // moved.
            if (isSeekingTarget)
            {
                ScanAllTargets();
            }
            else
            {
                if (!AmICloseEnoughToPlayer())
                {
                    // Outside the loop, the speed grows by 0.01 on every moving frame with no
                    // upper limit, so after 100 moving frames it has gone from 4 to 5. In the base
                    // fight it is held at 1, and otherwise at 4.
                    if (!Global.StuckInLoop)
                        chaseSpeed += 0.01f;
                    else if (Global.EventFourCanKillBoss)
                        chaseSpeed = bossFightSpeedMax;
                    else
                        chaseSpeed = chaseSpeedMax;

                    // Worked example: boss at (100, 0), target at (0, 0), heading 0 and speed 4
                    // moves X to 96. The heading stays fixed until the next rescan, even if the
                    // target moves.
                    X -= chaseSpeed * (float)Math.Cos(angleInRadians);
                    Y -= chaseSpeed * (float)Math.Sin(angleInRadians);

                    if (Global.EventFourCanKillBoss)
                    {
                        // After each rocket, the next one is scheduled 1 to 80 Timer units later.
                        if(Timer > timer)
                        {
                            timer = Timer + Rand.Int(1, 80);

                            List<Player> players = GetEntities<Player>();
                            foreach (Player item in players)
                            {
                                float dist = Util.Distance(this, item);
                                // Only updates the target when a player is at least as close as
                                // the best distance so far, so the rocket may keep the current
                                // target.
                                if (dist <= closestDistanceItem)
                                {
                                    closestDistanceItem = dist;
                                    closestItem = item;
                                }
                            }

                            // Runs exactly once, so each firing adds a single Rocket aimed at
                            // closestItem, placed 50 units above the boss and 50 units to one
                            // side.
                            for (int i = 0; i < 1; i++)
                            {
                                if (X >= Global.PlayerX)
                                    Scene.Add(new Rocket(X + 50, Y - 50, closestItem));
                                else
                                    Scene.Add(new Rocket(X - 50, Y - 50, closestItem));
                            }
                        }
                        
                    }

                    // Facing is chosen by comparing against Global.PlayerX rather than the
                    // target's position. During the fight the health-stage animation replaces the
                    // walk animation, and FlippedX is true when facing right.
                    if (X >= Global.PlayerX) // MOVE LEFT
                    {
                        if (Global.EventFourCanKillBoss)
                            PlayCorrectSpritemap();
                        else if (Global.StuckInLoop)
                            ChangeAnimTo("lossLoopWalkLeft");
                        else
                            ChangeAnimTo("walkLeft");

                        _spriteMap.FlippedX = false;
                    }
                    else // MOVE RIGHT
                    {
                        if (Global.EventFourCanKillBoss)
                            PlayCorrectSpritemap();
                        else if (Global.StuckInLoop)
                            ChangeAnimTo("lossLoopWalkRight");
                        else
                            ChangeAnimTo("walkRight");

                        _spriteMap.FlippedX = true;
                    }
                }
                else
                {
                    // Plays a standing animation on the same side-and-flip rules once within 20
                    // units of the target.
                    if (_isCloseEnoughToPlayer)
                    {
                        if (X >= Global.PlayerX)
                        {
                            if (Global.EventFourCanKillBoss)
                                PlayCorrectSpritemap();
                            else if (Global.StuckInLoop)
                                ChangeAnimTo("lossLoopStandLeft");
                            else
                                ChangeAnimTo("standLeft");

                            _spriteMap.FlippedX = false;
                        }
                        else
                        {
                            if (Global.EventFourCanKillBoss)
                                PlayCorrectSpritemap();
                            else if (Global.StuckInLoop)
                                ChangeAnimTo("lossLoopStandRight");
                            else
                                ChangeAnimTo("standRight");

                            _spriteMap.FlippedX = true;
                        }
                    }
                }
            }

            // When the countdown is spent, the target and radius are reset so the next call scans
            // again. The reset radius of 1670 is smaller than the first scan's 3650.
            if (!(scanAgain > 0))
            {
                isSeekingTarget = true;
                closestItem = null;
                closestDistanceItem = 1670;
                scanAgain = ScanTimerMax;
            }

            if (scanAgain > 0)
                scanAgain--;
        }

        private void ScanAllTargets()
        {
            // If no player lies within the current radius, closestItem stays null and
            // isSeekingTarget stays true, so scanning repeats on each call until one comes within
            // range.
            List<Player> players = GetEntities<Player>();
            foreach (Player item in players)
            {
                float dist = Util.Distance(this, item);
                if (dist <= closestDistanceItem)
                {
                    closestDistanceItem = dist;
                    closestItem = item;
                }
            }

            // The heading is fixed here, once per successful scan, rather than on every frame.
            if (closestItem != null)
            {
                isSeekingTarget = false;
                GetDirection();
            }
        }

        public void CaptureGiraffes()
        {
            // Same scan, move and rescan cycle as SeekPlayerMovement, but it targets WildGiraffe
            // entities, always moves at 4 and faces by the target's own X.
            if(isSeekingTarget)
            {
                ScanClosestGiraffe();
            }
            else
            {
                if(!AmICloseEnoughToPlayer())
                {
                    // Fixed speed with no ramp, unlike the player chase outside the loop.
                    chaseSpeed = chaseSpeedMax;
                    

                    X -= chaseSpeed * (float)Math.Cos(angleInRadians);
                    Y -= chaseSpeed * (float)Math.Sin(angleInRadians);

                    // closestItem is non-null here because moving only happens after a scan has
                    // found a target.
                    if (X >= closestItem.X) // MOVE LEFT
                    {
                        if (Global.StuckInLoop)
                            ChangeAnimTo("lossLoopWalkLeft");
                        else
                            ChangeAnimTo("walkLeft");

                        _spriteMap.FlippedX = false;
                    }
                    else // MOVE RIGHT
                    {
                        if (Global.StuckInLoop)
                            ChangeAnimTo("lossLoopWalkRight");
                        else
                            ChangeAnimTo("walkRight");

                        _spriteMap.FlippedX = true;
                    }
                }
                else
                {
                    if (_isCloseEnoughToPlayer)
                    {
                        if (X >= closestItem.X)
                        {
                            if (Global.StuckInLoop)
                                ChangeAnimTo("lossLoopStandLeft");
                            else
                                ChangeAnimTo("standLeft");

                            _spriteMap.FlippedX = false;
                        }
                        else
                        {
                            if (Global.StuckInLoop)
                                ChangeAnimTo("lossLoopStandRight");
                            else
                                ChangeAnimTo("standRight");

                            _spriteMap.FlippedX = true;
                        }
                    }
                 }
            }

            // Same reset as in SeekPlayerMovement; the two methods share scanAgain and
            // closestItem, so switching modes keeps whichever countdown is running.
            if (!(scanAgain > 0))
            {
                isSeekingTarget = true;
                closestItem = null;
                closestDistanceItem = 1670;
                scanAgain = ScanTimerMax;
            }

            if (scanAgain > 0)
                scanAgain--;
        }

        private void ScanClosestGiraffe()
        {
            // Uses the same radius rule as ScanAllTargets, so giraffes beyond the current
            // closestDistanceItem are ignored.
            List<WildGiraffe> wildGiraffes = GetEntities<WildGiraffe>();
            foreach (WildGiraffe item in wildGiraffes)
            {
                float dist = Util.Distance(this, item);
                if (dist <= closestDistanceItem)
                {
                    closestDistanceItem = dist;
                    closestItem = item;
                }
            }

            if (closestItem != null)
            {
                isSeekingTarget = false;
                GetDirection();
            }
        }

        public void GetDirection()
        {
            // Both points are truncated to whole units before the angle is taken. Example: target
            // (0, 0) and boss (0, 10) give Atan2(10, 0) = π/2, so the chase lowers Y toward the
            // target.
            Point sPoint = new Point((int)closestItem.X, (int)closestItem.Y);

            Point dPoint = new Point((int)this.X, (int)this.Y);

            angleInRadians = Math.Atan2(dPoint.Y - sPoint.Y, dPoint.X - sPoint.X);

            float angle = MathHelper.ToDegrees((float)angleInRadians);

            // Adding 360° leaves the cosine and sine unchanged; it only moves the angle into the 0
            // to 360 range, e.g. -90° becomes 270°.
            if (angle < 0) // Convert the angle to positive for our calucations
            {
                angle += 360;
                angleInRadians = MathHelper.ToRadians(angle);
            }
        }

        public bool AmICloseEnoughToPlayer()
        {
            // Also writes _isCloseEnoughToPlayer, which the caller's else branch reads. The target
            // may be a giraffe, not only a player, and closestItem must be non-null when this is
            // called.
            float dist = Util.Distance(this, closestItem);
            if (dist <= 20)
            {
                _isCloseEnoughToPlayer = true;
                return true;
            }
            else
            {
                _isCloseEnoughToPlayer = false;
            }

            return false;
        }

        /// <summary>
        /// Same as GetDirection, but the angle points from the source toward the destination, so a
        /// caller would add the cosine and sine rather than subtract them.
        /// </summary>
        public void GetRealDirection(int destX, int destY, int sourceX, int sourceY)
        {
            Point sPoint = new Point(sourceX, sourceY);

            Point dPoint = new Point(destX, destY);

            angleInRadians = Math.Atan2(dPoint.Y - sPoint.Y, dPoint.X - sPoint.X);
            float angle = MathHelper.ToDegrees((float)angleInRadians);

            if (angle < 0) // Convert the angle to positive for our calucations
            {
                angle += 360;
                angleInRadians = MathHelper.ToRadians(angle);
            }
        }

        private void GetVelocity(double originalAngle)
        {
            // Splits the given angle into X and Y parts at _grappleDragSpeed (9); for example, an
            // angle of 0 gives (9, 0).
            _X = _grappleDragSpeed * (float)Math.Cos(originalAngle);
            _Y = _grappleDragSpeed * (float)Math.Sin(originalAngle);

            velocity = new Vector2(_X, _Y);
        }

        public double GetAngle(float angle)
        {
            return MathHelper.ToRadians(angle);
        }

        // Helper method to shorted out playing a spritemap animation if not already playing it.
        public void ChangeAnimTo(String desiredAnimation)
        {
            if (_spriteMap.CurrentAnim != desiredAnimation)
                _spriteMap.Play(desiredAnimation);
        }

        public void StopWalkingAnimations()
        {
            // Both movement flags must be false. A walk animation is swapped for its stand
            // animation, and the case strings must match the names registered in AddNewSprites
            // exactly, including the capital "L" in "LossLoopWalkDown".
            if (!_hMove && !_vMove)
            {
                // Player is no longer pressing a a movement input direction play an idle animation
                switch (_spriteMap.CurrentAnim)
                {
                    case "walkLeft":
                        _spriteMap.Play("standLeft");
                        break;
                    case "walkRight":
                        _spriteMap.Play("standRight");
                        break;
                    case "walkUp":
                        _spriteMap.Play("standUp");
                        break;
                    case "walkDown":
                        _spriteMap.Play("standDown");
                        break;
                    case "lossLoopWalkLeft":
                        _spriteMap.Play("lossLoopStandLeft");
                        break;
                    case "lossLoopWalkRight":
                        _spriteMap.Play("lossLoopStandRight");
                        break;
                    case "lossLoopWalkUp":
                        _spriteMap.Play("lossLoopStandUp");
                        break;
                    case "LossLoopWalkDown":
                        _spriteMap.Play("LossLoopStandDown");
                        break;
                    default:
                        break;
                }
            }
        }

        public void LoadCorrectSpritemap()
        {
            // Clears the rebuild flag first, then builds a fresh sheet, registers its animations,
            // starts "standDown" and sets it as this entity's Graphic.
            isSpritemapChanged = false;
            if (_spriteMap != null)
                _spriteMap.Clear();
            _spriteMap = null;

            // The sheet is cut into 200 by 200 frames; the numbers in AddNewSprites index those
            // frames.
            _spriteMap = new Spritemap<string>("assets/gfx/player/boss.png", 200, 200);
            AddNewSprites();
            _spriteMap.Update();
            _spriteMap.CenterOrigin();

            _spriteMap.Play("standDown");
            Graphic = _spriteMap;
        }

        public void AddNewSprites()
        {
            // The two speed values are equal, so walkUp and walkDown run at the same rate as every
            // other animation apart from "death".
            float speed = 5f;
            float speedTwo = 5f;

            _spriteMap.Add("standRight", new int[] { 2 }, speed, speed);
            _spriteMap.Add("standLeft", new int[] { 2 }, speed, speed);
            _spriteMap.Add("standUp", new int[] { 2 }, speed, speed);
            _spriteMap.Add("standDown", new int[] { 2 }, speed, speed);

            _spriteMap.Add("walkRight", new int[] { 2, 3 }, speed, speed);
            _spriteMap.Add("walkLeft", new int[] { 2, 3 }, speed, speed);
            _spriteMap.Add("walkUp", new int[] { 2, 3 }, speedTwo, speedTwo);
            _spriteMap.Add("walkDown", new int[] { 2, 3 }, speedTwo, speedTwo);

            // Loss Loops
            _spriteMap.Add("lossLoopStandRight", new int[] { 0 }, speed, speed);
            _spriteMap.Add("lossLoopStandLeft", new int[] { 0 }, speed, speed);
            _spriteMap.Add("lossLoopStandUp", new int[] { 0 }, speed, speed);
            _spriteMap.Add("LossLoopStandDown", new int[] { 0 }, speed, speed);

            _spriteMap.Add("lossLoopWalkRight", new int[] { 0, 1 }, speed, speed);
            _spriteMap.Add("lossLoopWalkLeft", new int[] { 0, 1 }, speed, speed);
            _spriteMap.Add("lossLoopWalkUp", new int[] { 0, 1 }, speed, speed);
            _spriteMap.Add("LossLoopWalkDown", new int[] { 0, 1 }, speed, speed);

            _spriteMap.Add("shootLoop0", new int[] { 4, 5 }, speed, speed);
            _spriteMap.Add("shootLoop1", new int[] { 6, 7 }, speed, speed);
            _spriteMap.Add("shootLoop2", new int[] { 8, 9 }, speed, speed);
            _spriteMap.Add("shootLoop3", new int[] { 10, 11 }, speed, speed);
            _spriteMap.Add("shootLoop4", new int[] { 12, 13 }, speed, speed);

            // The six frames here are what the last-frame check in Update depends on; changing
            // their count means changing that index too.
            _spriteMap.Add("death", new int[] { 14, 15, 16, 17, 18, 19 }, 17f, 17f);
        }

        public override void Render()
        {
            base.Render();
        }

        public void Destroy()
        {
            RemoveSelf();
        }
    }
}
