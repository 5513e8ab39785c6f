/*
 * Gives native standard-library records their exact byte sizes, so that Module1 helpers can take
 * pointers to them and read the memory behind them. Each StructLayout Size sets the real size, and
 * a single long field only names the first eight bytes. Module1 reads the 24-byte vectors as three
 * pointer slots. FreeVectorStorage frees slot 0 and nulls all three, and AssignIntVector takes
 * slot 1 minus slot 0 as the byte count to copy.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;


namespace NativeStd
{
	/// <summary>
	/// Native standard-library records that Module1 frees, fills and iterates. Vectors are three
	/// pointers (first, last, end of storage), iterators and allocators one pointer.
	/// </summary>
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 1)]
	internal struct _Container_base0
	{
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 24)]
	internal struct ac
	{
		/// <summary>
		/// Names only the first 8 bytes; Size 24 still reserves the other two pointer slots.
		/// </summary>
		private long storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 24)]
	internal struct af
	{
		private long storage;
	}
	/// <summary>
	/// FreeUintVectorStorage frees slot 0 of this record and leaves all three slots null.
	/// </summary>
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 24)]
	internal struct UintVector
	{
		private long storage;
	}
	/// <summary>
	/// Empty records take one byte, the size an empty class has in C++.
	/// </summary>
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 1)]
	internal struct CXYAllocator
	{
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 1)]
	internal struct IntAllocator
	{
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 1)]
	internal struct UintAllocator
	{
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 24)]
	internal struct ao
	{
		private long storage;
	}
	/// <summary>
	/// Handed to FreeBfVectorStorage, so it must keep the three-slot vector layout.
	/// </summary>
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 24)]
	internal struct bf
	{
		private long storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 1)]
	internal struct CXYZAllocator
	{
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 1)]
	internal struct br
	{
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 32)]
	internal struct StringValue
	{
		private long storage;

		[NativeCppClass]
		[StructLayout(LayoutKind.Sequential, Size = 16)]
		internal struct _Bxty
		{
			private long storage;
		}
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 1)]
	internal struct CharAllocator
	{
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 32)]
	internal struct bu
	{
		private long storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct CXYIterator
	{
		private long storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct CXYZIterator
	{
		private long storage;
	}
	/// <summary>
	/// FreeDoubleVectorStorage empties it the same way as the other vectors.
	/// </summary>
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 24)]
	internal struct DoubleVector
	{
		private long storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct DoubleIterator
	{
		private long storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 1)]
	internal struct DoubleAllocator
	{
	}
}
