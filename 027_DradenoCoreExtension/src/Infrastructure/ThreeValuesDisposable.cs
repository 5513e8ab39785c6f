/*
 * Holds three values and, in the disposable variant, disposes whichever of them implement
 * IDisposable.
 */
using System;
using System.Diagnostics;

namespace Dradeno.Core.Extension.Infrastructure
{
	[DebuggerStepThrough]
	public class ThreeValuesDisposable<TValue01,TValue02,TValue03> : ThreeValues<TValue01,TValue02,TValue03>,IDisposable
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		bool disposed = false;

		/// <summary>
		/// Only the first value is required and the others take their defaults. At disposal, a null
		/// or non-disposable value is skipped because the as-cast yields null.
		/// </summary>
		public ThreeValuesDisposable(TValue01 value01, TValue02 value02 = default, TValue03 value03 = default) : base(value01, value02, value03)
		{}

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
					// The flag is set first, so a second Dispose does nothing. The values are then
					// disposed in the order Value01, Value02, Value03.
					disposed = true;

					(Value01 as IDisposable)?.Dispose();
					(Value02 as IDisposable)?.Dispose();
					(Value03 as IDisposable)?.Dispose();
				}
			}
		}
	}

	[DebuggerStepThrough]
	public class ThreeValues<TValue01, TValue02, TValue03> : TwoValues<TValue01,TValue02>
	{
		public ThreeValues(TValue01 value01, TValue02 value02 = default, TValue03 value03 = default) : base(value01, value02) { Value03 = value03; }

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public TValue03 Value03 { get; set; }
	}
}
