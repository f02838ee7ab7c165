/*
 * Builds and runs the first playable level. The constructor loads a Tiled map into four tilemaps
 * plus a solid grid collider, creates the camera, player, HUD entities and music, and scatters
 * randomly placed giraffes, grass and trees. Begin then fits the camera to the player's global
 * position. Each unpaused Update hands per-level logic to Shared.LevelUpdate, writes the HUD
 * labels once, adds the boss once after a time threshold, and swaps to the lose screen when Start
 * is pressed. The player and camera are published through Global so other code can reach them.
 */
using GiraffeRoller.entities;
using GiraffeRoller.entities.enemies;
using GiraffeRoller.ui;
using GiraffeRoller.Utility;
using GiraffeRoller.entities.env;

using Otter;

using TiledSharp;

namespace GiraffeRoller.scenes.Levels
{

    class LevelOne : Scene
    {
        /// <summary>
        /// The map is parsed in a field initializer, which runs before the constructor body, so its
        /// layers are already readable there.
        /// </summary>
        public TmxMap tmxMap = new TmxMap("assets/gfx/maps/LevelOne.tmx");

        /// <summary>
        /// Map size in pixels, 270 by 120 cells of 16: 4320 by 1920. The grid collider and all four
        /// tilemaps share these bounds.
        /// </summary>
        public const int _width = 16 * 270;
        public const int _height = 16 * 120;

        /// <summary>
        /// Solid-cell collider, filled only from non-empty tiles on the layer named Layer 1.
        /// </summary>
        public GridCollider grid = null;

        public Tilemap layerOne = new Tilemap("assets/gfx/maps/Tiles.png", _width, _height, Global.GRID_WIDTH, Global.GRID_HEIGHT);
        public Tilemap layerTwo = new Tilemap("assets/gfx/maps/Tiles.png", _width, _height, Global.GRID_WIDTH, Global.GRID_HEIGHT);
        public Tilemap layerThree = new Tilemap("assets/gfx/maps/Tiles.png", _width, _height, Global.GRID_WIDTH, Global.GRID_HEIGHT);
        public Tilemap layerFour = new Tilemap("assets/gfx/maps/Tiles.png", _width, _height, Global.GRID_WIDTH, Global.GRID_HEIGHT);

        bool _addGiraffesScoreMissing;
        bool _addGlobalUI = true;
        bool isBossSpawned = true;

        public LevelOne(float playerX, float playerY) : base()
        {
            grid = new GridCollider(_width, _height, Global.GRID_WIDTH, Global.GRID_HEIGHT, (int)Global.Type.SOLID);
            Entity _gridEntity = new Entity(0, 0, collider: grid);
            Add(_gridEntity);

            // Default names are taken from the map's layers in reverse order, so the map must have
            // at least four layers or this indexing throws.
            layerOne.DefaultLayerName = tmxMap.Layers[3].Name;
            layerTwo.DefaultLayerName = tmxMap.Layers[2].Name;
            layerThree.DefaultLayerName = tmxMap.Layers[1].Name;
            layerFour.DefaultLayerName = tmxMap.Layers[0].Name;

            for (int i = 0; i < tmxMap.Layers.Count; i++)
            {
                TmxLayer layer = tmxMap.Layers[i];

                // Each map layer is registered on the tilemap matching its name, with a layer
                // value counting down from the total: with four layers, index 0 gets 4 and index 3
                // gets 1. Any name other than Layer 1 to 3 goes to layerFour.
                if (layer.Name == "Layer 1") layerOne.AddLayer(layer.Name, tmxMap.Layers.Count - i);
                else if (layer.Name == "Layer 2") layerTwo.AddLayer(layer.Name, tmxMap.Layers.Count - i);
                else if (layer.Name == "Layer 3") layerThree.AddLayer(layer.Name, tmxMap.Layers.Count - i);
                else layerFour.AddLayer(layer.Name, tmxMap.Layers.Count - i);

                for (int x = 0; x < tmxMap.Width; x++)
                {
                    for (int y = 0; y < tmxMap.Height; y++)
                    {
                        // Tiled stores tiles row by row, so cell (x, y) sits at y * width + x; on
                        // a 270-wide map, (5, 2) is at 545.
                        int index = y * tmxMap.Width + x;

                        if (layer.Name == "Layer 1")
                        {
                            // A Gid of 0 marks an empty cell in Tiled, and other Gids are
                            // one-based, hence the minus one to get the tileset index.
                            if (layer.Tiles[index].Gid != 0) layerOne.SetTile(x, y, layer.Tiles[index].Gid - 1, layer.Name);
                            // Only Layer 1 blocks movement: each of its non-empty cells is also
                            // marked solid on the grid.
                            if (layer.Tiles[index].Gid != 0) grid.SetTile(x, y);
                        }
                        else if (layer.Name == "Layer 2")
                        {
                            if (layer.Tiles[index].Gid != 0) layerTwo.SetTile(x, y, layer.Tiles[index].Gid - 1, layer.Name);
                        }
                        else if (layer.Name == "Layer 3")
                        {
                            if (layer.Tiles[index].Gid != 0) layerThree.SetTile(x, y, layer.Tiles[index].Gid - 1, layer.Name);
                        }
                        else
                        {
                            layerFour.SetTile(x, y, layer.Tiles[index].Gid - 1, layer.Name);
                        }
                    }
                }
            }
            AddGraphic(layerFour);
            AddGraphic(layerThree);
            AddGraphic(layerTwo);
            AddGraphic(layerOne);

            // The camera is stored globally here because Begin uses it.
            Global.cam = new Camera(100, 100);

            Global.player = new Player(playerX, playerY);
            Add(Global.player);

            Add(new Score(10, 10));
            Add(new GiraffesStolenDisplay(450, 10));
            Add(new PlayerHealthDisplay(240, 10));

            // The music object is global and created only once; if it is already playing from an
            // earlier scene, it keeps running instead of restarting.
            if (Global.music is null) Global.music = new Music("assets/sfx/heute/CricketAmbience.ogg", true);
            if (!Global.music.IsPlaying)
            {
                Global.music.Play();
                Global.music.Volume = 2f;
                Global.music.Loop = true;
            }

            Add(Global.cam);

            // Giraffes stay 16 pixels inside the map horizontally and between 16 and 32 pixels
            // vertically, while grass and trees may fall up to 25 pixels past each edge.
            for (int i = 0; i < 300; i++) Add(new WildGiraffe(Rand.Int(16, Global.MW - 16), Rand.Int(16, Global.MH - 32)));

            for (int i = 0; i < 2_000; i++) Add(new YGrass(Rand.Int(-25, Global.MW + 25), Rand.Int(-25, Global.MH + 25), Color.White, Rand.Float(0.5f, 2.5f), Rand.Int(-1, 6)));
            for (int i = 0; i < 200; i++) Add(new STree(Rand.Int(-25, Global.MW + 25), Rand.Int(-25, Global.MH + 25), Color.White, Rand.Float(0.5f, 2.5f), Rand.Int(-1, 6)));

            Add(new PausePerson());
        }

        public override void Begin()
        {
            base.Begin();
            
            // The camera is fitted using the globally stored player position, not the constructor
            // arguments.
            Global.cam.adjustToPlayer(Global.MW, Global.MH, Global.PlayerX, Global.PlayerY);
        }

        public override void Update()
        {
            base.Update();

            // Everything below stops while group 0 is paused.
            if (!IsGroupPaused(0))
            {
                if (_addGlobalUI)
                {
                    _addGlobalUI = false;
                }

                Shared.LevelUpdate(Global.GAME.Scene);

                // Labels are written on the first unpaused frame only. Each appears twice: one
                // copy a pixel up and left in a lighter shade with the sixth argument one lower,
                // and one in a darker shade.
                if(!_addGiraffesScoreMissing)
                {
                    _addGiraffesScoreMissing = true;

                    Global.WriteWord(379, 9, "Giraffes Stolen:", Color.FromBytes(221, 25, 29, 255), 1, -101, this, 0, 10);
                    Global.WriteWord(380, 10, "Giraffes Stolen:", Color.FromBytes(182, 0, 3, 255), 1, -100, this, 0, 10);
                    Global.WriteWord(19, 9, "Score:", Color.FromBytes(255, 143, 0, 255), 1, -101, this, 0, 10);
                    Global.WriteWord(20, 10, "Score:", Color.FromBytes(216, 121, 0, 255), 1, -100, this, 0, 10);
                    Global.WriteWord(219, 9, "Health:", Color.FromBytes(235, 177, 36, 255), 1, -101, this, 0, 10);
                    Global.WriteWord(220, 10, "Health:", Color.FromBytes(196, 139, 0, 255), 1, -100, this, 0, 10);
                }

                // isBossSpawned stays true until the boss appears. The boss at (1408, 480) is
                // therefore added exactly once, on the first unpaused frame where the scene Timer
                // is at least 400.
                if (Timer >= 400 && isBossSpawned)
                {
                    isBossSpawned = false;

                    Add(new Boss(1408, 480));
                }

                // Start during play ends the run: the level is removed and the lose screen takes
                // its place.
                if (Global.PlayerSession.Controller.Button("P1Start").Pressed)
                {
                    Global.GAME.RemoveScene();
                    Global.GAME.AddScene(new LoseScreen());
                }
            }
        }
        public override void Render()
        {
            base.Render();
        }
    }
}
