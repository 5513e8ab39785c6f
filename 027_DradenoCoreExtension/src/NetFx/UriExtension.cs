using System;
using System.Diagnostics;

namespace Dradeno.Core.Extension.NetFx
{
    /// <summary>
    /// Extension methods for <see cref="Uri"/> class are defined here.
    /// </summary>
    [DebuggerStepThrough]
    internal static class UriExtension
    {
        /// <summary>
        /// Determines whether two specified <see cref="Uri"/>s, have the same absolute path.
        /// </summary>
        /// <param name="this">An object to compare, or null.</param>
        /// <param name="fullName">
        ///     An object to compare, the full name of a candidate. This parameter comes
        ///     from a database so can be null.
        /// </param>
        /// <returns>Indicates whether <paramref name="this"/> is equal to fullName parameter.</returns>
        internal static bool IsSamePath ( this Uri @this, String fullName )
        {
            // A null or empty name from the database counts as no match, so the Uri constructor is
            // never given an empty string.
            if ( @this == null || fullName.IsNullOrEmpty () ) return false;

            // The name is parsed as an absolute Uri, so a relative or malformed value throws. The
            // comparison is done on AbsoluteUri, so differences in escaping or in how a file path
            // is written do not matter.
            return new Uri ( fullName ).AbsoluteUri.EqualsEx ( true, @this.AbsoluteUri );
        }
    }
}
