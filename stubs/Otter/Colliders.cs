// Stand-in for the Otter framework's colliders: boxes and grids of cells, found by tag.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Otter
{
    public abstract class Collider
    {
        protected Collider(int width, int height, int[] tags)
        {
            Width = width;
            Height = height;
            Tags.AddRange(tags);
        }

        public float X { get; set; }
        public float Y { get; set; }
        public int Width { get; private set; }
        public int Height { get; private set; }
        public List<int> Tags { get; } = new List<int>();
        public Entity Entity { get; internal set; }

        internal static int[] ToInts(Enum[] tags)
        {
            return tags.Select(t => Convert.ToInt32(t)).ToArray();
        }

        public void AddTag(params int[] tags)
        {
            Tags.AddRange(tags.Where(t => !Tags.Contains(t)));
        }

        public void AddTag(params Enum[] tags)
        {
            AddTag(ToInts(tags));
        }

        public void RemoveTag(params int[] tags)
        {
            Tags.RemoveAll(tags.Contains);
        }

        public void RemoveTag(params Enum[] tags)
        {
            RemoveTag(ToInts(tags));
        }

        // Places this collider at (x, y) and returns another entity's collider that carries
        // one of the tags and overlaps it, else null.
        public Collider Collide(float x, float y, params int[] tags)
        {
            if (Entity == null || Entity.Scene == null)
                return null;
            float left = x + X, top = y + Y;
            foreach (var other in Entity.Scene.Colliders)
            {
                if (other.Overlaps(left, top, left + Width, top + Height) && other.Entity != Entity && other.HasTag(tags))
                    return other;
            }
            return null;
        }

        public Collider Collide(float x, float y, params Enum[] tags)
        {
            return Collide(x, y, ToInts(tags));
        }

        bool HasTag(int[] tags)
        {
            foreach (var tag in tags)
                if (Tags.Contains(tag))
                    return true;
            return false;
        }

        protected float Left { get { return Entity.X + X; } }
        protected float Top { get { return Entity.Y + Y; } }

        internal virtual bool Overlaps(float left, float top, float right, float bottom)
        {
            return left < Left + Width && right > Left && top < Top + Height && bottom > Top;
        }
    }

    class BoxCollider : Collider
    {
        public BoxCollider(int width, int height, params int[] tags) : base(width, height, tags)
        {
        }
    }

    public class GridCollider : Collider
    {
        readonly bool[,] cells;
        readonly int tileWidth;
        readonly int tileHeight;

        public GridCollider(int width, int height, int tileWidth, int tileHeight, params int[] tags)
            : base(width, height, tags)
        {
            this.tileWidth = tileWidth;
            this.tileHeight = tileHeight;
            cells = new bool[width / tileWidth, height / tileHeight];
        }

        public void SetTile(int x, int y, bool collidable = true)
        {
            cells[x, y] = collidable;
        }

        internal override bool Overlaps(float left, float top, float right, float bottom)
        {
            int x0 = Math.Max(0, (int)Math.Floor((left - Left) / tileWidth));
            int y0 = Math.Max(0, (int)Math.Floor((top - Top) / tileHeight));
            int x1 = Math.Min(cells.GetLength(0) - 1, (int)Math.Ceiling((right - Left) / tileWidth) - 1);
            int y1 = Math.Min(cells.GetLength(1) - 1, (int)Math.Ceiling((bottom - Top) / tileHeight) - 1);
            for (var cx = x0; cx <= x1; cx++)
                for (var cy = y0; cy <= y1; cy++)
                    if (cells[cx, cy])
                        return true;
            return false;
        }
    }
}
