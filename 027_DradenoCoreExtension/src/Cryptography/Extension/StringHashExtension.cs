namespace Dradeno.Cryptography.Extension
{
    using System.Diagnostics;
    using System.Security.Cryptography;
    using System.Text;

    /// <summary>
    /// Provides hash extension methods for <see cref="string"/> and byte arrays.
    /// </summary>
    [DebuggerStepThrough]
    internal static class StringHashExtension
    {
        /// <summary>
        /// SHA-256 of the UTF-8 bytes as lower case hex string; NULL gives NULL.
        /// </summary>
        internal static string GetHashSha256String(this string @this)
        {
            return @this == null ? null : Encoding.UTF8.GetBytes(@this).GetHashSha256String();
        }

        internal static string GetHashSha256String(this byte[] @this)
        {
            if (@this == null)
                return null;

            using (var sha256 = SHA256.Create())
            {
                var builder = new StringBuilder();
                foreach (var b in sha256.ComputeHash(@this))
                    builder.Append(b.ToString("x2"));
                return builder.ToString();
            }
        }
    }
}
