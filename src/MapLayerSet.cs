/*
 * Stores one Map per MapsList layer value, Layer0 to Layer17, in separate fields that start as
 * null. The indexer writes and reads any of them by layer value, and a few named getters return
 * single layers directly. Reading a layer that was never set gives null, and writing with a value
 * the switch does not list is ignored.
 */
using Client.Logic.Maps;
using Client.Logic.Enums;

/// <summary>
/// Holds a map for each layer type
/// </summary>
class MapLayerSet
{
	//**Variables**\\
	Map layer0Map;
	/// <summary>
	/// The fields are declared out of numeric order, with layer 1 after layer 4; both switches
	/// below match by name, so the order has no effect.
	/// </summary>
	Map layer2Map;
	Map layer3Map;
	Map layer4Map;
	Map layer1Map;
	Map layer5Map;
	Map layer6Map;
	Map layer7Map;
	Map layer8Map;
	Map layer9Map;
	Map layer10Map;
	Map layer11Map;
	Map layer12Map;
	Map layer13Map;
	Map layer14Map;
	Map layer15Map;
	Map layer16Map;
	Map layer17Map;

	#region Constructor(s)
	//**Constructor**\\
	internal MapLayerSet() { }
	#endregion

	#region Get Methods

	/// <summary>
	/// Each named getter returns the field as stored, null if it was never set; layers 5 to 8 and
	/// 14 to 17 are read only through the indexer.
	/// </summary>
	public Map GetLayer0Map()
	{ return layer0Map; }

	public Map GetLayer2Map()
	{ return layer2Map; }

	public Map GetLayer3Map()
	{ return layer3Map; }

	public Map GetLayer4Map()
	{ return layer4Map; }

	public Map GetLayer1Map()
	{ return layer1Map; }

	public Map GetLayer9Map()
	{ return layer9Map; }

	public Map GetLayer10Map()
	{ return layer10Map; }

	public Map GetLayer11Map()
	{ return layer11Map; }

	public Map GetLayer12Map()
	{ return layer12Map; }

	public Map GetLayer13Map()
	{ return layer13Map; }

	#endregion

	#region Set Methods

	/// <summary>
	/// Gets and sets a map at the Map Type
	/// </summary>
	public Map this[MapsList type]
	{
		// Reads go through LookupMap, so an unlisted layer value returns null instead of throwing.
		get { return LookupMap(type); }
		set
		{
			// There is no default case, so a value not listed leaves every field unchanged.
			switch (type)
			{
				case MapsList.Layer0:
					layer0Map = value;
					break;
				case MapsList.Layer2:
					layer2Map = value;
					break;
				case MapsList.Layer3:
					layer3Map = value;
					break;
				case MapsList.Layer4:
					layer4Map = value;
					break;
				case MapsList.Layer1:
					layer1Map = value;
					break;
				case MapsList.Layer5:
					layer5Map = value;
					break;
				case MapsList.Layer6:
					layer6Map = value;
					break;
				case MapsList.Layer7:
					layer7Map = value;
					break;
				case MapsList.Layer8:
					layer8Map = value;
					break;
				case MapsList.Layer9:
					layer9Map = value;
					break;
				case MapsList.Layer10:
					layer10Map = value;
					break;
				case MapsList.Layer11:
					layer11Map = value;
					break;
				case MapsList.Layer12:
					layer12Map = value;
					break;
				case MapsList.Layer13:
					layer13Map = value;
					break;
				case MapsList.Layer14:
					layer14Map = value;
					break;
				case MapsList.Layer15:
					layer15Map = value;
					break;
				case MapsList.Layer16:
					layer16Map = value;
					break;
				case MapsList.Layer17:
					layer17Map = value;
					break;
			}
		}
	}

	/// <summary>
	/// Uses the same layer-to-field mapping as the setter; both switches must change together when
	/// a layer is added.
	/// </summary>
	Map LookupMap(MapsList type)
	{
		switch (type)
		{
			case MapsList.Layer0:
				return layer0Map;
			case MapsList.Layer2:
				return layer2Map;
			case MapsList.Layer3:
				return layer3Map;
			case MapsList.Layer4:
				return layer4Map;
			case MapsList.Layer1:
				return layer1Map;
			case MapsList.Layer5:
				return layer5Map;
			case MapsList.Layer6:
				return layer6Map;
			case MapsList.Layer7:
				return layer7Map;
			case MapsList.Layer8:
				return layer8Map;
			case MapsList.Layer9:
				return layer9Map;
			case MapsList.Layer10:
				return layer10Map;
			case MapsList.Layer11:
				return layer11Map;
			case MapsList.Layer12:
				return layer12Map;
			case MapsList.Layer13:
				return layer13Map;
			case MapsList.Layer14:
				return layer14Map;
			case MapsList.Layer15:
				return layer15Map;
			case MapsList.Layer16:
				return layer16Map;
			case MapsList.Layer17:
				return layer17Map;
			default:
				// Any value outside Layer0 to Layer17 lands here.
				return null;
		}
	}
	#endregion
}
