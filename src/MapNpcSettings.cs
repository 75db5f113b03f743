using Client.Logic.Enums;

namespace Client.Logic.Maps
{
	/// <summary>
	/// An NPC placed by the editor: the NPC's number, five numbers and the status it starts with.
	/// </summary>
	internal sealed class MapNpcSettings
	{
		public int NpcNum, Data1, Data2, Data3, Data4, Data5;

		public StatusAilment Status;
	}
}
