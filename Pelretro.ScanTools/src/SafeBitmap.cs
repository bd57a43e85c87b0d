using System.Drawing;
using System.Drawing.Imaging;

namespace Pelretro.ScanTools
{
    /// <summary>
    /// Bitmaps that own their pixels: a copy of an image that does not share the source's stream
    /// or GDI+ object, so the caller may dispose it (and the source) on its own.
    /// </summary>
    public static class SafeBitmap
    {
        /// <summary>
        /// A new bitmap of Source's size and resolution with Source drawn into it; with KeepAlpha
        /// its pixels keep their transparency (32 bpp ARGB), otherwise 24 bpp RGB.
        /// </summary>
        public static Bitmap NewBitmap(Image Source, bool KeepAlpha)
        {
            Bitmap copy = new Bitmap(Source.Width, Source.Height, KeepAlpha ? PixelFormat.Format32bppArgb : PixelFormat.Format24bppRgb);
            copy.SetResolution(Source.HorizontalResolution, Source.VerticalResolution);
            using (Graphics graphics = Graphics.FromImage(copy))
            {
                graphics.DrawImage(Source, 0, 0, Source.Width, Source.Height);
            }
            return copy;
        }
    }
}
