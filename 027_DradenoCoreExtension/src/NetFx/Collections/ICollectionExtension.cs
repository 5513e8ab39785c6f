using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Dradeno.Core.Extension.NetFx.Collections
{
    /// <summary>
    /// Extension methods for types derived from <see cref="ICollection"/> interface are defined here.
    /// </summary>
    internal static class ICollectionExtension
    {
        /// <summary>
        /// Converts a <see cref="ICollection"/> to a <see cref="List"/> of <typeparamref name="T"/>.
        /// </summary>
        /// <param name="this">The ICollection instance that contains the elements to be type casted.</param>
        /// <returns>
        ///     A <see cref="List"/> of <typeparamref name="T"/> 
        ///     that contains elements from the input sequence.
        /// </returns>
        internal static List<T> ToList<T> ( this ICollection @this )
        {
            if ( @this == null ) return null;

            // Cast throws InvalidCastException on the first element that is not a T.
            return @this.Cast<T> ().ToList ();
        }
    }
}
