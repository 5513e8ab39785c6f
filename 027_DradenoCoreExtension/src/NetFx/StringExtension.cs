#region Using Directives

using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;

#endregion

namespace Dradeno.Core.Extension.NetFx
{

    /// <summary>
    /// Provides extension methods.
    /// </summary>
    [DebuggerStepThrough()]
    internal static class StringExtension
    {

        #region Methods

        #region CheckFileExtension

        /// <summary>
        /// Determines whether the file has the given extension; the extension may be given with or
        /// without its leading dot, and case is ignored.
        /// </summary>
        internal static bool CheckFileExtension(this string @this, string extension)
        {
            if (@this.IsNullOrEmpty() || extension.IsNullOrEmpty())
                return false;

            return Path.GetExtension(@this).TrimStart('.').EqualsEx(true, extension.TrimStart('.'));
        }

        #endregion

        #region ConcatEx

        /// <summary>
        /// Appends the given values to 'this', each followed by the separator; the last one only
        /// when addSeparatorEvenAtTheEnd is set.
        /// </summary>
        internal static string ConcatEx(this string @this, string separator = null, bool addSeparatorEvenAtTheEnd = true, bool addWhitespaces = false, params string[] toConcat)
        {
            var builder = new StringBuilder(@this ?? string.Empty);
            if (toConcat == null)
                return builder.ToString();

            var fullSeparator = (separator ?? string.Empty) + (addWhitespaces ? " " : string.Empty);
            for (int i = 0; i < toConcat.Length; i++)
            {
                builder.Append(toConcat[i]);
                if (i < toConcat.Length - 1 || addSeparatorEvenAtTheEnd)
                    builder.Append(fullSeparator);
            }

            return builder.ToString();
        }

        #endregion

        #region EqualsEx

        /// <summary>
        /// Determines whether 'this' equals any of the given values.
        /// </summary>
        internal static bool EqualsEx(this string @this, bool ignoreCase, params string[] values)
        {
            if (values == null)
                return false;

            var comparison = ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;
            return values.Any(t => string.Equals(@this, t, comparison));
        }

        #endregion

        #region GetFileAsByteArray

        /// <summary>
        /// Reads the whole file; NULL when no path is given or the file does not exist.
        /// </summary>
        internal static byte[] GetFileAsByteArray(this string @this)
        {
            if (@this.IsNullOrEmpty() || !File.Exists(@this))
                return null;

            return File.ReadAllBytes(@this);
        }

        #endregion

        #region IsNullOrEmpty

        internal static bool IsNullOrEmpty(this string @this)
        {
            return string.IsNullOrEmpty(@this);
        }

        #endregion

        #region ToNumericStringMinLength

        /// <summary>
        /// Pads 'this' on the left with the filler up to the minimum length.
        /// </summary>
        internal static string ToNumericStringMinLength(this string @this, int minLength, char filler = '0')
        {
            return (@this ?? string.Empty).PadLeft(minLength, filler);
        }

        #endregion

        #endregion

    }

}
