/*
 * Platform invoke declarations for Windows functions in Shlwapi.dll and user32.dll, so any code
 * that calls them runs only on Windows. StrCmpLogicalW backs the logical string sort of the
 * comparers.
 */
namespace Dradeno.Core.Extension
{
    using System;
    using System.Diagnostics;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;
    using System.Security.Permissions;
    using System.Text;

    [DebuggerStepThrough]
    internal static class NativeMethods
    {
        [DllImport("Shlwapi.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        internal static extern int StrCmpLogicalW(string psz1, string psz2);


        [DllImport("Shlwapi.dll", CharSet = CharSet.Unicode, ThrowOnUnmappableChar = true)]
        internal static extern Int64 StrFormatByteSize(long fileSize,
            [MarshalAs(UnmanagedType.LPWStr)] StringBuilder buffer,
            int bufferSize);

        /// <summary>
        /// Returns the system metric or setting chosen by nIndex.
        /// </summary>
        [DllImport("user32.dll")]
        internal static extern int GetSystemMetrics(int nIndex);

    }
}
