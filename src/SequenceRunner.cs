/*
 * Runs a story block's steps one at a time on a background thread, starting from a given index. It
 * tells the server each step index and then the end, but only for blocks that are not completed.
 * While a run lasts, clicks on the game screen set an event shared with the block's cursor.
 * Current holds the running block and is cleared when the run ends, which lets the next Start
 * through.
 */
using System;
using System.Threading;
using System.Collections.Generic;
using System.Drawing;
using PMU.Core;
using SdlDotNet.Widgets;

internal sealed class SequenceRunner {
	static Thread worker;
	static StoryBlock current;
	static ManualResetEvent advanceSignal;
	internal static bool finished;

	public SequenceRunner() {
	}

	public static StoryBlock Current() {
		return current;
	}

	public static void Start(StoryBlock block, int startIndex) {
		finished = false;

		// While a block is running or its worker is still starting, new starts are ignored, though
		// finished is still reset.
		if (current == null && (worker == null || !worker.IsAlive)) {
			worker = new Thread(Run);
			worker.Start(new object[] { block, startIndex });
		}
	}

	public static void Stop() {
		if (current != null) {
			// Replacing the steps and calling End ends the running loop early.
			current.SetCommands(new List<SceneStep>());
			current.GetCursor().End();
		}
	}

	public static void Run(object state) {
		object[] args = state as object[];
		StoryBlock block = args[0] as StoryBlock;
		int startIndex = (int)args[1];

		if (current == null) {
			current = block;
			advanceSignal = new ManualResetEvent(false);
			ScreenManager.GetGameScreen().Click += OnAdvanceClick;
			block.SetCursor(new Cursor(advanceSignal));
			block.GetCursor().SetWaiting(false);
			block.GetCursor().SetIndex(startIndex);

			// A block with no name runs only if it is completed.
			if (!String.IsNullOrEmpty(block.GetName()) || block.IsCompleted()) {
				try {
					// The do-while runs the step at the start index before checking the count, so
					// a start index past the end throws and is shown in the message box.
					do {
						if (!block.IsCompleted()) {
							ServerConnection.SendStoryStep(block.GetCursor().GetIndex());
						}

						SceneStep step = block.GetCommands()[block.GetCursor().GetIndex()];
						SceneStep next = NextStep(block, block.GetCursor().GetIndex());
						block.GetCursor().SetNextStep(next);

						if (step != null) {
							step.Execute(block.GetCursor());
						}

						Cursor cursor = block.GetCursor();
						cursor.SetIndex(cursor.GetIndex() + 1);
					} while (block.GetCursor().GetIndex() < block.GetCommands().Count);
				} catch (Exception ex) {
					MessageBox.Show(ex.ToString(), @"Ошибка скриптов");
				}
			}

			if (!block.IsCompleted()) {
				ServerConnection.SendStoryEnd();
			}

			ScreenManager.GetGameScreen().Click -= OnAdvanceClick;
			ScreenNavigator.HideIfIdle();
			current = null;
		}
	}

	/// <summary>
	/// Returns the step after index, or null for the last one; with three steps, index 2 gives
	/// null.
	/// </summary>
	static SceneStep NextStep(StoryBlock block, int index) {
		if (index < (block.GetCommands().Count - 1)) {
			return block.GetCommands()[index + 1];
		}

		return null;
	}

	static void OnAdvanceClick(object sender, MouseButtonEventArgs e) {
		advanceSignal.Set();
	}

	public static string Colorize(string text) {
		int color;
		Color yellow = Color.Yellow;
		// Color.Yellow.ToArgb() is -256, so "[name2]" becomes "[color=-256]" followed by the
		// player's name and "[/color]".
		color = yellow.ToArgb();

		return text.Replace("[name2]", @"[color=" + color + @"]" + Player.GetMyPlayer().Name + @"[/color]");
	}
}
