#region Using Directives

using System;
using System.Diagnostics;
using System.IO;

#endregion

namespace Dradeno.Core.Extension.NetFx
{

    /// <summary>
    /// Provides extension methods.
    /// </summary>
    [DebuggerStepThrough()]
    internal static class ByteExtension
    {

        #region Methods

        internal static bool IsNullOrEmpty(this byte[] @this)
        {
            return @this == null || @this.Length == 0;
        }

        /// <summary>
        /// Writes the bytes to the file, replacing it; FALSE when nothing is given or the write
        /// fails.
        /// </summary>
        internal static bool WriteTo(this byte[] @this, string file)
        {
            if (@this.IsNullOrEmpty() || string.IsNullOrEmpty(file))
                return false;

            try
            {
                File.WriteAllBytes(file, @this);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        #endregion

    }

}
