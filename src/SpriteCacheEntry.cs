/*
 * A cache entry for one sprite sheet: the loaded texture, its byte count for the cache, and a
 * frame layout describing how frames are packed. A header is read with ReadFrameLayout, the image
 * with LoadSurface, and then UpdateFrameLayoutFromSurface can pass the texture size to the layout.
 * GetFrameBounds turns a frame type, direction and index into a source rectangle from that layout.
 */
using System;
using Client.Logic.Graphics;
using PMU.Core;
using SdlDotNet.Graphics;

internal sealed class SpriteCacheEntry : ICacheable
{
	private FrameLayout frameLayout;
	private int cacheId;
	private Surface texture;
	private int bytesUsed;
	private string cacheKey; 
	public SpriteCacheEntry(int index, string text)
	{
		cacheId = index;
		cacheKey = text;
		frameLayout = new FrameLayout();
	}
	public int BytesUsed
	{
		get
		{
			return bytesUsed;
		}
	}
	public FrameLayout GetFrameLayout()
	{
		return frameLayout;
	}
	public int GetCacheId()
	{
		return cacheId;
	}
	public string GetCacheKey()
	{
		return cacheKey;
	}
	public Surface GetSurface()
	{
		return texture;
	}
	internal void LoadSurface(byte[] bytes)
	{
		// The top-left pixel is used as the transparent colour. The recorded size is the input
		// byte length, not the decoded surface size.
		Surface surface = new Surface(bytes);
		var pixel = surface.GetPixel(new System.Drawing.Point(0, 0));
		surface.TransparentColor = pixel;
		surface.Transparent = true;
		bytesUsed = bytes.Length;
		texture = surface;
	}
	public System.Drawing.Rectangle GetFrameBounds(FrameType type, Client.Logic.Enums.Direction dir, int index)
	{
		System.Drawing.Rectangle result = default(System.Drawing.Rectangle);
		result.Width = frameLayout.GetFrameWidth();
		result.Height = frameLayout.GetFrameHeight();
		// Frame types are laid out left to right in enum order. Multi-direction types take four
		// strips, one per direction, each frameCount frames wide. Y always stays 0.
		FrameType[] types = (FrameType[])Enum.GetValues(typeof(FrameType));
		for (int i = 0; i < types.Length; i++)
		{
			FrameType frameType = types[i];
			if (type > frameType)
			{
				int stripWidth = frameLayout.GetFrameCount(frameType) * frameLayout.GetFrameWidth();
				if (!FrameTypeHelper.IsSingleDirection(frameType))
				{
					stripWidth *= 4;
				}
				result.X += stripWidth;
			}
			else
			{
				if (!FrameTypeHelper.IsSingleDirection(frameType))
				{
					int frameCount = frameLayout.GetFrameCount(frameType);
					// For example, with 32 px frames, a 3-frame multi-direction type at direction
					// 2, index 1 gives 3×32×2 + 1×32 = 224. If a preceding type had 2 frames and
					// four directions, 256 more is added first.
					result.X += (frameCount * frameLayout.GetFrameWidth() * (int)dir) + (index * frameLayout.GetFrameWidth());
					break;
				}
				result.X += index * frameLayout.GetFrameWidth();
				break;
			}
		}
		return result;
	}
	public int ReadFrameLayout(byte[] bytes)
	{
		frameLayout = new FrameLayout();
		int index = 0;
		// Reads one 4-byte count per FrameType, in enum order, from offset 0. It returns the bytes
		// consumed, 4 × the number of types, so the caller knows where the following data starts.
		// Any previous layout is replaced.
		foreach (FrameType type in (FrameType[])Enum.GetValues(typeof(FrameType)))
		{
			int count = ByteEncoder.ByteArrayToInt(bytes, index);
			index += 4;
			frameLayout.SetFrameCount(type, count);
		}
		return index;
	}
	public void UpdateFrameLayoutFromSurface()
	{
		// Needs LoadSurface to have run first, or texture is null.
		frameLayout.SetSurfaceSize(texture.Width, texture.Height);
	}
}
