/*
 * Gathers IDisposable objects and disposes them together, oldest first, when this object is
 * disposed. The flag is set before the loop, so repeated Dispose calls do nothing.
 */
using System;
using System.Diagnostics;
using System.Collections.Generic;

namespace Dradeno.Core.Extension.Infrastructure
{
	using NetFx.Collections;
	using Interfaces.Infrastructure;

	[DebuggerStepThrough]
	public class Disposer : IDisposer
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		bool disposed = false;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		readonly List<IDisposable> disposables = new List<IDisposable>();

		public Disposer() { }

		/// <summary>
		/// A null argument is dropped, so this method never puts a null into the list.
		/// </summary>
		public void Add(IDisposable disposable) { if (disposable == null) { return;} disposables.Add(disposable); }

		public void Dispose()
		{
			if (!disposed)
			{
				Dispose(disposing: true);
				GC.SuppressFinalize(this);
			}
		}

		protected virtual void Dispose(bool disposing)
		{
			if (!disposed)
			{
				if (disposing)
				{
					disposed = true;

					// Index 0 is disposed before it is removed, so items go in insertion order:
					// after Add(a) and Add(b), a is disposed before b.
					while (disposables.Count > 0)
					{
						disposables[0]?.Dispose();
						disposables.RemoveAt(0);
					}
				}
			}
		}
	}
}
