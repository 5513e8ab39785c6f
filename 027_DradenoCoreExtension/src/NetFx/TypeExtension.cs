#region Using Directives

using Dradeno.Core.Extension.NetFx.Collections;

using System;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;

#endregion

namespace Dradeno.Core.Extension.NetFx
{
    /// <summary>
    /// Provides extension methods.
    /// </summary>
    [DebuggerStepThrough()]
    internal static class TypeExtension
    {

        #region Methods

        #region GetAssembly

        /// <summary>
        /// Gets the <see cref="Assembly"/>.
        /// </summary>
        /// <param name="this">This instance (to be used as extension method).</param>
        /// <returns>
        /// <see cref="Assembly" /> - The assembly of the specified type.
        /// </returns>
        internal static Assembly GetAssembly(this Type @this)
        {
            // A null type yields null instead of the ArgumentNullException that
            // Assembly.GetAssembly would throw.
            if (@this == null)
                return default(Assembly);

            return Assembly.GetAssembly(@this);
        }

        #endregion

        #region GetAssemblyName

        /// <summary>
        /// Gets the assembly name of the <see cref="Assembly"/>.
        /// </summary>
        /// <param name="this">This instance (to be used as extension method).</param>
        /// <returns>
        /// <see cref="System.String" /> - The name of the assembly from the specified type; or NULL if not found.
        /// </returns>
        internal static string GetAssemblyName(this Type @this)
        {
            // Guard Clauses
            if (@this == null)
                return null;

            // The null checks give a single null result for any missing step instead of an
            // exception.
            Assembly assembly = @this.GetAssembly();
            if (assembly == null)
                return null;

            AssemblyName assemblyName = assembly.GetName();
            if (assemblyName == null)
                return null;

            return assemblyName.Name;
        }

        #endregion

        #region GetAssemblyVersion

        /// <summary>
        /// Gets the assembly version.
        /// </summary>
        /// <param name="this">This instance (to be used as extension method).</param>
        /// <returns>
        /// <see cref="System.String" /> - The version of the assembly of the specified type; or NULL if not found.
        /// </returns>
        internal static string GetAssemblyVersion(this Type @this)
        {
            // Guard Clauses
            if (@this == null)
                return null;

            Assembly assembly = @this.GetAssembly();
            if (assembly == null)
                return null;

            // This reads the file version attribute, not the assembly version in AssemblyName, so
            // the two can differ.
            AssemblyFileVersionAttribute versionAttribute = (assembly.GetCustomAttributes(typeof(AssemblyFileVersionAttribute), inherit: true).FirstOrDefault() as AssemblyFileVersionAttribute);

            // Null is returned when the assembly declares no file version attribute.
            return ((versionAttribute != null) ? versionAttribute.Version : null);
        }

        #endregion

        #region GetPropertiesByCustomAttribute

        /// <summary>
        /// Gets all property names of the specifies *type* which are marked with the given *custom attribute*.
        /// </summary>
        /// <typeparam name="TAttribute">The type of the custom attribute.</typeparam>
        /// <param name="this">This instance (to be used as extension method).</param>
        /// <returns>
        /// <see cref="List{T}"/> - The property names as list of strings of the specifies *type* which are marked with the given *custom attribute*.
        /// </returns>
        internal static List<string> GetPropertiesByCustomAttribute<TAttribute>(this Type @this) where TAttribute : Attribute
        {
            // Guard Clauses
            if (@this == null)
                return new List<string>();

            // Query progress
            var properties = @this.GetProperties().Where(delegate(PropertyInfo t) { return (t.GetCustomAttributes(typeof(TAttribute), true).Length > 0); }).Select(x => x.Name).ToList();
            // Only public instance properties are searched, and attributes inherited from base
            // declarations are included. Names from hiding properties may repeat.
            return properties;
        }

        #endregion

        #region GetTypeNameComplete

        /// <summary>
        /// Gets the complete type name - Namespace + Class name.
        /// </summary>
        /// <param name="this">This instance (to be used as extension method).</param>
        /// <returns>
        /// <see cref="String"/> - The complete type name with namespace.
        /// </returns>
        internal static string GetTypeNameComplete(this Type @this)
        {
            // A null type yields an empty string rather than null.
            if (@this == null)
                return string.Empty;

            // For a nested type the declaring type's name is not included. For a type in the
            // global namespace, Namespace is null and the result starts with ".".
            return (@this.Namespace + "." + @this.Name);
        }

        /// <summary>
        /// Gets the complete type name - Namespace + Class name.
        /// </summary>
        /// <typeparam name="T">Type to complete.</typeparam>
        /// <returns>
        /// <see cref="String"/> - The complete type name with namespace.
        /// </returns>
        internal static string GetTypeNameComplete<T>()
        {
            // Same composition as the Type overload, resolved at compile time for T.
            return (typeof(T).Namespace + "." + typeof(T).Name);
        }

        #endregion

        #region HasAttribute

        /// <summary>
        /// Determines whether attribute is defined on this instance.
        /// </summary>
        /// <param name="this">This instance (to use as extension method).</param>
        /// <param name="attribute">The attribute.</param>
        /// <returns>
        /// <see cref="Boolean"/> - TRUE if given <paramref name="attribute"/> is defined on this instance; otherwise FALSE.
        /// </returns>
        internal static bool HasAttribute(this Type @this, Type attribute)
        {
            // A null on either side yields FALSE instead of an exception.
            if (@this == null || attribute == null)
                return false;

            // The inherit argument is true, so the attribute may be defined on a base class.
            return @this.IsDefined(attribute, true);
        }

        #endregion

        #region HasPropertySetter

        /// <summary>
        /// Determines whether Property has setter at all or for non public;  default is FALSE.
        /// </summary>
        /// <param name="this">This instance (to be used as extension method).</param>
        /// <param name="propertyName">Name of the property.</param>
        /// <param name="nonPublic">TRUE if the accessor must be non-public; otherwise, FALSE.</param>
        /// <returns>
        /// <see cref="Boolean" /> - TRUE if property has setter; otherwise FALSE
        /// </returns>
        internal static bool HasPropertySetter(this Type @this, string propertyName, bool nonPublic = false)
        {
            // Only public properties are found here. A non-public property returns FALSE
            // regardless of the nonPublic flag. A null type throws NullReferenceException.
            var propertyInfo = @this.GetProperty(propertyName);

            if (propertyInfo == null)
                return false;

            // With nonPublic set to TRUE, a private setter is also reported. With FALSE, only a
            // public setter counts.
            return (propertyInfo.GetSetMethod(nonPublic) != null);
        }

        #endregion

        #region Implements

        /// <summary>
        /// Determines whether this instance Implements the 'TType by using 'reflection'.
        /// </summary>
        /// <typeparam name="TType">The type to compare.</typeparam>
        /// <param name="this">This instance.</param>
        /// <returns>
        /// <see cref="System.Boolean" /> TRUE if is type of; otherwise FALSE.
        /// </returns>
        internal static bool Implements<TType>(this Type @this)
        {
            // Guard Clauses
            if (@this == null)
                return false;

            // A null type never implements anything.
            return Implements(@this, typeof(TType));
        }

        /// <summary>
        /// Determines whether this instance Implements any type of the given enumerable of types by using 'reflection'.
        /// </summary>
        /// <param name="this">This instance.</param>
        /// <param name="types">The types to compare with.</param>
        /// <returns>
        /// <see cref="bool"/> - TRUE if this instance implements any type of the given enumerable of types; otherwise FALSE.
        /// </returns>
        internal static bool Implements(this Type @this, params Type[] types)
        {
            // Guard Clauses
            if (@this == null || types.IsNullOrEmpty())
                return false;

            // Validate by implemented types
            foreach (Type type in types)
            {
                // Case: Same type
                if (@this == type)
                    return true;

                // Case: Subclass (Class)
                if (type.IsAbstract && @this.IsSubclassOf(type))
                    return true;

                // Case: Interface
                if (type.IsInterface && (@this.GetInterfaces().Contains(type)))
                    return true;
            }

            // Case: Not found
            return false;
        }

        /// <summary>
        /// Determines weather the type is nullable.
        /// </summary>
        /// <param name="useTypeof">The use typeof.</param>
        /// <returns>
        /// <see cref="System.Boolean"/> - TRUE when the type is nullable; otherwise FALSE.
        /// </returns>
        internal static bool IsNullable(this Type useTypeof)
        {
            // Guard Clauses
            if (useTypeof == null)
                return false;

            // Only Nullable<T> counts here. Reference types, though they can hold null, return
            // FALSE.
            return ((useTypeof.IsGenericType) && (useTypeof.GetGenericTypeDefinition() == typeof(Nullable<>)));
        }

        #endregion

        #endregion

    }

}
