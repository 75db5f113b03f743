namespace Client.Logic.Enums
{
	/// <summary>
	/// What the first row of a choice menu does with its item.
	/// </summary>
	internal enum MenuKind
	{
		Play,
		Edit
	}
}
