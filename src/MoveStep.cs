/*
 * Holds the settings for one step of a move animation. The constructor fixes position, facing and
 * order, every other value is a plain property that callers assign afterwards, and the animation
 * kind it overrides from MoveStepBase is fixed.
 */
using Client.Logic.Enums;

sealed class MoveStep : MoveStepBase {
    /// <summary>
    /// Each field is read and written only through its matching property, with no checks on the
    /// values.
    /// </summary>
    private bool _isVisible;
    private int _speed;
    private int _duration;
    private int _delay;
    private int _steps;
    private int _beamAlpha;
    private int _radius;
    private int _x;
    private int _y;
    private int _order;
    private Direction _facing;

    /// <summary>
    /// Values not passed here stay false or zero until they are set.
    /// </summary>
    public MoveStep(int x, int y, Direction facing, int order) {
        this.X = x;
        this.Y = y;
        this.Facing = facing;
        this.Order = order;
    }
    public bool IsVisible {
        get { return _isVisible; }
        set { _isVisible = value; }
    }
    public int Speed {
        get { return _speed; }
        set { _speed = value; }
    }
    public int Duration {
        get { return _duration; }
        set { _duration = value; }
    }
    public int Delay {
        get { return _delay; }
        set { _delay = value; }
    }
    public int Steps {
        get { return _steps; }
        set { _steps = value; }
    }
    public int BeamAlpha {
        get { return _beamAlpha; }
        set { _beamAlpha = value; }
    }
    public int Radius {
        get { return _radius; }
        set { _radius = value; }
    }
    /// <summary>
    /// Returns Beam for every instance, whatever its other values are.
    /// </summary>
    public override MoveAnimationType MoveType {
        get { return MoveAnimationType.Beam; }
    }
    public int X {
        get { return _x; }
        set { _x = value; }
    }
    public int Y {
        get { return _y; }
        set { _y = value; }
    }
    public int Order {
        get { return _order; }
        set { _order = value; }
    }
    public Direction Facing {
        get { return _facing; }
        set { _facing = value; }
    }
}
