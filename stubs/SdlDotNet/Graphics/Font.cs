// Stand-in for SdlDotNet (not served by any registry): a font from a TrueType file, or the
// default face when the file cannot be read.
using System.Drawing;
using System.Drawing.Text;

namespace SdlDotNet.Graphics
{
    public class Font
    {
        private static readonly PrivateFontCollection Files = new PrivateFontCollection();

        public Font(string file, int pointSize)
        {
            FontFamily family = FontFamily.GenericSansSerif;
            if (System.IO.File.Exists(file))
            {
                lock (Files)
                {
                    Files.AddFontFile(file);
                    family = Files.Families[Files.Families.Length - 1];
                }
            }
            Face = new System.Drawing.Font(family, pointSize, GraphicsUnit.Pixel);
        }

        public System.Drawing.Font Face { get; }

        public Size SizeText(string text)
        {
            using (Bitmap bitmap = new Bitmap(1, 1))
            using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(bitmap))
                return Size.Ceiling(g.MeasureString(text ?? "", Face, PointF.Empty, StringFormat.GenericTypographic));
        }
    }
}
