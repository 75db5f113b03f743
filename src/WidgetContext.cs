/// <summary>
/// What a ScreenPanel is created in; it carries nothing yet.
/// </summary>
internal sealed class WidgetContext
{
}
