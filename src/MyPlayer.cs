/// <summary>
/// The player this client plays as.
/// </summary>
internal sealed class MyPlayer
{
	public string Name { get; set; } = "";
}
