// Stand-in for the Otter framework's graphics: they keep their settings and animate,
// but no image file is opened and nothing is drawn.
using System;
using System.Collections.Generic;

namespace Otter
{
    public class Graphic
    {
        public Color Color { get; set; } = Color.White;
        public float Alpha { get; set; } = 1;
        public float ScaleX { get; set; } = 1;
        public float ScaleY { get; set; } = 1;
        public float Scale { get { return ScaleX; } set { ScaleX = ScaleY = value; } }
        public float Angle { get; set; }
        public bool FlippedX { get; set; }
        public bool FlippedY { get; set; }

        /// <summary>
        /// The body is empty and the stub keeps no origin; in Otter this moves the origin to the
        /// middle of the graphic, which changes where it is drawn and the point it rotates and
        /// scales about.
        /// </summary>
        public void CenterOrigin()
        {
        }

        public virtual void Update()
        {
        }
    }

    public class Image : Graphic
    {
        public Image(string source)
        {
        }

        public static Image CreateRectangle(int width, int height, Color color)
        {
            return new Image(null) { Color = color };
        }
    }

    // Animations step through their frames, each frame shown for the delays given
    // (the list of delays repeats; none given = 1 frame), and loop.
    public class Spritemap<TAnim> : Image
    {
        readonly Dictionary<TAnim, (int[] frames, float[] delays)> anims = new Dictionary<TAnim, (int[], float[])>();
        float shown;

        public Spritemap(string source, int width, int height) : base(source)
        {
        }

        public TAnim CurrentAnim { get; private set; }
        public int CurrentFrameIndex { get; private set; }

        public void Add(TAnim name, int[] frames, params float[] delays)
        {
            anims[name] = (frames, delays.Length > 0 ? delays : new float[] { 1 });
        }

        public void Play(TAnim name, bool retrigger = false)
        {
            if (!retrigger && EqualityComparer<TAnim>.Default.Equals(name, CurrentAnim))
                return;
            CurrentAnim = name;
            CurrentFrameIndex = 0;
            shown = 0;
        }

        public void Clear()
        {
            anims.Clear();
        }

        public override void Update()
        {
            if (CurrentAnim == null || !anims.TryGetValue(CurrentAnim, out var anim))
                return;
            shown++;
            if (shown >= anim.delays[CurrentFrameIndex % anim.delays.Length])
            {
                shown = 0;
                CurrentFrameIndex = (CurrentFrameIndex + 1) % anim.frames.Length;
            }
        }
    }

    // Tile indexes kept per named layer.
    public class Tilemap : Graphic
    {
        readonly Dictionary<string, int[,]> layers = new Dictionary<string, int[,]>();
        readonly int columns;
        readonly int rows;

        public Tilemap(string source, int width, int height, int tileWidth, int tileHeight)
        {
            columns = width / tileWidth;
            rows = height / tileHeight;
        }

        public string DefaultLayerName { get; set; }

        public void AddLayer(string name, int depth)
        {
            layers[name] = new int[columns, rows];
        }

        public void SetTile(int x, int y, int index, string layer)
        {
            layers[layer][x, y] = index;
        }
    }

    public class Color
    {
        public Color(float r, float g, float b, float a = 1)
        {
            R = r;
            G = g;
            B = b;
            A = a;
        }

        public Color(Color copy) : this(copy.R, copy.G, copy.B, copy.A)
        {
        }

        public float R { get; private set; }
        public float G { get; private set; }
        public float B { get; private set; }
        public float A { get; private set; }

        public static Color White { get { return new Color(1, 1, 1); } }
        public static Color Black { get { return new Color(0, 0, 0); } }
        public static Color Red { get { return new Color(1, 0, 0); } }
        public static Color Green { get { return new Color(0, 1, 0); } }
        public static Color Blue { get { return new Color(0, 0, 1); } }
        public static Color Yellow { get { return new Color(1, 1, 0); } }
        public static Color Cyan { get { return new Color(0, 1, 1); } }
        public static Color Magenta { get { return new Color(1, 0, 1); } }
        public static Color Orange { get { return new Color(1, 0.5f, 0); } }
        public static Color Gold { get { return new Color(1, 0.84f, 0); } }

        public static Color FromBytes(byte r, byte g, byte b, byte a)
        {
            return new Color(r / 255f, g / 255f, b / 255f, a / 255f);
        }

        public static Color Lerp(Color from, Color to, float amount)
        {
            return new Color(from.R + (to.R - from.R) * amount, from.G + (to.G - from.G) * amount,
                from.B + (to.B - from.B) * amount, from.A + (to.A - from.A) * amount);
        }

        public static bool operator ==(Color a, Color b)
        {
            return ReferenceEquals(a, b) || (a is object && b is object && a.Equals(b));
        }

        public static bool operator !=(Color a, Color b)
        {
            return !(a == b);
        }

        public override bool Equals(object obj)
        {
            return obj is Color c && c.R == R && c.G == G && c.B == B && c.A == A;
        }

        public override int GetHashCode()
        {
            return HashCode.Combine(R, G, B, A);
        }
    }

    // Otter's drawing helpers: the stand-in draws nothing.
    public static class Draw
    {
    }
}
