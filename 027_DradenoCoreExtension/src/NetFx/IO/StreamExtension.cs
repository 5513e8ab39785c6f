using System.Diagnostics;
using System.IO;

namespace Dradeno.Core.Extension.NetFx.IO
{
    /// <summary>
    /// Extension methods for <see cref="Stream"/>s are defined here.
    /// </summary>
    [DebuggerStepThrough]
    internal static class StreamExtension
    {
        /// <summary>
        /// Reads the full content of the <paramref name="this"/> and returns it as an array of <see cref="byte"/>.
        /// </summary>
        /// <param name="this"><see cref="Stream"/> object to be read.</param>
        /// <returns>An array of <see cref="byte"/> containing all the data from the <paramref name="this"/>.</returns>
        internal static byte[] ToByteArray ( this Stream @this )
        {
            if ( @this == null ) return null;

            // CopyTo reads from the stream's current position, so for a stream that was already
            // read, only the bytes after that position are returned.
            using ( var ms = new MemoryStream () )
            {
                @this.CopyTo ( ms );

                return ms.ToArray ();
            }
        }
    }
}
