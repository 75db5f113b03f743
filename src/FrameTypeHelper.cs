namespace Client.Logic.Graphics
{
	internal static class FrameTypeHelper
	{
		/// <summary>
		/// A single-direction strip is drawn the same whichever way the sprite faces; the others
		/// hold one strip per direction.
		/// </summary>
		public static bool IsSingleDirection(FrameType type)
		{
			return type == FrameType.Sleep;
		}
	}
}
