using System;
using Client.Logic.Maps;

/// <summary>
/// Holds a tile and an index; the constructor supplies a fresh tile, so Tile is never null at
/// first.
/// </summary>
public sealed class MapCursor {
	Tile tile;
	int index;

	public MapCursor() {
		Tile = new Tile();
	}

	public Tile Tile {
		get {
			return tile;
		}
		set {
			tile = value;
		}
	}

	public int Index() {
		return index;
	}

	public void SetIndex(int value) {
		index = value;
	}
}
