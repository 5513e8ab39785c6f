/*
 * Classifies a license as a first activation and merges an updated license collection into an
 * existing one in place, recursing into the swapped-in and transferred sub-collections.
 */
namespace Dradeno.Data.Entity.LicensingUtility.Extension.Temporary
{
    using System.Collections.ObjectModel;
    using System.Diagnostics;
    using System.Linq;

    using Dradeno.Core.Extension.NetFx.Collections;
    using Dradeno.Core.Extension.NetFx.Collections.Generic;
    using Dradeno.Data.Entity.LicensingUtility.Enums;
    using Dradeno.Data.Entity.LicensingUtility.Temporary;

    using JetBrains.Annotations;

    [DebuggerStepThrough]
    internal static class LicenseExtension
    {
        internal static bool IsActivation([CanBeNull] this License @this, [CanBeNull] LicenseContainer container)
        {
            if (@this == null || container == null)
            {
                return false;
            }

            // Example: a license with TransferType None and UpdateSequenceNo 1 in a non-softlock
            // container is an activation; sequence 2, any transfer type or a softlock container is
            // not.
            return container.IsSoftlock() == false && @this.TransferType == LicenseTransferType.None &&
                   @this.UpdateSequenceNo == 1;
        }

        internal static void Update(
            [CanBeNull] this ObservableCollection<License> @this,
            [CanBeNull] ObservableCollection<License> updates)
        {
            if (@this == null)
            {
                return;
            }

            if (updates == null)
            {
                return;
            }

            if (@this.IsNullOrEmpty() && updates.IsNullOrEmpty())
            {
                return;
            }

            // Remove license.
            @this.RemoveAllEx(t => updates.Contains(t) == false);

            // Apply other changes.
            @this.ForEach(
                t =>
                    {
                        // Licenses are paired here by LicenseOrderId, but removal and adding use
                        // Contains, which relies on License equality. Removal runs first, so only
                        // kept licenses are updated, and new ones are added last, so they are not
                        // updated against themselves.
                        var update = updates.FirstOrDefault(e => e.LicenseOrderId == t.LicenseOrderId);
                        if (update == null)
                        {
                            return;
                        }

                        // Check Transfereds.
                        Update(t.SwappedIns, update.SwappedIns);
                        Update(t.Transferreds, update.Transferreds);

                        t.Update(update, false);
                        // Runs only after both sub-collections and the license itself have been
                        // updated.
                        t.ProcessLicensingState();
                    });

            // Add new licenses.
            updates.Where(t => @this.Contains(t) == false).ForEach(t => { @this.Add(t); });
        }
    }
}
