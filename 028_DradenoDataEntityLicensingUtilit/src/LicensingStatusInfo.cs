/*
 * Copies the key, customer, hardlock number, state and transfer data of a license into read-only
 * properties when built, so later changes to that license do not show in the snapshot.
 */
namespace Dradeno.Data.Entity.LicensingUtility
{
    using System;
    using System.Diagnostics;

    using Dradeno.Data.Entity.LicensingUtility.Enums;
    using Dradeno.Data.Entity.LicensingUtility.Temporary;

    /// <summary>
    /// The status of a license at the time it was asked for.
    /// </summary>
    [DebuggerStepThrough]
    internal class LicensingStatusInfo
    {
        /// <summary>
        /// State is copied as last set on the license; nothing is worked out again here.
        /// </summary>
        internal LicensingStatusInfo(License license)
        {
            LicenseKey = license?.LicenseKey;
            CustomerName = license?.CustomerName;
            HardlockNo = license?.HardlockNo;
            // A null license gives NotAvailable with transfer type None, and every other property
            // stays null.
            State = license?.State ?? LicensingState.NotAvailable;
            TransferType = license?.TransferType ?? LicenseTransferType.None;
            TransferUntilUtc = license?.TransferUntilUtc;
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string CustomerName { get; }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int? HardlockNo { get; }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string LicenseKey { get; }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal LicensingState State { get; }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal LicenseTransferType TransferType { get; }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal DateTime? TransferUntilUtc { get; }
    }
}
