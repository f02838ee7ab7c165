/*
 * Keeps the game's shared state in static fields of one class: entity type tags, controller and
 * session handles, the running Game, speeds, health values, event flags and the score. Program
 * fills GAME and the sessions at startup. Every other field is read and written directly by the
 * code that uses it, with no method to reset them. The only logic is ColorChanger, which flips an
 * entity's colour on a shared timer, plus two helpers that spell out a string as one entity per
 * character.
 */
using Otter;
using System;
using GiraffeRoller.ui;
using GiraffeRoller.entities;
using GiraffeRoller.Utility;

class Global
{
    /// <summary>
    /// Values start at 0 and follow declaration order, so inserting a member in the middle shifts
    /// the number of every member after it.
    /// </summary>
    public enum Type
    {
        PLAYER,
        SOLID,
        NUMBERS,
        MENUBUBBLE,
        SMALLNUMBERS,
        PRESSKEYNUMBERS,
        PAUSEMENUNUMBERS,
        WILDGIRAFFE,
        RUNNINGWILDGIRAFFE,
        BOSS,
        CHARGINGCOLLIDER,
        POWER,
        WATERTOWER,
        WAREHOUSE,
        GIRAFFESSTOLEN,
        WATERDROP,
        PLAYERHEALTH,
        CONCRETEBLOCK,
        ROCKET
    }
    public static Session PlayerSession;
    public static Session PausePersonSession;

    public static ControllerXbox360 xBoxController;
    public static ControllerXbox360 xBoxController2;
    public static ControllerXbox360 xBoxController3;
    public static ControllerXbox360 xBoxController4;

    public static Game GAME = null;

    public static Player player = null;

    public static PausePerson pausePerson = null;

    public static Camera cam = new Camera(0, 0);

    public static string PlayerOneHighScoreName = "";
    public static string PlayerOneOldHighScoreName = "";

    /// <summary>
    /// This is the window size. Program creates the game at 720 by 480 and then sets the window to
    /// MW by MH, twice each dimension.
    /// </summary>
    public const int MW = 1440;

    public const int MH = 960;

    public const int GRID_WIDTH = 16;

    public const int GRID_HEIGHT = 16;

    public const int AIRGRID_WIDTH = 16;

    public const int AIRGRID_HEIGHT = 16;

    public static float PlayerX = 0;

    public static float PlayerY = 0;

    public static float PlayerSpeed = 1;

    public static int PlayerLives = 0;

    public static int PlayerExtraLifeThreshold = 30000;

    public static int PlayerHealth = 1000;

    public static string PlayerCurrentAnim = "";

    public static long Score = 0;

    public static float PlayerFiredWaterSpeed = 6;

    public static Speed PlayerFakeSpeed = new Speed(100f);

    public static bool StopPlayerCharge = false;

    public static int BossHealth = 10;

    public static int WarehouseHealth = 9;

    public static int PowerHealth = 7;

    public static int WaterHealth = 6;

    public static int Boss = 5000;

    public static Speed BossSpeed = new Speed(0.5f);

    public static int NumberOfGiraffesCollected = 0;

    public static bool EventTwoCanKillPower = false;

    public static bool EventThreeCanKillWarehouse = false;

    public static bool EventFourCanKillBoss = false;

    public static bool TriggerEnd = false;

    public static Music music = new Music("assets/sfx/heute/CricketAmbience.ogg", true);

    public static bool IsGamePaused = false;

    public static bool StuckInLoop;

    public static bool IsPlayerOneAxisReset = false;

    public static float wildGiraffeSpeed = 0.1f;

    public static float troopSpeed = 0.1f;

    public static float enemyBulletSpeed = 3f;

    public static float rocketSpeed = 6f;

    /// <summary>
    /// All callers share _isColor and _colorChanger, so every call from any entity advances one
    /// common timer. With rateOfChange 3 and the initial counter of 3, calls one to three show the
    /// second colour. The fourth call toggles and shows the first colour for three calls, and so
    /// on. rateOfChange is only read when the counter reaches zero, and a value of 0 or less
    /// toggles on every call.
    /// </summary>
    public static void ColorChanger(Entity _flash, Color _firstColor, Color _secondColor, int rateOfChange = 3)
    {
        if (_colorChanger <= 0)
        {
            if (_isColor)
            {
                _isColor = false;
            }
            else
                _isColor = true;

            _colorChanger = rateOfChange;
        }

        if (_isColor)
        {
            _flash.Graphic.Color = _firstColor;
        }
        else
            _flash.Graphic.Color = _secondColor;

        if (_colorChanger > 0)
            _colorChanger--;
    }

    public static bool IsScreenShake = false;

    /// <summary>
    /// Adds one MovingNumbers per character at x plus i times spacer, all on the same y, so the
    /// spacing ignores scale. An empty word adds nothing. WriteWordUI below does the same with
    /// NumbersUI.
    /// </summary>
    public static void WriteWord(float x, float y, string word, Color color, float scale, int layer, Scene scene, int destructionTimer, int spacer = 15)
    {
        var _counter = 0;

        for (var i = 0; i < word.Length; i++)
        {
            scene.Add(new MovingNumbers(x + _counter, y, word[i].ToString(), color, scale, layer, destructionTimer));
            _counter += spacer;
        }
    }

    public static void WriteWordUI(float x, float y, string word, Color color, float scale, int layer, Scene scene, int destructionTimer, int spacer = 15)
    {
        var _counter = 0;

        for (var i = 0; i < word.Length; i++)
        {
            scene.Add(new NumbersUI(x + _counter, y, word[i].ToString(), color, scale, layer, destructionTimer));
            _counter += spacer;
        }
    }

    public static int Done = 0;
    public static int CameraTimer = 3;
    /// <summary>
    /// Drawn once when the class is first initialized, so it keeps that value for the whole run
    /// unless assigned elsewhere.
    /// </summary>
    public static int Drection = Rand.Int(1, 5);

    private static bool _isColor = false;
    private static int _colorChanger = 3;
}
