using System;
using System.IO;

/// <summary>
/// The program's folders. They lie under the folder the program is started in, and each but
/// DataPath, which is empty, ends in a separator so that file names can be appended directly.
/// </summary>
internal static class AppPaths
{
	static AppPaths()
	{
		Initialize();
	}

	public static string StartPath { get; private set; }

	public static string CachePath { get; private set; }

	public static string DataPath { get; private set; }

	public static string MusicPath { get; private set; }

	public static string GfxPath { get; private set; }

	public static string SoundPath { get; private set; }

	public static string ScreenshotsPath { get; private set; }

	public static void Initialize()
	{
		StartPath = WithSeparator(Environment.CurrentDirectory);
		CachePath = StartPath + "Cache" + Path.DirectorySeparatorChar;
		// Data lies in the start folder itself: StorageHelper.ResolvePath puts DataPath before a
		// name, and a name may already be a full path, such as a theme's preview image.
		DataPath = "";
		MusicPath = StartPath + "Music" + Path.DirectorySeparatorChar;
		GfxPath = StartPath + "GFX" + Path.DirectorySeparatorChar;
		SoundPath = StartPath + "SFX" + Path.DirectorySeparatorChar;
		ScreenshotsPath = StartPath + "Screenshots" + Path.DirectorySeparatorChar;
	}

	/// <summary>
	/// Turns either separator into this system's and puts a relative path under StartPath.
	/// </summary>
	public static string NormalizePath(string path)
	{
		path = path.Replace('\\', Path.DirectorySeparatorChar).Replace('/', Path.DirectorySeparatorChar);
		return Path.IsPathRooted(path) ? path : StartPath + path;
	}

	/// <summary>
	/// Each theme is a subfolder of this folder.
	/// </summary>
	public static string ThemesDirectory()
	{
		return StartPath + "Themes" + Path.DirectorySeparatorChar;
	}

	public static string GetBinFolder()
	{
		return WithSeparator(AppDomain.CurrentDomain.BaseDirectory);
	}

	private static string WithSeparator(string path)
	{
		return path.EndsWith(Path.DirectorySeparatorChar.ToString()) ? path : path + Path.DirectorySeparatorChar;
	}
}
