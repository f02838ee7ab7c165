/*
 * Runs the player entity. The constructor builds a sprite sheet and two BasicMovement components:
 * one for walking and one for charged rolling, which stays frozen until a charge starts. Each
 * frame, Update reads the P1 controller, picks animations, wraps the position at the map edges and
 * reacts to global flags. While Global.StuckInLoop is set, a Fire press freezes walking and
 * unfreezes chargedMovement; holding Fire lowers its SpeedScale and steps through charge
 * animations, and releasing forces its axis toward the last facing. StopChargingMovement swaps the
 * two back. UpdateFirst keeps the camera on the player within Global.MW and Global.MH, and Added
 * raises Global.IsPlayerOneAxisReset so the first Update binds the walking axis from saved
 * controls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Otter;
using GiraffeRoller;
using GiraffeRoller.Utility;
using GiraffeRoller.entities.Controllers;
using GiraffeRoller.scenes;
using GiraffeRoller.scenes.Levels;

namespace GiraffeRoller.entities
{
    class Player : Entity
    {
        /// <summary>
        /// Holds every animation registered by AddNewSprites, cut from 100 by 100 cells of the
        /// player sheet.
        /// </summary>
        Spritemap<string> _spriteMap;
        BasicMovement movement;
        /// <summary>
        /// Its Axis gets no inputs bound here, so this movement only goes where Update forces the
        /// axis on a Fire release.
        /// </summary>
        BasicMovement chargedMovement;
        /// <summary>
        /// Axis value passed to ForceState on release; 1 is the end of the axis range, in the sign
        /// of the facing direction.
        /// </summary>
        float _forcedChargedSpeed;

        public static int IsJoystickAxisActive = 0;
        public static bool RefreshAxisButtons = false;
        /// <summary>
        /// Static, so every Player shares one value, and each new Player resets it to false in its
        /// constructor.
        /// </summary>
        public static bool Charging = false;

        /// <summary>
        /// Replaced rather than edited when controls are rebound, which is why movement.Axis has to
        /// be pointed at the new instance each time.
        /// </summary>
        Axis _axis;

        /// <summary>
        /// Shifts the camera's horizontal follow window in UpdateFirst; at 0 the player sits at the
        /// screen's horizontal centre.
        /// </summary>
        private float xoffset;

        /// <summary>
        /// Facing flags set together by PressKeysForAnimation so at most one is true; they choose
        /// the charge animation and launch direction and are all cleared on Fire release.
        /// </summary>
        private bool IsL;
        private bool IsR;
        private bool IsU;
        private bool IsD;

        /// <summary>
        /// Set when the wrap code finds LevelOne or Base in the scene stack; as fields they keep
        /// that value on later frames.
        /// </summary>
        private bool isInLevelOne;
        private bool isInBase;

        /// <summary>
        /// SpeedScale bounds for the charge: a charge starts at the max and each held frame lowers
        /// it while it is at least the min.
        /// </summary>
        private int chargedSpeedMax;
        private int chargedSpeedMin;
        /// <summary>
        /// Last throttled SpeedScale, read by the charge animation tiers; it stops changing once
        /// the scale reaches its floor.
        /// </summary>
        private int _checkSpeed;

        public Player(float x, float y) : base(x, y)
        {
            _spriteMap = new Spritemap<string>("assets/gfx/player/player-sheet.png", 100, 100);
            AddNewSprites();
            _spriteMap.CenterOrigin();
            _spriteMap.Play("standDown");
            Graphic = _spriteMap;

            // A 40 by 40 hitbox moved -20 on each axis so it stays centred on the sprite's centred
            // origin.
            SetHitbox(40, 40, Global.Type.PLAYER);
            Collider.X = -20;
            Collider.Y = -20;

            // walking: bound to the P1 movement controls by the IsPlayerOneAxisReset block in Update, raised in Added
            _axis = new Axis();
            movement = new BasicMovement(300, 300, 30);
            movement.Axis = _axis;
            movement.AddCollision((int)Global.Type.SOLID);

            // rolling: the charge throttles SpeedScale from chargedSpeedMax down toward chargedSpeedMin
            chargedSpeedMax = 50;
            chargedSpeedMin = 5;
            _forcedChargedSpeed = 1;
            chargedMovement = new BasicMovement(200, 200, 200);
            chargedMovement.Axis = new Axis();
            chargedMovement.AddCollision((int)Global.Type.SOLID);
            chargedMovement.SpeedScale = chargedSpeedMax;
            // Frozen so only the walking movement acts until the first charge starts.
            chargedMovement.Freeze = true;
            Charging = false; // a new player starts walking, not charging

            // Both axes are added as components alongside the movements, so they update every
            // frame with the entity.
            AddComponents(movement, _axis, chargedMovement, chargedMovement.Axis);
        }

        public override void Added()
        {
            base.Added();
            // Requests a rebind of the walking controls; the flag is consumed in the next Update.
            Global.IsPlayerOneAxisReset = true;
        }

        public override void UpdateFirst()
        {
            base.UpdateFirst();

            // The camera follows the player while the view fits inside the map, and is pinned to
            // the left or right edge otherwise; for example, with HalfWidth 400 and xoffset 0, X =
            // 1000 gives CameraX 600, and X = 300 gives CameraX 0.
            if (X > Scene.HalfWidth - xoffset && X < Global.MW - Scene.HalfWidth - xoffset)
                Scene.CameraX = X - Scene.HalfWidth + xoffset;
            else if (X <= Scene.HalfWidth - xoffset) //left side
                Scene.CameraX = 0;
            else if (X >= Global.MW - Scene.HalfWidth * 2)
                Scene.CameraX = Global.MW - Scene.HalfWidth * 2;

            // Same follow-and-clamp rule vertically against Global.MH; for example, with
            // HalfHeight 300, Y = 200 pins CameraY to 0.
            if (Y > Scene.HalfHeight && Y < Global.MH - Scene.HalfHeight)
                Scene.CameraY = Y - Scene.HalfHeight;
            else if (Y <= Scene.HalfHeight) //top side
                Scene.CameraY = 0;
            else if (Y >= Global.MH - Scene.HalfHeight * 2)
                Scene.CameraY = Global.MH - Scene.HalfHeight * 2;
        }

        public override void Update()
        {
            base.Update();
            var c = Global.PlayerSession.Controller;

            // Publishes position and current animation through Global for other code to read each
            // frame.
            Global.PlayerX = X;
            Global.PlayerY = Y;
            Global.PlayerCurrentAnim = _spriteMap.CurrentAnim;

            // Debug key: clears the stuck state, logs the mouse position and spawns a
            // TestPowerShot 30 pixels right of the cursor.
            if (c.Button("P1Testing").Pressed)
            {
                Global.StuckInLoop = false;
                Console.WriteLine("MouseX: {0} MouseY: {1}", Scene.MouseX, Scene.MouseY);
                Scene.Add(new TestPowerShot(Scene.MouseX + 30, Scene.MouseY)); //run here
 }

            // Holding the second debug key forces the stuck-in-loop state for as long as it is
            // down.
            if (c.Button("P1Testing2").Down)
            {
                Global.StuckInLoop = true;
            }
            
            //set the default movement speed --- testing
            if (!(Global.StuckInLoop))
            {
                // Rewritten every frame outside the loop, so any other change to the walking scale
                // lasts only until the next Update.
                movement.SpeedScale = 150;
            }

            //if your in stuck in the loop
            if (Global.StuckInLoop && c.Button("P1Fire").Pressed)
            {
                // The first press starts a charge: walking stops and freezes, chargedMovement
                // unfreezes at rest with its scale back at 50, and the charge sound plays. A press
                // while already charging stops the charge instead.
                if (!(Charging))
                {
                    movement.Speed.X = 0;
                    movement.Speed.Y = 0;

                    movement.Freeze = true;

                    chargedMovement.SpeedScale = chargedSpeedMax;

                    chargedMovement.Freeze = false;
                    chargedMovement.Speed.X = 0f;
                    chargedMovement.Speed.Y = 0f;

                    Charging = true;
                    SoundManager.PlayRequestedSound("_charge", 4.0f);
                }
                else StopChargingMovement(); //tap again to move right away :D
            }
            else if (Global.StuckInLoop && c.Button("P1Fire").Down && Charging)
            {
                // Each held frame lowers the scale by 1 while it is at least 5, so it bottoms out
                // at 4. The press frame itself is not counted: from 50, the first held frame gives
                // 49 and eleven held frames give 39.
                if (chargedMovement.SpeedScale >= chargedSpeedMin) //just making sure the animations can be seen
                {
                    chargedMovement.SpeedScale -= 1; //throttle
                    _checkSpeed = chargedMovement.SpeedScale; //checker to stop it from throttling to negative
                }


                // Six tiers by _checkSpeed: 49 and up, 40–48, 30–39, 20–29, 10–19, and below 10.
                // For example, 39 while facing right plays chargeR3. Because the floor is 4,
                // holding long enough always reaches tier 6.
                if (_checkSpeed >= 49 && IsR)
                {
                    ChangeAnimTo("chargeR1");
                }
                else if (_checkSpeed >= 40 && _checkSpeed < 49 && IsR)
                {
                    ChangeAnimTo("chargeR2");
                }
                else if (_checkSpeed >= 30 && _checkSpeed < 40 && IsR)
                {
                    ChangeAnimTo("chargeR3");
                }
                else if (_checkSpeed >= 20 && _checkSpeed < 30 && IsR)
                {
                    ChangeAnimTo("chargeR4");
                }
                else if (_checkSpeed >= 10 && _checkSpeed < 20 && IsR)
                {
                    ChangeAnimTo("chargeR5");
                }
                else if (_checkSpeed < 10 && IsR)
                {
                    ChangeAnimTo("chargeR6");
                }

                //next one
                if (_checkSpeed >= 49 && IsL)
                {
                    ChangeAnimTo("chargeL1");
                }
                else if (_checkSpeed >= 40 && _checkSpeed < 49 && IsL)
                {
                    ChangeAnimTo("chargeL2");
                }
                else if (_checkSpeed >= 30 && _checkSpeed < 40 && IsL)
                {
                    ChangeAnimTo("chargeL3");
                }
                else if (_checkSpeed >= 20 && _checkSpeed < 30 && IsL)
                {
                    ChangeAnimTo("chargeL4");
                }
                else if (_checkSpeed >= 10 && _checkSpeed < 20 && IsL)
                {
                    ChangeAnimTo("chargeL5");
                }
                else if (_checkSpeed < 10 && IsL)
                {
                    ChangeAnimTo("chargeL6");
                }

                //next one
                if (_checkSpeed >= 49 && IsU)
                {
                    ChangeAnimTo("chargeU1");
                }
                else if (_checkSpeed >= 40 && _checkSpeed < 49 && IsU)
                {
                    ChangeAnimTo("chargeU2");
                }
                else if (_checkSpeed >= 30 && _checkSpeed < 40 && IsU)
                {
                    ChangeAnimTo("chargeU3");
                }
                else if (_checkSpeed >= 20 && _checkSpeed < 30 && IsU)
                {
                    ChangeAnimTo("chargeU4");
                }
                else if (_checkSpeed >= 10 && _checkSpeed < 20 && IsU)
                {
                    ChangeAnimTo("chargeU5");
                }
                else if (_checkSpeed < 10 && IsU)
                {
                    ChangeAnimTo("chargeU6");
                }

                //next one
                if (_checkSpeed >= 49 && IsD)
                {
                    ChangeAnimTo("chargeD1");
                }
                else if (_checkSpeed >= 40 && _checkSpeed < 49 && IsD)
                {
                    ChangeAnimTo("chargeD2");
                }
                else if (_checkSpeed >= 30 && _checkSpeed < 40 && IsD)
                {
                    ChangeAnimTo("chargeD3");
                }
                else if (_checkSpeed >= 20 && _checkSpeed < 30 && IsD)
                {
                    ChangeAnimTo("chargeD4");
                }
                else if (_checkSpeed >= 10 && _checkSpeed < 20 && IsD)
                {
                    ChangeAnimTo("chargeD5");
                }
                else if (_checkSpeed < 10 && IsD)
                {
                    ChangeAnimTo("chargeD6");
                }
            }
            else if (Global.StuckInLoop && c.Button("P1Fire").Released && Charging)
            {
                // Release shows the spin animation for the axis faced and forces the charged axis
                // that way; with no facing flag set, nothing is forced. Charging stays true, so
                // the forced axis holds until another Fire press or Global.StopPlayerCharge runs
                // StopChargingMovement.
                if (IsL || IsR)
                {
                    ChangeAnimTo("chargeHorizontal");
                }
                else if (IsU || IsD)
                {
                    ChangeAnimTo("chargeVertical");
                }
                if (IsL) chargedMovement.Axis.ForceState(-_forcedChargedSpeed, 0);
                else if (IsR) chargedMovement.Axis.ForceState(_forcedChargedSpeed, 0);
                else if (IsU) chargedMovement.Axis.ForceState(0, -_forcedChargedSpeed);
                else if (IsD) chargedMovement.Axis.ForceState(0, _forcedChargedSpeed);
                
                // Cleared so the next charge needs a fresh direction press before it can pick an
                // animation or launch direction.
                IsL = false;
                IsR = false;
                IsU = false;
                IsD = false;

                SoundManager.PlayRequestedSound("_releaseCharge", 1.0f);
            }
            else if (Global.StuckInLoop)
            {
                // While stuck and outside a Fire phase, direction presses use the roll animations
                // and the rolling flip rules.
                PressKeysForAnimation(c, "rollLeft", "rollRight", "rollUp", "rollDown", true);
            }
            else
            {
                PressKeysForAnimation(c, "walkLeft", "walkRight", "walkUp", "walkDown");
            }

            // These must be computed before StopWalkingAnimations, which reads them to decide
            // whether to show a standing frame.
            if (c.Button("P1Left").Down || c.Button("P1Right").Down)
                _hMove = true;
            else
                _hMove = false;

            if (c.Button("P1Up").Down || c.Button("P1Down").Down)
                _vMove = true;
            else
                _vMove = false;
            

            StopWalkingAnimations();

            //handles wrap off screen
            int wrapOffSetDistance = 24;
            // Going more than 24 pixels past the left edge moves the player to X 1431, the right
            // wrap edge. When stuck, this happens only once LevelOne or Base has been found in the
            // scene stack.
            if (X < -wrapOffSetDistance)
            {
                if (Global.StuckInLoop)
                {
                    Stack<Scene> s = Global.GAME.Scenes;
                    foreach (var i in s)
                    {
                        if (i == Global.GAME.GetScene<LevelOne>())
                        {
                            isInLevelOne = true;
                        } 

                        if (i == Global.GAME.GetScene<Base>())
                        {
                            isInBase = true;
                        }

                        if (isInBase)
                        {
                            X = 1431;
                        }

                        if (isInLevelOne)
                        {
                            X = 1431;
                        }
                    }
                    
                } else X = 1431;
            }
            else if (X > 1431)
            {
                // Past X 1431 while stuck, a LevelOne found on the stack is replaced by a new Base
                // scene with the player at X 9 and the current Y, and the loop ends right after
                // the swap. In Base, the player instead wraps to the left edge; LevelOne is
                // checked first, so it wins if both flags are set.
                if (Global.StuckInLoop)
                {
                    Stack<Scene> s = Global.GAME.Scenes;
                    foreach (var i in s)
                    {
                        if (i == Global.GAME.GetScene<LevelOne>())
                        {
                            isInLevelOne = true;
                        }

                        if (i == Global.GAME.GetScene<Base>())
                        {
                            isInBase = true;
                        }

                        if (isInLevelOne)
                        {
                            Global.GAME.RemoveScene();
                            Global.GAME.AddScene(new Base(9, Y));
                            break;
                        }

                        if (isInBase)
                        {
                            X = -wrapOffSetDistance;
                        }
                    }
                }
                else X = -wrapOffSetDistance;
            }

            // Vertical wrap with the same 24-pixel margin: above -24 goes to Y 951, and below 951
            // goes to -24.
            if (Y < -wrapOffSetDistance) Y = 951;
            else if (Y > 951)
            {
                Y = -wrapOffSetDistance;
            }

            //Player settings menu
            if (Global.IsPlayerOneAxisReset)
            {
                // Cleared first, so each request rebinds the controls once.
                Global.IsPlayerOneAxisReset = false;

                // Each saved binding is classed by the first of "Joy", "Key" or "Mouse" it
                // contains, then turned into a code by TranslateInputKeysForInts. A string
                // containing none of them leaves that direction unbound.
                string up = Global.PlayerSession.Data.GetString("P1Up");
                string right = Global.PlayerSession.Data.GetString("P1Right");
                string down = Global.PlayerSession.Data.GetString("P1Down");
                string left = Global.PlayerSession.Data.GetString("P1Left");
                // The old axis component is removed before its replacement is built, so old
                // bindings don't stay attached to the entity.
                RemoveComponent(_axis);
                _axis = new Axis();
                movement.Axis = _axis;

                // Each Add call returns an Axis, which is assigned back to movement.Axis. The
                // joystick index comes from the P1JoystickNumber string, and int.Parse throws if
                // that string isn't an integer.
                if (right.Contains("Joy")) movement.Axis = _axis.AddButton(Controllers.Controllers.TranslateInputKeysForInts(right), Direction.Right, int.Parse(Global.PlayerSession.Data.GetString("P1JoystickNumber")));
                else if (right.Contains("Key")) movement.Axis = _axis.AddKey((Key)Controllers.Controllers.TranslateInputKeysForInts(right), Direction.Right);
                else if (right.Contains("Mouse")) movement.Axis = _axis.AddMouseButton((MouseButton)Controllers.Controllers.TranslateInputKeysForInts(right), Direction.Right);

                if (left.Contains("Joy")) movement.Axis = _axis.AddButton(Controllers.Controllers.TranslateInputKeysForInts(left), Direction.Left, int.Parse(Global.PlayerSession.Data.GetString("P1JoystickNumber")));
                else if (left.Contains("Key")) movement.Axis = _axis.AddKey((Key)Controllers.Controllers.TranslateInputKeysForInts(left), Direction.Left);
                else if (left.Contains("Mouse")) movement.Axis = _axis.AddMouseButton((MouseButton)Controllers.Controllers.TranslateInputKeysForInts(left), Direction.Left);

                if (down.Contains("Joy")) movement.Axis = _axis.AddButton(Controllers.Controllers.TranslateInputKeysForInts(down), Direction.Down, int.Parse(Global.PlayerSession.Data.GetString("P1JoystickNumber")));
                else if (down.Contains("Key")) movement.Axis = _axis.AddKey((Key)Controllers.Controllers.TranslateInputKeysForInts(down), Direction.Down);
                else if (down.Contains("Mouse")) movement.Axis = _axis.AddMouseButton((MouseButton)Controllers.Controllers.TranslateInputKeysForInts(down), Direction.Down);

                if (up.Contains("Joy")) movement.Axis = _axis.AddButton(Controllers.Controllers.TranslateInputKeysForInts(up), Direction.Up, int.Parse(Global.PlayerSession.Data.GetString("P1JoystickNumber")));
                else if (up.Contains("Key")) movement.Axis = _axis.AddKey((Key)Controllers.Controllers.TranslateInputKeysForInts(up), Direction.Up);
                else if (up.Contains("Mouse")) movement.Axis = _axis.AddMouseButton((MouseButton)Controllers.Controllers.TranslateInputKeysForInts(up), Direction.Up);

                // Added as a component so the new axis updates each frame, as the original one did
                // from the constructor.
                AddComponent(_axis);
            }

            //start charge check on collidable tile or spinning item
            Collider collider = Collider.Collide(X, Y, Global.Type.BOSS);
            // Touching any BOSS-typed collider at the current position switches the player into
            // the stuck loop and the rolling-left animation.
            if (collider != null)
            {
                Global.StuckInLoop = true;
                ChangeAnimTo("rollLeft");
            }


            //special mechanic for player to stop their charge
            if (Global.StopPlayerCharge)
            {
                // Clearing the flag here means each raised request stops the charge once.
                Global.StopPlayerCharge = false;
                StopChargingMovement();
            }

            // When health is zero or below, the current scene is replaced with the lose screen.
            if(!(Global.PlayerHealth > 0))
            {
                Global.GAME.RemoveScene();
                Global.GAME.AddScene(new LoseScreen());
            }


        }

        /// <summary>
        /// Reverses a charge start: walking resumes from rest, and chargedMovement is frozen,
        /// zeroed, set back to scale 50 and has its forced axis cleared by Reset, then a random
        /// brake sound plays. Nothing checks Charging first, so a call while walking still plays
        /// the sound.
        /// </summary>
        public void StopChargingMovement()
        {
            movement.Speed.X = 0;
            movement.Speed.Y = 0;

            movement.Freeze = false;

            chargedMovement.SpeedScale = chargedSpeedMax;

            chargedMovement.Freeze = true;
            chargedMovement.Speed.X = 0f;
            chargedMovement.Speed.Y = 0f;

            chargedMovement.Axis.Reset();
            Charging = false;
            SoundManager.PlayRequestedSound(RandomBrake(), 0.7f);
        }

        /// <summary>
        /// Picks a direction animation from the four names given. A press sets the facing flags,
        /// with left checked before right, up and down when several are pressed on one frame; a
        /// release switches to another direction that is still held.
        /// </summary>
        public void PressKeysForAnimation(Controller cn, string l, string r, string u, string d, bool isStuck = false)
        {
            //Walking animation from stopped
            if (cn.Button("P1Left").Pressed)
            {
                // Roll sounds play only while stuck, so the same key handling serves walking
                // silently.
                if (Global.StuckInLoop)
                    SoundManager.PlayRequestedSound(RandomRoll(),0.3f);
                Shared.ChangeAnimTo(l, _spriteMap);
                // Flip rules: left is unflipped when walking and flipped when rolling, right is
                // the reverse, up is always flipped, and down is flipped only when rolling.
                if (isStuck == true) _spriteMap.FlippedX = true;
                else _spriteMap.FlippedX = false;

                IsL = true;
                IsR = false;
                IsU = false;
                IsD = false;
            }
            else if (cn.Button("P1Right").Pressed)
            {
                if (Global.StuckInLoop)
                    SoundManager.PlayRequestedSound(RandomRoll(),0.3f);
                Shared.ChangeAnimTo(r, _spriteMap);
                if (isStuck == true) _spriteMap.FlippedX = false;
                else _spriteMap.FlippedX = true;

                IsL = false;
                IsR = true;
                IsU = false;
                IsD = false;
            }
            else if (cn.Button("P1Up").Pressed)
            {
                if (Global.StuckInLoop)
                    SoundManager.PlayRequestedSound(RandomRoll(),0.3f);
                Shared.ChangeAnimTo(u, _spriteMap);
                _spriteMap.FlippedX = true;


                IsL = false;
                IsR = false;
                IsU = true;
                IsD = false;
            }
            else if (cn.Button("P1Down").Pressed)
            {
                if (Global.StuckInLoop)
                    SoundManager.PlayRequestedSound(RandomRoll(),0.3f);
                Shared.ChangeAnimTo(d, _spriteMap);
                if (isStuck == true) _spriteMap.FlippedX = true;
                else _spriteMap.FlippedX = false;

                IsL = false;
                IsR = false;
                IsU = false;
                IsD = true;
            }

            //Goes back to the other direction animation when the other key is released
            if (cn.Button("P1Left").Released)
            {
                // On a release, the animation moves to a still-held direction in the order
                // checked. Only the first released button found is handled, and the facing flags
                // are left unchanged.
                if (cn.Button("P1Up").Down)
                {
                    Shared.ChangeAnimTo(u, _spriteMap);
                    _spriteMap.FlippedX = true;
                }
                else if (cn.Button("P1Down").Down)
                {
                    Shared.ChangeAnimTo(d, _spriteMap);
                    if (isStuck == true) _spriteMap.FlippedX = true;
                    else _spriteMap.FlippedX = false;
                }
                else if (cn.Button("P1Right").Down)
                {
                    Shared.ChangeAnimTo(r, _spriteMap);
                    if (isStuck == true) _spriteMap.FlippedX = false;
                    else _spriteMap.FlippedX = true;
                }
            }
            else if (cn.Button("P1Right").Released)
            {
                if (cn.Button("P1Up").Down)
                {
                    Shared.ChangeAnimTo(u, _spriteMap);
                    _spriteMap.FlippedX = true;
                }
                else if (cn.Button("P1Down").Down)
                {
                    Shared.ChangeAnimTo(d, _spriteMap);
                    if (isStuck == true) _spriteMap.FlippedX = true;
                    else _spriteMap.FlippedX = false;
                }
                else if (cn.Button("P1Left").Down)
                {
                    Shared.ChangeAnimTo(l, _spriteMap);
                    if (isStuck == true) _spriteMap.FlippedX = true;
                    else _spriteMap.FlippedX = false;
                }
            }
            else if (cn.Button("P1Up").Released)
            {
                if (cn.Button("P1Right").Down)
                {
                    Shared.ChangeAnimTo(r, _spriteMap);
                    if (isStuck == true) _spriteMap.FlippedX = false;
                    else _spriteMap.FlippedX = true;
                }
                else if (cn.Button("P1Left").Down)
                {
                    Shared.ChangeAnimTo(l, _spriteMap);
                    if (isStuck == true) _spriteMap.FlippedX = true;
                    else _spriteMap.FlippedX = false;
                }
                else if (cn.Button("P1Down").Down)
                {
                    Shared.ChangeAnimTo(d, _spriteMap);
                    if (isStuck == true) _spriteMap.FlippedX = true;
                    else _spriteMap.FlippedX = false;
                }
            }
            else if (cn.Button("P1Down").Released)
            {
                if (cn.Button("P1Right").Down)
                {
                    Shared.ChangeAnimTo(r, _spriteMap);
                    if (isStuck == true) _spriteMap.FlippedX = false;
                    else _spriteMap.FlippedX = true;
                }
                else if (cn.Button("P1Left").Down)
                {
                    Shared.ChangeAnimTo(l, _spriteMap);
                    if (isStuck == true) _spriteMap.FlippedX = true;
                    else _spriteMap.FlippedX = false;
                }
                else if (cn.Button("P1Up").Down)
                {
                    Shared.ChangeAnimTo(u, _spriteMap);
                    _spriteMap.FlippedX = true;
                }
            }
        }

        /// <summary>
        /// Swaps a walk or roll animation for its standing frame once no direction key is held,
        /// keeping each direction's flip rule.
        /// </summary>
        public void StopWalkingAnimations()
        {
            //Go back to stop key pressed animation
            if (!_hMove && !_vMove)
            {
                // Only walk and roll animations are mapped, so charge and other animations keep
                // playing when keys are let go.
                switch (_spriteMap.CurrentAnim)
                {
                    case "walkLeft":
                        _spriteMap.Play("standLeft", true);
                        _spriteMap.FlippedX = false;
                        break;
                    case "walkRight":
                        _spriteMap.Play("standRight", true);
                        _spriteMap.FlippedX = true;
                        break;
                    case "walkUp":
                        _spriteMap.Play("standUp", true);
                        _spriteMap.FlippedX = true;
                        break;
                    case "walkDown":
                        _spriteMap.Play("standDown", true);
                        _spriteMap.FlippedX = false;
                        break;
                    case "rollLeft":
                        _spriteMap.Play("standRollLeft", true);
                        _spriteMap.FlippedX = false;
                        break;
                    case "rollRight":
                        _spriteMap.Play("standRollRight", true);
                        _spriteMap.FlippedX = false;
                        break;
                    case "rollUp":
                        _spriteMap.Play("standRollUp", true);
                        _spriteMap.FlippedX = true;
                        break;
                    case "rollDown":
                        _spriteMap.Play("standRollDown", true);
                        _spriteMap.FlippedX = true;
                        break;
                }
            }
        }
        /// <summary>
        /// Skipping Play when the animation is already current stops callers that run every held
        /// frame, such as the charge tiers, from restarting it at its first frame.
        /// </summary>
        public void ChangeAnimTo(string desiredAnimation)
        {
            if (_spriteMap.CurrentAnim != desiredAnimation)
                _spriteMap.Play(desiredAnimation, true);
        }

        /// <summary>
        /// Set each Update from whether a horizontal or vertical key is held, and read by
        /// StopWalkingAnimations.
        /// </summary>
        private bool _hMove;
        private bool _vMove;

        /// <summary>
        /// new int[1] is a one-element array holding 0, so each walking stand animation shows frame
        /// 0 of the sheet.
        /// </summary>
        public void AddNewSprites()
        {
            _spriteMap.Add("standLeft", new int[1], 3, 3);
            _spriteMap.Add("walkLeft", new[] { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9 }, 3, 3);

            _spriteMap.Add("standRight", new int[1], 3, 3);
            _spriteMap.Add("walkRight", new[] { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9 }, 3, 3);

            _spriteMap.Add("standUp", new int[1], 3, 3);
            _spriteMap.Add("walkUp", new[] { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9 }, 3, 3);

            _spriteMap.Add("standDown", new int[1], 3, 3);
            _spriteMap.Add("walkDown", new[] { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9 }, 3, 3);

            _spriteMap.Add("standRollRight", new[] { 14 }, 1, 1); //works
            _spriteMap.Add("rollRight", new[] { 12, 13, 14, 15 }, 7, 7); //works

            _spriteMap.Add("standRollLeft", new[] { 16 }, 7, 7); //works
            _spriteMap.Add("rollLeft", new[] { 16, 17, 18, 19 }, 7, 7); //works

            _spriteMap.Add("standRollDown", new[] { 20 }, 7, 7); //works
            _spriteMap.Add("rollDown", new[] { 20, 21, 22, 23 }, 7, 7); //works

            _spriteMap.Add("standRollUp", new[] { 24 }, 7, 7); //works
            _spriteMap.Add("rollUp", new[] { 24, 25, 26, 27 }, 7, 7); //works

             _spriteMap.Add("chargeHorizontal", new[] { 28,29,28,30 }, 2, 2);

            _spriteMap.Add("chargeVertical", new[] { 31, 32, 31, 33 }, 2, 2);

            _spriteMap.Add("deathRight", new[] { 10, 11, 12, 13, 10, 11, 12, 13, 25, 26 }, 10, 10);
            _spriteMap.Add("deathLeft", new[] { 21, 22, 23, 24, 21, 22, 23, 24, 25, 26 }, 10, 10);
            _spriteMap.Add("break", new[] { 21, 22, 23, 24, 21, 22, 23, 24, 25, 26 }, 10, 10);

            // Each charge tier reuses the roll frames for its direction, with the timing arguments
            // falling from 6 to 1, so the spin speeds up as the charge tiers advance.
            _spriteMap.Add("chargeR1", new[] { 12, 13, 14, 15 }, 6, 6);
            _spriteMap.Add("chargeR2", new[] { 12, 13, 14, 15 }, 5, 5);
            _spriteMap.Add("chargeR3", new[] { 12, 13, 14, 15 }, 4, 4);
            _spriteMap.Add("chargeR4", new[] { 12, 13, 14, 15 }, 3, 3);
            _spriteMap.Add("chargeR5", new[] { 12, 13, 14, 15 }, 2, 2);
            _spriteMap.Add("chargeR6", new[] { 12, 13, 14, 15 }, 1, 1);

            _spriteMap.Add("chargeL1", new[] { 16, 17, 18, 19 }, 6, 6);
            _spriteMap.Add("chargeL2", new[] { 16, 17, 18, 19 }, 5, 5);
            _spriteMap.Add("chargeL3", new[] { 16, 17, 18, 19 }, 4, 4);
            _spriteMap.Add("chargeL4", new[] { 16, 17, 18, 19 }, 3, 3);
            _spriteMap.Add("chargeL5", new[] { 16, 17, 18, 19 }, 2, 2);
            _spriteMap.Add("chargeL6", new[] { 16, 17, 18, 19 }, 1, 1);

            _spriteMap.Add("chargeD1", new[] { 20, 21, 22, 23 }, 6, 6);
            _spriteMap.Add("chargeD2", new[] { 20, 21, 22, 23 }, 5, 5);
            _spriteMap.Add("chargeD3", new[] { 20, 21, 22, 23 }, 4, 4);
            _spriteMap.Add("chargeD4", new[] { 20, 21, 22, 23 }, 3, 3);
            _spriteMap.Add("chargeD5", new[] { 20, 21, 22, 23 }, 2, 2);
            _spriteMap.Add("chargeD6", new[] { 20, 21, 22, 23 }, 1, 1);

            _spriteMap.Add("chargeU1", new[] { 24, 25, 26, 27 }, 6, 6);
            _spriteMap.Add("chargeU2", new[] { 24, 25, 26, 27 }, 5, 5);
            _spriteMap.Add("chargeU3", new[] { 24, 25, 26, 27 }, 4, 4);
            _spriteMap.Add("chargeU4", new[] { 24, 25, 26, 27 }, 3, 3);
            _spriteMap.Add("chargeU5", new[] { 24, 25, 26, 27 }, 2, 2);
            _spriteMap.Add("chargeU6", new[] { 24, 25, 26, 27 }, 1, 1);
        }

        /// <summary>
        /// Rand.Int(1, 4) picks the case; any value other than 1, 2 or 3 returns the fourth brake
        /// name.
        /// </summary>
        private string RandomBrake()
        {
            int rando = Rand.Int(1, 4);
            switch (rando)
            {
                case 1:
                    return "_brake";
                case 2:
                    return "_brake2";
                case 3:
                    return "_brake3";
                default:
                    return "_brake4";
            }
        }

        /// <summary>
        /// Same selection as RandomBrake, for the roll sound played on direction presses while
        /// stuck.
        /// </summary>
        private string RandomRoll()
        {
            int rando = Rand.Int(1, 4);
            switch (rando)
            {
                case 1:
                    return "_roll";
                case 2:
                    return "_roll2";
                case 3:
                    return "_roll3";
                default:
                    return "_roll4";
            }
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
