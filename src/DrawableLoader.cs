/*
 * Builds the global table of story blocks from a string array, giving each block a name, and
 * reports load progress to a logger window. InitDrawables must run before Load, because Load
 * writes into the table it creates. Current is a separately held block that only SetCurrent
 * replaces.
 */
using System;
using PMU.Core;
using SdlDotNet.Widgets;

internal sealed class DrawableLoader {
	static DrawableTable drawables;
	static StoryBlock current;

	public DrawableLoader() {
	}

	static int progress = 0;

	public static int Progress() {
		return progress;
	}

	public static DrawableTable Drawables() {
		return drawables;
	}

	public static StoryBlock Current() {
		return current;
	}

	public static void SetCurrent(StoryBlock block) {
		current = block;
	}

	/// <summary>
	/// Holds Config.MaxDrawables + 1 entries because the load loop runs up to and including Config.MaxDrawables.
	/// </summary>
	public static void InitDrawables() {
		drawables = new DrawableTable(Config.MaxDrawables + 1);
	}

	public static void Load(string[] data) {
		try {
			// Index 0 of data is skipped, so entry i takes its name from data[i + 1].
			int position = 1;

			for (int i = 0; i <= Config.MaxDrawables; i++) {
				// Capped at 99 so that 100 appears only after the loop ends; if any entry fails,
				// for example because data is too short, the exception goes to ErrorReporter and
				// progress stays below 100.
				progress = Math.Min(99, MathHelper.Percent(i, Config.MaxDrawables));
				drawables.SetDrawable(i, new StoryBlock());
				drawables.GetDrawable(i).SetName(data[position]);
				position++;
				((Logger)WindowManager.FindWindow(StringTable.GetString(1220747912))).Write(@"Загрузка графических ресурсов... " + Progress().ToString() + @"%");
			}

			progress = 100;
		} catch (Exception ex) {
			ErrorReporter.Report(ex);
		}
	}
}
