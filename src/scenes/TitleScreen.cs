/*
 * Shows the title screen and moves on to the first tutorial scene. The constructor adds the
 * background, title and pause entities and plays a start sound. On the first Update in which group
 * 0 is not paused, it spawns the game name, a credit line, a prompt and a small tag line as one
 * entity per character. When "P1Start" is pressed while unpaused, it removes itself, plays a sound
 * and adds a Tutorial1 scene.
 */
using System;
using Otter;
using GiraffeRoller.ui;
using GiraffeRoller.entities;
using GiraffeRoller.Utility;

namespace GiraffeRoller.scenes
{
    class TitleScreen : Scene
    {
        public Image titleImage = new Image("assets/gfx/menus/TitleScreen.png");
        /// <summary>
        /// Guards the one-time text spawn in Update.
        /// </summary>
        private Boolean one = true;
        public TitleScreen()
          : base(0, 0)
        {
            titleImage.ScaleY = .8f;
            AddGraphic(titleImage);
            Add(new Title(150, -460));
            Add(new PausePerson());
            SoundManager.PlayRequestedSound("_startGame", 1);

        }

        public override void Update()
        {
            base.Update();
            // Input and text setup wait while group 0 is paused.
            if (IsGroupPaused(0) == false)
            {
                if (one == true)
                {
                    one = false;
                    String words = "Giraffe Roller";
                    int counter = 0;
                    float counter2 = 0.1f;
                    // Each character moves 45 pixels right and 0.05 along the yellow-to-red lerp.
                    // For the 14 characters here, x runs from 50 to 50 + 45 × 13 = 635 and the
                    // fraction runs from 0.1 to 0.75.
                    for (int i = 0; i < words.Length; i++)
                    {
                        // Four entities per character at the same position, differing only in the
                        // last argument.
                        Add(new Numbers(50 + counter, 150, words[i].ToString(), Color.Lerp(Color.Yellow, Color.Red, counter2), 0.5f, 4, 1, 1));
                        Add(new Numbers(50 + counter, 150, words[i].ToString(), Color.Lerp(Color.Yellow, Color.Red, counter2), 0.5f, 4, 1, .5f));
                        Add(new Numbers(50 + counter, 150, words[i].ToString(), Color.Lerp(Color.Yellow, Color.Red, counter2), 0.5f, 4, 1, .3f));
                        Add(new Numbers(50 + counter, 150, words[i].ToString(), Color.Lerp(Color.Yellow, Color.Red, counter2), 0.5f, 4, 1, .1f));
                        counter += 45;
                        counter2 += .05f;
                    }

                    String words2 = "By Renrovan";
                    float counter3 = 0.1f;
                    int counter4 = 0;
                    // Uses a 10-pixel step, which is much tighter than the 45-pixel step of the
                    // heading above.
                    for (int i = 0; i < words2.Length; i++)
                    {
                        Add(new Numbers(250 + counter4, 370, words2[i].ToString(), Color.Lerp(Color.Blue, Color.Cyan, counter3), 0.1f, 1, 1, 1));
                        Add(new Numbers(250 + counter4, 370, words2[i].ToString(), Color.Lerp(Color.Blue, Color.Cyan, counter3), 0.1f, 1, 1, .5f));
                        Add(new Numbers(250 + counter4, 370, words2[i].ToString(), Color.Lerp(Color.Blue, Color.Cyan, counter3), 0.1f, 1, 1, .3f));
                        Add(new Numbers(250 + counter4, 370, words2[i].ToString(), Color.Lerp(Color.Blue, Color.Cyan, counter3), 0.1f, 1, 1, .1f));
                        counter4 += 10;
                        counter3 += .05f;
                    }

                    String words3 = "Press Start or Enter to Progress!";
                    int counter5 = 0;
                    for (int i = 0; i < words3.Length; i++)
                    {
                        Add(new Numbers(240 + counter5, 420, words3[i].ToString(), Color.White, 0.1f, 1, 1, 1));
                        Add(new Numbers(240 + counter5, 420, words3[i].ToString(), Color.White, 0.1f, 1, 1, .5f));
                        Add(new Numbers(240 + counter5, 420, words3[i].ToString(), Color.White, 0.1f, 1, 1, .3f));
                        Add(new Numbers(240 + counter5, 420, words3[i].ToString(), Color.White, 0.1f, 1, 1, .1f));
                        counter5 += 10;
                    }
                    String words4 = "Drink up, Unicorns!";
                    int counter6 = 0;
                    // Uses SmallNumbers, one entity per character at a 5-pixel step, in contrast
                    // to the four stacked Numbers used for the other lines.
                    for (int i = 0; i < words4.Length; i++)
                    {
                        Add(new SmallNumbers(500 + counter6, 460, words4[i].ToString(), Color.Blue, 1, 1));
                        counter6 += 5;
                    }
                }
                if (Global.PlayerSession.Controller.Button("P1Start").Pressed)
                {
                    // Removes this scene before adding Tutorial1, the same order LoseScreen uses
                    // when it returns here.
                    Global.GAME.RemoveScene();
                    SoundManager.PlayRequestedSound("_bossBoom", 2);
                    Global.GAME.AddScene(new Tutorial1());
                }
            }
        }
    }
}
