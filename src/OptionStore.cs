/*
 * Reads and writes named settings as child elements of one XML file's root, loading the file again
 * on every get and every set, so no value is cached between calls. Getters fall back to a default
 * when the element is absent; setters load, add or update the element, then save the whole
 * document. Boolean and integer values are stored as their ToString text and parsed back on read.
 */
using System.Xml;

/// <summary>
/// The player's settings. Each value is kept in settings.xml beside controls.xml, so it is read
/// back after a restart; a value the file does not hold keeps its default.
/// </summary>
internal static class OptionStore
{
	private const string FileName = "settings.xml";

	/// <summary>
	/// Indents the saved file, and this one shared instance is also the lock that keeps writes from
	/// overlapping.
	/// </summary>
	public static readonly XmlWriterSettings GeneralSettings = new XmlWriterSettings { Indent = true };

	/// <summary>
	/// Stored as bool.ToString text, True or False, which bool.Parse reads back ignoring case.
	/// </summary>
	public static bool GetAllowOthersToEditMaxConnections() { return ReadBool("AllowOthersToEditMaxConnections", false); }
	public static void SetAllowOthersToEditMaxConnections(bool value) { Write("AllowOthersToEditMaxConnections", value.ToString()); }

	public static bool GetAllowOthersToChangeName() { return ReadBool("AllowOthersToChangeName", false); }
	public static void SetAllowOthersToChangeName(bool value) { Write("AllowOthersToChangeName", value.ToString()); }

	public static bool GetAllowOthersToChangePass() { return ReadBool("AllowOthersToChangePass", false); }
	public static void SetAllowOthersToChangePass(bool value) { Write("AllowOthersToChangePass", value.ToString()); }

	/// <summary>
	/// A missing element gives 0; stored text that is not an integer makes int.Parse throw.
	/// </summary>
	public static int GetMaxConnections() { return int.Parse(Read("MaxConnections", "0")); }
	public static void SetMaxConnections(int value) { Write("MaxConnections", value.ToString()); }

	public static bool GetAllowOthersToFlip() { return ReadBool("AllowOthersToFlip", false); }
	public static void SetAllowOthersToFlip(bool value) { Write("AllowOthersToFlip", value.ToString()); }

	public static bool GetAllowOthersToTimeout() { return ReadBool("AllowOthersToTimeout", false); }
	public static void SetAllowOthersToTimeout(bool value) { Write("AllowOthersToTimeout", value.ToString()); }

	public static bool GetAllowOthersChangePreemptiveFlipSpeed() { return ReadBool("AllowOthersChangePreemptiveFlipSpeed", false); }
	public static void SetAllowOthersChangePreemptiveFlipSpeed(bool value) { Write("AllowOthersChangePreemptiveFlipSpeed", value.ToString()); }

	public static bool GetOrderView() { return ReadBool("OrderView", false); }
	public static void SetOrderView(bool value) { Write("OrderView", value.ToString()); }

	public static bool GetOrderTurn() { return ReadBool("OrderTurn", false); }
	public static void SetOrderTurn(bool value) { Write("OrderTurn", value.ToString()); }

	public static bool GetRestricted() { return ReadBool("Restricted", false); }
	public static void SetRestricted(bool value) { Write("Restricted", value.ToString()); }

	public static bool GetSave() { return ReadBool("Save", false); }
	public static void SetSave(bool value) { Write("Save", value.ToString()); }

	public static bool GetMark() { return ReadBool("Mark", false); }
	public static void SetMark(bool value) { Write("Mark", value.ToString()); }

	/// <summary>
	/// Whether music plays.
	/// </summary>
	public static bool IsMusicOn() { return ReadBool("Music", true); }

	/// <summary>
	/// Whether sound effects play.
	/// </summary>
	public static bool IsSoundOn() { return ReadBool("Sound", true); }

	private static bool ReadBool(string name, bool defaultValue)
	{
		// The default goes through the same text form, so a missing value parses back to the
		// default.
		return bool.Parse(Read(name, defaultValue.ToString()));
	}

	private static string Read(string name, string defaultValue)
	{
		// SelectSingleNode takes the name as an XPath relative to the root, so it finds the root's
		// first child element of that name.
		XmlElement element = (XmlElement)Load().DocumentElement.SelectSingleNode(name);
		return element == null ? defaultValue : element.InnerText;
	}

	private static void Write(string name, string value)
	{
		// Without the lock, two writers could each load the old file, and the later save would
		// drop the other's value; reads do not take it.
		lock (GeneralSettings)
		{
			XmlDocument document = Load();
			// A setting written for the first time is appended as a new last child of the root.
			XmlNode element = document.DocumentElement.SelectSingleNode(name) ?? document.DocumentElement.AppendChild(document.CreateElement(name));
			element.InnerText = value;
			using (XmlWriter writer = XmlWriter.Create(AppPaths.StartPath + FileName, GeneralSettings))
			{
				document.Save(writer);
			}
		}
	}

	private static XmlDocument Load()
	{
		XmlDocument document = new XmlDocument();
		// A missing file gives a fresh document whose root is Options, which the first Write then
		// saves.
		if (StorageHelper.FileExists(FileName))
		{
			document.Load(AppPaths.StartPath + FileName);
		}
		else
		{
			document.AppendChild(document.CreateElement("Options"));
		}
		return document;
	}
}
