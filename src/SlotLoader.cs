/*
 * Fills the global slot table from a string array and reports load progress. InitSlots must create
 * the table before Load writes into it.
 */
using System;
using PMU.Core;
using SdlDotNet.Widgets;

internal sealed class SlotLoader {
	static SlotTable slots;

	public SlotLoader() {
	}

	static int progress = 0;

	public static int Progress() {
		return progress;
	}

	public static SlotTable Slots() {
		return slots;
	}

	public static void InitSlots() {
		slots = new SlotTable(Config.MaxSlots);
	}

	public static void Load(string[] data) {
		try {
			int position = 1;

			for (int i = 0; i < Config.MaxSlots; i++) {
				progress = Math.Min(MathHelper.Percent(i, Config.MaxSlots), 99);
				slots.SetSlot(i, new SlotItem());
				// Slot i reads its name from data[3i + 2] and its count from data[3i + 3]; data[3i
				// + 1] is never read.
				slots.GetSlot(i).Name(data[position + 1]);
				slots.GetSlot(i).SetCount(data[position + 2].ToInt());
				position += 3;
				((Logger)WindowManager.FindWindow(StringTable.GetString(1220747912))).Write(@"Загрузка графических ресурсов... " + Progress().ToString() + @"%");
			}

			progress = 100;
		} catch (Exception ex) {
			ErrorReporter.Report(ex);
		}
	}
}
