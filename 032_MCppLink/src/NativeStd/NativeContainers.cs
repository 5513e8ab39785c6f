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
		private long storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 24)]
	internal struct af
	{
		private long storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 24)]
	internal struct ag
	{
		private long storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 1)]
	internal struct ah
	{
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 1)]
	internal struct ai
	{
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 1)]
	internal struct aj
	{
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 24)]
	internal struct ao
	{
		private long storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 24)]
	internal struct bf
	{
		private long storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 1)]
	internal struct bg
	{
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 1)]
	internal struct br
	{
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 32)]
	internal struct bs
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
	internal struct bt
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
	internal struct bx
	{
		private long storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct cb
	{
		private long storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 24)]
	internal struct cc
	{
		private long storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct cd
	{
		private long storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 1)]
	internal struct ce
	{
	}
}
