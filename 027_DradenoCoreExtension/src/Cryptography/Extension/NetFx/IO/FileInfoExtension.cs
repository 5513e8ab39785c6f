namespace Dradeno.Cryptography.Extension.NetFx.IO
{
    using System.Diagnostics;
    using System.IO;

    /// <summary>
    /// Provides hash extension methods for <see cref="FileInfo"/>.
    /// </summary>
    [DebuggerStepThrough]
    internal static class FileInfoExtension
    {
        /// <summary>
        /// SHA-256 of the file's bytes, the same string as for the bytes themselves; NULL when the
        /// file does not exist.
        /// </summary>
        internal static string GetHashSha256String(this FileInfo @this)
        {
            if (@this == null || !@this.Exists)
                return null;

            return File.ReadAllBytes(@this.FullName).GetHashSha256String();
        }
    }
}
