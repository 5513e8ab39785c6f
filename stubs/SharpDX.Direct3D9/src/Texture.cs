// Stand-in for SharpDX.Direct3D9 (Direct3D 9 is a device): a plain stand-in that lets the 3D code
// run without drawing. A texture keeps only its file name and size: the
// size given, else the image file's own, else 0 when the file cannot be read.
using System;
using System.Drawing;

namespace SharpDX.Direct3D9
{
    public class Texture : BaseTexture
    {
        private SurfaceDescription mDescription;

        private Texture(Device device, string fileName, int width, int height) : base(device)
        {
            FileName = fileName;
            if ((width <= 0 || height <= 0) && System.IO.File.Exists(fileName))
            {
                try
                {
                    using (Image image = Image.FromFile(fileName))
                    {
                        if (width <= 0) width = image.Width;
                        if (height <= 0) height = image.Height;
                    }
                }
                catch (Exception)
                {
                }
            }
            mDescription = new SurfaceDescription { Width = Math.Max(width, 0), Height = Math.Max(height, 0), Format = Format.A8R8G8B8 };
        }

        public string FileName { get; private set; }

        public SurfaceDescription GetLevelDescription(int level)
        {
            return mDescription;
        }

        public static Texture FromFile(Device device, string filename)
        {
            return new Texture(device, filename, 0, 0);
        }

        public static Texture FromFile(Device device, string filename, Usage usage, Pool pool)
        {
            return new Texture(device, filename, 0, 0);
        }

        public static Texture FromFile(Device device, string filename, int width, int height, int levelCount, Usage usage, Format format, Pool pool, Filter filter, Filter mipFilter, int colorKey)
        {
            return new Texture(device, filename, width, height);
        }
    }
}
