/*
 * Two helpers on license containers: one picks the id that identifies a container's origin, the
 * other tells whether the container is a softlock file.
 */
namespace Dradeno.Data.Entity.LicensingUtility.Extension.Temporary
{
    using System.Diagnostics;

    using Dradeno.Core.Extension.NetFx;
    using Dradeno.Data.Entity.LicensingUtility.Enums;
    using Dradeno.Data.Entity.LicensingUtility.Temporary;

    using JetBrains.Annotations;

    [DebuggerStepThrough]
    internal static class LicenseContainerExtension
    {
        [CanBeNull]
        internal static System.Guid? GetParentOrLocalId([CanBeNull] this LicenseContainer @this)
        {
            if (@this == null)
            {
                return null;
            }

            // Falls back to the container's own id when the parent id counts as empty under
            // IsNullOrEmpty.
            return @this.ParentLicenseContainerId.IsNullOrEmpty()
                       ? @this.LicenseContainerId
                       : @this.ParentLicenseContainerId;
        }

        internal static bool IsSoftlock([CanBeNull] this LicenseContainer @this)
        {
            // A null container gives false.
            return @this?.FileType == LicensingFileType.Softlock;
        }
    }
}
