/*
 * Shows the score as a row of fifteen separate digit entities, and supplies a small glyph entity
 * and a title image for the interface. Score builds its digit entities when it is added to a
 * scene. On each Update it compares the global score with the last value it drew, and only on a
 * change does it call the length-specific method that switches slots on and sets which string
 * index each slot reads; it then pushes one character into each slot. SmallNumbers turns a short
 * key in its c field into a frame of a 5x5 sprite sheet on every Update, so callers change the
 * glyph just by writing c. Title plays a single 480x320 frame.
 */
using System;

using Otter;
using TiledSharp;

using GiraffeRoller.ui.PauseMenu;
namespace GiraffeRoller.ui
{
    /// <summary>
    /// Digit slots are right-aligned: the units slot is always the rightmost, and higher slots are
    /// blanked when the score has fewer digits. The state is three parallel sets of fifteen members
    /// per decimal place (entity, on flag, start index), which the length methods and Update must
    /// keep in step.
    /// </summary>
    class Score : Entity
    {

        /// <summary>
        /// Character count of the score string from the last change; values 1 through 15 each
        /// select one layout method.
        /// </summary>
        public int size = 0;

        /// <summary>
        /// One text entity per decimal place, units through hundred-trillions; each gets a
        /// single-character string, or an empty one, in its c field from Update.
        /// </summary>
        public MovingNumbers place_units;
        public MovingNumbers place_tens;
        public MovingNumbers place_hundreds;
        public MovingNumbers place_thousands;
        public MovingNumbers place_tenThousands;
        public MovingNumbers place_hunThousands;
        public MovingNumbers place_millions;
        public MovingNumbers place_tenMillions;
        public MovingNumbers place_hunMillions;
        public MovingNumbers place_billions;
        public MovingNumbers place_tenBillions;
        public MovingNumbers place_hunBillions;
        public MovingNumbers place_trillions;
        public MovingNumbers place_tenTrillions;
        public MovingNumbers place_hunTrillions;

        /// <summary>
        /// Score value last written to the slots; Update redraws only when Global.Score differs
        /// from it. Because it starts at 0, a score that is still 0 never triggers a redraw, and
        /// the initial slot text stays.
        /// </summary>
        public long holdingNumber = 0;

        /// <summary>
        /// Per-slot switch: true means the slot shows a character from the score string, false
        /// means Update writes an empty string to it.
        /// </summary>
        public bool isUnit = false;
        public bool isTens = false;
        public bool isHundreds = false;
        public bool isThousands = false;
        public bool isTenThousands = false;
        public bool isHunThousands = false;
        public bool isMillions = false;
        public bool isTenMillions = false;
        public bool isHunMillions = false;
        public bool isBillions = false;
        public bool isTenBillions = false;
        public bool isHunBillions = false;
        public bool isTrillions = false;
        public bool isTenTrillions = false;
        public bool isHunTrillions = false;
        

        /// <summary>
        /// Index into the score string that each slot reads; it only matters while the matching
        /// flag is true, and every length method sets it together with that flag.
        /// </summary>
        int unitsStart = 0;
        int tensStart = 0;
        int hunStart = 0;
        int thouStart = 0;
        int tenThouStart = 0;
        int hunThouStart = 0;
        int millStart = 0;
        int tenMillStart = 0;
        int hunMillStart = 0;
        int billStart = 0;
        int tenBillStart = 0;
        int hunBillStart = 0;
        int trillStart = 0;
        int tenTrillStart = 0;
        int hunTrillStart = 0;

        /// <summary>
        /// Left edge and row of the slot line; the constructor overwrites both defaults.
        /// </summary>
        int startingPositionX = 16;
        int startingPositionY = 16;

        /// <summary>
        /// Only records the origin; the slot entities are made in Added, once this entity is in a
        /// scene.
        /// </summary>
        public Score(int spx, int spy) : base()
        {
            startingPositionX = spx;
            startingPositionY = spy;
        }

        /// <summary>
        /// Creates the fifteen slots 8 pixels apart, right to left, from units at X+112 down to
        /// hundred-trillions at X+0. With spx = 16 the units slot sits at x 128 and the
        /// hundred-trillions slot at x 16, all on row spy. The assignment inside each Add call
        /// keeps a reference for Update.
        /// </summary>
        public override void Added()
        {
            base.Added();

            // Units and tens start with the text "0" and every higher slot with a space, so they
            // show this text until the score first changes from 0.
            Global.GAME.Scene.Add(place_units = new MovingNumbers(startingPositionX + 112, startingPositionY , "0", Color.Orange, 1, -10, 0));
            Global.GAME.Scene.Add(place_tens = new MovingNumbers(startingPositionX + 104, startingPositionY, "0", Color.Orange, 1, -10, 0));
            Global.GAME.Scene.Add(place_hundreds = new MovingNumbers(startingPositionX + 96, startingPositionY, " ", Color.Orange, 1, -10, 0));
            Global.GAME.Scene.Add(place_thousands = new MovingNumbers(startingPositionX + 88, startingPositionY, " ", Color.Orange, 1, -10, 0));
            Global.GAME.Scene.Add(place_tenThousands = new MovingNumbers(startingPositionX + 80, startingPositionY, " ", Color.Orange, 1, -10, 0));
            Global.GAME.Scene.Add(place_hunThousands = new MovingNumbers(startingPositionX + 72, startingPositionY, " ", Color.Orange, 1, -10, 0));
            Global.GAME.Scene.Add(place_millions = new MovingNumbers(startingPositionX + 64, startingPositionY, " ", Color.Orange, 1, -10, 0));
            Global.GAME.Scene.Add(place_tenMillions = new MovingNumbers(startingPositionX + 56, startingPositionY, " ", Color.Orange, 1, -10, 0));
            Global.GAME.Scene.Add(place_hunMillions = new MovingNumbers(startingPositionX + 48, startingPositionY, " ", Color.Orange, 1, -10, 0));
            Global.GAME.Scene.Add(place_billions = new MovingNumbers(startingPositionX + 40, startingPositionY, " ", Color.Orange, 1, -10, 0));
            Global.GAME.Scene.Add(place_tenBillions = new MovingNumbers(startingPositionX + 32, startingPositionY, " ", Color.Orange, 1, -10, 0));
            Global.GAME.Scene.Add(place_hunBillions = new MovingNumbers(startingPositionX + 24, startingPositionY, " ", Color.Orange, 1, -10, 0));
            Global.GAME.Scene.Add(place_trillions = new MovingNumbers(startingPositionX + 16, startingPositionY, " ", Color.Orange, 1, -10, 0));
            Global.GAME.Scene.Add(place_tenTrillions = new MovingNumbers(startingPositionX + 8, startingPositionY, " ", Color.Orange, 1, -10, 0));
            Global.GAME.Scene.Add(place_hunTrillions = new MovingNumbers(startingPositionX, startingPositionY, " ", Color.Orange, 1, -10, 0));
        }
        public override void Update()
        {
            base.Update();
            
            // Slot text is rewritten once per score change rather than every frame.
            if(holdingNumber != Global.Score)
            {
                // Number of characters in the score's string form; for example 4321 gives 4, which
                // selects Thousands.
                size = Global.Score.ToString().Length;
                // At most one of these branches matches. A length above 15 matches none, so the
                // flags and start indices from the previous change stay, and the slots keep
                // reading those positions of the new string.
                if (size == 1) Units();
                if (size == 2) Tens();
                if (size == 3) Hundreds();
                if(size == 4) Thousands();
                if(size == 5) TenThousands();
                if(size == 6) HunThousands();
                if(size == 7) Millions();
                if(size == 8) TenMillions();
                if(size == 9) HunMillions();
                if(size == 10) Billions();
                if(size == 11) TenBillions();
                if(size == 12) HunBillions();
                if(size == 13) Trillions();
                if (size == 14) TenTrillions();
                if (size == 15) HunTrillions();

                // Each active slot takes one character at its start index. Tracing 4321 after
                // Thousands: thousands reads index 0 ("4"), hundreds 1 ("3"), tens 2 ("2"), units
                // 3 ("1"), and the eleven higher slots are set to "". For every length from 1 to
                // 15 the start indices stay below size, so Substring stays in range.
                if (isUnit == true) place_units.c = Global.Score.ToString().Substring(unitsStart, 1); else place_units.c = "";
                if (isTens == true) place_tens.c = Global.Score.ToString().Substring(tensStart, 1); else place_tens.c = "";
                if (isHundreds == true) place_hundreds.c = Global.Score.ToString().Substring(hunStart, 1); else place_hundreds.c = "";
                if (isThousands == true) place_thousands.c = Global.Score.ToString().Substring(thouStart, 1); else place_thousands.c = "";
                if (isTenThousands == true) place_tenThousands.c = Global.Score.ToString().Substring(tenThouStart, 1); else place_tenThousands.c = "";
                if (isHunThousands == true) place_hunThousands.c = Global.Score.ToString().Substring(hunThouStart, 1); else place_hunThousands.c = "";
                if (isMillions == true) place_millions.c = Global.Score.ToString().Substring(millStart, 1); else place_millions.c = "";
                if (isTenMillions == true) place_tenMillions.c = Global.Score.ToString().Substring(tenMillStart, 1); else place_tenMillions.c = "";
                if (isHunMillions == true) place_hunMillions.c = Global.Score.ToString().Substring(hunMillStart, 1); else place_hunMillions.c = "";
                if (isBillions == true) place_billions.c = Global.Score.ToString().Substring(billStart, 1); else place_billions.c = "";
                if (isTenBillions == true) place_tenBillions.c = Global.Score.ToString().Substring(tenBillStart, 1); else place_tenBillions.c = "";
                if (isHunBillions == true) place_hunBillions.c = Global.Score.ToString().Substring(hunBillStart, 1); else place_hunBillions.c = "";
                if (isTrillions == true) place_trillions.c = Global.Score.ToString().Substring(trillStart, 1); else place_trillions.c = "";
                if (isTenTrillions == true) place_tenTrillions.c = Global.Score.ToString().Substring(tenTrillStart, 1); else place_tenTrillions.c = "";
                if (isHunTrillions == true) place_hunTrillions.c = Global.Score.ToString().Substring(hunTrillStart, 1); else place_hunTrillions.c = "";
                
                // Stored after the slots are written, so the next Update does nothing until the
                // score moves again.
                holdingNumber = Global.Score;
            }
            
        }
        
        /// <summary>
        /// Layout for a one-character score: only units is on, reading index 0. Every length method
        /// follows one rule: for a string of n characters, the slot k places above units is on when
        /// k &lt; n and reads index n-1-k, and every slot with k &gt;= n is switched off.
        /// </summary>
        public void Units()
        {
            isUnit = true;
            unitsStart = 0;

            isTens = false;
            isHundreds = false;
            isThousands = false;
            isTenThousands = false;
            isHunThousands = false;
            isMillions = false;
            isTenMillions = false;
            isHunMillions = false;
            isBillions = false;
            isTenBillions = false;
            isHunBillions = false;
            isTrillions = false;
            isTenTrillions = false;
            isHunTrillions = false;
        }
        /// <summary>
        /// Two characters, e.g. 42: tens reads index 0 ("4") and units reads index 1 ("2").
        /// </summary>
        public void Tens()
        {
            isUnit = true;
            unitsStart = 1;

            isTens = true;
            tensStart = 0;

            isHundreds = false;
            isThousands = false;
            isTenThousands = false;
            isHunThousands = false;
            isMillions = false;
            isTenMillions = false;
            isHunMillions = false;
            isBillions = false;
            isTenBillions = false;
            isHunBillions = false;
            isTrillions = false;
            isTenTrillions = false;
            isHunTrillions = false;
        }

        /// <summary>
        /// Three characters, e.g. 907: hundreds reads "9", tens "0", units "7"; the last character
        /// always lands in the units slot.
        /// </summary>
        public void Hundreds()
        {
            isUnit = true;
            unitsStart = 2;

            isTens = true;
            tensStart = 1;

            isHundreds = true;
            hunStart = 0;

            isThousands = false;
            isTenThousands = false;
            isHunThousands = false;
            isMillions = false;
            isTenMillions = false;
            isHunMillions = false;
            isBillions = false;
            isTenBillions = false;
            isHunBillions = false;
            isTrillions = false;
            isTenTrillions = false;
            isHunTrillions = false;
        }

        /// <summary>
        /// Four characters; units moves to index 3, so the row stays right-aligned as the score
        /// gains a digit.
        /// </summary>
        public void Thousands()
        {
            isUnit = true;
            unitsStart = 3;

            isTens = true;
            tensStart = 2;

            isHundreds = true;
            hunStart = 1;

            isThousands = true;
            thouStart = 0;

            isTenThousands = false;
            isHunThousands = false;
            isMillions = false;
            isTenMillions = false;
            isHunMillions = false;
            isBillions = false;
            isTenBillions = false;
            isHunBillions = false;
            isTrillions = false;
            isTenTrillions = false;
            isHunTrillions = false;
        }

        /// <summary>
        /// Five characters, e.g. 12345: ten-thousands reads "1" and units reads "5".
        /// </summary>
        public void TenThousands()
        {
            isUnit = true;
            unitsStart = 4;

            isTens = true;
            tensStart = 3;

            isHundreds = true;
            hunStart = 2;

            isThousands = true;
            thouStart = 1;

            isTenThousands = true;
            tenThouStart = 0;

            isHunThousands = false;
            isMillions = false;
            isTenMillions = false;
            isHunMillions = false;
            isBillions = false;
            isTenBillions = false;
            isHunBillions = false;
            isTrillions = false;
            isTenTrillions = false;
            isHunTrillions = false;
        }

        /// <summary>
        /// Six characters: units reads index 5, hundred-thousands index 0, and millions upward are
        /// cleared.
        /// </summary>
        public void HunThousands()
        {
            isUnit = true;
            unitsStart = 5;

            isTens = true;
            tensStart = 4;

            isHundreds = true;
            hunStart = 3;

            isThousands = true;
            thouStart = 2;

            isTenThousands = true;
            tenThouStart = 1;

            isHunThousands = true;
            hunThouStart = 0;

            isMillions = false;
            isTenMillions = false;
            isHunMillions = false;
            isBillions = false;
            isTenBillions = false;
            isHunBillions = false;
            isTrillions = false;
            isTenTrillions = false;
            isHunTrillions = false;
        }

        /// <summary>
        /// Seven characters: millions reads index 0 and units index 6, with the eight slots above
        /// millions cleared.
        /// </summary>
        public void Millions()
        {
            isUnit = true;
            unitsStart = 6;

            isTens = true;
            tensStart = 5;

            isHundreds = true;
            hunStart = 4;

            isThousands = true;
            thouStart = 3;

            isTenThousands = true;
            tenThouStart = 2;

            isHunThousands = true;
            hunThouStart = 1;

            isMillions = true;
            millStart = 0;

            isTenMillions = false;
            isHunMillions = false;
            isBillions = false;
            isTenBillions = false;
            isHunBillions = false;
            isTrillions = false;
            isTenTrillions = false;
            isHunTrillions = false;
        }

        /// <summary>
        /// Eight characters; every start index is one higher than in Millions, and ten-millions
        /// takes index 0.
        /// </summary>
        public void TenMillions()
        {
            isUnit = true;
            unitsStart = 7;

            isTens = true;
            tensStart = 6;

            isHundreds = true;
            hunStart = 5;

            isThousands = true;
            thouStart = 4;

            isTenThousands = true;
            tenThouStart = 3;

            isHunThousands = true;
            hunThouStart = 2;

            isMillions = true;
            millStart = 1;

            isTenMillions = true;
            tenMillStart = 0;

            isHunMillions = false;
            isBillions = false;
            isTenBillions = false;
            isHunBillions = false;
            isTrillions = false;
            isTenTrillions = false;
            isHunTrillions = false;
        }

        /// <summary>
        /// Nine characters: the slots from units to hundred-millions read indexes 8 down to 0.
        /// </summary>
        public void HunMillions()
        {
            isUnit = true;
            unitsStart = 8;

            isTens = true;
            tensStart = 7;

            isHundreds = true;
            hunStart = 6;

            isThousands = true;
            thouStart = 5;

            isTenThousands = true;
            tenThouStart = 4;

            isHunThousands = true;
            hunThouStart = 3;

            isMillions = true;
            millStart = 2;

            isTenMillions = true;
            tenMillStart = 1;

            isHunMillions = true;
            hunMillStart = 0;

            isBillions = false;
            isTenBillions = false;
            isHunBillions = false;
            isTrillions = false;
            isTenTrillions = false;
            isHunTrillions = false;
        }

        /// <summary>
        /// Ten characters: billions through units read indexes 0 to 9; ten-billions and every slot
        /// above it are off.
        /// </summary>
        public void Billions()
        {
            isUnit = true;
            unitsStart = 9;

            isTens = true;
            tensStart = 8;

            isHundreds = true;
            hunStart = 7;

            isThousands = true;
            thouStart = 6;

            isTenThousands = true;
            tenThouStart = 5;

            isHunThousands = true;
            hunThouStart = 4;

            isMillions = true;
            millStart = 3;

            isTenMillions = true;
            tenMillStart = 2;

            isHunMillions = true;
            hunMillStart = 1;

            isBillions = true;
            billStart = 0;

            isTenBillions = false;
            isHunBillions = false;
            isTrillions = false;
            isTenTrillions = false;
            isHunTrillions = false;
        }

        /// <summary>
        /// Eleven characters: ten-billions reads index 0 and the four slots above it are off.
        /// </summary>
        public void TenBillions()
        {
            isUnit = true;
            unitsStart = 10;

            isTens = true;
            tensStart = 9;

            isHundreds = true;
            hunStart = 8;

            isThousands = true;
            thouStart = 7;

            isTenThousands = true;
            tenThouStart = 6;

            isHunThousands = true;
            hunThouStart = 5;

            isMillions = true;
            millStart = 4;

            isTenMillions = true;
            tenMillStart = 3;

            isHunMillions = true;
            hunMillStart = 2;

            isBillions = true;
            billStart = 1;

            isTenBillions = true;
            tenBillStart = 0;

            isHunBillions = false;
            isTrillions = false;
            isTenTrillions = false;
            isHunTrillions = false;
        }

        /// <summary>
        /// Twelve characters: hundred-billions reads index 0 and the three trillion slots are off.
        /// </summary>
        public void HunBillions()
        {
            isUnit = true;
            unitsStart = 11;

            isTens = true;
            tensStart = 10;

            isHundreds = true;
            hunStart = 9;

            isThousands = true;
            thouStart = 8;

            isTenThousands = true;
            tenThouStart = 7;

            isHunThousands = true;
            hunThouStart = 6;

            isMillions = true;
            millStart = 5;

            isTenMillions = true;
            tenMillStart = 4;

            isHunMillions = true;
            hunMillStart = 3;

            isBillions = true;
            billStart = 2;

            isTenBillions = true;
            tenBillStart = 1;

            isHunBillions = true;
            hunBillStart = 0;

            isTrillions = false;
            isTenTrillions = false;
            isHunTrillions = false;
        }

        /// <summary>
        /// Thirteen characters: only ten-trillions and hundred-trillions stay off.
        /// </summary>
        public void Trillions()
        {
            isUnit = true;
            unitsStart = 12;

            isTens = true;
            tensStart = 11;

            isHundreds = true;
            hunStart = 10;

            isThousands = true;
            thouStart = 9;

            isTenThousands = true;
            tenThouStart = 8;

            isHunThousands = true;
            hunThouStart = 7;

            isMillions = true;
            millStart = 6;

            isTenMillions = true;
            tenMillStart = 5;

            isHunMillions = true;
            hunMillStart = 4;

            isBillions = true;
            billStart = 3;

            isTenBillions = true;
            tenBillStart = 2;

            isHunBillions = true;
            hunBillStart = 1;

            isTrillions = true;
            trillStart = 0;

            isTenTrillions = false;
            isHunTrillions = false;
        }

        /// <summary>
        /// Fourteen characters: only hundred-trillions is off, and units reads index 13.
        /// </summary>
        public void TenTrillions()
        {
            isUnit = true;
            unitsStart = 13;

            isTens = true;
            tensStart = 12;

            isHundreds = true;
            hunStart = 11;

            isThousands = true;
            thouStart = 10;

            isTenThousands = true;
            tenThouStart = 9;

            isHunThousands = true;
            hunThouStart = 8;

            isMillions = true;
            millStart = 7;

            isTenMillions = true;
            tenMillStart = 6;

            isHunMillions = true;
            hunMillStart = 5;

            isBillions = true;
            billStart = 4;

            isTenBillions = true;
            tenBillStart = 3;

            isHunBillions = true;
            hunBillStart = 2;

            isTrillions = true;
            trillStart = 1;

            isTenTrillions = true;
            tenTrillStart = 0;

            isHunTrillions = false;
        }

        /// <summary>
        /// Fifteen characters, the longest layout: every slot is on, hundred-trillions reads index
        /// 0 and units index 14, and no slot is cleared.
        /// </summary>
        public void HunTrillions()
        {
            isUnit = true;
            unitsStart = 14;

            isTens = true;
            tensStart = 13;

            isHundreds = true;
            hunStart = 12;

            isThousands = true;
            thouStart = 11;

            isTenThousands = true;
            tenThouStart = 10;

            isHunThousands = true;
            hunThouStart = 9;

            isMillions = true;
            millStart = 8;

            isTenMillions = true;
            tenMillStart = 7;

            isHunMillions = true;
            hunMillStart = 6;

            isBillions = true;
            billStart = 5;

            isTenBillions = true;
            tenBillStart = 4;

            isHunBillions = true;
            hunBillStart = 3;

            isTrillions = true;
            trillStart = 2;

            isTenTrillions = true;
            tenTrillStart = 1;

            isHunTrillions = true;
            hunTrillStart = 0;
        }
    }

    /// <summary>
    /// Single glyph drawn from a 5x5 sprite sheet; writing a key into c changes the frame on the
    /// next Update.
    /// </summary>
    public class SmallNumbers : Entity
    {
        /// <summary>
        /// Key for the glyph to show: one character, or one of the longer names that Update also
        /// accepts.
        /// </summary>
        public String c = "";
        Spritemap<string> sprite;

        /// <summary>
        /// Holds the x passed to the constructor.
        /// </summary>
        float x_ = 0;

        /// <summary>
        /// Starts on frame 12, the frame Update also uses for blank keys, until the first Update
        /// maps c. Tint and scale apply to the whole sprite, and layer sets its draw order.
        /// </summary>
        public SmallNumbers(float x, float y, String charToDisplay, Color color, float scale = 1, int layer = 1) : base()
        {
            X = x;
            Y = y;
            c = charToDisplay;
            x_ = x;
            // 5x5 collider tagged with the SMALLNUMBERS type, the size of one glyph cell.
            SetHitbox(5, 5, Global.Type.SMALLNUMBERS);
            // The sheet is cut into 5x5 frames; addSprites must run before any Play call so the
            // named animations exist.
            sprite = new Spritemap<string>("assets/gfx/ui/SmallWhiteNumbers.png", 5, 5);
            addSprites();
            sprite.Play("12");
            sprite.Color = new Color(color);
            sprite.Scale = scale;
            Graphic = sprite;
            Layer = layer;
        }

        /// <summary>
        /// Runs every frame and compares c with each known key; a key that matches none leaves the
        /// last played animation in place, so an unsupported character keeps showing the previous
        /// glyph.
        /// </summary>
        public override void Update()
        {
            base.Update();

            // The empty string and a space both show frame 12.
            if (c == "") sprite.Play("12");
            if (c == " ") sprite.Play("12");
            if (c == "0") sprite.Play("0");
            if (c == "1") sprite.Play("1");
            if (c == "2") sprite.Play("2");
            if (c == "3") sprite.Play("3");
            if (c == "4") sprite.Play("4");
            if (c == "5") sprite.Play("5");
            if (c == "6") sprite.Play("6");
            if (c == "7") sprite.Play("7");
            if (c == "8") sprite.Play("8");
            if (c == "9") sprite.Play("9");
            // Some frames have two keys, a multi-character name and a one-character alias: "cc"
            // and "&" share frame 10.
            if (c == "cc") sprite.Play("10");
            if (c == "&") sprite.Play("10");
            if (c == "!") sprite.Play("11");
            // Letters ignore case: a or A plays 13, and each later letter adds one, so z or Z
            // plays 38.
            if (c == "a") sprite.Play("13");
            if (c == "A") sprite.Play("13");
            if (c == "b") sprite.Play("14");
            if (c == "B") sprite.Play("14");
            if (c == "c") sprite.Play("15");
            if (c == "C") sprite.Play("15");
            if (c == "d") sprite.Play("16");
            if (c == "D") sprite.Play("16");
            if (c == "e") sprite.Play("17");
            if (c == "E") sprite.Play("17");
            if (c == "f") sprite.Play("18");
            if (c == "F") sprite.Play("18");
            if (c == "g") sprite.Play("19");
            if (c == "G") sprite.Play("19");
            if (c == "h") sprite.Play("20");
            if (c == "H") sprite.Play("20");
            if (c == "i") sprite.Play("21");
            if (c == "I") sprite.Play("21");
            if (c == "j") sprite.Play("22");
            if (c == "J") sprite.Play("22");
            if (c == "k") sprite.Play("23");
            if (c == "K") sprite.Play("23");
            if (c == "l") sprite.Play("24");
            if (c == "L") sprite.Play("24");
            if (c == "m") sprite.Play("25");
            if (c == "M") sprite.Play("25");
            if (c == "n") sprite.Play("26");
            if (c == "N") sprite.Play("26");
            if (c == "o") sprite.Play("27");
            if (c == "O") sprite.Play("27");
            if (c == "p") sprite.Play("28");
            if (c == "P") sprite.Play("28");
            if (c == "q") sprite.Play("29");
            if (c == "Q") sprite.Play("29");
            if (c == "r") sprite.Play("30");
            if (c == "R") sprite.Play("30");
            if (c == "s") sprite.Play("31");
            if (c == "S") sprite.Play("31");
            if (c == "t") sprite.Play("32");
            if (c == "T") sprite.Play("32");
            if (c == "u") sprite.Play("33");
            if (c == "U") sprite.Play("33");
            if (c == "v") sprite.Play("34");
            if (c == "V") sprite.Play("34");
            if (c == "w") sprite.Play("35");
            if (c == "W") sprite.Play("35");
            if (c == "x") sprite.Play("36");
            if (c == "X") sprite.Play("36");
            if (c == "y") sprite.Play("37");
            if (c == "Y") sprite.Play("37");
            if (c == "z") sprite.Play("38");
            if (c == "Z") sprite.Play("38");
            // Punctuation runs from frame 39 onward; "backslash" and "%" share 46, and "quote" and
            // "`" share 50.
            if (c == ".") sprite.Play("39");
            if (c == ",") sprite.Play("40");
            if (c == ":") sprite.Play("41");
            if (c == ";") sprite.Play("42");
            if (c == ">") sprite.Play("43");
            if (c == "<") sprite.Play("44");
            if (c == "/") sprite.Play("45");
            if (c == "backslash") sprite.Play("46");
            if (c == "%") sprite.Play("46");
            if (c == "-") sprite.Play("47");
            if (c == "=") sprite.Play("48");
            if (c == "'") sprite.Play("49");
            if (c == "quote") sprite.Play("50");
            if (c == "`") sprite.Play("50");
            // "?" is the last key and uses the final frame, 51.
            if (c == "?") sprite.Play("51");
        }

        /// <summary>
        /// Registers 52 one-frame animations, each named with the decimal text of its frame index
        /// (name "7" shows frame 7), which is why Update plays number strings.
        /// </summary>
        public void addSprites()
        {
            sprite.Add("0", new int[] { 0 });
            sprite.Add("1", new int[] { 1 });
            sprite.Add("2", new int[] { 2 });
            sprite.Add("3", new int[] { 3 });
            sprite.Add("4", new int[] { 4 });
            sprite.Add("5", new int[] { 5 });
            sprite.Add("6", new int[] { 6 });
            sprite.Add("7", new int[] { 7 });
            sprite.Add("8", new int[] { 8 });
            sprite.Add("9", new int[] { 9 });
            sprite.Add("10", new int[] { 10 });
            sprite.Add("11", new int[] { 11 });
            sprite.Add("12", new int[] { 12 });
            sprite.Add("13", new int[] { 13 });
            sprite.Add("14", new int[] { 14 });
            sprite.Add("15", new int[] { 15 });
            sprite.Add("16", new int[] { 16 });
            sprite.Add("17", new int[] { 17 });
            sprite.Add("18", new int[] { 18 });
            sprite.Add("19", new int[] { 19 });
            sprite.Add("20", new int[] { 20 });
            sprite.Add("21", new int[] { 21 });
            sprite.Add("22", new int[] { 22 });
            sprite.Add("23", new int[] { 23 });
            sprite.Add("24", new int[] { 24 });
            sprite.Add("25", new int[] { 25 });
            sprite.Add("26", new int[] { 26 });
            sprite.Add("27", new int[] { 27 });
            sprite.Add("28", new int[] { 28 });
            sprite.Add("29", new int[] { 29 });
            sprite.Add("30", new int[] { 30 });
            sprite.Add("31", new int[] { 31 });
            sprite.Add("32", new int[] { 32 });
            sprite.Add("33", new int[] { 33 });
            sprite.Add("34", new int[] { 34 });
            sprite.Add("35", new int[] { 35 });
            sprite.Add("36", new int[] { 36 });
            sprite.Add("37", new int[] { 37 });
            sprite.Add("38", new int[] { 38 });
            sprite.Add("39", new int[] { 39 });
            sprite.Add("40", new int[] { 40 });
            sprite.Add("41", new int[] { 41 });
            sprite.Add("42", new int[] { 42 });
            sprite.Add("43", new int[] { 43 });
            sprite.Add("44", new int[] { 44 });
            sprite.Add("45", new int[] { 45 });
            sprite.Add("46", new int[] { 46 });
            sprite.Add("47", new int[] { 47 });
            sprite.Add("48", new int[] { 48 });
            sprite.Add("49", new int[] { 49 });
            sprite.Add("50", new int[] { 50 });
            sprite.Add("51", new int[] { 51 });
        }

        /// <summary>
        /// Removes this glyph from its scene.
        /// </summary>
        public void Destroy()
        {
            RemoveSelf();
        }
    }

    /// <summary>
    /// Static title image; its Update adds nothing to the base behavior.
    /// </summary>
    public class Title : Entity
    {
        Spritemap<string> _spriteMap;
        
        public Title(float x, float y) : base()
        {
            X = x;
            Y = y;
            // One 480x320 frame cut from the title sheet, played under the name "main".
            _spriteMap = new Spritemap<string>("assets/gfx/ui/title.png", 480, 320);
            _spriteMap.Add("main", new int[] { 0 }, new float[] { 1, 1 });
            Graphic = _spriteMap;
            _spriteMap.Play("main");
        }

        public override void Update()
        {
            base.Update();

        }
    }
}
