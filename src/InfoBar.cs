/*
 * Builds a transparent panel whose visible text is one summary label that joins five
 * caller-supplied values with fixed string-table pieces. The constructor creates six labels with
 * the same colour, font and auto-sizing. Labels two to five are laid out left to right from the
 * previous label's position and width, while the summary label sits at the panel's top-left corner
 * and is the one passed to AddWidget. SetAllValues stores all five values and rebuilds the summary
 * text. Each single-value setter sends the stored other four back through SetAllValues, so the
 * label reflects the latest value of every field.
 */
using System.Drawing;
using SdlDotNet.Widgets;

internal sealed class InfoBar : Panel
{
	private Label firstLabel;

	private Label secondLabel;

	private Label thirdLabel;

	private Label fourthLabel;

	private Label fifthLabel;

	private Label summaryLabel;

	/// <summary>
	/// These hold the last values given to SetAllValues. They start null, and a null value
	/// concatenates as an empty string in the summary text.
	/// </summary>
	private string valueOne;

	private string valueTwo;

	private string valueThree;

	private string valueFour;

	private string valueFive;

	public InfoBar(string name) : base(name)
	{
		BackColor = Color.Transparent;
		firstLabel = new Label(StringTable.GetString(1220769379));
		((Widget)firstLabel).BackColor = Color.Transparent;
		firstLabel.ForeColor = Color.WhiteSmoke;
		firstLabel.Font = FontLoader.LoadFont(StringTable.GetString(1220747331), 12);
		((Widget)firstLabel).Location = new Point(5, 5);
		firstLabel.AutoSize = true;
		firstLabel.Text = StringTable.GetString(1220769392);
		// The next label's X, set a few lines below, reads this label's predecessor's Width after
		// that label's Text was assigned, so reordering those assignments changes the spacing. For
		// example, with the first label at X 5 and width 40, this label starts at 5 + 40 + 5 = 50.
		secondLabel = new Label(StringTable.GetString(1220769674));
		((Widget)secondLabel).BackColor = Color.Transparent;
		secondLabel.ForeColor = Color.WhiteSmoke;
		secondLabel.Font = FontLoader.LoadFont(StringTable.GetString(1220747331), 12);
		((Widget)secondLabel).Location = new Point(((Widget)firstLabel).X + ((Widget)firstLabel).Width + 5, 5);
		secondLabel.AutoSize = true;
		secondLabel.Text = StringTable.GetString(1220769695);
		thirdLabel = new Label(StringTable.GetString(1220769681));
		((Widget)thirdLabel).BackColor = Color.Transparent;
		thirdLabel.ForeColor = Color.WhiteSmoke;
		thirdLabel.Font = FontLoader.LoadFont(StringTable.GetString(1220747331), 12);
		((Widget)thirdLabel).Location = new Point(((Widget)secondLabel).X + ((Widget)secondLabel).Width + 5, 5);
		thirdLabel.AutoSize = true;
		thirdLabel.Text = StringTable.GetString(1220769702);
		fourthLabel = new Label(StringTable.GetString(1220769720));
		((Widget)fourthLabel).BackColor = Color.Transparent;
		fourthLabel.ForeColor = Color.WhiteSmoke;
		fourthLabel.Font = FontLoader.LoadFont(StringTable.GetString(1220747331), 12);
		((Widget)fourthLabel).Location = new Point(((Widget)thirdLabel).X + ((Widget)thirdLabel).Width + 5, 5);
		fourthLabel.AutoSize = true;
		fourthLabel.Text = StringTable.GetString(1220769737);
		fifthLabel = new Label(StringTable.GetString(1220769759));
		((Widget)fifthLabel).BackColor = Color.Transparent;
		fifthLabel.ForeColor = Color.WhiteSmoke;
		fifthLabel.Font = FontLoader.LoadFont(StringTable.GetString(1220747331), 12);
		((Widget)fifthLabel).Location = new Point(((Widget)fourthLabel).X + ((Widget)fourthLabel).Width + 5, 5);
		fifthLabel.AutoSize = true;
		fifthLabel.Text = StringTable.GetString(1220769768);
		// Placed at (5, 5), the same point as the first label, rather than after the fifth label.
		summaryLabel = new Label(StringTable.GetString(1220769790));
		((Widget)summaryLabel).BackColor = Color.Transparent;
		summaryLabel.ForeColor = Color.WhiteSmoke;
		summaryLabel.Font = FontLoader.LoadFont(StringTable.GetString(1220747331), 12);
		((Widget)summaryLabel).Location = new Point(5, 5);
		summaryLabel.AutoSize = true;
		summaryLabel.Text = StringTable.GetString(1220769549);
		AddWidget(summaryLabel);
	}

	public void SetAllValues(string first, string second, string third, string fourth, string fifth)
	{
		valueOne = first;
		valueTwo = second;
		valueThree = third;
		valueFour = fourth;
		valueFive = fifth;
		// Example: SetAllValues("1", "2", "3", "4", "5") gives the first fixed piece, then 1, the
		// second piece, then 2, and so on, ending with 5 with no piece after it.
		summaryLabel.Text = StringTable.GetString(1220769537) + first + StringTable.GetString(1220769557) + second + StringTable.GetString(1220769578) + third + StringTable.GetString(1220769599) + fourth + StringTable.GetString(1220769608) + fifth;
	}

	public void SetValueOne(string first)
	{
		// Called before any other setter, this leaves the other four null. They add nothing to the
		// text, so only the first value appears between the fixed pieces.
		SetAllValues(first, valueTwo, valueThree, valueFour, valueFive);
	}

	public void SetValueTwo(string second)
	{
		SetAllValues(valueOne, second, valueThree, valueFour, valueFive);
	}

	public void SetValueThree(string third)
	{
		SetAllValues(valueOne, valueTwo, third, valueFour, valueFive);
	}

	public void SetValueFour(string fourth)
	{
		SetAllValues(valueOne, valueTwo, valueThree, fourth, valueFive);
	}

	public void SetValueFive(string fifth)
	{
		SetAllValues(valueOne, valueTwo, valueThree, valueFour, fifth);
	}
}
