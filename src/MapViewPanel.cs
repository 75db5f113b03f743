/*
 * Shows a scrollable window onto a tile sheet surface and lets the user pick one tile by clicking.
 * SetTiles stores the sheet and fits the two scroll bars to it, and their values are the first
 * visible column and row. A scroll change, a click or a new offset requests a redraw, and painting
 * draws the bars, copies the visible tiles into the buffer, then outlines the selected tile in
 * red. The selection is kept in tile units, read and written through the view-offset methods, and
 * ToTileIndex turns a column and row into a row-major index.
 */
using System;
using System.Drawing;

using SdlDotNet.Graphics;
using SdlDotNet.Graphics.Primitives;
using SdlDotNet.Widgets;

class MapViewPanel : ContainerWidget
{
	//**Variables**\\
	Surface tiles;
	HScrollBar hScroll;
	/// <summary>
	/// The selected tile as column and row, not pixels; GetViewOffset and SetViewOffset expose this
	/// same point.
	/// </summary>
	Point selectedTile;
	VScrollBar vScroll;

	//**Constructor**\\
	public MapViewPanel(string name)
		: base(name)
	{
		this.BackColor = Color.Black;

		//Vertical scroll bar
		this.vScroll = new VScrollBar(StringTable.GetString(1220768732));
		this.vScroll.Visible = false;
		this.vScroll.BackColor = Color.Transparent;
		this.vScroll.ValueChanged += new EventHandler<ValueChangedEventArgs>(vScroll_ValueChanged);

		//Horizontal scroll bar
		this.hScroll = new HScrollBar(StringTable.GetString(1220769331));
		this.hScroll.Visible = false;
		this.hScroll.BackColor = Color.Transparent;
		this.hScroll.ValueChanged += new EventHandler<ValueChangedEventArgs>(hScroll_ValueChanged);

		//Events
		this.Click += new EventHandler<MouseButtonEventArgs>(MapViewPanel_Click);

		this.selectedTile = new Point(0, 0);

		//Add Widgets
		this.AddWidget(this.vScroll);
		this.AddWidget(this.hScroll);

		this.Paint += new EventHandler(MapViewPanel_Paint);
	}

	#region Get/Set Methods

	public Surface GetTiles()
	{
		return tiles;
	}

	public void SetTiles(Surface tiles)
	{
		this.tiles = tiles;
		UpdateScrollBars();
	}

	public Point GetViewOffset()
	{
		return selectedTile;
	}

	public void SetViewOffset(Point offset)
	{
		selectedTile = offset;
		RequestRedraw();
	}

	#endregion

	#region Overrides

	public override void FreeResources()
	{
		base.FreeResources();
	}

	public override void OnMouseDown(MouseButtonEventArgs e)
	{
		base.OnMouseDown(e);
	}

	public override void OnMouseMotion(SdlDotNet.Input.MouseMotionEventArgs e)
	{
		base.OnMouseMotion(e);
	}

	public override void OnMouseUp(MouseButtonEventArgs e)
	{
		base.OnMouseUp(e);
	}

	/// <summary>
	/// Each tick is also handed to both scroll bars directly.
	/// </summary>
	public override void OnTick(SdlDotNet.Core.TickEventArgs e)
	{
		base.OnTick(e);
		if (vScroll != null)
		{
			vScroll.OnTick(e);
		}
		if (hScroll != null)
		{
			hScroll.OnTick(e);
		}
	}

	#endregion

	//**Event Handlers**\\
	void MapViewPanel_Paint(object sender, EventArgs e)
	{
		if (vScroll != null && hScroll != null)
		{
			vScroll.BlitToScreen(this.Buffer);
			hScroll.BlitToScreen(this.Buffer);
			DrawTiles();

			// Mark the selected tile
			Box selection = new Box(new Point((selectedTile.X - hScroll.Value) * TileSheet.TileSize, (selectedTile.Y - vScroll.Value) * TileSheet.TileSize), new Size(TileSheet.TileSize, TileSheet.TileSize));
			// The box goes at the tile's position minus the scroll values, so a selection scrolled
			// out of view is drawn at negative or off-panel coordinates.
			this.Buffer.Draw(selection, Color.Red);
			DrawBorder();
		}
	}

	void MapViewPanel_Click(object sender, MouseButtonEventArgs e)
	{
		Point location = this.Location;
		// The mouse position is made relative to the panel by subtracting its Location.
		Point relative = new Point(e.Position.X - location.X, e.Position.Y - location.Y);

		// Clicks on either scroll bar, or before a sheet is set, do not change the selection.
		if (tiles != null && !DrawingSupport.PointInBounds(relative, vScroll.Bounds) && !DrawingSupport.PointInBounds(relative, hScroll.Bounds))
		{
			// A click past the sheet's right edge picks the last column: with 32-pixel tiles, a
			// 256-wide sheet and hScroll at 3, x 200 gives 296 > 256, so column 7; x 70 instead
			// gives 70 / 32 + 3 = 5.
			if (relative.X + hScroll.Value * TileSheet.TileSize > tiles.Size.Width)
			{
				selectedTile.X = tiles.Size.Width / TileSheet.TileSize - 1;
			}
			else
			{
				selectedTile.X = relative.X / TileSheet.TileSize + hScroll.Value;
			}

			// Rows follow the same rule against the sheet height and the vertical scroll value.
			if (relative.Y + vScroll.Value * TileSheet.TileSize > tiles.Size.Height)
			{
				selectedTile.Y = tiles.Size.Height / TileSheet.TileSize - 1;
			}
			else
			{
				selectedTile.Y = relative.Y / TileSheet.TileSize + vScroll.Value;
			}
		}

		RequestRedraw();
	}

	void hScroll_ValueChanged(object sender, ValueChangedEventArgs e)
	{
		RequestRedraw();
	}

	void vScroll_ValueChanged(object sender, ValueChangedEventArgs e)
	{
		RequestRedraw();
	}

	//**Methods**\\
	public int ToTileIndex(int x, int y)
	{
		// Row-major index: with 8 columns, tile (3, 2) gives 19. The sheet must be set first,
		// since tiles is read here without a check.
		return y * (tiles.Size.Width / TileSheet.TileSize) + x;
	}

	void DrawTiles()
	{
		if (vScroll != null && hScroll != null && tiles != null)
		{
			// Counts the whole tiles that fit, using the smaller of the sheet and the panel minus
			// the opposite bar: a 400-wide panel with a 12-wide bar and 32-pixel tiles gives 388 /
			// 32 = 12 columns.
			int columns = Math.Min(tiles.Size.Width, this.Width - vScroll.Width) / TileSheet.TileSize;
			int rows = Math.Min(tiles.Size.Height, this.Height - hScroll.Height) / TileSheet.TileSize;
			int startX = hScroll.Value;
			int startY = vScroll.Value;

			for (int y = startY; y < rows + startY; y++)
			{
				for (int x = startX; x < columns + startX; x++)
				{
					// Each tile is copied into a temporary surface, blitted at its place relative
					// to the first visible tile, and the surface is disposed before the next one.
					Surface tile = new Surface(TileSheet.TileSize, TileSheet.TileSize);
					tile.Blit(tiles, new Point(0, 0), new Rectangle(x * TileSheet.TileSize, y * TileSheet.TileSize, TileSheet.TileSize, TileSheet.TileSize));
					this.Buffer.Blit(tile, new Point((x - startX) * TileSheet.TileSize, (y - startY) * TileSheet.TileSize));
					tile.Dispose();
				}
			}
		}
	}

	void UpdateScrollBars()
	{
		// The bars are laid out from the panel's current size, so the panel should have its final
		// size before SetTiles is called.
		vScroll.Size = new Size(12, this.Height - vScroll.ButtonHeight);
		vScroll.Location = new Point(this.Width - vScroll.Width, 0);
		hScroll.Size = new Size(this.Width - hScroll.ButtonWidth, 12);
		hScroll.Location = new Point(0, this.Height - hScroll.Height);

		if (vScroll != null)
		{
			if (tiles.Size.Height > this.Height - hScroll.Height)
			{
				vScroll.Visible = true;
				vScroll.Minimum = 0;
			}
			else
			{
				vScroll.Visible = false;
			}
			// The maximum is the sheet's rows minus the rows of the full panel height, never below
			// Minimum: a 640-high sheet in a 320-high panel with 32-pixel tiles gives 20 - 10 =
			// 10.
			vScroll.Maximum = Math.Max(vScroll.Minimum, tiles.Size.Height / TileSheet.TileSize - this.Height / TileSheet.TileSize);
		}

		if (hScroll != null)
		{
			if (tiles.Size.Width > this.Width - vScroll.Width)
			{
				hScroll.Visible = true;
				hScroll.Minimum = 0;
			}
			else
			{
				hScroll.Visible = false;
			}
			hScroll.Maximum = Math.Max(hScroll.Minimum, tiles.Size.Width / TileSheet.TileSize - this.Width / TileSheet.TileSize);
		}

		RequestRedraw();
	}
}
