/*
 * Draws two pause panels, a main options panel and an audio options panel, each a black 350x240
 * rectangle on layer -10 in group 100. On its first Update a panel writes its menu text as one
 * PauseMenuNumbers entity per character, 8 pixels apart. A panel closes when PPEscape is pressed
 * on the pause session's controller or when its static IsDestroy is set; the main panel ignores
 * both while PauseMenuBubble.IsChangingEscape is true. Closing removes the text and resets
 * IsDestroy.
 */
using System.Collections.Generic;
using Otter;
using TiledSharp;

namespace GiraffeRoller.ui.PauseMenu
{
    public class PauseMenuAudioOptions : Entity
    {
        /// <summary>
        /// Static close request shared by all instances; Destroy clears it, so a later panel does
        /// not close at once.
        /// </summary>
        public static bool IsDestroy = false;
        bool _one = true;

        public PauseMenuAudioOptions(float x, float y) : base()
        {
            AddGraphic(Image.CreateRectangle(350, 240, Color.Black));
            Layer = -10;
            Group = 100;
        }

        public override void Update()
        {
            base.Update();
            // Keeps the panel at an offset of (150, 100) from the camera each frame; WriteWord
            // adds no camera offset to its coordinates.
            X = Scene.CameraX + 150;
            Y = Scene.CameraY + 100;
            if (Global.PausePersonSession.Controller.Button("PPEscape").Pressed || IsDestroy) Destroy();
            // _one makes the text get written once, not on every Update.
            if (_one == true)
            {
                _one = false;
                WriteWord(325, 150, "Audio Options: ", Color.White);
                WriteWord(275, 190, "Mute Sound           I I", Color.White);
                WriteWord(275, 210, "Mute Music           I I", Color.White);
                WriteWord(275, 230, "Go Back", Color.White);
            }
        }

        public void WriteWord(float x, float y, string word, Color color, float scale = 1, int layer = -10)
        {
            int placement = 0;
            for (int i = 0; i < word.Length; i++)
            {
                Scene.Add(new PauseMenuNumbers(x + placement, y, word[i].ToString(), color, scale, layer));
                placement += 8;
            }
        }

        public void Destroy()
        {
            // Removes every PauseMenuNumbers in the scene, including text written by the other
            // panel.
            List<PauseMenuNumbers> pauseMenuNumbers = Scene.GetEntities<PauseMenuNumbers>();
            foreach (PauseMenuNumbers pauseMenuNumber in pauseMenuNumbers)
            {
                pauseMenuNumber.RemoveSelf();
            }
            IsDestroy = false;

            RemoveSelf();
        }
    }
    public class PauseMenuBackground : Entity
    {
        public static bool IsDestroy = false;
        bool _one = true;

        public PauseMenuBackground(float x, float y) : base()
        {
            AddGraphic(Image.CreateRectangle(350, 240, Color.Black));
            Layer = -10;
            Group = 100;
        }

        public override void Update()
        {
            base.Update();
            X = Scene.CameraX + 150;
            Y = Scene.CameraY + 100;
            if (!PauseMenuBubble.IsChangingEscape)
            {
                if (Global.PausePersonSession.Controller.Button("PPEscape").Pressed || IsDestroy) Destroy();
            }
            if(_one == true)
            {
                _one = false;
                WriteWord(325, 150, "Options: ", Color.White);
                WriteWord(275, 190, "Audio", Color.White);
                WriteWord(275, 210, "Controls", Color.White);
                WriteWord(275, 230, "Return To Game", Color.White);
                WriteWord(275, 250, "Shut this game down", Color.White);
            }
        }

        public void WriteWord(float x, float y, string word, Color color, float scale = 1, int layer = -10)
        {
            int placement = 0;
            for (int i = 0; i < word.Length; i++)
            {
                Scene.Add(new PauseMenuNumbers(x + placement, y, word[i].ToString(), color, scale,layer));
                placement += 8;
            }
        }

        public void Destroy()
        {
            List<PauseMenuNumbers> pauseMenuNumbers = Scene.GetEntities<PauseMenuNumbers>();
            foreach(PauseMenuNumbers pauseMenuNumber in pauseMenuNumbers)
            {
                pauseMenuNumber.RemoveSelf();
            }
            IsDestroy = false;

            RemoveSelf();
        }
    }
}
