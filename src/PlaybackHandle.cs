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
	private Notifier.WriteCallback callback;
	private IntPtr stream;

	public string ags()
	{
		return path;
	}

	public void ags(string value)
	{
		path = value;
	}

	public FileStream gpu()
	{
		return file;
	}

	public void ags(FileStream value)
	{
		file = value;
	}

	public Notifier.WriteCallback gpv()
	{
		return callback;
	}

	public void ags(Notifier.WriteCallback value)
	{
		callback = value;
	}

	public IntPtr gpw()
	{
		return stream;
	}

	public void ags(IntPtr value)
	{
		stream = value;
	}
}
