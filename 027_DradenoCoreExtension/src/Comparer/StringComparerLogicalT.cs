namespace Dradeno.Core.Extension.Comparer
{
    using System;
    using System.Collections.Generic;
    using Dradeno.Core.Extension.NetFx.Collections;

    /// <summary>
    /// Builds the compare key by joining several extracted values.
    /// </summary>
    internal sealed class StringComparerLogicalT<T> : StringComparerLogical, IComparer<T>
    {
        private readonly List<Func<T, object>> extractValues;

        /// <summary>
        /// Without extractors, Compare falls back to comparing by ToString.
        /// </summary>
        internal StringComparerLogicalT()
        {
        }

        internal StringComparerLogicalT(params Func<T, object>[] extractValues) : this()
        {
            this.extractValues = new List<Func<T, object>>();
            if (!extractValues.IsNullOrEmpty())
                this.extractValues.AddRange(extractValues);
        }

        //--- the compare value may be extracted from multiple properties (using extractValues)
        public int Compare(T x, T y)
        {
            if (!extractValues.IsNullOrEmpty())
            {
                string value01 = null;
                string value02 = null;
                extractValues.ForEach(t =>
                {
                    // Null values add nothing, so ("ab", "c") and ("a", "bc") give the same key
                    // and compare equal.
                    value01 += t(x);
                    value02 += t(y);
                });

                return CompareString(value01, value02, Direction);
            }

            return base.Compare(x, y);
        }
    }
}
