using Client.Logic.Enums;

/// <summary>
/// One step of a story block's scene, run by SequenceRunner with the block's cursor.
/// </summary>
internal interface SceneStep
{
	StoryAction Action { get; }

	string Parameters { get; }

	bool IsBlocking { get; }

	void LoadParameters(string value);

	void Execute(Cursor storyboard);
}
