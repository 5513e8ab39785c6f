using System;
using System.Text;
using System.Linq;
using System.Windows;
using System.Collections.Generic;
using Dradeno.Core.Extension.NetFx.Text;

namespace Dradeno.Core.Extension.NetFx.Collections.Generic
{
	using System.Diagnostics;

	/// <summary>
	/// Provides extension methods for <see cref="IEnumerable&lt;T&gt;"/>,
	/// which itself are internal extension methods.
	/// The region is opened at every method group and closed by "#endregion".
	/// Methods with documentation are named by generic type of the object.
	/// </summary>
	[DebuggerStepThrough]
	internal static class IEnumerableTExtension
	{
		#region AllEx

		/// <summary>
		/// Extension method sets an action to an item of a IEnumerable.
		/// </summary>
		/// <typeparam name="T">Type of the item in IEumerable&lt;<see cref="T"/>&gt;.</typeparam>
		/// <param name="this">Target IEnumerable&lt;<see cref="T"/>&gt; object.</param>
		/// <param name="action">Target action for process.</param>
		/// <param name="predicate">Predicate to find matching items in this IEnumerable.</param>
		/// <param name="doAfter">Action to trigger if action is processet.</param>
		/// <returns>The used IEnumerable extended by the items.</returns>
		internal static IEnumerable<T> AllEx<T>(this IEnumerable<T> @this, Action<T> action, Predicate<T> predicate = null, Action<T> doAfter = null)
		{
			// A null or empty sequence, or a null action, hands back the same reference untouched,
			// so callers can chain without checks.
			if ((@this.IsNullOrEmpty()) || (action == null)) { return @this; }

			// Walks from the last item to the first, so for three items the action runs on index
			// 2, then 1, then 0; Count and ElementAt may each enumerate the sequence again on
			// every step.
			for (int i = (@this.Count() - 1); i >= 0; i--)
			{
				// On a sequence that is not an indexed list, each ElementAt call enumerates from
				// the start, so the whole loop costs roughly n squared steps.
				var item = @this.ElementAt(i);

				if ((predicate == null) || (predicate(item)))
				{
					// doAfter only runs for items the predicate accepted, and always straight
					// after the action on that same item.
					action(item);

					if (doAfter != null) { doAfter(item); }
				}
			}

			return @this;
		}

		#endregion

		#region CombineToNew

		/// <summary>
		/// Extension method for combining <see cref="IEnumerable&lt;T&gt;"/> with an array of <see cref="T"/>
		/// to a new <see cref="List&lt;T&gt;"/> as result.
		/// </summary>
		/// <typeparam name="T">Type of the parameters in <see cref="IEnumerable&lt;T&gt;"/>.</typeparam>
		/// <param name="this">The current <see cref="IEnumerable&lt;T&gt;"/> as instance.</param>
		/// <param name="adds">Collection of type <see cref="T"/> which should be added to the resulting <see cref="List&lt;T&gt;"/>.</param>
		/// <returns>New <see cref="List&lt;T&gt;"/> of type <see cref="T"/> containing values specified by @this and adds as parameter.</returns>
		internal static IEnumerable<T> CombineToNew<T>(this IEnumerable<T> @this, params T[] adds)
			=> CombineToNew(@this, filterDuplicate: false, new List<T>(adds));

		/// <summary>
		/// Extension method for combining <see cref="IEnumerable&lt;T&gt;"/> with an array of <see cref="T"/>
		/// to a new <see cref="List&lt;T&gt;"/> as result.
		/// </summary>
		/// <typeparam name="T">Type of the parameters in <see cref="IEnumerable&lt;T&gt;"/>.</typeparam>
		/// <param name="this">The current <see cref="IEnumerable&lt;T&gt;"/> as instance.</param>
		/// <param name="filterDuplicate">Indicator if the items to add should be checked for dublicates.</param>
		/// <param name="adds">
		/// Collection of type <see cref="T"/> which should be added to the resulting <see cref="List&lt;T&gt;"/>.
		/// </param>
		/// <returns>New <see cref="List&lt;T&gt;"/> of type <see cref="T"/> containing values specified by @this and adds as parameter.</returns>
		internal static IEnumerable<T> CombineToNew<T>(this IEnumerable<T> @this, bool filterDuplicate, params T[] adds)
			=> CombineToNew(@this, filterDuplicate, new List<T>(adds));

		/// <summary>
		/// Extension method for combining <see cref="IEnumerable&lt;T&gt;"/> with an array of <see cref="IEnumerable&lt;T&gt;"/>
		/// to a new <see cref="List&lt;T&gt;"/> as result.
		/// </summary>
		/// <typeparam name="T">Type of the parameters in <see cref="IEnumerable&lt;T&gt;"/>.</typeparam>
		/// <param name="this">The current <see cref="IEnumerable&lt;T&gt;"/> as instance.</param>
		/// <param name="filterDuplicate">Indicator if the items to add should be checked for dublicates.</param>
		/// <param name="enumerables">
		/// Collections of type <see cref="IEnumerable&lt;T&gt;"/>, which should be added to the resulting <see cref="List&lt;T&gt;"/>.
		/// </param>
		/// <returns>New <see cref="List&lt;T&gt;"/> of type <see cref="T"/> containing values specified by @this and adds as parameter.</returns>
		internal static IEnumerable<T> CombineToNew<T>(this IEnumerable<T> @this, bool filterDuplicate, params IEnumerable<T>[] enumerables)
		{
			// A null source is treated as an empty one, so the result holds only the added
			// enumerables.
			@this = @this ?? new List<T>();

			var results = new List<T>();

			// The source is copied into a fresh list, so the returned list never shares storage
			// with the caller's sequence.
			if (!@this.IsNullOrEmpty()) { results.AddRange(@this); }

			// The enumerables array itself is not checked for null; only its single entries are
			// skipped when null or empty.
			foreach (var enumerable in enumerables)
			{
				if (enumerable.IsNullOrEmpty()) { continue; }

				if (filterDuplicate)
				{
					// Duplicates are only checked against what is already in the result, so for
					// source {1} and adds {1,2,2} the result is {1,2,2}: repeats inside one added
					// set survive.
					var adds = enumerable.Where(t => (!results.Contains(t))).ToList();

					if (adds.IsNullOrEmpty()) { continue; }

					results.AddRange(adds);
				}
				else
				{
					// Without filtering, duplicates from the source and from every added set are
					// kept as they are.
					results.AddRange(enumerable);
				}
			}

			return results;
		}

		#endregion

		#region ConcatEx

		/// <summary>
		/// Concats all elements of <see cref="IEnumerable&lt;string&gt;"/>.
		/// </summary>
		/// <param name="this"><see cref="IEnumerable&lt;string&gt;"/> to use.</param>
		/// <param name="separator">Optional string to use as separator between the elements.</param>
		/// <param name="addSeparatorEvenAtTheEnd">Optional indicator if the separator should added to the end.</param>
		/// <param name="addWhitespaces">Whitespaces.</param>
		/// <returns>Returns the concat string created by the elements.</returns>
		internal static string ConcatEx(this IEnumerable<string> @this, string separator = null, bool addSeparatorEvenAtTheEnd = true, bool addWhitespaces = false)
		{
			// Null or empty input yields an empty string, never null.
			if (@this.IsNullOrEmpty()) { return string.Empty; }

			// Starts from an empty string and passes the items as an array to the string overload,
			// which applies the separator and end rules.
			return StringExtension.ConcatEx(string.Empty, separator, addSeparatorEvenAtTheEnd, addWhitespaces, @this.ToArray());
		}

		#endregion

		#region ForEach

		/// <summary>
		/// Extension method to handle an action for every item in a <see cref="IEnumerable&lt;T&gt;"/>.
		/// </summary>
		/// <typeparam name="T">Type of the <see cref="IEnumerable&lt;T&gt;"/>.</typeparam>
		/// <param name="this">The <see cref="IEnumerable&lt;T&gt;"/> to use.</param>
		/// <param name="action">The action to process.</param>
		internal static void ForEach<T>(this IEnumerable<T> @this, Action<T> action)
		{
			// A null sequence or action silently does nothing.
			if ((@this == null) || (action == null)) { return; }
			foreach (var t in @this) { action(t); }
		}

		/// <summary>
		/// Extension method to handle an action for every item in an <see cref="IEnumerable&lt;T&gt;"/>.
		/// The act is processed on demand.
		/// </summary>
		/// <typeparam name="T">Type of the <see cref="IEnumerable&lt;T&gt;"/>.</typeparam>
		/// <param name="this">The <see cref="IEnumerable&lt;T&gt;"/> to use.</param>
		/// <param name="action">The action to process.</param>
		/// <returns>Returns the <see cref="IEnumerable&lt;T&gt;"/>.</returns>
		internal static IEnumerable<T> ForEachChain<T>(this IEnumerable<T> @this, Action<T> action)
		{
			// Because this is an iterator, nothing runs, not even the null check, until the result
			// is enumerated; each item's action runs just before that item is yielded.
			if ((@this == null) || (action == null)) { yield break; }
			foreach (var t in @this) { action(t); yield return t; }
		}

		#endregion

		#region GetByIndexAs

		/// <summary>
		/// Extension method to get a value at specified index from a <see cref="IEnumerable&lt;Object&gt;"/>.
		/// </summary>
		/// <typeparam name="TResult">Type of result. A conversion to the type will be done.</typeparam>
		/// <param name="this">The IEnumerable&lt;Object&gt; to handle.</param>
		/// <param name="ndx">The 0-based index to get the value.</param>
		/// <returns>Returns the value at index parameter as result.</returns>
		internal static TResult GetByIndexAs<TResult>(this IEnumerable<object> @this, int ndx)
		{
			// Null, empty or an out-of-range index all give default(TResult) instead of throwing.
			if (@this.IsNullOrEmpty()) { return default(TResult); }

			// IsIndexValid copies the sequence to an array, so a lazy source is enumerated once
			// here and again by ElementAt.
			if (!IsIndexValid(@this, ndx)) { return default(TResult); }

			var result = @this.ElementAt(ndx);

			// The WPF unset marker is treated as "no value" and mapped to default(TResult).
			if (result == System.Windows.DependencyProperty.UnsetValue) { return default(TResult); }

			// This is a cast, not a conversion, so a boxed value of another type throws
			// InvalidCastException; null becomes null or throws for a non-nullable value type.
			return (TResult)result;
		}

		/// <summary>
		/// Extension method if an index is valid.
		/// </summary>
		/// <typeparam name="TType">Type of the items in the IEnumerable&lt;TType&gt;.</typeparam>
		/// <param name="this">IEnumerable&lt;TType&gt; object.</param>
		/// <param name="ndx">Index to check as valid.</param>
		/// <returns>Returns if the index is valid for this specified object.</returns>
		internal static bool IsIndexValid<TType>(this IEnumerable<TType> @this, int ndx)
		{
			if (@this.IsNullOrEmpty()) { return false; }

			// Valid range is 0 to Length - 1; for three items, 2 is valid and 3 is not.
			return ((ndx >= 0) && ((@this.ToArray().Length) > ndx));
		}

		#endregion

		#region JoinPropertiesToString

		/// <summary>
		/// Extension method to join specified properties from an <see cref="IEnumerable&lt;T&gt;"/>,
		/// to a string.
		/// </summary>
		/// <typeparam name="T">Type of the values in IEnumreable.</typeparam>
		/// <typeparam name="TResult">Type of the specified property TResult.</typeparam>
		/// <param name="this">Target IEnumerable&lt;TValue&gt; object.</param>
		/// <param name="propertySelector">The properties to join.</param>
		/// <param name="separator">Optional string as separator for every item.</param>
		/// <returns>Returns a string containing the specified properties seperated by each other.</returns>
		internal static string JoinPropertiesToString<T, TResult>(this IEnumerable<T> @this, Func<T, TResult> propertySelector = null, string separator = null)
		{
			if (@this.IsNullOrEmpty()) { return string.Empty; }

			// With the default null selector, Select throws ArgumentNullException, so a selector
			// is in practice required for non-empty input.
			var items = @this.Select(propertySelector).ToList();

			// string.Join treats a null separator as empty, so items are then run together; null
			// items become empty strings.
			return string.Join(separator, items);
		}

		#endregion

		#region JoinToListedString

		/// <summary>
		/// Joins items with lines.
		/// </summary>
		/// <param name="this">The IEenumerable<string> with items.</param>
		/// <param name="usePrefix">Optional indicator to use prefix.</param>
		/// <param name="headlines">Optional headlines .</param>
		/// <returns>The concat string of all items with lines.</returns>
		internal static string JoinToListedString(this IEnumerable<string> @this, bool usePrefix = true, params string[] headlines)
		{
			if (@this.IsNullOrEmpty()) { return string.Empty; }

			var sb = new StringBuilder();

			// Headlines are written first, followed by one extra line, so they are separated from
			// the items.
			if ((!headlines.IsNullOrEmpty()) && (headlines.Length > 0))
			{
				sb.AppendLineEx(true, headlines);
				sb.AppendLineEx(true);
			}

			@this.ToList().ForEach(t =>
			{
				// The first item is appended with a line break, so with no headlines every item
				// stands on its own line, e.g. "- a" and "- b" on separate lines.
				if (sb.Length == 0)
				{
					if (usePrefix) { sb.Append("- "); }

					sb.AppendLine(t);
				}
				else
				{
					// Every later item ends with a line break, so the returned text ends with one.
					if (usePrefix) { sb.Append("- "); }

					sb.AppendLine(t);
				}
			});

			return sb.ToString();
		}

		#endregion

		#region JoinToString

		/// <summary>
		/// Extension method to join as string based for all items of a specified list.
		/// A string value can be set to separate them.
		/// </summary>
		/// <typeparam name="T">Type of the items.</typeparam>
		/// <param name="this">Target IEnumerable&lt;T&gt; object.</param>
		/// <param name="separator">Optional string as separator for every item.</param>
		/// <returns>Returns a string joined by all items to the string.</returns>
		internal static string JoinToString<T>(this IEnumerable<T> @this, string separator = null)
		{
			// Null or empty input yields an empty string; items are converted with their own
			// ToString, and null items become empty.
			if (@this.IsNullOrEmpty()) { return string.Empty; }

			return string.Join(separator, @this);
		}

		#endregion
		   
		#region MaxBy & MinBy

		/// <summary>
		/// Gets the maximum item from enumerable.
		/// </summary>
		/// <typeparam name="T">The items inside the enumerable.</typeparam>
		/// <typeparam name="TE">The type of the items to compare.</typeparam>
		/// <param name="this">The enumerable to use.</param>
		/// <param name="evaluate">The function returning the value to compare for an item.</param>
		/// <returns>Retunr the maximum as value.</returns>
		internal static T MaxBy<T, TE>(this IEnumerable<T> @this, Func<T, TE> evaluate)
			where TE : IComparable<TE>
		{
			// Only null is guarded: an empty sequence makes Aggregate throw
			// InvalidOperationException.
			if (@this == null) { return default(T); }

			// Each value is evaluated once and paired with its item; the strict greater-than keeps
			// the first item on ties, e.g. values 3, 5, 5 return the first 5.
			return @this
				.Select(t => new Tuple<T, TE>(t, evaluate(t)))
				.Aggregate((max, next) => (next.Item2.CompareTo(max.Item2) > 0) ? next : max)
				.Item1;
		}

		/// <summary>
		/// Gets the minimum item from enumerable.
		/// </summary>
		/// <typeparam name="T">The items inside the enumerable.</typeparam>
		/// <typeparam name="TE">The type of the items to compare.</typeparam>
		/// <param name="this">The enumerable to use.</param>
		/// <param name="evaluate">The function returning the value to compare for an item.</param>
		/// <returns>Retunr the minimum as value.</returns>
		internal static T MinBy<T, TE>(this IEnumerable<T> @this, Func<T, TE> evaluate)
			where TE: IComparable<TE>
		{
			// Only null is guarded: an empty sequence makes Aggregate throw
			// InvalidOperationException.
			if (@this == null) { return default(T); }

			// Strict less-than keeps the first item of equal minima.
			return @this
				.Select(t => new Tuple<T, TE>(t, evaluate(t)))
				.Aggregate((max, next) => (next.Item2.CompareTo(max.Item2) < 0) ? next : max)
				.Item1;
		}

		#endregion
		   
		#region SelectEx

		/// <summary>
		/// Extension method to generate types.
		/// </summary>
		/// <typeparam name="TSource">The source to use.</typeparam>
		/// <typeparam name="TResult">The type of the results.</typeparam>
		/// <param name="this">The IEnumerable&lt;TSource&gt; to look up in.</param>
		/// <param name="selector">The method to use for resulting TResults.</param>
		/// <returns>Returns the type searched for.</returns>
		internal static IEnumerable<TResult> SelectEx<TSource, TResult>(this IEnumerable<TSource> @this, Func<TSource, TResult> selector)
		{
			// A null source gives an empty sequence; a null selector still throws from Select.
			if (@this == null) { return Enumerable.Empty<TResult>(); }

			return @this.Select(selector);
		}

		#endregion

		#region ToListOfEmpty

		/// <summary>
		/// Extension method to convert an <see cref="IEnumerable&lt;T&gt;"/> to a <see cref="List&lt;T&gt;"/>.
		/// If the enumerable is <c>null</c> a new empty list will be returned.
		/// </summary>
		/// <typeparam name="T">Type of the items.</typeparam>
		/// <param name="this">The <see cref="IEnumerable&lt;T&gt;"/> to convert.</param>
		/// <returns>Returns a list with the items or an empty list.</returns>
		internal static List<T> ToListOrEmpty<T>(this IEnumerable<T> @this)
		{
			if (@this == null) { return new List<T>(); }

			// Always a new list, even when the source already is one, so the caller can change it
			// freely.
			return @this.ToList();
		}

		#endregion

		#region TryGetByIndexAs

		/// <summary>
		/// Extension method to try getting a value at specified index from a <see cref="IEnumerable&lt;Object&gt;"/>.
		/// </summary>
		/// <typeparam name="TResult">Type of result. A conversion to the type will be done.</typeparam>
		/// <param name="this">The IEnumerable&lt;Object&gt; to handle.</param>
		/// <param name="ndx">The 0-based index to get the value.</param>
		/// <param name="result">The result if success. Otherwise will be "default(<see cref="TResult"/>)".</param>
		/// <returns>Returns the value at index parameter as result.</returns>
		internal static bool TryGetByIndexAs<TResult>(this IEnumerable<object> @this, int ndx, out TResult result)
		{
			// result is set to default before the first exit, so every false return leaves it at
			// default(TResult).
			result = default(TResult);

			if (@this.IsNullOrEmpty()) { return false; }

			if (!IsIndexValid(@this, ndx)) { return false; }

			var pResult = @this.ElementAt(ndx);

			if (pResult == System.Windows.DependencyProperty.UnsetValue) { return false; }

			// A cast, not a conversion: a value of an incompatible type throws here instead of
			// returning false.
			result = (TResult)pResult;

			return true;
		}

		#endregion

		#region WhereEx

		/// <summary>
		/// Filters a sequence of values based on a given predicate.
		/// If there are no items in the collection an empty enumerable will be returned and no exception thrown.
		/// </summary>
		/// <typeparam name="TSource">The type of elements of the sequence.</typeparam>
		/// <param name="this">The collection to filter.</param>
		/// <param name="predicate">The function to filter by.</param>
		/// <returns>IEnumerable<typeparamref name="TSource"/></returns>
		internal static IEnumerable<TSource> WhereEx<TSource>(this IEnumerable<TSource> @this, Func<TSource, bool> predicate)
		{
			// A null source gives an empty sequence; a null predicate still throws from
			// Enumerable.Where.
			if (@this == null) { return Enumerable.Empty<TSource>(); }

			return Enumerable.Where(@this, predicate);
		}

		#endregion
	}
}
