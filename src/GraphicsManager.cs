using System.Collections.Generic;
using System.IO;
using SdlDotNet.Graphics;

/// <summary>
/// The game's own pictures under the GFX folder: faces, the item, emote and status icon sheets.
/// A picture with no file is blank. Each file is read once, since the renderers ask on every frame.
/// </summary>
internal static class GraphicsManager
{
	private static readonly Dictionary<string, Surface> pictures = new Dictionary<string, Surface>();

	public static MemberFace GetMemberFace(int sprite)
	{
		return new MemberFace(Load("Faces" + Path.DirectorySeparatorChar + sprite + ".png", 40, 40));
	}

	/// <summary>
	/// Items in rows of six 32-pixel icons.
	/// </summary>
	public static Surface GetItemsTexture()
	{
		return Load("Items.png", 192, 192);
	}

	/// <summary>
	/// A row of 32-pixel frames for each emote.
	/// </summary>
	public static Surface GetEmotesTexture()
	{
		return Load("Emotes.png", 256, 256);
	}

	/// <summary>
	/// One row of 16-pixel status icons.
	/// </summary>
	public static Surface GetStatusTexture()
	{
		return Load("StatusIcons.png", 256, 16);
	}

	private static Surface Load(string name, int width, int height)
	{
		string path = AppPaths.GfxPath + name;
		lock (pictures)
		{
			Surface picture;
			if (!pictures.TryGetValue(path, out picture))
			{
				picture = ImageFileHelper.LoadImage(path) ?? new Surface(width, height);
				pictures.Add(path, picture);
			}
			return picture;
		}
	}
}
