namespace Dradeno.Data.Entity.LicensingUtility.Enums
{
    public enum LicenseTransferType
    {
        /// <summary>
        /// Only None, together with sequence number 1, qualifies as an activation in IsActivation.
        /// </summary>
        None = 0,
        SwapIn,
        TransferBack,
        TransferTo,

        /// <summary>A license swapped in from another machine.</summary>
        Receiving = SwapIn,

        /// <summary>A license going back to the machine it was swapped in from.</summary>
        Transferring = TransferBack
    }
}
