/*
 * Builds a fixed vertical menu of five clickable labels with an arrow marker, and turns either a
 * label click or an Enter key press into an option index that ExecuteOption maps to a
 * ScreenNavigator call plus a "validation" sound. The arrow widget holds the selection state: its
 * direction value is the current index, and SelectOption moves the arrow and sets that value
 * together. The Up and Down keys step that index with wrap-around, and the isActive flag is
 * exposed through the IHostedWidget methods.
 */
using SdlDotNet;
using SdlDotNet.Graphics;
using SdlDotNet.Widgets;
using Client.Logic.Enums;

internal sealed class OptionMenu : ContainerBase, IHostedWidget
{
	
	public	OptionMenu(string name):base(name)
	{
		// Labels sit at y 8, 38, 68, 98 and 128, a 30-pixel pitch that the arrow formula in
		// SelectOption assumes, so moving a label without changing that formula puts the arrow out
		// of line.
		base.Size = new System.Drawing.Size(135, 178);
		SetAlignment(MenuAlignment.None);
		base.Location = new System.Drawing.Point(10, 40);
		
		this.arrow = new ArrowWidget("selecteur");
		// This is the same point that SelectOption(0) computes, so the arrow starts beside the
		// first label.
		arrow.Location = new System.Drawing.Point(18, 23);
		
		this.resumeLabel = new SdlDotNet.Widgets.Label("Resume");
		resumeLabel.AutoSize = true;
		resumeLabel.Location = new System.Drawing.Point(30, 8);
		resumeLabel.Font = FontLoader.LoadFont("pmu", 32);
		resumeLabel.Text = "Resume";
		resumeLabel.HoverColor = System.Drawing.Color.Red;
		resumeLabel.ForeColor = System.Drawing.Color.WhiteSmoke;
		resumeLabel.Click += this.resumeLabel_Click;
		
		this.optionsLabel = new SdlDotNet.Widgets.Label("Options");
		optionsLabel.AutoSize = true;
		optionsLabel.Location = new System.Drawing.Point(30, 38);
		optionsLabel.Font = FontLoader.LoadFont("pmu", 32);
		optionsLabel.Text = "Options";
		optionsLabel.HoverColor = System.Drawing.Color.Red;
		optionsLabel.ForeColor = System.Drawing.Color.WhiteSmoke;
		optionsLabel.Click += this.optionsLabel_Click;
		
		this.saveLabel = new SdlDotNet.Widgets.Label("Enregister");
		saveLabel.AutoSize = true;
		saveLabel.Location = new System.Drawing.Point(30, 68);
		saveLabel.Font = FontLoader.LoadFont("pmu", 32);
		saveLabel.Text = "Save";
		saveLabel.HoverColor = System.Drawing.Color.Red;
		saveLabel.ForeColor = System.Drawing.Color.WhiteSmoke;
		saveLabel.Click += this.saveLabel_Click;
		
		this.restartLabel = new SdlDotNet.Widgets.Label("Recommencer");
		restartLabel.AutoSize = true;
		restartLabel.Location = new System.Drawing.Point(30, 98);
		restartLabel.Font = FontLoader.LoadFont("pmu", 32);
		restartLabel.Text = "Restart";
		restartLabel.HoverColor = System.Drawing.Color.Red;
		restartLabel.ForeColor = System.Drawing.Color.WhiteSmoke;
		restartLabel.Click += this.restartLabel_Click;
		
		this.exitLabel = new SdlDotNet.Widgets.Label("Quitter");
		exitLabel.AutoSize = true;
		exitLabel.Location = new System.Drawing.Point(30, 128);
		exitLabel.Font = FontLoader.LoadFont("pmu", 32);
		exitLabel.Text = "Exit";
		exitLabel.HoverColor = System.Drawing.Color.Red;
		exitLabel.ForeColor = System.Drawing.Color.WhiteSmoke;
		exitLabel.Click += this.exitLabel_Click;
		
		base.AddWidget(this.arrow);
		base.AddWidget(this.resumeLabel);
		base.AddWidget(this.optionsLabel);
		base.AddWidget(this.saveLabel);
		base.AddWidget(this.restartLabel);
		base.AddWidget(this.exitLabel);
	}
	
	/// <summary>
	/// Returns the menu itself, because it is both the hosted widget and its own container.
	/// </summary>
	public ContainerBase GetWidget()
	{
		return this;
	}
	
	public bool IsActive()
	{
		return this.isActive;
	}

	public void IsActive(bool value)
	{
		this.isActive = value;
	}
	
	private void resumeLabel_Click(object sender, SdlDotNet.Widgets.MouseButtonEventArgs e)
	{
		this.ExecuteOption(0);
	}

	private void optionsLabel_Click(object sender, SdlDotNet.Widgets.MouseButtonEventArgs e)
	{
		this.ExecuteOption(1);
	}

	private void saveLabel_Click(object sender, SdlDotNet.Widgets.MouseButtonEventArgs e)
	{
		this.ExecuteOption(2);
	}

	private void restartLabel_Click(object sender, SdlDotNet.Widgets.MouseButtonEventArgs e)
	{
		this.ExecuteOption(3);
	}

	private void exitLabel_Click(object sender, SdlDotNet.Widgets.MouseButtonEventArgs e)
	{
		this.ExecuteOption(4);
	}

	/// <summary>
	/// The index has no range check. The arrow's y is 23 + 30 × index, so index 3 gives 113, which
	/// is 15 pixels below that label's top at 98. The direction value stored here is what the
	/// keyboard handler reads back as the current selection.
	/// </summary>
	public void SelectOption(int index)
	{
		this.arrow.Location = new System.Drawing.Point(18, 23 + 30 * index);
		this.arrow.SetDirection(index);
	}
	
	public override void OnKeyboardDown(SdlDotNet.Input.KeyboardEventArgs e)
	{
		
		// Base handling runs first for every key, before the menu keys are matched.
		base.OnKeyboardDown(e);
		switch (e.Key) {
			// Down wraps from the last entry (4) to the first, and Up below wraps from 0 to 4.
			// Both directions play the selection sound.
			case SdlDotNet.Input.Key.DownArrow: if(arrow.GetDirection() == 4)
					this.SelectOption(0);
				else
					this.SelectOption(arrow.GetDirection() + 1);
				MusicPlayback.PlaySound("selectionMenu");
				return;
			case SdlDotNet.Input.Key.UpArrow: if(arrow.GetDirection() == 0)
					this.SelectOption(4);
				else
					this.SelectOption(arrow.GetDirection() - 1);
				MusicPlayback.PlaySound("selectionMenu");
				return;
			// Activates whichever entry the arrow marks, through the same path as a mouse click.
			case SdlDotNet.Input.Key.Return: 
				this.ExecuteOption(this.arrow.GetDirection());
				return;
			default: 
				return ;
		}
	}
	/// <summary>
	/// Indices 0 to 4 follow the label order from top to bottom, and each case calls one
	/// ScreenNavigator method and then plays "validation". Any other index falls to the default
	/// case, which does nothing and plays no sound.
	/// </summary>
	private void ExecuteOption(int index)
	{
		int option = index;
		switch (option) {
			case 0: 
				ScreenNavigator.HideIfIdle();
				MusicPlayback.PlaySound("validation");
				return ;
			case 1: 
				ScreenNavigator.ShowOptions();
				MusicPlayback.PlaySound("validation");
				return ;
			case 2: 
				ScreenNavigator.ShowAbout();
				MusicPlayback.PlaySound("validation");
				return ;
			case 3: 
				ScreenNavigator.ShowRegister();
				MusicPlayback.PlaySound("validation");
				return ;
			case 4: 
				ScreenNavigator.ShowHelp();
				MusicPlayback.PlaySound("validation");
				return ;
			default: 
				break;
		}
	}
	
	private SdlDotNet.Widgets.Label optionsLabel;
	
	private SdlDotNet.Widgets.Label restartLabel;
	
	private SdlDotNet.Widgets.Label resumeLabel;
	
	private SdlDotNet.Widgets.Label exitLabel;
	
	private SdlDotNet.Widgets.Label saveLabel;
	
	private	ArrowWidget arrow;
	
	/// <summary>
	/// Written and read only through the two IsActive overloads; no logic in this class consults
	/// it.
	/// </summary>
	private bool isActive;
}
