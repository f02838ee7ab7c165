/*
 * Builds the first "How To Play" page, which is drawn on top of a vertically squashed title image,
 * a ui.Title and a PausePerson; the constructor also plays a start sound. The first Update that
 * finds group 0 unpaused spells out a heading and six text rows, one character at a time, as
 * ui.Numbers entities. The one flag makes that text build happen once per scene instance. On every
 * unpaused frame after that, Update watches the player's P1Start button, and a press swaps this
 * scene for Tutorial2.
 */
using System;
using Otter;
using GiraffeRoller.Utility;
using GiraffeRoller.entities;

namespace GiraffeRoller.scenes
{
    class Tutorial1: Scene
    {
       /// <summary>
       /// Background image for the page; the constructor scales only its height to 0.8, so it keeps
       /// its full width but is drawn at 80% of its height.
       /// </summary>
       public Image titleImage = new Image("assets/gfx/menus/TitleScreen.png");
       /// <summary>
       /// Starts true and is cleared before any text is added, so the text block in Update runs on
       /// exactly one frame; the text only appears again with a new Tutorial1 instance.
       /// </summary>
       bool one = true;

        /// <summary>
        /// Everything fixed on the page is created here, while the text waits for Update so that it
        /// is only added once group 0 is not paused.
        /// </summary>
        public Tutorial1() : base(0, 0)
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
            // Everything below is skipped while group 0 is paused, so neither the text build nor
            // the P1Start check happens until the group resumes.
            if (!IsGroupPaused(0))
            {

                if (one == true)
                {
                    one = false;

                    //TITLE

                    string s = "How To Play";
                    // x is the running horizontal offset from the row's start, and color is the
                    // Color.Lerp amount, which moves from the first colour toward the second as
                    // the row goes on.
                    int x = 0;
                    float color = 0.1f;
                    
                    for (int i = 0; i < s.Length; i++)
                    {
                        // Each character becomes four ui.Numbers entities at the same spot and in
                        // the same colour, differing only in their last argument (1.0, 0.5, 0.3,
                        // 0.1); changing how a row looks means changing all four calls.
                        Add(new ui.Numbers(50 + x, 50, s[i].ToString(), Color.Lerp(Color.Yellow, Color.Red, color), 0.5f, 4, 1, 1.0f));
                        Add(new ui.Numbers(50 + x, 50, s[i].ToString(), Color.Lerp(Color.Yellow, Color.Red, color), 0.5f, 4, 1, 0.5f));
                        Add(new ui.Numbers(50 + x, 50, s[i].ToString(), Color.Lerp(Color.Yellow, Color.Red, color), 0.5f, 4, 1, 0.3f));
                        Add(new ui.Numbers(50 + x, 50, s[i].ToString(), Color.Lerp(Color.Yellow, Color.Red, color), 0.5f, 4, 1, 0.1f));
                        // Heading letters step 45 apart and the lerp amount rises by 0.05 per
                        // letter, so the last letter of the 11-character heading sits at x = 50 +
                        // 10*45 = 500 with amount 0.1 + 10*0.05 = 0.6 toward red.
                        x += 45;
                        color+=0.05f;
                    }

                    //BODY

                    string w = "use W A S D, to move;";
                    float W = 0.1f;
                    int xx = 0;

                    // The body rows repeat the heading pattern with a 10-unit step instead of 45,
                    // each on its own y row (150, 210, 260, 300, 350, 420) and with its own colour
                    // pair; this row starts at x = 250 and the others start at x = 200.
                    for (int i = 0; i < w.Length; i++)
                    {
                        Add(new ui.Numbers(250 + xx, 150, w[i].ToString(), Color.Lerp(Color.Yellow, Color.Orange , W), 0.1f, 1, 1, 1.0f));
                        Add(new ui.Numbers(250 + xx, 150, w[i].ToString(), Color.Lerp(Color.Yellow, Color.Orange, W), 0.1f, 1, 1, 0.5f));
                        Add(new ui.Numbers(250 + xx, 150, w[i].ToString(), Color.Lerp(Color.Yellow, Color.Orange, W), 0.1f, 1, 1, 0.3f));
                        Add(new ui.Numbers(250 + xx, 150, w[i].ToString(), Color.Lerp(Color.Yellow, Color.Orange, W), 0.1f, 1, 1, 0.1f));
                        xx += 10;
                        W += 0.05f;
                    }

                    string A = "Press fire to charge up your ROLL ATTACK";
                    float a = 0.1f;
                    int xA = 0;

                    for (int i = 0; i < A.Length; i++)
                    {
                        Add(new ui.Numbers(200 + xA, 210, A[i].ToString(), Color.Lerp(Color.Gold, Color.Yellow, a), 0.1f, 1, 1, 1.0f));
                        Add(new ui.Numbers(200 + xA, 210, A[i].ToString(), Color.Lerp(Color.Gold, Color.Yellow, a), 0.1f, 1, 1, 0.5f));
                        Add(new ui.Numbers(200 + xA, 210, A[i].ToString(), Color.Lerp(Color.Gold, Color.Yellow, a), 0.1f, 1, 1, 0.3f));
                        Add(new ui.Numbers(200 + xA, 210, A[i].ToString(), Color.Lerp(Color.Gold, Color.Yellow, a), 0.1f, 1, 1, 0.1f));
                        xA += 10;
                        a += 0.05f;
                    }

                    string D = "Release fire to Unleash your ROLL ATTACK";
                    float d = 0.1f;
                    int Dww = 0;

                    for (int i = 0; i < D.Length; i++)
                    {
                        Add(new ui.Numbers(200 + Dww, 260, D[i].ToString(), Color.Lerp(Color.Yellow, Color.Gold, d), 0.1f, 1, 1, 1.0f));
                        Add(new ui.Numbers(200 + Dww, 260, D[i].ToString(), Color.Lerp(Color.Yellow, Color.Gold, d), 0.1f, 1, 1, 0.5f));
                        Add(new ui.Numbers(200 + Dww, 260, D[i].ToString(), Color.Lerp(Color.Yellow, Color.Gold, d), 0.1f, 1, 1, 0.3f));
                        Add(new ui.Numbers(200 + Dww, 260, D[i].ToString(), Color.Lerp(Color.Yellow, Color.Gold, d), 0.1f, 1, 1, 0.1f));
                        Dww += 10;
                        d += 0.05f;
                    }

                    // This row and the next form one sentence split across y = 300 and y = 350, so
                    // rewording one may mean rewording the other.
                    string Q = "You can change any controls by pressing";
                    float q = 0.1f;
                    int Qww = 0;

                    for (int i = 0; i < Q.Length; i++)
                    {
                        Add(new ui.Numbers(200 + Qww, 300, Q[i].ToString(), Color.Lerp(Color.Blue, Color.Cyan, q), 0.1f, 1, 1,1.0f));
                        Add(new ui.Numbers(200 + Qww, 300, Q[i].ToString(), Color.Lerp(Color.Blue, Color.Cyan, q), 0.1f, 1, 1, 0.5f));
                        Add(new ui.Numbers(200 + Qww, 300, Q[i].ToString(), Color.Lerp(Color.Blue, Color.Cyan, q), 0.1f, 1, 1, 0.3f));
                        Add(new ui.Numbers(200 + Qww, 300, Q[i].ToString(), Color.Lerp(Color.Blue, Color.Cyan, q), 0.1f, 1, 1, 0.1f));
                        Qww += 10;
                        q += 0.05f;
                    }

                    string Z = "ESC and going to controls.";
                    float zz = 0.1f;
                    int Zww = 0;

                    for (int i = 0; i < Z.Length; i++)
                    {
                        Add(new ui.Numbers(200 + Zww, 350, Z[i].ToString(), Color.Lerp(Color.Red, Color.Cyan, zz), 0.1f, 1, 1, 1.0f));
                        Add(new ui.Numbers(200 + Zww, 350, Z[i].ToString(), Color.Lerp(Color.Red, Color.Cyan, zz), 0.1f, 1, 1, 0.5f));
                        Add(new ui.Numbers(200 + Zww, 350, Z[i].ToString(), Color.Lerp(Color.Red, Color.Cyan, zz), 0.1f, 1, 1, 0.3f));
                        Add(new ui.Numbers(200 + Zww, 350, Z[i].ToString(), Color.Lerp(Color.Red, Color.Cyan, zz), 0.1f, 1, 1, 0.1f));
                        Zww += 10;
                        zz += 0.05f;
                    }

                    // The prompt is plain white, so it has no lerp amount to advance, only the x
                    // offset.
                    string start = "Press Start or Enter to Progress to Page 2!";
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

                // Checked on every unpaused frame, including the one that built the text; Pressed
                // responds to the press itself rather than to a held button, so one press moves
                // forward one page.
                if (Global.PlayerSession.Controller.Button("P1Start").Pressed)
                {
                    // The current scene is removed before Tutorial2 is added, so the pages replace
                    // each other instead of stacking.
                    Global.GAME.RemoveScene();
                    SoundManager.PlayRequestedSound("_bossBoom2", 2f);
                    Global.GAME.AddScene(new Tutorial2());

                }
            }

        }      
    }
}
