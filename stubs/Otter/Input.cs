// Stand-in for the Otter framework's input: keyboard, mouse and gamepad 0 are read from
// standard input, one line at a time (see InputReader), instead of from devices.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;

namespace Otter
{
    public enum Key
    {
        A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        Num0, Num1, Num2, Num3, Num4, Num5, Num6, Num7, Num8, Num9,
        Escape, LControl, LShift, LAlt, RControl, RShift, RAlt,
        Space, Return, Back, Tab, Left, Right, Up, Down
    }

    public enum MouseButton
    {
        Left, Right, Middle, XButton1, XButton2
    }

    public enum Direction
    {
        Up, Down, Left, Right
    }

    // What is held in the current frame and what went down in it.
    public class Input
    {
        internal static HashSet<Key> Keys = new HashSet<Key>();
        internal static HashSet<MouseButton> MouseButtons = new HashSet<MouseButton>();
        internal static HashSet<int> JoyInputs = new HashSet<int>();
        static bool keyWentDown;
        static bool mouseWentDown;

        public static Key LastKey { get; private set; }
        public static MouseButton LastMouseButton { get; private set; }
        public static int[] LastButton { get; } = { -1 };
        /// <summary>
        /// This is always 1 here, because LastButton has one slot; Otter counts the gamepads
        /// actually connected.
        /// </summary>
        public static int JoysticksConnected { get { return LastButton.Length; } }

        // (Key)1000 asks whether any key went down this frame.
        public static bool KeyPressed(Key key)
        {
            return (int)key == 1000 ? keyWentDown : keyWentDown && LastKey == key;
        }

        public static bool MouseButtonPressed(MouseButton button)
        {
            return (int)button == 1000 ? mouseWentDown : mouseWentDown && LastMouseButton == button;
        }

        internal static void Hold(Key[] keys, MouseButton[] buttons, int[] joyInputs)
        {
            keyWentDown = keys.Any(k => !Keys.Contains(k));
            if (keyWentDown)
                LastKey = keys.First(k => !Keys.Contains(k));
            mouseWentDown = buttons.Any(b => !MouseButtons.Contains(b));
            if (mouseWentDown)
                LastMouseButton = buttons.First(b => !MouseButtons.Contains(b));
            foreach (var joy in joyInputs.Where(j => !JoyInputs.Contains(j)))
                LastButton[0] = joy;
            Keys = new HashSet<Key>(keys);
            MouseButtons = new HashSet<MouseButton>(buttons);
            JoyInputs = new HashSet<int>(joyInputs);
        }
    }

    // Lines: "KEY [N]", "MouseButton.NAME [N]", "JoyButtonK [N]", "JoyAxisK [N]" hold that
    // input for N frames (default 1), then one frame with it released; "wait N" runs N frames.
    // From a terminal, frames run in real time and a frame with nothing held runs while
    // no line has come; redirected, the next line is read when the frames of the last have run.
    internal class InputReader
    {
        readonly TextReader reader;
        readonly ConcurrentQueue<string> lines = new ConcurrentQueue<string>();
        bool ended;
        int framesLeft;
        bool releaseFrame;
        Key[] keys = new Key[0];
        MouseButton[] buttons = new MouseButton[0];
        int[] joyInputs = new int[0];

        public InputReader(TextReader reader, bool realTime)
        {
            this.reader = reader;
            RealTime = realTime;
            if (realTime)
                new Thread(() =>
                {
                    string line;
                    while ((line = reader.ReadLine()) != null)
                        lines.Enqueue(line);
                    ended = true;
                }) { IsBackground = true }.Start();
        }

        public bool RealTime { get; private set; }

        public bool NextFrame()
        {
            while (framesLeft == 0)
            {
                if (releaseFrame)
                {
                    releaseFrame = false;
                    Hold(new Key[0], new MouseButton[0], new int[0], 1);
                    break;
                }
                var line = ReadLine();
                if (line == null)
                {
                    if (!RealTime || ended)
                        return false;
                    Hold(new Key[0], new MouseButton[0], new int[0], 1);
                    break;
                }
                Parse(line.Trim());
            }
            framesLeft--;
            Input.Hold(keys, buttons, joyInputs);
            return true;
        }

        string ReadLine()
        {
            if (!RealTime)
                return reader.ReadLine();
            return lines.TryDequeue(out var line) || !ended ? line : null;
        }

        void Parse(string line)
        {
            var parts = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length == 0)
                return;
            var frames = 1;
            if (parts.Length > 1 && !int.TryParse(parts[1], out frames))
                return;
            var name = parts[0];
            if (name == "wait")
                Hold(new Key[0], new MouseButton[0], new int[0], frames);
            else if (name.StartsWith("MouseButton.") && Enum.TryParse(name.Substring(12), out MouseButton button))
                Hold(new Key[0], new[] { button }, new int[0], frames, true);
            else if (name.StartsWith("JoyButton") && int.TryParse(name.Substring(9), out var joyButton))
                Hold(new Key[0], new MouseButton[0], new[] { joyButton }, frames, true);
            else if (name.StartsWith("JoyAxis") && int.TryParse(name.Substring(7), out var joyAxis))
                Hold(new Key[0], new MouseButton[0], new[] { 100 + joyAxis }, frames, true);
            else if (Enum.TryParse(name, out Key key) && !int.TryParse(name, out _))
                Hold(new[] { key }, new MouseButton[0], new int[0], frames, true);
        }

        void Hold(Key[] keys, MouseButton[] buttons, int[] joyInputs, int frames, bool release = false)
        {
            this.keys = keys;
            this.buttons = buttons;
            this.joyInputs = joyInputs;
            framesLeft = frames;
            releaseFrame = release;
        }
    }

    public class Controller
    {
        readonly Dictionary<string, Button> buttons = new Dictionary<string, Button>();

        public Button Button(string name)
        {
            if (!buttons.TryGetValue(name, out var button))
                buttons[name] = button = new Button();
            return button;
        }

        internal void UpdateButtons()
        {
            foreach (var button in buttons.Values)
                button.UpdateState();
        }
    }

    // Down while a bound key, mouse button, gamepad input or button is held, or while forced.
    public class Button
    {
        readonly List<Key> keys = new List<Key>();
        readonly List<MouseButton> mouseButtons = new List<MouseButton>();
        readonly List<int> joyInputs = new List<int>();
        readonly List<Button> buttons = new List<Button>();
        bool? forced;
        bool wasDown;

        public bool Down { get; private set; }
        public bool Pressed { get { return Down && !wasDown; } }
        public bool Released { get { return !Down && wasDown; } }

        public Button AddKey(Key key)
        {
            keys.Add(key);
            return this;
        }

        public Button AddMouseButton(MouseButton button)
        {
            mouseButtons.Add(button);
            return this;
        }

        public Button AddButton(Button button)
        {
            buttons.Add(button);
            return this;
        }

        internal Button AddJoyInput(int input)
        {
            joyInputs.Add(input);
            return this;
        }

        public void Clear()
        {
            keys.Clear();
            mouseButtons.Clear();
            joyInputs.Clear();
            buttons.Clear();
        }

        public void ForceState(bool down)
        {
            forced = down;
        }

        public void ReleaseState()
        {
            forced = null;
        }

        internal bool Held()
        {
            return forced ?? (keys.Any(Input.Keys.Contains) || mouseButtons.Any(Input.MouseButtons.Contains)
                || joyInputs.Any(Input.JoyInputs.Contains) || buttons.Any(b => b.Held()));
        }

        internal void UpdateState()
        {
            wasDown = Down;
            Down = Held();
        }
    }

    // A value in -1..1 per direction from the bound inputs, or the state forced on it.
    public class Axis : Component
    {
        readonly List<(Direction direction, Button button)> inputs = new List<(Direction, Button)>();
        float? forcedX;
        float? forcedY;

        public float X { get { return forcedX ?? Value(Direction.Right) - Value(Direction.Left); } }
        public float Y { get { return forcedY ?? Value(Direction.Down) - Value(Direction.Up); } }

        public static Axis CreateArrowKeys()
        {
            return new Axis().AddKey(Key.Up, Direction.Up).AddKey(Key.Down, Direction.Down)
                .AddKey(Key.Left, Direction.Left).AddKey(Key.Right, Direction.Right);
        }

        public Axis AddKey(Key key, Direction direction)
        {
            inputs.Add((direction, new Button().AddKey(key)));
            return this;
        }

        public Axis AddMouseButton(MouseButton button, Direction direction)
        {
            inputs.Add((direction, new Button().AddMouseButton(button)));
            return this;
        }

        // A gamepad button 0..15, or 100 + K for axis direction K.
        public Axis AddButton(int button, Direction direction, int joystick)
        {
            // The joystick argument is ignored, so every bound input reads the single gamepad fed
            // from standard input; in Otter the binding reads the joystick given.
            inputs.Add((direction, new Button().AddJoyInput(button)));
            return this;
        }

        public void ForceState(float x, float y)
        {
            forcedX = x;
            forcedY = y;
        }

        public void ForceState(Vector2 state)
        {
            ForceState(state.X, state.Y);
        }

        public void ForceStateX(float x)
        {
            forcedX = x;
        }

        public void ForceStateY(float y)
        {
            forcedY = y;
        }

        public void ReleaseState()
        {
            forcedX = forcedY = null;
        }

        public void Reset()
        {
            ReleaseState();
        }

        float Value(Direction direction)
        {
            return inputs.Any(i => i.direction == direction && i.button.Held()) ? 1 : 0;
        }
    }

    // Gamepad buttons 0..15 and axis directions 0..15 (as inputs 100..115) as Buttons.
    public class ControllerXbox360
    {
        /// <summary>
        /// The joystick argument is ignored, so every instance reads the same single gamepad fed
        /// from standard input; Otter's controller reads the joystick given.
        /// </summary>
        public ControllerXbox360(int joystick)
        {
        }

        static Button Joy(int input)
        {
            return new Button().AddJoyInput(input);
        }

        public Button A { get; } = Joy(0);
        public Button B { get; } = Joy(1);
        public Button X { get; } = Joy(2);
        public Button Y { get; } = Joy(3);
        public Button LB { get; } = Joy(4);
        public Button RB { get; } = Joy(5);
        public Button Back { get; } = Joy(6);
        public Button Start { get; } = Joy(7);
        public Button LeftStickClick { get; } = Joy(8);
        public Button RightStickClick { get; } = Joy(9);
        public Button Button10 { get; } = Joy(10);
        public Button Button11 { get; } = Joy(11);
        public Button Button12 { get; } = Joy(12);
        public Button Button13 { get; } = Joy(13);
        public Button Button14 { get; } = Joy(14);
        public Button Button15 { get; } = Joy(15);
        public Button RSRight { get; } = Joy(100);
        public Button RSLeft { get; } = Joy(101);
        public Button RSDown { get; } = Joy(102);
        public Button RSUp { get; } = Joy(103);
        public Button LT { get; } = Joy(104);
        public Button RT { get; } = Joy(105);
        public Button LSRight { get; } = Joy(106);
        public Button LSLeft { get; } = Joy(107);
        public Button LSDown { get; } = Joy(108);
        public Button LSUp { get; } = Joy(109);
        public Button Vlt { get; } = Joy(110);
        public Button Vrt { get; } = Joy(111);
        public Button PovRight { get; } = Joy(112);
        public Button PovLeft { get; } = Joy(113);
        public Button PovDown { get; } = Joy(114);
        public Button PovUp { get; } = Joy(115);
    }
}
