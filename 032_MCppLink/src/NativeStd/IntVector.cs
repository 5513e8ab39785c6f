/*
 * Defines a 24-byte native vector layout that is handled only through pointers: CopyFrom assigns
 * through Module1.AssignIntVector, and Release frees the block.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Remoting.Messaging;


namespace NativeStd
{
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 24)]
	internal struct IntVector
	{
		[SpecialName]
		public unsafe static void CopyFrom(IntVector* target, IntVector* source)
		{
			// A null target makes the copy a no-op; source is passed on without a check.
			bool flag = target != null;
			if (flag)
			{
				Module1.AssignIntVector(target, source);
			}
		}

		[SpecialName]
		public unsafe static void Release(IntVector* vector)
		{
			Module1.FreeBlock(vector);
		}

		private long storage;
	}
}
