using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ModuleLoading
{
	/// <summary>
	/// Native slot for one GC handle; AllocGcHandle writes the handle into its first 8 bytes.
	/// </summary>
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct GCHandleSlot
	{
		private long handle;
	}
}
