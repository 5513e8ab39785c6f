using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace Dradeno.Core.Extension.NetFx.Collections.Generic
{
    /// <summary>
    /// Extension methods for <see cref="Dictionary{TKey, TValue}"/> class are defined here.
    /// </summary>
    [DebuggerStepThrough]
    internal static class DictionaryTExtension
    {
        /// <summary>
        /// Determines whether <paramref name="this" /> instance is null or empty.
        /// </summary>
        /// <param name="this">The dictionary to be tested.</param>
        /// <returns>
        ///   <c>true</c> if the <paramref name="this"/> instance is empty or null, otherwise <c>false</c>.
        /// </returns>
        internal static Boolean IsNullOrEmpty<TKey, TValue> ( this Dictionary<TKey, TValue> @this )
        {
            // Count is read directly, so no enumerator is created.
            return @this == null || @this.Count < 1;
        }
    }
}
