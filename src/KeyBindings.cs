/*
 * Holds process-wide keyboard bindings in static fields and persists seven of them to
 * controls.xml. LoadBindings first applies the defaults, writes them to disk if the file is
 * missing, then overwrites each binding whose element appears in the file. StorageHelper routes
 * directory and file checks through AppPaths.NormalizePath and creates missing application
 * folders. IntPair stores two integers behind private properties.
 */
#region Using Derectives

using System.IO;
using System.Xml;
using PMU.Core;
using SdlDotNet.Input;

#endregion

internal sealed class KeyBindings
{
	#region Variables

	/// <summary>
	/// Every binding is static, so all callers share one set; each property below simply reads or
	/// writes its field.
	/// </summary>
	private static Key spareKey01;
	private static Key fKey;
	private static Key downKey;
	private static Key spareKey02;
	private static Key spareKey03;
	private static Key leftKey;
	private static Key homeKey;
	private static Key spareKey04;
	private static Key spareKey05;
	private static Key spareKey06;
	private static Key spareKey07;
	private static Key rightKey;
	private static Key shiftKey;
	private static Key spareKey08;
	private static Key spareKey09;
	private static Key spareKey10;
	private static Key spareKey11;
	private static Key spareKey12;
	private static Key spareKey13;
	private static Key spareKey14;
	private static Key spareKey15;
	private static Key upKey;

	#endregion

	#region Properties

	public static Key SpareKey01
	{
		get
		{
			return spareKey01;
		}

		set
		{
			spareKey01 = value;
		}
	}

	public static Key FKey
	{
		get
		{
			return fKey;
		}

		set
		{
			fKey = value;
		}
	}

	public static Key DownKey
	{
		get
		{
			return downKey;
		}

		set
		{
			downKey = value;
		}
	}

	public static Key SpareKey02
	{
		get
		{
			return spareKey02;
		}

		set
		{
			spareKey02 = value;
		}
	}

	public static Key SpareKey03
	{
		get
		{
			return spareKey03;
		}

		set
		{
			spareKey03 = value;
		}
	}

	public static Key LeftKey
	{
		get
		{
			return leftKey;
		}

		set
		{
			leftKey = value;
		}
	}

	public static Key HomeKey
	{
		get
		{
			return homeKey;
		}

		set
		{
			homeKey = value;
		}
	}

	public static Key SpareKey04
	{
		get
		{
			return spareKey04;
		}

		set
		{
			spareKey04 = value;
		}
	}

	public static Key SpareKey05
	{
		get
		{
			return spareKey05;
		}

		set
		{
			spareKey05 = value;
		}
	}

	public static Key SpareKey06
	{
		get
		{
			return spareKey06;
		}

		set
		{
			spareKey06 = value;
		}
	}

	public static Key SpareKey07
	{
		get
		{
			return spareKey07;
		}

		set
		{
			spareKey07 = value;
		}
	}

	public static Key RightKey
	{
		get
		{
			return rightKey;
		}

		set
		{
			rightKey = value;
		}
	}

	public static Key ShiftKey
	{
		get
		{
			return shiftKey;
		}

		set
		{
			shiftKey = value;
		}
	}

	public static Key SpareKey08
	{
		get
		{
			return spareKey08;
		}

		set
		{
			spareKey08 = value;
		}
	}

	public static Key SpareKey09
	{
		get
		{
			return spareKey09;
		}

		set
		{
			spareKey09 = value;
		}
	}

	public static Key SpareKey10
	{
		get
		{
			return spareKey10;
		}

		set
		{
			spareKey10 = value;
		}
	}

	public static Key SpareKey11
	{
		get
		{
			return spareKey11;
		}

		set
		{
			spareKey11 = value;
		}
	}

	public static Key SpareKey12
	{
		get
		{
			return spareKey12;
		}

		set
		{
			spareKey12 = value;
		}
	}

	public static Key SpareKey13
	{
		get
		{
			return spareKey13;
		}

		set
		{
			spareKey13 = value;
		}
	}

	public static Key SpareKey14
	{
		get
		{
			return spareKey14;
		}

		set
		{
			spareKey14 = value;
		}
	}

	public static Key SpareKey15
	{
		get
		{
			return spareKey15;
		}

		set
		{
			spareKey15 = value;
		}
	}

	public static Key UpKey
	{
		get
		{
			return upKey;
		}

		set
		{
			upKey = value;
		}
	}

	#endregion

	#region Main load

	/// <summary>
	/// Sets only the seven bindings that are persisted; the SpareKey fields are not assigned here.
	/// </summary>
	public static void LoadDefaultBindings()
	{
		UpKey = Key.UpArrow;
		DownKey = Key.DownArrow;
		LeftKey = Key.LeftArrow;
		RightKey = Key.RightArrow;
		HomeKey = Key.Home;
		ShiftKey = Key.LeftShift;
		FKey = Key.F;
	}

	public static void LoadBindings()
	{
		// Defaults are applied before the existence check so that a missing file is written out
		// with these values. Any binding whose element is absent from the file keeps its default.
		LoadDefaultBindings();
		// Existence is tested with the bare file name, while the reader below opens StartPath plus
		// that name.
		if (!StorageHelper.FileExists("controls.xml"))
		{
			SaveBindings();
		}

		using (XmlReader settings = XmlReader.Create(AppPaths.StartPath + "controls.xml"))
		{
			while (settings.Read())
			{
				// The reader matches element names at any depth. The wrapper elements Controls,
				// Motions and Menu fall through the switch, and unknown names are ignored.
				if (settings.IsStartElement())
				{
					switch (settings.Name)
					{
						case "Up":
							// ReadString takes the element's text, which ToInt turns into an
							// integer. That integer is cast to Key, and the number in parentheses
							// is handed to ToInt along with the text.
							UpKey = (Key)settings.ReadString().ToInt(273);
							break;
						case "Down":
							DownKey = (Key)settings.ReadString().ToInt(274);
							break;
						case "Left":
							LeftKey = (Key)settings.ReadString().ToInt(276);
							break;
						case "Right":
							RightKey = (Key)settings.ReadString().ToInt(275);
							break;
						// The XML names differ from the property names: Jump maps to HomeKey,
						// Actions to ShiftKey, and Start to FKey.
						case "Jump":
							HomeKey = (Key)settings.ReadString().ToInt(278);
							break;
						case "Actions":
							ShiftKey = (Key)settings.ReadString().ToInt(304);
							break;
						case "Start":
							FKey = (Key)settings.ReadString().ToInt(102);
							break;
					}
				}
			}
		}
	}

	/// <summary>
	/// Writes each key as its integer enum value. The movement keys go under Motions and FKey under
	/// Menu, both inside a Controls root. The element names must stay in step with the switch in
	/// LoadBindings.
	/// </summary>
	public static void SaveBindings()
	{
		using (XmlWriter wr = XmlWriter.Create(AppPaths.StartPath + "controls.xml", OptionStore.GeneralSettings))
		{
			wr.WriteStartDocument();
			wr.WriteStartElement("Controls");
			wr.WriteStartElement("Motions");
			wr.WriteElementString("Up", ((int)UpKey).ToString());
			wr.WriteElementString("Down", ((int)DownKey).ToString());
			wr.WriteElementString("Left", ((int)LeftKey).ToString());
			wr.WriteElementString("Right", ((int)RightKey).ToString());
			wr.WriteElementString("Jump", ((int)HomeKey).ToString());
			wr.WriteElementString("Actions", ((int)ShiftKey).ToString());
			wr.WriteEndElement();
			wr.WriteStartElement("Menu");
			wr.WriteElementString("Start", ((int)FKey).ToString());
			wr.WriteEndElement();
			wr.WriteEndElement();
			wr.WriteEndDocument();
		}
	}
	#endregion

}

/// <summary>
/// A proxy class for the file system.
/// </summary>
public sealed class StorageHelper
{
	public static void InitializeStorage()
	{
		AppPaths.Initialize();
	}

	/// <summary>
	/// Creates each application folder only when it is missing. The last one is the default theme's
	/// folder inside the themes directory.
	/// </summary>
	public static void EnsureDirectories()
	{
		EnsureDirectory(AppPaths.CachePath);
		EnsureDirectory(AppPaths.DataPath);
		EnsureDirectory(AppPaths.MusicPath);
		EnsureDirectory(AppPaths.GfxPath);
		EnsureDirectory(AppPaths.SoundPath);
		EnsureDirectory(AppPaths.ScreenshotsPath);
		EnsureDirectory(AppPaths.ThemesDirectory() + ThemeManager.DefaultTheme);
	}

	/// <summary>
	/// The path is normalized both for the existence test and for creation, so callers may pass it
	/// unnormalized.
	/// </summary>
	public static void EnsureDirectory(string path)
	{
		if (!DirectoryExists(path))
		{
			Directory.CreateDirectory(AppPaths.NormalizePath(path));
		}
	}

	public static bool DirectoryExists(string path)
	{
		return Directory.Exists(AppPaths.NormalizePath(path));
	}

	public static bool FileExists(string path)
	{
		return File.Exists(AppPaths.NormalizePath(path));
	}

	/// <summary>
	/// Treats the path as relative to DataPath and joins the two before normalizing. For example,
	/// "x.dat" becomes the normalized form of DataPath + "x.dat".
	/// </summary>
	public static string ResolvePath(string path)
	{
		return AppPaths.NormalizePath(AppPaths.DataPath + path);
	}
}

/// <summary>
/// Stores a movement value and an attacks value. Both properties are private, so only code inside
/// this class can reach them.
/// </summary>
internal sealed class IntPair
{
	private int movement;
	private int attacks;

	private int Movement
	{
		get
		{
			return this.movement;
		}

		set
		{
			this.movement = value;
		}
	}

	private int Attacks
	{
		get
		{
			return this.attacks;
		}

		set
		{
			this.attacks = value;
		}
	}
}
