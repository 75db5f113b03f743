/*
 * Serves decoded frame surfaces from a packed sheet file through a size-limited LRU cache.
 * LoadSheet must run first: it reads the header and the per-frame offset/length index, which are
 * the same fields in the same order that SpriteSheet.Save writes, and then decodes frame 0. On a
 * cache miss, GetFrame reopens the file, reads and decrypts the frame, and caches it. Every frame
 * uses the transparent color taken from frame 0.
 */
using System;
using System.Reflection;
using System.IO;
using System.Drawing;
using PMU.Core;
using SdlDotNet.Graphics;

[DefaultMember("Item")]
internal sealed class FrameCache : LRUCache<int, CachedFrame> {
	int frameCount;
	int frameWidth;
	Size sheetSize;
	string sheetPath;
	object syncRoot = new object();
	int[] frameOffsets;
	int[] frameLengths;
	Color transparentColor = Color.Empty;

	public FrameCache(int frameWidth, int capacity)
		: base(capacity) {
		this.frameWidth = frameWidth;
		sheetSize = new Size();
	}

	public Size SheetSize() {
		return sheetSize;
	}

	public int FrameWidth() {
		return frameWidth;
	}

	public int FrameCount() {
		return frameCount;
	}

	public void LoadSheet(string path) {
		sheetPath = path;
		using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read)) {
			byte[] buffer = new byte[4];
			stream.Read(buffer, 0, 4);
			// Each header value is a 4-byte integer: width, height and frame count, followed by
			// one offset/length pair per frame.
			sheetSize.Width = PMU.Core.ByteEncoder.ByteArrayToInt(buffer, 0);
			stream.Read(buffer, 0, 4);
			sheetSize.Height = PMU.Core.ByteEncoder.ByteArrayToInt(buffer, 0);
			stream.Read(buffer, 0, 4);
			frameCount = PMU.Core.ByteEncoder.ByteArrayToInt(buffer, 0);
			frameOffsets = new int[frameCount];
			frameLengths = new int[frameCount];

			for (int i = 0; i < frameCount; i++) {
				stream.Read(buffer, 0, 4);
				frameOffsets[i] = PMU.Core.ByteEncoder.ByteArrayToInt(buffer, 0);
				stream.Read(buffer, 0, 4);
				frameLengths[i] = PMU.Core.ByteEncoder.ByteArrayToInt(buffer, 0);
			}
		}

		PreloadFrame(0);
	}

	void PreloadFrame(int index) {
		byte[] data = new byte[frameLengths[index]];
		using (FileStream stream = new FileStream(sheetPath, FileMode.Open, FileAccess.Read, FileShare.Read)) {
			// Offsets count from the start of the file, so Seek uses SeekOrigin.Begin.
			stream.Seek(frameOffsets[index], SeekOrigin.Begin);
			stream.Read(data, 0, data.Length);
		}
		Surface surface = new Surface(ImageFileHelper.DecryptBytes(data)).Convert();
		transparentColor = surface.GetPixel(Point.Empty);
		surface.TransparentColor = transparentColor;
		surface.Transparent = true;
		// Raw pixel estimate: a 32x32 surface at 32 bits per pixel gives 32*32*32/8 = 4096 bytes.
		int bytesUsed = ((surface.Width * surface.Height) * surface.BitsPerPixel) / 8;
		// The frame width is stored as the column and the frame index as the row.
		CachedFrame frame = new CachedFrame(frameWidth, index, surface, bytesUsed);
		Add(index, frame);
	}

	public CachedFrame GetFrame(int index) {
		// An out-of-range index returns frame 0 instead of throwing.
		if ((index > -1) && (index < frameCount)) {
			CachedFrame cached = Get(index);

			if (cached != null) {
				return cached;
			}

			byte[] data = new byte[frameLengths[index]];
			using (FileStream stream = new FileStream(sheetPath, FileMode.Open, FileAccess.Read, FileShare.Read)) {
				stream.Seek(frameOffsets[index], SeekOrigin.Begin);
				stream.Read(data, 0, data.Length);
			}
			Surface surface = new Surface(ImageFileHelper.DecryptBytes(data)).Convert();
			surface.TransparentColor = transparentColor;
			surface.Transparent = true;
			int bytesUsed = ((surface.Width * surface.Height) * surface.BitsPerPixel) / 8;
			CachedFrame frame = new CachedFrame(frameWidth, index, surface, bytesUsed);
			Add(index, frame);
			return frame;
		}

		return GetFrame(0);
	}

	public Surface GetSurface(int index) {
		return GetFrame(index).Surface();
	}
}
