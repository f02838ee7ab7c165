/*
 * Loads a fixed set of sound effects into a shared, name-keyed table and plays them by name,
 * spreading overlapping requests across numbered copies. The constructor calls LoadSounds, which
 * puts each Sound field into the static sounds dictionary under a key spelled like the field name.
 * PlayRequestedSound looks up a name. If that Sound is already playing, it steps through name1,
 * name2 and so on, plays the first idle one, and lowers the volume for each later slot. The
 * enabled flag, the last requested volume and the last looked-up Sound are static, so all callers
 * share them, and LoadSounds must have run before any play request.
 */
using Otter;
using System;
using System.Collections.Generic;

namespace GiraffeRoller.Utility
{
    public class SoundManager
    {
        /// <summary>
        /// Holds the Sound from the most recent dictionary lookup in PlayRequestedSound. Because it
        /// is static, every call shares it, and it becomes null after a lookup whose key is absent.
        /// </summary>
        private static Sound locatedSound;
        /// <summary>
        /// Each field below is created with the instance, but it can be played by name only after
        /// LoadSounds adds it to the static table.
        /// </summary>
        private Sound _open = new Sound("assets/sfx/open.ogg", false);
        private Sound _openTwo = new Sound("assets/sfx/jumpOrOpen.ogg", false);
        private Sound _openThree = new Sound("assets/sfx/jumpOrOpen2.ogg", false);
        private Sound _close = new Sound("assets/sfx/Close.ogg", false);
        private Sound _blip = new Sound("assets/sfx/blip.ogg", false);
        /// <summary>
        /// These are three extra Sound objects on the same file as _blip. They give
        /// PlayRequestedSound idle copies to fall through to, so up to four blips can sound at
        /// once.
        /// </summary>
        private Sound _blip1 = new Sound("assets/sfx/blip.ogg", false);
        private Sound _blip2 = new Sound("assets/sfx/blip.ogg", false);
        private Sound _blip3 = new Sound("assets/sfx/blip.ogg", false);
        private Sound _tone = new Sound("assets/sfx/singleTone.ogg", false);
        private Sound _bossBoom = new Sound("assets/sfx/heute/BossBoom.ogg", false);
        private Sound _bossBoom2 = new Sound("assets/sfx/heute/BossBoom2.ogg", false);
        private Sound _bossBoom3 = new Sound("assets/sfx/heute/BossBoom3.ogg", false);
        private Sound _bossComeBackHere = new Sound("assets/sfx/heute/BossComeBackHere.ogg", false);
        private Sound _bossGetAwayThePower = new Sound("assets/sfx/heute/BossGetAwayThePower.ogg", false);
        private Sound _bossGetHim = new Sound("assets/sfx/heute/BossGetHim.ogg", false);
        private Sound _bossHa_HaHa = new Sound("assets/sfx/heute/BossHa_HaHa.ogg", false);
        private Sound _hitCar = new Sound("assets/sfx/heute/BossHitCar.ogg", false);
        private Sound _bossHurt = new Sound("assets/sfx/heute/BossHurt.ogg", false);
        private Sound _bossHurt2 = new Sound("assets/sfx/heute/BossHurt2.ogg", false);
        private Sound _bossIWantToGoOnTheChair = new Sound("assets/sfx/heute/BossIWantToGoOnTheChair.ogg", false);
        private Sound _bossLaugh = new Sound("assets/sfx/heute/BossLaugh.ogg", false);
        private Sound _bossLaugh2 = new Sound("assets/sfx/heute/BossLaugh2.ogg", false);
        private Sound _bossLaugh3 = new Sound("assets/sfx/heute/BossLaugh3.ogg", false);
        private Sound _bossNotTheWater = new Sound("assets/sfx/heute/BossNotTheWater.ogg", false);
        private Sound _bossNotTheWaterResouvoir = new Sound("assets/sfx/heute/BossNotTheWaterResouvoir.ogg", false);
        private Sound _bossOh = new Sound("assets/sfx/heute/BossOh.ogg", false);
        private Sound _bossOof = new Sound("assets/sfx/heute/BossOof.ogg", false);
        private Sound _bossScarcLaugh = new Sound("assets/sfx/heute/BossScarcLaugh.ogg", false);
        private Sound _bossUm = new Sound("assets/sfx/heute/BossUm.ogg", false);
        private Sound _brake = new Sound("assets/sfx/heute/Brake.ogg", false);
        private Sound _brake2 = new Sound("assets/sfx/heute/Brake2.ogg", false);
        private Sound _brake3 = new Sound("assets/sfx/heute/Brake3.ogg", false);
        private Sound _brake4 = new Sound("assets/sfx/heute/Brake4.ogg", false);
        private Sound _carEntrance = new Sound("assets/sfx/heute/CarEntrance.ogg", false);
        private Sound _charge = new Sound("assets/sfx/heute/charge.ogg", false);
        private Sound _footstep = new Sound("assets/sfx/heute/footstep.ogg", false);
        private Sound _footstep2 = new Sound("assets/sfx/heute/footstep2.ogg", false);
        private Sound _footstep3 = new Sound("assets/sfx/heute/footstep3.ogg", false);
        private Sound _footstep4 = new Sound("assets/sfx/heute/footstep4.ogg", false);
        private Sound _footstep5 = new Sound("assets/sfx/heute/footstep5.ogg", false);
        private Sound _footstep6 = new Sound("assets/sfx/heute/footstep6.ogg", false);
        private Sound _footstep7 = new Sound("assets/sfx/heute/footstep7.ogg", false);
        private Sound _footstep8 = new Sound("assets/sfx/heute/footstep8.ogg", false);
        private Sound _latchClose = new Sound("assets/sfx/heute/LatchClose.ogg", false);
        private Sound _latchClose2 = new Sound("assets/sfx/heute/LatchClose2.ogg", false);
        private Sound _latchClose3 = new Sound("assets/sfx/heute/LatchClose3.ogg", false);
        private Sound _latchOpen = new Sound("assets/sfx/heute/LatchOpen.ogg", false);
        private Sound _latchOpen2 = new Sound("assets/sfx/heute/LatchOpen2.ogg", false);
        private Sound _latchOpen3 = new Sound("assets/sfx/heute/LatchOpen3.ogg", false);
        private Sound _metalHit = new Sound("assets/sfx/heute/MetalHit.ogg", false);
        private Sound _metalHit2 = new Sound("assets/sfx/heute/MetalHit2.ogg", false);
        private Sound _metalHit3 = new Sound("assets/sfx/heute/MetalHit3.ogg", false);
        private Sound _metalHit4 = new Sound("assets/sfx/heute/MetalHit4.ogg", false);
        private Sound _powerPlantDeath = new Sound("assets/sfx/heute/powerPlantDeath.ogg", false);
        private Sound _releaseCharge = new Sound("assets/sfx/heute/releaseCharge.ogg", false);
        private Sound _rocketFlying = new Sound("assets/sfx/heute/rocketflying_maybe.ogg", false);
        private Sound _roll = new Sound("assets/sfx/heute/roll.ogg", false);
        private Sound _roll2 = new Sound("assets/sfx/heute/roll2.ogg", false);
        private Sound _roll3 = new Sound("assets/sfx/heute/roll3.ogg", false);
        private Sound _roll4 = new Sound("assets/sfx/heute/roll4.ogg", false);
        private Sound _scoot = new Sound("assets/sfx/heute/Scoot.ogg", false);
        private Sound _softDoorClose = new Sound("assets/sfx/heute/SoftDoorClose.ogg", false);
        private Sound _startGame = new Sound("assets/sfx/heute/StartGame.ogg", false);
        private Sound _suckUp = new Sound("assets/sfx/heute/SuckUp.ogg", false);
        private Sound _warehouseHit = new Sound("assets/sfx/heute/WarehouseHit.ogg", false);
        private Sound _warehouseHit2 = new Sound("assets/sfx/heute/WarehouseHit2.ogg", false);
        private Sound _warehouseHit3 = new Sound("assets/sfx/heute/WarehouseHit3.ogg", false);
        private Sound _waterDropDie = new Sound("assets/sfx/heute/WaterDropDie.ogg", false);
        private Sound _waterTowerHit = new Sound("assets/sfx/heute/WaterHit.ogg", false);
        private Sound _waterTowerHit2 = new Sound("assets/sfx/heute/WaterHit2.ogg", false);
        private Sound _waterTowerHit3 = new Sound("assets/sfx/heute/WaterHit3.ogg", false);
        private Sound _waterTowerHit4 = new Sound("assets/sfx/heute/WaterHit4.ogg", false);
        private Sound _waterTowerHit5 = new Sound("assets/sfx/heute/WaterHit5.ogg", false);
        private Sound _waterTowerHit6 = new Sound("assets/sfx/heute/WaterHit6.ogg", false);
        private Sound _waterTowerHit7 = new Sound("assets/sfx/heute/WaterHit7.ogg", false);
        private Sound _waterTowerHit8 = new Sound("assets/sfx/heute/WaterHit8.ogg", false);
        private Sound _waterTowerShot = new Sound("assets/sfx/heute/WaterTowerShot.ogg", false);
        private Sound _waterTowerShot2 = new Sound("assets/sfx/heute/WaterTowerShot2.ogg", false);
        private Sound _powerDropShot = new Sound("assets/sfx/heute/zapPowerDropShot.ogg", false);
        private Sound _bossDeath = new Sound("assets/sfx/heute/BossDeath.ogg", false);
        private Sound _bossHitCar2 = new Sound("assets/sfx/heute/BossHitCar2.ogg", false);
        private Sound _bossHitCar3 = new Sound("assets/sfx/heute/BossHitCar3.ogg", false);
        private Sound _bossHitCar4 = new Sound("assets/sfx/heute/BossHitCar4.ogg", false);
        private Sound _concreteShot = new Sound("assets/sfx/heute/ConcreteShot.ogg", false);
        private Sound _concreteShot2 = new Sound("assets/sfx/heute/ConcreteShot2.ogg", false);
        private Sound _concreteShot3 = new Sound("assets/sfx/heute/ConcreteShot3.ogg", false);
        private Sound _concreteShot4 = new Sound("assets/sfx/heute/ConcreteShot4.ogg", false);
        private Sound _rocketShot = new Sound("assets/sfx/heute/rocketShot.ogg", false);
        private Sound _rocketShot2 = new Sound("assets/sfx/heute/rocketShot2.ogg", false);
        private Sound _rocketShot3 = new Sound("assets/sfx/heute/rocketShot3.ogg", false);
        private Sound _rocketShot4 = new Sound("assets/sfx/heute/rocketShot4.ogg", false);
        private Sound _rocketShot5 = new Sound("assets/sfx/heute/rocketShot5.ogg", false);
        private Sound _rocketShot6 = new Sound("assets/sfx/heute/rocketShot6.ogg", false);
        private Sound _rocketShot7 = new Sound("assets/sfx/heute/rocketShot7.ogg", false);
        private Sound _rocketShot8 = new Sound("assets/sfx/heute/rocketShot8.ogg", false);
        private Sound _rocketShot9 = new Sound("assets/sfx/heute/rocketShot9.ogg", false);
        private Sound _rocketShot10 = new Sound("assets/sfx/heute/rocketShot10.ogg", false);
        private Sound _rocketShot11 = new Sound("assets/sfx/heute/rocketShot11.ogg", false);
        private Sound _rocketShot12 = new Sound("assets/sfx/heute/rocketShot12.ogg", false);
        private Sound _rocketShot13 = new Sound("assets/sfx/heute/rocketShot13.ogg", false);
        private Sound _rocketShot14 = new Sound("assets/sfx/heute/rocketShot14.ogg", false);
        private Sound _rocketShot15 = new Sound("assets/sfx/heute/rocketShot15.ogg", false);
        private Sound _rocketShot16 = new Sound("assets/sfx/heute/rocketShot16.ogg", false);
        private Sound _warehouseDeath = new Sound("assets/sfx/heute/WarehouseDeath.ogg", false);
        private Sound _waterTowerHit9 = new Sound("assets/sfx/heute/WaterHit9.ogg", false);
        /// <summary>
        /// These are eleven separate Sound objects on one file, so that many overlapping plays of
        /// it are possible.
        /// </summary>
        private Sound _giraffeDeathFast = new Sound("assets/sfx/heute/giraffeDeathFast.ogg", false);
        private Sound _giraffeDeathFast1 = new Sound("assets/sfx/heute/giraffeDeathFast.ogg", false);
        private Sound _giraffeDeathFast2 = new Sound("assets/sfx/heute/giraffeDeathFast.ogg", false);
        private Sound _giraffeDeathFast3 = new Sound("assets/sfx/heute/giraffeDeathFast.ogg", false);
        private Sound _giraffeDeathFast4 = new Sound("assets/sfx/heute/giraffeDeathFast.ogg", false);
        private Sound _giraffeDeathFast5 = new Sound("assets/sfx/heute/giraffeDeathFast.ogg", false);
        private Sound _giraffeDeathFast6 = new Sound("assets/sfx/heute/giraffeDeathFast.ogg", false);
        private Sound _giraffeDeathFast7 = new Sound("assets/sfx/heute/giraffeDeathFast.ogg", false);
        private Sound _giraffeDeathFast8 = new Sound("assets/sfx/heute/giraffeDeathFast.ogg", false);
        private Sound _giraffeDeathFast9 = new Sound("assets/sfx/heute/giraffeDeathFast.ogg", false);
        private Sound _giraffeDeathFast10 = new Sound("assets/sfx/heute/giraffeDeathFast.ogg", false);
        /// <summary>
        /// These are twelve separate Sound objects on one file, so that many overlapping plays of
        /// it are possible.
        /// </summary>
        private Sound _giraffeDying = new Sound("assets/sfx/heute/giraffeDying.ogg", false);
        private Sound _giraffeDying1 = new Sound("assets/sfx/heute/giraffeDying.ogg", false);
        private Sound _giraffeDying2 = new Sound("assets/sfx/heute/giraffeDying.ogg", false);
        private Sound _giraffeDying3 = new Sound("assets/sfx/heute/giraffeDying.ogg", false);
        private Sound _giraffeDying4 = new Sound("assets/sfx/heute/giraffeDying.ogg", false);
        private Sound _giraffeDying5 = new Sound("assets/sfx/heute/giraffeDying.ogg", false);
        private Sound _giraffeDying6 = new Sound("assets/sfx/heute/giraffeDying.ogg", false);
        private Sound _giraffeDying7 = new Sound("assets/sfx/heute/giraffeDying.ogg", false);
        private Sound _giraffeDying8 = new Sound("assets/sfx/heute/giraffeDying.ogg", false);
        private Sound _giraffeDying9 = new Sound("assets/sfx/heute/giraffeDying.ogg", false);
        private Sound _giraffeDying10 = new Sound("assets/sfx/heute/giraffeDying.ogg", false);
        private Sound _giraffeDying11 = new Sound("assets/sfx/heute/giraffeDying.ogg", false);

        /// <summary>
        /// Maps each key to its Sound. It is filled by LoadSounds and read by the static
        /// PlayRequestedSound, so nothing can be played until a SoundManager has been constructed.
        /// </summary>
        public static Dictionary<string, Sound> sounds = new Dictionary<string, Sound>();
        /// <summary>
        /// This is the global switch for playback. When it is false, no branch in
        /// PlayRequestedSound plays anything and the request returns silently.
        /// </summary>
        public static bool isSoundEnabled = true;
        /// <summary>
        /// Overwritten with the caller's volume at the start of every PlayRequestedSound call. It
        /// is compared to 1 there to choose between the fixed per-slot levels and the small
        /// relative reduction.
        /// </summary>
        private static float _volume = 0;

        /// <summary>
        /// Only one instance may be built per process. The table is static and is filled with
        /// Dictionary.Add, so a second instance would throw ArgumentException on the first key it
        /// adds again.
        /// </summary>
        public SoundManager()
        {
            LoadSounds();
        }

        /// <summary>
        /// Gives instance-level access to the static flag, so toggling it through any instance
        /// changes playback for all callers.
        /// </summary>
        public bool SoundIsEnabled
        {
            get { return isSoundEnabled; }
            set { isSoundEnabled = value; }
        }

        /// <summary>
        /// Plays the named Sound, or the first idle numbered copy if that Sound is busy. Any
        /// exception inside is swallowed, so the caller gets no signal when nothing plays. A volume
        /// of exactly 1 (the default) selects fixed per-slot levels. Any other value is used as a
        /// base that is lowered slightly for later slots.
        /// </summary>
        public static void PlayRequestedSound(string sound, float volume = 1)
        {
            // Stores the caller's value in the shared static field, which the playing branch
            // compares to 1.
            _volume = volume;

            // A key that is not in the table leaves locatedSound null, so reading IsPlaying throws
            // NullReferenceException, and the empty catch turns that into a silent return. This is
            // also how the walk ends when it steps past the last registered copy.
            try
            {
                // c is both the pass number and the suffix to try next. If sound is disabled and
                // the current Sound is idle, nothing plays and the name stays the same, so the
                // loop repeats the same lookup until c reaches 20.
                for (int c = 1; c < 20; c++)
                {
                    // Looks up the Sound again on every pass. The name changes only in the busy
                    // branch below.
                    sounds.TryGetValue(sound, out locatedSound);
                    // When the Sound is busy, the code builds the next candidate name. For
                    // example, if _blip and _blip1 are both playing, pass 1 gives _blip1, and pass
                    // 2 trims the 1 and appends 2 to give _blip2, which plays on pass 3 if it is
                    // idle.
                    if (locatedSound.IsPlaying)
                    {
                        // On the first pass the name is the caller's own key, so there is no
                        // suffix to remove yet.
                        if (c != 1)
                        {
                            // Removes the suffix added on the previous pass, c - 1. That is two
                            // characters once the suffix has reached 10, otherwise one. TrimEnd
                            // strips every trailing copy of that digit, so a base key must not
                            // itself end in it.
                            if ((c - 1).ToString().Length > 1)
                                sound = sound.Remove(sound.Length - 2);
                            else
                                sound = sound.TrimEnd(sound[sound.Length - 1]);
                        }
                        // Copies must be keyed base, base1, base2 and so on, with no gap. For
                        // example, a request for _rocketShot while it plays tries _rocketShot1,
                        // which has no entry, so the call ends there even though _rocketShot2
                        // exists.
                        sound += c.ToString();
                        sounds.TryGetValue(sound, out locatedSound);
                    }
                    else if (isSoundEnabled)
                    {
                        // When the caller used volume 1, each slot gets a fixed level. The level
                        // drops by 0.1 per slot down to 0.1, then goes to 0.09, and then 0.08 for
                        // slot 12 and above.
                        if (_volume == 1)
                        {
                            // c is the pass on which an idle Sound was found, and base+k is found
                            // on pass k + 1. So _blip plays at 1, _blip1 at 0.9 and _blip3 at 0.7.
                            if (c == 1)
                                volume = 1;
                            else if (c == 2)
                                volume = .9f;
                            else if (c == 3)
                                volume = .8f;
                            else if (c == 4)
                                volume = .7f;
                            else if (c == 5)
                                volume = .6f;
                            else if (c == 6)
                                volume = .5f;
                            else if (c == 7)
                                volume = .4f;
                            else if (c == 8)
                                volume = .3f;
                            else if (c == 9)
                                volume = .2f;
                            else if (c == 10)
                                volume = .1f;
                            else if (c == 11)
                                volume = .09f;
                            else if (c >= 12)
                                volume = .08f;
                        }
                        else
                        {
                            // For any other volume, the first slot plays at the caller's level.
                            // Later slots lower it once, by 0.02 for slots 2 to 11 or by 0.1 for
                            // slot 12 and above, unless it is already 0.01 or less. The drop is
                            // not cumulative, because this branch runs only on the pass that
                            // plays. For example, a request at 0.5 that finds an idle Sound on
                            // pass 3 plays at 0.48.
                            if (c == 1)
                                volume = _volume;
                            else if (c >=2 && c < 12 && volume > .01f)
                                volume -= 0.02f;
                            else if (c >= 12 && volume > .01f)
                                volume -= 0.1f;
                        }

                        locatedSound.Volume = volume;
                        locatedSound.Play();
                        // Ends the loop after one play, so each request starts at most one Sound.
                        break;
                    }
                }
            }
            catch
            {

            }
    }

    /// <summary>
    /// Registers each Sound field under a key spelled like its field name. Callers and the
    /// numbered-copy walk depend on this exact spelling. It must run only once, because
    /// Dictionary.Add throws on a repeated key, so a second call on any instance throws at the
    /// first entry.
    /// </summary>
    public void LoadSounds()
    {
            sounds.Add("_open", _open);
            sounds.Add("_openTwo", _openTwo);
            sounds.Add("_openThree", _openThree);
            sounds.Add("_close", _close);
            sounds.Add("_blip", _blip);
            // _blip1 to _blip3 complete the unbroken run that lets a busy _blip fall through to an
            // idle copy.
            sounds.Add("_blip1", _blip1);
            sounds.Add("_blip2", _blip2);
            sounds.Add("_blip3", _blip3);
            sounds.Add("_tone", _tone);
            sounds.Add("_bossBoom", _bossBoom);
            sounds.Add("_bossBoom2", _bossBoom2);
            sounds.Add("_bossBoom3", _bossBoom3);
            sounds.Add("_bossComeBackHere", _bossComeBackHere);
            sounds.Add("_bossGetAwayThePower", _bossGetAwayThePower);
            sounds.Add("_bossGetHim", _bossGetHim);
            sounds.Add("_bossHa_HaHa", _bossHa_HaHa);
            // This key has no boss prefix, unlike its file and the _bossHitCar2 to _bossHitCar4
            // keys, so callers must request it exactly as _hitCar.
            sounds.Add("_hitCar", _hitCar);
            sounds.Add("_bossHurt", _bossHurt);
            sounds.Add("_bossHurt2", _bossHurt2);
            sounds.Add("_bossIWantToGoOnTheChair", _bossIWantToGoOnTheChair);
            sounds.Add("_bossLaugh", _bossLaugh);
            sounds.Add("_bossLaugh2", _bossLaugh2);
            sounds.Add("_bossLaugh3", _bossLaugh3);
            sounds.Add("_bossNotTheWater", _bossNotTheWater);
            sounds.Add("_bossNotTheWaterResouvoir", _bossNotTheWaterResouvoir);
            sounds.Add("_bossOh", _bossOh);
            sounds.Add("_bossOof", _bossOof);
            sounds.Add("_bossScarcLaugh", _bossScarcLaugh);
            sounds.Add("_bossUm", _bossUm);
            sounds.Add("_brake", _brake);
            sounds.Add("_brake2", _brake2);
            sounds.Add("_brake3", _brake3);
            sounds.Add("_brake4", _brake4);
            sounds.Add("_carEntrance", _carEntrance);
            sounds.Add("_charge", _charge);
            // _footstep2 to _footstep8 play only when requested by their own key. The walk from a
            // busy _footstep asks for _footstep1, which is not registered.
            sounds.Add("_footstep", _footstep);
            sounds.Add("_footstep2", _footstep2);
            sounds.Add("_footstep3", _footstep3);
            sounds.Add("_footstep4", _footstep4);
            sounds.Add("_footstep5", _footstep5);
            sounds.Add("_footstep6", _footstep6);
            sounds.Add("_footstep7", _footstep7);
            sounds.Add("_footstep8", _footstep8);
            sounds.Add("_latchClose", _latchClose);
            sounds.Add("_latchClose2", _latchClose2);
            sounds.Add("_latchClose3", _latchClose3);
            sounds.Add("_latchOpen", _latchOpen);
            sounds.Add("_latchOpen2", _latchOpen2);
            sounds.Add("_latchOpen3", _latchOpen3);
            sounds.Add("_metalHit", _metalHit);
            sounds.Add("_metalHit2", _metalHit2);
            sounds.Add("_metalHit3", _metalHit3);
            sounds.Add("_metalHit4", _metalHit4);
            sounds.Add("_powerPlantDeath", _powerPlantDeath);
            sounds.Add("_releaseCharge", _releaseCharge);
            sounds.Add("_rocketFlying", _rocketFlying);
            sounds.Add("_roll", _roll);
            sounds.Add("_roll2", _roll2);
            sounds.Add("_roll3", _roll3);
            sounds.Add("_roll4", _roll4);
            sounds.Add("_scoot", _scoot);
            sounds.Add("_softDoorClose", _softDoorClose);
            sounds.Add("_startGame", _startGame);
            sounds.Add("_suckUp", _suckUp);
            sounds.Add("_warehouseHit", _warehouseHit);
            sounds.Add("_warehouseHit2", _warehouseHit2);
            sounds.Add("_warehouseHit3", _warehouseHit3);
            sounds.Add("_waterDropDie", _waterDropDie);
            sounds.Add("_waterTowerHit", _waterTowerHit);
            sounds.Add("_waterTowerHit2", _waterTowerHit2);
            sounds.Add("_waterTowerHit3", _waterTowerHit3);
            sounds.Add("_waterTowerHit4", _waterTowerHit4);
            sounds.Add("_waterTowerHit5", _waterTowerHit5);
            sounds.Add("_waterTowerHit6", _waterTowerHit6);
            sounds.Add("_waterTowerHit7", _waterTowerHit7);
            sounds.Add("_waterTowerHit8", _waterTowerHit8);
            // Registered here in numeric order, although its field is declared further down.
            // Insertion order has no effect on lookup.
            sounds.Add("_waterTowerHit9", _waterTowerHit9);
            sounds.Add("_waterTowerShot", _waterTowerShot);
            sounds.Add("_waterTowerShot2", _waterTowerShot2);
            sounds.Add("_powerDropShot", _powerDropShot);
            sounds.Add("_bossDeath", _bossDeath);
            sounds.Add("_bossHitCar2", _bossHitCar2);
            sounds.Add("_bossHitCar3", _bossHitCar3);
            sounds.Add("_bossHitCar4", _bossHitCar4);
            sounds.Add("_concreteShot", _concreteShot);
            sounds.Add("_concreteShot2", _concreteShot2);
            sounds.Add("_concreteShot3", _concreteShot3);
            sounds.Add("_concreteShot4", _concreteShot4);
            sounds.Add("_rocketShot", _rocketShot);
            sounds.Add("_rocketShot2", _rocketShot2);
            sounds.Add("_rocketShot3", _rocketShot3);
            sounds.Add("_rocketShot4", _rocketShot4);
            sounds.Add("_rocketShot5", _rocketShot5);
            sounds.Add("_rocketShot6", _rocketShot6);
            sounds.Add("_rocketShot7", _rocketShot7);
            sounds.Add("_rocketShot8", _rocketShot8);
            sounds.Add("_rocketShot9", _rocketShot9);
            sounds.Add("_rocketShot10", _rocketShot10);
            sounds.Add("_rocketShot11", _rocketShot11);
            sounds.Add("_rocketShot12", _rocketShot12);
            sounds.Add("_rocketShot13", _rocketShot13);
            sounds.Add("_rocketShot14", _rocketShot14);
            sounds.Add("_rocketShot15", _rocketShot15);
            sounds.Add("_rocketShot16", _rocketShot16);
            sounds.Add("_warehouseDeath", _warehouseDeath);
            // These are a base key plus suffixes 1 to 10. If a request finds the base and all ten
            // copies playing, it asks for _giraffeDeathFast11, which is not registered, and
            // nothing plays.
            sounds.Add("_giraffeDeathFast", _giraffeDeathFast);
            sounds.Add("_giraffeDeathFast1", _giraffeDeathFast1);
            sounds.Add("_giraffeDeathFast2", _giraffeDeathFast2);
            sounds.Add("_giraffeDeathFast3", _giraffeDeathFast3);
            sounds.Add("_giraffeDeathFast4", _giraffeDeathFast4);
            sounds.Add("_giraffeDeathFast5", _giraffeDeathFast5);
            sounds.Add("_giraffeDeathFast6", _giraffeDeathFast6);
            sounds.Add("_giraffeDeathFast7", _giraffeDeathFast7);
            sounds.Add("_giraffeDeathFast8", _giraffeDeathFast8);
            sounds.Add("_giraffeDeathFast9", _giraffeDeathFast9);
            sounds.Add("_giraffeDeathFast10", _giraffeDeathFast10);
            // These are twelve keys. The walk reaches _giraffeDying11 on pass 12 by way of the
            // two-digit suffix branch, and under the default volume it plays at 0.08.
            sounds.Add("_giraffeDying", _giraffeDying);
            sounds.Add("_giraffeDying1", _giraffeDying1);
            sounds.Add("_giraffeDying2", _giraffeDying2);
            sounds.Add("_giraffeDying3", _giraffeDying3);
            sounds.Add("_giraffeDying4", _giraffeDying4);
            sounds.Add("_giraffeDying5", _giraffeDying5);
            sounds.Add("_giraffeDying6", _giraffeDying6);
            sounds.Add("_giraffeDying7", _giraffeDying7);
            sounds.Add("_giraffeDying8", _giraffeDying8);
            sounds.Add("_giraffeDying9", _giraffeDying9);
            sounds.Add("_giraffeDying10", _giraffeDying10);
            sounds.Add("_giraffeDying11", _giraffeDying11);
        }
    }
}
