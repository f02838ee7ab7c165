/*
 * Shows Global.PlayerLives as up to three right-aligned Numbers glyphs. Added places them in the
 * game's current scene, and Update rewrites their c values only when the lives value differs from
 * the last one shown, choosing offsets by the digit count.
 */
using Otter;

using Entity = Otter.Entity;

using Vector2 = Otter.Vector2;
using Color = Otter.Color;

using Draw = Otter.Draw;


namespace GiraffeRoller.ui
{
    class Lives : Entity
    {
        public Numbers place_units;
        public Numbers place_tens;
        public Numbers place_hundreds;

        public long holdingNumber = 0;
        public int size = 0;
        public bool isUnit = false;
        public bool isTens = false;
        public bool isHundreds = false;
        private int unitsStart = 0;
        private int tensStart = 0;
        private int hunStart = 0;
        /// <summary>
        /// The X default is replaced by the constructor argument; Y stays fixed at 462.
        /// </summary>
        private int startingPositionX = -100;
        private int startingPositionY = 462;

        public Lives(int spX) : base(0, 0)
        {
            startingPositionX = spX;
        }

        public override void Added ()
    	{
    		base.Added();
                    // Units sits at x plus 112, with tens and hundreds 8 pixels further left each.
                    Global.GAME.Scene.Add(place_units = new Numbers(startingPositionX+112, startingPositionY, "0", Color.Yellow, 0.1f, 1f, 1, 1.0f));
                    Global.GAME.Scene.Add(place_tens = new Numbers(startingPositionX+104, startingPositionY, " ", Color.Yellow, 0.1f, 1f, 1, 1.0f));
                    Global.GAME.Scene.Add(place_hundreds = new Numbers(startingPositionX+96, startingPositionY, " ", Color.Yellow, 0.1f, 1f, 1, 1.0f));
    	}

        public override void Update ()
    	{
    		base.Update();

                    // Example: 12 lives have length 2, so Tens sets units to offset 1 ("2") and
                    // tens to offset 0 ("1"), and hundreds gets "". A length above 3 calls no
                    // layout method and reuses the previous offsets.
                    if (! (holdingNumber == Global.PlayerLives)) {
                        size = Global.PlayerLives.ToString().Length;
                        if (size == 1) Units();
                        if (size == 2) Tens();
                        if (size == 3) Hundreds();

                        if (isUnit) place_units.c = Global.PlayerLives.ToString().Substring(unitsStart, 1); else place_units.c = "";
                        if (isTens) place_tens.c = Global.PlayerLives.ToString().Substring(tensStart, 1); else place_tens.c = "";
                        if (isHundreds) place_hundreds.c = Global.PlayerLives.ToString().Substring(hunStart, 1); else place_hundreds.c = "";
                        holdingNumber = Global.PlayerLives;
                    }
    	}
        /// <summary>
        /// Each layout method gives a place the offset length minus one minus its place index and
        /// turns off the places past the length.
        /// </summary>
        public void Units() {
            isUnit = true;

            unitsStart = 0;

            isTens = false;
            isHundreds = false;
        }
        public void Tens() {
            isUnit = true;
            unitsStart = 1;

            isTens = true;
            tensStart = 0;

            isHundreds = false;
        }
        public void Hundreds() {
            isUnit = true;
            unitsStart = 2;

            isTens = true;
            tensStart = 1;

            isHundreds = true;
            hunStart = 0;
        }
    }
}
