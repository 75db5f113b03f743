// Stand-in for SdlDotNet's audio (a device, not rebuilt): it keeps the loaded music and whether it
// plays, how often it repeats, and whether it is paused or fading out. Nothing is heard.
using System;

namespace SdlDotNet.Audio
{
    public class Music
    {
        public Music(string file)
        {
            FileName = file;
        }

        public string FileName { get; }
    }

    public class Sound
    {
        private readonly string file;

        public Sound(string file)
        {
            this.file = file;
        }

        /// <summary>
        /// The file of the sound that played last.
        /// </summary>
        public static string LastPlayed { get; private set; }

        public void Play()
        {
            LastPlayed = file;
        }
    }

    public static class MusicPlayer
    {
        private static bool playing;
        private static int fadeEnd;
        private static bool fading;

        public static Music CurrentMusic { get; private set; }

        /// <summary>
        /// How often the music plays after the first time; -1 repeats it without end.
        /// </summary>
        public static int RepeatCount { get; private set; }

        public static int Volume { get; set; } = 128;

        public static bool IsPaused { get; private set; }

        public static bool IsFading
        {
            get
            {
                EndFade();
                return fading;
            }
        }

        public static bool IsPlaying
        {
            get
            {
                EndFade();
                return playing;
            }
        }

        public static double CurrentPosition { get; private set; }

        public static void Load(Music music)
        {
            Stop();
            CurrentMusic = music;
        }

        public static void Play(int repeatCount)
        {
            Start(repeatCount);
        }

        public static void Play(bool loop)
        {
            Start(loop ? -1 : 0);
        }

        public static void FadeIn(int repeatCount, int milliseconds)
        {
            Start(repeatCount);
        }

        public static void FadeInPosition(int repeatCount, int milliseconds, double position)
        {
            Start(repeatCount);
            CurrentPosition = position;
        }

        /// <summary>
        /// Fades the music out over the time; it stops when the time is up.
        /// </summary>
        public static void Fadeout(int milliseconds)
        {
            fading = true;
            fadeEnd = Environment.TickCount + milliseconds;
        }

        public static void Pause()
        {
            IsPaused = true;
        }

        public static void Resume()
        {
            IsPaused = false;
        }

        public static void Position(double seconds)
        {
            CurrentPosition = seconds;
        }

        public static void Stop()
        {
            playing = false;
            fading = false;
            IsPaused = false;
        }

        private static void Start(int repeatCount)
        {
            if (CurrentMusic == null)
                return;
            playing = true;
            fading = false;
            IsPaused = false;
            RepeatCount = repeatCount;
            CurrentPosition = 0;
        }

        private static void EndFade()
        {
            if (fading && Environment.TickCount - fadeEnd >= 0)
                Stop();
        }
    }
}
