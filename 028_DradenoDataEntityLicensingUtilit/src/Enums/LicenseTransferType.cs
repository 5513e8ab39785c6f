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
        TransferTo
    }
}
