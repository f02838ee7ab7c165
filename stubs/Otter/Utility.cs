// Stand-in for the Otter framework's small helpers: random numbers, geometry and easing.
using System;

namespace Otter
{
    public static class Rand
    {
        static readonly Random random = new Random();

        // max is excluded.
        public static int Int(int max)
        {
            return random.Next(max);
        }

        public static int Int(int min, int max)
        {
            return random.Next(min, max);
        }

        public static float Float(float min, float max)
        {
            return min + (float)random.NextDouble() * (max - min);
        }

        // Degrees.
        public static float Angle { get { return Float(0, 360); } }
        public static bool Flip { get { return random.Next(2) == 0; } }
    }

    public static class Util
    {
        public static float Distance(Entity a, Entity b)
        {
            return (float)Math.Sqrt((a.X - b.X) * (a.X - b.X) + (a.Y - b.Y) * (a.Y - b.Y));
        }

        public static float PolarX(float degrees, float length)
        {
            return (float)Math.Cos(MathHelper.ToRadians(degrees)) * length;
        }

        public static float PolarY(float degrees, float length)
        {
            return (float)Math.Sin(MathHelper.ToRadians(degrees)) * length;
        }
    }

    public static class MathHelper
    {
        public static float ToRadians(float degrees)
        {
            return degrees * (float)Math.PI / 180f;
        }

        public static float ToDegrees(float radians)
        {
            return radians * 180f / (float)Math.PI;
        }
    }

    public static class Ease
    {
        public static float ExpoOut(float t)
        {
            return t >= 1 ? 1 : 1 - (float)Math.Pow(2, -10 * t);
        }
    }

    public struct Point
    {
        public Point(int x, int y)
        {
            X = x;
            Y = y;
        }

        public int X { get; set; }
        public int Y { get; set; }
    }

    public struct Vector2
    {
        public Vector2(float x, float y)
        {
            X = x;
            Y = y;
        }

        public float X { get; set; }
        public float Y { get; set; }
    }
}
