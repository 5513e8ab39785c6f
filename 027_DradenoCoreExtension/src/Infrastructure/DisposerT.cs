/*
 * Groups IDisposable objects under a key of type T and disposes them per key or all at once. Add
 * looks up the key's entry through TryGetEntry, creates it when missing, and appends the objects.
 * RemoveAndDispose disposes one key's list and drops its entry, while Dispose does the same for
 * every entry in insertion order.
 */
using System;
using System.Windows;
using System.Collections.Generic;

namespace Dradeno.Core.Extension.Infrastructure
{
	using NetFx;
	using NetFx.Collections;
	using Interfaces.Infrastructure;

	public class DisposerT<T> : IDisposerT<T>
	{
		bool disposed = false;

		readonly List<TwoValues<T, List<IDisposable>>> disposables = new List<TwoValues<T, List<IDisposable>>>();

		public DisposerT() { }

		public void Add(T data, params IDisposable[] disposables)
		{
			// A key equal to default(T), such as null or 0, is ignored here, in RemoveAndDispose
			// and in TryGetEntry, so such a key never gets an entry.
			if (EqualityComparer<T>.Default.Equals(data, default(T))) { return; }
			if (disposables.IsNullOrEmpty()) { return; }
			// The parameter shadows the field, hence this.disposables. Adding twice under the same
			// key appends to the one existing entry instead of creating a second.
			if (!TryGetEntry(data, out var entry)) { entry = new TwoValues<T, List<IDisposable>>(data, new List<IDisposable>()); this.disposables.Add(entry); }

			foreach (var disposable in disposables) { entry.Value02.Add(disposable); }
		}

		public void Dispose()
		{
			if (!disposed)
			{
				Dispose(disposing: true);
				GC.SuppressFinalize(this);
			}
		}

		public void RemoveAndDispose(T data)
		{
			if (EqualityComparer<T>.Default.Equals(data, default(T))) { return; }
			if (!TryGetEntry(data, out var entry)) { return; }

			DisposeDisposables(entry.Value02);

			disposables.Remove(entry);
		}

		protected virtual void Dispose(bool disposing)
		{
			if (!disposed)
			{
				if (disposing)
				{
					disposed = true;

					while (disposables.Count > 0)
					{
						DisposeDisposables(disposables[0].Value02);

						disposables.RemoveAt(0);
					}
				}
			}
		}

		private void DisposeDisposables(List<IDisposable> disposables)
		{
			while (!disposables.IsNullOrEmpty())
			{
				// A null item is skipped by the null-conditional call but still removed, so the
				// loop ends with the list empty.
				disposables[0]?.Dispose();
				disposables.RemoveAt(0);
			}
		}

		private bool TryGetEntry(T data, out TwoValues<T, List<IDisposable>> entry)
		{
			entry = null;

			if (EqualityComparer<T>.Default.Equals(data, default(T))) { return false; }

			entry = disposables.Find(t => (t.Value01.EqualsEx(data)));

			return (entry != null);
		}
	}
}
