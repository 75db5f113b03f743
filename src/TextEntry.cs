/// <summary>
/// Holds one string, which XmlEntryReader.ReadEntry fills from element text.
/// </summary>
internal sealed class TextEntry
{
	private string text;

	public TextEntry()
	{
	}

	public string Text
	{
		get {
			return this.text;
		}
		set {
			this.text = value;  
        }
	}
}
