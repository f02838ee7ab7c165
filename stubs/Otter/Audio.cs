// Stand-in for the Otter framework's Sound and Music: no file is opened and nothing is
// heard; each play prints what would be heard, unless the volume of its kind is 0.
using System;

namespace Otter
{
    public class Sound
    {
        readonly string source;
        int playedFrame = -1;

        public Sound(string source, bool loop = false)
        {
            this.source = source;
        }

        public static float GlobalVolume { get; set; } = 1;
        public float Volume { get; set; } = 1;
        // A sound plays for the frame in which it was played; music until the program ends.
        public bool IsPlaying { get { return playedFrame == Game.Frame; } }

        public void Play()
        {
            playedFrame = Game.Frame;
            if (GlobalVolume != 0)
                Console.WriteLine("sound: " + source);
        }
    }

    public class Music
    {
        readonly string source;

        public Music(string source, bool loop = true)
        {
            this.source = source;
            Loop = loop;
        }

        public static float GlobalVolume { get; set; } = 1;
        public float Volume { get; set; } = 1;
        public bool Loop { get; set; }
        public bool IsPlaying { get; private set; }

        public void Play()
        {
            IsPlaying = true;
            if (GlobalVolume != 0)
                Console.WriteLine("music: " + source);
        }
    }
}
