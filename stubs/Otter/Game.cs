// Stand-in for the Otter framework's Game, Session, its data store and coroutines:
// headless, no window. The frame loop reads the player's input from standard input
// and prints the scene that the player would see whenever it changes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;

namespace Otter
{
    public class Game
    {
        internal static int Frame;
        static TextReader terminal;

        readonly List<Session> sessions = new List<Session>();
        readonly List<Action> requests = new List<Action>();
        Scene shown;
        bool running;

        /// <summary>
        /// The title and fullscreen arguments are ignored and no window is opened, whereas Otter's
        /// Game creates its window from them.
        /// </summary>
        public Game(string title, int width, int height, int targetFramerate, bool fullscreen)
        {
            Instance = this;
            if (terminal == null && !Console.IsInputRedirected)
                terminal = Console.In;
            Width = width;
            Height = height;
            TargetFramerate = targetFramerate;
        }

        internal static Game Instance { get; private set; }
        public int Width { get; private set; }
        public int Height { get; private set; }
        public int TargetFramerate { get; private set; }
        public bool MouseVisible { get; set; }
        public int WindowX { get; set; }
        public int WindowY { get; set; }
        public bool EnableQuitButton { get; set; }
        public Scene FirstScene { get; set; }
        public Stack<Scene> Scenes { get; } = new Stack<Scene>();
        public Scene Scene { get { return Scenes.Count > 0 ? Scenes.Peek() : null; } }
        public Coroutine Coroutine { get; } = new Coroutine();

        /// <summary>
        /// The body is empty, so nothing changes; in Otter this resizes the window and sets
        /// fullscreen and vsync.
        /// </summary>
        public void SetWindow(int width, int height, bool fullscreen, bool vsync)
        {
        }

        public Session AddSession(string name)
        {
            var session = new Session(name);
            sessions.Add(session);
            return session;
        }

        public T GetScene<T>() where T : Scene
        {
            return Scenes.OfType<T>().FirstOrDefault();
        }

        public void AddScene(Scene scene)
        {
            requests.Add(() => Scenes.Push(scene));
        }

        public void RemoveScene()
        {
            requests.Add(() => { if (Scenes.Count > 0) Scenes.Pop(); });
        }

        public void Close()
        {
            running = false;
        }

        // Runs frames until Close() or the end of standard input: in real time while it is
        // the terminal. A later call goes on with the scene that is current.
        public void Start()
        {
            if (Scenes.Count == 0 && FirstScene != null)
                Scenes.Push(FirstScene);
            ShowCurrentScene();
            var input = new InputReader(Console.In, Console.In == terminal);
            running = true;
            while (running && input.NextFrame())
            {
                var started = DateTime.UtcNow;
                RunFrame();
                if (input.RealTime)
                {
                    var left = TimeSpan.FromSeconds(1.0 / TargetFramerate) - (DateTime.UtcNow - started);
                    if (left > TimeSpan.Zero)
                        Thread.Sleep(left);
                }
            }
        }

        void RunFrame()
        {
            Frame++;
            foreach (var session in sessions)
                session.Controller.UpdateButtons();
            Coroutine.Step();
            var scene = Scene;
            if (scene != null)
            {
                scene.RunUpdate();
                scene.RunRender();
            }
            foreach (var request in requests.ToList())
                request();
            requests.Clear();
            ShowCurrentScene();
        }

        void ShowCurrentScene()
        {
            var scene = Scene;
            if (scene == shown || scene == null)
                return;
            shown = scene;
            Console.WriteLine("scene: " + scene.GetType().Name);
            if (!scene.Begun)
            {
                scene.Begun = true;
                scene.Flush();
                scene.Begin();
            }
        }
    }

    public class Session
    {
        internal Session(string name)
        {
            Data = new DataSaver(name);
        }

        public Controller Controller { get; } = new Controller();
        public DataSaver Data { get; private set; }
    }

    // String values kept by name, saved as "name=value" lines in a file named after the session.
    public class DataSaver
    {
        readonly Dictionary<string, string> values = new Dictionary<string, string>();
        readonly string fileName;

        internal DataSaver(string name)
        {
            fileName = name + ".txt";
        }

        public void SetData(string key, string value)
        {
            values[key] = value;
        }

        public void SetData(string key, int value)
        {
            values[key] = value.ToString();
        }

        public string GetString(string key)
        {
            return values[key];
        }

        public string GetStringOrDefault(string key)
        {
            return values.TryGetValue(key, out var value) ? value : "";
        }

        public void Import(string path, bool verify = false)
        {
            if (!File.Exists(path + fileName))
                return;
            values.Clear();
            foreach (var line in File.ReadAllLines(path + fileName))
            {
                var split = line.IndexOf('=');
                if (split > 0)
                    values[line.Substring(0, split)] = line.Substring(split + 1);
            }
        }

        public void Export(string path)
        {
            File.WriteAllLines(path + fileName, values.Select(v => v.Key + "=" + v.Value));
        }
    }

    // Routines stepped once a frame; a yielded IEnumerator runs nested until it ends.
    public class Coroutine
    {
        readonly List<Stack<IEnumerator>> routines = new List<Stack<IEnumerator>>();

        public Coroutine()
        {
            Instance = this;
        }

        public static Coroutine Instance { get; private set; }

        public void Start(IEnumerator routine)
        {
            var stack = new Stack<IEnumerator>();
            stack.Push(routine);
            routines.Add(stack);
        }

        public IEnumerator WaitForFrames(int frames)
        {
            for (var i = 0; i < frames; i++)
                yield return 0;
        }

        internal void Step()
        {
            foreach (var stack in routines.ToList())
            {
                while (stack.Count > 0)
                {
                    var top = stack.Peek();
                    if (!top.MoveNext())
                        stack.Pop();
                    else if (top.Current is IEnumerator nested)
                        stack.Push(nested);
                    else
                        break;
                }
                if (stack.Count == 0)
                    routines.Remove(stack);
            }
        }
    }
}
