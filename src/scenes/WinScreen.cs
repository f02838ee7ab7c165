/*
 * Shows the end-of-game win screen and leads back to the title. The constructor puts up the title
 * image, a Title entity and a PausePerson. On the first unpaused Update, the screen plays a sound
 * once and builds every line of text, one character at a time, from Numbers entities: the win
 * message, the score label and value, the giraffe label and count, and a prompt. The score and
 * count are read from Global at that moment. Pressing Start later resets global and static game
 * state to starting values and replaces this scene with the title screen.
 */
using GiraffeRoller.entities;
using GiraffeRoller.Utility;
using GiraffeRoller.ui;

using Otter;

namespace GiraffeRoller.scenes
{
    class WinScreen : Scene
    {
        public Image titleImage = new Image("assets/gfx/menus/TitleScreen.png");
        /// <summary>
        /// one limits the text build to the first unpaused frame, and boss limits the sound to a
        /// single play.
        /// </summary>
        bool one = true;
        bool boss;
        public WinScreen() : base()
        {
            // The title image is squashed to 80 percent of its height.
            titleImage.ScaleY = 0.8f;
            AddGraphic(titleImage);

            Add(new Title(150, -460));
            Add(new PausePerson());
        }

        public override void Update()
        {
            base.Update();

            if (!IsGroupPaused(0))
            {
                // Text is built once, so the values shown are those held in Global on the first
                // unpaused frame, even if they change later.
                if (one)
                {
                    if (!boss)
                    {
                        boss = true;
                        SoundManager.PlayRequestedSound("_bossIWantToGoOnTheChair", 1f);
                    }
                    one = false;
                    string youWin = "YOU WIN!!!! yes yes yes";
                    int x = 0;
                    float color = 0.1f;

                    // Every character becomes four Numbers entities at the same position,
                    // differing only in the last argument. Title glyphs are 45 pixels apart, and
                    // each one blends 0.05 further from yellow toward red, starting at 0.1.
                    for (int i = 0; i < youWin.Length; i++)
                    {
                        Add(new Numbers(30 + x, 150, youWin[i] + "", Color.Lerp(Color.Yellow, Color.Red, color), 0.5f, 4f, 1, 1.0f));
                        Add(new Numbers(30 + x, 150, youWin[i] + "", Color.Lerp(Color.Yellow, Color.Red, color), 0.5f, 4f, 1, 0.5f));
                        Add(new Numbers(30 + x, 150, youWin[i] + "", Color.Lerp(Color.Yellow, Color.Red, color), 0.5f, 4f, 1, 0.3f));
                        Add(new Numbers(30 + x, 150, youWin[i] + "", Color.Lerp(Color.Yellow, Color.Red, color), 0.5f, 4f, 1, 0.1f));
                        x += 45;
                        color += 0.05f;
                    }
                    // The label starts at x 250 and steps 10 pixels per character, so the six
                    // characters of Score: sit at 250 to 300 and the value begins at 370. The
                    // blend starts at 0.1, which puts the sixth character at 0.35.
                    string scoreScr = "Score:";
                    float scoreColor = 0.1f;
                    int scoreX = 0;
                    for (int i = 0; i < scoreScr.Length; i++)
                    {
                        Add(new Numbers(250 + scoreX, 300, scoreScr[i] + "", Color.Lerp(Color.Blue, Color.Cyan, scoreColor), 0.1f, 1f, 1, 1.0f));
                        Add(new Numbers(250 + scoreX, 300, scoreScr[i] + "", Color.Lerp(Color.Blue, Color.Cyan, scoreColor), 0.1f, 1f, 1, 0.5f));
                        Add(new Numbers(250 + scoreX, 300, scoreScr[i] + "", Color.Lerp(Color.Blue, Color.Cyan, scoreColor), 0.1f, 1f, 1, 0.3f));
                        Add(new Numbers(250 + scoreX, 300, scoreScr[i] + "", Color.Lerp(Color.Blue, Color.Cyan, scoreColor), 0.1f, 1f, 1, 0.1f));
                        scoreX += 10;
                        scoreColor += 0.05f;
                    }
                    // The score is drawn digit by digit: a score of 1250 gives four digits at x
                    // 370, 380, 390 and 400, each 0.05 further toward cyan.
                    string scoreScrForReal = Global.Score.ToString().Trim();
                    float scoreColorForReal = 0.1f;
                    int scoreXForReal = 0;
                    for (int i = 0; i < scoreScrForReal.Length; i++)
                    {
                        Add(new Numbers(370 + scoreXForReal, 300, scoreScrForReal[i] + "", Color.Lerp(Color.Blue, Color.Cyan, scoreColorForReal), 0.1f, 1f, 1, 1.0f));
                        Add(new Numbers(370 + scoreXForReal, 300, scoreScrForReal[i] + "", Color.Lerp(Color.Blue, Color.Cyan, scoreColorForReal), 0.1f, 1f, 1, 0.5f));
                        Add(new Numbers(370 + scoreXForReal, 300, scoreScrForReal[i] + "", Color.Lerp(Color.Blue, Color.Cyan, scoreColorForReal), 0.1f, 1f, 1, 0.3f));
                        Add(new Numbers(370 + scoreXForReal, 300, scoreScrForReal[i] + "", Color.Lerp(Color.Blue, Color.Cyan, scoreColorForReal), 0.1f, 1f, 1, 0.1f));
                        scoreXForReal += 10;
                        scoreColorForReal += 0.05f;
                    }
                    // This row and the next show Global.NumberOfGiraffesCollected, fading from red
                    // toward black, with the count starting at x 440.
                    string giraffesCaptured = "Giraffes Lost:";
                    float giraffesColor = 0.1f;
                    int giraffesX = 0;
                    for (int i = 0; i < giraffesCaptured.Length; i++)
                    {
                        Add(new Numbers(250 + giraffesX, 350, giraffesCaptured[i] + "", Color.Lerp(Color.Red, Color.Black, giraffesColor), 0.1f, 1f, 1, 1.0f));
                        Add(new Numbers(250 + giraffesX, 350, giraffesCaptured[i] + "", Color.Lerp(Color.Red, Color.Black, giraffesColor), 0.1f, 1f, 1, 0.5f));
                        Add(new Numbers(250 + giraffesX, 350, giraffesCaptured[i] + "", Color.Lerp(Color.Red, Color.Black, giraffesColor), 0.1f, 1f, 1, 0.3f));
                        Add(new Numbers(250 + giraffesX, 350, giraffesCaptured[i] + "", Color.Lerp(Color.Red, Color.Black, giraffesColor), 0.1f, 1f, 1, 0.1f));
                        giraffesX += 10;
                        giraffesColor += 0.05f;
                    }
                    string giraffesCapturedScr = Global.NumberOfGiraffesCollected.ToString().Trim();
                    float giraffesColorScr = 0.1f;
                    int giraffesXScr = 0;
                    for (int i = 0; i < giraffesCapturedScr.Length; i++)
                    {
                        Add(new Numbers(440 + giraffesXScr, 350, giraffesCapturedScr[i] + "", Color.Lerp(Color.Red, Color.Black, giraffesColorScr), 0.1f, 1f, 1, 1.0f));
                        Add(new Numbers(440 + giraffesXScr, 350, giraffesCapturedScr[i] + "", Color.Lerp(Color.Red, Color.Black, giraffesColorScr), 0.1f, 1f, 1, 0.5f));
                        Add(new Numbers(440 + giraffesXScr, 350, giraffesCapturedScr[i] + "", Color.Lerp(Color.Red, Color.Black, giraffesColorScr), 0.1f, 1f, 1, 0.3f));
                        Add(new Numbers(440 + giraffesXScr, 350, giraffesCapturedScr[i] + "", Color.Lerp(Color.Red, Color.Black, giraffesColorScr), 0.1f, 1f, 1, 0.1f));
                        giraffesXScr += 10;
                        giraffesColorScr += 0.05f;
                    }
                    // The prompt is plain white with no colour gradient, at the same 10-pixel
                    // spacing.
                    string goBack = "Press Enter to Go Back To Main Menu!";
                    int goBackX = 0;
                    for (int i = 0; i < goBack.Length; i++)
                    {
                        Add(new Numbers(200 + goBackX, 420, goBack[i] + "", Color.White, 0.1f, 1f, 1, 1.0f));
                        Add(new Numbers(200 + goBackX, 420, goBack[i] + "", Color.White, 0.1f, 1f, 1, 0.5f));
                        Add(new Numbers(200 + goBackX, 420, goBack[i] + "", Color.White, 0.1f, 1f, 1, 0.3f));
                        Add(new Numbers(200 + goBackX, 420, goBack[i] + "", Color.White, 0.1f, 1f, 1, 0.1f));
                        goBackX += 10;
                    }
                }

                // Start is only read while group 0 is unpaused, and it can register on the same
                // frame that builds the text.
                if (Global.PlayerSession.Controller.Button("P1Start").Pressed)
                {
                    // Every global the game reads is set back to its starting value so that the
                    // next run from the title screen begins fresh.
                    Global.PlayerOneHighScoreName = "";
                    Global.PlayerOneOldHighScoreName = "";

                    Global.PlayerX = 0.0f;
                    Global.PlayerY = 0.0f;
                    Global.PlayerSpeed = 1.0f;
                    Global.PlayerLives = 0;
                    Global.PlayerExtraLifeThreshold = 30000;
                    Global.PlayerHealth = 1000;
                    Global.PlayerCurrentAnim = "";
                    Global.Score = 0;
                    Global.PlayerFiredWaterSpeed = 6.0f;
                    Global.PlayerFakeSpeed = new Speed(100.0f);
                    Global.StopPlayerCharge = false;

                    // Health values for the boss and the other targets are restored along with the
                    // player's.
                    Global.BossHealth = 10;
                    Global.WarehouseHealth = 9;
                    Global.PowerHealth = 7;
                    Global.WaterHealth = 6;

                    Global.StuckInLoop = false;

                    Global.Boss = 5_000;
                    Global.BossSpeed = new Speed(0.5f);
                    Global.NumberOfGiraffesCollected = 0;

                    // Event flags are cleared together with the end trigger and pause state.
                    Global.EventTwoCanKillPower = false;
                    Global.EventThreeCanKillWarehouse = false;
                    Global.EventFourCanKillBoss = false;

                    Global.TriggerEnd = false;

                    Global.IsPlayerOneAxisReset = false;

                    Global.IsGamePaused = false;

                    Global.wildGiraffeSpeed = 0.1f;
                    Global.troopSpeed = 0.1f;
                    Global.enemyBulletSpeed = 3.0f;

                    Global.IsScreenShake = false;

                    Global.Done = 0;
                    Global.CameraTimer = 3;
                    // Drection gets a new random value each time this screen is left.
                    Global.Drection = Rand.Int(1, 5);

                    // Static fields on Boss and Player persist across scenes in C#, so they are
                    // reset here as well.
                    Boss.canPlayerCollide = true;
                    Boss.isSpritemapChanged = true;
                    Player.IsJoystickAxisActive = 0;
                    Player.RefreshAxisButtons = false;
                    Player.Charging = false;

                    // The sound is requested before the scene swap.
                    SoundManager.PlayRequestedSound("_bossBoom3", 2.0f);

                    // This scene is removed before the title screen is added, which leaves the
                    // title as the next scene shown.
                    Global.GAME.RemoveScene();
                    Global.GAME.AddScene(new TitleScreen());
                }
            }

        }

    }
}
