/*
 * Starts the program: it creates the Otter game and its window, registers two sessions, sets up
 * controllers and sound, and launches the title screen. Global.GAME and both sessions must exist
 * before SetController receives them, and FirstScene must be set before Start.
 */
using GiraffeRoller.entities.Controllers;
using GiraffeRoller.scenes;
using GiraffeRoller.Utility;

namespace GiraffeRoller
{
    class Program
    {
        static void Main(string[] args)
        {
            Global.GAME = new Otter.Game("Giraffe Roller", 720, 480, 60, false);
            Global.GAME.MouseVisible = true;
            Global.GAME.SetWindow(Global.MW, Global.MH, false, false);
            Global.GAME.WindowX = 420;
            Global.GAME.WindowY = 10;
            Global.GAME.EnableQuitButton = false;


            var PlayerOneSession = Global.PlayerSession = Global.GAME.AddSession("Player");
            var PausePersonSession = Global.PausePersonSession = Global.GAME.AddSession("PausePerson");


            new Controllers();

            // SetController runs between each session's Import and Export, so whatever it writes
            // to session data is in place before Export.
            PlayerOneSession.Data.Import("");
            PausePersonSession.Data.Import("");
            SetControllerInputs.SetController(PlayerOneSession, PausePersonSession);
            PlayerOneSession.Data.Export("");
            PausePersonSession.Data.Export("");

            new SoundManager();

            Global.GAME.FirstScene = new TitleScreen();

            Global.GAME.Start();
        }
    }
}
