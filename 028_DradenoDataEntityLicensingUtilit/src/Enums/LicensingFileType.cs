namespace Dradeno.Data.Entity.LicensingUtility.Enums
{
    /// <summary>
    /// Each value maps to its file extension in GetFileExtension. A new value needs a case there,
    /// or it gets an empty extension.
    /// </summary>
    internal enum LicensingFileType
    {
        Calmevex2Customer = 1,

        Customer2Calmevex = 2,

        /// <summary>The hardware fingerprint file.</summary>
        Fingerprint = 3,

        /// <summary>
        /// Containers of this type are never counted as activations.
        /// </summary>
        Softlock = 4,

        /// <summary>The transfer file (if license transferring and not staying licensed at this machine).</summary>
        TransferTo = 5,

        /// <summary>The transfer back file (if license transferring and going licensed back at this machine).</summary>
        TransferBack = 6,

        /// <summary>A container read from a dongle rather than from a file.</summary>
        Dongle = 7,

        /// <summary>The activation file (w2k) that the maker sends to the customer.</summary>
        ActivationFile = Calmevex2Customer
    }
}
