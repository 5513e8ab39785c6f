namespace Dradeno.Data.Entity.LicensingUtility.Extension.Enums
{
    using Dradeno.Data.Entity.LicensingUtility.Enums;

    /// <summary>
    ///     The <see cref="LicensingFileType" /> extension class.
    /// </summary>
    internal static class LicensingFileTypeExtension
    {
        /// <summary>
        ///     Get file extension by <paramref name="this" /> file type.
        /// </summary>
        /// <param name="this">The <see cref="LicensingFileType" /> instance.</param>
        /// <returns>The file extension.</returns>
        internal static string GetFileExtension(this LicensingFileType @this)
        {
            // Returns the extension without a leading dot. An undefined value gives an empty
            // string.
            switch (@this)
            {
                case LicensingFileType.Customer2Calmevex:
                    return "k2w";

                case LicensingFileType.Fingerprint:
                    return "wid";

                case LicensingFileType.Softlock:
                    return "wlic";

                case LicensingFileType.TransferBack:
                    return "z2b";

                case LicensingFileType.TransferTo:
                    return "b2z";

                case LicensingFileType.Calmevex2Customer:
                    return "w2k";

                default:
                    return string.Empty;
            }
        }
    }
}
