// Stand-in for SdlDotNet (not served by any registry): the screen surface.
namespace SdlDotNet.Graphics
{
    public static class Video
    {
        public static Surface Screen { get; private set; }

        public static Surface SetVideoMode(int width, int height)
        {
            Screen = new Surface(width, height);
            return Screen;
        }
    }
}
