/*
 * Toggles the game's pause state on each escape press: pausing halts group 0, adds the pause menu
 * background and bubble relative to the camera, and plays an open sound, while resuming restores
 * group 0. While paused, it plays a blip for direction, fire and jump presses and a tone for
 * start.
 */
using Otter;
using GiraffeRoller.ui.PauseMenu;
using GiraffeRoller.Utility;

namespace GiraffeRoller.entities {
    class PausePerson : Entity {
        public PausePerson() : base() {
            // Sitting outside group 0 keeps this entity updating after PauseGroup(0), which it
            // needs in order to unpause.
            Group = 100;
        }
        public override void Update() {
            base.Update();
            Controller controller = Global.PausePersonSession.Controller;
            // Escape presses are ignored while PauseMenuBubble.IsChangingEscape is set.
            if (!PauseMenuBubble.IsChangingEscape && controller.Button("PPEscape").Pressed) {
                if (!Global.IsGamePaused) {
                    Scene.PauseGroup(0);
                    Scene.Add(new PauseMenuBackground(100, 100));
                    Scene.Add(new PauseMenuBubble(Scene.CameraX + 255, Scene.CameraY + 198));
                    SoundManager.PlayRequestedSound("_open");
                } else {
                    Scene.ResumeGroup(0);
                    SoundManager.PlayRequestedSound("_close");
                }
                // Flipped only after the branch, so the branch reads the state from before this
                // press.
                Global.IsGamePaused = !Global.IsGamePaused;
            }

            if (Global.IsGamePaused) {
                if (controller.Button("PPUp").Pressed) SoundManager.PlayRequestedSound("_blip");
                if (controller.Button("PPDown").Pressed) SoundManager.PlayRequestedSound("_blip");
                if (controller.Button("PPLeft").Pressed) SoundManager.PlayRequestedSound("_blip");
                if (controller.Button("PPRight").Pressed) SoundManager.PlayRequestedSound("_blip");
                if (controller.Button("PPFire").Pressed) SoundManager.PlayRequestedSound("_blip");
                if (controller.Button("PPJump").Pressed) SoundManager.PlayRequestedSound("_blip");
                if (controller.Button("PPStart").Pressed) SoundManager.PlayRequestedSound("_tone");
            }
        }
        public static bool IsJoystickAxisActive = false;
    }
}
