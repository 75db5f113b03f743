/*
 * Exercises the image layer: format detection by extension, saving and reloading surfaces in
 * several formats including an encrypted one, cutting a sprite sheet into frames that a frame
 * cache reads back, computing sprite frame bounds from a count table, and drawing through
 * DrawTarget, ArrowWidget and MapViewPanel. Sheet gives every 32-pixel cell its own colour, so
 * sampling one pixel shows which frame or tile was drawn. SaveSheet writes such a sheet as PNG
 * under AppPaths.DataPath and returns only the bare name, which SpriteSheet is then given.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Client.Logic.Enums;
using Client.Logic.Graphics;
using PMU.Core;
using SdlDotNet.Graphics;
using SdlDotNet.Graphics.Primitives;
using SdlDotNet.Input;
using SdlDotNet.Widgets;
using Xunit;

public class ImageTests : TestSetup
{
	public ImageTests()
	{
		// xUnit builds a new instance for every test, so the extension strings are seeded before
		// each test's format checks.
		HiddenStrings.SeedImageExtensions();
	}

	/// <summary>
	/// A sheet of the given size whose 32 by 32 cells are each filled with their own colour.
	/// </summary>
	private static Bitmap Sheet(int width, int height)
	{
		Bitmap bitmap = new Bitmap(width, height);
		using (Graphics g = Graphics.FromImage(bitmap))
		{
			// The conditions y * 32 < height and x * 32 < width also fill a last partial cell, so
			// a 100 by 50 sheet gets 4 by 2 cells. Red steps by 25 per column and green by 20 per
			// row, so cell (0,0) is (10,10,200) and cell (1,0) is (35,10,200); a column index of
			// 10 or more would put red past 255, where FromArgb throws.
			for (int y = 0; y * 32 < height; y++)
				for (int x = 0; x * 32 < width; x++)
					using (SolidBrush brush = new SolidBrush(Color.FromArgb(255, 10 + x * 25, 10 + y * 20, 200)))
						g.FillRectangle(brush, x * 32, y * 32, 32, 32);
		}
		return bitmap;
	}

	private string SaveSheet(string name, int width, int height)
	{
		using (Bitmap bitmap = Sheet(width, height))
			bitmap.Save(Path.Combine(AppPaths.DataPath, name), ImageFormat.Png);
		return name;
	}

	[Fact]
	public void FormatsAreToldByExtension()
	{
		// Matching is expected to be case-sensitive: the upper-case name and a null name both give
		// Unsupported rather than an exception, while tok2 and tok3 share the Jpg kind.
		Assert.Equal(ImageFormatKind.Png, ImageFileHelper.GetImageFormat("a.tok0"));
		Assert.Equal(ImageFormatKind.Jpg, ImageFileHelper.GetImageFormat("a.tok2"));
		Assert.Equal(ImageFormatKind.Jpg, ImageFileHelper.GetImageFormat("a.tok3"));
		Assert.Equal(ImageFormatKind.Mng, ImageFileHelper.GetImageFormat("a.tok6"));
		Assert.Equal(ImageFormatKind.Unsupported, ImageFileHelper.GetImageFormat("a.TOK0"));
		Assert.Equal(ImageFormatKind.Unsupported, ImageFileHelper.GetImageFormat(null));
	}

	[Fact]
	public void ImagesSaveInEachFormatAndLoadBackPlainAndEncrypted()
	{
		Surface source = new Surface(Sheet(64, 32));
		// Each format is saved under the full path and loaded back by bare name, and only the size
		// is compared, since Jpg is lossy and would not keep exact pixels.
		foreach (string extension in new[] { ".tok0", ".tok1", ".tok2", ".tok4", ".tok5", ".tok6" })
		{
			ImageFileHelper.SaveImage(source, AppPaths.DataPath + "saved" + extension);
			Surface loaded = ImageFileHelper.LoadImage("saved" + extension);
			Assert.Equal(new Size(64, 32), loaded.Size);
		}
		// On disk the tok6 file does not start with 0x89, the first byte of the PNG signature, but
		// after DecryptBytes it does, so tok6 holds an encrypted PNG.
		byte[] encrypted = File.ReadAllBytes(AppPaths.DataPath + "saved.tok6");
		Assert.NotEqual(0x89, encrypted[0]);
		Assert.Equal(0x89, ImageFileHelper.DecryptBytes(encrypted)[0]);
		// (40,5) lies in cell (1,0), colour (35,10,200), and must come through the encrypted round
		// trip unchanged.
		Assert.Equal(source.GetPixel(new Point(40, 5)), ImageFileHelper.LoadImageConverted("saved.tok6", true).GetPixel(new Point(40, 5)));
		// A missing file gives null rather than an exception, for both the encrypted and a plain
		// format.
		Assert.Null(ImageFileHelper.LoadImage("missing.tok6"));
		Assert.Null(ImageFileHelper.LoadImage("missing.tok0"));
	}

	[Fact]
	public void SpriteSheetCutsExportsAndSavesFramesThatFrameCacheReadsBack()
	{
		// Partial cells count as frames, so 100 by 50 cut into 32 by 32 gives 4 by 2 = 8, and an
		// out-of-range index such as 99 is expected to give frame 0's colour.
		SpriteSheet sheet = new SpriteSheet(3, SaveSheet("sheet.png", 100, 50), 32, 32);
		Assert.Equal(8, sheet.FrameCount());
		Assert.Equal(sheet.GetFrame(0).GetPixel(Point.Empty), sheet.GetFrame(99).GetPixel(Point.Empty));

		sheet.ExportFrames(5);
		// Frames are written as <index>.png under GFX/Textures/Objects/<argument>; 7.png is the
		// last of the eight.
		Assert.True(File.Exists(Path.Combine(Root, "GFX", "Textures", "Objects", "5", "7.png")));

		string path = Path.Combine(Root, "sheet.bin");
		sheet.Save(path);
		FrameCache cache = new FrameCache(4, 1 << 20);
		cache.LoadSheet(path);
		Assert.Equal(new Size(100, 50), cache.SheetSize());
		Assert.Equal(8, cache.FrameCount());
		for (int i = 0; i < 8; i++)
			Assert.Equal(sheet.GetFrame(i).GetPixel(new Point(1, 1)), cache.GetSurface(i).GetPixel(new Point(1, 1)));
		// The cache uses frame 0's top-left pixel colour as the transparent colour of the surfaces
		// it hands out.
		Assert.Equal(sheet.GetFrame(0).GetPixel(Point.Empty), cache.GetSurface(0).TransparentColor);
		// Index 8, one past the last frame, must return the very object at index 0, not an equal
		// copy.
		Assert.Same(cache.GetFrame(0), cache.GetFrame(8));

		SlotCollection slots = new SlotCollection(10);
		slots.SetSlot(cache);
		// SetSlot takes no index: the cache is filed under the 4 passed to its constructor.
		Assert.Same(cache, slots.GetSlot(4));
	}

	[Fact]
	public void SpriteCacheEntryReadsItsLayoutAndComputesFrameBounds()
	{
		SpriteCacheEntry entry = new SpriteCacheEntry(1, "key");
		byte[] counts = new byte[20];
		int[] perType = { 3, 2, 1, 2 };
		for (int i = 0; i < perType.Length; i++)
			ByteEncoder.IntToByteArray(perType[i]).CopyTo(counts, i * 4);
		// Four 4-byte counts (3, 2, 1, 2) fill the first 16 of the 20 bytes, and the expected
		// result is 16, not the buffer length.
		Assert.Equal(16, entry.ReadFrameLayout(counts));

		using (MemoryStream png = new MemoryStream())
		{
			// 3*4 + 2*4 + 1*4 + 2 = 26 frames of 24 pixels.
			using (Bitmap bitmap = new Bitmap(26 * 24, 30))
				bitmap.Save(png, ImageFormat.Png);
			entry.LoadSurface(png.ToArray());
		}
		// This call follows LoadSurface, and the expected bounds show frames 24 wide (624 / 26)
		// and the full 30-pixel height.
		entry.UpdateFrameLayoutFromSurface();
		// Walk comes first with 3 frames per direction and Up is its first direction, so Up frame
		// 1 starts at 1 * 24 = 24.
		Assert.Equal(new Rectangle(24, 0, 24, 30), entry.GetFrameBounds(FrameType.Walk, Direction.Up, 1));
		// Attack follows Walk's 12 frames, and Left comes after two directions of 2 frames each:
		// (12 + 4) * 24 = 384.
		Assert.Equal(new Rectangle(3 * 24 * 4 + 2 * 24 * 2, 0, 24, 30), entry.GetFrameBounds(FrameType.Attack, Direction.Left, 0));
		// Sleep's frames ignore direction: after 12 + 8 + 4 frames of the first three types, frame
		// 1 is frame 25, at x = 600.
		Assert.Equal(new Rectangle((12 + 8 + 4 + 1) * 24, 0, 24, 30), entry.GetFrameBounds(FrameType.Sleep, Direction.Right, 1));
	}

	[Fact]
	public void DrawTargetAndArrowWidgetDrawOntoTheirSurface()
	{
		DrawTarget target = new DrawTarget(new Surface(40, 40), new Point(5, 5), new Size(40, 40));
		target.DrawPrimitive(new Box(new Point(2, 2), new Size(10, 10)), Color.Red, false, true);
		Assert.Equal(Color.Red.ToArgb(), target.GetSurface().GetPixel(new Point(6, 6)).ToArgb());
		// Only the 8 by 8 top-left of cell (0,0), colour (10,10,200), is copied, so (21,21) takes
		// that colour while (30,30), outside the copied rectangle, is expected to stay at alpha 0.
		target.Blit(new Surface(Sheet(32, 32)), new Point(20, 20), new Rectangle(0, 0, 8, 8));
		Assert.Equal(Color.FromArgb(255, 10, 10, 200), target.GetSurface().GetPixel(new Point(21, 21)));
		Assert.Equal(0, target.GetSurface().GetPixel(new Point(30, 30)).A);

		ArrowWidget arrow = new ArrowWidget("arrow");
		Surface screen = new Surface(60, 40);
		arrow.Location = new Point(10, 10);
		arrow.BlitToScreen(screen);
		// The arrow drawn at (10,10) marks (10,12) black and is expected to leave (30,12)
		// untouched.
		Assert.Equal(Color.Black.ToArgb(), screen.GetPixel(new Point(10, 12)).ToArgb());
		Assert.Equal(0, screen.GetPixel(new Point(30, 12)).A);
	}

	private static void Click(Widget widget, Point position)
	{
		// One SDL event is wrapped for both calls, so a click is a primary-button down then up at
		// the same point, sent straight to the widget with no screen routing.
		var mouse = new SdlDotNet.Input.MouseButtonEventArgs(MouseButton.PrimaryButton, true, position);
		widget.OnMouseDown(new SdlDotNet.Widgets.MouseButtonEventArgs(mouse, position));
		widget.OnMouseUp(new SdlDotNet.Widgets.MouseButtonEventArgs(mouse, position));
	}

	[Fact]
	public void MapViewPanelShowsTheSheetAndSelectsTheClickedTile()
	{
		MapViewPanel panel = new MapViewPanel("view");
		panel.Size = new Size(128, 128);
		panel.Location = new Point(0, 0);
		Surface sheet = new Surface(Sheet(256, 320));
		panel.SetTiles(sheet);
		// The 256-pixel sheet is 8 tiles wide, so column 3 of row 2 is 2 * 8 + 3 = 19.
		Assert.Equal(19, panel.ToTileIndex(3, 2));

		// The click is reduced to the tile under it, 70 / 32 = 2 and 40 / 32 = 1, and that tile
		// becomes the view offset.
		Click(panel, new Point(70, 40));
		Assert.Equal(new Point(2, 1), panel.GetViewOffset());

		Surface screen = new Surface(128, 128);
		panel.BlitToScreen(screen);
		// The sheet is still drawn from its origin, and the selected tile at (64,32) gets a red
		// mark on its left edge at (64,40).
		Assert.Equal(sheet.GetPixel(new Point(40, 10)), screen.GetPixel(new Point(40, 10)));
		Assert.Equal(Color.Red.ToArgb(), screen.GetPixel(new Point(64, 40)).ToArgb());
	}
}
