using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

using Dradeno.Core.Extension.NetFx.Collections.Generic;

namespace Dradeno.Core.Extension.NetFx.Collections
{
    /// <summary>
    /// Extension methods for types derived from <see cref="IEnumerable"/> interface are defined here.
    /// </summary>
    [DebuggerStepThrough]
    internal static class IEnumerableExtension
    {
        /// <summary>
        /// Attempts to find the given type in the collection.
        /// </summary>
        /// <typeparam name="TElement">Collection will be searched for.</typeparam>
        /// <param name="this">The <see cref="IEnumerable"/> in which the specified element is to be searched.</param>
        /// <param name="element">The value being searched for in the collection when found, otherwise value will be default.</param>
        /// <returns>
        ///     <c>true</c> if the element is found in the collection, <paramref name="element"/> will contains
        ///     the first occurence of <typeparamref name="TElement"/> otherwise <c>false</c> and the
        ///     <paramref name="element"/> parameter will contain null.
        /// </returns>
        /// <seealso cref="IList.IndexOf(Object)"/>
        /// <seealso cref="IList.Contains(Object)"/>
        internal static Boolean GetWhenContains<TElement> ( this IEnumerable @this, out TElement element )
        {
            // The out value is set before any early return, so it always holds default(TElement)
            // on failure.
            element = default ( TElement );
            if ( @this.IsNullOrEmpty () ) return false;

            // Matching is by type, not equality, so the first element that is a TElement wins.
            // Null items never match.
            foreach ( var item in @this )
                if ( item is TElement val )
                {
                    element = val;
                    return true;
                }

            return false;
        }

        /// <summary>
        /// Attempts to find the given type in the collection.
        /// </summary>
        /// <typeparam name="TElement">Collection will be searched for.</typeparam>
        /// <param name="this">The <see cref="IEnumerable"/> in which the specified element is to be searched.</param>
        /// <returns>The element will be searched in collection when found, otherwise null.</returns>
        /// <seealso cref="IList.IndexOf(Object)"/>
        /// <seealso cref="IList.Contains(Object)"/>
        internal static TElement GetWhenContains<TElement> ( this IEnumerable @this )
        {
            if ( @this.IsNullOrEmpty () ) return default ( TElement );

            foreach ( var item in @this )
                if ( item is TElement val ) return val;

            return default ( TElement );
        }

        /// <summary>
        /// Determines whether a collection is null or empty or not.
        /// </summary>
        /// <param name="this">The collection that will be tested whether it is null or empty.</param>
        /// <returns>
        ///     <see langword="True" /> if the <see cref="IEnumerable"/> is null or empty; otherwise, <see langword="false" />.
        /// </returns>
        internal static Boolean IsNullOrEmpty ( this IEnumerable @this )
        {
            // Only the first MoveNext is called, so a lazy sequence is not fully enumerated. The
            // enumerator is not disposed here.
            if ( @this == null ) return true;
            var enumerator = @this.GetEnumerator ();
            while ( enumerator.MoveNext () )
                return false;

            return true;
        }
    }
}
