/*
 * Static helpers shared by the game's scenes, with their state held in Global fields. LevelUpdate
 * runs each frame: it moves the camera toward the player, swaps to the win screen once the end
 * flag is set, and runs ShakeScreen while a shake is active. ShakeScreen keeps its progress in
 * Global counters between calls, so it only advances when called once per update. The other
 * helpers pick random sound names, switch sprite animations only when needed, and lay out text one
 * character at a time.
 */
using Otter;
using GiraffeRoller.scenes;
using GiraffeRoller.entities;
using GiraffeRoller.entities.Controllers;
using GiraffeRoller.ui;

namespace GiraffeRoller
{
    class Shared
    {
        private static void DisplayText(float x, float y, string text, Color color, Scene scene)
        {
            // Each character is its own Numbers entity, placed 8 pixels right of the previous one,
            // so "42" puts '4' at x and '2' at x + 8.
            var _counter = 0;

            for (var i = 0; i < text.Length; i++)
            {
                scene.Add(new Numbers(x + _counter, y, text[i].ToString(), color, 0.1f, 1f, 1));
                _counter += 8;
            }
        }

        public static void ChangeAnimTo(string desiredAnimation, Spritemap<string> _spriteMap)
        {
            // Playing only on a change keeps a per-frame call from starting the current animation
            // over.
            if (_spriteMap.CurrentAnim != desiredAnimation)
                _spriteMap.Play(desiredAnimation, true);
        }

        public static void ShakeScreen(Scene scene)
        {
            // Drection picks which way the camera is nudged on both axes by a small random amount,
            // once per frame, until CameraTimer runs out.
            if (Global.CameraTimer > 0 && Global.Done < 4)
            {
                if (Global.Drection == 1)
                {
                    scene.CameraX += Rand.Int(0, 5);
                    scene.CameraY += Rand.Int(0, 5);
                }
                if (Global.Drection == 2)
                {
                    scene.CameraX -= Rand.Int(0, 5);
                    scene.CameraY += Rand.Int(0, 5);
                }
                if (Global.Drection == 3)
                {
                    scene.CameraX += Rand.Int(0, 5);
                    scene.CameraY -= Rand.Int(0, 5);
                }
                if (Global.Drection == 4)
                {
                    scene.CameraX -= Rand.Int(0, 5);
                    scene.CameraY -= Rand.Int(0, 5);
                }
                Global.CameraTimer--;
            }
            // When a burst ends, the camera is re-centred, a new direction is drawn and Done
            // counts the burst. Starting from Done 0 and a timer of 3, this gives four bursts of
            // three nudges.
            if (Global.CameraTimer <= 0 && Global.Done < 4)
            {
                Global.Drection = Rand.Int(1, 5);
                Global.CameraTimer = 3;
                scene.CameraX = 0;
                scene.CameraY = 0;
                Global.Done++;
            }
            // After the fourth burst, the camera is reset and the shake flag is cleared, so
            // LevelUpdate stops calling this method.
            if (Global.Done >= 4)
            {
                scene.CameraX = 0;
                scene.CameraY = 0;
                Global.IsScreenShake = false;
            }
        }

        public static void LevelUpdate(Scene scene)
        {
            // The camera target is the player position offset by 100 on each axis.
            Global.cam.followPlayer(Global.MW, Global.MH, Global.PlayerX + 100, Global.PlayerY + 100, Global.PlayerSpeed);

            if (Global.TriggerEnd == true)
            {
                Global.GAME.RemoveScene();
                Global.GAME.AddScene(new WinScreen());
            }

            if (Global.IsScreenShake == true)
            {
                Shared.ShakeScreen(scene);
            }
        }

        public static string RandomBossLaugh()
        {
            // Values 9 and 10 repeat earlier names, so _bossLaugh and _bossLaugh2 come up twice as
            // often. Any other value falls back to the first name.
            var _number = Rand.Int(1, 11);
            if (_number == 1)
                return "_bossHa_HaHa";
            if (_number == 2)
                return "_bossLaugh";
            if (_number == 3)
                return "_bossLaugh2";
            if (_number == 4)
                return "_bossLaugh3";
            if (_number == 5)
                return "_bossScarcLaugh";
            if (_number == 6)
                return "_bossOof";
            if (_number == 7)
                return "_bossOh";
            if (_number == 8)
                return "_bossIWantToGoOnTheChair";
            if (_number == 9)
                return "_bossLaugh";
            if (_number == 10)
                return "_bossLaugh2";
            return "_bossHa_HaHa";
        }

        public static string RandomFootstep()
        {
            // Values 9 and 10 repeat _footstep and _footstep2, which makes those two more likely
            // than the rest.
            var _number = Rand.Int(1, 11);
            if (_number == 1)
                return "_footstep";
            if (_number == 2)
                return "_footstep2";
            if (_number == 3)
                return "_footstep3";
            if (_number == 4)
                return "_footstep4";
            if (_number == 5)
                return "_footstep5";
            if (_number == 6)
                return "_footstep6";
            if (_number == 7)
                return "_footstep7";
            if (_number == 8)
                return "_footstep8";
            if (_number == 9)
                return "_footstep";
            if (_number == 10)
                return "_footstep2";
            return "_footstep";
        }
    }
}
