/*
 * Holds a roof style and an NC tree that the caller hands in. The two constructors differ only in
 * whether the roof style starts as null. The class also offers the standard Dispose(bool) and
 * Dispose() pair.
 */
using MCppLink;
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace MCppRoof
{
	public partial class RoofStructureW : IDisposable
	{
		private RoofStyleW mRoof;

		private NCTreeStructW mNcTree;

		public RoofStructureW(NCTreeStructW tree)
		{
			mNcTree = tree;
			mRoof = null;
		}

		public RoofStructureW(RoofStyleW roof, NCTreeStructW tree)
		{
			mNcTree = tree;
			mRoof = roof;
		}

		private void ReleaseManaged()
		{
		}

		private void ReleaseUnmanaged()
		{
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool isDisposing)
		{
		}

		public void Dispose()
		{
			Dispose(isDisposing: true);
			GC.SuppressFinalize(this);
		}
	}
}
