/*
 * Shows Global.NumberOfGiraffesCollected as up to five right-aligned GiraffesStolen glyphs, one
 * per decimal place. Added creates the five glyph entities in the game's current scene. Update
 * compares the global value with the last one shown and only when they differ turns it into text,
 * picks a layout from the text length, and writes one character or an empty string into each
 * glyph's c. The glyphs then switch to the new character on their own Update.
 */
using Otter;

using Entity = Otter.Entity;

using Vector2 = Otter.Vector2;
using Color = Otter.Color;

using Draw = Otter.Draw;


namespace GiraffeRoller.ui
{
    class GiraffesStolenDisplay : Entity
    {

        /// <summary>
        /// Listed from units to ten-thousands; these stay null until Added fills them, and Update
        /// writes to all five once the value changes.
        /// </summary>
        public GiraffesStolen place_units;
        public GiraffesStolen place_tens;
        public GiraffesStolen place_hundreds;
        public GiraffesStolen place_thousands;
        public GiraffesStolen place_tenThousands;

        /// <summary>
        /// Last value written to the glyphs. It starts at 0, so while the count is still 0 Update
        /// writes nothing and the glyphs keep their construction text: "0" in units and spaces
        /// elsewhere.
        /// </summary>
        public long holdingNumber = 0;

        /// <summary>
        /// Digit count of the current value; the layout method for that count sets which places
        /// show a digit and where in the string each one reads.
        /// </summary>
        public int size = 0;
        public bool isUnit = false;
        public bool isTens = false;
        public bool isHundreds = false;
        public bool isThousands = false;
        public bool isTenThousands = false;
        private int unitsStart = 0;
        private int tensStart = 0;
        private int hunStart = 0;
        private int thouStart = 0;
        private int tenThouStart = 0;

        private int startingPositionX;
        private int startingPositionY;

        public GiraffesStolenDisplay(int spX, int spY) : base(0, 0)
        {
            startingPositionX = spX;
            startingPositionY = spY;
        }

    	public override void Added ()
    	{
    		base.Added();
                    // Glyphs sit 8 pixels apart, from the base x plus 80 for ten-thousands to plus
                    // 112 for units, so higher places extend to the left.
                    Global.GAME.Scene.Add(place_units = new GiraffesStolen(startingPositionX+112, startingPositionY, "0", Color.Red, 1, -10, 0));
                    Global.GAME.Scene.Add(place_tens = new GiraffesStolen(startingPositionX+104, startingPositionY, " ", Color.Red, 1, -10, 0));
                    Global.GAME.Scene.Add(place_hundreds = new GiraffesStolen(startingPositionX+96, startingPositionY, " ", Color.Red, 1, -10, 0));
                    Global.GAME.Scene.Add(place_thousands = new GiraffesStolen(startingPositionX+88, startingPositionY, " ", Color.Red, 1, -10, 0));
                    Global.GAME.Scene.Add(place_tenThousands = new GiraffesStolen(startingPositionX+80, startingPositionY, " ", Color.Red, 1, -10, 0));
    	}

        public override void Update ()
    	{
    		base.Update();

                    // Example: a count of 347 has length 3, so Hundreds runs and sets offsets 2, 1
                    // and 0, giving units "7", tens "4", hundreds "3"; thousands and ten-thousands
                    // get "", which GiraffesStolen draws as cell 12.
                    if (! (holdingNumber == Global.NumberOfGiraffesCollected)) {
                        size = Global.NumberOfGiraffesCollected.ToString().Length;
                        if (size == 1) Units();
                        if (size == 2) Tens();
                        if (size == 3) Hundreds();
                        if (size == 4) Thousands();
                        // A length outside 1 to 5 calls no layout method, so the flags and offsets
                        // from the previous change are reused.
                        if (size == 5) TenThousands();

                        if (isUnit) place_units.c = Global.NumberOfGiraffesCollected.ToString().Substring(unitsStart, 1); else place_units.c = "";
                        if (isTens) place_tens.c = Global.NumberOfGiraffesCollected.ToString().Substring(tensStart, 1); else place_tens.c = "";
                        if (isHundreds) place_hundreds.c = Global.NumberOfGiraffesCollected.ToString().Substring(hunStart, 1); else place_hundreds.c = "";
                        if (isThousands) place_thousands.c = Global.NumberOfGiraffesCollected.ToString().Substring(thouStart, 1); else place_thousands.c = "";
                        if (isTenThousands) place_tenThousands.c = Global.NumberOfGiraffesCollected.ToString().Substring(tenThouStart, 1); else place_tenThousands.c = "";
                        holdingNumber = Global.NumberOfGiraffesCollected;
                    }

    	}
        /// <summary>
        /// Each layout method gives a place the offset length minus one minus its place index, so
        /// for every length from 1 to 5 the last character lands on the units glyph, and places
        /// beyond the length are turned off.
        /// </summary>
        public void Units() {
            isUnit = true;

            unitsStart = 0;

            isTens = false;
            isHundreds = false;
            isThousands = false;
            isTenThousands = false;
        }
        public void Tens() {
            isUnit = true;
            unitsStart = 1;

            isTens = true;
            tensStart = 0;

            isHundreds = false;
            isThousands = false;
            isTenThousands = false;
        }
        public void Hundreds() {
            isUnit = true;
            unitsStart = 2;

            isTens = true;
            tensStart = 1;

            isHundreds = true;
            hunStart = 0;

            isThousands = false;
            isTenThousands = false;
        }
        public void Thousands() {
            isUnit = true;
            unitsStart = 3;

            isTens = true;
            tensStart = 2;

            isHundreds = true;
            hunStart = 1;

            isThousands = true;
            thouStart = 0;

            isTenThousands = false;
        }
        public void TenThousands() {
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
        }
    }
}
