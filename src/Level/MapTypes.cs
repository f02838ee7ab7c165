/*
 * Plain data holders for map content: TileType and ObjectType carry an id, name, type and
 * animation string (tiles also an image), while MapTileType and MapObjectType pair one of them
 * with image parameters and an index.
 */
using System;
using Otter;
using TiledSharp;

namespace GiraffeRoller.Level
{
    public sealed class TileType
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Type { get; set; }
        public string Image { get; set; }
        public string Animation { get; set; }
    }

    public sealed class ObjectType
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Type { get; set; }
        public string Animation { get; set; }
    }

    public sealed class MapTileType
    {
        public int TileDataIndex { get; set; }
        public GraphicsEngine.ImageParameters ImgData { get; set; }
        /// <summary>
        /// Width and Height come from the cell size in ImgData, not the whole image, so ImgData
        /// must be set first.
        /// </summary>
        public int Width { get { return ImgData.cellWidth; } }
        public int Height { get { return ImgData.cellHeight; } }
        public TileType Data { get; set; }
    }

    public sealed class MapObjectType
    {
        public int ObjectDataIndex { get; set; }
        public GraphicsEngine.ImageParameters ImgData { get; set; }
        /// <summary>
        /// Same sizing rule as MapTileType.
        /// </summary>
        public int Width { get { return ImgData.cellWidth; } }
        public int Height { get { return ImgData.cellHeight; } }
        public ObjectType Data { get; set; }
    }
}
