using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using SdlDotNet.Graphics;
using SdlDotNet.Widgets;

/// <summary>
/// Images of the current theme, a subfolder of AppPaths.ThemesDirectory(). An image the theme
/// does not have is a blank placeholder, so a screen opens without the real art.
/// </summary>
internal static class ThemeManager
{
	public const string DefaultTheme = "Default";

	private static readonly ThemeSelection currentTheme = new ThemeSelection();

	private static readonly Dictionary<string, Surface> images = new Dictionary<string, Surface>();

	private static string selectedTheme;

	private static Surface placeholder;

	static ThemeManager()
	{
		currentTheme.SetName(DefaultTheme);
	}

	public static ThemeSelection GetCurrentTheme()
	{
		return currentTheme;
	}

	/// <summary>
	/// Picks the theme that ApplyTheme then puts in use.
	/// </summary>
	public static void SelectTheme(string name)
	{
		selectedTheme = name;
	}

	/// <summary>
	/// Puts the selected theme in use; images are read again from its folder.
	/// </summary>
	public static void ApplyTheme()
	{
		if (selectedTheme == null)
		{
			return;
		}
		lock (images)
		{
			currentTheme.SetName(selectedTheme);
			images.Clear();
		}
	}

	/// <summary>
	/// An image of the current theme by its file name, with or without ".png". The placeholder
	/// is as large as the profile window's layout, which takes its size from its background; one
	/// serves every missing image.
	/// </summary>
	public static Surface GetImage(string name)
	{
		return FindImage(name) ?? (placeholder = placeholder ?? new Surface(392, 380));
	}

	public static Surface GetThemeImage(string folder, string name)
	{
		return GetImage(folder + "/" + name);
	}

	/// <summary>
	/// Gives a widget the theme's image for its kind, where the theme has one.
	/// </summary>
	public static void SetThemeImage(Widget widget)
	{
		Surface image = FindImage(widget.GetType().Name);
		if (image != null)
		{
			widget.BackgroundImage = image;
			widget.BackgroundImageSizeMode = ImageSizeMode.StretchImage;
		}
	}

	/// <summary>
	/// Imports a theme file, a zip archive, into a folder named after it. False when the file is
	/// no archive that can be read.
	/// </summary>
	public static bool ImportTheme(string file)
	{
		try
		{
			string folder = AppPaths.ThemesDirectory() + Path.GetFileNameWithoutExtension(file);
			using (ZipArchive archive = ZipFile.OpenRead(file))
			{
				Directory.CreateDirectory(folder);
				foreach (ZipArchiveEntry entry in archive.Entries)
				{
					string target = Path.GetFullPath(Path.Combine(folder, entry.FullName));
					if (entry.Name.Length == 0)
					{
						Directory.CreateDirectory(target);
						continue;
					}
					Directory.CreateDirectory(Path.GetDirectoryName(target));
					entry.ExtractToFile(target, true);
				}
			}
			return true;
		}
		catch (InvalidDataException)
		{
			return false;
		}
		catch (IOException)
		{
			return false;
		}
		catch (System.UnauthorizedAccessException)
		{
			return false;
		}
	}

	private static Surface FindImage(string name)
	{
		lock (images)
		{
			Surface image;
			if (!images.TryGetValue(name, out image))
			{
				string path = AppPaths.ThemesDirectory() + currentTheme.GetName() + "/" + name;
				image = ImageFileHelper.LoadImage(File.Exists(path) ? path : path + ".png");
				images.Add(name, image);
			}
			return image;
		}
	}
}
