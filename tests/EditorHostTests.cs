/*
 * Tests SyntaxEditorHost against a real WinForms form that runs on its own STA thread, as well as
 * XmlEntryReader and several small data holders. The editor test joins the form to the host on the
 * UI thread, but sets the text from the test thread.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Client.Logic.Enums;
using Xunit;

public class EditorHostTests : TestSetup
{
	[Fact]
	public void TheTabPageShowsTextSetFromAnotherThread()
	{
		TabPage page = null;
		Form form = null;
		ManualResetEvent ready = new ManualResetEvent(false);
		Thread ui = new Thread(() =>
		{
			form = new Form();
			TabControl tabs = new TabControl { Dock = DockStyle.Fill };
			page = new TabPage("script");
			tabs.TabPages.Add(page);
			form.Controls.Add(tabs);
			// Clearing UiHost's static handle makes GetHandle run afresh on this UI thread, not
			// reuse one from an earlier test.
			typeof(UiHost).GetField("handle", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
			UiHost.GetHandle();
			form.Shown += (s, e) => ready.Set();
			Application.Run(form);
		});
		// WinForms needs a single-threaded apartment to run a message loop.
		ui.SetApartmentState(ApartmentState.STA);
		ui.Start();
		Assert.True(ready.WaitOne(10000));

		SyntaxEditorHost host = new SyntaxEditorHost();
		form.Invoke(new Action(() => host.AddToTabPage(page)));
		// The text is set from the test thread; the line check shows it was still parsed into the
		// box. InvokeRequired shows the control belongs to the form's thread.
		host.SetDocumentText("first line\nsecond line");
		Alsing.Windows.Forms.SyntaxBoxControl box = host.GetSyntaxBox();
		Assert.Same(host, page.Tag);
		Assert.True((bool)form.Invoke(new Func<bool>(() => page.Controls.Contains(box))));
		Assert.Equal(new[] { "first line", "second line" }, box.Document.Lines);
		Assert.Equal(AppPaths.GetBinFolder() + "1220748183", box.Document.SyntaxFile);
		Assert.True(box.InvokeRequired);

		form.Invoke(new Action(form.Close));
		ui.Join(10000);
	}

	[Fact]
	public void XmlEntryReaderKeepsEntriesAcrossLoadsAndTheLastTextWins()
	{
		HiddenStrings.Seed(1220742393, "entryToken");
		HiddenStrings.Seed(1220742157, "textToken");
		XmlEntryReader reader = new XmlEntryReader();
		// The first entry has two texts and keeps the last one, "b". The empty entry gives null,
		// the other element is skipped, and the second Load appends rather than replaces.
		reader.Load(XmlReader.Create(new StringReader("<root><entryToken><textToken>a</textToken><textToken>b</textToken></entryToken><other/><entryToken/></root>")));
		reader.Load(XmlReader.Create(new StringReader("<root><entryToken><textToken>c</textToken></entryToken></root>")));
		Assert.Equal(new[] { "b", null, "c" }, reader.Entries.ConvertAll(e => e.Text).ToArray());
	}

	[Fact]
	public void DataHoldersKeepWhatTheirCommentsSay()
	{
		EntryTable table = new EntryTable();
		TrackRecord record = new TrackRecord();
		table.Add(7, record);
		Assert.Same(record, table[7]);
		table.Clear();
		Assert.Throws<System.Collections.Generic.KeyNotFoundException>(() => table[7]);

		StoryStep step = new StoryStep();
		step.AddPair("k", "1");
		// Pairs with the same key are both kept, not merged.
		step.AddPair("k", "2");
		Assert.Equal(2, step.Pairs().Count);

		InventorySlotCollection slots = new InventorySlotCollection(3);
		// A collection made with 3 accepts slot 3, but slot 4 throws, so the slots run up to the
		// count given.
		slots.SetSlot(3, new InventorySlot());
		Assert.Throws<IndexOutOfRangeException>(() => slots.GetSlot(4));

		Assert.Equal(MoveAnimationType.Beam, new MoveStep(1, 2, Direction.Left, 0).MoveType);
		MoveStepBase action = new MoveCharacterAction(1, 5, MoveRange.Line, Direction.Up, 2);
		Assert.Equal(MoveAnimationType.Tile, action.MoveType);
	}
}
