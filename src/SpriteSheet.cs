/*
 * Cuts a source image into equal frames in row-major order and keeps them in memory. It can export
 * them as separate PNG files or pack them into one file. The packed file has a 12-byte header and
 * an 8-byte offset/length entry per frame, followed by each frame as encrypted PNG bytes;
 * FrameCache.LoadSheet reads this layout back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Drawing;
using System.Drawing.Imaging;
using PMU.Core;
using SdlDotNet.Core;
using SdlDotNet.Graphics;

using Size = System.Drawing.Size;
using Surface = SdlDotNet.Graphics.Surface;

[DefaultMember("Item")]
public sealed class SpriteSheet {
	Size size;
	List<Surface> frames;
	int id;

	public SpriteSheet(int id, string path, int frameWidth, int frameHeight) {
		this.id = id;
		frames = new List<Surface>();
		Surface sheet = ImageFileHelper.LoadImage(path);
		size = sheet.Size;
		Point origin = new Point(0, 0);
		sheet.GetPixel(origin);

		// Rows and columns continue while their start lies inside the image, so a 100x64 sheet
		// with 32x32 frames yields 4 columns by 2 rows, and the last column reaches past x=100.
		for (int row = 0; (row * frameHeight) < sheet.Height; row++) {
			for (int column = 0; (column * frameWidth) < sheet.Width; column++) {
				Surface frame = new Surface(frameWidth, frameHeight);
				frame.Blit(sheet, origin, new Rectangle(column * frameWidth, row * frameHeight, frameWidth, frameHeight));
				frames.Add(frame);
			}
		}

		sheet.Close();
		sheet = null;
	}

	/// <summary>
	/// Returns the size of the whole source image, not of one frame.
	/// </summary>
	public Size FrameSize() {
		return size;
	}

	public int FrameCount() {
		return frames.Count;
	}

	public int Id() {
		return id;
	}

	public List<Surface> Frames() {
		return frames;
	}

	public Surface GetFrame(int index) {
		// Out-of-range indexes fall back to the first frame.
		if ((index > -1) && (index < frames.Count)) {
			return frames[index];
		}

		return frames[0];
	}

	public void ExportFrames(int folder) {
		if (!Directory.Exists(AppPaths.GfxPath + @"/Textures/Objects/" + folder)) {
			Directory.CreateDirectory(AppPaths.GfxPath + @"/Textures/Objects/" + folder);
		}

		for (int i = 0; i < Frames().Count; i++) {
			Bitmap bitmap = Frames()[i].Bitmap;
			bitmap.Save(AppPaths.NormalizePath(AppPaths.GfxPath + @"/Textures/Objects/" + folder + "/" + i + ".png"), ImageFormat.Png);
			bitmap.Dispose();
		}
	}

	public void Save(string path) {
		int headerSize = 0;
		using (FileStream stream = new FileStream(path, FileMode.Create, FileAccess.Write)) {
			stream.Write(ByteEncoder.IntToByteArray(size.Width), 0, 4);
			headerSize += 4;
			stream.Write(ByteEncoder.IntToByteArray(size.Height), 0, 4);
			headerSize += 4;
			stream.Write(ByteEncoder.IntToByteArray(frames.Count), 0, 4);
			headerSize += 4;
			// Each index entry holds two 4-byte integers, so 3 frames take 24 bytes and the data
			// starts at 12 + 24 = 36.
			int indexSize = 0;
			indexSize += 4;
			indexSize += 4;
			indexSize *= frames.Count;
			int dataStart = 0;
			dataStart += headerSize;
			dataStart += indexSize;
			int offset = dataStart;

			// Lengths are found by encoding each frame in advance, because the index comes before
			// the data. The offsets hold only if the later encoding gives the same byte count; for
			// example, lengths 100 and 120 give offsets 36 and 136.
			for (int i = 0; i < frames.Count; i++) {
				int length = CompressedSize(frames[i]);
				stream.Write(ByteEncoder.IntToByteArray(offset), 0, 4);
				stream.Write(ByteEncoder.IntToByteArray(length), 0, 4);
				offset += length;
			}

			for (int i = 0; i < frames.Count; i++) {
				using (Image image = frames[i].Bitmap) {
					using (MemoryStream buffer = new MemoryStream()) {
						image.Save(buffer, ImageFormat.Png);
						byte[] data = ImageFileHelper.EncryptBytes(buffer.ToArray());
						stream.Write(data, 0, data.Length);
					}
				}
			}
		}
	}

	int CompressedSize(Surface frame) {
		using (Image image = frame.Bitmap) {
			using (MemoryStream buffer = new MemoryStream()) {
				image.Save(buffer, ImageFormat.Png);
				byte[] data = ImageFileHelper.EncryptBytes(buffer.ToArray());
				return data.Length;
			}
		}
	}
}
