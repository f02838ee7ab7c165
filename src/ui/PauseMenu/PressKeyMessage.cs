/*
 * Shows a "press any key" prompt for the key being rebound. It draws a border colored by player
 * number (1 to 4) around a black panel, then prints the prompt and the key name as per-character
 * PressKeyNumbers entities. It follows the camera and closes on escape or when the static
 * IsDestroy flag is set, unless PauseMenuBubble.IsChangingEscape is true.
 */
using System;
using Otter;
using TiledSharp;
using System.Timers;
using GiraffeRoller.Utility;

namespace GiraffeRoller.ui.PauseMenu
{
    class PressKeyMessage : Entity
    {
        public static Boolean IsDestroy = false;
        private Boolean _one = true;
        /// <summary>
        /// Player number, which selects the border and text color. Any value other than 1 to 4
        /// gives only the black panel and no key name.
        /// </summary>
        private int _player = 0;
        private String _keyBeingChanged = "";

        public PressKeyMessage(int player, String keyBeingChanged)
          : base(0, 0)
        {
            _player = player;
            _keyBeingChanged = keyBeingChanged;
            // The colored rectangle is 2 pixels larger than the black one added after it. The
            // black one is drawn over it, so only the extra 2 pixels of color show as a border.
            if (player == 1)
                AddGraphic(Image.CreateRectangle(402, 242, Color.Green));
            else if (player == 2)
                AddGraphic(Image.CreateRectangle(402, 242, Color.Cyan));
            else if (player == 3)
                AddGraphic(Image.CreateRectangle(402, 242, Color.Magenta));
            else if (player == 4)
                AddGraphic(Image.CreateRectangle(402, 242, Color.Orange));
            AddGraphic(Image.CreateRectangle(400, 240, Color.Black));
            Layer = -10;
            Group = 100;


        }
        public override void Update()
        {
            base.Update();
            // Re-anchored to camera + (150, 100) each frame.
            X = Scene.CameraX + 150;
            Y = Scene.CameraY + 100;

            if (!PauseMenuBubble.IsChangingEscape && (Global.PausePersonSession.Controller.Button("PPEscape").Pressed || IsDestroy))
                Destroy();
            if (_one == true)
            {
                _one = false;
                // Runs once, on the first Update.
                WriteWord(250, 200, "Press any Key or Button: ", Color.White, 1f, -10);
                if (_player == 1)
                    WriteWord(300, 150, _keyBeingChanged, Color.Green, 1f, -10);
                else if (_player == 2)
                    WriteWord(300, 150, _keyBeingChanged, Color.Cyan, 1f, -10);
                else if (_player == 3)
                    WriteWord(300, 150, _keyBeingChanged, Color.Magenta, 1f, -10);
                else if (_player == 4)
                    WriteWord(300, 150, _keyBeingChanged, Color.Orange, 1f, -10);

            }


        }
        /// <summary>
        /// One PressKeyNumbers per character, 8 pixels apart.
        /// </summary>
        public void WriteWord(float x, float y, String word, Color color, float scale, int layer)
        {
            int counter = 0;
            for (int i = 0; i < word.Length; i++)
            {
                Scene.Add(new PressKeyNumbers(x + counter, y, word[i].ToString(), color, scale, layer));
                counter += 8;

            }
        }
        public void Destroy()
        {
            // Removes every PressKeyNumbers in the scene. It then clears IsDestroy so a later
            // message is not removed on its first frame.
            var list = Scene.GetEntities<PressKeyNumbers>();
            foreach (PressKeyNumbers l in list)
            {
                l.RemoveSelf();
            }
            IsDestroy = false;
            RemoveSelf();


        }
    }

}
