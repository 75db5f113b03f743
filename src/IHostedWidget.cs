/// <summary>
/// A panel that ScreenPanel hosts: its widget, and whether it was added as active, which blocks
/// the navigator from opening another menu.
/// </summary>
internal interface IHostedWidget
{
	ContainerBase GetWidget();

	bool IsActive();

	void IsActive(bool value);
}
