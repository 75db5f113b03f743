// Stand-in for SdlDotNet (not served by any registry): key codes with SDL's numbering.
namespace SdlDotNet.Input
{
    public enum Key
    {
        Unknown = 0,
        Backspace = 8,
        Tab = 9,
        Return = 13,
        Escape = 27,
        Space = 32,
        F = 102,
        Delete = 127,
        UpArrow = 273,
        DownArrow = 274,
        RightArrow = 275,
        LeftArrow = 276,
        Home = 278,
        LeftShift = 304,
    }
}
