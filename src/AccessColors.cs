using System.Drawing;
using Client.Logic.Enums;

/// <summary>
/// The colour of a player's name by what the player may do.
/// </summary>
internal static class AccessColors
{
	public static Color GetColor(AccessLevel access)
	{
		switch (access)
		{
			case AccessLevel.Mentor:
				return Color.Cyan;
			case AccessLevel.Moderator:
				return Color.Orange;
			case AccessLevel.Admin:
				return Color.Magenta;
			default:
				return Color.WhiteSmoke;
		}
	}
}
