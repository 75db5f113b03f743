// Stand-in for the native audio library (a device, not rebuilt): it keeps streams opened from
// files or fed from a source, with a length in bytes and a position that advances with time while
// playing, and a volume that can slide. Nothing is heard.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;

public static class NativeAudio
{
    /// <summary>
    /// How many bytes of a stream one second of playing takes: 44.1 kHz, two channels of 16 bits.
    /// </summary>
    public const int BytesPerSecond = 176400;

    private static readonly Dictionary<IntPtr, Stream> streams = new Dictionary<IntPtr, Stream>();
    private static readonly List<Stream> opened = new List<Stream>();
    private static int nextHandle;

    public sealed class Stream
    {
        public bool Freed { get; internal set; }

        internal long playedBefore;
        internal int? playingSince;
        internal float volumeFrom = 1f;
        internal int slideStart, slideLength;
        internal Thread feeder;

        public string Source { get; internal set; }

        public long Length { get; internal set; }

        public bool Playing => playingSince != null;

        public long Position
        {
            get
            {
                long played = playedBefore + (playingSince == null ? 0 : (long)(Environment.TickCount - playingSince.Value) * BytesPerSecond / 1000);
                return Math.Min(Length, played);
            }
        }

        public float Volume
        {
            get
            {
                if (slideLength <= 0)
                    return volumeFrom;
                float done = Math.Min(1f, (Environment.TickCount - slideStart) / (float)slideLength);
                return volumeFrom * (1f - done);
            }
        }
    }

    /// <summary>
    /// Every stream opened so far, in order, freed ones too.
    /// </summary>
    public static Stream[] Opened()
    {
        lock (streams)
            return opened.ToArray();
    }

    private static Stream Find(IntPtr handle)
    {
        lock (streams)
            return streams.TryGetValue(handle, out Stream stream) ? stream : null;
    }

    /// <summary>
    /// Opens the output device.
    /// </summary>
    public static bool Init(int device, int frequency, int flags, IntPtr window, int classId)
    {
        return true;
    }

    /// <summary>
    /// Loads a decoder plug-in; it is accepted when its file exists.
    /// </summary>
    public static int LoadPlugin(string plugin)
    {
        return File.Exists(plugin) ? 1 : 0;
    }

    /// <summary>
    /// Closes the device and frees every stream.
    /// </summary>
    public static void Free()
    {
        lock (streams)
        {
            foreach (Stream stream in streams.Values)
                stream.Freed = true;
            streams.Clear();
        }
    }

    /// <summary>
    /// A stream's length in bytes.
    /// </summary>
    public static long GetLength(IntPtr handle, int mode)
    {
        Stream stream = Find(handle);
        return stream == null ? -1 : stream.Length;
    }

    /// <summary>
    /// Starts or continues playing.
    /// </summary>
    public static bool Play(IntPtr handle, bool restart)
    {
        Stream stream = Find(handle);
        if (stream == null)
            return false;
        if (restart)
            stream.playedBefore = 0;
        if (stream.playingSince == null)
            stream.playingSince = Environment.TickCount;
        Thread feeder = Interlocked.Exchange(ref stream.feeder, null);
        feeder?.Start();
        return true;
    }

    /// <summary>
    /// Slides an attribute; attribute 2, the volume, goes to the value over the time in ms.
    /// </summary>
    public static bool SlideAttribute(IntPtr handle, int attribute, int value, uint time)
    {
        Stream stream = Find(handle);
        if (stream == null || attribute != 2)
            return false;
        stream.volumeFrom = stream.Volume;
        stream.slideStart = Environment.TickCount;
        stream.slideLength = (int)time;
        return true;
    }

    /// <summary>
    /// Frees a stream.
    /// </summary>
    public static bool FreeStream(IntPtr handle)
    {
        Stream stream = Find(handle);
        if (stream == null)
            return false;
        stream.Freed = true;
        lock (streams)
            return streams.Remove(handle);
    }

    /// <summary>
    /// Pauses a stream where it is.
    /// </summary>
    public static bool Pause(IntPtr handle)
    {
        Stream stream = Find(handle);
        if (stream == null || stream.playingSince == null)
            return false;
        stream.playedBefore = stream.Position;
        stream.playingSince = null;
        return true;
    }

    /// <summary>
    /// A stream's position in bytes.
    /// </summary>
    public static long GetPosition(IntPtr handle, int mode)
    {
        Stream stream = Find(handle);
        return stream == null ? -1 : stream.Position;
    }

    /// <summary>
    /// Moves a stream to a position in bytes; it goes on playing from there if it played.
    /// </summary>
    public static bool SetPosition(IntPtr handle, long position)
    {
        Stream stream = Find(handle);
        if (stream == null)
            return false;
        stream.playedBefore = Math.Min(stream.Length, position);
        if (stream.playingSince != null)
            stream.playingSince = Environment.TickCount;
        return true;
    }

    /// <summary>
    /// 1 while a stream plays and has not reached its end, else 0.
    /// </summary>
    public static int IsActive(IntPtr handle)
    {
        Stream stream = Find(handle);
        return stream != null && stream.Playing && stream.Position < stream.Length ? 1 : 0;
    }

    /// <summary>
    /// Opens a stream on a file; zero when the file cannot be read.
    /// </summary>
    public static IntPtr CreateFileStream(bool memory, string file, long offset, long length, int flags, int unused1, int unused2)
    {
        if (!File.Exists(file))
            return IntPtr.Zero;
        return Add(new Stream { Source = file, Length = new FileInfo(file).Length });
    }

    /// <summary>
    /// Stops a stream and rewinds it.
    /// </summary>
    public static bool Stop(IntPtr handle)
    {
        Stream stream = Find(handle);
        if (stream == null)
            return false;
        stream.playingSince = null;
        stream.playedBefore = 0;
        return true;
    }

    /// <summary>
    /// Opens a stream fed from a source (a file path or file URI here). Once it plays, a worker
    /// thread hands the source's bytes to the callback as (buffer, length, user) in pieces, then
    /// once with length 0. Zero when the source cannot be opened.
    /// </summary>
    public static IntPtr CreateUrlStream(string url, int offset, int flags, Delegate download, IntPtr user)
    {
        string path = url.StartsWith("file://", StringComparison.Ordinal) ? new Uri(url).LocalPath : url;
        if (!File.Exists(path))
            return IntPtr.Zero;
        byte[] data = File.ReadAllBytes(path);
        Thread feeder = new Thread(() =>
        {
            IntPtr buffer = Marshal.AllocHGlobal(4096);
            try
            {
                for (int done = offset; done < data.Length; done += 4096)
                {
                    int count = Math.Min(4096, data.Length - done);
                    Marshal.Copy(data, done, buffer, count);
                    download.DynamicInvoke(buffer, count, user);
                }
                download.DynamicInvoke(IntPtr.Zero, 0, user);
            }
            finally
            {
                Marshal.FreeHGlobal(buffer);
            }
        });
        feeder.IsBackground = true;
        return Add(new Stream { Source = url, Length = data.Length, feeder = feeder });
    }

    private static IntPtr Add(Stream stream)
    {
        lock (streams)
        {
            IntPtr handle = new IntPtr(Interlocked.Increment(ref nextHandle));
            streams.Add(handle, stream);
            opened.Add(stream);
            return handle;
        }
    }
}
