/*
 * Turns a device detail into a "Name - value" string that serves as input for hardware hashing.
 */
namespace Dradeno.Data.Entity.LicensingUtility.Extension.Temporary
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;

    using Dradeno.Core.Extension.Comparer;
    using Dradeno.Core.Extension.NetFx.Collections.Generic;
    using Dradeno.Data.Entity.LicensingUtility.Temporary;

    using JetBrains.Annotations;

    [DebuggerStepThrough]
    internal static class DeviceDetailExtension
    {
        internal static string GetHashRelevantStringRepresentation([CanBeNull] this DeviceDetail @this)
        {
            if (@this == null)
            {
                return null;
            }

            var value = String.Empty;
            // For array values each non-null element is replaced by its hash code as text and the
            // list is sorted, so element order does not change the string; null elements are
            // skipped.
            if (@this.Type.IsArray)
            {
                var values = new List<string>();
                if (@this.Value is Array array)
                {
                    foreach (var t in array)
                    {
                        if (t != null)
                        {
                            values.Add(Convert.ToString(t.GetHashCode()));
                        }
                    }
                }

                values.Sort(new StringComparerLogicalT<string>());
                value = values.ConcatEx();
            }
            else
            {
                value = Convert.ToString(@this.Value);
            }

            // Example: Name "Size" with Value 500 gives "Size - 500"; a null Value leaves nothing
            // after the dash.
            return $"{@this.Name} - {value}";
        }
    }
}
