using Client.Logic.Enums;

/// <summary>
/// The player this client plays as.
/// </summary>
internal sealed class MyPlayer
{
	private int x;
	private int y;
	private MovementSpeed speed;

	public string Name { get; set; } = "";

	public int GetX()
	{
		return x;
	}

	public void SetX(int value)
	{
		x = value;
	}

	public int GetY()
	{
		return y;
	}

	public void SetY(int value)
	{
		y = value;
	}

	public MovementSpeed GetSpeed()
	{
		return speed;
	}

	public void SetSpeed(MovementSpeed value)
	{
		speed = value;
	}
}
