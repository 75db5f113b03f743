/*
 * Builds a fixed 300 by 400 panel holding two side labels, two picture boxes, and name, play-time
 * and money labels, and exposes it through IHostedWidget with a stored active flag. Each widget's
 * position is computed from the location and size of a widget placed before it, so the
 * constructor's statement order matters.
 */
using SdlDotNet.Widgets;

using PMU.Core;
using PMU.Sockets;
using Client.Logic;
using Client.Logic.Enums;

internal sealed class PlayerInfoPanel : ContainerBase, IHostedWidget
{
    private SdlDotNet.Widgets.Label _from;
    private SdlDotNet.Widgets.Label _to;
    private PictureBox _fromHead;
    private PictureBox _toHead;
    private Label _fromName;
    private Label totalPlayTime;
    private Label money;
    private bool _finished;

    public PlayerInfoPanel(string windowTitle) : base(windowTitle)
    {
        base.Size = new System.Drawing.Size(300, 400);
        this._from = new Label(StringTable.GetString(1220740471));
        this._from.AutoSize = false;
        this._from.Size = new System.Drawing.Size(50, 35);
        this._from.Font = FontLoader.LoadFont(StringTable.GetString(1220747320), 32);
        this._from.Text = StringTable.GetString(1220741762);
        // The single-int System.Drawing.Point constructor takes x from the low 16 bits and y from
        // the high 16 bits, so Point(5) is (5, 0) and the next label's Point(245) is (245, 0).
        this._from.Location = new System.Drawing.Point(5);
        this._to = new Label(StringTable.GetString(1220741786));
        this._to.AutoSize = false;
        this._to.Size = new System.Drawing.Size(50, 35);
        this._to.Font = FontLoader.LoadFont(StringTable.GetString(1220747320), 32);
        this._to.Text = StringTable.GetString(1220741798);
        // base.Width is already 300 and _to's width is already 50, giving 300 - 50 - 5 = 245, so
        // _to ends 5 pixels from the right edge.
        this._to.Location = new System.Drawing.Point(base.Width - this._to.Width - 5);
        this._fromHead = new PictureBox(StringTable.GetString(1220741822));
        this._fromHead.Size = new System.Drawing.Size(40, 40);
        // Reads _from's location and width, so it must come after them: 5 + 50 + 5 puts the head
        // at x 60, y 5.
        this._fromHead.Location = new System.Drawing.Point(this._from.Location.X + this._from.Width + 5, 5);
        this._fromName = new Label(StringTable.GetString(1220741824));
        this._fromName.Font = FontLoader.LoadFont(StringTable.GetString(1220747320), 32);
        this._fromName.AutoSize = false;
        this._fromName.Size = new System.Drawing.Size(100, 35);
        // Bottom-aligns the name with the head: x is 60 + 40 + 5 = 105 and y is 5 + 40 - 35 = 10,
        // and the Size line above must run first for Height to be 35.
        this._fromName.Location = new System.Drawing.Point(this._fromHead.Location.X + this._fromHead.Width + 5, this._fromHead.Location.Y + this._fromHead.Height - this._fromName.Height);
        this._toHead = new PictureBox(StringTable.GetString(1220741841));
        this._toHead.Size = new System.Drawing.Size(40, 40);
        // Places the second head after the 100-wide name, at x 105 + 100 + 5 = 210, on the same y
        // 5 as the first head.
        this._toHead.Location = new System.Drawing.Point(this._fromName.Location.X + this._fromName.Width + 5, this._fromHead.Y);
        this.totalPlayTime = new Label(StringTable.GetString(1220741883));
        this.totalPlayTime.Font = FontLoader.LoadFont(StringTable.GetString(1220747320), 24);
        // Both lower labels sit 5 pixels under their heads at y 5 + 40 + 5 = 50, at x 60 and x
        // 210.
        this.totalPlayTime.Location = new System.Drawing.Point(this._fromHead.Location.X, this._fromHead.Location.Y + this._fromHead.Height + 5);
        this.money = new Label(StringTable.GetString(1220741634));
        this.money.Font = FontLoader.LoadFont(StringTable.GetString(1220747320), 24);
        this.money.Location = new System.Drawing.Point(this._toHead.Location.X, this._toHead.Location.Y + this._toHead.Height + 5);
        base.AddWidget(this._from);
        base.AddWidget(this._to);
        base.AddWidget(this._fromHead);
        base.AddWidget(this._fromName);
        base.AddWidget(this._toHead);
        base.AddWidget(this.totalPlayTime);
        base.AddWidget(this.money);
    }

    #region IHostedWidget members

    /// <summary>
    /// Returns whatever IsActive(bool) last stored, which is false until it is called.
    /// </summary>
    public bool IsActive()
    {
        return _finished;
    }

    public void IsActive(bool value)
    {
        this._finished = value;
    }

    public ContainerBase GetWidget()
    {
        return this;
    }

    public void SetArguments(string[] args)
    {

    }

    #endregion
}
