using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using GiraffeRoller.entities.Controllers;
using GiraffeRoller.scenes;
using GiraffeRoller.Utility;
using Otter;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GiraffeRoller.Tests
{
    // Joins the game as Program.Main does and drives it with the stand-in's input lines.
    static class Play
    {
        /// <summary>
        /// SoundManager is built only once, and its type is left out of the reset below, so its
        /// sounds outlive every Start.
        /// </summary>
        static bool soundsLoaded;
        /// <summary>
        /// Taken on the first Start, before any test has changed a static. Reference-type values
        /// are kept as references, so an object changed in place is not restored; only a replaced
        /// one is.
        /// </summary>
        static Dictionary<FieldInfo, object> initialState;

        // fresh: no saved controls, as on a first start; the game's static state starts anew.
        public static void Start(Func<Scene> firstScene = null, bool fresh = true)
        {
            // File.Delete does nothing when the file is absent, so a first start needs no check.
            if (fresh)
            {
                File.Delete("Player.txt");
                File.Delete("PausePerson.txt");
            }
            if (initialState == null)
                initialState = typeof(Global).Assembly.GetTypes()
                    .Where(t => t != typeof(SoundManager) && !t.IsGenericTypeDefinition)
                    .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                    .Where(f => !f.IsLiteral && !f.IsInitOnly)
                    .ToDictionary(f => f, f => f.GetValue(null));
            foreach (var field in initialState)
                field.Key.SetValue(null, field.Value);
            // These volumes live outside the game's assembly, so the reset above misses them.
            Sound.GlobalVolume = 1;
            Music.GlobalVolume = 1;

            Global.GAME = new Game("Giraffe Roller", 720, 480, 60, false);
            var playerOneSession = Global.PlayerSession = Global.GAME.AddSession("Player");
            var pausePersonSession = Global.PausePersonSession = Global.GAME.AddSession("PausePerson");
            new Controllers();
            // Saved bindings are imported before the controllers are set, so a start with fresh:
            // false keeps a rebinding; the export then writes what Player.txt and PausePerson.txt
            // are read for.
            playerOneSession.Data.Import("");
            pausePersonSession.Data.Import("");
            SetControllerInputs.SetController(playerOneSession, pausePersonSession);
            playerOneSession.Data.Export("");
            pausePersonSession.Data.Export("");
            if (!soundsLoaded)
                new SoundManager();
            soundsLoaded = true;
            // The game does not run until Keys starts it.
            Global.GAME.FirstScene = firstScene == null ? new TitleScreen() : firstScene();
        }

        // Runs the game on these input lines until they end or the game closes; returns what it printed.
        public static string Keys(params string[] lines)
        {
            var output = new StringWriter();
            var console = Console.Out;
            Console.SetOut(output);
            Console.SetIn(new StringReader(string.Join("\n", lines) + "\n"));
            try
            {
                // Returns when the input lines run out or the game closes, so a line the game
                // never reached stays unread on Console.In.
                Global.GAME.Start();
            }
            finally
            {
                // Restored even when the game throws, so xUnit's output is not left captured.
                Console.SetOut(console);
            }
            return output.ToString();
        }

        public static T One<T>() where T : Entity
        {
            // Null when the scene holds no such entity; tests assert on that.
            return Global.GAME.Scene.GetEntity<T>();
        }
    }
}
