using System;
using System.Linq;
using System.Windows;
using System.Collections;
using System.Diagnostics;
using System.Collections.Generic;
namespace Dradeno.Core.Extension.NetFx.Collections.Generic
{
	/// <summary>
	/// Provides extension methods for <see cref="IList&lt;T&gt;"/>,
	/// which itself are internal extension methods.
	/// The region is opened at every method group and closed by "#endregion".
	/// Methods with documentation are named by generic type of the object.
	/// </summary>
	[DebuggerStepThrough]
	internal static class IListTExtension
	{
		#region AddEx

		/// <summary>
		/// Extension method to handle adding of a list.
		/// </summary>
		/// <typeparam name="T">Type of the <see cref="IList&lt;T&gt;"/>.</typeparam>
		/// <param name="this">Target <see cref="IList&lt;T&gt;"/> object.</param>
		/// <param name="toAdd">The list to add.</param>
		internal static void AddEx<T>(this IList<T> @this, IList<T> toAdd)
		{
			// A null target or a null or empty source makes this a no-op.
			if ((@this == null) || (toAdd.IsNullOrEmpty())) { return; }

			toAdd.ForEach(t =>
			{
				@this.Add(t);
			});
		}

		#endregion

		/// <summary>
		/// Extension method to remove all items in an <see cref="IList&lt;T&gt;"/>.
		/// </summary>
		/// <typeparam name="T">Type of the <see cref="IList&lt;T&gt;"/>.</typeparam>
		/// <param name="this">The <see cref="IList&lt;T&gt;"/> to use.</param>
		/// <param name="predicate">Optional predicate to find which items should be removed.</param>
		/// <param name="doBefore">Optional action which will be processed before the delete.</param>
		/// <param name="doAfter">Optional action which will be processed after the delete.</param>
		/// <returns>Returns the <see cref="IList&lt;T&gt;"/>.</returns>
		internal static IList<T> RemoveAllEx<T>(this IList<T> @this, Predicate<T> predicate = null, Action<T> doBefore = null, Action<T> doAfter = null)
		{
			// Null or empty lists are returned as they are, including a null reference.
			if (@this.IsNullOrEmpty()) { return @this; }

			// Walking backwards keeps the indexes of items not yet visited stable while RemoveAt
			// shifts later ones.
			for (var i = (@this.Count - 1); i >= 0; i--)
			{
				var item = @this[i];

				if ((predicate == null) || (predicate(item)))
				{
					// doBefore sees the item still in the list and doAfter sees it already
					// removed, so both callbacks run for each matching item in that order.
					doBefore?.Invoke(item);

					@this.RemoveAt(i);

					doAfter?.Invoke(item);
				}
			}

			return @this;
		}

		#region SyncWith <T> Functions : 4

		/// <summary>
		/// Synchronizes the list with the clones: items missing in the clones are removed,
		/// existing items are updated and new items of the clones are added.
		/// </summary>
		/// <typeparam name="T">Type of the items.</typeparam>
		/// <param name="this">The <see cref="IList&lt;T&gt;"/> to synchronize.</param>
		/// <param name="clones">The <see cref="IList&lt;T&gt;"/> holding the target state.</param>
		/// <param name="andUpdateExistingBy">Optional function to update an existing item by its clone, returning further deleted items.</param>
		/// <returns>Returns the success and the removed items.</returns>
		internal static (bool Success,List<T> Deleteds) SyncWith<T>(this IList<T> @this, IList<T> clones, Func<T,T, (bool Success, List<T> Deleteds)> andUpdateExistingBy = null)
			where T: class
		{
			// Only a null argument gives (false, null); any other run returns true with a non-null
			// list of deleted items.
			if ((@this == null) || (clones == null)) { return (false, null); }

			var deletedsT = new List<T>();

			// Membership uses the item's equality, so an item is kept when any clone is equal to
			// it, even if it is a different instance.
			@this.RemoveAllEx(t => (!clones.Contains(t)), doAfter: t =>
			{
				deletedsT.Add(t);
			});

			@this.ForEach(t =>
			{
				// The existing item is matched to the first clone that equals it; duplicates
				// beyond the first are never used for updates.
				var clone = clones.FirstOrDefault(e => (e.Equals(t)));
				if (clone == null) { return; }

				if (andUpdateExistingBy != null)
				{
					var result = andUpdateExistingBy(t, clone);

					// Items the updater reports are merged into the same deleted list as the
					// removed ones only when it reports success.
					if (result.Success)
					{
						deletedsT.AddRangeEx(result.Deleteds);
					}
				}
			});

			// Clones not yet present are added at the end, in clone order, after removals and
			// updates have run.
			@this.AddEx(clones.Where(c => (!@this.Contains(c))).ToList());

			return (true, deletedsT);
		}

		/// <summary>
		/// Synchronizes the list with the clones: items missing in the clones are removed,
		/// existing items are updated and new items of the clones are added.
		/// </summary>
		/// <typeparam name="T">Type of the items.</typeparam>
		/// <param name="this">The <see cref="IList&lt;T&gt;"/> to synchronize.</param>
		/// <param name="clones">The <see cref="IList&lt;T&gt;"/> holding the target state.</param>
		/// <param name="andUpdateExistingBy">Optional action to update an existing item by its clone.</param>
		/// <returns>Returns the success and the removed items.</returns>
		internal static (bool Success, List<T> Deleteds) SyncWith<T>(this IList<T> @this, IList<T> clones, Action<T,T> andUpdateExistingBy = null)
			where T : class
		{
			if ((@this == null)|| (clones == null)) { return (false, null); }

			var deletedsT = new List<T>();

			// Removed items are collected after each removal so the caller receives exactly what
			// left the list.
			@this.RemoveAllEx(t => (!clones.Contains(t)), doAfter: t =>
			{
				deletedsT.Add(t);
			});

			@this.ForEach(t =>
			{
				var clone = clones.FirstOrDefault(e => (e.Equals(t)));
				if (clone == null) { return;}

				// The updater receives the kept item and its matching clone; the return value is
				// ignored here.
				andUpdateExistingBy?.Invoke(t, clone);
			});

			@this.AddEx(clones.Where(c => (!@this.Contains(c))).ToList());

			return (true, deletedsT);
		}

		/// <summary>
		/// Synchronizes the list with the clones: items missing in the clones are removed,
		/// existing items are updated and new items of the clones are added.
		/// </summary>
		/// <typeparam name="T">Type of the items.</typeparam>
		/// <typeparam name="TE">Type of the items deleted while updating.</typeparam>
		/// <param name="this">The <see cref="IList&lt;T&gt;"/> to synchronize.</param>
		/// <param name="clones">The <see cref="IList&lt;T&gt;"/> holding the target state.</param>
		/// <param name="andUpdateExistingBy">Optional function to update an existing item by its clone, returning deleted items of type TE.</param>
		/// <returns>Returns the success, the removed items and the items deleted while updating.</returns>
		internal static (bool Success, List<T> Deleteds, List<TE> DeletedsTE) SyncWith<T, TE>(this IList<T> @this, IList<T> clones, Func<T, T, (bool Success, List<TE> Deleteds)> andUpdateExistingBy = null)
			where T: class
		{
			if ((@this == null) || (clones == null)) { return (false, null, null); }

			var deletedsT = new List<T>();

			// Items removed from the list go into the T list, while items reported by the updater
			// go into the separate TE list.
			@this.RemoveAllEx(t => (!clones.Contains(t)), doAfter: t =>
			{
				deletedsT.Add(t);
			});

			var deletedsTE = new List<TE>();

			@this.ForEach(t =>
			{
				var clone = clones.FirstOrDefault(e => (e.Equals(t)));

				if (clone == null) { return; }

				if (andUpdateExistingBy != null)
				{
					var result = andUpdateExistingBy(t, clone);

					// Deleted items from a failed update are dropped, not returned.
					if (result.Success)
					{
						deletedsTE.AddRangeEx(result.Deleteds);
					}
				}
			});

			@this.AddEx(clones.Where(c => (!@this.Contains(c))).ToList());

			return (true, deletedsT, deletedsTE);
		}

		/// <summary>
		/// Synchronizes the list of values with the clones: items missing in the clones are removed
		/// and new items of the clones are added.
		/// </summary>
		/// <typeparam name="T">Type of the items.</typeparam>
		/// <param name="this">The <see cref="IList&lt;T&gt;"/> to synchronize.</param>
		/// <param name="clones">The <see cref="IList&lt;T&gt;"/> holding the target state.</param>
		/// <returns>Returns if the synchronization was done.</returns>
		internal static bool SyncWith<T>(this IList<T> @this, IList<T> clones)
			where T : struct
		{
			if ((@this == null) || (clones == null)) { return false; }

			var deletedsT = new List<T>();

			// For value types, equality is by value, so an item stays as long as an equal value
			// exists in the clones.
			@this.RemoveAllEx(t => (!clones.Contains(t)), doAfter: t =>
			{
				deletedsT.Add(t);
			});

			@this.ForEach(t =>
			{
				var clone = clones.FirstOrDefault(e => (e.Equals(t)));

				// This pass changes nothing; value types have no update step.
				if (EqualityComparer<T>.Default.Equals(clone, default(T))) { return; }
			});

			// Values equal to one already present are not added again, so a clone appearing twice
			// is only added once when the list does not yet contain it.
			@this.AddEx(clones.Where(c => (!@this.Contains(c))).ToList());

			return true;
		}

		#endregion
	}
}
