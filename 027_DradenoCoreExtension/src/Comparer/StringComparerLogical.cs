/*
 * Sorts strings in logical order through the Windows Shlwapi compare, where digit runs count as
 * numbers, so "a2" comes before "a10". Descending order swaps the two arguments rather than
 * negating the result.
 */
namespace Dradeno.Core.Extension.Comparer
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Security;
    using System.Security.Permissions;
    using Dradeno.Core.Extension.NetFx.Collections;

    internal class StringComparerLogical : IComparer
    {
        internal StringComparerLogical()
        {
        }

        internal ListSortDirection Direction { get; set; }

        /// <summary>
        /// Non-string values are turned into text first; a null object becomes an empty string.
        /// </summary>
        public int Compare(object x, object y) => CompareString(Convert.ToString(x), Convert.ToString(y), Direction);

        internal static int CompareString(string value01, string value02, ListSortDirection listSortDirection) => listSortDirection == ListSortDirection.Descending ? NativeMethods.StrCmpLogicalW(value02, value01) : NativeMethods.StrCmpLogicalW(value01, value02);
    }
}
