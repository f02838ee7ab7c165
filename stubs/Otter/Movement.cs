// Stand-in for the Otter framework's BasicMovement and Speed.
using System;
using System.Collections.Generic;

namespace Otter
{
    public class Speed
    {
        public Speed(float max)
        {
            Max = max;
        }

        public float X { get; set; }
        public float Y { get; set; }
        public float Max { get; private set; }

        public static implicit operator Speed(float max)
        {
            return new Speed(max);
        }

        public static bool operator >=(Speed speed, float value)
        {
            return speed.Max >= value;
        }

        public static bool operator <=(Speed speed, float value)
        {
            return speed.Max <= value;
        }
    }

    // Each frame that it is not frozen, Speed moves toward Axis times the maxima by the
    // acceleration, and the entity moves by Speed / SpeedScale, stopped by colliders that
    // carry one of the collision tags.
    public class BasicMovement : Component
    {
        readonly float xMax;
        readonly float yMax;
        readonly float accel;
        Collider collider;

        public BasicMovement(float xMax, float yMax, float accel)
        {
            this.xMax = xMax;
            this.yMax = yMax;
            this.accel = accel;
        }

        public Axis Axis { get; set; }
        public Speed Speed { get; set; } = new Speed(0);
        public int SpeedScale { get; set; } = 100;
        public bool Freeze { get; set; }
        public Collider Collider { get { return collider ?? Entity?.Collider; } set { collider = value; } }
        public List<int> CollisionsSolid { get; } = new List<int>();

        public void AddCollision(params int[] tags)
        {
            CollisionsSolid.AddRange(tags);
        }

        public void RemoveCollision(params int[] tags)
        {
            CollisionsSolid.RemoveAll(t => Array.IndexOf(tags, t) >= 0);
        }

        public override void Update()
        {
            if (Freeze || Axis == null)
                return;
            Speed.X = Approach(Speed.X, Axis.X * xMax);
            Speed.Y = Approach(Speed.Y, Axis.Y * yMax);
            if (Move(Speed.X / SpeedScale, 0))
                Speed.X = 0;
            if (Move(0, Speed.Y / SpeedScale))
                Speed.Y = 0;
        }

        float Approach(float value, float target)
        {
            return value < target ? Math.Min(value + accel, target) : Math.Max(value - accel, target);
        }

        // Moves one pixel at a time; true when a collider stopped it.
        bool Move(float dx, float dy)
        {
            var steps = (int)Math.Ceiling(Math.Max(Math.Abs(dx), Math.Abs(dy)));
            var tags = CollisionsSolid.ToArray();
            for (var i = 0; i < steps; i++)
            {
                float x = Entity.X + dx / steps, y = Entity.Y + dy / steps;
                if (Collider != null && tags.Length > 0 && Collider.Collide(x, y, tags) != null)
                    return true;
                Entity.X = x;
                Entity.Y = y;
            }
            return false;
        }
    }
}
