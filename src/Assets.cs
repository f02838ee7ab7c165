/*
 * Holds the relative file paths of every image, map and sound the game uses, as compile-time
 * string constants grouped by folder: menu and UI images, player and object sprites, two maps with
 * their tile image, and a long run of sound clips. Nothing here loads or checks a file; the
 * strings are only handed to whatever code loads them. Numbered sounds, such as the footsteps or
 * rocket shots, are separate constants rather than an array, so code that chooses among them has
 * to name each one.
 */
namespace GiraffeRoller
{
    /// <summary>
    /// Every member is a const string, so callers read the values through the type name without
    /// creating an instance, and a renamed asset file needs only its value changed here.
    /// </summary>
    class Assets
    {
        /// <summary>
        /// Paths use forward slashes and no leading slash, so they are relative. File names mix
        /// upper and lower case, so on a case-sensitive file system each string must match the file
        /// on disk exactly.
        /// </summary>
        public const string WIN_IMAGE = "assets/gfx/menus/WinImage.png";

        public const string TITLE_IMAGE = "assets/gfx/menus/TitleScreen.png";
        
        public const string PLAYER = "assets/gfx/player/player-sheet.png";

        public const string TITLE = "assets/gfx/ui/title.png";

        public const string NUMBERS = "assets/gfx/ui/WhiteNumbers.png";

        public const string SMALLNUMBERS = "assets/gfx/ui/SmallWhiteNumbers.png";

        public const string MENUBUBBLE = "assets/gfx/ui/menububble.png";

        public const string GAMEOVER = "assets/gfx/ui/GameOver.png";

        public const string BOSS = "assets/gfx/player/boss.png";

        public const string ROCKET = "assets/gfx/objects/rocket.png";

        public const string CONCRETEBLOCK = "assets/gfx/objects/concreteBlock.png";

        public const string POWERDROP = "assets/gfx/objects/powerdrop.png";

        public const string WATERDROP = "assets/gfx/objects/waterdrop.png";

        public const string BULLET = "assets/gfx/bullets/bullet.png";

        public const string STREE = "assets/gfx/objects/stree.png";

        public const string YGRASS = "assets/gfx/objects/ygrass.png";

        public const string POWER = "assets/gfx/objects/power.png";

        public const string WAREHOUSE = "assets/gfx/objects/warehouse.png";

        public const string WATERTOWER = "assets/gfx/objects/waterTower.png";

        public const string PARTICLE = "assets/gfx/objects/particle.png";

        /// <summary>
        /// Both maps are .tmx files, the XML map format of the Tiled editor. TILES is a separate
        /// image in the same folder, so moving the maps folder means updating all three constants.
        /// </summary>
        public const string BASE = "assets/gfx/maps/Base.tmx";

        public const string LEVELONE = "assets/gfx/maps/LevelOne.tmx";

        public const string TILES = "assets/gfx/maps/Tiles.png";

        /// <summary>
        /// Sound clips begin here. The first six sit directly in assets/sfx and the rest in the
        /// heute subfolder, so the folder part of the string differs between sounds.
        /// </summary>
        public const string SFX_BLIP = "assets/sfx/blip.ogg";

        public const string SFX_CLOSE = "assets/sfx/Close.ogg";

        /// <summary>
        /// The numbers in these names are offset from the file names: SFX_OPEN is open.ogg,
        /// SFX_OPEN2 is jumpOrOpen.ogg and SFX_OPEN3 is jumpOrOpen2.ogg. The suffix therefore
        /// cannot be used to derive the file name.
        /// </summary>
        public const string SFX_OPEN2 = "assets/sfx/jumpOrOpen.ogg";

        public const string SFX_OPEN3 = "assets/sfx/jumpOrOpen2.ogg";

        public const string SFX_OPEN = "assets/sfx/open.ogg";

        public const string SFX_TONE = "assets/sfx/singleTone.ogg";

        /// <summary>
        /// From here, most constant names are the file name upper-cased after an SFX_ prefix. The
        /// exceptions are noted at their own lines.
        /// </summary>
        public const string SFX_BOSSBOOM = "assets/sfx/heute/BossBoom.ogg";

        public const string SFX_BOSSBOOM2 = "assets/sfx/heute/BossBoom2.ogg";

        public const string SFX_BOSSBOOM3 = "assets/sfx/heute/BossBoom3.ogg";

        public const string SFX_BOSSCOMEBACKHERE = "assets/sfx/heute/BossComeBackHere.ogg";

        public const string SFX_BOSSGETAWAYTHEPOWER = "assets/sfx/heute/BossGetAwayThePower.ogg";

        public const string SFX_BOSSGETHIM = "assets/sfx/heute/BossGetHim.ogg";

        public const string SFX_BOSSHA_HAHA = "assets/sfx/heute/BossHa_HaHa.ogg";

        /// <summary>
        /// The name leaves out the BOSS part, yet it points at BossHitCar.ogg. This is the first of
        /// the series whose later clips are SFX_BOSSHITCAR2 to SFX_BOSSHITCAR4 further down.
        /// </summary>
        public const string SFX_HITCAR = "assets/sfx/heute/BossHitCar.ogg";

        public const string SFX_BOSSHURT = "assets/sfx/heute/BossHurt.ogg";

        public const string SFX_BOSSHURT2 = "assets/sfx/heute/BossHurt2.ogg";

        public const string SFX_BOSSIWANTTOGOONTHECHAIR = "assets/sfx/heute/BossIWantToGoOnTheChair.ogg";

        public const string SFX_BOSSLAUGH = "assets/sfx/heute/BossLaugh.ogg";

        public const string SFX_BOSSLAUGH2 = "assets/sfx/heute/BossLaugh2.ogg";

        public const string SFX_BOSSLAUGH3 = "assets/sfx/heute/BossLaugh3.ogg";

        public const string SFX_BOSSNOTTHEWATER = "assets/sfx/heute/BossNotTheWater.ogg";

        public const string SFX_BOSSNOTTHEWATERRESOUVOIR = "assets/sfx/heute/BossNotTheWaterResouvoir.ogg";

        public const string SFX_BOSSOH = "assets/sfx/heute/BossOh.ogg";

        public const string SFX_BOSSOOF = "assets/sfx/heute/BossOof.ogg";

        public const string SFX_BOSSSCARCLAUGH = "assets/sfx/heute/BossScarcLaugh.ogg";

        public const string SFX_BOSSUM = "assets/sfx/heute/BossUm.ogg";

        /// <summary>
        /// Brake, footstep, latch, metal-hit and roll clips come as numbered sets of three to eight
        /// files. The first file in each set has no number, and each variant is its own constant.
        /// </summary>
        public const string SFX_BRAKE = "assets/sfx/heute/Brake.ogg";

        public const string SFX_BRAKE2 = "assets/sfx/heute/Brake2.ogg";

        public const string SFX_BRAKE3 = "assets/sfx/heute/Brake3.ogg";

        public const string SFX_BRAKE4 = "assets/sfx/heute/Brake4.ogg";

        public const string SFX_CARENTRANCE = "assets/sfx/heute/CarEntrance.ogg";

        public const string SFX_CHARGE = "assets/sfx/heute/charge.ogg";

        public const string SFX_FOOTSTEP = "assets/sfx/heute/footstep.ogg";

        public const string SFX_FOOTSTEP2 = "assets/sfx/heute/footstep2.ogg";

        public const string SFX_FOOTSTEP3 = "assets/sfx/heute/footstep3.ogg";

        public const string SFX_FOOTSTEP4 = "assets/sfx/heute/footstep4.ogg";

        public const string SFX_FOOTSTEP5 = "assets/sfx/heute/footstep5.ogg";

        public const string SFX_FOOTSTEP6 = "assets/sfx/heute/footstep6.ogg";

        public const string SFX_FOOTSTEP7 = "assets/sfx/heute/footstep7.ogg";

        public const string SFX_FOOTSTEP8 = "assets/sfx/heute/footstep8.ogg";

        public const string SFX_LATCHCLOSE = "assets/sfx/heute/LatchClose.ogg";

        public const string SFX_LATCHCLOSE2 = "assets/sfx/heute/LatchClose2.ogg";

        public const string SFX_LATCHCLOSE3 = "assets/sfx/heute/LatchClose3.ogg";

        public const string SFX_LATCHOPEN = "assets/sfx/heute/LatchOpen.ogg";

        public const string SFX_LATCHOPEN2 = "assets/sfx/heute/LatchOpen2.ogg";

        public const string SFX_LATCHOPEN3 = "assets/sfx/heute/LatchOpen3.ogg";

        public const string SFX_METALHIT = "assets/sfx/heute/MetalHit.ogg";

        public const string SFX_METALHIT2 = "assets/sfx/heute/MetalHit2.ogg";

        public const string SFX_METALHIT3 = "assets/sfx/heute/MetalHit3.ogg";

        public const string SFX_METALHIT4 = "assets/sfx/heute/MetalHit4.ogg";

        public const string SFX_POWERPLANTDEATH = "assets/sfx/heute/powerPlantDeath.ogg";

        public const string SFX_RELEASECHARGE = "assets/sfx/heute/releaseCharge.ogg";

        /// <summary>
        /// The file name carries a _maybe suffix that the constant name drops, so searching for the
        /// constant name will not turn up the file.
        /// </summary>
        public const string SFX_ROCKETFLYING = "assets/sfx/heute/rocketflying_maybe.ogg";

        public const string SFX_ROLL = "assets/sfx/heute/roll.ogg";

        public const string SFX_ROLL2 = "assets/sfx/heute/roll2.ogg";

        public const string SFX_ROLL3 = "assets/sfx/heute/roll3.ogg";

        public const string SFX_ROLL4 = "assets/sfx/heute/roll4.ogg";

        public const string SFX_SCOOT = "assets/sfx/heute/Scoot.ogg";

        public const string SFX_SOFTDOORCLOSE = "assets/sfx/heute/SoftDoorClose.ogg";

        public const string SFX_STARTGAME = "assets/sfx/heute/StartGame.ogg";

        public const string SFX_SUCKUP = "assets/sfx/heute/SuckUp.ogg";

        public const string SFX_WAREHOUSEHIT = "assets/sfx/heute/WarehouseHit.ogg";

        public const string SFX_WAREHOUSEHIT2 = "assets/sfx/heute/WarehouseHit2.ogg";

        public const string SFX_WAREHOUSEHIT3 = "assets/sfx/heute/WarehouseHit3.ogg";

        public const string SFX_WATERDROPDIE = "assets/sfx/heute/WaterDropDie.ogg";

        /// <summary>
        /// The eight WATERTOWERHIT constants point at the WaterHit files, the first of which is
        /// unnumbered. The ninth file of that series is reached through SFX_WATERHIT9 further down,
        /// under a different prefix.
        /// </summary>
        public const string SFX_WATERTOWERHIT = "assets/sfx/heute/WaterHit.ogg";

        public const string SFX_WATERTOWERHIT2 = "assets/sfx/heute/WaterHit2.ogg";

        public const string SFX_WATERTOWERHIT3 = "assets/sfx/heute/WaterHit3.ogg";

        public const string SFX_WATERTOWERHIT4 = "assets/sfx/heute/WaterHit4.ogg";

        public const string SFX_WATERTOWERHIT5 = "assets/sfx/heute/WaterHit5.ogg";

        public const string SFX_WATERTOWERHIT6 = "assets/sfx/heute/WaterHit6.ogg";

        public const string SFX_WATERTOWERHIT7 = "assets/sfx/heute/WaterHit7.ogg";

        public const string SFX_WATERTOWERHIT8 = "assets/sfx/heute/WaterHit8.ogg";

        public const string SFX_WATERTOWERSHOT = "assets/sfx/heute/WaterTowerShot.ogg";

        public const string SFX_WATERTOWERSHOT2 = "assets/sfx/heute/WaterTowerShot2.ogg";

        /// <summary>
        /// The file name starts with zap, which the constant name leaves out.
        /// </summary>
        public const string SFX_POWERDROPSHOT = "assets/sfx/heute/zapPowerDropShot.ogg";

        /// <summary>
        /// A later block of boss, concrete-shot and giraffe-death clips follows. The concrete shots
        /// are a set of four, with the unnumbered file first.
        /// </summary>
        public const string SFX_BOSSDEATH = "assets/sfx/heute/BossDeath.ogg";

        public const string SFX_BOSSHITCAR2 = "assets/sfx/heute/BossHitCar2.ogg";

        public const string SFX_BOSSHITCAR3 = "assets/sfx/heute/BossHitCar3.ogg";

        public const string SFX_BOSSHITCAR4 = "assets/sfx/heute/BossHitCar4.ogg";

        public const string SFX_CONCRETESHOT = "assets/sfx/heute/ConcreteShot.ogg";

        public const string SFX_CONCRETESHOT2 = "assets/sfx/heute/ConcreteShot2.ogg";

        public const string SFX_CONCRETESHOT3 = "assets/sfx/heute/ConcreteShot3.ogg";

        public const string SFX_CONCRETESHOT4 = "assets/sfx/heute/ConcreteShot4.ogg";

        public const string SFX_GIRAFFEDEATHFAST = "assets/sfx/heute/giraffeDeathFast.ogg";

        public const string SFX_GIRAFFEDYING = "assets/sfx/heute/giraffeDying.ogg";

        /// <summary>
        /// The rocket-shot set has sixteen clips: rocketShot.ogg, then rocketShot2 through
        /// rocketShot16.
        /// </summary>
        public const string SFX_ROCKETSHOT = "assets/sfx/heute/rocketShot.ogg";

        public const string SFX_ROCKETSHOT2 = "assets/sfx/heute/rocketShot2.ogg";

        public const string SFX_ROCKETSHOT3 = "assets/sfx/heute/rocketShot3.ogg";

        public const string SFX_ROCKETSHOT4 = "assets/sfx/heute/rocketShot4.ogg";

        public const string SFX_ROCKETSHOT5 = "assets/sfx/heute/rocketShot5.ogg";

        public const string SFX_ROCKETSHOT6 = "assets/sfx/heute/rocketShot6.ogg";

        public const string SFX_ROCKETSHOT7 = "assets/sfx/heute/rocketShot7.ogg";

        public const string SFX_ROCKETSHOT8 = "assets/sfx/heute/rocketShot8.ogg";

        public const string SFX_ROCKETSHOT9 = "assets/sfx/heute/rocketShot9.ogg";

        public const string SFX_ROCKETSHOT10 = "assets/sfx/heute/rocketShot10.ogg";

        public const string SFX_ROCKETSHOT11 = "assets/sfx/heute/rocketShot11.ogg";

        public const string SFX_ROCKETSHOT12 = "assets/sfx/heute/rocketShot12.ogg";

        public const string SFX_ROCKETSHOT13 = "assets/sfx/heute/rocketShot13.ogg";

        public const string SFX_ROCKETSHOT14 = "assets/sfx/heute/rocketShot14.ogg";

        public const string SFX_ROCKETSHOT15 = "assets/sfx/heute/rocketShot15.ogg";

        public const string SFX_ROCKETSHOT16 = "assets/sfx/heute/rocketShot16.ogg";

        public const string SFX_WAREHOUSEDEATH = "assets/sfx/heute/WarehouseDeath.ogg";

        public const string SFX_WATERHIT9 = "assets/sfx/heute/WaterHit9.ogg";

        /// <summary>
        /// This is the only sound constant without the SFX_ prefix. Global.music builds its Music
        /// from the same path written out as a literal, so changing this value does not change the
        /// music Global plays.
        /// </summary>
        public const string CRICKETAMBIENCE = "assets/sfx/heute/CricketAmbience.ogg";

    }
}
