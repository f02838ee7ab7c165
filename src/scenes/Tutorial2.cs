/*
 * Builds the second instructions page in the same way as Tutorial1: the constructor adds the
 * squashed title image, a ui.Title and a PausePerson and plays a start sound. The first Update
 * with group 0 unpaused then adds the heading and six text rows as ui.Numbers entities, one
 * character at a time, guarded by the one flag. After that, every unpaused frame checks P1Start. A
 * press removes this scene and adds a LevelOne built with 720f and 480f, so this page is the step
 * from the tutorial into play.
 */
using GiraffeRoller.entities;
using GiraffeRoller.scenes.Levels;
using GiraffeRoller.Utility;
using Otter;

namespace GiraffeRoller.scenes
{
    class Tutorial2: Scene
    {
        /// <summary>
        /// Background image; only its height is scaled, to 0.8, in the constructor.
        /// </summary>
        public Image titleImage = new Image("assets/gfx/menus/TitleScreen.png");
        /// <summary>
        /// Cleared at the start of the text block, so that block runs on a single frame and
        /// repeated Updates do not pile up duplicate letters.
        /// </summary>
        bool one = true;

        public Tutorial2() : base(0, 0)
        {
            titleImage.ScaleY = 0.8f;
            AddGraphic(titleImage);

            Add(new ui.Title(150, -460));
            Add(new PausePerson());

            SoundManager.PlayRequestedSound("_startGame", 1f);
        }
        public override void Update()
        {
            base.Update();
            // While group 0 is paused, both the one-time text build and the P1Start check wait.
            if (!IsGroupPaused(0))
            {

                if (one == true)
                {
                    one = false;

                    //TITLE

                    string s = "How To Play";
                    int x = 0;
                    float color = 0.1f;

                    for (int i = 0; i < s.Length; i++)
                    {
                        // Four ui.Numbers entities per character, at one position and in one
                        // colour, differ only in their last argument; the heading loop matches
                        // Tutorial1's, so both pages show the same title.
                        Add(new ui.Numbers(50 + x, 50, s[i].ToString(), Color.Lerp(Color.Yellow, Color.Red, color), 0.5f, 4, 1, 1.0f));
                        Add(new ui.Numbers(50 + x, 50, s[i].ToString(), Color.Lerp(Color.Yellow, Color.Red, color), 0.5f, 4, 1, 0.5f));
                        Add(new ui.Numbers(50 + x, 50, s[i].ToString(), Color.Lerp(Color.Yellow, Color.Red, color), 0.5f, 4, 1, 0.3f));
                        Add(new ui.Numbers(50 + x, 50, s[i].ToString(), Color.Lerp(Color.Yellow, Color.Red, color), 0.5f, 4, 1, 0.1f));
                        // The 45-unit step and the 0.05 colour step give the 11-letter heading a
                        // last letter at x = 500 with lerp amount 0.6.
                        x += 45;
                        color += 0.05f;
                    }

                    //BODY

                                string w = "At first, there is peace.";
                                float W = 0.1f;
                                int xx = 0;

                                // With a 10-unit step from x = 250, the 25 characters of this row
                                // end at x = 250 + 24*10 = 490, and the colour amount climbs from
                                // 0.1 by 0.05 for each character.
                                for (int i = 0; i < w.Length; i++)
                    {
                        Add(new ui.Numbers(250 + xx, 150, w[i].ToString(), Color.Lerp(Color.Blue, Color.Green, W), 0.1f, 1, 1, 1.0f));
                        Add(new ui.Numbers(250 + xx, 150, w[i].ToString(), Color.Lerp(Color.Blue, Color.Green, W), 0.1f, 1, 1, 0.5f));
                        Add(new ui.Numbers(250 + xx, 150, w[i].ToString(), Color.Lerp(Color.Blue, Color.Green, W), 0.1f, 1, 1, 0.3f));
                        Add(new ui.Numbers(250 + xx, 150, w[i].ToString(), Color.Lerp(Color.Blue, Color.Green, W), 0.1f, 1, 1, 0.1f));
                        xx += 10;
                        W += 0.05f;
                    }

                    // The remaining rows start at x = 200 and sit lower down the page at y = 210,
                    // 260, 300, 350 and 420; each row keeps its own offset and lerp counter, so
                    // rows do not affect one another.
                    string A = "Then They will attack.";
                    float a = 0.1f;
                    int xA = 0;

                    for (int i = 0; i < A.Length; i++)
                    {
                        Add(new ui.Numbers(200 + xA, 210, A[i].ToString(), Color.Lerp(Color.Gold, Color.Red, a), 0.1f, 1, 1, 1.0f));
                        Add(new ui.Numbers(200 + xA, 210, A[i].ToString(), Color.Lerp(Color.Gold, Color.Red, a), 0.1f, 1, 1, 0.5f));
                        Add(new ui.Numbers(200 + xA, 210, A[i].ToString(), Color.Lerp(Color.Gold, Color.Red, a), 0.1f, 1, 1, 0.3f));
                        Add(new ui.Numbers(200 + xA, 210, A[i].ToString(), Color.Lerp(Color.Gold, Color.Red, a), 0.1f, 1, 1, 0.1f));
                        xA += 10;
                        a += 0.05f;
                    }

                    string D = "You will be stuck . . . in a LOOP";
                    float d = 0.1f;
                    int Dww = 0;

                    for (int i = 0; i < D.Length; i++)
                    {
                        Add(new ui.Numbers(200 + Dww, 260, D[i].ToString(), Color.Lerp(Color.Orange, Color.Red, d), 0.1f, 1, 1, 1.0f));
                        Add(new ui.Numbers(200 + Dww, 260, D[i].ToString(), Color.Lerp(Color.Orange, Color.Red, d), 0.1f, 1, 1, 0.5f));
                        Add(new ui.Numbers(200 + Dww, 260, D[i].ToString(), Color.Lerp(Color.Orange, Color.Red, d), 0.1f, 1, 1, 0.3f));
                        Add(new ui.Numbers(200 + Dww, 260, D[i].ToString(), Color.Lerp(Color.Orange, Color.Red, d), 0.1f, 1, 1, 0.1f));
                        Dww += 10;
                        d += 0.05f;
                    }

                    string Q = "Save everyone by following this order:";
                    float q = 0.1f;
                    int Qww = 0;

                    for (int i = 0; i < Q.Length; i++)
                    {
                        Add(new ui.Numbers(200 + Qww, 300, Q[i].ToString(), Color.Lerp(Color.Blue, Color.Cyan, q), 0.1f, 1, 1, 1.0f));
                        Add(new ui.Numbers(200 + Qww, 300, Q[i].ToString(), Color.Lerp(Color.Blue, Color.Cyan, q), 0.1f, 1, 1, 0.5f));
                        Add(new ui.Numbers(200 + Qww, 300, Q[i].ToString(), Color.Lerp(Color.Blue, Color.Cyan, q), 0.1f, 1, 1, 0.3f));
                        Add(new ui.Numbers(200 + Qww, 300, Q[i].ToString(), Color.Lerp(Color.Blue, Color.Cyan, q), 0.1f, 1, 1, 0.1f));
                        Qww += 10;
                        q += 0.05f;
                    }

                    // These names are only drawn as text; the Start handler below always opens
                    // LevelOne, whatever this row says.
                    string Z = "WATER -- POWER -- WAREHOUSE -- BOSS";
                    float zz = 0.1f;
                    int Zww = 0;

                    for (int i = 0; i < Z.Length; i++)
                    {
                        Add(new ui.Numbers(200 + Zww, 350, Z[i].ToString(), Color.Lerp(Color.Blue, Color.Cyan, zz), 0.1f, 1, 1, 1.0f));
                        Add(new ui.Numbers(200 + Zww, 350, Z[i].ToString(), Color.Lerp(Color.Blue, Color.Cyan, zz), 0.1f, 1, 1, 0.5f));
                        Add(new ui.Numbers(200 + Zww, 350, Z[i].ToString(), Color.Lerp(Color.Blue, Color.Cyan, zz), 0.1f, 1, 1, 0.3f));
                        Add(new ui.Numbers(200 + Zww, 350, Z[i].ToString(), Color.Lerp(Color.Blue, Color.Cyan, zz), 0.1f, 1, 1, 0.1f));
                        Zww += 10;
                        zz += 0.05f;
                    }

                    // A white prompt with no colour lerp; it moves one character at a time like
                    // the other rows.
                    string start = "Press Start or Enter to BEGIN!!!!!";
                    int startX = 0;
                    for (int i = 0; i < start.Length; i++)
                    {
                        Add(new ui.Numbers(200 + startX, 420, start[i].ToString(), Color.White, 0.1f, 1, 1, 1.0f));
                        Add(new ui.Numbers(200 + startX, 420, start[i].ToString(), Color.White, 0.1f, 1, 1, 0.5f));
                        Add(new ui.Numbers(200 + startX, 420, start[i].ToString(), Color.White, 0.1f, 1, 1, 0.3f));
                        Add(new ui.Numbers(200 + startX, 420, start[i].ToString(), Color.White, 0.1f, 1, 1, 0.1f));
                        startX += 10;

                    }
                }

                // Same single-press check as on the first page, but here it leaves the tutorial.
                if (Global.PlayerSession.Controller.Button("P1Start").Pressed)
                {
                    // Removing this scene before adding LevelOne leaves the level in its place
                    // rather than on top of the tutorial; the sound is played between the two
                    // calls and depends on neither scene.
                    Global.GAME.RemoveScene();
                    SoundManager.PlayRequestedSound("_bossBoom3", 2f);
                    Global.GAME.AddScene(new LevelOne(720f,480f));

                }
            }

        }
    }
}
