/*
 * Holds a pair of integer positions, mStart and mEnd, which start at -1 until a caller sets them;
 * disposing releases nothing, since the class owns no native memory.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;


namespace MCppLink
{
	public class CAreaEdgeNemeW : IDisposable
	{
		public CAreaEdgeNemeW()
		{
			this.mStart = -1;
			this.mEnd = -1;
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		public int mStart;

		public int mEnd;
	}
}
