// Stand-in for WW.Drawing's GdiBitmap: a System.Drawing image held for an image definition.
namespace WW.Drawing
{
    public class GdiBitmap
    {
        public System.Drawing.Image Image { get; private set; }

        public GdiBitmap(System.Drawing.Image image)
        {
            Image = image;
        }
    }
}
