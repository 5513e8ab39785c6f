using System;
using System.Windows;
using System.Collections;
using System.Diagnostics;
using System.Collections.Generic;
namespace Dradeno.Core.Extension.NetFx.Collections.Generic
{
	/// <summary>
	/// Provides extension methods for <see cref="List&lt;T&gt;"/>,
	/// which itself are internal extension methods.
	/// The region is opened at every method group and closed by "#endregion".
	/// Methods with documentation are named by generic type of the object.
	/// </summary>
	[DebuggerStepThrough]
	internal static class ListTExtension
	{
		#region AddRangeEx

		/// <summary>
		/// Extension method to handle AddRange without checking if a null was added.
		/// </summary>
		/// <typeparam name="T">Type of the <see cref="List&lt;T&gt;"/>.</typeparam>
		/// <param name="this">The <see cref="List&lt;T&gt;"/> to use.</param>
		/// <param name="enumerable">The <see cref="IEnumerable&lt;T&gt;"/> to add.</param>
		/// <returns>Returns the <see cref="List&lt;T&gt;"/>.</returns>
		internal static List<T> AddRangeEx<T>(this List<T> @this, IEnumerable<T> enumerable)
		{
			// A null target is replaced by a new list, so the caller must use the returned list to
			// keep added items.
			@this = @this ?? new List<T>();

			if (enumerable.IsNullOrEmpty()) { return @this; }

			// Null items inside the enumerable are added as they are; only a null or empty
			// enumerable is skipped.
			@this.AddRange(enumerable);

			return @this;
		} 

		#endregion

		/// <summary>
		/// Extension method to handle "Contains" without checking if "this" is <c>null</c>.
		/// </summary>
		/// <typeparam name="T">Type of the <see cref="List&lt;T&gt;"/>.</typeparam>
		/// <param name="this">The <see cref="List&lt;T&gt;"/> to use.</param>
		/// <param name="item">The item to look for.</param>
		/// <returns>
		/// Returns <c>true</c> if <see cref="List&lt;T&gt;"/> contains item,
		/// <c>false</c> if <see cref="List&lt;T&gt;"/> doesn't contain item
		/// or <c>null</c> if <see cref="List&lt;T&gt;"/> parameter is null.
		/// </returns>
		internal static bool? ContainsEx<T>(this List<T> @this, T item) => (!(@this == null)) ? @this.Contains(item) : (bool?)null;

		/// <summary>
		/// Extension method to handle Remove without checking if <see cref="List&lt;T&gt;"/> was null.
		/// </summary>
		/// <typeparam name="T">Type of the <see cref="List&lt;T&gt;"/>.</typeparam>
		/// <param name="this">The <see cref="List&lt;T&gt;"/> to use.</param>
		/// <param name="item">The item to remove.</param>
		/// <returns>
		/// Returns <c>true</c> if item was successfully removed from <see cref="List&lt;T&gt;"/>,
		/// <c>false</c> if item does not found in <see cref="List&lt;T&gt;"/>
		/// or <c>null</c> if "this" parameter was <c>null</c>. 
		/// </returns>
		internal static bool? RemoveEx<T>(this List<T> @this, T item) => (!(@this == null)) ? @this.Remove(item) : (bool?)null;

		/// <summary>
		/// Extension method to sort a specified list with a comparer.
		/// </summary>
		/// <typeparam name="T">Type of the object in the list to sort.</typeparam>
		/// <param name="this">The <see cref="List&lt;T&gt;"/> to sort.</param>
		/// <param name="comparer">The <see cref="IComparer&lt;T&gt;"/> to use.</param>
		/// <returns>Returns the <see cref="List&lt;T&gt;"/> to sort.</returns>
		internal static List<T> SortEx<T>(this List<T> @this, IComparer<T> comparer)
		{
			// Sorting is skipped for a null or empty list or a null comparer, and the list is
			// returned unchanged.
			if (@this.IsNullOrEmpty() || ((comparer == null))) { return @this; }

			@this.Sort(comparer);

			return @this;
		}

		/// <summary>
		/// Extension method to check if a List is null or not. If the list is <c>null</c> a new empty list will be returned.
		/// </summary>
		/// <typeparam name="T">Type of the parameters in <see cref="List&lt;T&gt;"/>.</typeparam>
		/// <param name="this">Instance of the <see cref="List&lt;T&gt;"/>.</param>
		/// <returns><see cref="List&lt;T&gt;"/> containing values or empty if instance <see cref="List&lt;T&gt;"/> was <c>null</c></returns>
		internal static List<T> ToEmptyWhenNull<T>(this List<T> @this)
			=> (@this ?? new List<T>());
	}
}
