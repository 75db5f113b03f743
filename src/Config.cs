/// <summary>
/// Fixed table sizes.
/// </summary>
internal static class Config
{
	/// <summary>
	/// The highest story block index that DrawableLoader reads.
	/// </summary>
	public const int MaxDrawables = 100;

	/// <summary>
	/// The number of slots that SlotLoader reads.
	/// </summary>
	public const int MaxSlots = 100;

	public const int MaxMapEvents = 1000;

	public const int MaxNpcs = 1000;
}
