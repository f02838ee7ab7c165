/*
 * Builds the boss level from a Tiled map. It copies four map layers into Tilemaps, marks non-empty
 * "Layer 1" cells as solid in a GridCollider, then adds the Boss, the player, the HUD, music, a
 * camera, any objectives whose health is still above zero, and randomly placed giraffes, grass and
 * trees. Each unpaused Update runs the shared level logic and adds 20 more giraffes every 1000
 * Timer units until the boss fight begins. It draws the HUD labels once, swaps the objective
 * prompt as each event flag turns on, and replaces the scene with LoseScreen when P1Start is
 * pressed.
 */
using System.Collections.Generic;
using GiraffeRoller.Utility;
using GiraffeRoller.entities;
using GiraffeRoller.ui;
using GiraffeRoller.entities.enemies;
using GiraffeRoller.entities.env;
using Otter;
using TiledSharp;

namespace GiraffeRoller.scenes.Levels
{
    class Base : Scene
    {
        /// <summary>
        /// The map is 4320 by 1920, and every Tilemap and the grid are sized to it.
        /// </summary>
        public const int _width = 4320;
        public const int _height = 1920;
        public TmxMap tmxMap = new TmxMap("assets/gfx/maps/Base.tmx");
        public GridCollider grid = null;

        public Tilemap layerOne = new Tilemap("assets/gfx/maps/Tiles.png", _width, _height, Global.GRID_WIDTH, Global.GRID_HEIGHT);
        public Tilemap layerTwo = new Tilemap("assets/gfx/maps/Tiles.png", _width, _height, Global.GRID_WIDTH, Global.GRID_HEIGHT);
        public Tilemap layerThree = new Tilemap("assets/gfx/maps/Tiles.png", _width, _height, Global.GRID_WIDTH, Global.GRID_HEIGHT);
        public Tilemap layerFour = new Tilemap("assets/gfx/maps/Tiles.png", _width, _height, Global.GRID_WIDTH, Global.GRID_HEIGHT);

        bool _addGiraffesScoreMissing = false, isPowerMessageAdded = false, isWarehouseMessageAdded = false, isBossMessageAdded = false;
        bool _addGlobalUI = true;
        int _timer = 100;

        public Base(float playerX, float playerY) : base(0, 0)
        {
            // Solid cells in this grid are what movement components tagged SOLID collide against.
            grid = new GridCollider(_width, _height, Global.GRID_WIDTH, Global.GRID_HEIGHT, (int)Global.Type.SOLID);
            Entity gridEntity = new Entity(0, 0, null, grid);
            Add(gridEntity);

            // Each Tilemap's default layer takes its name from a fixed index, counted from the end
            // of the map's layer list.
            layerOne.DefaultLayerName = tmxMap.Layers[3].Name;
            layerTwo.DefaultLayerName = tmxMap.Layers[2].Name;
            layerThree.DefaultLayerName = tmxMap.Layers[1].Name;
            layerFour.DefaultLayerName = tmxMap.Layers[0].Name;

            // Do your TMX loading here...
            for (var i = 0; i < tmxMap.Layers.Count; i++)
            {
                var layer = tmxMap.Layers[i];

                // Layers named "Layer 1" to "Layer 3" go to their own Tilemaps, and every other
                // layer goes to layerFour. Each gets depth Count - i, so with four layers the
                // first gets 4 and the last gets 1.
                if (layer.Name == "Layer 1")
                    layerOne.AddLayer(layer.Name, tmxMap.Layers.Count - i);
                else if (layer.Name == "Layer 2")
                    layerTwo.AddLayer(layer.Name, tmxMap.Layers.Count - i);
                else if (layer.Name == "Layer 3")
                    layerThree.AddLayer(layer.Name, tmxMap.Layers.Count - i);
                else
                    layerFour.AddLayer(layer.Name, tmxMap.Layers.Count - i);

                for (var x = 0; x < tmxMap.Width; x++)
                {
                    for (var y = 0; y < tmxMap.Height; y++)
                    {
                        // Tiles are stored row by row, so cell (x, y) sits at y * Width + x; on a
                        // 10-wide map, (3, 2) is index 23.
                        int tileIndex = (y * tmxMap.Width + x);
                        if (layer.Name == "Layer 1")
                        {
                            // Gid 0 marks an empty cell; other Gids are shifted down by one to a
                            // zero-based index into Tiles.png.
                            if (layer.Tiles[tileIndex].Gid != 0)
                                layerOne.SetTile(x, y, layer.Tiles[tileIndex].Gid - 1, layer.Name);
                            // Only "Layer 1" feeds the collision grid, so tiles on the other
                            // layers are drawn but never block movement.
                            if (layer.Tiles[tileIndex].Gid != 0)
                                grid.SetTile(x, y, true);
                        }
                        else if (layer.Name == "Layer 2")
                        {
                            if (layer.Tiles[tileIndex].Gid != 0)
                                layerTwo.SetTile(x, y, layer.Tiles[tileIndex].Gid - 1, layer.Name);
                        }
                        else if (layer.Name == "Layer 3")
                        {
                            if (layer.Tiles[tileIndex].Gid != 0)
                                layerThree.SetTile(x, y, layer.Tiles[tileIndex].Gid - 1, layer.Name);
                        }
                        else
                            layerFour.SetTile(x, y, layer.Tiles[tileIndex].Gid - 1, layer.Name);
                    }
                }
            }

            // Added from layerFour to layerOne.
            AddGraphic(layerFour);
            AddGraphic(layerThree);
            AddGraphic(layerTwo);
            AddGraphic(layerOne);

            Global.cam = new Camera(100, 100);

            Add(new Boss(1408, 480));
            SoundManager.PlayRequestedSound("_carEntrance", 0.6f);

            // Each objective is only re-created while its global health is above zero, so one
            // destroyed earlier stays gone when the scene is built again.
            if(Global.PowerHealth > 0)
                Add(new Power(1090, 500));

            if(Global.WaterHealth > 0)
                Add(new WaterTower(250, 200));

            if(Global.WarehouseHealth > 0)
                Add(new Warehouse(720, 100));

            // The new player is stored in Global before it is added, so other code can reach it
            // through Global.player.
            Global.player = new Player(playerX, playerY);
            Add(Global.player);
            Add(new Score(10, 10));
            Add(new GiraffesStolenDisplay(450, 10));
            Add(new PlayerHealthDisplay(240, 10));

            // The music object is created only once and kept in Global, so it carries over between
            // scenes; it is started only if it is not already playing.
            if (Global.music == null)
                Global.music = new Music("assets/sfx/heute/CricketAmbience.ogg", true);
            if (!Global.music.IsPlaying)
            {
                Global.music.Play();
                Global.music.Volume = 3f;
                Global.music.Loop = true;
            }

            Add(Global.cam);

            // Giraffes are placed in two bands, one near the top of the area and one near the
            // bottom; the 1000 small grass tufts fill the band between them.
            for (int i = 0; i < 50; i++)
            {
                Add(new WildGiraffe(Rand.Int(-50, 1465), Rand.Int(-50, 80)));
                Add(new WildGiraffe(Rand.Int(-50, 1465), Rand.Int(760, 985)));
            }

            for (int i = 0; i < 70; i++)
            {
                Add(new YGrass(Rand.Int(-50, 1465), Rand.Int(-50, 100), Color.White, Rand.Float(0.5f, 2.5f), Rand.Int(-1, 6)));
                Add(new YGrass(Rand.Int(-50, 1465), Rand.Int(760, 985), Color.White, Rand.Float(0.5f, 2.5f), Rand.Int(-1, 6)));
            }
            for (int i = 0; i < 1000; i++)
            {
                Add(new YGrass(Rand.Int(-25, 1465), Rand.Int(90, 760), Color.White, Rand.Float(0.4f, 0.6f), Rand.Int(5, 6)));
            }

            for (int i = 0; i < 50; i++)
                Add(new STree(Rand.Int(-50, 1465), Rand.Int(-50, 80), Color.White, Rand.Float(0.5f, 2.5f), Rand.Int(-1, 6)));
            for (int i = 0; i < 50; i++)
                Add(new STree(Rand.Int(-50, 1465), Rand.Int(760, 985), Color.White, Rand.Float(0.5f, 2.5f), Rand.Int(-1, 6)));

            Add(new PausePerson());
        }

        public override void Begin()
        {
            base.Begin();

            // Runs in Begin rather than in the constructor, so the camera is placed after the
            // scene has started.
            Global.cam.adjustToPlayer(Global.MW, Global.MH, Global.PlayerX, Global.PlayerY);
        }

        public override void Update()
        {
            base.Update();

            // Nothing below runs while group 0 is paused, including the giraffe timer and the
            // P1Start check.
            if (!IsGroupPaused(0))
            {
                if(_addGlobalUI)
                {
                    
                    _addGlobalUI = false;
                }
                
                Shared.LevelUpdate(Global.GAME.Scene);

                // Worked example: when Timer first passes 100, 20 giraffes are added and _timer
                // becomes 1100; the next batch comes after 1100. This stops for good once the boss
                // fight flag is set.
                if (!Global.EventFourCanKillBoss && Timer > _timer)
                {
                    _timer += 1000;
                    for (int i = 0; i < 10; i++)
                    {
                        Add(new WildGiraffe(Rand.Int(-50, 1465), Rand.Int(-50, 80)));
                        Add(new WildGiraffe(Rand.Int(-50, 1465), Rand.Int(760, 985)));
                    }
                }

                
                if (!_addGiraffesScoreMissing)
                {
                    _addGiraffesScoreMissing = true;
                    // Each label is written twice, one pixel apart, in two shades and at depths
                    // -101 and -100.
                    Global.WriteWord(379, 9, "Giraffes Stolen:", Color.FromBytes(221, 25, 29, 255), 1, -101, this, 0, 10);
                    Global.WriteWord(380, 10, "Giraffes Stolen:", Color.FromBytes(182, 0, 3, 255), 1, -100, this, 0, 10);

                    Global.WriteWord(19, 9, "Score:", Color.FromBytes(255, 143, 0, 255), 1, -101, this, 0, 10);
                    Global.WriteWord(20, 10, "Score:", Color.FromBytes(216, 121, 0, 255), 1, -100, this, 0, 10);

                    Global.WriteWord(219, 9, "Health:", Color.FromBytes(235, 177, 36, 255), 1, -101, this, 0, 10);
                    Global.WriteWord(220, 10, "Health:", Color.FromBytes(196, 139, 0, 255), 1, -100, this, 0, 10);

                    Global.WriteWordUI(19, 459, "Ram The Water!", Color.FromBytes(0, 64, 255, 255), 1, -101, this, 0, 10);
                    Global.WriteWordUI(20, 460, "Ram The Water!", Color.FromBytes(0, 0, 0, 255), 1, -100, this, 0, 10);
                }
                
                // The prompts are checked in the order power, warehouse, boss. If more than one
                // flag turns on in the same frame, each replaces the previous one and the boss
                // prompt is the one left.
                if(Global.EventTwoCanKillPower && !isPowerMessageAdded)
                {
                    isPowerMessageAdded = true;
                    RemoveText();
                    Global.WriteWordUI(19, 459, "Ram The Power!", Color.FromBytes(0, 222, 222, 255), 1, -101, this, 0, 10);
                    Global.WriteWordUI(20, 460, "Ram The Power!", Color.FromBytes(0, 0, 0, 255), 1, -100, this, 0, 10);
                }

                if (Global.EventThreeCanKillWarehouse && !isWarehouseMessageAdded)
                {
                    isWarehouseMessageAdded = true;
                    RemoveText();
                    Global.WriteWordUI(19, 459, "Ram The Warehouse!", Color.FromBytes(54, 57, 63, 255), 1, -101, this, 0, 10);
                    Global.WriteWordUI(20, 460, "Ram The Warehouse!", Color.FromBytes(0, 0, 0, 255), 1, -100, this, 0, 10);
                }

                if (Global.EventFourCanKillBoss && !isBossMessageAdded)
                {
                    isBossMessageAdded = true;
                    RemoveText();
                    Global.WriteWordUI(19, 459, "Ram The Boss!", Color.FromBytes(0, 101, 25, 255), 1, -101, this, 0, 10);
                    Global.WriteWordUI(20, 460, "Ram The Boss!", Color.FromBytes(0, 0, 0, 255), 1, -100, this, 0, 10);
                }

                // Pressing start during play removes this scene and shows LoseScreen.
                if (Global.PlayerSession.Controller.Button("P1Start").Pressed)
                {
                    Global.GAME.RemoveScene();
                    Global.GAME.AddScene(new LoseScreen());
                }
            }
        }

        /// <summary>
        /// Removes every NumbersUI entity in the scene, so anything of that type goes, not just one
        /// prompt.
        /// </summary>
        public void RemoveText()
        {
            // Get all ui labels and remove them 
            List<NumbersUI> numbersUI = GetEntities<NumbersUI>();

            foreach (NumbersUI item in numbersUI)
            {
                item.RemoveSelf();
            }
        }

        public override void Render()
        {
            base.Render();
        }
    }
}
