/*
 * Draws one character from the sheet at assets/gfx/ui/WhiteNumbers.png as an entity that stays at
 * a fixed place on screen. The constructor records the screen offset and registers the frames
 * through addSprites. Each Update moves the entity to the camera position plus that offset, then
 * turns the public string c into the name of an animation and plays it. Other code changes the
 * glyph by assigning c and removes the entity with Destroy.
 */
using Otter;

namespace GiraffeRoller.ui
{
    public class Health : Otter.Entity
    {
        // Store the sprite object
        Otter.Spritemap<string> sprite;
        /// <summary>
        /// The glyph to show, read on every Update, so a new value appears on the next frame. A
        /// value that matches none of the strings in Update, including null, leaves the previous
        /// glyph playing.
        /// </summary>
        public string c = "";
        /// <summary>
        /// x_ and y_ keep the constructor's coordinates as an offset from the camera, because X and
        /// Y are overwritten on every Update.
        /// </summary>
        private float x_ = 0.0f;
        private float y_ = 0.0f;
        /// <summary>
        /// x and y serve as both the starting world position and the fixed screen offset.
        /// addSprites must run before the first Play, because Play("12") needs the animation names
        /// to be registered already; the 10 by 10 frames are drawn at scale times their size, so a
        /// scale of 2 draws each glyph 20 by 20.
        /// </summary>
        public Health(float x, float y, string charToDisplay, Color color, float scale = 1.0f, int layer = -10) : base(x, y)
        {
            X = x;
            Y = y;
            this.c = charToDisplay;
            x_ = x;
            y_ = y;

                // The 16 by 16 hitbox, tagged PLAYERHEALTH, does not follow sprite.Scale, so the
                // collision box and the drawn glyph only coincide at the scale the art was sized
                // for.
                SetHitbox(16,16,Global.Type.PLAYERHEALTH);
            // Create the spritemap. (texture, frameWidth, frameHeight)
            sprite = new Spritemap<string>(
                "assets/gfx/ui/WhiteNumbers.png",
                10,
                10
            );
            // Add the character frames to the spritemap.
            addSprites();
            // Show the blank character by default.
            sprite.Play("12");
            // Tint the sprite
            sprite.Color = new Color(color);
            // Scale the sprite
            sprite.Scale = scale;
            // Set the Graphic to the spritemap
            Graphic = sprite;
            // Layer defaults to -10 here, unlike PressKeyNumbers, which defaults to 1.
            Layer = layer;
        }

        public override void Update()
        {
            base.Update();
            // Adding the camera position to the stored offset pins the glyph to the screen: with
            // x_ = 20 and CameraX = 300, X becomes 320, and X stays 20 pixels from the view's left
            // edge as the camera scrolls.
            X = Scene.CameraX + x_;
            Y = Scene.CameraY + y_;




            // The checks are separate ifs rather than else-ifs, but c equals at most one of these
            // distinct literals, so at most one Play runs per frame. Every animation holds a
            // single frame, so playing it again on each Update keeps showing the same frame. The
            // empty string and a space both show frame 12.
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
            // c is compared as a whole string, so multi-character words such as "cc", "backslash"
            // and "quote" act as names for glyphs; "cc" and "&" share frame 10.
            if (c == "cc") sprite.Play("10");
            if (c == "&") sprite.Play("10");
            if (c == "!") sprite.Play("11");
            // Each letter maps to one frame for both cases, from "a"/"A" at 13 up to "z"/"Z" at
            // 38, so case does not change what is drawn.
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
            if (c == ".") sprite.Play("39");
            if (c == ",") sprite.Play("40");
            if (c == ":") sprite.Play("41");
            if (c == ";") sprite.Play("42");
            if (c == ">") sprite.Play("43");
            if (c == "<") sprite.Play("44");
            if (c == "/") sprite.Play("45");
            // "backslash" and "%" both play frame 46, and "quote" and "`" both play frame 50.
            if (c == "backslash") sprite.Play("46");
            if (c == "%") sprite.Play("46");
            if (c == "-") sprite.Play("47");
            if (c == "=") sprite.Play("48");
            if (c == "'") sprite.Play("49");
            if (c == "quote") sprite.Play("50");
            if (c == "`") sprite.Play("50");
            if (c == "?") sprite.Play("51");


            
        }

        /// <summary>
        /// Add all sprites to the spritemap.
        /// add(name, animationFrames)
        /// </summary>
        public void addSprites()
        {
            // Each animation is named by the decimal string of its frame index and holds only that
            // frame, for frames 0 to 51. Those are the names Update plays, so a new glyph needs
            // both an Add here and a case in Update.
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
        /// RemoveSelf takes the entity out of its scene, which stops both its Update and its
        /// drawing.
        /// </summary>
        public void Destroy()
        {
            RemoveSelf();
        }
    }
}
