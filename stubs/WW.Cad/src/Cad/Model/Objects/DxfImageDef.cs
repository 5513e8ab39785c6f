// Stand-in for WW.Cad's DxfImageDef: an IMAGEDEF object (OBJECTS section) naming an image file;
// the bitmap itself is held in memory only, DXF keeps just the file name and size.
using WW.Drawing;
using WW.Math;

namespace WW.Cad.Model.Objects
{
    public class DxfImageDef : DxfHandledObject
    {
        public string Filename { get; set; }
        /// <summary>
        /// Size in pixels.
        /// </summary>
        public Size2D Size { get; set; }
        public bool ImageIsLoaded { get; set; }
        /// <summary>
        /// Never null; its Image is null while no bitmap is set or could be loaded.
        /// </summary>
        public GdiBitmap Bitmap { get; private set; }

        public DxfImageDef(DxfModel model)
        {
            Filename = "";
            Bitmap = new GdiBitmap(null);
        }

        public void SetBitmap(GdiBitmap bitmap)
        {
            Bitmap = bitmap ?? new GdiBitmap(null);
            if (Bitmap.Image != null)
                Size = new Size2D(Bitmap.Image.Width, Bitmap.Image.Height);
        }
    }
}
