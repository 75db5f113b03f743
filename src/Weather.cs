namespace Client.Logic.Enums
{
	public enum Weather
	{
		/// <summary>
		/// None is first, so a new weather field defaults to no weather.
		/// </summary>
		None,
		Raining,
		Snowing,
		Thunder,
		Fog,
		Sandstorm
	}
}
