/*
 * Selects the details of a device whose names are listed in FingerprintExtension.DeviceTypeData
 * for its device type, then reduces them to one SHA-256 string. GetRelevantDetailsHashed calls
 * GetRelevantDetails, which calls IsRelevantDetail for each detail.
 */
namespace Dradeno.Data.Entity.LicensingUtility.Extension.Temporary
{
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Linq;

    using Dradeno.Core.Extension.Comparer;
    using Dradeno.Core.Extension.NetFx.Collections;
    using Dradeno.Core.Extension.NetFx.Collections.Generic;
    using Dradeno.Cryptography.Extension;
    using Dradeno.Data.Entity.LicensingUtility.Enums;
    using Dradeno.Data.Entity.LicensingUtility.Temporary;

    using JetBrains.Annotations;

    [DebuggerStepThrough]
    internal static class DeviceExtension
    {
        [CanBeNull]
        internal static List<DeviceDetail> GetRelevantDetails([CanBeNull] this Device @this)
        {
            // Returns null for a null device and for null or empty Details: on a null device the
            // null-propagated result is null, which is not false.
            return @this?.Details.IsNullOrEmpty() != false
                       ? null
                       : @this.Details.Where(t => t.IsRelevantDetail(@this.DeviceType)).ToList();
        }

        internal static string GetRelevantDetailsHashed([CanBeNull] this Device @this)
        {
            if (@this == null)
            {
                return null;
            }

            var details = @this.GetRelevantDetails();
            var hashList = new List<string>();
            details?.ForEach(t => { hashList.Add(t.GetHashRelevantStringRepresentation()); });
            // Sorting makes the hash independent of detail order; a device with no relevant
            // details still gets hashed rather than returning null.
            hashList.Sort(new StringComparerLogicalT<string>());

            return hashList.ConcatEx().GetHashSha256String();
        }

        internal static bool IsRelevantDetail([CanBeNull] this DeviceDetail @this, DeviceType deviceType)
        {
            // A type with no entry, such as Bios, makes every detail irrelevant.
            if (!FingerprintExtension.DeviceTypeData.TryGetValue(deviceType, out var propertyNames))
            {
                return false;
            }

            return propertyNames.Contains(@this.Name);
        }
    }
}
