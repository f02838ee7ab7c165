/*
 * Spawns a short burst of particle effects at one point, then removes itself. The first Update
 * adds three Particle objects to the scene. Later updates only count deathTimer down to zero.
 * TestPowerShot adds one of these on every moving update once its trail starts, which builds its
 * blue trail.
 */
using Otter;

namespace GiraffeRoller.entities {
    class BlueParticle : Entity {
        /// <summary>
        /// Latch so the burst is spawned only once. Spawning waits for Update because the entity
        /// needs its Scene to add the particles to.
        /// </summary>
        bool one = true;
        /// <summary>
        /// Number of updates the entity stays in the scene after the burst. The particles it added
        /// carry their own LifeSpan and do not depend on it.
        /// </summary>
        int deathTimer = 200;
        public BlueParticle(float x, float y) : base(0f, 0f) {
            X = x;
            Y = y;
        }


        public override void Update() {
            base.Update();

            if (one) {
                one = false;
                int particles = 1;
                for (int i = 0; i < particles; i++) {
                    Scene.Add(new Particle(X, Y, "assets/gfx/objects/particle.png", 100, 100) {
                        FrameCount = 9,
                        OffsetX = Rand.Float(-10, 10),
                        OffsetY = Rand.Float(-10, 10),
                        SpeedDir = Rand.Angle,
                        SpeedLen = Rand.Float(0, 1),
                        FinalSpeedLen = 0,
                        Layer = -10,
                        LifeSpan = Rand.Int(10, 30),
                        ScaleX = Rand.Float(0.95f, 1.0f),
                        LockScaleRatio = true,
                        Angle = Rand.Angle,
                        FlipX = Rand.Flip,
                        FlipY = Rand.Flip,
                        Ease = Ease.ExpoOut
                    });
                }

                int explosionParticles = 1;
                // With explosionParticles at 1, SpeedDir works out to (360 / 1) * 0 +
                // startingAngle, so the single particle flies in this random direction at speed 3,
                // easing down to 0.
                float startingAngle = Rand.Angle;
                for (int i = 0; i < explosionParticles; i++) {
                    Scene.Add(new Particle(X, Y, "assets/gfx/objects/particle.png", 100, 100) {
                        FrameCount = 6,
                        SpeedDir = ((360f / explosionParticles) * i) + startingAngle,
                        SpeedLen = 3.0f,
                        FinalSpeedLen = 0.0f,
                        AdvanceSteps = 6,
                        Angle = Rand.Angle,
                        Layer = -11,
                        LifeSpan = 20,
                        LockScaleRatio = true,
                        ScaleX = 0.75f,
                        FlipX = Rand.Flip,
                        FlipY = Rand.Flip
                    });
                }


                // One random angle drives both the sprite rotation and the 60-pixel polar offset,
                // so this elongated particle lies along the line from the spawn point.
                float exAngle = Rand.Angle;
                Scene.Add(new Particle(X, Y, "assets/gfx/objects/particle.png", 200, 50) {
                    FrameCount = 4,
                    OriginX = 0.0f,
                    OriginY = 20.0f,
                    LifeSpan = Rand.Int(4, 30),
                    Angle = exAngle,
                    ScaleX = Rand.Float(0.25f, 1.0f),
                    ScaleY = Rand.Float(0.1f, 0.5f),
                    Delay = Rand.Int(3),
                    OffsetX = Util.PolarX(exAngle, 60.0f),
                    OffsetY = Util.PolarY(exAngle, 60.0f)
                });
            }

            // Counts down once per update and removes the entity when it reaches zero, 200 updates
            // after it was added.
            if (deathTimer > 0) deathTimer--;
            if (deathTimer <= 0) Destroy();
        }

        public void Destroy() {
            RemoveSelf();
        }
    }
}
