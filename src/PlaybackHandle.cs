using System;
using System.IO;

/// <summary>
/// One streamed download: the cache file it ends in, the temporary file it is written to, the
/// callback native code feeds, and the native stream.
/// </summary>
public sealed class PlaybackHandle
{
	private string path;
	private FileStream file;
	private NativeAudioPlayer.WriteCallback callback;
	private IntPtr stream;

	public string GetPath()
	{
		return path;
	}

	public void SetPath(string value)
	{
		path = value;
	}

	public FileStream GetFile()
	{
		return file;
	}

	public void SetFile(FileStream value)
	{
		file = value;
	}

	public NativeAudioPlayer.WriteCallback GetCallback()
	{
		return callback;
	}

	public void SetCallback(NativeAudioPlayer.WriteCallback value)
	{
		callback = value;
	}

	public IntPtr GetStream()
	{
		return stream;
	}

	public void SetStream(IntPtr value)
	{
		stream = value;
	}
}
