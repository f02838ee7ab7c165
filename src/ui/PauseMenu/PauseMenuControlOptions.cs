/*
 * Draws a black panel listing player 1's bound control names, each label written as separate
 * per-character PauseMenuNumbers entities. Each frame the panel follows the camera. It tears
 * itself down when the escape button is pressed or when the static IsDestroy flag is set, unless
 * PauseMenuBubble.IsChangingEscape is true. Teardown removes every PauseMenuNumbers in the scene
 * and then the panel itself.
 */
using System;
using Otter;
using TiledSharp;
using System.Timers;
using GiraffeRoller.Utility;

namespace GiraffeRoller.ui.PauseMenu
{
    public class PauseMenuControlOptions : Entity
    {
        /// <summary>
        /// Static, so any code can ask the open panel to close. Destroy clears it again so the next
        /// panel does not close at once.
        /// </summary>
        public static Boolean IsDestroy = false;
        private Boolean _one = true;

        private Session _playerSession = Global.PlayerSession;
        private Session _pausePersonSession = Global.PausePersonSession;


        /// <summary>
        /// The x and y parameters are not used. Position comes from the camera offset set in
        /// Update.
        /// </summary>
        public PauseMenuControlOptions(float x, float y)
          : base(0, 0)
        {
            AddGraphic(Image.CreateRectangle(690, 300, Color.Black));

            Layer = -10;
            // Group 100 is separate from group 0, the group the scenes test with IsGroupPaused.
            Group = 100;
            // Both sessions' data stores are imported here, before Update reads the key names from
            // player one's store.
            _playerSession.Data.Import("");
            _pausePersonSession.Data.Import("");
        }
        public override void Update()
        {
            base.Update();
            // Panel is kept at camera + (10, 100) every frame, so it stays in the same place on
            // screen as the camera moves.
            X = Scene.CameraX + 10;
            Y = Scene.CameraY + 100;

            if (!PauseMenuBubble.IsChangingEscape && (Global.PausePersonSession.Controller.Button("PPEscape").Pressed || IsDestroy))
                Destroy();
            if (_one == true)
            {
                _one = false;
                // Labels are written only once, on the first Update. The key names shown are the
                // ones read at that time.
                WriteWord(275, 110, "Controller Options: ", Color.White, 1f, -10);

                WriteWord(25, 150, "Player 1 Controls:", Color.Green, 1f, -10);
                WriteWord(25, 170, "Up:   " + _playerSession.Data.GetStringOrDefault("P1Up"), Color.Green, 1f, -10);
                WriteWord(25, 190, "Down: " + _playerSession.Data.GetStringOrDefault("P1Down"), Color.Green, 1f, -10);
                WriteWord(25, 210, "Left: " + _playerSession.Data.GetStringOrDefault("P1Left"), Color.Green, 1f, -10);
                WriteWord(25, 230, "Right:" + _playerSession.Data.GetStringOrDefault("P1Right"), Color.Green, 1f, -10);
                WriteWord(25, 250, "Jump: " + _playerSession.Data.GetStringOrDefault("P1Jump"), Color.Green, 1f, -10);
                WriteWord(25, 270, "Fire: " + _playerSession.Data.GetStringOrDefault("P1Fire"), Color.Green, 1f, -10);
                WriteWord(25, 290, "Start:" + _playerSession.Data.GetStringOrDefault("P1Start"), Color.Green, 1f, -10);
                WriteWord(25, 310, "Escape:" + _playerSession.Data.GetStringOrDefault("P1Escape"), Color.Green, 1f, -10);
                WriteWord(25, 350, "Set P1 to Defaults", Color.Green, 1f, -10);
                WriteWord(325, 370, "Go Back", Color.White, 1f, -10);
            }

        }
        /// <summary>
        /// Places one PauseMenuNumbers per character, 8 pixels apart. For example, "Go Back" at x =
        /// 325 covers x = 325 to 373.
        /// </summary>
        public void WriteWord(float x, float y, String word, Color color, float scale, int layer)
        {
            int counter = 0;
            for (int i = 0; i < word.Length; i++)
            {
                Scene.Add(new PauseMenuNumbers(x + counter, y, word[i].ToString(), color, scale, layer));
                counter += 8;

            }
        }
        public void Destroy()
        {
            // Removes every PauseMenuNumbers in the scene, not only the ones this panel wrote.
            var list = Scene.GetEntities<PauseMenuNumbers>();
            foreach (PauseMenuNumbers l in list)
            {
                l.RemoveSelf();
            }
            IsDestroy = false;
            RemoveSelf();


        }
    }

}
