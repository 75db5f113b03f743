using System.Windows.Forms;

/// <summary>
/// The control that the program's WinForms work is marshalled to. It is made on the thread that
/// first asks for it, which must be the thread that runs the message loop.
/// </summary>
internal static class UiHost
{
	private static Control handle;

	public static Control GetHandle()
	{
		if (handle == null)
		{
			handle = new Control();
			handle.CreateControl();
		}
		return handle;
	}
}
