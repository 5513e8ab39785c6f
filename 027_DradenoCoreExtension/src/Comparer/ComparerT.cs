/*
 * Compares two entities by one value taken from each through a selector, for sorting in either
 * direction. String values go to the logical string compare, which applies the direction itself.
 * Other values put defaults first and otherwise use IComparable.CompareTo, with the arguments
 * swapped for descending order.
 */
namespace Dradeno.Core.Extension.Comparer
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;

    internal class ComparerT<TEntity, TPropertyValue> : IComparer<TEntity> where TPropertyValue : IComparable
    {
        private readonly bool isString;
        private readonly Func<TEntity, TPropertyValue> propertySelector;
        private readonly ListSortDirection sortDirection;

        internal ComparerT(Func<TEntity, TPropertyValue> propertySelector = null, ListSortDirection direction = ListSortDirection.Ascending)
        {
            isString = typeof(TPropertyValue) == typeof(string);
            this.propertySelector = propertySelector;
            sortDirection = direction;
        }

        public int Compare(TEntity x, TEntity y)
        {
            var xVal = propertySelector.Invoke(x);
            var yVal = propertySelector.Invoke(y);
            if (isString)
                return StringComparerLogical.CompareString(xVal as string, yVal as string, sortDirection);

            // Default values sort first in both directions. For value types the default counts
            // too, so with int values x = 0 and y = -5 the result is -1, and 0 sorts before -5.
            if(EqualityComparer<TPropertyValue>.Default.Equals(xVal, default(TPropertyValue)) && EqualityComparer<TPropertyValue>.Default.Equals(yVal, default(TPropertyValue)))
                return 0;
            if(EqualityComparer<TPropertyValue>.Default.Equals(xVal, default(TPropertyValue)))
                return -1;
            if(EqualityComparer<TPropertyValue>.Default.Equals(yVal, default(TPropertyValue)))
                return 1;

            if (sortDirection == ListSortDirection.Descending)
                return yVal.CompareTo(xVal);
            else
                return xVal.CompareTo(yVal);
        }
    }
}
