namespace Dradeno.Core.Extension.Utils
{
    using System.Diagnostics;

    [DebuggerStepThrough]
    internal static class HashCodeUtil
    {
        /// <summary>
        /// Combines the hash codes; the order of the values counts.
        /// </summary>
        internal static int Combine(params int[] hashCodes)
        {
            unchecked
            {
                int hash = 17;
                foreach (var hashCode in hashCodes)
                    hash = hash * 31 + hashCode;
                return hash;
            }
        }
    }
}
