namespace Dradeno.Cryptography.Extension.Security
{
    using System;
    using System.Diagnostics;
    using System.Runtime.InteropServices;
    using System.Security;

    /// <summary>
    /// Provides extension methods for <see cref="SecureString"/>.
    /// </summary>
    [DebuggerStepThrough]
    internal static class SecureStringExtension
    {
        /// <summary>
        /// Compares the contents; two NULL instances are equal, NULL and an instance are not.
        /// </summary>
        [SecuritySafeCritical]
        internal static bool IsEqualTo(this SecureString @this, SecureString other)
        {
            if (@this == null || other == null)
                return @this == null && other == null;

            return IsEqualTo(@this, other.ToManagedString());
        }

        [SecuritySafeCritical]
        internal static bool IsEqualTo(this SecureString @this, string other)
        {
            var value = @this.ToManagedString();
            if (value == null || other == null)
                return value == null && other == null;

            // Every character is compared, so the time taken does not tell where they differ.
            int difference = value.Length ^ other.Length;
            for (int i = 0; i < Math.Min(value.Length, other.Length); i++)
                difference |= value[i] ^ other[i];

            return difference == 0;
        }

        internal static bool IsNullOrEmpty(this SecureString @this)
        {
            return @this == null || @this.Length == 0;
        }

        [SecuritySafeCritical]
        internal static string ToManagedString(this SecureString @this)
        {
            if (@this == null)
                return null;

            var pointer = Marshal.SecureStringToGlobalAllocUnicode(@this);
            try
            {
                return Marshal.PtrToStringUni(pointer);
            }
            finally
            {
                Marshal.ZeroFreeGlobalAllocUnicode(pointer);
            }
        }

        /// <summary>
        /// NULL gives NULL; the result is read-only.
        /// </summary>
        [SecuritySafeCritical]
        internal static SecureString ToSecureString(this string @this)
        {
            if (@this == null)
                return null;

            var secure = new SecureString();
            foreach (char c in @this)
                secure.AppendChar(c);
            secure.MakeReadOnly();
            return secure;
        }
    }
}
