// Stand-in for SharpDX.Direct3D9 (Direct3D 9 is a device): a plain stand-in that lets the 3D code
// run without drawing. A back buffer is blank (white), so a saved view is a
// white image of the view's size.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace SharpDX.Direct3D9
{
    /// <summary>
    /// Saves the surface through System.Drawing, so every image file format other than Jpg and Png
    /// comes out as BMP in this stub, unlike Direct3D 9, which writes formats such as DDS and TGA
    /// as themselves.
    /// </summary>
    public class Surface : Resource
    {
        public Surface(Device device, int width, int height) : base(device)
        {
            Description = new SurfaceDescription { Width = Math.Max(width, 1), Height = Math.Max(height, 1), Format = Format.X8R8G8B8 };
        }

        public SurfaceDescription Description { get; private set; }

        private static ImageFormat GetFormat(ImageFileFormat format)
        {
            switch (format)
            {
                case ImageFileFormat.Jpg: return ImageFormat.Jpeg;
                case ImageFileFormat.Png: return ImageFormat.Png;
                default: return ImageFormat.Bmp;
            }
        }

        private static void Save(Surface surface, Stream stream, ImageFileFormat format)
        {
            using (Bitmap bitmap = new Bitmap(surface.Description.Width, surface.Description.Height))
            {
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    g.Clear(Color.White);
                }
                bitmap.Save(stream, GetFormat(format));
            }
        }

        public static void ToFile(Surface surface, string fileName, ImageFileFormat format)
        {
            using (FileStream stream = new FileStream(fileName, FileMode.Create, FileAccess.Write))
            {
                Save(surface, stream, format);
            }
        }

        public static DataStream ToStream(Surface surface, ImageFileFormat format)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                Save(surface, stream, format);
                return DataStream.Create(stream.ToArray(), true, false);
            }
        }
    }
}
