using SdlDotNet.Graphics;

/// <summary>
/// The face of a party member's sprite.
/// </summary>
internal sealed class MemberFace
{
	private readonly Surface image;

	public MemberFace(Surface image)
	{
		this.image = image;
	}

	public Surface GetImage()
	{
		return image;
	}
}
