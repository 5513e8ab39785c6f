using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace MCppLink
{
	/// <summary>
	/// Holds one wide-character string on the unmanaged heap; Module1 allocates and frees the
	/// buffer its first 8 bytes point at.
	/// </summary>
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	public struct StringConvW
	{
		private long data;
	}
}
