#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;

#endregion

namespace Dradeno.Core.Extension.NetFx
{

    /// <summary>
    /// Provides extension methods.
    /// </summary>
    [DebuggerStepThrough()]
    internal static class EnumExtension
    {

        #region Methods

        #region ConvertTo

        /// <summary>
        /// Converts 'this' enum to the given type 'TEnum'.
        /// </summary>
        /// <typeparam name="TEnum">The enum type.</typeparam>
        /// <param name="this">This instance (to be used as extension method).</param>
        /// <returns>
        /// <typeparamref name="TEnum"/> - The converted enum of type 'TEnum'.
        /// </returns>
        internal static TEnum ConvertTo<TEnum>(this Enum @this)
        {
            // The conversion goes by member name, not by numeric value, and ignores case. A name
            // missing from TEnum throws ArgumentException, and a combined flags value converts
            // only if TEnum accepts that same comma-separated name list.
            return (TEnum)Enum.Parse(typeof(TEnum), @this.ToString(), ignoreCase: true);
        }

        #endregion

        #region GetAssemblyNameValueName

        /// <summary>
        /// Gets the assembly and value name of this instance.
        /// </summary>
        /// <param name="this">This instance (to be used as extension method).</param>
        /// <param name="assemblyName">OUT - The assembly name.</param>
        /// <param name="valueName">OUT - The result enum value name.</param>
        /// <returns>
        /// <see cref="bool"/> - TRUE if call was successfully; otherwise FALSE.
        /// </returns>
        internal static bool GetAssemblyNameValueName(this Enum @this, out string assemblyName, out string valueName)
        {
            // The runtime enum type is used, so this works through the non-generic Enum parameter.
            Type thisDeclaringType = @this.GetType();

            assemblyName = thisDeclaringType.Assembly.GetName().Name;
            // Enum.GetName returns null for a value with no matching named member, such as a
            // combined flags value. The method still returns TRUE in that case.
            valueName = Enum.GetName(thisDeclaringType, @this);

            return true;
        }

        #endregion

        #region GetValues

        /// <summary>
        /// Retrieves an array of the values of the declaring type constants from within this instance.
        /// </summary>
        /// <param name="this">This instance (to be used as extension method).</param>
        /// <returns>
        /// <see cref="Array"/> - An array that contains the values of the declaring type constants.
        /// </returns>
        internal static Array GetValues(this Enum @this)
        {
            // The values are returned in the order of their underlying numeric value, not in
            // declaration order.
            return Enum.GetValues(@this.GetType());
        }

        /// <summary>
        /// Retrieves an array of the values of the declaring type constants from within this instance.
        /// </summary>
        /// <typeparam name="T">The type to compare.</typeparam>
        /// <param name="this">This instance (to be used as extension method).</param>
        /// <returns>
        /// <see cref="Array"/> - An enumerable of the values of the declaring type constants.
        /// </returns>
        internal static IEnumerable<T> GetValues<T>(this Enum @this)
        {
            // Cast<T> throws InvalidCastException during enumeration if T is not the enum type or
            // object.
            return @this.GetValues().Cast<T>();
        }

        #endregion

        #endregion

    }

}
