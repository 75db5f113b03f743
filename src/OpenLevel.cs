namespace Client.Logic.Enums
{
	/// <summary>
	/// How far a menu is opened; a closed menu takes no alignment.
	/// </summary>
	internal static class OpenLevel
	{
		public const MenuAlignment CLOSE = MenuAlignment.None;
	}
}
