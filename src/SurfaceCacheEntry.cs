/*
 * Pairs a surface with a byte count for the cache. BytesUsed reports the number passed in, not a
 * size measured from the surface.
 */
using SdlDotNet.Graphics;
using PMU.Core;

internal sealed class SurfaceCacheEntry : ICacheable
{
	private Surface surface;
	private int bytesUsed; 
	public SurfaceCacheEntry(Surface itemTexture, int itemBytes)
	{
		surface = itemTexture;
		bytesUsed = itemBytes;
	}
	public int BytesUsed
	{
		get
		{
			return bytesUsed;
		}
	}
	public Surface GetSurface()
	{
		return surface;
	}
}
