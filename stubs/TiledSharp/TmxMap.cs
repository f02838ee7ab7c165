// A small stand-in for the TiledSharp library, written for this game.
// It reads only what the game uses: the map size, and each layer's name
// and tile gids (CSV-encoded layer data, row-major, gid 0 = empty).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace TiledSharp
{
    public class TmxMap
    {
        public int Width { get; }
        public int Height { get; }
        public List<TmxLayer> Layers { get; } = new List<TmxLayer>();

        public TmxMap(string path)
        {
            XElement map = XDocument.Load(path).Root;
            Width = (int)map.Attribute("width");
            Height = (int)map.Attribute("height");
            foreach (XElement layer in map.Elements("layer"))
            {
                Layers.Add(new TmxLayer(layer));
            }
        }
    }

    public class TmxLayer
    {
        public string Name { get; }
        public List<TmxLayerTile> Tiles { get; } = new List<TmxLayerTile>();

        public TmxLayer(XElement layer)
        {
            Name = (string)layer.Attribute("name");
            XElement data = layer.Element("data");
            if ((string)data.Attribute("encoding") != "csv")
            {
                throw new NotSupportedException("Only CSV layer data is supported.");
            }
            string[] gids = data.Value.Split(new[] { ',', '\n', '\r', ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            Tiles.AddRange(gids.Select(gid => new TmxLayerTile(int.Parse(gid))));
        }
    }

    public class TmxLayerTile
    {
        public int Gid { get; }

        public TmxLayerTile(int gid)
        {
            Gid = gid;
        }
    }
}
