/*
 * Six status ailment names, with Ok first and so numbered zero.
 */
namespace Client.Logic.Enums
{
	public enum StatusAilment
	{
		Ok,
		Burn,
		Freeze,
		Paralyze,
		Poison,
		Sleep
	}
}
