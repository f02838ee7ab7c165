/*
 * Maps a saved input string to one int, which the binding code then uses to pick a key, a mouse
 * button or a gamepad input.
 */
using System;
using Otter;

namespace GiraffeRoller.entities.Controllers
{
    class Controllers
    {
        private static readonly string[] joyButtons = { "A", "B", "X", "Y", "LB", "RB", "Back", "Start", "LSC", "RSC", "10", "11", "12", "13", "14", "15" };

        //"Key.W", "MouseButton.Left", "JoyButtonA" (0..15) or "JoyAxis0" (100..115), as saved by the pause menu
        public static int TranslateInputKeysForInts(string input)
        {
            if (input.StartsWith("Key."))
                return (int)Enum.Parse<Key>(input.Substring(4));
            if (input.StartsWith("MouseButton."))
                return (int)Enum.Parse<MouseButton>(input.Substring(12));
            if (input.StartsWith("JoyAxis"))
                return 100 + int.Parse(input.Substring(7));
            // Skips the nine characters of "JoyButton", so "JoyButtonRSC" gives index 9, and a
            // name that is not listed gives -1.
            return Array.IndexOf(joyButtons, input.Substring(9));
        }
    }
}
