/*
 * Maps file extensions to image formats and loads or saves SdlDotNet surfaces. One extension is
 * special: its files are stored as PNG data passed through CryptoEngine. All encrypting and
 * decrypting go through one static key read from the string table. Loading returns null when the
 * file is missing. The optional convert step swaps the loaded surface for a converted, transparent
 * copy and closes the original.
 */
using System;
using System.Collections.Generic;
using System.Text;
using SdlDotNet.Graphics;
using System.IO;
using System.Drawing.Imaging;
using System.Drawing;
using PMU.Core;

internal sealed partial class ImageFileHelper
{
	#region Constructors (1) 
	public ImageFileHelper()
	{
	}
	#endregion Constructors 
	#region Fields (2) 
	private static string encryptionKey = StringTable.GetString(1220750080);
	/// <summary>
	/// Built lazily on the first GetImageFormat call. It maps each extension to the case numbers
	/// used in that method's switch.
	/// </summary>
	private static Dictionary<string, int> extensionIndices;
	#endregion Fields 
	#region Methods (10) 
	public static ImageFormatKind GetImageFormat(string filename)
	{
		string text;
		// Path.GetExtension returns null only for a null path. A name with no extension yields an
		// empty string, which is not in the map and falls through to Unsupported.
		if ((text = Path.GetExtension(filename)) != null)
		{
			if (extensionIndices == null)
			{
				Dictionary<string, int> dictionary = new Dictionary<string, int>(7);
				dictionary.Add(StringTable.GetString(1220750149), 0);
				dictionary.Add(StringTable.GetString(1220750168), 1);
				dictionary.Add(StringTable.GetString(1220750163), 2);
				dictionary.Add(StringTable.GetString(1220750182), 3);
				dictionary.Add(StringTable.GetString(1220750202), 4);
				dictionary.Add(StringTable.GetString(1220749453), 5);
				dictionary.Add(StringTable.GetString(1220748760), 6);
				extensionIndices = dictionary;
			}
			int formatIndex;
			// Lookup uses the dictionary's default ordinal comparer, so it is case-sensitive.
			if (extensionIndices.TryGetValue(text, out formatIndex))
			{
				switch (formatIndex)
				{
					case 0:
						{
							return ImageFormatKind.Png;
						}
					case 1:
						{
							return ImageFormatKind.Gif;
						}
					// Two different extensions both resolve to Jpg.
					case 2:
					case 3:
						{
							return ImageFormatKind.Jpg;
						}
					case 4:
						{
							return ImageFormatKind.Bmp;
						}
					case 5:
						{
							return ImageFormatKind.Ico;
						}
					case 6:
						{
							return ImageFormatKind.Mng;
						}
				}
			}
		}
		return ImageFormatKind.Unsupported;
	}
	public static Surface LoadImage(string filename)
	{
		return LoadImageConverted(filename, false);
	}
	public static Surface LoadImageConverted(string filename, bool convert)
	{
		// The path is resolved before the extension test and the existence checks, so both apply
		// to the resolved path.
		filename = StorageHelper.ResolvePath(filename);
		Surface result;
		string text;
		// This string is the same one mapped to case 6 (Mng) in GetImageFormat. Such files are
		// decrypted into memory instead of being opened directly.
		if ((text = Path.GetExtension(filename)) != null && text == StringTable.GetString(1220748760))
		{
			if (StorageHelper.FileExists(filename))
			{
				Surface surface = new Surface(ReadDecryptedFile(filename));
				if (convert)
				{
					// Convert returns a new surface. The source is closed once the copy exists, so
					// only the returned surface stays open and belongs to the caller.
					Surface surface2 = surface.Convert();
					surface2.Transparent = true;
					surface.Close();
					result = surface2;
					return result;
				}
				result = surface;
				return result;
			}
			result = null;
			return result;
		}
		if (StorageHelper.FileExists(filename))
		{
			Surface surface3 = new Surface(filename);
			if (convert)
			{
				Surface surface4 = surface3.Convert();
				surface4.Transparent = true;
				surface3.Close();
				result = surface4;
				return result;
			}
			result = surface3;
			return result;
		}
		result = null;
		return result;
	}
	public static void SaveImage(Surface surface, string filename)
	{
		// The bitmap is disposed at the end whatever the format. For Unsupported, nothing is
		// written and no error is raised.
		Image image = surface.Bitmap;
		switch (GetImageFormat(filename))
		{
			case ImageFormatKind.Png:
				image.Save(filename, ImageFormat.Png);
				break;
			case ImageFormatKind.Gif:
				image.Save(filename, ImageFormat.Gif);
				break;
			case ImageFormatKind.Jpg:
				image.Save(filename, ImageFormat.Jpeg);
				break;
			case ImageFormatKind.Bmp:
				image.Save(filename, ImageFormat.Bmp);
				break;
			case ImageFormatKind.Ico:
				image.Save(filename, ImageFormat.Icon);
				break;
			case ImageFormatKind.Mng:
				{
					// The encrypted format is PNG data encrypted as a whole: the PNG is encoded
					// into memory, the bytes are encrypted, then written in one call.
					MemoryStream memoryStream = new MemoryStream();
					try
					{
						image.Save(memoryStream, ImageFormat.Png);
						byte[] bytes = EncryptBytes(memoryStream.ToArray());
						File.WriteAllBytes(filename, bytes);
					}
					finally
					{
						if (memoryStream != null)
						{
							((IDisposable)memoryStream).Dispose();
						}
					}
					break;
				}
		}
		image.Dispose();
	}
	internal static Surface DecodeImage(byte[] fileBytes)
	{
		return DecodeImageConverted(fileBytes, false);
	}
	internal static Surface DecodeImageConverted(byte[] fileBytes, bool convert)
	{
		// The bytes are decrypted before decoding, so this expects data in the encrypted form that
		// SaveImage writes.
		Surface surface = new Surface(DecryptBytes(fileBytes));
		if (convert)
		{
			Surface surface2 = surface.Convert();
			surface2.Transparent = true;
			surface.Close();
			return surface2;
		}
		return surface;
	}
	internal static byte[] DecryptBytes(byte[] data)
	{
		// A new engine is built per call from the shared static key.
		CryptoEngine engine = new CryptoEngine(encryptionKey);
		return engine.Decrypt(data);
	}
	internal static byte[] ReadDecryptedFile(string filename)
	{
		return DecryptBytes(File.ReadAllBytes(filename));
	}
	/// <summary>
	/// Reads the file's plain bytes and returns them encrypted.
	/// </summary>
	internal static byte[] ReadEncryptedFile(string filename)
	{
		return EncryptBytes(File.ReadAllBytes(filename));
	}
	internal static byte[] EncryptBytes(byte[] data)
	{
		CryptoEngine engine = new CryptoEngine(encryptionKey);
		return engine.Encrypt(data);
	}
	#endregion Methods 
}
