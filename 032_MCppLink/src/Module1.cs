/*
 * Supports a module that mixes native and managed code. It provides sized native allocation for
 * arrays of CXY, CXYZ, int, uint, double and char, destroy-and-free helpers for native objects,
 * string marshalling into unmanaged memory, and the module's load and unload bookkeeping. Loading
 * goes through InitializeNativeModule, which raises refCount before initialising. A failure
 * unwinds through UninitAfterFailure and throws ModuleLoadException carrying the message held in a
 * GCHandle slot. OnDomainUnload lowers the same refCount and runs FinalTeardown once it reaches
 * zero.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Runtime.Remoting.Messaging;
using System.Security;
using System.Security.Permissions;
using System.Threading;
using ModuleLoading;

internal partial class Module1
{
	internal unsafe static void FreeAcBlock(NativeStd.ac* b)
	{
		Module1.FreeAcVectorStorage((void*)b);
	}

	internal unsafe static void FreeIntVectorBlock(NativeStd.IntVector* b)
	{
		Module1.FreeBlock((void*)b);
	}

	/// <summary>
	/// Frees the block whose address sits in the first pointer-sized field of the af structure; a
	/// null address is skipped, so an af that never allocated needs no special case.
	/// </summary>
	internal unsafe static void FreeAfBlock(NativeStd.af* b)
	{
		void* ptr = *(void**)b;
		bool flag = ptr == null;
		if (!flag)
		{
			Module1.FreeBlock(ptr);
		}
	}

	internal unsafe static void ResetIntRange(NativeStd.IntVector* b, int* _First, int* _Last)
	{
	}

	internal unsafe static void ResetUintRange(NativeStd.UintVector* b, uint* _First, uint* _Last)
	{
	}

	internal unsafe static void FreeUintVectorBlock(NativeStd.UintVector* b)
	{
		Module1.FreeUintVectorStorage(b);
	}

	internal unsafe static CXY* AllocCXYRecords(NativeStd.CXYAllocator* b, ulong _Count)
	{
		bool flag = _Count > 768614336404564650UL;
		if (flag)
		{
			Module1.ThrowVectorTooLong();
		}
		ulong num = _Count * 24UL;
		bool flag2 = num >= 4096UL;
		void* result;
		if (flag2)
		{
			result = Module1.AllocateLargeBlock(num);
		}
		else
		{
			bool flag3 = num != 0UL;
			if (flag3)
			{
				result = Module1.@new(num);
			}
			else
			{
				result = null;
			}
		}
		return (CXY*)result;
	}

	/// <summary>
	/// Uses the same scheme for 4-byte ints: the limit keeps _Count × 4 inside ulong, and 1024 ints
	/// (4096 bytes) already take the large-block path; AllocUintArray is identical.
	/// </summary>
	internal unsafe static int* AllocIntArray(NativeStd.IntAllocator* b, ulong _Count)
	{

		bool flag = _Count > 4611686018427387903UL;
		if (flag)
		{
			Module1.ThrowVectorTooLong();
		}
		ulong num = _Count * 4UL;
		bool flag2 = num >= 4096UL;
		void* result;
		if (flag2)
		{
			result = Module1.AllocateLargeBlock(num);
		}
		else
		{
			bool flag3 = num != 0UL;
			if (flag3)
			{
				result = Module1.@new(num);
			}
			else
			{
				result = null;
			}
		}
		return (int*)result;
	}

	internal unsafe static NativeStd.UintAllocator* CastToUintAllocator(NativeStd.UintVector* b)
	{
		return (NativeStd.UintAllocator*)b;
	}

	internal unsafe static uint* AllocUintArray(NativeStd.UintAllocator* b, ulong _Count)
	{
		bool flag = _Count > 4611686018427387903UL;
		if (flag)
		{
			Module1.ThrowVectorTooLong();
		}
		ulong num = _Count * 4UL;
		bool flag2 = num >= 4096UL;
		void* result;
		if (flag2)
		{
			result = Module1.AllocateLargeBlock(num);
		}
		else
		{
			bool flag3 = num != 0UL;
			if (flag3)
			{
				result = Module1.@new(num);
			}
			else
			{
				result = null;
			}
		}
		return (uint*)result;
	}

	internal unsafe static void ReleaseAoBlock(NativeStd.ao* b)
	{
	}

	internal unsafe static void delete(void* pointer, void* place, __clr_placement_new_t tag)
	{
	}

	internal unsafe static void ReleaseSlideways(CLogcabinSlideways* b)
	{
	}

	internal unsafe static void ReleaseApertureParam(CLogcabinApertureParam* b)
	{
	}

	internal unsafe static void ReleaseCogDepthParam(CLogcabinCogDepthParam* b)
	{
	}

	internal unsafe static void ReleaseMachineParam(CMachineParam* b)
	{
	}

	internal unsafe static void FreeBfBlock(NativeStd.bf* b)
	{
		Module1.FreeBfVectorStorage(b);
	}

	/// <summary>
	/// Handles 32-byte CXYZ records the same way; 128 records (4096 bytes) is the first count that
	/// reaches AllocateLargeBlock.
	/// </summary>
	internal unsafe static CXYZ* AllocCXYZRecords(NativeStd.CXYZAllocator* b, ulong _Count)
	{
		bool flag = _Count > 576460752303423487UL;
		if (flag)
		{
			Module1.ThrowVectorTooLong();
		}
		ulong num = _Count * 32UL;
		bool flag2 = num >= 4096UL;
		void* result;
		if (flag2)
		{
			result = Module1.AllocateLargeBlock(num);
		}
		else
		{
			bool flag3 = num != 0UL;
			if (flag3)
			{
				result = Module1.@new(num);
			}
			else
			{
				result = null;
			}
		}
		return (CXYZ*)result;
	}

	/// <summary>
	/// Runs the CPoly destructor, then frees the 8-byte object only when bit 0 of flags is set.
	/// Flags 1 destroys and frees, while flags 0 destroys and leaves the memory to its owner; b is
	/// returned either way.
	/// </summary>
	internal unsafe static void* DeleteCPoly(CPoly* b, uint flags)
	{
		Module1.CPoly_dtor(b);
		bool flag = (flags & 1U) != 0U;
		if (flag)
		{
			Module1.delete(b, 8UL);
		}
		return b;
	}

	/// <summary>
	/// Stores at b the address of a new unmanaged UTF-16 copy of s. A null s becomes an empty
	/// string, so null input still yields an allocated block; each call must be matched by
	/// FreeStringConvW.
	/// </summary>
	internal unsafe static MCppLink.StringConvW* ConvertStringToUni(MCppLink.StringConvW* b, string s)
	{
		bool flag = s == null;
		if (flag)
		{
			s = "";
		}
		IntPtr intPtr = Marshal.StringToHGlobalUni(s);
		*(void**)b = intPtr.ToPointer();
		return b;
	}

	/// <summary>
	/// Reads the 8-byte address back out of the slot and returns it to the global heap; the slot
	/// keeps the old value, so it must not be freed twice.
	/// </summary>
	internal unsafe static void FreeStringConvW(MCppLink.StringConvW* b)
	{
		IntPtr intPtr = new IntPtr(*(long*)b);
		Marshal.FreeHGlobal(intPtr);
	}

	internal unsafe static void* DeleteAnalysisExport(CAnalysisExport* b, uint flags)
	{
		Module1.CAnalysisExport_dtor(b);
		bool flag = (flags & 1U) != 0U;
		if (flag)
		{
			Module1.delete(b, 8UL);
		}
		return b;
	}

	internal unsafe static ulong MaxSizeBr(NativeStd.br* b)
	{
		return 9223372036854775806UL;
	}

	/// <summary>
	/// A C# char is 2 bytes, so _Count × 2 bytes are requested; 2048 chars is the first count that
	/// reaches the large-block threshold.
	/// </summary>
	internal unsafe static char* AllocCharArray(NativeStd.CharAllocator* b, ulong _Count)
	{
		bool flag = _Count > 9223372036854775807UL;
		if (flag)
		{
			Module1.ThrowVectorTooLong();
		}
		ulong num = _Count * 2UL;
		bool flag2 = num >= 4096UL;
		void* result;
		if (flag2)
		{
			result = Module1.AllocateLargeBlock(num);
		}
		else
		{
			bool flag3 = num != 0UL;
			if (flag3)
			{
				result = Module1.@new(num);
			}
			else
			{
				result = null;
			}
		}
		return (char*)result;
	}

	internal unsafe static void ReleaseBxty(NativeStd.StringValue._Bxty* b)
	{
	}

	internal unsafe static void ReleaseBu(NativeStd.bu* b)
	{
	}

	internal unsafe static void* DeleteNcCollisionCollection(CNcCollisionCollection* b, uint flags)
	{
		Module1.CNcCollisionCollection_dtor(b);
		bool flag = (flags & 1U) != 0U;
		if (flag)
		{
			Module1.delete(b, 8UL);
		}
		return b;
	}

	/// <summary>
	/// Follows the same pattern as DeleteCPoly but releases 72 bytes; DeleteAnalysisExport,
	/// DeleteNcCollisionCollection and DeleteNcTreeFilter release 8, and DeleteNcTreeStruct
	/// releases 40.
	/// </summary>
	internal unsafe static void* DeleteMachineExport(CMachineExport* b, uint flags)
	{
		Module1.CMachineExport_dtor(b);
		bool flag = (flags & 1U) != 0U;
		if (flag)
		{
			Module1.delete(b, 72UL);
		}
		return b;
	}

	internal unsafe static void* DeleteNcTreeFilter(CNCTreeFilter* b, uint flags)
	{
		Module1.CNCTreeFilter_dtor(b);
		bool flag = (flags & 1U) != 0U;
		if (flag)
		{
			Module1.delete(b, 8UL);
		}
		return b;
	}

	internal unsafe static void* DeleteNcTreeStruct(CNCTreeStruct* b, uint flags)
	{
		Module1.CNCTreeStruct_dtor(b);
		bool flag = (flags & 1U) != 0U;
		if (flag)
		{
			Module1.delete(b, 40UL);
		}
		return b;
	}

	/// <summary>
	/// Writes the element address into the iterator's first 8 bytes and ignores _Pvector;
	/// InitDoubleIterator and InitCXYZIterator do the same.
	/// </summary>
	internal unsafe static NativeStd.CXYIterator* InitCXYIterator(NativeStd.CXYIterator* b, CXY* _Parg, NativeStd._Container_base0* _Pvector)
	{
		*(long*)b = (long)_Parg;
		return b;
	}

	/// <summary>
	/// Math.Abs throws OverflowException for int.MinValue, whose magnitude cannot be represented as
	/// an int.
	/// </summary>
	internal static int abs(int _X)
	{
		return Math.Abs(_X);
	}

	internal unsafe static void FreeDoubleVectorBlock(NativeStd.DoubleVector* b)
	{
		Module1.FreeDoubleVectorStorage(b);
	}

	internal unsafe static NativeStd.DoubleIterator* InitDoubleIterator(NativeStd.DoubleIterator* b, double* _Parg, NativeStd._Container_base0* _Pvector)
	{
		*(long*)b = (long)_Parg;
		return b;
	}

	internal unsafe static NativeStd.CXYZIterator* InitCXYZIterator(NativeStd.CXYZIterator* b, CXYZ* _Parg, NativeStd._Container_base0* _Pvector)
	{
		*(long*)b = (long)_Parg;
		return b;
	}

	internal unsafe static void ResetDoubleRange(NativeStd.DoubleVector* b, double* _First, double* _Last)
	{
	}

	internal unsafe static double* AllocDoubleArray(NativeStd.DoubleAllocator* b, ulong _Count)
	{
		bool flag = _Count > 2305843009213693951UL;
		if (flag)
		{
			Module1.ThrowVectorTooLong();
		}
		ulong num = _Count * 8UL;
		bool flag2 = num >= 4096UL;
		void* result;
		if (flag2)
		{
			result = Module1.AllocateLargeBlock(num);
		}
		else
		{
			bool flag3 = num != 0UL;
			if (flag3)
			{
				result = Module1.@new(num);
			}
			else
			{
				result = null;
			}
		}
		return (double*)result;
	}

	/// <summary>
	/// Keeps both the exception that stopped loading and the one raised while unwinding it, so
	/// neither is lost.
	/// </summary>
	internal static void ThrowNestedLoadException(Exception innerException, Exception nestedException)
	{
		throw new ModuleLoadExceptionHandlerException("A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n", innerException, nestedException);
	}

	internal static void ThrowLoadException(string errorMessage)
	{
		throw new ModuleLoadException(errorMessage);
	}

	internal static void ThrowLoadExceptionWithInner(string errorMessage, Exception innerException)
	{
		throw new ModuleLoadException(errorMessage, innerException);
	}

	internal static void RegisterUninitializer(EventHandler handler)
	{
		ModuleUninitializer._ModuleUninitializer.AddHandler(handler);
	}

	/// <summary>
	/// Because the value is unsigned, the test amounts to num &gt; 1: reasons 0 and 1 return false,
	/// and any other reason returns true.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool __scrt_is_safe_for_managed_code()
	{
		uint num = __scrt_native_dllmain_reason;
		if (num - 0U > 1U)
		{
			return true;
		}
		return false;
	}

	[SecuritySafeCritical]
	internal unsafe static int ExitCallbackNoop(void* cookie)
	{
		GC.KeepAlive(int.MaxValue);
		return 0;
	}

	/// <summary>
	/// Returns true when the module is initialised and no cleanup is running, or when a C exit is
	/// needed, startupFlag is clear and the native startup state is uninitialised; every other
	/// combination gives false.
	/// </summary>
	[SecuritySafeCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsManagedShutdownPending()
	{
		return (byte)((!Module1.IsModuleInitialized() || Module1.runningCleanup) && (!Module1.IsCexitNeeded() || Module1.startupFlag || __scrt_current_native_startup_state != __scrt_native_startup_state.__scrt_uninitialized) ? 0 : 1) != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsInitialized()
	{
		return Module1.isInitialized;
	}

	/// <summary>
	/// With ThreadCount at 0, OnDomainUnload does nothing.
	/// </summary>
	internal static void ResetJv()
	{
		Module1.ThreadCount = 0;
	}

	/// <summary>
	/// Reopens the single-entry gate in OnDomainUnload so the next unload notice can run.
	/// </summary>
	internal static void ResetJm()
	{
		Module1.ReentryCount = 0;
	}

	internal static void ClearJx()
	{
		Module1.IsShutdown = false;
	}

	internal static void ResetProgressA()
	{
		Module1.CurrentProgress = Progress.NotStarted;
	}

	internal static void ResetProgressB()
	{
		Module1.StartProgress = Progress.NotStarted;
	}

	internal static void ResetProgressC()
	{
		Module1.PendingProgress = Progress.NotStarted;
	}

	internal static void ResetProgressD()
	{
		Module1.EndProgress = Progress.NotStarted;
	}

	/// <summary>
	/// Stores the failure message in the handle slot before InitializeDefaultDomain runs, so a
	/// failure read back through GetHandleTarget reports this step.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static void OnDefaultAppDomainInitFailed(LanguageSupport* b)
	{
		Module1.SetHandleTarget((GCHandleSlot*)b, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
		Module1.InitializeDefaultDomain();
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static void OnUnloadRegistrationFailed(LanguageSupport* b)
	{
		Module1.SetHandleTarget((GCHandleSlot*)b, "The C++ module failed to load during registration for the unload events.\n");
		Module1.RegisterUninitializer(new EventHandler(Module1.OnDomainUnload));
	}

	[SecurityCritical]
	internal static void RunAppExitCallback()
	{
		Module1._app_exit_callback();
	}

	/// <summary>
	/// Runs the exit callbacks, then runs the C exit only if needsCexit is set. Clearing needsCexit
	/// and marking the native state uninitialised afterwards keeps a second call from running
	/// _cexit again. The method always returns 0.
	/// </summary>
	[SecurityCritical]
	internal unsafe static int ExitCallbackCleanup(void* cookie)
	{
		Module1._exit_callback();
		Module1.runningCleanup = false;
		bool flag = Module1.needsCexit;
		if (flag)
		{
			Module1._cexit();
			Module1.__scrt_current_native_startup_state = __scrt_native_startup_state.__scrt_uninitialized;
			Module1.needsCexit = false;
		}
		Module1.startupFlag = false;
		return 0;
	}

	/// <summary>
	/// Acts only when ThreadCount is nonzero and this call is the one that swaps ReentryCount from
	/// 0 to 1, so repeated unload notices run the body once until ResetJm. FinalTeardown follows
	/// only when the decrement reached zero. With two loads outstanding, the first unload runs the
	/// exit callback but skips teardown.
	/// </summary>
	[SecurityCritical]
	[PrePrepareMethod]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	internal static void OnDomainUnload(object sender, EventArgs args)
	{
		bool flag = Module1.ThreadCount != 0 && Interlocked.Exchange(ref Module1.ReentryCount, 1) == 0;
		if (flag)
		{
			bool flag2 = Interlocked.Decrement(ref Module1.refCount) == 0;
			Module1.RunAppExitCallback();
			bool flag3 = flag2;
			if (flag3)
			{
				Module1.FinalTeardown();
			}
		}
	}

	/// <summary>
	/// Undoes the refCount raised by InitializeNativeModule without the gates that OnDomainUnload
	/// applies. Any exception from this cleanup is rethrown as a nested load exception that holds
	/// both the original failure and the new one.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	internal unsafe static void UninitAfterFailure(LanguageSupport* b, Exception innerException)
	{
		try
		{
			bool flag = Interlocked.Decrement(ref Module1.refCount) == 0;
			Module1.RunAppExitCallback();
			bool flag2 = flag;
			if (flag2)
			{
				Module1.FinalTeardown();
			}
		}
		catch (Exception exception)
		{
			Module1.ThrowNestedLoadException(innerException, exception);
		}
		catch
		{
			Module1.ThrowNestedLoadException(innerException, null);
		}
	}

	/// <summary>
	/// Gives the LanguageSupport slot an empty GCHandle; this must happen before SetHandleTarget or
	/// GetHandleTarget use the slot, and FreeLanguageSupportHandle ends its life.
	/// </summary>
	[SecurityCritical]
	internal unsafe static LanguageSupport* CreateLanguageSupportHandle(LanguageSupport* b)
	{
		Module1.AllocGcHandle((GCHandleSlot*)b);
		return b;
	}

	[SecurityCritical]
	internal unsafe static void FreeLanguageSupportHandle(LanguageSupport* b)
	{
		Module1.FreeGcHandle((GCHandleSlot*)b);
	}

	/// <summary>
	/// Sets a generic failure message, raises refCount and runs InitializeThisDomain, whose steps
	/// may replace the message. On failure, refCount is undone only if it had been raised, and
	/// ModuleLoadException is thrown with whatever message the slot holds at that point.
	/// </summary>
	[DebuggerStepThrough]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SecurityCritical]
	internal unsafe static void InitializeNativeModule(LanguageSupport* b)
	{
		bool flag = false;
		RuntimeHelpers.PrepareConstrainedRegions();
		try
		{
			Module1.SetHandleTarget((GCHandleSlot*)b, "The C++ module failed to load.\n");
			RuntimeHelpers.PrepareConstrainedRegions();
			try
			{
			}
			finally
			{
				// The increment and the flag sit in a finally block, which a thread abort does not
				// cut short, so the flag tells the catch whether refCount was raised.
				Interlocked.Increment(ref Module1.refCount);
				flag = true;
			}
			Module1.InitializeThisDomain(b);
		}
		catch (Exception innerException)
		{
			if (flag)
			{
				Module1.UninitAfterFailure(b, innerException);
			}
			Module1.ThrowLoadExceptionWithInner(Module1.GetHandleTarget((GCHandleSlot*)b), innerException);
		}
		catch
		{
			if (flag)
			{
				Module1.UninitAfterFailure(b, null);
			}
			Module1.ThrowLoadExceptionWithInner(Module1.GetHandleTarget((GCHandleSlot*)b), null);
		}
	}

	/// <summary>
	/// The slot's 8 bytes hold a GCHandle's IntPtr; the target is cast to string, so a null target
	/// comes back as null.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static string GetHandleTarget(GCHandleSlot* b)
	{
		IntPtr intPtr = new IntPtr(*(long*)b);
		GCHandle gchandle = (GCHandle)intPtr;
		return (string)gchandle.Target;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static GCHandleSlot* SetHandleTarget(GCHandleSlot* b, string t)
	{
		IntPtr intPtr = new IntPtr(*(long*)b);
		GCHandle gchandle = (GCHandle)intPtr;
		gchandle.Target = t;
		return b;
	}

	/// <summary>
	/// Zeroes the slot after freeing so the stale handle value does not remain in it.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static void FreeGcHandle(GCHandleSlot* b)
	{
		IntPtr intPtr = new IntPtr(*(long*)b);
		GCHandle gchandle = (GCHandle)intPtr;
		gchandle.Free();
		*(long*)b = 0L;
	}

	/// <summary>
	/// Allocates a handle with a null target and stores its IntPtr in the slot; the message is
	/// attached later through SetHandleTarget.
	/// </summary>
	[SecuritySafeCritical]
	[DebuggerStepThrough]
	internal unsafe static GCHandleSlot* AllocGcHandle(GCHandleSlot* b)
	{
		IntPtr intPtr = (IntPtr)GCHandle.Alloc(null);
		*(void**)b = intPtr.ToPointer();
		return b;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static ValueType GetStoredValue()
	{
		bool flag = Module1.ExitContext != null;
		ValueType result;
		if (flag)
		{
			IntPtr ptr = new IntPtr(Module1.ExitContext);
			result = (ValueType)GCHandle.FromIntPtr(ptr);
		}
		else
		{
			result = null;
		}
		return result;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void SetStoredValue(object value)
	{
		Module1.ExitContext = 0L;
		Module1.AllocStoredValue(value);
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool HasStoredValue()
	{
		return (byte)((Module1.GetStoredTarget() != null) ? 1 : 0) != 0;
	}

	/// <summary>
	/// Creates the stored value on first use and restarts ExitCount at 0, so the first call leaves
	/// ExitCount at 1.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal static void IncrementRefCount()
	{
		bool flag = !Module1.HasStoredValue();
		if (flag)
		{
			Module1.SetStoredValue(new object());
			Module1.ExitCount = 0;
		}
		Module1.ExitCount++;
	}

	/// <summary>
	/// Pairs with IncrementRefCount: after two increments, the second decrement brings ExitCount to
	/// 0 and frees the stored value, and the next increment creates a fresh one.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal static void DecrementRefCount()
	{
		Module1.ExitCount--;
		bool flag = Module1.ExitCount == 0;
		if (flag)
		{
			Module1.FreeStoredValue();
		}
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool AcquireRef()
	{
		Module1.IncrementRefCount();
		return Module1.HasStoredValue();
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static void ReleaseRef()
	{
		Module1.DecrementRefCount();
	}

	/// <summary>
	/// Allocates 256 unmanaged bytes for a list of 32 entries and sets begin and end to the same
	/// encoded address, so the exit list starts empty. Returns 1 only when AcquireRef reports a
	/// stored value, and 0 otherwise.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static int _initatexit_m()
	{
		bool flag = true;
		int result = 0;
		bool flag2 = Module1.AcquireRef() == flag;
		if (flag2)
		{
			IntPtr intPtr = Marshal.AllocHGlobal(256);
			Module1.onexitBegin = (delegate*<void>*)Module1.EncodePointer(intPtr.ToPointer());
			Module1.onexitEnd = Module1.onexitBegin;
			Module1.exitListSize = 32UL;
			result = 1;
		}
		return result;
	}

	/// <summary>
	/// Sets up the per-domain exit list the same way, but returns 1 even when AcquireRef fails and
	/// nothing is allocated.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static int _initatexit_app_domain()
	{
		bool flag = true;
		bool flag2 = Module1.AcquireRef() == flag;
		if (flag2)
		{
			IntPtr intPtr = Marshal.AllocHGlobal(256);
			Module1.__onexitbegin_app_domain = (delegate*<void>*)Module1.EncodePointer(intPtr.ToPointer());
			Module1.__onexitend_app_domain = Module1.__onexitbegin_app_domain;
			Module1.__exit_list_size_app_domain = 32UL;
		}
		return 1;
	}

	[DebuggerStepThrough]
	internal static ModuleHandle GetThisModuleHandle()
	{
		return typeof(ThisModule).Module.ModuleHandle;
	}

	/// <summary>
	/// Treats the pointer value as an int metadata token, resolves it against this module's own
	/// handle and returns the compiled method's function pointer.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static delegate*<void*> ResolveMethodPointer(delegate*<void*> methodToken)
	{
		return (delegate*<void*>)Module1.GetThisModuleHandle().ResolveMethodHandle((int)((nint)methodToken)).GetFunctionPointer().ToPointer();
	}
}
