using Client.Logic.Enums;

namespace Client.Logic.Maps
{
	/// <summary>
	/// A map as the renderers see it: its weather.
	/// </summary>
	public sealed class Map
	{
		private Weather weather;

		public Weather GetWeather()
		{
			return weather;
		}

		public void SetWeather(Weather value)
		{
			weather = value;
		}
	}
}
