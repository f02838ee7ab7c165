/*
 * A wandering giraffe enemy that walks in timed bursts, homes on a Player within 50 units, spreads
 * out from other giraffes it overlaps, and tumbles away in a bouncing arc when killed. Update has
 * two branches. While the giraffe is alive, it runs a walk/stand cycle driven by walkTimer and
 * standTimer, with directions chosen by ScanAllTargets, then wraps around the screen edges and
 * checks for the boss. Once Destroy has set isDead, it plays the death arc and finally replaces
 * itself with a DeadGiraffe. Global.wildGiraffeSpeed is shared state that each giraffe overwrites
 * before computing its velocity.
 */
using System;
using System.Collections.Generic;
using GiraffeRoller.Utility;
using Otter;

namespace GiraffeRoller.entities.enemies
{
    internal class WildGiraffe : Entity
    {
        /// <summary>
        /// The ordinal values are the move codes returned by ScanAllTargets: nothing is 0 and has
        /// no case of its own, the eight compass moves are 1 to 8, and yawn is 9.
        /// </summary>
        private enum Move
        {
            nothing,
            up,
            upRight,
            right,
            downRight,
            down,
            downLeft,
            left,
            upLeft,
            yawn,
        };

        private Spritemap<string> _spriteMap;
        private BasicMovement movement;
        /// <summary>
        /// isTimeToMove starts a new walk cycle; walkTimer and standTimer count the walk and stand
        /// phases in updates, and rand holds the move code for the current walk.
        /// </summary>
        private bool isTimeToMove;
        private bool stand;
        private int rand;
        private int walkTimer;
        private int standTimer;
        private bool _amIMovingLeft;
        private bool _amIMovingRight;
        private Button button;
        private float _forcedSpeed;
        /// <summary>
        /// Player search radius; finding a Player shrinks it to that distance until the stand phase
        /// ends and resets it to 50.
        /// </summary>
        private float closestDistanceItem = 50f;
        private Entity closestItem;
        private double angleInRadians = Rand.Angle;
        /// <summary>
        /// Written by GetAngle as the opposite heading.
        /// </summary>
        private double reverseAngleInRadians;
        /// <summary>
        /// The player-seeking heading in degrees, from 0 to 360; only GetClosestDirection updates
        /// it, and the default move case uses it to choose the facing.
        /// </summary>
        private float angleInDegrees;
        /// <summary>
        /// True until the first update without an overlap with another giraffe; while it is true,
        /// the giraffe only drifts away from the overlap.
        /// </summary>
        private bool first = true;
        private Vector2 velocity;
        private float _X;
        private float _Y;
        /// <summary>
        /// Lets the yawn sound play once per walk cycle; it starts false and is set at the end of
        /// each stand.
        /// </summary>
        private bool one;
        private bool isInHall = false;

        // Bouncing
        private double speed;
        /// <summary>
        /// Vertical speed of the death arc; it drops by 0.1 each update and is reset to smaller
        /// values at each bounce.
        /// </summary>
        private float decayingnumber;
        /// <summary>
        /// Launch angle of the arc; the range 0.5 to 2.6 rad keeps sin positive, so the giraffe
        /// rises first.
        /// </summary>
        private double radianAngle = 6.5;
        /// <summary>
        /// Bounce stage flags: while tumbling, exactly one of them is true, advancing from first to
        /// fourth.
        /// </summary>
        private bool firstbounce;
        private bool secondbounce;
        private bool thirdbounce;
        private bool fourthbounce;
        private bool activateremove;
        private float triggerremove;
        public bool donebouncing;
        /// <summary>
        /// Ground line for the death arc: a landing is detected when Y passes BounceY plus _yo. It
        /// is set to the spawn Y.
        /// </summary>
        public float BounceY;
        private float _yo;
        private bool isLeft;
        /// <summary>
        /// Lowered by projectiles, which call Destroy when it reaches zero.
        /// </summary>
        public int Health = 3;
        private float _scale;
        /// <summary>
        /// Set once by Destroy; it switches Update to the death arc.
        /// </summary>
        private bool isDead;

        public WildGiraffe(int x, int y)
        {
            X = x;
            Y = y;
            BounceY = y;

            // A random scale between 0.3 and 0.5 for the 100x100 frames, also passed on to the
            // DeadGiraffe.
            _scale = Rand.Float(0.3f, 0.5f);
            _spriteMap = new Spritemap<string>("assets/gfx/player/player-sheet.png", 100, 100);
            _spriteMap.Add("walkLeft", new[] { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9 }, 3, 3);
            _spriteMap.Add("walkRight", new[] { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9 }, 3, 3);
            _spriteMap.Add("dying", new[] { 10, 11, 12, 13 }, 10, 10);
            _spriteMap.Scale = _scale;
            _spriteMap.CenterOrigin();
            _spriteMap.Play("walkRight");
            Graphic = _spriteMap;

            SetHitbox(16, 16, Global.Type.WILDGIRAFFE);
            Collider.X = -8;
            Collider.Y = -8;

            // Movement is driven through Axis.ForceState rather than input; SpeedScale is set to
            // 400 once the giraffe starts wandering.
            movement = new BasicMovement(2000, 2000, 2000);
            movement.Axis = new Axis();
            AddComponents(movement, movement.Axis);

            isTimeToMove = true;
            speed = Rand.Float(2, 6);
            decayingnumber = 6;
            radianAngle = Rand.Float(0.5f, 2.6f);
            firstbounce = true;
        }
        
        public override void Update()
        {
            base.Update();

            if (isDead)
            {
                // Dropping the tag on each update keeps projectiles and other giraffes from
                // matching this giraffe while it dies.
                Collider.RemoveTag(Global.Type.WILDGIRAFFE);
                // At the left edge the giraffe is pushed back 5 and its arc turns 90 degrees; at
                // the right edge the arc turns -90 degrees.
                if (X < 0)
                {
                    X += 5;
                    var angleInDegree = MathHelper.ToDegrees((float) radianAngle);
                    radianAngle = MathHelper.ToRadians(angleInDegree+90);
                }
                else if(X >= Global.MW)
                {
                    X -= 5;
                    var angleInDegree = MathHelper.ToDegrees((float) radianAngle);
                    radianAngle = MathHelper.ToRadians(angleInDegree-90);
                } 
                else
                {
                    donebouncing = false;
                    var c = Collider.Collide(X,Y,Global.Type.SOLID);
                    
                    if (c != null)
                    {
                        X += 0;
                    }

                    // isLeft picks the sign of the horizontal step; speed stays fixed for the
                    // whole arc.
                    if(isLeft) X += (float) speed * (float) Math.Cos(radianAngle);
                    else X -= (float) speed * (float) Math.Cos(radianAngle);
                    // Y falls by decayingnumber times sin on each update while decayingnumber
                    // drops by 0.1, so the giraffe rises, slows and comes down. Example: with sin
                    // near 1 and decayingnumber 6, it rises about 183 units over 60 updates before
                    // falling.
                    Y -= (decayingnumber) * (float) Math.Sin(radianAngle);;
                    // Spins the sprite 16 degrees per update while the giraffe is airborne.
                    _spriteMap.Angle += 16f;
                    decayingnumber -= 0.1f;
                    
                    // Each landing restarts the upward speed at 4, then 2, then 1, so the bounces
                    // shrink; the fourth landing triggers removal.
                    if (Y > BounceY+_yo && firstbounce)
                    {
                        firstbounce = false;
                        secondbounce = true;
                        decayingnumber = 4f;
                        SoundManager.PlayRequestedSound(Shared.RandomFootstep(), 1f);
                    }
                    else if (Y > BounceY+_yo && secondbounce)
                    {
                        decayingnumber = 2f;
                        secondbounce = false;
                        thirdbounce = true;
                        SoundManager.PlayRequestedSound(Shared.RandomFootstep(), 1f);
                    }
                    else if (Y > BounceY+_yo && thirdbounce)
                    {
                        decayingnumber = 1f;
                        thirdbounce = false;
                        fourthbounce = true;
                        SoundManager.PlayRequestedSound(Shared.RandomFootstep(), 1f);
                    }
                    else if (Y > BounceY+_yo && fourthbounce)
                    {
                        fourthbounce = false;
                        activateremove = true;
                        triggerremove = 30f;
                        SoundManager.PlayRequestedSound(Shared.RandomFootstep(), 1f);
                    }
                    // In the same update as the fourth landing: restore the tag, reset the arc
                    // state, leave a DeadGiraffe with this sprite's color and scale, and remove
                    // this entity.
                    if (activateremove)
                    {
                        Collider.AddTag(Global.Type.WILDGIRAFFE);
                        donebouncing = true;
                        _spriteMap.Angle = 0;
                        triggerremove -= 0.5f;
                        speed = Rand.Float(2,6);
                        decayingnumber = 6;
                        radianAngle = Rand.Float(0.5f, 2.6f);
                        firstbounce = true;
                        secondbounce = false;
                        thirdbounce = false;
                        fourthbounce = false;
                        activateremove = false;
                        donebouncing = false;
                        _yo = 0f;
                            
                        var c1 = Collider.Collide(X,Y,Global.Type.SOLID);
                    
                        if (c1 != null || X < 0 || X >= Global.MW || Y < 0 || Y >= Global.MH)
                        {
                            X += 0;
                        }
                        
                        Scene.Add<DeadGiraffe>(new DeadGiraffe(X, Y, _spriteMap.Color, _scale));

                        RemoveSelf();
                    }
                }
            }
            else
            {
                
                // A freshly spawned giraffe that overlaps another one drops WILDGIRAFFE from its
                // solid collisions and drifts slowly on a random heading until it is clear.
                if ( AmICollidingWithMyFriends(Collider) && first )
                {
                    movement.RemoveCollision((int)Global.Type.WILDGIRAFFE);
                    if(!movement.CollisionsSolid.Contains((int)Global.Type.RUNNINGWILDGIRAFFE)) movement.AddCollision((int)Global.Type.RUNNINGWILDGIRAFFE);
                    // Timer % 34 picks a fresh random heading every 34 updates; GetAngle takes
                    // degrees.
                    if (Timer % 34 == 0) angleInRadians = GetAngle(Rand.Float(0, 359));
                    // Writes the shared Global.wildGiraffeSpeed, which GetVelocity reads next.
                    Global.wildGiraffeSpeed = 0.1f;
                    GetVelocity(angleInRadians);
                    movement.Axis.ForceState(velocity);
                }
                else
                {
                    // Once clear, giraffes block each other again, and first stays false for good.
                    movement.SpeedScale = 400;
                    movement.RemoveCollision((int)Global.Type.RUNNINGWILDGIRAFFE);
                    if(!movement.CollisionsSolid.Contains((int)Global.Type.WILDGIRAFFE)) movement.AddCollision((int)Global.Type.WILDGIRAFFE);
                    first = false;
                    // Start of a walk cycle: 100 to 150 updates at a forced speed of 0.005 to
                    // 0.03, with the direction taken from ScanAllTargets.
                    if (isTimeToMove)
                    {
                        isTimeToMove = false;
                        walkTimer = Rand.Int(100, 150);
                        _forcedSpeed = Rand.Float(0.005f, 0.03f);
                        rand = ScanAllTargets();
                    }

                    if (walkTimer > 0)
                    {
                        walkTimer--;

                        if (isInHall) movement.Freeze = true;
                        else movement.Freeze = false;
                        
                        // An overlap during a walk is resolved the same way as at spawn, but at
                        // speed 0.2, overriding the chosen move.
                        if (AmICollidingWithMyFriends(Collider))
                        {
                            movement.RemoveCollision((int)Global.Type.WILDGIRAFFE);
                            if (!movement.CollisionsSolid.Contains((int)Global.Type.RUNNINGWILDGIRAFFE)) movement.AddCollision((int)Global.Type.RUNNINGWILDGIRAFFE);
                            if (Timer % 34 == 0) angleInRadians = GetAngle(Rand.Float(0, 359));
                            Global.wildGiraffeSpeed = 0.2f;
                            GetVelocity(angleInRadians);
                            movement.Axis.ForceState(velocity);
                        }
                        else
                        {
                            // Each compass case forces a fixed axis state; up, upRight, right and
                            // downRight face right, and the other four face left.
                            switch (rand)
                            {
                                case (int) Move.up:
                                    movement.Axis.ForceState(0, -_forcedSpeed);
                                    _amIMovingRight = true;
                                    _amIMovingLeft = false;
                                    break;
                                case (int) Move.upRight:
                                    movement.Axis.ForceState(_forcedSpeed, -_forcedSpeed);
                                    _amIMovingRight = true;
                                    _amIMovingLeft = false;
                                    break;
                                case (int) Move.right:
                                    movement.Axis.ForceState(_forcedSpeed, 0);
                                    _amIMovingRight = true;
                                    _amIMovingLeft = false;
                                    break;
                                case (int) Move.downRight:
                                    movement.Axis.ForceState(_forcedSpeed, _forcedSpeed);
                                    _amIMovingRight = true;
                                    _amIMovingLeft = false;
                                    break;
                                case (int) Move.down:
                                    movement.Axis.ForceState(0, _forcedSpeed);
                                    _amIMovingRight = false;
                                    _amIMovingLeft = true;
                                    break;
                                case (int) Move.downLeft:
                                    movement.Axis.ForceState(-_forcedSpeed, _forcedSpeed);
                                    _amIMovingRight = false;
                                    _amIMovingLeft = true;
                                    break;
                                case (int) Move.left:
                                    movement.Axis.ForceState(-_forcedSpeed, 0);
                                    _amIMovingRight = false;
                                    _amIMovingLeft = true;
                                    break;
                                case (int) Move.upLeft:
                                    movement.Axis.ForceState(-_forcedSpeed, -_forcedSpeed);
                                    _amIMovingRight = false;
                                    _amIMovingLeft = true;
                                    break;
                                // yawn forces no movement and plays a quiet footstep at most once
                                // per cycle.
                                case (int) Move.yawn:
                                    if (one)
                                    {
                                        one = false;
                                        SoundManager.PlayRequestedSound(Shared.RandomFootstep(), 0.2f);
                                    }

                                    break;
                                // Reached for Move.nothing, meaning a Player was found, and for
                                // any unlisted code: walk along angleInRadians at 0.1 and face by
                                // angleInDegrees. Example: giraffe at (0,0) and Player at (10,-10)
                                // give -45 degrees, normalised to 315, so the giraffe faces right.
                                default:
                                    Global.wildGiraffeSpeed = 0.1f;
                                    GetVelocity(angleInRadians);
                                    movement.Axis.ForceState(velocity);

                                    
                                    if (angleInDegrees > 0 && angleInDegrees <= 90 || angleInDegrees > 270 && angleInDegrees <= 360)
                                    {
                                        _amIMovingRight = true;
                                        _amIMovingLeft = false;
                                    }
                                    else
                                    {
                                        _amIMovingRight = false;
                                        _amIMovingLeft = true;
                                    }

                                    break;
                            }
                        }
                        
                    }
                    
                    // When the walk ends, the giraffe stops. standTimer is set only if a Player
                    // was found; otherwise it is still 0, so the stand ends in this same update
                    // and a new walk starts on the next one.
                    if (!stand && walkTimer <= 0)
                    {
                        stand = true;
                        movement.Axis.ReleaseState();
                        movement.Freeze = true;
                        _spriteMap.FlippedX = true;

                        if (closestItem != null) standTimer = Rand.Int(6, 60);
                    }

                    // While standing, the giraffe keeps the walking animation facing its last
                    // direction.
                    if (stand && standTimer > 0)
                    {
                        if (_amIMovingRight)
                        {
                            Shared.ChangeAnimTo("walkRight", _spriteMap);
                            _spriteMap.FlippedX = false;
                        }
                        else
                        {
                            Shared.ChangeAnimTo("walkLeft", _spriteMap);
                            _spriteMap.FlippedX = true;
                        }

                        standTimer--;
                    }

                    // Clears the target and radius so the next cycle searches afresh.
                    if (stand && standTimer <= 0)
                    {
                        stand = false;
                        closestItem = null;
                        closestDistanceItem = 50;
                        one = true;
                        isTimeToMove = true;
                    }

                    if (_amIMovingLeft && !stand)
                    {
                        Shared.ChangeAnimTo("walkLeft", _spriteMap);
                        _spriteMap.FlippedX = true;
                    }
                    if (_amIMovingRight && !stand)
                    {
                        Shared.ChangeAnimTo("walkRight", _spriteMap);
                        _spriteMap.FlippedX = false;
                    }

                    // Screen wrap: moving more than 24 units past one side brings the giraffe back
                    // on the other, e.g. X = -25 becomes 1431 and X = 1432 becomes -24.
                    int treshold = 24;

                    if (X < -treshold) X = 1431;
                    else if (X > 1431) X = -treshold;

                    if (Y < -treshold) Y = 951;
                    else if (Y > 951) Y = -treshold;
                }
                
                // Boss contact counts the giraffe as collected and costs 1 score; Destroy then
                // sets isDead, so this runs at most once per giraffe.
                var c = Collider.Collide(X,Y,Global.Type.BOSS);
            
                if (c != null)
                {
                    Global.NumberOfGiraffesCollected++;
                    Global.Score--;
                    SoundManager.PlayRequestedSound(PlayRandomBossCollectedSound(), 0.8f);
                    SoundManager.PlayRequestedSound("_suckUp", 0.3f);
                    SoundManager.PlayRequestedSound("_giraffeDeathFast", 0.1f);
                    Destroy();
                }
            }

        }
        
        /// <summary>
        /// Returns one of two sound names; any value other than 1 gives the second.
        /// </summary>
        private string PlayRandomBossCollectedSound()
        {
            int rand = Rand.Int(1, 2);
            switch (rand)
            {
                case 1: return "_scoot";
                default: return "_softDoorClose";
            }
        }

        /// <summary>
        /// Values 1 to 10 map to named death sounds; anything else maps to the last name.
        /// </summary>
        private string RandomDeathSound()
        {
            switch (Rand.Int(1, 11))
            {
                case 1: return "_death1";
                case 2: return "_death2";
                case 3: return "_death3";
                case 4: return "_death4";
                case 5: return "_death5";
                case 6: return "_death6";
                case 7: return "_death7";
                case 8: return "_death8";
                case 9: return "_death9";
                case 10: return "_deathLoud";
                default: return "_eh";
            }
        }
        
        /// <summary>
        /// Used both at spawn and during walks to detect an overlap with another giraffe at the
        /// current position.
        /// </summary>
        public bool AmICollidingWithMyFriends(Collider c)
        {
            var c2 = c.Collide(X, Y, Global.Type.WILDGIRAFFE);

            if (c2 != null)
            {
                return true;
            }
            else return false;
        }

        /// <summary>
        /// Scales the unit vector of the angle by the shared wildGiraffeSpeed; e.g. 0.1 at angle 0
        /// gives (0.1, 0).
        /// </summary>
        private void GetVelocity(double originalAngle)
        {
            _X = Global.wildGiraffeSpeed * (float)Math.Cos(originalAngle);
            _Y = Global.wildGiraffeSpeed * (float)Math.Sin(originalAngle);

            velocity = new Vector2(_X, _Y);
        }
        
        /// <summary>
        /// Returns Move.nothing and aims at the Player if one is within range; otherwise it returns
        /// a random move code with a random heading.
        /// </summary>
        public int ScanAllTargets()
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

            if (closestItem != null)
                return GetClosestDirection();
            else
                return GetRandomNumber();

        }

        public int GetClosestDirection()
        {
            if (closestItem != null)
            {
                var destPoint = new Point((int) closestItem.X, (int) closestItem.Y);
                var sourcePoint = new Point((int) X, (int) Y);

                // Measures the angle from the giraffe to the player, destination minus source, so
                // moving along the velocity from GetVelocity heads toward the player.
                angleInRadians = Math.Atan2(destPoint.Y - sourcePoint.Y, destPoint.X - sourcePoint.X);

                angleInDegrees = MathHelper.ToDegrees((float) angleInRadians);
                if (angleInDegrees < 0)
                {
                    angleInDegrees += 360;
                    angleInRadians = MathHelper.ToRadians(angleInDegrees);
                }

                return (int) Move.nothing;
            }

            return GetRandomNumber();
        }

        /// <summary>
        /// The same angle calculation for arbitrary points; it sets angleInRadians only, not
        /// angleInDegrees.
        /// </summary>
        public void GetDirection(int destX, int destY, int sourceX, int sourceY)
        {
            var sourcePoint = new Point(sourceX, sourceY);
            var destPoint = new Point(destX, destY);

            angleInRadians = Math.Atan2(destPoint.Y - sourcePoint.Y, destPoint.X - sourcePoint.X);

            var angleInDegree = MathHelper.ToDegrees((float) angleInRadians);
                            
            if (angleInDegree < 0)
            {
                angleInDegree += 360;
                angleInRadians = MathHelper.ToRadians(angleInDegree);
            }
        }

        /// <summary>
        /// Also sets a random heading; the returned code selects a move in Update.
        /// </summary>
        public int GetRandomNumber()
        {
            angleInRadians = MathHelper.ToRadians(Rand.Angle);
            return Rand.Int(1, 10);

        }

        /// <summary>
        /// Takes degrees and returns radians; it also stores the opposite heading.
        /// </summary>
        public double GetAngle(float angle)
        {
            var radians = MathHelper.ToRadians(angle);
            reverseAngleInRadians = MathHelper.ToRadians(angle + 180);

            return radians;
        }

        /// <summary>
        /// Does not remove the entity: it marks the giraffe dead and starts the dying animation,
        /// and repeated calls do nothing.
        /// </summary>
        public void Destroy()
        {
            if (!isDead)
            {
                isDead = true;
                Shared.ChangeAnimTo("dying", _spriteMap );
            }
            else return;
        }

        /// <summary>
        /// An empty override, so base.Render is not called.
        /// </summary>
        public override void Render()
        {            
        }

    }
}
