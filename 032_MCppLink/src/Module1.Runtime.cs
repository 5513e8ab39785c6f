using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using ModuleLoading;

/// <summary>
/// The C++ runtime that the wrappers were built against: heap blocks, vector storage and the
/// module start-up state. Blocks come from the unmanaged heap, so the byte counts the wrappers
/// pass to new and delete keep their meaning.
/// </summary>
internal partial class Module1
{
	[FixedAddressValueType]
	internal static uint __scrt_native_dllmain_reason;

	[FixedAddressValueType]
	internal static __scrt_native_startup_state __scrt_current_native_startup_state;

	[FixedAddressValueType]
	internal static bool runningCleanup;

	[FixedAddressValueType]
	internal static bool startupFlag;

	[FixedAddressValueType]
	internal static bool needsCexit;

	[FixedAddressValueType]
	internal static bool isInitialized;

	[FixedAddressValueType]
	internal static int ThreadCount;

	[FixedAddressValueType]
	internal static int ReentryCount;

	[FixedAddressValueType]
	internal static int refCount;

	[FixedAddressValueType]
	internal static bool IsShutdown;

	[FixedAddressValueType]
	internal static Progress CurrentProgress;

	[FixedAddressValueType]
	internal static Progress StartProgress;

	[FixedAddressValueType]
	internal static Progress PendingProgress;

	[FixedAddressValueType]
	internal static Progress EndProgress;

	/// <summary>
	/// GC handle of the marker object, as a number; 0 when none is stored.
	/// </summary>
	[FixedAddressValueType]
	internal static long ExitContext;

	[FixedAddressValueType]
	internal static int ExitCount;

	[FixedAddressValueType]
	internal unsafe static delegate*<void>* onexitBegin;

	[FixedAddressValueType]
	internal unsafe static delegate*<void>* onexitEnd;

	[FixedAddressValueType]
	internal static ulong exitListSize;

	[FixedAddressValueType]
	internal unsafe static delegate*<void>* __onexitbegin_app_domain;

	[FixedAddressValueType]
	internal unsafe static delegate*<void>* __onexitend_app_domain;

	[FixedAddressValueType]
	internal static ulong __exit_list_size_app_domain;

	/// <summary>
	/// operator new: an uninitialised block of the given size.
	/// </summary>
	internal unsafe static void* @new(ulong size)
	{
		return Marshal.AllocHGlobal(new IntPtr((long)Math.Max(size, 1UL))).ToPointer();
	}

	internal unsafe static void* AllocateMemory(ulong size)
	{
		return Module1.@new(size);
	}

	/// <summary>
	/// The large-block allocator for requests of 4096 bytes and more.
	/// </summary>
	internal unsafe static void* AllocateLargeBlock(ulong size)
	{
		return Module1.@new(size);
	}

	/// <summary>
	/// operator delete: frees a block from new; null is ignored.
	/// </summary>
	internal unsafe static void FreeBlock(void* p)
	{
		if (p != null)
		{
			Marshal.FreeHGlobal(new IntPtr(p));
		}
	}

	internal unsafe static void delete(void* p, ulong size)
	{
		Module1.FreeBlock(p);
	}

	/// <summary>
	/// Raised when an element count would overflow the byte size of a vector.
	/// </summary>
	internal static void ThrowVectorTooLong()
	{
		throw new OverflowException("vector too long");
	}

	/// <summary>
	/// Frees the storage of a vector (first, last, end of storage) and leaves it empty.
	/// </summary>
	internal unsafe static void FreeVectorStorage(void* v)
	{
		void** slots = (void**)v;
		Module1.FreeBlock(slots[0]);
		slots[0] = null;
		slots[1] = null;
		slots[2] = null;
	}

	internal unsafe static void FreeAcVectorStorage(void* v)
	{
		Module1.FreeVectorStorage(v);
	}

	internal unsafe static void FreeUintVectorStorage(NativeStd.UintVector* v)
	{
		Module1.FreeVectorStorage(v);
	}

	internal unsafe static void FreeBfVectorStorage(NativeStd.bf* v)
	{
		Module1.FreeVectorStorage(v);
	}

	internal unsafe static void FreeDoubleVectorStorage(NativeStd.DoubleVector* v)
	{
		Module1.FreeVectorStorage(v);
	}

	/// <summary>
	/// Vector assignment: target gets its own copy of the elements of source.
	/// </summary>
	internal unsafe static void AssignIntVector(NativeStd.IntVector* target, NativeStd.IntVector* source)
	{
		if (target == source)
		{
			return;
		}
		byte** src = (byte**)source;
		long bytes = src[1] - src[0];
		Module1.FreeVectorStorage(target);
		if (bytes > 0)
		{
			byte* buffer = (byte*)Module1.@new((ulong)bytes);
			Buffer.MemoryCopy(src[0], buffer, bytes, bytes);
			byte** dst = (byte**)target;
			dst[0] = buffer;
			dst[1] = buffer + bytes;
			dst[2] = buffer + bytes;
		}
	}

	internal unsafe static void* EncodePointer(void* ptr)
	{
		return ptr;
	}

	internal static bool IsModuleInitialized()
	{
		return Module1.isInitialized;
	}

	internal static bool IsCexitNeeded()
	{
		return Module1.needsCexit;
	}

	/// <summary>
	/// Start-up in the default domain: there is no native part to start.
	/// </summary>
	internal static void InitializeDefaultDomain()
	{
	}

	/// <summary>
	/// Start-up of this domain: sets up the exit lists and registers the unload handler.
	/// </summary>
	internal unsafe static void InitializeThisDomain(LanguageSupport* b)
	{
		Module1.CurrentProgress = Progress.Started;
		Module1._initatexit_m();
		Module1._initatexit_app_domain();
		Module1.RegisterUninitializer(new EventHandler(Module1.OnDomainUnload));
		Module1.ThreadCount = 1;
		Module1.isInitialized = true;
		Module1.CurrentProgress = Progress.Finished;
	}

	/// <summary>
	/// Final teardown after the last domain: there is no native part to stop.
	/// </summary>
	internal static void FinalTeardown()
	{
		Module1.isInitialized = false;
	}

	internal static void AllocStoredValue(object value)
	{
		Module1.ExitContext = GCHandle.ToIntPtr(GCHandle.Alloc(value)).ToInt64();
	}

	internal static object GetStoredTarget()
	{
		if (Module1.ExitContext == 0L)
		{
			return null;
		}
		return GCHandle.FromIntPtr(new IntPtr(Module1.ExitContext)).Target;
	}

	internal static void FreeStoredValue()
	{
		if (Module1.ExitContext != 0L)
		{
			GCHandle.FromIntPtr(new IntPtr(Module1.ExitContext)).Free();
			Module1.ExitContext = 0L;
		}
	}

	/// <summary>
	/// Runs the registered exit functions of one list, last registered first.
	/// </summary>
	internal unsafe static void RunExitList(delegate*<void>* begin, delegate*<void>* end)
	{
		while (begin != null && end > begin)
		{
			end--;
			if (*end != null)
			{
				(*end)();
			}
		}
	}

	internal unsafe static void _app_exit_callback()
	{
		Module1.RunExitList(Module1.__onexitbegin_app_domain, Module1.__onexitend_app_domain);
		Module1.__onexitend_app_domain = Module1.__onexitbegin_app_domain;
	}

	internal unsafe static void _exit_callback()
	{
		Module1.RunExitList(Module1.onexitBegin, Module1.onexitEnd);
		Module1.onexitEnd = Module1.onexitBegin;
	}

	/// <summary>
	/// The C runtime's exit: there is no native runtime to close.
	/// </summary>
	internal static void _cexit()
	{
	}
}
