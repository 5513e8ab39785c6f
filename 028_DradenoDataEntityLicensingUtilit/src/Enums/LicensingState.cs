namespace Dradeno.Data.Entity.LicensingUtility.Enums
{
    public enum LicensingState
    {
        /// <summary>
        /// The default value of an uninitialized state.
        /// </summary>
        Unknown = 0,

        Licensed, // Activation check succeed.

        NotLicensed,

        NotActive,

        VirtualEnvironmentNotLicensed,

        RemoteSessionNotLicensed,

        Removed, // Activation check not done because of license removing.

        NotFound,

        Transferred, // Activation check not done because of license transfer.

        InvalidHardware, // Activation check succeed, but hardware not found.

        EnvironemtDateTimeInvalid,

        Expired,

        SwappedInExpired,

        TransferredBack, // License imported and is now active.

        IsExpiredUsage, // The allowed runtime is used up.

        // Names the license manager and its callers use for the values above.
        Available = Licensed,

        NotAvailable = NotFound,

        IsExpiredTime = Expired,

        SoftlockHardwareChanged = InvalidHardware
    }
}
