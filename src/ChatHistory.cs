using System.Collections.Generic;
using System.Drawing;

/// <summary>
/// The chat lines received so far, each with its colour; only the newest ChatLinesToStore stay.
/// </summary>
internal static class ChatHistory
{
	public const int ChatLinesToStore = 10;

	public static readonly List<string> ChatLines = new List<string>();

	public static readonly List<Color> ChatColors = new List<Color>();

	public static void AddChatText(string text, Color color)
	{
		lock (ChatLines)
		{
			ChatLines.Add(text);
			ChatColors.Add(color);
			if (ChatLines.Count > ChatLinesToStore)
			{
				ChatLines.RemoveAt(0);
				ChatColors.RemoveAt(0);
			}
		}
	}
}
