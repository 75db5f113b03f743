namespace Client.Logic.Graphics
{
	/// <summary>
	/// The layer of the map scene a sprite's overlay is drawn on.
	/// </summary>
	public enum RenderLayer
	{
		Ground,
		Sprites,
		Overlay
	}
}
