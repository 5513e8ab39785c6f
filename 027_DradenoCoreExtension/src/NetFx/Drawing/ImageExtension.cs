using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace Dradeno.Core.Extension.NetFx.Drawing
{
    /// <summary>
    /// Extension methods for <see cref="Image"/>s are defined here.
    /// </summary>
    [DebuggerStepThrough]
    internal static class ImageExtension
    {
        /// <summary>
        /// Resizes the <paramref name="this"/> according to the specified parameters.
        /// </summary>
        /// <param name="this">Image to be resized.</param>
        /// <param name="width">The width to resize the image to.</param>
        /// <param name="height">The height to resize the image to.</param>
        /// <param name="result">The <see cref="Byte"/> data of the result image.</param>
        /// <param name="preserveAspectRatio">Whether to maintain the aspect ratio of the image or not.</param>
        /// <returns>Resized image contains the given sizes.</returns>
        internal static Image ResizeImage ( this Image @this, Int32 width, Int32 height, out Byte[] result, Boolean preserveAspectRatio = true )
        {
            Int32 newWidth;
            Int32 newHeight;
            Bitmap retVal;

            // One scale factor, the smaller of the two ratios, is applied to both sides so the
            // image fits inside width by height. For example, 800x600 into 400x400 uses 0.5 and
            // gives 400x300.
            if ( preserveAspectRatio )
            {
                var originalWidth = @this.Width;
                var originalHeight = @this.Height;

                var percentWidth = ( Single ) width / ( Single ) originalWidth;
                var percentHeight = ( Single ) height / ( Single ) originalHeight;
                var percentSize = percentHeight < percentWidth ? percentHeight : percentWidth;

                // Casting to Int32 truncates toward zero, so a side can end up one pixel short, or
                // 0 for very thin images, and a 0 makes the Bitmap constructor throw.
                newWidth = ( Int32 ) ( originalWidth * percentSize );
                newHeight = ( Int32 ) ( originalHeight * percentSize );
            }
            else
            {
                newWidth = width;
                newHeight = height;
            }

            retVal = new Bitmap ( @this, newWidth, newHeight );
            // The out bytes are always PNG, whatever format the source image had. The caller owns
            // the returned Bitmap and must dispose it.
            result = retVal.ToByteArray ();

            return retVal;
        }

        /// <summary>
        ///  Gets a byte array, represents this image.
        /// </summary>
        /// <param name="this">Image instance to be converted.</param>
        /// <returns>Byte array gor the given image.</returns>
        internal static Byte[] ToByteArray ( this Image @this )
        {
            // A null image gives null instead of throwing.
            if ( @this == null ) return null;

            using ( var ms = new MemoryStream () )
            {
                // Convert Image to byte[]  
                @this.Save ( ms, ImageFormat.Png );

                return ms.ToArray ();
            }
        }
    }
}
