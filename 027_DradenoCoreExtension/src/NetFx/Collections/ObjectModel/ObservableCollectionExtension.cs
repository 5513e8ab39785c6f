using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;

namespace Dradeno.Core.Extension.NetFx.Collections.ObjectModel
{
    /// <summary>
    /// Extension methods for <see cref="ObservableCollection{T}"/> class are defined here.
    /// </summary>
    [DebuggerStepThrough]
    internal static class ObservableCollectionExtension
    {
        /// <summary>
        /// Sorts the elements in a whole <see cref="ObservableCollection{T}"/> using the specified comparer.
        /// </summary>
        /// <param name="this">The <see cref="ObservableCollection{T}" /> instance that will be sorted where the elements have the type <typeparamref name="T"/>.</param>
        /// <param name="comparer">The <see cref="IComparer{T}" /> implementation to use when comparing elements, or null to use the default comparer <see cref="Comparer{T}.Default"/>.</param>
        internal static void Sort<T> ( this ObservableCollection<T> @this, IComparer<T> comparer )
        {
            // A snapshot is sorted, and then items are moved in place so that bound views receive
            // Move notifications instead of a Reset.
            var list = new List<T> ( @this );

            list.Sort ( comparer );

            for ( var i = 0; i < list.Count; i++ )
            {
                var j = i;
                while ( !EqualityComparer<T>.Default.Equals ( @this [ j ], list [ i ] ) )
                    j++;
                @this.Move ( j, i );
            }
        }
    }
}
