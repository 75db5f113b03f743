/// <summary>
/// Parsing of the parameter strings that scene steps are loaded from.
/// </summary>
internal static class StoryHelper
{
	/// <summary>
	/// The comma-separated fields of a parameter string, each trimmed.
	/// </summary>
	public static string[] SplitParameters(string parameters)
	{
		string[] fields = parameters.Split(',');
		for (int i = 0; i < fields.Length; i++)
		{
			fields[i] = fields[i].Trim();
		}
		return fields;
	}
}
