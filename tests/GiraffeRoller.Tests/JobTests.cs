/*
 * Plays the game through Play.Start and Play.Keys, which takes commands such as "Return", "D 30"
 * or "wait 400" and returns the text printed meanwhile. The tests look in that text for scene
 * names and sounds. The tests follow a player's paths: title to level, the boss and the base, the
 * win and lose screens, and the pause menu's audio and control options. Several tests set Global
 * fields directly to reach a state quickly. Menu and Rams help by reading the letters on screen
 * and by placing the player to ram a target.
 */
using System.IO;
using System.Linq;
using GiraffeRoller.entities;
using GiraffeRoller.entities.bullets;
using GiraffeRoller.entities.enemies;
using GiraffeRoller.scenes;
using GiraffeRoller.scenes.Levels;
using GiraffeRoller.ui;
using GiraffeRoller.ui.PauseMenu;
using Otter;
using Xunit;

namespace GiraffeRoller.Tests
{
    // One test a job of the game, driven by keys as a player drives it.
    public class JobTests
    {
        /// <summary>
        /// The three Return presses that, as the second test checks, pass the title and both
        /// how-to-play pages and reach LevelOne.
        /// </summary>
        static string[] ToLevelOne = { "Return", "Return", "Return" };

        [Fact]
        public void StartBindsAndSavesTheDefaultControlsOnTheTitleScreen()
        {
            Play.Start();

            Assert.Contains("scene: TitleScreen", Play.Keys("wait 1"));
            // Start must also write the defaults to Player.txt and PausePerson.txt as name=value
            // lines.
            Assert.Contains("P1Fire=Key.Z", File.ReadAllLines("Player.txt"));
            Assert.Contains("PPEscape=Key.Escape", File.ReadAllLines("PausePerson.txt"));
        }

        [Fact]
        public void StartLeadsFromTheTitleThroughBothHowToPlayPagesToLevelOne()
        {
            Play.Start();

            // Only the "scene:" lines are kept, so other printed lines do not disturb the order
            // compared below.
            var shown = Play.Keys(ToLevelOne).Split('\n').Where(l => l.StartsWith("scene:"));

            Assert.Equal(new[] { "scene: TitleScreen", "scene: Tutorial1", "scene: Tutorial2", "scene: LevelOne" }, shown);
        }

        [Fact]
        public void LevelOneBossArrivesTouchesThePlayerAndTheRightEdgeLeadsToTheBase()
        {
            Play.Start();
            Play.Keys(ToLevelOne);
            Play.Keys("D 30");
            Assert.True(Global.PlayerX > 740);

            var heard = Play.Keys("wait 400");
            Assert.Contains("BossGetHim", heard);
            // Waits ten frames at a time until the flag is set, giving up once the scene timer
            // reaches 1500 so the test cannot hang.
            while (!Global.StuckInLoop && Global.GAME.Scene.Timer < 1500)
                Play.Keys("wait 10");
            Assert.True(Global.StuckInLoop);

            // With the flag set, holding D to the right edge must lead into the Base scene.
            Assert.Contains("scene: Base", Play.Keys("D 400"));
            var x = Play.One<Player>().X;
            Play.Keys("D 30");
            Assert.True(Play.One<Player>().X > x);
        }

        [Fact]
        public void BaseTargetsFallToRamsInOrderAndEachDeathScoresHealsAndUnlocksTheNext()
        {
            // Starts directly in Base with StuckInLoop set, which the LevelOne test sets before
            // the player reaches the base.
            Play.Start(() => new Base(100, 300));
            Global.StuckInLoop = true;
            Play.Keys("wait 1");

            // Six rams must fell the water tower, which unlocks only the power and not yet the
            // warehouse.
            Rams.Hit(Play.One<WaterTower>(), 6);
            Assert.False(Global.EventThreeCanKillWarehouse);
            Play.Keys("wait 100");
            Assert.Null(Play.One<WaterTower>());
            Assert.True(Global.EventTwoCanKillPower);
            Assert.Contains("Ram The Power!", Rams.Hint());

            // Seven rams, matching the 7 that RuleTests expects as the power's untouched health;
            // the warehouse takes 9 and the boss 10.
            Rams.Hit(Play.One<Power>(), 7);
            Play.Keys("wait 140");
            Assert.True(Global.EventThreeCanKillWarehouse);
            Assert.Contains("Ram The Warehouse!", Rams.Hint());

            Rams.Hit(Play.One<Warehouse>(), 9);
            Play.Keys("wait 120");
            Assert.True(Global.EventFourCanKillBoss);
            Assert.True(Global.GAME.Scene.GetEntities<Rocket>().Count < 10); // a rocket now and then, not one a frame
            Assert.Contains("Ram The Boss!", Rams.Hint());

            // Ten single rams, each from a fresh boss position, must take BossHealth from 10 to 0.
            for (var i = 0; i < 10; i++)
                Rams.Hit(Rams.BossInTheMiddle(), 1);
            Assert.Equal(0, Global.BossHealth);
        }

        [Fact]
        public void BossDeathLeadsToTheWinScreenAndStartThereResetsToTheTitle()
        {
            Play.Start(() => new Base(100, 300));
            Global.StuckInLoop = true;
            Global.EventFourCanKillBoss = true;
            Global.BossHealth = 1;
            Global.NumberOfGiraffesCollected = 37;
            Play.Keys("wait 1");

            Rams.Hit(Rams.BossInTheMiddle(), 1);
            Assert.Contains("scene: WinScreen", Play.Keys("wait 120"));
            Play.Keys("wait 2");
            // Distinct letters are enough, since the test only checks that a 7 and a 3 are
            // present, not their order.
            var letters = string.Concat(Global.GAME.Scene.GetEntities<Numbers>().Select(n => n.c).Distinct());
            Assert.Contains("7", letters);
            Assert.Contains("3", letters);

            // Return on the win screen must reset the score, the giraffe count and the boss health
            // to their starting values.
            Assert.Contains("scene: TitleScreen", Play.Keys("Return"));
            Assert.Equal(0, Global.Score);
            Assert.Equal(0, Global.NumberOfGiraffesCollected);
            Assert.Equal(10, Global.BossHealth);
        }

        [Fact]
        public void StartDuringALevelLosesAndStartOnTheLoseScreenResetsToTheTitle()
        {
            Play.Start();
            Play.Keys(ToLevelOne);
            Global.Score = 55;

            // Return is the default key of the Start control, so this presses Start in the middle
            // of the level; five frames pass on the lose screen before Return resets the game.
            Assert.Contains("scene: LoseScreen", Play.Keys("wait 1", "Return"));
            Assert.Contains("scene: TitleScreen", Play.Keys("wait 5", "Return"));
            Assert.Equal(0, Global.Score);
            Assert.Equal(1000, Global.PlayerHealth);
        }

        [Fact]
        public void TheBossStealsWildGiraffesInTheBase()
        {
            Play.Start(() => new Base(100, 300));
            Global.StuckInLoop = true;

            // Three hundred frames give the boss time to take giraffes, after which the stolen
            // count must have risen and the score fallen below zero.
            Play.Keys("wait 300");

            Assert.True(Global.NumberOfGiraffesCollected > 0);
            Assert.True(Global.Score < 0);
        }

        [Fact]
        public void HudShowsScoreHealthAndGiraffesStolen()
        {
            Play.Start();
            Play.Keys(ToLevelOne);
            Global.Score = 4321;
            Global.PlayerHealth = 987;
            Global.NumberOfGiraffesCollected = 65;

            Play.Keys("wait 1");

            var score = Play.One<Score>();
            // Each place_ field is one digit entity whose c holds its character, and joined
            // together they must spell the number.
            Assert.Equal("4321", score.place_thousands.c + score.place_hundreds.c + score.place_tens.c + score.place_units.c);
            var health = Play.One<PlayerHealthDisplay>();
            Assert.Equal("987", health.place_hundreds.c + health.place_tens.c + health.place_units.c);
            var stolen = Play.One<GiraffesStolenDisplay>();
            Assert.Equal("65", stolen.place_tens.c + stolen.place_units.c);
        }

        [Fact]
        public void EscapePausesTheLevelWithTheMenuAndEscapeAgainResumes()
        {
            Play.Start();
            Play.Keys(ToLevelOne);

            // While the menu is open, holding D must leave PlayerX unchanged, which shows the
            // level is frozen.
            Play.Keys("Escape");
            var x = Global.PlayerX;
            Play.Keys("D 20");
            Assert.Equal(x, Global.PlayerX);
            Assert.Contains("Shut this game down", Menu.Text());

            Play.Keys("Escape", "D 20");
            Assert.True(Global.PlayerX > x);
            Assert.Equal("", Menu.Text());
        }

        [Fact]
        public void AudioOptionsMuteAndUnmuteSoundAndMusic()
        {
            Play.Start();
            Play.Keys(ToLevelOne);

            Play.Keys("Escape", "Return", "Return", "S", "Return");
            Assert.Equal(0, Sound.GlobalVolume);
            Assert.Equal(0, Music.GlobalVolume);
            Assert.NotNull(Play.One<PauseMenuAudioX>());
            Assert.NotNull(Play.One<PauseMenuMusicX>());
            // At volume 0 the Sound class prints nothing, so moving the cursor with S, the default
            // Down key, must now print an empty string.
            Assert.Equal("", Play.Keys("S"));

            Play.Keys("W", "Return", "W", "Return", "W", "Return");
            Assert.Equal(1, Sound.GlobalVolume);
            Assert.Equal(1, Music.GlobalVolume);
            Assert.Null(Play.One<PauseMenuAudioX>());
            Assert.Contains("Return To Game", Menu.Text());
        }

        [Fact]
        public void ControlOptionsRebindAtOnceAndTheNextStartLoadsTheBinding()
        {
            Play.Start();
            Play.Keys(ToLevelOne);

            Play.Keys("Escape", "S", "Return", "Return", "wait 6", "I", "wait 2");
            Assert.Contains("P1Up=Key.I", File.ReadAllLines("Player.txt"));
            Play.Keys("Escape", "wait 12");
            var y = Global.PlayerY;
            Play.Keys("I 10");
            Assert.True(Global.PlayerY < y);

            // With fresh: false the restart keeps the saved file, so SetButton finds Key.I already
            // saved and binds it instead of the default.
            Play.Start(fresh: false);
            Play.Keys(ToLevelOne);
            Assert.Contains("P1Up=Key.I", File.ReadAllLines("Player.txt"));
            y = Global.PlayerY;
            Play.Keys("I 10");
            Assert.True(Global.PlayerY < y);

            // while a key is awaited, Escape and Start are bound, not obeyed
            Play.Keys("Escape", "S", "Return", "Return", "wait 6", "Escape", "wait 12");
            Assert.Contains("P1Up=Key.Escape", File.ReadAllLines("Player.txt"));
            // also when the rebind begins a few frames after the last binding
            Play.Keys("Return", "wait 6", "J", "wait 2", "Return", "wait 6", "Escape", "wait 12");
            Assert.Contains("P1Up=Key.Escape", File.ReadAllLines("Player.txt"));
            Assert.NotNull(Play.One<PauseMenuControlOptions>());
            // Return pressed while a key is awaited is bound as well, just as Escape was.
            Play.Keys("Return", "wait 6", "Return", "wait 12", "J", "wait 2");
            Assert.Contains("P1Up=Key.Return", File.ReadAllLines("Player.txt"));
        }

        [Fact]
        public void ShutThisGameDownEndsTheProgram()
        {
            Play.Start();
            Play.Keys(ToLevelOne);

            Play.Keys("Escape", "S", "S", "S", "Return", "wait 1000");

            // The game has ended before the wait is carried out, so that command is still the next
            // line on Console.In.
            Assert.Equal("wait 1000", System.Console.In.ReadLine());
        }

        [Fact]
        public void TestingKeysFireAPowerShotAndForceTheLoop()
        {
            Play.Start();
            Play.Keys(ToLevelOne);
            Global.GAME.Scene.GetEntities<WildGiraffe>().ForEach(g => g.RemoveSelf());

            // R is the default Testing key and Q is the Testing2 key.
            Assert.Contains("MouseX:", Play.Keys("R"));
            Assert.NotNull(Play.One<TestPowerShot>());
            Play.Keys("Q");
            Assert.True(Global.StuckInLoop);
        }
    }

    /// <summary>
    /// Joins the c letters of every pause-menu letter entity in the scene, which is empty when the
    /// menu is closed.
    /// </summary>
    static class Menu
    {
        public static string Text()
        {
            return string.Concat(Global.GAME.Scene.GetEntities<PauseMenuNumbers>().Select(n => n.c));
        }
    }

    // Rams a target with the player's charged roll: from its left, a press of Right, Fire held and released.
    static class Rams
    {
        public static void Hit(Entity target, int times)
        {
            for (var i = 0; i < times; i++)
            {
                Global.PlayerHealth = 1000; // the shots at the player must not end the level here
                // Places the player 60 pixels left of the target's collider, level with the
                // collider's vertical middle.
                Global.player.X = target.X + target.Collider.X - 60;
                Global.player.Y = target.Y + target.Collider.Y + target.Collider.Height / 2;
                // D is the default Right key and Z the default Fire key, and Z is held for 20
                // frames.
                Play.Keys("wait 2", "D", "Z 20");
                // Then waits while the roll goes on, for at most 60 frames, before the next ram.
                for (var f = 0; f < 60 && !Global.StopPlayerCharge && Player.Charging; f++)
                    Play.Keys("wait 1");
                Play.Keys("wait 2");
            }
        }

        // The boss chases the player: bring him back where there is room on his left.
        public static Boss BossInTheMiddle()
        {
            var boss = Play.One<Boss>();
            boss.X = 720;
            boss.Y = 480;
            return boss;
        }

        public static string Hint()
        {
            return string.Concat(Global.GAME.Scene.GetEntities<NumbersUI>().Select(n => n.c));
        }
    }
}
