/*
 * Checks, one rule per test, the pieces the end-to-end jobs depend on: sound fallbacks, control
 * translation, HUD digits, target order and rewards, rolling, screen wrap, level exits, hazards,
 * tile blocking and wild giraffe behaviour. Many tests start in an empty Scene or a chosen level,
 * add only the entities they need, then advance frames with Play.Keys.
 */
using System.Linq;
using GiraffeRoller.entities;
using GiraffeRoller.entities.bullets;
using GiraffeRoller.entities.Controllers;
using GiraffeRoller.entities.enemies;
using GiraffeRoller.scenes;
using GiraffeRoller.scenes.Levels;
using GiraffeRoller.ui;
using GiraffeRoller.Utility;
using Otter;
using Xunit;

namespace GiraffeRoller.Tests
{
    // The rules that the jobs rest on.
    public class RuleTests
    {
        [Fact]
        public void SoundManagerFallsBackToNumberedCopiesWithFallingVolume()
        {
            Play.Start();
            var blip = SoundManager.sounds["_blip"];
            var blip1 = SoundManager.sounds["_blip1"];
            var blip2 = SoundManager.sounds["_blip2"];

            // Three plays in the same frame, while _blip is still playing, spill over to _blip1
            // and _blip2, each one 0.1 quieter than the last: 1, 0.9 and 0.8.
            SoundManager.PlayRequestedSound("_blip");
            SoundManager.PlayRequestedSound("_blip");
            SoundManager.PlayRequestedSound("_blip");
            Assert.True(blip.IsPlaying && blip1.IsPlaying && blip2.IsPlaying);
            Assert.Equal(new[] { 1f, 0.9f, 0.8f }, new[] { blip.Volume, blip1.Volume, blip2.Volume });

            // One frame later the sounds have stopped, since the Sound class counts a sound as
            // playing only during the frame in which it was played.
            Play.Keys("wait 1");
            // Asked to play at 0.5, the first copy gets 0.5 and the spill-over copy 0.48, so the
            // drop here is not a flat 0.1.
            SoundManager.PlayRequestedSound("_blip", 0.5f);
            SoundManager.PlayRequestedSound("_blip", 0.5f);
            Assert.Equal(0.5f, blip.Volume);
            Assert.Equal(0.48f, blip1.Volume, 3);

            // Twelve plays of _giraffeDying reach copies 10 and 11, so that sound has at least
            // eleven numbered copies.
            for (int i = 0; i < 12; i++)
                SoundManager.PlayRequestedSound("_giraffeDying");
            Assert.True(SoundManager.sounds["_giraffeDying10"].IsPlaying && SoundManager.sounds["_giraffeDying11"].IsPlaying);
        }

        [Theory]
        [InlineData("Key.W", (int)Key.W)]
        [InlineData("MouseButton.Right", (int)MouseButton.Right)]
        [InlineData("JoyButtonA", 0)]
        [InlineData("JoyButtonRSC", 9)]
        [InlineData("JoyButton15", 15)]
        [InlineData("JoyAxis0", 100)]
        [InlineData("JoyAxis15", 115)]
        public void SavedControlsTranslateToTheirInputNumbers(string saved, int number)
        {
            // JoyButtonRSC sits at index 9 among the button names, and JoyAxis15 gives 100 + 15.
            Assert.Equal(number, Controllers.TranslateInputKeysForInts(saved));
        }

        [Theory]
        [InlineData(7)]
        [InlineData(42)]
        [InlineData(305)]
        [InlineData(6789)]
        [InlineData(12345)]
        public void HudPlacesEachDigitOfItsNumber(int number)
        {
            Play.Start(() => new Base(100, 300));
            Play.Keys("wait 1");
            // The same number goes to all three displays, and each five-place reading is trimmed,
            // so the places above the number's length must be blank.
            Global.Score = number;
            Global.PlayerHealth = number;
            Global.NumberOfGiraffesCollected = number;
            // Wild giraffes are removed because, as the boss test shows, they can change the score
            // and the count between frames.
            Global.GAME.Scene.GetEntities<WildGiraffe>().ForEach(g => g.RemoveSelf());
            Play.Keys("wait 1");

            var score = Play.One<Score>();
            Assert.Equal(number.ToString(), (score.place_tenThousands.c + score.place_thousands.c + score.place_hundreds.c + score.place_tens.c + score.place_units.c).Trim());
            var health = Play.One<PlayerHealthDisplay>();
            Assert.Equal(number.ToString(), (health.place_tenThousands.c + health.place_thousands.c + health.place_hundreds.c + health.place_tens.c + health.place_units.c).Trim());
            var stolen = Play.One<GiraffesStolenDisplay>();
            Assert.Equal(number.ToString(), (stolen.place_tenThousands.c + stolen.place_thousands.c + stolen.place_hundreds.c + stolen.place_tens.c + stolen.place_units.c).Trim());
        }

        [Fact]
        public void LaterTargetsIgnoreRamsUntilTheTargetBeforeThemFalls()
        {
            Play.Start(() => new Base(100, 300));
            Global.StuckInLoop = true;
            Play.Keys("wait 1");

            // Rams on the power, the warehouse and the boss before the water tower falls must
            // leave their healths at the starting 7, 9 and 10.
            Rams.Hit(Play.One<Power>(), 1);
            Rams.Hit(Play.One<Warehouse>(), 1);
            Rams.Hit(Play.One<Boss>(), 1);

            Assert.Equal(new[] { 7, 9, 10 }, new[] { Global.PowerHealth, Global.WarehouseHealth, Global.BossHealth });
        }

        [Theory]
        [InlineData(0, 100, 30)]
        [InlineData(1, 200, 40)]
        [InlineData(2, 300, 50)]
        public void ATargetsDeathScoresHealsAndUnlocksTheNext(int target, int score, int heal)
        {
            Play.Start(() => new Scene());
            // With all three healths at zero, the added target dies during the wait; the score and
            // the heal then depend on which target it was: 100 and 30, 200 and 40, or 300 and 50.
            Global.WaterHealth = Global.PowerHealth = Global.WarehouseHealth = 0;
            Entity entity = target == 0 ? new WaterTower(0, 0) : target == 1 ? new Power(0, 0) : (Entity)new Warehouse(0, 0);
            Global.GAME.FirstScene.Add(entity);
            Global.GAME.FirstScene.Add(new Player(1000, 900));

            Play.Keys("wait 150");

            Assert.Null(entity.Scene);
            Assert.Equal(score, Global.Score);
            Assert.Equal(1000 + heal, Global.PlayerHealth);
            // Exactly one unlock flag is set, the one that follows the dead target.
            Assert.Equal(new[] { target == 0, target == 1, target == 2 },
                new[] { Global.EventTwoCanKillPower, Global.EventThreeCanKillWarehouse, Global.EventFourCanKillBoss });
        }

        [Fact]
        public void SetP1ToDefaultsRestoresTheDefaultKeysAndGoBackReturnsToTheOptions()
        {
            Play.Start();
            Play.Keys("Escape", "S", "Return", "Return", "wait 6", "I", "wait 2");
            Assert.Contains("P1Up=Key.I", System.IO.File.ReadAllLines("Player.txt"));

            Play.Keys("I", "I", "Return", "wait 2");
            Assert.Contains("P1Up=Key.W", System.IO.File.ReadAllLines("Player.txt"));
            Play.Keys("S", "Return", "wait 2");
            Assert.Contains("Return To Game", Menu.Text());

            // After the defaults are restored, W held for two frames and then let go must show as
            // Released on P1Up, so the default binding is live again.
            Play.Keys("W 2");
            Assert.True(Global.PlayerSession.Controller.Button("P1Up").Released);
        }

        [Fact]
        public void TappingFireAgainStopsTheRoll()
        {
            Play.Start(() => new Base(100, 600));
            Global.StuckInLoop = true;
            // D starts a roll, Z held for ten frames charges it, and then x is recorded in the
            // middle of the roll.
            Play.Keys("wait 1", "D", "Z 10", "wait 3");
            var x = Global.player.X;
            Assert.True(Player.Charging);

            Play.Keys("Z", "wait 3");
            Assert.False(Player.Charging);
            // A second tap of Z must end charging with x unchanged to the nearest whole number, so
            // the roll stops at once.
            Assert.Equal(x, Global.player.X, 0);
        }

        [Fact]
        public void ThePlayerWrapsAroundTheFieldUnlessStuckInLevelOne()
        {
            Play.Start(() => new Base(100, 600));
            Play.Keys("wait 1");

            Global.player.X = -30;
            Global.player.Y = 960;
            Play.Keys("wait 1");
            // Moved off the left edge at x -30, the player reappears at 1431, and moved down to y
            // 960 he reappears at y -24.
            Assert.Equal(new[] { 1431f, -24f }, new[] { Global.player.X, Global.player.Y });

            Global.player.X = 1440;
            Play.Keys("wait 1");
            Assert.Equal(-24, Global.player.X);

            Global.StuckInLoop = true;
            Global.player.X = 1440;
            // With StuckInLoop set in Base, wrapping still applies and no scene change is printed.
            Assert.DoesNotContain("scene:", Play.Keys("wait 1"));
            Assert.Equal(-24, Global.player.X);
        }

        [Fact]
        public void LeavingLevelOneByTheRightEdgeWhileStuckEntersTheBaseAtTheLeftAtTheSameHeight()
        {
            Play.Start(() => new LevelOne(720, 480));
            Play.Keys("wait 1");
            Global.StuckInLoop = true;
            // Z starts a charge before the exit, so the later Z checks that the charge was not
            // carried over into Base.
            Play.Keys("Z");
            Global.player.X = 1440;
            Global.player.Y = 300;

            Assert.Contains("scene: Base", Play.Keys("wait 1"));
            Play.Keys("wait 1");
            // The player must enter at x 9, to the nearest whole number, and keep his y of 300.
            Assert.Equal(9, Global.player.X, 0);
            Assert.Equal(300, Global.player.Y, 0);
            Play.Keys("Z");
            Assert.True(Player.Charging); // a charge begins anew, not a stop
        }

        [Fact]
        public void HazardsCostHealthAndScoreAndKillGiraffes()
        {
            Play.Start(() => new Scene());
            var scene = Global.GAME.FirstScene;
            var player = scene.Add(new Player(300, 300));
            var giraffe = scene.Add(new WildGiraffe(600, 600));
            giraffe.Health = 1;
            Play.Keys("wait 1");

            // One drop lands on the player, costing him 15 health, and one lands on the giraffe;
            // together they take the score to -2.
            scene.Add(new WaterDrop(300, 300, player));
            scene.Add(new WaterDrop(600, 600, player));
            Play.Keys("wait 2");
            Assert.Equal(1000 - 15, Global.PlayerHealth);
            Assert.Equal(-2, Global.Score);

            var bystander = scene.Add(new WildGiraffe(300, 300)); // a drop that hits the player is spent
            var health = bystander.Health;
            scene.Add(new WaterDrop(300, 300, player));
            Play.Keys("wait 2");
            Assert.Equal(health, bystander.Health);

            Play.Keys("wait 400"); // it bounces as it dies, and goes on walking while it does
            Assert.Null(giraffe.Scene);
        }

        [Fact]
        public void TilesOfTheMapsFirstLayerBlockThePlayer()
        {
            Play.Start(() => new LevelOne(120, 176));
            Play.Keys("wait 1");

            // Starting at (120, 176) in LevelOne, 40 frames of D must stop the player between x
            // 136 and 140.
            Play.Keys("D 40");

            Assert.InRange(Global.player.X, 136, 140);
        }

        [Fact]
        public void WildGiraffesOnTopOfEachOtherSpreadApart()
        {
            Play.Start(() => new Scene());
            var one = Global.GAME.FirstScene.Add(new WildGiraffe(400, 400));
            var two = Global.GAME.FirstScene.Add(new WildGiraffe(400, 400));

            bool oneWasFree = false, twoWasFree = false;
            // Runs for up to 600 frames, and each flag latches once its giraffe is clear of the
            // other, since the two need not be clear in the same frame.
            for (int frame = 0; frame < 600 && !(oneWasFree && twoWasFree); frame++)
            {
                Play.Keys("wait 1");
                oneWasFree |= !one.AmICollidingWithMyFriends(one.Collider);
                twoWasFree |= !two.AmICollidingWithMyFriends(two.Collider);
            }

            Assert.True(oneWasFree && twoWasFree);
        }

        [Fact]
        public void AWildGiraffeNearThePlayerWalksToHim()
        {
            Play.Start(() => new Scene());
            Global.GAME.FirstScene.Add(new Player(300, 300));
            var giraffe = Global.GAME.FirstScene.Add(new WildGiraffe(340, 300));

            // Sixty frames must move the giraffe, which starts 40 pixels right of the player, at
            // least 5 pixels toward him.
            Play.Keys("wait 60");

            Assert.True(giraffe.X < 335);
        }

        [Fact]
        public void HealthAtZeroLosesTheLevel()
        {
            Play.Start(() => new LevelOne(720, 480));
            Play.Keys("wait 1");
            // Zero health must switch to the lose screen within a single frame.
            Global.PlayerHealth = 0;

            Assert.Contains("scene: LoseScreen", Play.Keys("wait 1"));
        }
    }
}
