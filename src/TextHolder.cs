/// <summary>
/// Holds one string that callers read and replace; it is null until first set.
/// </summary>
class TextHolder
{
	//**Variables**\\
	private string chatText;

	//**Constructor**\\
	public TextHolder()
	{
	}

	public string GetText()
	{
		return chatText;
	}

	public void SetText(string text)
	{
		chatText = text;
	}
}
