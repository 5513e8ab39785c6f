namespace Dradeno.Core.Extension.Comparer
{
    using System;
    using System.Collections.Generic;
    using Dradeno.Core.Extension.NetFx.Collections;

    /// <summary>
    /// Compares by several extracted values, one after the other.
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
                foreach (var t in extractValues)
                {
                    // Each extracted value is compared on its own; the first difference decides.
                    int result = CompareString(string.Concat(t(x)), string.Concat(t(y)), Direction);
                    if (result != 0)
                        return result;
                }

                return 0;
            }

            return base.Compare(x, y);
        }
    }
}
