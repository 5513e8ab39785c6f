#region Using Directives

using Dradeno.Cryptography.Extension.Security;
using Dradeno.Core.Extension.NetFx.Collections;

using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;
using System.Security;

#endregion

namespace Dradeno.Core.Extension.NetFx
{
    /// <summary>
    /// Provides extension methods.
    /// </summary>
    [DebuggerStepThrough()]
    internal static class ObjectExtension
    {

        #region Methods

        #region GetAssemblyName

        /// <summary>
        /// Gets the 'assembly' name of 'this' passed type
        /// </summary>
        /// <typeparam name="T">The passed type</typeparam>
        /// <param name="this">This instance (to be used as extension method).</param>
        /// <returns>
        /// <see cref="string"/> - The assembly name; or NULL if not found.
        /// </returns>
        internal static string GetAssemblyName<T>(this T @this)
        {
            // A null reference, and also a value-type default such as 0 or false, yields null.
            if (EqualityComparer<T>.Default.Equals(@this, default(T)))
                return null;

            // The static type T is used, not the runtime type, so a derived instance passed as its
            // base type reports the base type's assembly.
            return TypeExtension.GetAssemblyName(typeof(T));
        }

        #endregion

        #region GetPropertyValue

        /// <summary>
        /// Gets the property value.
        /// </summary>
        /// <param name="this">This instance (to use as extension method).</param>
        /// <param name="propertyName">Name of the property.</param>
        /// <returns>
        /// <see cref="Object" /> - The property value; or NULL if not found.
        /// </returns>
        internal static object GetPropertyValue(this object @this, string propertyName)
        {
            // Guard Clauses
            if (propertyName.IsNullOrEmpty())
                return null;

            // This uses the runtime type's public properties. A null instance throws, and an
            // unknown name yields null, because GetProperty returns null.
            var property = @this.GetType().GetProperty(propertyName);
            if (property == null)
                return null;

            var propertyValue = property.GetValue(@this, null);
            return propertyValue;
        }

        /// <summary>
        /// Gets the property value OR returns default instance.
        /// </summary>
        /// <typeparam name="T">The return type of the property value.</typeparam>
        /// <param name="this">This instance (to use as extension method).</param>
        /// <param name="propertyName">Name of the property.</param>
        /// <returns>
        /// <see cref="Object" /> - The property value; or default instance if guard-clauses were 'failed'.
        /// </returns>
        internal static T GetPropertyValueAs<T>(this object @this, string propertyName = null)
        {
            // Guard Clauses
            if (@this == null)
                return default(T);

            // A missing property name yields default(T) instead of the value of some property.
            if (string.IsNullOrEmpty(propertyName))
                return default(T);

            object value = @this.GetType().GetProperty(propertyName).GetValue(@this, null);
            // The cast throws InvalidCastException on a type mismatch, and NullReferenceException
            // when T is a value type and the value is null.
            return (T)value;
        }

        #endregion

        #region GetAs

        /// <summary>
        /// Casts 'this' instance 'as' generic type.
        /// </summary>
        /// <typeparam name="T">The type to cast to.</typeparam>
        /// <param name="this">This instance (to be used as extension method).</param>
        /// <param name="result">OUT - The result.</param>
        /// <returns>
        /// <see cref="bool"/> - TRUE if cast was successfully; otherwise FALSE
        /// </returns>
        internal static bool GetAs<T>(this object @this, out T result) where T : class
        {
            // The out parameter is cleared first, so it is null on every FALSE path.
            result = default(T);
            if (@this == null)
                return false;

            // The assignment inside the comparison sets result and reports success in one step.
            return ((result = (@this as T)) != null);
        }

        /// <summary>
        /// Casts 'this' instance 'as' generic type.
        /// </summary>
        /// <typeparam name="T">The type to cast to.</typeparam>
        /// <param name="this">This instance (to be used as extension method).</param>
        /// <returns>
        /// <typeparamref name="T"/> - The 'as'-type casted instance.
        /// </returns>
        internal static T GetAs<T>(this object @this) where T : class
        {
            if (@this == null)
                return default(T);

            // Returns null when the instance is not a T, rather than throwing.
            return (@this as T);
        }

        #endregion

        #region IsTypeOf

        /// <summary>
        /// Determines whether this instance is of the given type.
        /// </summary>
        /// <param name="this">This instance (to be used as extension method).</param>
        /// <returns>
        /// <see cref="bool"/> - TRUE if 'this' [instance] is of the given type; otherwise FALSE.
        /// </returns>
        internal static bool IsTypeOf<T>(this object @this) where T : class
        {
            if (@this == null)
                return false;

            // This requires an exact type match, so a subclass or an interface implementer returns
            // FALSE.
            return (@this.GetType() == typeof(T));
        }

        #endregion

        #region GetList

        /// <summary>
        /// Gets the list.
        /// </summary>
        /// <typeparam name="T">The generic type (must be a Class).</typeparam>
        /// <param name="this">This instance (to be used as extension method).</param>
        /// <returns>
        /// <see cref="System.Collections.Generic.List{T}"/> - A list containing 'this' when 'this' does not equal NULL; otherwise NULL is returned.
        /// </returns>
        [SuppressMessage("Microsoft.Design", "CA1004:GenericMethodsShouldProvideTypeParameter", Justification = "Return type known by method call and defined outside of method.")]
        internal static List<T> GetList<T>(this T @this) where T : class
        {
            // Guard Clauses
            if (@this == null)
                return null;

            // The single-element list is new on every call. A null input returns null rather than
            // an empty list.
            return new List<T> { @this };
        }

        #endregion

        #region EqualsEx

        /// <summary>
        /// Determines whether the value of the current instance is equal to the specified value.
        /// </summary>
        /// <typeparam name="T">The type of the object to compare.</typeparam>
        /// <param name="this">The instance.</param>
        /// <param name="value02">The value02.</param>
        /// <returns>
        /// <see cref="bool"/> - TRUE if both are equal; otherwise FALSE.
        /// </returns>
        internal static bool EqualsEx<T>(this T @this, T value02)
        {
            // Secure string corrective
            if (typeof(T) == typeof(SecureString))
                return (@this as SecureString).IsEqualTo(value02 as SecureString);

            // For all other types the default equality comparer is used, which respects
            // IEquatable<T>.
            return EqualityComparer<T>.Default.Equals(@this, value02);
        }

        #endregion

        #region Implements

        /// <summary>
        /// Determines whether this instance Implements the '<typeparamref name="TType"/>'.
        /// </summary>
        /// <typeparam name="TType">The type to compare.</typeparam>
        /// <param name="this">This instance.</param>
        /// <returns>
        /// <see cref="System.Boolean" /> TRUE if is type of; otherwise FALSE.
        /// </returns>
        internal static bool Implements<TType>(this object @this)
        {
            // Guard Clauses
            if (@this == null)
                return false;

            // Case: Validate by instance
            if (@this is TType)
                return true;

            // This falls back to type inspection when the is-check fails. The is-check already
            // covers every case that inspection can find.
            return @this.GetType().Implements<TType>();
        }

        /// <summary>
        /// Determines whether this instance Implements any type of the given enumerable of types.
        /// </summary>
        /// <param name="this">This instance.</param>
        /// <param name="types">The types to compare with.</param>
        /// <returns>
        /// <see cref="bool"/> - TRUE if this instance implements any type of the given enumerable of types; otherwise FALSE.
        /// </returns>
        internal static bool Implements(this object @this, params Type[] types)
        {
            // Guard Clauses
            if (@this == null || types.IsNullOrEmpty())
                return false;

            // The runtime type is checked, so a base-typed reference to a derived instance is
            // checked against the derived type.
            return @this.GetType().Implements(types);
        }

        #endregion

        #region IsDefault

        /// <summary>
        /// Determines whether the instance equals the default instance of the given type.
        /// </summary>
        /// <typeparam name="T">The type of instance.</typeparam>
        /// <param name="this">This instance (to be used as extension method).</param>
        /// <returns>
        /// <see cref="System.Boolean"/> - TRUE if instance equals the default instance of the given type; otherwise FALSE.
        /// </returns>
        internal static bool IsDefault<T>(this T @this)
        {
            // Going through EqualsEx means SecureString values are compared by content. For
            // example, 0 and null are default, but an empty string is not.
            return @this.EqualsEx(default(T));
        }

        #endregion

        #endregion

    }

}
