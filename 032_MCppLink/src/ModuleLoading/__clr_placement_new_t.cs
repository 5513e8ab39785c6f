using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ModuleLoading
{
	/// <summary>
	/// Tag that selects the placement forms of new and delete.
	/// </summary>
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 1)]
	internal struct __clr_placement_new_t
	{
	}
}
