using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ModuleLoading
{
	/// <summary>
	/// Module start-up state; it begins with the handle slot that holds the current failure
	/// message, so Module1 reads it as a GCHandleSlot.
	/// </summary>
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct LanguageSupport
	{
		private GCHandleSlot message;
	}
}
