/*
 * Runs the pause-menu cursor. It moves the cursor through a main panel, an audio panel and a
 * control-rebinding panel, and carries out the row chosen when the pause controller's Start button
 * is pressed. Update reads Global.PausePersonSession's controller each frame. It moves the cursor
 * between fixed camera-relative points, and two private flags tell it which panel is open. Panels
 * are swapped by adding panel entities and setting their static IsDestroy flags. Choosing a
 * binding row starts WaitForKeyRoutine on the game's coroutine runner. That routine waits for a
 * key, mouse button or joystick input and passes it to UpdateKeyData, which saves the binding into
 * both sessions and rebinds the live controller buttons. Flags and short countdowns shared between
 * the coroutine and Update keep Escape and Start from acting as menu commands while, and just
 * after, they are being rebound.
 */
using Otter;
using System.Collections;
using System.Collections.Generic;
using System;
using GiraffeRoller.Utility;

namespace GiraffeRoller.ui.PauseMenu
{
    /// <summary>
    /// A 16x16 cursor entity. Update finds the selected row by testing X and Y for exact equality
    /// against Scene.CameraX/CameraY plus a constant. Every move must therefore land exactly on one
    /// of those points, and the tests only match while the camera sits where it was when the cursor
    /// was placed.
    /// </summary>
    public class PauseMenuBubble : Entity
    {
        /// <summary>
        /// Holds the cursor graphic, a one-frame animation set up in the constructor.
        /// </summary>
        private Spritemap<string> _spriteMap;
        /// <summary>
        /// Vertical offset subtracted from every row coordinate. With -8, row 190 of the main panel
        /// is placed at CameraY + 198, and the tests in Update subtract it the same way, so both
        /// sides stay consistent.
        /// </summary>
        private int _y = -8;
        /// <summary>
        /// Horizontal offset subtracted from every column coordinate. With 16, column 1 of the
        /// controls panel is CameraX + 25 - 16 = CameraX + 9.
        /// </summary>
        private int _x = 16;
        /// <summary>
        /// Remembers the control-panel column (1 to 4) when the cursor leaves the binding grid for
        /// the defaults or back rows, so it can return to the same column. Values 1, 2 and 3 select
        /// columns at 25, 200 and 375; any other value is treated as the column at 550.
        /// </summary>
        private int _row = 1;

        /// <summary>
        /// At most one of these two flags is true. Both false means the main panel is showing.
        /// Every panel switch in Update sets both flags together.
        /// </summary>
        private bool _isAudioOptionsActive;
        /// <summary>
        /// True while the rebinding grid is open. It selects the grid navigation in Up and Down and
        /// the binding handlers for Start.
        /// </summary>
        private bool _isControlOptionsActive;

        /// <summary>
        /// Last captured keyboard key. WaitForKeyRoutine resets it before each capture, and
        /// UpdateKeyData saves it as "Key." plus its name.
        /// </summary>
        private Key _key;
        /// <summary>
        /// Raw joystick code from Input.LastButton. Values below 100 are button indexes and values
        /// of 100 and up are axis codes; the two GetProper methods turn them into names.
        /// </summary>
        private int _anyJoyButton;
        /// <summary>
        /// Last captured mouse button. It is reset at the start of each capture and saved as
        /// "MouseButton." plus its name.
        /// </summary>
        private MouseButton _mouseButton;
        
        /// <summary>
        /// Exit flag for the polling loop in WaitForKeyRoutine. It is set by whichever input source
        /// fires first and cleared when the routine ends, so the next capture waits again.
        /// </summary>
        private bool _keyPressed;
        /// <summary>
        /// Which source produced the capture: "key", "mouse", "joystickButton" or "joystickAxis".
        /// UpdateKeyData branches on these exact strings, so a new source needs a matching branch
        /// there.
        /// </summary>
        private string _controlType;

        /// <summary>
        /// Session references cached by SetDefaults and UpdateKeyData; both reload them from Global
        /// on each call before writing.
        /// </summary>
        private Session _playerSession;
        private Session _pausePersonSession;
        /// <summary>
        /// Key prefixes for saved data and controller buttons, set to "P1" and "PP" for player one.
        /// For example, control "Fire" becomes "P1Fire" and "PPFire".
        /// </summary>
        private string _playerPrefix;
        private string _pausePersonPrefix;
        /// <summary>
        /// Index of the joystick the captured input came from. In UpdateKeyData, 0 to 3 select one
        /// of four Global controller fields.
        /// </summary>
        private int _joystickNumber;

        /// <summary>
        /// While true, Update skips the whole Start handling of the controls panel.
        /// WaitForKeyRoutine sets it for the length of every capture, and after a Start rebind it
        /// stays set until the countdown below runs out.
        /// </summary>
        private bool _isChangingStart;
        /// <summary>
        /// When true, Update counts _changeStartTimer down and then clears _isChangingStart.
        /// UpdateKeyData arms it with 10.
        /// </summary>
        private bool _changeStartToFalse;
        private int _changeStartTimer;

        /// <summary>
        /// Same countdown pair as above, but it clears IsChangingEscape instead.
        /// </summary>
        private bool _changeEscapeToFalse;
        private int _changeEscapeTimer;
        /// <summary>
        /// Public and static, so other code can read it. While true, the pause escape button does
        /// not close the menu, which lets Escape be captured as an ordinary binding.
        /// </summary>
        public static bool IsChangingEscape;

        /// <summary>
        /// Places the cursor at the given world position and sets up its collider and graphic. The
        /// menu later repositions it relative to the camera.
        /// </summary>
        public PauseMenuBubble(float x, float y) : base()
        {
            X = x;
            Y = y;

            // The collider has the same 16x16 size as a sprite frame and is tagged with the
            // menu-bubble collision type.
            SetHitbox(16, 16, Global.Type.MENUBUBBLE);
            // One 16x16 frame from the menu bubble sheet, registered as animation "move" and
            // started at once so the sprite shows from the first render.
            _spriteMap = new Spritemap<string>("assets/gfx/ui/menububble.png", 16, 16);
            _spriteMap.Add("move", new int[] { 0 }, 1, 1);
            Graphic = _spriteMap;
            _spriteMap.Play("move");
            // The draw layer and update group are fixed here and are not changed anywhere else in
            // the class.
            Layer = -11;
            Group = 100;
        }

        public override void Update()
        {
            // Runs the base entity update before any menu input is read this frame.
            base.Update();
            // All menu input goes through the pause-person session's controller, so the menu
            // answers to the "PP" buttons that SetDefaults and UpdateKeyData keep in step with the
            // "P1" buttons.
            Controller c = Global.PausePersonSession.Controller;

            // Escape closes the menu by calling this class's Destroy, unless an Escape rebind is
            // in progress or has just finished. This check runs before navigation, so a forced
            // escape from the main panel takes effect on a later frame.
            if(!IsChangingEscape)
            if (c.Button("PPEscape").Pressed)
                Destroy();

            // Up and Down are an if/else pair, so if both are pressed in the same frame, only Up
            // moves the cursor.
            if (c.Button("PPUp").Pressed)
            {
                // Writes the current Y to the console on each Up press.
                Console.WriteLine("y: {0}", Y);
                if (_isAudioOptionsActive)
                {
                    // The audio rows are at 190, 210 and 230. From 190, Y - 20 falls below the
                    // first row, so the cursor wraps to 230; from 210 it simply moves to 190.
                    if (Y - 20 < Scene.CameraY + 190 - _y)
                        Y = Scene.CameraY + 230 - _y;
                    else
                        Y -= 20;
                }
                else if(_isControlOptionsActive)
                {
                    // From the back button (row 370), Up returns to the defaults row (350) in the
                    // column stored in _row, rather than in the back button's own X.
                    if(Y == Scene.CameraY + 370 - _y)
                    {
                        // _row 1 to 4 maps to X 25, 200, 375 and 550 (less _x). This is the same
                        // mapping Down uses when it leaves the back button.
                        if (_row == 1)
                        {

                            Y = Scene.CameraY + 350 - _y;
                            X = Scene.CameraX + 25 - _x;
                        }
                        else if (_row == 2)
                        {
                            Y = Scene.CameraY + 350 - _y;
                            X = Scene.CameraX + 200 - _x;
                        }
                        else if (_row == 3)
                        {
                            Y = Scene.CameraY + 350 - _y;
                            X = Scene.CameraX + 375 - _x;
                        }
                        else
                        {
                            Y = Scene.CameraY + 350 - _y;
                            X = Scene.CameraX + 550 - _x;
                        }
                    }
                    else if( Y == Scene.CameraY + 350 - _y)
                    {
                        // From the defaults row, Up goes to the last binding row of the current
                        // column. Column 1 has eight rows from 170 to 310 (Up through Escape);
                        // columns 2 to 4 stop at 270 (Fire), matching the rows the Start handlers
                        // accept.
                        if (_row == 1)
                        {
                            Y = Scene.CameraY + 310 - _y;
                            X = Scene.CameraX + 25 - _x;
                        }
                        else if (_row == 2)
                        {
                            Y = Scene.CameraY + 270 - _y;
                            X = Scene.CameraX + 200 - _x;
                        }
                        else if (_row == 3)
                        {
                            Y = Scene.CameraY + 270 - _y;
                            X = Scene.CameraX + 375 - _x;
                        }
                        else
                        {
                            Y = Scene.CameraY + 270 - _y;
                            X = Scene.CameraX + 550 - _x;
                        }
                    }
                    else
                    {
                        // At the top row (170), Y - 20 would fall off the grid, so the cursor
                        // wraps to the back button. First it saves its column in _row so that Down
                        // from the back button can return to the same column.
                        if (Y - 20 < Scene.CameraY + 170 - _y)
                        {
                            // X values that match none of the first three columns are treated as
                            // column 4.
                            if (X == Scene.CameraX + 25 - _x)
                                _row = 1;
                            else if (X == Scene.CameraX + 200 - _x)
                                _row = 2;
                            else if (X == Scene.CameraX + 375 - _x)
                                _row = 3;
                            else
                                _row = 4;
                            // The back button is a single spot at row 370, X 325, shared by all
                            // four columns.
                            Y = Scene.CameraY + 370 - _y;
                            X = Scene.CameraX + 325 - _x;
                        }
                        else
                            Y -= 20;
                    }
                }
                else
                {
                    // The main panel has four rows, 190 to 250; Up from 190 wraps to 250.
                    if (Y - 20 < Scene.CameraY + 190 - _y)
                        Y = Scene.CameraY + 250 - _y;
                    else
                        Y -= 20;
                }
            }

            else if (c.Button("PPDown").Pressed)
            {
                // Audio rows wrap downward from 230 back to 190, mirroring the Up case.
                if (_isAudioOptionsActive)
                {
                    if (Y + 20 > Scene.CameraY + 230 - _y)
                        Y = Scene.CameraY + 190 - _y;
                    else
                        Y += 20;
                }
                else if(_isControlOptionsActive)
                {
                    // Down from the back button wraps to the top row (170) of the column stored in
                    // _row. Down therefore cycles: the column's rows, then defaults, then back,
                    // then the top of the same column.
                    if (Y == Scene.CameraY + 370 - _y)
                    {
                        if(_row == 1)
                            X = Scene.CameraX + 25 - _x;
                        else if (_row == 2)
                            X = Scene.CameraX + 200 - _x;
                        else if (_row == 3)
                            X = Scene.CameraX + 375 - _x;
                        else
                            X = Scene.CameraX + 550 - _x;
                        Y = Scene.CameraY + 170 - _y;
                    }
                    else if(X != Scene.CameraX + 25 - _x)
                    {
                        // With rows placed 20 apart from 170 and the next row at 350, this range
                        // only holds at row 270. From there the cursor jumps straight to the
                        // defaults row and saves its column.
                        if (Y >= Scene.CameraY + 270 - _y && Y < Scene.CameraY + 350 - _y)
                        {
                            if (X == Scene.CameraX + 200 - _x)
                                _row = 2;
                            else if (X == Scene.CameraX + 375 - _x)
                                _row = 3;
                            else
                                _row = 4;
                            Y = Scene.CameraY + 350 - _y;
                        }
                        else if(Y + 20 > Scene.CameraY + 350 - _y)
                        {
                            if (X == Scene.CameraX + 200 - _x)
                                _row = 2;
                            else if (X == Scene.CameraX + 375 - _x)
                                _row = 3;
                            else
                                _row = 4;
                            Y = Scene.CameraY + 370 - _y;
                            X = Scene.CameraX + 325 - _x;
                        }
                        else
                            Y += 20;
                    }
                    else
                    {
                        // In column 1, Y + 20 lands in [330, 350) only from row 310 (Escape).
                        // Example: from 290, Y + 20 = 310, which is below 330, so the cursor steps
                        // normally to 310; from 310, Y + 20 = 330, so it jumps to 350.
                        if (Y + 20 >= Scene.CameraY + 330 - _y && Y + 20 < Scene.CameraY + 350 - _y)
                        {
                            Y = Scene.CameraY + 350 - _y;
                            _row = 1;
                        }
                        else if (Y + 20 > Scene.CameraY + 350 - _y)
                        {
                            // From column 1's defaults row, the cursor goes to the back button and
                            // sets _row to 1 so the next Down returns to column 1.
                            Y = Scene.CameraY + 370 - _y;
                            X = Scene.CameraX + 325 - _x;
                            _row = 1;
                        }
                        else
                            Y += 20;
                    }
                }
                else
                {
                    // Main-panel rows wrap downward from 250 to 190.
                    if (Y + 20 > Scene.CameraY + 250 - _y)
                        Y = Scene.CameraY + 190 - _y;
                    else
                        Y += 20;
                }
            }

            if(c.Button("PPRight").Pressed && _isControlOptionsActive)
            {

            }

            else if(c.Button("PPLeft").Pressed && _isControlOptionsActive)
            {

            }

            // Main panel Start actions by row: 190 opens audio, 210 opens controls, and 230 forces
            // PPEscape down so the Escape check at the top of a later Update closes the menu. Row
            // 250 calls Global.GAME.Close.
            if(!_isAudioOptionsActive && !_isControlOptionsActive)
            { 
                // The cursor stays at 190 because that is also the first audio row, so after
                // opening the audio panel it rests on the sound toggle.
                if (Y == Scene.CameraY + 190 - _y && c.Button("PPStart").Pressed)
                {
                    // Each panel switch sets the opening panel's static IsDestroy to false and the
                    // background's to true. Returning to the main panel reverses the pair.
                    PauseMenuAudioOptions.IsDestroy = false;
                    PauseMenuBackground.IsDestroy = true;
                    // The audio panel is placed relative to the camera so it lines up with the
                    // camera-relative cursor rows.
                    Scene.Add(new PauseMenuAudioOptions(Scene.CameraX + 100, Scene.CameraY + 100));

                    // Markers are added only for a volume of exactly 0, so a muted channel shows
                    // its marker as soon as the panel opens. These opening markers sit at X 451,
                    // on rows 190 and 210.
                    if (Sound.GlobalVolume == 0)
                        Scene.Add(new PauseMenuAudioX(Scene.CameraX + 451, Scene.CameraY + 190));

                    if (Music.GlobalVolume == 0)
                        Scene.Add(new PauseMenuMusicX(Scene.CameraX + 451, Scene.CameraY + 210));

                    // From here on, Up and Down use the three-row audio wrap, and Start is handled
                    // by the audio branch below.
                    _isAudioOptionsActive = true;
                    _isControlOptionsActive = false;
                }
                else if (Y == Scene.CameraY + 210 - _y && c.Button("PPStart").Pressed)
                {
                    // Opening the controls panel works the same way, except that the cursor is
                    // also moved onto the rebinding grid.
                    PauseMenuControlOptions.IsDestroy = false;
                    PauseMenuBackground.IsDestroy = true;
                    Scene.Add(new PauseMenuControlOptions(Scene.CameraX + 10, Scene.CameraY + 10));
                    // The grid starts at column 1 (player one), row 170 (the Up binding), because
                    // the main-panel rows do not line up with the grid.
                    X = Scene.CameraX + 25 - _x;
                    Y = Scene.CameraY + 170 - _y;
                    _isAudioOptionsActive = false;
                    _isControlOptionsActive = true;
                }
                else if (Y == Scene.CameraY + 230 - _y && c.Button("PPStart").Pressed) //sends escape on pause
                    c.Button("PPEscape").ForceState(true);
                else if (Y == Scene.CameraY + 250 - _y && c.Button("PPStart").Pressed)
                    Global.GAME.Close();
            }

            else if(_isAudioOptionsActive)
            {
                // Row 190 toggles the sound volume and row 210 the music volume.
                if (Y == Scene.CameraY + 190 - _y && c.Button("PPStart").Pressed)
                {
                    // Only a volume of exactly 1 counts as on. At 1, the sound is muted and a
                    // marker is added at (457, 200). Any other value, including 0 or 0.5, takes
                    // the else path: all sound markers are removed and the volume is set to 1.
                    if (Sound.GlobalVolume == 1)
                    {
                        Scene.Add(new PauseMenuAudioX(Scene.CameraX + 457, Scene.CameraY + 200));
                        Sound.GlobalVolume = 0;
                    }
                    else
                    {
                        // Every sound marker is removed, including one added when the panel
                        // opened, so the panel never shows a stale marker after unmuting.
                        List<PauseMenuAudioX> pauseMenuAudioXs = GetEntities<PauseMenuAudioX>();
                        foreach (PauseMenuAudioX a in pauseMenuAudioXs)
                            a.Destroy();
                        Sound.GlobalVolume = 1;
                    }
                }
                else if (Y == Scene.CameraY + 210 - _y && c.Button("PPStart").Pressed)
                {
                    // Same toggle for music, with its marker at (457, 220).
                    if (Music.GlobalVolume == 1)
                    {
                        Scene.Add(new PauseMenuMusicX(Scene.CameraX + 457, Scene.CameraY + 220));
                        Music.GlobalVolume = 0;
                    }
                    else
                    {
                        List<PauseMenuMusicX> pauseMenuMusicXs = GetEntities<PauseMenuMusicX>();
                        foreach (PauseMenuMusicX a in pauseMenuMusicXs)
                            a.Destroy();
                        Music.GlobalVolume = 1;
                    }
                }
                else if (Y == Scene.CameraY + 230 - _y && c.Button("PPStart").Pressed)
                {
                    // Row 230 returns to the main panel. It removes both kinds of marker so none
                    // remain without their panel, and rebuilds the background.
                    PauseMenuBackground.IsDestroy = false;
                    PauseMenuAudioOptions.IsDestroy = true;
                    List<PauseMenuAudioX> pauseMenuAudioXs = GetEntities<PauseMenuAudioX>();
                    foreach (PauseMenuAudioX a in pauseMenuAudioXs)
                        a.Destroy();
                    List<PauseMenuMusicX> pauseMenuMusicXs = GetEntities<PauseMenuMusicX>();
                    foreach (PauseMenuMusicX b in pauseMenuMusicXs)
                        b.Destroy();
                    // The cursor Y is left at row 230, which on the main panel is the escape row.
                    Scene.Add(new PauseMenuBackground(Scene.CameraX + 100, Scene.CameraY + 100));
                    _isAudioOptionsActive = false;
                    _isControlOptionsActive = false;
                }
            }

            else if(_isControlOptionsActive && !_isChangingStart)
            {
                // This block only runs while no capture is pending, because WaitForKeyRoutine sets
                // _isChangingStart when it starts. No second capture can begin until the first has
                // finished. Column 1 passes player 1.
                if (X == Scene.CameraX + 25 - _x && c.Button("PPStart").Pressed)
                {
                    // Column 1 rows map to controls: 170 Up, 190 Down, 210 Left, 230 Right, 250
                    // Jump, 270 Fire, 290 Start, 310 Escape, and 350 restores defaults. The
                    // control name is later appended to the "P1" and "PP" prefixes.
                    if (Y == Scene.CameraY + 170 - _y)
                        Global.GAME.Coroutine.Start(WaitForKeyRoutine(1, "Up"));
                    else if (Y == Scene.CameraY + 190 - _y)
                        Global.GAME.Coroutine.Start(WaitForKeyRoutine(1, "Down"));
                    else if (Y == Scene.CameraY + 210 - _y)
                        Global.GAME.Coroutine.Start(WaitForKeyRoutine(1, "Left"));
                    else if (Y == Scene.CameraY + 230 - _y)
                        Global.GAME.Coroutine.Start(WaitForKeyRoutine(1, "Right"));
                    else if (Y == Scene.CameraY + 250 - _y)
                        Global.GAME.Coroutine.Start(WaitForKeyRoutine(1, "Jump"));
                    else if (Y == Scene.CameraY + 270 - _y)
                        Global.GAME.Coroutine.Start(WaitForKeyRoutine(1, "Fire"));
                    else if (_isChangingStart == false && Y == Scene.CameraY + 290 - _y)
                    {
                        // Setting the flag here, before the coroutine's first step, closes the
                        // Start gate on this same frame.
                        _isChangingStart = true;
                        Global.GAME.Coroutine.Start(WaitForKeyRoutine(1, "Start"));
                    }
                    else if (Y == Scene.CameraY + 310 - _y)
                    {
                        // Raising IsChangingEscape now keeps the Escape check at the top of Update
                        // from closing the menu before the coroutine's first step runs.
                        IsChangingEscape = true;
                        Global.GAME.Coroutine.Start(WaitForKeyRoutine(1, "Escape"));
                    }
                    else if (Y == Scene.CameraY + 350 - _y)
                        SetDefaults(1);
                }
                else if (X == Scene.CameraX + 200 - _x && c.Button("PPStart").Pressed)
                {
                    // Column 2 passes player 2 and accepts rows 170 to 270 and defaults only.
                    // UpdateKeyData returns at once for this player, and SetDefaults only rebuilds
                    // the panel and plays its sound.
                    if (Y == Scene.CameraY + 170 - _y)
                        Global.GAME.Coroutine.Start(WaitForKeyRoutine(2, "Up"));
                    else if (Y == Scene.CameraY + 190 - _y)
                        Global.GAME.Coroutine.Start(WaitForKeyRoutine(2, "Down"));
                    else if (Y == Scene.CameraY + 210 - _y)
                        Global.GAME.Coroutine.Start(WaitForKeyRoutine(2, "Left"));
                    else if (Y == Scene.CameraY + 230 - _y)
                        Global.GAME.Coroutine.Start(WaitForKeyRoutine(2, "Right"));
                    else if (Y == Scene.CameraY + 250 - _y)
                        Global.GAME.Coroutine.Start(WaitForKeyRoutine(2, "Jump"));
                    else if (Y == Scene.CameraY + 270 - _y)
                        Global.GAME.Coroutine.Start(WaitForKeyRoutine(2, "Fire"));
                    else if (Y == Scene.CameraY + 350 - _y)
                        SetDefaults(2);
                }
                else if (X == Scene.CameraX + 375 - _x && c.Button("PPStart").Pressed)
                {
                    // Column 3 passes player 3, with the same rows as column 2.
                    if (Y == Scene.CameraY + 170 - _y)
                        Global.GAME.Coroutine.Start(WaitForKeyRoutine(3, "Up"));
                    else if (Y == Scene.CameraY + 190 - _y)
                        Global.GAME.Coroutine.Start(WaitForKeyRoutine(3, "Down"));
                    else if (Y == Scene.CameraY + 210 - _y)
                        Global.GAME.Coroutine.Start(WaitForKeyRoutine(3, "Left"));
                    else if (Y == Scene.CameraY + 230 - _y)
                        Global.GAME.Coroutine.Start(WaitForKeyRoutine(3, "Right"));
                    else if (Y == Scene.CameraY + 250 - _y)
                        Global.GAME.Coroutine.Start(WaitForKeyRoutine(3, "Jump"));
                    else if (Y == Scene.CameraY + 270 - _y)
                        Global.GAME.Coroutine.Start(WaitForKeyRoutine(3, "Fire"));
                    else if (Y == Scene.CameraY + 350 - _y)
                        SetDefaults(3);
                }
                else if (X == Scene.CameraX + 550 - _x && c.Button("PPStart").Pressed)
                {
                    // Column 4 passes player 4, with the same rows as column 2.
                    if (Y == Scene.CameraY + 170 - _y)
                        Global.GAME.Coroutine.Start(WaitForKeyRoutine(4, "Up"));
                    else if (Y == Scene.CameraY + 190 - _y)
                        Global.GAME.Coroutine.Start(WaitForKeyRoutine(4, "Down"));
                    else if (Y == Scene.CameraY + 210 - _y)
                        Global.GAME.Coroutine.Start(WaitForKeyRoutine(4, "Left"));
                    else if (Y == Scene.CameraY + 230 - _y)
                        Global.GAME.Coroutine.Start(WaitForKeyRoutine(4, "Right"));
                    else if (Y == Scene.CameraY + 250 - _y)
                        Global.GAME.Coroutine.Start(WaitForKeyRoutine(4, "Jump"));
                    else if (Y == Scene.CameraY + 270 - _y)
                        Global.GAME.Coroutine.Start(WaitForKeyRoutine(4, "Fire"));
                    else if (Y == Scene.CameraY + 350 - _y)
                        SetDefaults(4);
                }
                else if (Y == Scene.CameraY + 370 - _y && c.Button("PPStart").Pressed)
                {
                    // The back button reverses the panel flags, re-adds the background and clears
                    // both panel flags, so the next frames use main-panel navigation.
                    PauseMenuBackground.IsDestroy = false;
                    PauseMenuControlOptions.IsDestroy = true;
                    Scene.Add(new PauseMenuBackground(Scene.CameraX + 100, Scene.CameraY + 100));
                    _isAudioOptionsActive = false;
                    _isControlOptionsActive = false;
                    // X is set without subtracting _x, and Y lands on main-panel row 230, the
                    // escape row.
                    X = Scene.CameraX + 255;
                    Y = Scene.CameraY + 230 - _y;
                }
            }    

                // Countdown worked through: armed at 10, each Update lowers it by one. On the 10th
                // Update it reaches 0, and the check below clears the flags in that same Update.
                if (_changeStartTimer > 0 && _changeStartToFalse)
                _changeStartTimer--;

            // The check comes after the decrement, so the Update that brings the timer to 0 also
            // reopens the Start gate.
            if (_changeStartTimer <= 0 && _changeStartToFalse)
            {
                _changeStartToFalse = false;
                _isChangingStart = false;
            }

            // The same 10-Update countdown for the Escape gate.
            if(_changeEscapeTimer > 0 && _changeEscapeToFalse)
                _changeEscapeTimer--;

            // Once this clears IsChangingEscape, the Escape button closes the menu again.
            if(_changeEscapeTimer <= 0 && _changeEscapeToFalse)
            {
                _changeEscapeToFalse = false;
                IsChangingEscape = false;
            }
        }

        /// <summary>
        /// For player 1, resets the saved data and live buttons of both sessions to keyboard
        /// defaults. For any player, it then rebuilds the controls panel and plays a sound.
        /// </summary>
        private void SetDefaults(int player)
        {
            if (player == 1)
            {
                // These fields are the same ones UpdateKeyData fills, so both methods write
                // through the same references.
                _playerSession = Global.PlayerSession;
                _pausePersonSession = Global.PausePersonSession;

                // Both data sets are reloaded before any default is written, and both are exported
                // after all writes are done.
                _pausePersonSession.Data.Import("", true);
                _playerSession.Data.Import("", true);

                // Each control's default is written to both sessions under "P1" and "PP", as
                // "Key." plus the key name. This is the same text form UpdateKeyData uses for
                // keyboard captures.
                _playerSession.Data.SetData("P1Up", "Key.W");
                _pausePersonSession.Data.SetData("PPUp", "Key.W");

                _playerSession.Data.SetData("P1Down", "Key.S");
                _pausePersonSession.Data.SetData("PPDown", "Key.S");

                _playerSession.Data.SetData("P1Left", "Key.A");
                _pausePersonSession.Data.SetData("PPLeft", "Key.A");

                _playerSession.Data.SetData("P1Right", "Key.D");
                _pausePersonSession.Data.SetData("PPRight", "Key.D");

                _playerSession.Data.SetData("P1Fire", "Key.Z");
                _pausePersonSession.Data.SetData("PPFire", "Key.Z");

                _playerSession.Data.SetData("P1Jump", "Key.X");
                _pausePersonSession.Data.SetData("PPJump", "Key.X");

                _playerSession.Data.SetData("P1Start", "Key.Return");
                _pausePersonSession.Data.SetData("PPStart", "Key.Return");

                // Mute and the two Testing controls are reset too, even though no row of the
                // controls panel captures them.
                _playerSession.Data.SetData("P1Mute", "Key.M");
                _pausePersonSession.Data.SetData("PPMute", "Key.M");

                _playerSession.Data.SetData("P1Testing", "Key.R");
                _pausePersonSession.Data.SetData("PPTesting", "Key.R");

                _playerSession.Data.SetData("P1Testing2", "Key.Q");
                _pausePersonSession.Data.SetData("PPTesting2", "Key.Q");

                _playerSession.Data.SetData("P1Escape", "Key.Escape");
                _pausePersonSession.Data.SetData("PPEscape", "Key.Escape");

                // The joystick number is written as the text "0", while UpdateKeyData writes an
                // integer under the same key.
                _playerSession.Data.SetData("P1JoystickNumber", "0");
                _pausePersonSession.Data.SetData("PPJoystickNumber", "0");

                // Export both sessions only after every default is set, so each file holds the
                // full set.
                _playerSession.Data.Export("");
                _pausePersonSession.Data.Export("");

                // Clear followed by AddKey replaces whatever the button held before, including a
                // joystick or mouse binding. After defaults, each button answers to exactly one
                // key.
                Global.PlayerSession.Controller.Button("P1Up").Clear();
                Global.PlayerSession.Controller.Button("P1Up").AddKey(Key.W);

                Global.PausePersonSession.Controller.Button("PPUp").Clear();
                Global.PausePersonSession.Controller.Button("PPUp").AddKey(Key.W);

                Global.PlayerSession.Controller.Button("P1Down").Clear();
                Global.PlayerSession.Controller.Button("P1Down").AddKey(Key.S);

                Global.PausePersonSession.Controller.Button("PPDown").Clear();
                Global.PausePersonSession.Controller.Button("PPDown").AddKey(Key.S);

                Global.PlayerSession.Controller.Button("P1Left").Clear();
                Global.PlayerSession.Controller.Button("P1Left").AddKey(Key.A);

                Global.PausePersonSession.Controller.Button("PPLeft").Clear();
                Global.PausePersonSession.Controller.Button("PPLeft").AddKey(Key.A);

                Global.PlayerSession.Controller.Button("P1Right").Clear();
                Global.PlayerSession.Controller.Button("P1Right").AddKey(Key.D);

                Global.PausePersonSession.Controller.Button("PPRight").Clear();
                Global.PausePersonSession.Controller.Button("PPRight").AddKey(Key.D);

                Global.PlayerSession.Controller.Button("P1Fire").Clear();
                Global.PlayerSession.Controller.Button("P1Fire").AddKey(Key.Z);

                Global.PausePersonSession.Controller.Button("PPFire").Clear();
                Global.PausePersonSession.Controller.Button("PPFire").AddKey(Key.Z);

                Global.PlayerSession.Controller.Button("P1Jump").Clear();
                Global.PlayerSession.Controller.Button("P1Jump").AddKey(Key.X);

                Global.PausePersonSession.Controller.Button("PPJump").Clear();
                Global.PausePersonSession.Controller.Button("PPJump").AddKey(Key.X);

                Global.PlayerSession.Controller.Button("P1Start").Clear();
                Global.PlayerSession.Controller.Button("P1Start").AddKey(Key.Return);

                Global.PausePersonSession.Controller.Button("PPStart").Clear();
                Global.PausePersonSession.Controller.Button("PPStart").AddKey(Key.Return);

                Global.PlayerSession.Controller.Button("P1Mute").Clear();
                Global.PlayerSession.Controller.Button("P1Mute").AddKey(Key.M);

                Global.PausePersonSession.Controller.Button("PPMute").Clear();
                Global.PausePersonSession.Controller.Button("PPMute").AddKey(Key.M);

                Global.PlayerSession.Controller.Button("P1Testing").Clear();
                Global.PlayerSession.Controller.Button("P1Testing").AddKey(Key.R);

                Global.PausePersonSession.Controller.Button("PPTesting").Clear();
                Global.PausePersonSession.Controller.Button("PPTesting").AddKey(Key.R);

                Global.PlayerSession.Controller.Button("P1Testing2").Clear();
                Global.PlayerSession.Controller.Button("P1Testing2").AddKey(Key.Q);

                Global.PausePersonSession.Controller.Button("PPTesting2").Clear();
                Global.PausePersonSession.Controller.Button("PPTesting2").AddKey(Key.Q);

                // PPEscape is the button the menu itself checks for closing, so after defaults the
                // keyboard Escape key closes the menu again.
                Global.PlayerSession.Controller.Button("P1Escape").Clear();
                Global.PlayerSession.Controller.Button("P1Escape").AddKey(Key.Escape);

                Global.PausePersonSession.Controller.Button("PPEscape").Clear();
                Global.PausePersonSession.Controller.Button("PPEscape").AddKey(Key.Escape);
            }
            // Every controls panel is destroyed and one new panel is added, with IsDestroy set the
            // same way as when opening. The new one is placed at a fixed (10, 10), not offset by
            // the camera.
            List<PauseMenuControlOptions> pauseMenuControls = GetEntities<PauseMenuControlOptions>();
            foreach (PauseMenuControlOptions a in pauseMenuControls)
                a.Destroy();
            PauseMenuControlOptions.IsDestroy = false;
            PauseMenuBackground.IsDestroy = true;
            Scene.Add(new PauseMenuControlOptions(10, 10));
            // Plays the sound requested by this name through SoundManager after the defaults are
            // applied.
            SoundManager.PlayRequestedSound("_badPassword", 1.0f);
        }

        /// <summary>
        /// Yields one 150-frame wait from the shared Coroutine instance.
        /// </summary>
        public static IEnumerator Wait(Input input)
        {
            yield return Coroutine.Instance.WaitForFrames(150);
        }

        /// <summary>
        /// Runs on Global.GAME.Coroutine, one step per frame, beside this entity's Update. It waits
        /// for one input, records it in fields, then passes it to UpdateKeyData and removes the
        /// prompt.
        /// </summary>
        private IEnumerator WaitForKeyRoutine(int player, string controlToUpdate)
        {
            // while a key is awaited, Escape and Start are keys like any other
            IsChangingEscape = true;
            // Clearing both pending countdowns keeps a countdown left from an earlier capture from
            // reopening the gates partway through this one.
            _isChangingStart = true;
            _changeEscapeToFalse = false;
            _changeStartToFalse = false;
            // Earlier captured values are reset so nothing from a previous capture carries over.
            _key = (Key)(-1);
            // Each connected joystick's last-button slot is set to -1, the value the polling loop
            // treats as "nothing", so a press from before the capture is ignored.
            for (int i = 0; i < Input.JoysticksConnected; i++)
            {
                Input.LastButton[i] = -1;
            }
            _mouseButton = (MouseButton)1000;
            // The prompt is told which player and control are being bound. It is destroyed once
            // the capture ends.
            Scene.Add(new PressKeyMessage(player, controlToUpdate));
            // Polling starts only after five frames, so the Start press that selected the row is
            // not taken as the new binding.
            yield return Coroutine.Instance.WaitForFrames(5);
            // One pass per frame until any source sets _keyPressed.
            while (!_keyPressed)
            {
                // Keyboard check. When it reports a press, the key comes from Input.LastKey.
                if (Input.KeyPressed((Key)1000))
                {
                    _key = Input.LastKey;
                    _keyPressed = true;
                    _controlType = "key";
                }
                // Mouse check, done the same way through Input.LastMouseButton.
                if (Input.MouseButtonPressed((MouseButton)1000))
                {
                    _mouseButton = Input.LastMouseButton;
                    _keyPressed = true;
                    _controlType = "mouse";
                }
                // Sources are checked in order: keyboard, mouse, then joysticks from 0 upward.
                // Each one overwrites _controlType and its value, so if several fire in the same
                // frame, the last one checked wins.
                for (int i = 0; i < Input.JoysticksConnected; i++)
                {
                    // Codes below 100 are buttons. Example: code 3 on joystick 1 becomes
                    // "JoyButtonY" on the second Xbox controller.
                    if (Input.LastButton[i] != -1 && Input.LastButton[i] < 100)
                    {
                        _anyJoyButton = Input.LastButton[i];
                        _keyPressed = true;
                        _controlType = "joystickButton";
                        _joystickNumber = i;
                        Input.LastButton[i] = -1;
                    }
                    // Codes of 100 and up are axes. Example: 104 on joystick 0 becomes "JoyAxis4",
                    // which UpdateKeyData binds to LT.
                    if (Input.LastButton[i] != -1 && !(Input.LastButton[i] < 100))
                    {
                        _anyJoyButton = Input.LastButton[i];
                        _keyPressed = true;
                        _controlType = "joystickAxis";
                        _joystickNumber = i;
                        Input.LastButton[i] = -1;
                    }
                    // The slot is cleared every frame whether it fired or not, so only input
                    // recorded since the last frame counts.
                    Input.LastButton[i] = -1;
                }
                // Hands control back until the next frame of the coroutine runner.
                yield return 0;
            }
            // The gates reopen at once, except for the control just bound. Capturing Escape keeps
            // IsChangingEscape up and capturing Start keeps _isChangingStart up until
            // UpdateKeyData's countdown clears them.
            IsChangingEscape = controlToUpdate == "Escape";
            _isChangingStart = controlToUpdate == "Start";
            // The capture is applied before the prompt is removed.
            UpdateKeyData(player, controlToUpdate);
            Scene.GetEntity<PressKeyMessage>().Destroy();
            // Clearing the flag last makes the next capture wait in its loop again.
            _keyPressed = false;
        }

        /// <summary>
        /// Applies a capture for player 1. It writes the binding into both sessions' saved data,
        /// rebinds the live buttons, rebuilds the controls panel and starts both gate countdowns.
        /// For other players it changes nothing and starts no countdown.
        /// </summary>
        private void UpdateKeyData(int player, string controlToUpdate)
        {
            if (player == 1)
            {
                _playerSession = Global.PlayerSession;
                _playerPrefix = "P1";
                _pausePersonSession = Global.PausePersonSession;
                _pausePersonPrefix = "PP";
                // Pause-person data is reloaded before it is written, just like player data below.
                _pausePersonSession.Data.Import("", true);
            }
            else
                return; // only player one has a session to save the binding to
            
            // Player data is reloaded, then this control's entry is overwritten, then the data is
            // exported further down.
            _playerSession.Data.Import("", true);
            if (_controlType == "joystickButton")
            {

                // Example: button code 0 on joystick 0 stores "P1Up" = "JoyButtonA" and
                // "P1JoystickNumber" = 0. The JoystickNumber key is shared by all controls, so the
                // latest joystick capture sets it.
                _playerSession.Data.SetData(_playerPrefix + controlToUpdate, GetProperJoystickButtonValue());
                _playerSession.Data.SetData(_playerPrefix + "JoystickNumber", _joystickNumber);
                if(player == 1)
                {
                    _pausePersonSession.Data.SetData(_pausePersonPrefix + controlToUpdate, GetProperJoystickButtonValue());
                    _pausePersonSession.Data.SetData(_pausePersonPrefix + "JoystickNumber", _joystickNumber);
                }
            }
            if (_controlType == "joystickAxis")
            {

                // Axis captures are stored the same way, for example "P1Jump" = "JoyAxis5"
                // together with the joystick number.
                _playerSession.Data.SetData(_playerPrefix + controlToUpdate, GetProperJoystickAxisValue());
                _playerSession.Data.SetData(_playerPrefix + "JoystickNumber", _joystickNumber);
                if (player == 1)
                {
                    _pausePersonSession.Data.SetData(_pausePersonPrefix + controlToUpdate, GetProperJoystickAxisValue());
                    _pausePersonSession.Data.SetData(_pausePersonPrefix + "JoystickNumber", _joystickNumber);
                }
            }
            if (_controlType == "key")
            {
                // Key captures store "Key." plus the key's name, the same form SetDefaults writes.
                // No joystick number is written for keyboard or mouse captures.
                _playerSession.Data.SetData(_playerPrefix + controlToUpdate, "Key." + _key);
                if (player == 1)
                    _pausePersonSession.Data.SetData(_pausePersonPrefix + controlToUpdate, "Key." + _key);
            }
            if (_controlType == "mouse")
            {
                // Mouse captures store "MouseButton." plus the button's name.
                _playerSession.Data.SetData(_playerPrefix + controlToUpdate, "MouseButton." + _mouseButton);
                if (player == 1)
                    _pausePersonSession.Data.SetData(_pausePersonPrefix + controlToUpdate, "MouseButton." + _mouseButton);
            }

            // Both sessions are exported once all writes for this capture are done.
            _playerSession.Data.Export("");
            if (player == 1)
                _pausePersonSession.Data.Export("");

            // Live rebinding for joystick buttons. Both the "P1" and "PP" buttons are cleared and
            // given the same controller button, so gameplay and the pause menu respond to the same
            // input.
            if (_controlType == "joystickButton")
            {
                if (player == 1)
                {
                    // Name produced from _anyJoyButton. "unknown" matches none of the branches
                    // below, so the live buttons keep their old binding while the saved data holds
                    // "unknown".
                    string j = GetProperJoystickButtonValue();

                    Session playerSession = Global.PlayerSession;
                    Session pausePersonSession = Global.PausePersonSession; // the pause person is the fake entity who shares similar control data as the true session

                    // Joystick indexes 0 to 3 each use their own Global controller field. Any
                    // higher index matches no branch and changes no live binding.
                    if (_joystickNumber == 0)
                    {
                        // The first controller object is created only when it is first needed,
                        // with the same index as the joystick.
                        if (Global.xBoxController == null)
                            Global.xBoxController = new ControllerXbox360(0);
                        // Each matching branch clears and then adds, so the control ends up with
                        // exactly one input, and earlier keyboard or mouse bindings for it are
                        // dropped.
                        if (j == "JoyButtonA")
                        {
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).Clear();
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).AddButton(Global.xBoxController.A);

                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).Clear();
                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).AddButton(Global.xBoxController.A);
                        }
                        if (j == "JoyButtonB")
                        {
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).Clear();
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).AddButton(Global.xBoxController.B);

                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).Clear();
                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).AddButton(Global.xBoxController.B);
                        }
                        if (j == "JoyButtonX")
                        {
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).Clear();
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).AddButton(Global.xBoxController.X);

                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).Clear();
                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).AddButton(Global.xBoxController.X);
                        }
                        if (j == "JoyButtonY")
                        {
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).Clear();
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).AddButton(Global.xBoxController.Y);

                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).Clear();
                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).AddButton(Global.xBoxController.Y);
                        }
                        if (j == "JoyButtonLB")
                        {
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).Clear();
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).AddButton(Global.xBoxController.LB);

                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).Clear();
                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).AddButton(Global.xBoxController.LB);
                        }
                        if (j == "JoyButtonRB")
                        {
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).Clear();
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).AddButton(Global.xBoxController.RB);

                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).Clear();
                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).AddButton(Global.xBoxController.RB);
                        }
                        // Code 6 maps to Back and code 7 to Start, following the order in
                        // GetProperJoystickButtonValue.
                        if (j == "JoyButtonBack")
                        {
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).Clear();
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).AddButton(Global.xBoxController.Back);

                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).Clear();
                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).AddButton(Global.xBoxController.Back);
                        }
                        if (j == "JoyButtonStart")
                        {
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).Clear();
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).AddButton(Global.xBoxController.Start);

                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).Clear();
                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).AddButton(Global.xBoxController.Start);
                        }
                        // The "LSC" and "RSC" names bind the left and right stick clicks (codes 8
                        // and 9).
                        if (j == "JoyButtonLSC")
                        {
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).Clear();
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).AddButton(Global.xBoxController.LeftStickClick);

                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).Clear();
                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).AddButton(Global.xBoxController.LeftStickClick);
                        }
                        if (j == "JoyButtonRSC")
                        {
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).Clear();
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).AddButton(Global.xBoxController.RightStickClick);

                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).Clear();
                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).AddButton(Global.xBoxController.RightStickClick);
                        }
                        // Codes 10 to 15 map to the numbered buttons Button10 to Button15 instead
                        // of named ones.
                        if (j == "JoyButton10")
                        {
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).Clear();
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).AddButton(Global.xBoxController.Button10);

                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).Clear();
                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).AddButton(Global.xBoxController.Button10);
                        }
                        if (j == "JoyButton11")
                        {
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).Clear();
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).AddButton(Global.xBoxController.Button11);

                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).Clear();
                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).AddButton(Global.xBoxController.Button11);
                        }
                        if (j == "JoyButton12")
                        {
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).Clear();
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).AddButton(Global.xBoxController.Button12);

                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).Clear();
                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).AddButton(Global.xBoxController.Button12);
                        }
                        if (j == "JoyButton13")
                        {
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).Clear();
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).AddButton(Global.xBoxController.Button13);

                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).Clear();
                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).AddButton(Global.xBoxController.Button13);
                        }
                        if (j == "JoyButton14")
                        {
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).Clear();
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).AddButton(Global.xBoxController.Button14);

                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).Clear();
                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).AddButton(Global.xBoxController.Button14);
                        }
                        if (j == "JoyButton15")
                        {
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).Clear();
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).AddButton(Global.xBoxController.Button15);

                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).Clear();
                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).AddButton(Global.xBoxController.Button15);
                        }
                    }
                    else if (_joystickNumber == 1)
                    {
                        // Joystick 1 uses the second controller field, created with index 1. It
                        // follows the same name-to-button table as joystick 0.
                        if (Global.xBoxController2 == null)
                            Global.xBoxController2 = new ControllerXbox360(1);
                        // Example: code 0 from joystick 1 binds both sessions' button to the
                        // second controller's A.
                        if (j == "JoyButtonA")
                        {
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).Clear();
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).AddButton(Global.xBoxController2.A);

                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).Clear();
                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).AddButton(Global.xBoxController2.A);
                        }
                        if (j == "JoyButtonB")
                        {
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).Clear();
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).AddButton(Global.xBoxController2.B);

                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).Clear();
                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).AddButton(Global.xBoxController2.B);
                        }
                        if (j == "JoyButtonX")
                        {
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).Clear();
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).AddButton(Global.xBoxController2.X);

                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).Clear();
                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).AddButton(Global.xBoxController2.X);
                        }
                        if (j == "JoyButtonY")
                        {
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).Clear();
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).AddButton(Global.xBoxController2.Y);

                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).Clear();
                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).AddButton(Global.xBoxController2.Y);
                        }
                        if (j == "JoyButtonLB")
                        {
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).Clear();
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).AddButton(Global.xBoxController2.LB);

                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).Clear();
                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).AddButton(Global.xBoxController2.LB);
                        }
                        if (j == "JoyButtonRB")
                        {
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).Clear();
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).AddButton(Global.xBoxController2.RB);

                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).Clear();
                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).AddButton(Global.xBoxController2.RB);
                        }
                        if (j == "JoyButtonBack")
                        {
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).Clear();
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).AddButton(Global.xBoxController2.Back);

                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).Clear();
                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).AddButton(Global.xBoxController2.Back);
                        }
                        if (j == "JoyButtonStart")
                        {
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).Clear();
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).AddButton(Global.xBoxController2.Start);

                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).Clear();
                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).AddButton(Global.xBoxController2.Start);
                        }
                        if (j == "JoyButtonLSC")
                        {
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).Clear();
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).AddButton(Global.xBoxController2.LeftStickClick);

                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).Clear();
                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).AddButton(Global.xBoxController2.LeftStickClick);
                        }
                        if (j == "JoyButtonRSC")
                        {
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).Clear();
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).AddButton(Global.xBoxController2.RightStickClick);

                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).Clear();
                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).AddButton(Global.xBoxController2.RightStickClick);
                        }
                        if (j == "JoyButton10")
                        {
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).Clear();
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).AddButton(Global.xBoxController2.Button10);

                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).Clear();
                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).AddButton(Global.xBoxController2.Button10);
                        }
                        if (j == "JoyButton11")
                        {
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).Clear();
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).AddButton(Global.xBoxController2.Button11);

                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).Clear();
                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).AddButton(Global.xBoxController2.Button11);
                        }
                        if (j == "JoyButton12")
                        {
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).Clear();
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).AddButton(Global.xBoxController2.Button12);

                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).Clear();
                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).AddButton(Global.xBoxController2.Button12);
                        }
                        if (j == "JoyButton13")
                        {
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).Clear();
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).AddButton(Global.xBoxController2.Button13);

                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).Clear();
                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).AddButton(Global.xBoxController2.Button13);
                        }
                        if (j == "JoyButton14")
                        {
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).Clear();
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).AddButton(Global.xBoxController2.Button14);

                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).Clear();
                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).AddButton(Global.xBoxController2.Button14);
                        }
                        if (j == "JoyButton15")
                        {
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).Clear();
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).AddButton(Global.xBoxController2.Button15);

                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).Clear();
                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).AddButton(Global.xBoxController2.Button15);
                        }
                    }
                    else if (_joystickNumber == 2)
                    {
                        // Joystick 2 uses the third controller field, created with index 2. The
                        // table is the same.
                        if (Global.xBoxController3 == null)
                            Global.xBoxController3 = new ControllerXbox360(2);
                        if (j == "JoyButtonA")
                        {
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).Clear();
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).AddButton(Global.xBoxController3.A);

                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).Clear();
                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).AddButton(Global.xBoxController3.A);
                        }
                        if (j == "JoyButtonB")
                        {
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).Clear();
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).AddButton(Global.xBoxController3.B);

                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).Clear();
                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).AddButton(Global.xBoxController3.B);
                        }
                        if (j == "JoyButtonX")
                        {
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).Clear();
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).AddButton(Global.xBoxController3.X);

                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).Clear();
                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).AddButton(Global.xBoxController3.X);
                        }
                        if (j == "JoyButtonY")
                        {
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).Clear();
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).AddButton(Global.xBoxController3.Y);

                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).Clear();
                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).AddButton(Global.xBoxController3.Y);
                        }
                        if (j == "JoyButtonLB")
                        {
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).Clear();
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).AddButton(Global.xBoxController3.LB);

                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).Clear();
                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).AddButton(Global.xBoxController3.LB);
                        }
                        if (j == "JoyButtonRB")
                        {
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).Clear();
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).AddButton(Global.xBoxController3.RB);

                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).Clear();
                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).AddButton(Global.xBoxController3.RB);
                        }
                        if (j == "JoyButtonBack")
                        {
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).Clear();
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).AddButton(Global.xBoxController3.Back);

                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).Clear();
                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).AddButton(Global.xBoxController3.Back);
                        }
                        if (j == "JoyButtonStart")
                        {
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).Clear();
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).AddButton(Global.xBoxController3.Start);

                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).Clear();
                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).AddButton(Global.xBoxController3.Start);
                        }
                        if (j == "JoyButtonLSC")
                        {
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).Clear();
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).AddButton(Global.xBoxController3.LeftStickClick);

                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).Clear();
                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).AddButton(Global.xBoxController3.LeftStickClick);
                        }
                        if (j == "JoyButtonRSC")
                        {
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).Clear();
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).AddButton(Global.xBoxController3.RightStickClick);

                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).Clear();
                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).AddButton(Global.xBoxController3.RightStickClick);
                        }
                        if (j == "JoyButton10")
                        {
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).Clear();
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).AddButton(Global.xBoxController3.Button10);

                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).Clear();
                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).AddButton(Global.xBoxController3.Button10);
                        }
                        if (j == "JoyButton11")
                        {
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).Clear();
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).AddButton(Global.xBoxController3.Button11);

                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).Clear();
                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).AddButton(Global.xBoxController3.Button11);
                        }
                        if (j == "JoyButton12")
                        {
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).Clear();
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).AddButton(Global.xBoxController3.Button12);

                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).Clear();
                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).AddButton(Global.xBoxController3.Button12);
                        }
                        if (j == "JoyButton13")
                        {
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).Clear();
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).AddButton(Global.xBoxController3.Button13);

                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).Clear();
                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).AddButton(Global.xBoxController3.Button13);
                        }
                        if (j == "JoyButton14")
                        {
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).Clear();
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).AddButton(Global.xBoxController3.Button14);

                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).Clear();
                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).AddButton(Global.xBoxController3.Button14);
                        }
                        if (j == "JoyButton15")
                        {
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).Clear();
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).AddButton(Global.xBoxController3.Button15);

                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).Clear();
                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).AddButton(Global.xBoxController3.Button15);
                        }
                    }
                    else if (_joystickNumber == 3)
                    {
                        // Joystick 3 uses the fourth controller field, created with index 3. The
                        // table is the same.
                        if (Global.xBoxController4 == null)
                            Global.xBoxController4 = new ControllerXbox360(3);
                        if (j == "JoyButtonA")
                        {
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).Clear();
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).AddButton(Global.xBoxController4.A);

                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).Clear();
                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).AddButton(Global.xBoxController4.A);
                        }
                        if (j == "JoyButtonB")
                        {
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).Clear();
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).AddButton(Global.xBoxController4.B);

                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).Clear();
                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).AddButton(Global.xBoxController4.B);
                        }
                        if (j == "JoyButtonX")
                        {
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).Clear();
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).AddButton(Global.xBoxController4.X);

                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).Clear();
                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).AddButton(Global.xBoxController4.X);
                        }
                        if (j == "JoyButtonY")
                        {
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).Clear();
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).AddButton(Global.xBoxController4.Y);

                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).Clear();
                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).AddButton(Global.xBoxController4.Y);
                        }
                        if (j == "JoyButtonLB")
                        {
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).Clear();
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).AddButton(Global.xBoxController4.LB);

                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).Clear();
                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).AddButton(Global.xBoxController4.LB);
                        }
                        if (j == "JoyButtonRB")
                        {
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).Clear();
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).AddButton(Global.xBoxController4.RB);

                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).Clear();
                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).AddButton(Global.xBoxController4.RB);
                        }
                        if (j == "JoyButtonBack")
                        {
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).Clear();
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).AddButton(Global.xBoxController4.Back);

                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).Clear();
                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).AddButton(Global.xBoxController4.Back);
                        }
                        if (j == "JoyButtonStart")
                        {
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).Clear();
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).AddButton(Global.xBoxController4.Start);

                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).Clear();
                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).AddButton(Global.xBoxController4.Start);
                        }
                        if (j == "JoyButtonLSC")
                        {
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).Clear();
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).AddButton(Global.xBoxController4.LeftStickClick);

                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).Clear();
                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).AddButton(Global.xBoxController4.LeftStickClick);
                        }
                        if (j == "JoyButtonRSC")
                        {
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).Clear();
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).AddButton(Global.xBoxController4.RightStickClick);

                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).Clear();
                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).AddButton(Global.xBoxController4.RightStickClick);
                        }
                        if (j == "JoyButton10")
                        {
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).Clear();
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).AddButton(Global.xBoxController4.Button10);

                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).Clear();
                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).AddButton(Global.xBoxController4.Button10);
                        }
                        if (j == "JoyButton11")
                        {
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).Clear();
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).AddButton(Global.xBoxController4.Button11);

                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).Clear();
                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).AddButton(Global.xBoxController4.Button11);
                        }
                        if (j == "JoyButton12")
                        {
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).Clear();
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).AddButton(Global.xBoxController4.Button12);

                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).Clear();
                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).AddButton(Global.xBoxController4.Button12);
                        }
                        if (j == "JoyButton13")
                        {
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).Clear();
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).AddButton(Global.xBoxController4.Button13);

                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).Clear();
                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).AddButton(Global.xBoxController4.Button13);
                        }
                        if (j == "JoyButton14")
                        {
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).Clear();
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).AddButton(Global.xBoxController4.Button14);

                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).Clear();
                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).AddButton(Global.xBoxController4.Button14);
                        }
                        if (j == "JoyButton15")
                        {
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).Clear();
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).AddButton(Global.xBoxController4.Button15);

                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).Clear();
                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).AddButton(Global.xBoxController4.Button15);
                        }
                    }
                    // Raised after every player-one joystick-button capture, even when no live
                    // binding was changed.
                    Global.IsPlayerOneAxisReset = true;
                }
            }
            // Live rebinding for axis captures. It follows the same pattern, but each axis code
            // selects a stick direction, trigger or POV direction of the chosen controller.
            if (_controlType == "joystickAxis")
            {
                if (player == 1)
                {
                    // Name from GetProperJoystickAxisValue, for example code 100 gives "JoyAxis0".
                    // "unknown" leaves the live binding unchanged.
                    string a = GetProperJoystickAxisValue();

                    Session playerSession = Global.PlayerSession;
                    Session pausePersonSession = Global.PausePersonSession;

                    if (_joystickNumber == 0)
                    {
                        if (Global.xBoxController == null)
                            Global.xBoxController = new ControllerXbox360(0);
                        // Axis codes 0 to 3 are the right stick: right, left, down and up, in that
                        // order.
                        if (a == "JoyAxis0")
                        {
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).Clear();
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).AddButton(Global.xBoxController.RSRight);

                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).Clear();
                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).AddButton(Global.xBoxController.RSRight);
                        }
                        if (a == "JoyAxis1")
                        {
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).Clear();
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).AddButton(Global.xBoxController.RSLeft);

                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).Clear();
                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).AddButton(Global.xBoxController.RSLeft);
                        }
                        if (a == "JoyAxis2")
                        {
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).Clear();
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).AddButton(Global.xBoxController.RSDown);

                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).Clear();
                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).AddButton(Global.xBoxController.RSDown);
                        }
                        if (a == "JoyAxis3")
                        {
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).Clear();
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).AddButton(Global.xBoxController.RSUp);

                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).Clear();
                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).AddButton(Global.xBoxController.RSUp);
                        }
                        // Axis codes 4 and 5 bind LT and RT.
                        if (a == "JoyAxis4")
                        {
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).Clear();
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).AddButton(Global.xBoxController.LT);

                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).Clear();
                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).AddButton(Global.xBoxController.LT);
                        }
                        if (a == "JoyAxis5")
                        {
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).Clear();
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).AddButton(Global.xBoxController.RT);

                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).Clear();
                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).AddButton(Global.xBoxController.RT);
                        }
                        // Axis codes 6 to 9 are the left stick: right, left, down and up.
                        if (a == "JoyAxis6")
                        {
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).Clear();
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).AddButton(Global.xBoxController.LSRight);

                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).Clear();
                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).AddButton(Global.xBoxController.LSRight);
                        }
                        if (a == "JoyAxis7")
                        {
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).Clear();
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).AddButton(Global.xBoxController.LSLeft);

                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).Clear();
                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).AddButton(Global.xBoxController.LSLeft);
                        }
                        if (a == "JoyAxis8")
                        {
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).Clear();
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).AddButton(Global.xBoxController.LSDown);

                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).Clear();
                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).AddButton(Global.xBoxController.LSDown);
                        }
                        if (a == "JoyAxis9")
                        {
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).Clear();
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).AddButton(Global.xBoxController.LSUp);

                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).Clear();
                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).AddButton(Global.xBoxController.LSUp);
                        }
                        // Axis codes 10 and 11 bind the controller's Vlt and Vrt buttons.
                        if (a == "JoyAxis10")
                        {
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).Clear();
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).AddButton(Global.xBoxController.Vlt);

                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).Clear();
                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).AddButton(Global.xBoxController.Vlt);
                        }
                        if (a == "JoyAxis11")
                        {
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).Clear();
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).AddButton(Global.xBoxController.Vrt);

                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).Clear();
                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).AddButton(Global.xBoxController.Vrt);
                        }
                        // Axis codes 12 to 15 are the POV directions: right, left, down and up.
                        if (a == "JoyAxis12")
                        {
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).Clear();
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).AddButton(Global.xBoxController.PovRight);

                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).Clear();
                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).AddButton(Global.xBoxController.PovRight);
                        }
                        if (a == "JoyAxis13")
                        {
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).Clear();
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).AddButton(Global.xBoxController.PovLeft);

                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).Clear();
                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).AddButton(Global.xBoxController.PovLeft);
                        }
                        if (a == "JoyAxis14")
                        {
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).Clear();
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).AddButton(Global.xBoxController.PovDown);

                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).Clear();
                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).AddButton(Global.xBoxController.PovDown);
                        }
                        if (a == "JoyAxis15")
                        {
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).Clear();
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).AddButton(Global.xBoxController.PovUp);

                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).Clear();
                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).AddButton(Global.xBoxController.PovUp);
                        }
                    }
                    else if (_joystickNumber == 1)
                    {
                        // Joystick 1 uses the same axis table on the second controller field,
                        // created with index 1 if missing.
                        if (Global.xBoxController2 == null)
                            Global.xBoxController2 = new ControllerXbox360(1);
                        if (a == "JoyAxis0")
                        {
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).Clear();
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).AddButton(Global.xBoxController2.RSRight);

                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).Clear();
                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).AddButton(Global.xBoxController2.RSRight);
                        }
                        if (a == "JoyAxis1")
                        {
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).Clear();
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).AddButton(Global.xBoxController2.RSLeft);

                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).Clear();
                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).AddButton(Global.xBoxController2.RSLeft);
                        }
                        if (a == "JoyAxis2")
                        {
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).Clear();
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).AddButton(Global.xBoxController2.RSDown);

                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).Clear();
                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).AddButton(Global.xBoxController2.RSDown);
                        }
                        if (a == "JoyAxis3")
                        {
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).Clear();
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).AddButton(Global.xBoxController2.RSUp);

                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).Clear();
                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).AddButton(Global.xBoxController2.RSUp);
                        }
                        if (a == "JoyAxis4")
                        {
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).Clear();
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).AddButton(Global.xBoxController2.LT);

                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).Clear();
                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).AddButton(Global.xBoxController2.LT);
                        }
                        if (a == "JoyAxis5")
                        {
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).Clear();
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).AddButton(Global.xBoxController2.RT);

                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).Clear();
                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).AddButton(Global.xBoxController2.RT);
                        }
                        if (a == "JoyAxis6")
                        {
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).Clear();
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).AddButton(Global.xBoxController2.LSRight);

                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).Clear();
                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).AddButton(Global.xBoxController2.LSRight);
                        }
                        if (a == "JoyAxis7")
                        {
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).Clear();
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).AddButton(Global.xBoxController2.LSLeft);

                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).Clear();
                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).AddButton(Global.xBoxController2.LSLeft);
                        }
                        if (a == "JoyAxis8")
                        {
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).Clear();
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).AddButton(Global.xBoxController2.LSDown);

                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).Clear();
                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).AddButton(Global.xBoxController2.LSDown);
                        }
                        if (a == "JoyAxis9")
                        {
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).Clear();
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).AddButton(Global.xBoxController2.LSUp);

                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).Clear();
                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).AddButton(Global.xBoxController2.LSUp);
                        }
                        if (a == "JoyAxis10")
                        {
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).Clear();
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).AddButton(Global.xBoxController2.Vlt);

                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).Clear();
                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).AddButton(Global.xBoxController2.Vlt);
                        }
                        if (a == "JoyAxis11")
                        {
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).Clear();
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).AddButton(Global.xBoxController2.Vrt);

                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).Clear();
                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).AddButton(Global.xBoxController2.Vrt);
                        }
                        if (a == "JoyAxis12")
                        {
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).Clear();
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).AddButton(Global.xBoxController2.PovRight);

                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).Clear();
                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).AddButton(Global.xBoxController2.PovRight);
                        }
                        if (a == "JoyAxis13")
                        {
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).Clear();
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).AddButton(Global.xBoxController2.PovLeft);

                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).Clear();
                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).AddButton(Global.xBoxController2.PovLeft);
                        }
                        if (a == "JoyAxis14")
                        {
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).Clear();
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).AddButton(Global.xBoxController2.PovDown);

                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).Clear();
                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).AddButton(Global.xBoxController2.PovDown);
                        }
                        if (a == "JoyAxis15")
                        {
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).Clear();
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).AddButton(Global.xBoxController2.PovUp);

                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).Clear();
                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).AddButton(Global.xBoxController2.PovUp);
                        }
                    }
                    else if (_joystickNumber == 2)
                    {
                        // Joystick 2 uses the same axis table on the third controller field.
                        if (Global.xBoxController3 == null)
                            Global.xBoxController3 = new ControllerXbox360(2);
                        if (a == "JoyAxis0")
                        {
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).Clear();
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).AddButton(Global.xBoxController3.RSRight);

                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).Clear();
                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).AddButton(Global.xBoxController3.RSRight);
                        }
                        if (a == "JoyAxis1")
                        {
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).Clear();
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).AddButton(Global.xBoxController3.RSLeft);

                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).Clear();
                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).AddButton(Global.xBoxController3.RSLeft);
                        }
                        if (a == "JoyAxis2")
                        {
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).Clear();
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).AddButton(Global.xBoxController3.RSDown);

                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).Clear();
                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).AddButton(Global.xBoxController3.RSDown);
                        }
                        if (a == "JoyAxis3")
                        {
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).Clear();
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).AddButton(Global.xBoxController3.RSUp);

                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).Clear();
                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).AddButton(Global.xBoxController3.RSUp);
                        }
                        if (a == "JoyAxis4")
                        {
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).Clear();
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).AddButton(Global.xBoxController3.LT);

                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).Clear();
                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).AddButton(Global.xBoxController3.LT);
                        }
                        if (a == "JoyAxis5")
                        {
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).Clear();
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).AddButton(Global.xBoxController3.RT);

                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).Clear();
                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).AddButton(Global.xBoxController3.RT);
                        }
                        if (a == "JoyAxis6")
                        {
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).Clear();
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).AddButton(Global.xBoxController3.LSRight);

                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).Clear();
                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).AddButton(Global.xBoxController3.LSRight);
                        }
                        if (a == "JoyAxis7")
                        {
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).Clear();
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).AddButton(Global.xBoxController3.LSLeft);

                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).Clear();
                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).AddButton(Global.xBoxController3.LSLeft);
                        }
                        if (a == "JoyAxis8")
                        {
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).Clear();
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).AddButton(Global.xBoxController3.LSDown);

                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).Clear();
                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).AddButton(Global.xBoxController3.LSDown);
                        }
                        if (a == "JoyAxis9")
                        {
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).Clear();
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).AddButton(Global.xBoxController3.LSUp);

                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).Clear();
                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).AddButton(Global.xBoxController3.LSUp);
                        }
                        if (a == "JoyAxis10")
                        {
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).Clear();
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).AddButton(Global.xBoxController3.Vlt);

                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).Clear();
                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).AddButton(Global.xBoxController3.Vlt);
                        }
                        if (a == "JoyAxis11")
                        {
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).Clear();
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).AddButton(Global.xBoxController3.Vrt);

                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).Clear();
                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).AddButton(Global.xBoxController3.Vrt);
                        }
                        if (a == "JoyAxis12")
                        {
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).Clear();
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).AddButton(Global.xBoxController3.PovRight);

                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).Clear();
                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).AddButton(Global.xBoxController3.PovRight);
                        }
                        if (a == "JoyAxis13")
                        {
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).Clear();
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).AddButton(Global.xBoxController3.PovLeft);

                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).Clear();
                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).AddButton(Global.xBoxController3.PovLeft);
                        }
                        if (a == "JoyAxis14")
                        {
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).Clear();
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).AddButton(Global.xBoxController3.PovDown);

                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).Clear();
                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).AddButton(Global.xBoxController3.PovDown);
                        }
                        if (a == "JoyAxis15")
                        {
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).Clear();
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).AddButton(Global.xBoxController3.PovUp);

                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).Clear();
                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).AddButton(Global.xBoxController3.PovUp);
                        }
                    }
                    else if (_joystickNumber == 3)
                    {
                        // Joystick 3 uses the same axis table on the fourth controller field.
                        if (Global.xBoxController4 == null)
                            Global.xBoxController4 = new ControllerXbox360(3);
                        if (a == "JoyAxis0")
                        {
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).Clear();
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).AddButton(Global.xBoxController4.RSRight);

                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).Clear();
                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).AddButton(Global.xBoxController4.RSRight);
                        }
                        if (a == "JoyAxis1")
                        {
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).Clear();
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).AddButton(Global.xBoxController4.RSLeft);

                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).Clear();
                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).AddButton(Global.xBoxController4.RSLeft);
                        }
                        if (a == "JoyAxis2")
                        {
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).Clear();
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).AddButton(Global.xBoxController4.RSDown);

                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).Clear();
                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).AddButton(Global.xBoxController4.RSDown);
                        }
                        if (a == "JoyAxis3")
                        {
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).Clear();
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).AddButton(Global.xBoxController4.RSUp);

                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).Clear();
                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).AddButton(Global.xBoxController4.RSUp);
                        }
                        if (a == "JoyAxis4")
                        {
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).Clear();
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).AddButton(Global.xBoxController4.LT);

                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).Clear();
                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).AddButton(Global.xBoxController4.LT);
                        }
                        if (a == "JoyAxis5")
                        {
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).Clear();
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).AddButton(Global.xBoxController4.RT);

                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).Clear();
                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).AddButton(Global.xBoxController4.RT);
                        }
                        if (a == "JoyAxis6")
                        {
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).Clear();
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).AddButton(Global.xBoxController4.LSRight);

                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).Clear();
                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).AddButton(Global.xBoxController4.LSRight);
                        }
                        if (a == "JoyAxis7")
                        {
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).Clear();
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).AddButton(Global.xBoxController4.LSLeft);

                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).Clear();
                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).AddButton(Global.xBoxController4.LSLeft);
                        }
                        if (a == "JoyAxis8")
                        {
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).Clear();
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).AddButton(Global.xBoxController4.LSDown);

                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).Clear();
                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).AddButton(Global.xBoxController4.LSDown);
                        }
                        if (a == "JoyAxis9")
                        {
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).Clear();
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).AddButton(Global.xBoxController4.LSUp);

                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).Clear();
                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).AddButton(Global.xBoxController4.LSUp);
                        }
                        if (a == "JoyAxis10")
                        {
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).Clear();
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).AddButton(Global.xBoxController4.Vlt);

                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).Clear();
                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).AddButton(Global.xBoxController4.Vlt);
                        }
                        if (a == "JoyAxis11")
                        {
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).Clear();
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).AddButton(Global.xBoxController4.Vrt);

                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).Clear();
                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).AddButton(Global.xBoxController4.Vrt);
                        }
                        if (a == "JoyAxis12")
                        {
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).Clear();
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).AddButton(Global.xBoxController4.PovRight);

                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).Clear();
                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).AddButton(Global.xBoxController4.PovRight);
                        }
                        if (a == "JoyAxis13")
                        {
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).Clear();
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).AddButton(Global.xBoxController4.PovLeft);

                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).Clear();
                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).AddButton(Global.xBoxController4.PovLeft);
                        }
                        if (a == "JoyAxis14")
                        {
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).Clear();
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).AddButton(Global.xBoxController4.PovDown);

                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).Clear();
                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).AddButton(Global.xBoxController4.PovDown);
                        }
                        if (a == "JoyAxis15")
                        {
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).Clear();
                            playerSession.Controller.Button(_playerPrefix + controlToUpdate).AddButton(Global.xBoxController4.PovUp);

                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).Clear();
                            pausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).AddButton(Global.xBoxController4.PovUp);
                        }
                    }
                    // The same flag is raised after every player-one axis capture.
                    Global.IsPlayerOneAxisReset = true;
                }
            }
            // Keyboard capture: both buttons are cleared and given the captured key, so any
            // earlier joystick or mouse binding for this control is dropped.
            if (_controlType == "key")
            {
                if (player == 1)
                {
                    Global.PlayerSession.Controller.Button(_playerPrefix + controlToUpdate).Clear();
                    Global.PlayerSession.Controller.Button(_playerPrefix + controlToUpdate).AddKey(_key);

                    Global.PausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).Clear();
                    Global.PausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).AddKey(_key);

                    Global.IsPlayerOneAxisReset = true;
                }
            }
            // Mouse capture: the same replacement, done with AddMouseButton.
            if (_controlType == "mouse")
            {
                if (player == 1)
                {
                    Global.PlayerSession.Controller.Button(_playerPrefix + controlToUpdate).Clear();
                    Global.PlayerSession.Controller.Button(_playerPrefix + controlToUpdate).AddMouseButton(_mouseButton);

                    Global.PausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).Clear();
                    Global.PausePersonSession.Controller.Button(_pausePersonPrefix + controlToUpdate).AddMouseButton(_mouseButton);

                    Global.IsPlayerOneAxisReset = true;
                }
            }
            // The controls panel is rebuilt exactly as in SetDefaults, at a fixed (10, 10).
            List<PauseMenuControlOptions> pauseMenuControlOptions = GetEntities<PauseMenuControlOptions>();
            foreach (PauseMenuControlOptions a in pauseMenuControlOptions)
                a.Destroy();
            PauseMenuControlOptions.IsDestroy = false;
            PauseMenuBackground.IsDestroy = true;
            Scene.Add(new PauseMenuControlOptions(10, 10));
            // Both countdowns start at 10 whatever control was bound. If a gate flag is already
            // false, clearing it at the end of the countdown changes nothing.
            _changeStartToFalse = true;
            _changeStartTimer = 10;
            _changeEscapeToFalse = true;
            _changeEscapeTimer = 10;
            // Plays a confirmation sound through SoundManager.
            SoundManager.PlayRequestedSound("_openTwo", 1.0f);
        }

        /// <summary>
        /// Maps button codes 0 to 15 to the names the saved data and UpdateKeyData compare against:
        /// 0 A, 1 B, 2 X, 3 Y, 4 LB, 5 RB, 6 Back, 7 Start, 8 LSC, 9 RSC, 10 to 15 numbered. Codes
        /// 16 to 99 give "unknown".
        /// </summary>
        private string GetProperJoystickButtonValue()
        {
            if (_anyJoyButton == 0)
                return "JoyButtonA";
            else if (_anyJoyButton == 1)
                return "JoyButtonB";
            else if (_anyJoyButton == 2)
                return "JoyButtonX";
            else if (_anyJoyButton == 3)
                return "JoyButtonY";
            else if (_anyJoyButton == 4)
                return "JoyButtonLB";
            else if (_anyJoyButton == 5)
                return "JoyButtonRB";
            else if (_anyJoyButton == 6)
                return "JoyButtonBack";
            else if (_anyJoyButton == 7)
                return "JoyButtonStart";
            else if (_anyJoyButton == 8)
                return "JoyButtonLSC";
            else if (_anyJoyButton == 9)
                return "JoyButtonRSC";
            else if (_anyJoyButton == 10)
                return "JoyButton10";
            else if (_anyJoyButton == 11)
                return "JoyButton11";
            else if (_anyJoyButton == 12)
                return "JoyButton12";
            else if (_anyJoyButton == 13)
                return "JoyButton13";
            else if (_anyJoyButton == 14)
                return "JoyButton14";
            else if (_anyJoyButton == 15)
                return "JoyButton15";
            else
                return "unknown";
        }

        /// <summary>
        /// Maps axis codes 100 to 115 to "JoyAxis0" to "JoyAxis15" by subtracting 100, for example
        /// 107 gives "JoyAxis7". Any other code gives "unknown".
        /// </summary>
        private string GetProperJoystickAxisValue()
        {
            if (_anyJoyButton == 100)
                return "JoyAxis0";
            else if (_anyJoyButton == 101)
                return "JoyAxis1";
            else if (_anyJoyButton == 102)
                return "JoyAxis2";
            else if (_anyJoyButton == 103)
                return "JoyAxis3";
            else if (_anyJoyButton == 104)
                return "JoyAxis4";
            else if (_anyJoyButton == 105)
                return "JoyAxis5";
            else if (_anyJoyButton == 106)
                return "JoyAxis6";
            else if (_anyJoyButton == 107)
                return "JoyAxis7";
            else if (_anyJoyButton == 108)
                return "JoyAxis8";
            else if (_anyJoyButton == 109)
                return "JoyAxis9";
            else if (_anyJoyButton == 110)
                return "JoyAxis10";
            else if (_anyJoyButton == 111)
                return "JoyAxis11";
            else if (_anyJoyButton == 112)
                return "JoyAxis12";
            else if (_anyJoyButton == 113)
                return "JoyAxis13";
            else if (_anyJoyButton == 114)
                return "JoyAxis14";
            else if (_anyJoyButton == 115)
                return "JoyAxis15";
            else
                return "unknown";
        }

        

        /// <summary>
        /// Closes the cursor when Update sees PPEscape. It removes every sound and music marker,
        /// releases the escape button, then removes this entity.
        /// </summary>
        public void Destroy()
        {
            List<PauseMenuAudioX> pauseMenuAudioXs = GetEntities<PauseMenuAudioX>();
            foreach (PauseMenuAudioX a in pauseMenuAudioXs)
                a.Destroy();
            List<PauseMenuMusicX> pauseMenuMusicXs = GetEntities<PauseMenuMusicX>();
            foreach (PauseMenuMusicX a in pauseMenuMusicXs)
                a.Destroy();
            // Releases the forced state that the main panel's row 230 puts on PPEscape, so the
            // button follows real input again after the menu closes.
            Global.PausePersonSession.Controller.Button("PPEscape").ReleaseState();
            // The entity is removed after its markers are destroyed and the escape button is
            // released.
            RemoveSelf();
        }

        public override void Render()
        {
            base.Render();
        }
    }
}
