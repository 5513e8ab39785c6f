namespace Dradeno.Cryptography
{
    using System.Diagnostics;
    using System.Security;

    /// <summary>
    /// The keys of the licensing: the master key that callers present, and the keys and salt that
    /// license, activation and fingerprint files are secured with. The maker's key values are not
    /// part of this source, so every key is empty and each check that needs one refuses.
    /// </summary>
    [DebuggerStepThrough]
    internal static class SecurityKey
    {
        internal static SecureString MasterKeyLicensing => null;

        internal static SecureString JsonKeyLicensing => null;

        internal static SecureString JsonSaltLicensing => null;

        internal static SecureString ZipPasswordLicensing => null;
    }
}
