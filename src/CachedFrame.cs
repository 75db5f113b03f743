/*
 * Immutable record of one decoded frame: its surface, two position values and an estimated memory
 * size, built by FrameCache.
 */
using PMU.Core;
using SdlDotNet.Graphics;

public sealed class CachedFrame : ICacheable {
	int bytesUsed;
	Surface surface;
	int column;
	int row;

	public CachedFrame(int column, int row, Surface surface, int bytesUsed) {
		this.column = column;
		this.row = row;
		this.surface = surface;
		this.bytesUsed = bytesUsed;
	}

	public Surface Surface() {
		return surface;
	}

	public int Column() {
		return column;
	}

	public int Row() {
		return row;
	}

	/// <summary>
	/// Width times height times bits per pixel, divided by eight.
	/// </summary>
	public int BytesUsed {
		get {
			return bytesUsed;
		}
	}
}
