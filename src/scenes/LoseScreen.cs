/*
 * Shows the game-over screen and lets the player go back to the title. The constructor sets up the
 * background, title and pause entities and plays a dying sound. On the first Update in which group
 * 0 is not paused, it lays out the loss message, the score and the number of giraffes lost as one
 * entity per character. When "P1Start" is pressed, it resets the shared Global, Boss and Player
 * statics so a new run starts from set values, then swaps this scene for a new TitleScreen.
 */
using System;
using Otter;
using GiraffeRoller.ui;
using GiraffeRoller.entities;
using GiraffeRoller.Utility;

namespace GiraffeRoller.scenes
{
    class LoseScreen : Scene
    {
        /// <summary>
        /// Same background image as TitleScreen, shrunk to 80% height in the constructor.
        /// </summary>
        public Image titleImage = new Image("assets/gfx/menus/TitleScreen.png");
        /// <summary>
        /// True until the text has been spawned, so the per-character entities are added once and
        /// not on every frame.
        /// </summary>
        private Boolean one = true;
        public LoseScreen()
          : base(0, 0)
        {
            titleImage.ScaleY = .8f;
            AddGraphic(titleImage);
            Add(new Title(150, -460));
            Add(new PausePerson());
            // Sound is requested at construction, so it plays as soon as the scene is created,
            // before any Update.
            SoundManager.PlayRequestedSound("_giraffeDying", 4);

        }

        public override void Update()
        {
            base.Update();
            // While group 0 is paused, neither the text setup nor the Enter check runs, so a
            // paused screen ignores "P1Start".
            if (IsGroupPaused(0) == false)
            {

                // Text is built here, not in the constructor, so if the scene starts paused the
                // text appears only on the first unpaused frame.
                if (one == true)
                {
                    one = false;
                    String words = "YOU Lost!!!! NOOOOOO";
                    int counter = 0;
                    float counter2 = 0.1f;
                    // Each character moves 45 pixels right and 0.05 further from red toward
                    // magenta. For this 20-character string, x runs from 30 to 30 + 45 × 19 = 885
                    // and the lerp fraction starts at 0.1.
                    for (int i = 0; i < words.Length; i++)
                    {
                        // Each character is added four times at the same spot, with only the last
                        // argument changed (1, .5, .3, .1). Every text block on this screen uses
                        // the same pattern.
                        Add(new Numbers(30 + counter, 150, words[i].ToString(), Color.Lerp(Color.Red, Color.Magenta, counter2), 0.5f, 4, 1, 1));
                        Add(new Numbers(30 + counter, 150, words[i].ToString(), Color.Lerp(Color.Red, Color.Magenta, counter2), 0.5f, 4, 1, .5f));
                        Add(new Numbers(30 + counter, 150, words[i].ToString(), Color.Lerp(Color.Red, Color.Magenta, counter2), 0.5f, 4, 1, .3f));
                        Add(new Numbers(30 + counter, 150, words[i].ToString(), Color.Lerp(Color.Red, Color.Magenta, counter2), 0.5f, 4, 1, .1f));
                        counter += 45;
                        counter2 += .05f;
                    }

                    // "Score:" uses a 10-pixel step, so its six characters cover x = 250 to 300,
                    // leaving space before the digits that start at 370.
                    String words2 = "Score:";
                    float counter3 = 0.1f;
                    int counter4 = 0;
                    for (int i = 0; i < words2.Length; i++)
                    {
                        Add(new Numbers(250 + counter4, 300, words2[i].ToString(), Color.Lerp(Color.Blue, Color.Cyan, counter3), 0.1f, 1, 1, 1));
                        Add(new Numbers(250 + counter4, 300, words2[i].ToString(), Color.Lerp(Color.Blue, Color.Cyan, counter3), 0.1f, 1, 1, .5f));
                        Add(new Numbers(250 + counter4, 300, words2[i].ToString(), Color.Lerp(Color.Blue, Color.Cyan, counter3), 0.1f, 1, 1, .3f));
                        Add(new Numbers(250 + counter4, 300, words2[i].ToString(), Color.Lerp(Color.Blue, Color.Cyan, counter3), 0.1f, 1, 1, .1f));
                        counter4 += 10;
                        counter3 += .05f;
                    }

                    // Score digits are placed one entity per character, so the number takes as
                    // many 10-pixel slots as it has digits. For example, 1200 fills x = 370, 380,
                    // 390 and 400.
                    String words3 = Global.Score.ToString().Trim();
                    float counter5 = 0.1f;
                    int counter6 = 0;
                    for (int i = 0; i < words3.Length; i++)
                    {
                        Add(new Numbers(370 + counter6, 300, words3[i].ToString(), Color.Lerp(Color.Blue, Color.Cyan, counter5), 0.1f, 1, 1, 1));
                        Add(new Numbers(370 + counter6, 300, words3[i].ToString(), Color.Lerp(Color.Blue, Color.Cyan, counter5), 0.1f, 1, 1, .5f));
                        Add(new Numbers(370 + counter6, 300, words3[i].ToString(), Color.Lerp(Color.Blue, Color.Cyan, counter5), 0.1f, 1, 1, .3f));
                        Add(new Numbers(370 + counter6, 300, words3[i].ToString(), Color.Lerp(Color.Blue, Color.Cyan, counter5), 0.1f, 1, 1, .1f));
                        counter6 += 10;
                        counter5 += .05f;
                    }
                    // The label on this line is paired with Global.NumberOfGiraffesCollected. Its
                    // 14 characters end at x = 380, before the count starts at 440.
                    String words4 = "Giraffes Lost:";
                    float counter7 = 0.1f;
                    int counter8 = 0;
                    for (int i = 0; i < words4.Length; i++)
                    {
                        Add(new Numbers(250 + counter8, 350, words4[i].ToString(), Color.Lerp(Color.Red, Color.Black, counter7), 0.1f, 1, 1, 1));
                        Add(new Numbers(250 + counter8, 350, words4[i].ToString(), Color.Lerp(Color.Red, Color.Black, counter7), 0.1f, 1, 1, .5f));
                        Add(new Numbers(250 + counter8, 350, words4[i].ToString(), Color.Lerp(Color.Red, Color.Black, counter7), 0.1f, 1, 1, .3f));
                        Add(new Numbers(250 + counter8, 350, words4[i].ToString(), Color.Lerp(Color.Red, Color.Black, counter7), 0.1f, 1, 1, .1f));
                        counter8 += 10;
                        counter7 += .05f;
                    }

                    String words5 = Global.NumberOfGiraffesCollected.ToString().Trim();
                    float counter9 = 0.1f;
                    int counter10 = 0;
                    for (int i = 0; i < words5.Length; i++)
                    {
                        Add(new Numbers(440 + counter10, 350, words5[i].ToString(), Color.Lerp(Color.Red, Color.Black, counter9), 0.1f, 1, 1, 1));
                        Add(new Numbers(440 + counter10, 350, words5[i].ToString(), Color.Lerp(Color.Red, Color.Black, counter9), 0.1f, 1, 1, .5f));
                        Add(new Numbers(440 + counter10, 350, words5[i].ToString(), Color.Lerp(Color.Red, Color.Black, counter9), 0.1f, 1, 1, .3f));
                        Add(new Numbers(440 + counter10, 350, words5[i].ToString(), Color.Lerp(Color.Red, Color.Black, counter9), 0.1f, 1, 1, .1f));
                        counter10 += 10;
                        counter9 += .05f;
                    }

                    // Prompt text is plain white with no color ramp, so only the x offset changes
                    // in its loop.
                    String words6 = "Press Enter to Go Back To Main Menu!";
                    int counter11 = 0;
                    for (int i = 0; i < words6.Length; i++)
                    {
                        Add(new Numbers(200 + counter11, 420, words6[i].ToString(), Color.White, 0.1f, 1, 1, 1));
                        Add(new Numbers(200 + counter11, 420, words6[i].ToString(), Color.White, 0.1f, 1, 1, .5f));
                        Add(new Numbers(200 + counter11, 420, words6[i].ToString(), Color.White, 0.1f, 1, 1, .3f));
                        Add(new Numbers(200 + counter11, 420, words6[i].ToString(), Color.White, 0.1f, 1, 1, .1f));
                        counter11 += 10;
                    }
                }
                // Checked on every unpaused frame, including the frame the text is spawned.
                if (Global.PlayerSession.Controller.Button("P1Start").Pressed)
                {
                    // Sets the shared game state back to these starting values before the title
                    // scene is created, so the next run does not carry over score, health, boss
                    // state or player flags from this one.
                    Global.PlayerOneHighScoreName = "";
                    Global.PlayerOneOldHighScoreName = "";
                    Global.PlayerX = 0;
                    Global.PlayerY = 0;
                    Global.PlayerSpeed = 1;
                    Global.PlayerLives = 0;
                    Global.PlayerExtraLifeThreshold = 30000;
                    Global.PlayerHealth = 1000;
                    Global.PlayerCurrentAnim = "";
                    Global.Score = 0;
                    Global.PlayerFiredWaterSpeed = 6f;
                    Global.PlayerFakeSpeed = new Speed(100f);
                    Global.StopPlayerCharge = false;
                    Global.BossHealth = 10;
                    Global.WarehouseHealth = 9;
                    Global.PowerHealth = 7;
                    Global.WaterHealth = 6;
                    Global.StuckInLoop = false;
                    Global.Boss = 5000;
                    Global.BossSpeed = new Speed(0.5f);
                    Global.NumberOfGiraffesCollected = 0;
                    Global.EventTwoCanKillPower = false;
                    Global.EventThreeCanKillWarehouse = false;
                    Global.EventFourCanKillBoss = false;
                    Global.TriggerEnd = false;
                    Global.IsPlayerOneAxisReset = false;
                    Global.IsGamePaused = false;
                    Global.wildGiraffeSpeed = 0.1f;
                    Global.troopSpeed = 0.1f;
                    Global.enemyBulletSpeed = 3f;
                    Global.IsScreenShake = false;
                    Global.Done = 0;
                    Global.CameraTimer = 3;
                    // Direction is randomised again on each reset instead of being set to a fixed
                    // value.
                    Global.Drection = Rand.Int(1, 5);
                    // Boss and Player keep static state of their own, which survives scene changes
                    // unless it is reset here.
                    Boss.canPlayerCollide = true;
                    Boss.isSpritemapChanged = true;
                    Player.IsJoystickAxisActive = 0;
                    Player.RefreshAxisButtons = false;
                    Player.Charging = false;
                    SoundManager.PlayRequestedSound("_bossBoom2", 2);
                    // The old scene is removed before the title scene is added. The title scene
                    // then builds its own text and waits for "P1Start" again.
                    Global.GAME.RemoveScene();
                    Global.GAME.AddScene(new TitleScreen());
                }
            }
        }
    }
}
