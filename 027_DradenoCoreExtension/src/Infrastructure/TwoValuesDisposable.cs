/*
 * TwoValues pairs two values and is the base of ThreeValues. TwoValuesDisposable disposes each of
 * the two values that implements IDisposable.
 */
using System;
using System.Diagnostics;

namespace Dradeno.Core.Extension.Infrastructure
{
	[DebuggerStepThrough]
	public class TwoValuesDisposable<TValue01, TValue02> : TwoValues<TValue01, TValue02>, IDisposable
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		bool disposed = false;

		public TwoValuesDisposable(TValue01 value01, TValue02 value02 = default) : base(value01, value02)
		{ }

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
					// The flag is set before the values are disposed, so repeated Dispose calls
					// skip them. Value01 is disposed before Value02, and null or non-disposable
					// values are passed over.
					disposed = true;

					(Value01 as IDisposable)?.Dispose();
					(Value02 as IDisposable)?.Dispose();
				}
			}
		}
	}

	[DebuggerStepThrough]
	public class TwoValues<TValue01, TValue02>
	{
		/// <summary>
		/// Value02 is optional and defaults to default(TValue02). Both properties have public
		/// setters, so either value can be replaced after construction.
		/// </summary>
		public TwoValues(TValue01 value01,  TValue02 value02 = default) { Value01 = value01;	Value02 = value02; }

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public TValue01 Value01 { get; set; }

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public TValue02 Value02 { get; set; }
	}
}
