/*
 * Binds every named control of the player and pause-menu sessions to its saved input, first saving
 * a default wherever the saved string is empty. SetButton reads that string, gets its number from
 * Controllers.TranslateInputKeysForInts and adds the matching key, mouse button or gamepad input.
 * Gamepad inputs come from one gamepad-0 controller that is shared through Global.
 */
using Otter;

namespace GiraffeRoller.entities.Controllers
{
    partial class SetControllerInputs
    {
        private static readonly string[] controls = { "Up", "Down", "Left", "Right", "Fire", "Jump", "Start", "Mute", "Testing", "Testing2", "Escape" };
        /// <summary>
        /// Parallel to controls: each default sits at the same index as the control it serves, so
        /// both arrays must keep the same length and order.
        /// </summary>
        private static readonly string[] defaults = { "Key.W", "Key.S", "Key.A", "Key.D", "Key.Z", "Key.X", "Key.Return", "Key.M", "Key.R", "Key.Q", "Key.Escape" };

        public static void SetController(Session player, Session pausePerson)
        {
            for (int i = 0; i < controls.Length; i++)
            {
                // The prefixes keep the two sessions' names apart, as in "P1Fire" and "PPFire",
                // both of which default to Key.Z.
                SetButton(player, "P1" + controls[i], defaults[i]);
                SetButton(pausePerson, "PP" + controls[i], defaults[i]);
            }
            if (player.Data.GetStringOrDefault("P1JoystickNumber") == "")
                player.Data.SetData("P1JoystickNumber", 0);
            if (pausePerson.Data.GetStringOrDefault("PPJoystickNumber") == "")
                pausePerson.Data.SetData("PPJoystickNumber", 0);
        }

        private static void SetButton(Session session, string name, string defaultInput)
        {
            if (session.Data.GetStringOrDefault(name) == "")
                session.Data.SetData(name, defaultInput);

            string input = session.Data.GetString(name);
            int value = Controllers.TranslateInputKeysForInts(input);
            Button button = session.Controller.Button(name);

            // The saved prefix, not the number, decides the kind of input, because the number
            // alone does not say which kind it is.
            if (input.StartsWith("Key."))
                button.AddKey((Key)value);
            else if (input.StartsWith("MouseButton."))
                button.AddMouseButton((MouseButton)value);
            else
                button.AddButton(GetJoystickInput(value));
        }

        //the same inputs of the first gamepad that PauseMenuBubble.UpdateKeyData binds
        private static Button GetJoystickInput(int value)
        {
            // Created on first need and then shared by every later binding.
            if (Global.xBoxController == null)
                Global.xBoxController = new ControllerXbox360(0);
            ControllerXbox360 x = Global.xBoxController;

            Button[] buttons = { x.A, x.B, x.X, x.Y, x.LB, x.RB, x.Back, x.Start, x.LeftStickClick, x.RightStickClick, x.Button10, x.Button11, x.Button12, x.Button13, x.Button14, x.Button15 };
            Button[] axes = { x.RSRight, x.RSLeft, x.RSDown, x.RSUp, x.LT, x.RT, x.LSRight, x.LSLeft, x.LSDown, x.LSUp, x.Vlt, x.Vrt, x.PovRight, x.PovLeft, x.PovDown, x.PovUp };
            // Numbers below 100 index the buttons and numbers from 100 up index the axes, so 103
            // gives RSUp.
            return value < 100 ? buttons[value] : axes[value - 100];
        }
    }
}
