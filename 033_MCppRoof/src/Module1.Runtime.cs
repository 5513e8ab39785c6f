/*
 * Supports loading and unloading of the mixed-mode module. Static progress fields and counters
 * track state: LoadNativeModule and CleanupAfterFailure count loads in beq, and OnDomainUnload
 * runs teardown at most once until ExitInProgress is reset. Error text travels through a GCHandle
 * kept in a slot. AllocateHandle creates it, WriteErrorMessage sets the message before each stage,
 * ReadErrorMessage reads it when a stage throws, and FreeHandle releases it. A reference-counted
 * lock object backs the monitor helpers and the at-exit list set-up, and further helpers cover
 * placement new and delete, native wall teardown and exception_ptr copies.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;

#nullable disable

internal partial class Module1
{
    /// <summary>
    /// FixedAddressValueType keeps each of these static value-type fields at one address for its
    /// lifetime. ExitInProgress is flipped from 0 to 1 by OnDomainUnload to ensure a single
    /// teardown.
    /// </summary>
    [FixedAddressValueType]
    internal static int ExitInProgress;
    [FixedAddressValueType]
    internal static ModuleLoading.Progress ExitProgress;
    [FixedAddressValueType]
    internal static ModuleLoading.Progress UnloadProgress;
    [FixedAddressValueType]
    internal static int RegistrationState;
    [FixedAddressValueType]
    internal static bool IsInitialized;
    [FixedAddressValueType]
    internal static ModuleLoading.Progress StartupProgress;
    [FixedAddressValueType]
    internal static ModuleLoading.Progress LoadProgress;
    /// <summary>
    /// Set with __onexitbegin_app_domain by _initatexit_app_domain. Both start at the same encoded
    /// address, so the list begins empty.
    /// </summary>
    [FixedAddressValueType]
    internal static unsafe delegate*<void>* __onexitend_app_domain;
    /// <summary>
    /// GetStoredValue returns null while this is null; SetStoredValue clears it before calling ctg.
    /// </summary>
    [FixedAddressValueType]
    internal static unsafe void* CookieHandle;
    /// <summary>
    /// Nesting depth of InitializeLock calls. It restarts at 0 whenever a new lock object is
    /// stored, and cti runs when it falls back to 0.
    /// </summary>
    [FixedAddressValueType]
    internal static int LockDepth;
    [FixedAddressValueType]
    internal static ulong __exit_list_size_app_domain;
    [FixedAddressValueType]
    internal static unsafe delegate*<void>* __onexitbegin_app_domain;

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Security.SecurityCritical]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [DllImport("KERNEL32.dll", EntryPoint = "EncodePointer")]
    public static extern unsafe void* EncodePointer(void* _Ptr);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern unsafe void delete(void* p0, ulong p1);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    internal static extern unsafe void DestroyWall(CNetWall* p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static extern void _cexit();

    /// <summary>
    /// Always destroys the wall, but frees its 16 bytes only when bit 0 of flags is set. For
    /// example, flags 1 destroys and frees, flags 2 only destroys, and the same pointer is returned
    /// in both cases.
    /// </summary>
    internal static unsafe void* DestructAndFree(CNetWall* wall, uint flags)
    {
        DestroyWall(wall);
        if ((flags & 1u) != 0)
            delete(wall, 16UL);
        return wall;
    }

    internal static unsafe void* @new(ulong __unnamed000, void* _Where, ModuleLoading.__clr_placement_new_t __unnamed002)
    {
        // Placement new does no allocation and returns the caller's storage unchanged.
        return _Where;
    }

    /// <summary>
    /// Matching placement delete frees nothing, since placement new allocated nothing.
    /// </summary>
    internal static unsafe void delete(void* pointer, void* place, ModuleLoading.__clr_placement_new_t placement)
    {
    }

    [SecurityCritical]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    internal static unsafe void __ehvec_dtor(void* ptr, ulong size, int count, delegate*<void*, void> destructor)
    {
        __ehvec_dtor(ptr, size, (ulong)count, destructor);
    }

    internal static void ThrowNestedHandlerFailure(Exception innerException, Exception nestedException)
    {
        // Both the original load failure and the exception raised while cleaning up are kept in
        // the thrown exception.
        throw new ModuleLoading.ModuleLoadExceptionHandlerException("A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n", innerException, nestedException);
    }

    internal static void ThrowLoadFailure(string errorMessage)
    {
        throw new ModuleLoading.ModuleLoadException(errorMessage);
    }

    internal static void ThrowLoadFailure(string errorMessage, Exception innerException)
    {
        throw new ModuleLoading.ModuleLoadException(errorMessage, innerException);
    }

    internal static void RegisterUninitializer(EventHandler handler) => ModuleLoading.ModuleUninitializer._ModuleUninitializer.AddHandler(handler);

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool __scrt_is_safe_for_managed_code()
    {
        uint nativeDllMainReason = __scrt_native_dllmain_reason;
        // False when the recorded reason is 0 or 1, true for any other value.
        return nativeDllMainReason != 0 && nativeDllMainReason != 1;
    }

    [SecuritySafeCritical]
    internal static unsafe int CookieExitHandler(void* cookie)
    {
        GC.KeepAlive(int.MaxValue);
        return 0;
    }

    [SecuritySafeCritical]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool ShouldRunExitCallbacks() => (crz() && !bep) || (csa() && !bev && (int)__scrt_current_native_startup_state == 0);

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsManagedShutdown() => ben;

    internal static void ResetRegistrationState() => RegistrationState = 0;

    internal static void ResetExitInProgress() => ExitInProgress = 0;

    internal static void ResetInitialized() => IsInitialized = false;

    internal static void ResetStartupProgress() => StartupProgress = (ModuleLoading.Progress)0;

    internal static void ResetExitProgress() => ExitProgress = (ModuleLoading.Progress)0;

    internal static void ResetLoadProgress() => LoadProgress = (ModuleLoading.Progress)0;

    internal static void ResetUnloadProgress() => UnloadProgress = (ModuleLoading.Progress)0;

    [SecuritySafeCritical]
    internal static unsafe void FailDefaultAppDomainInit(ModuleLoading.LanguageSupport* support)
    {
        // The message is written before csd runs, so a later ReadErrorMessage reports this stage.
        WriteErrorMessage((GCHandleSlot*)support, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
        csd();
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe void RegisterUnloadEvents(ModuleLoading.LanguageSupport* support)
    {
        // Setting the message before registering means a throw from registration is reported with
        // this text.
        WriteErrorMessage((GCHandleSlot*)support, "The C++ module failed to load during registration for the unload events.\n");
        RegisterUninitializer(new EventHandler(OnDomainUnload));
    }

    [SecurityCritical]
    internal static void RunAppExitCallback() => _app_exit_callback();

    [SecurityCritical]
    internal static unsafe int ExitCallbackHandler(void* cookie)
    {
        // Runs the exit callback and clears bep. If bes is set, it also calls _cexit, resets the
        // startup state to 0 and clears bes; bev is cleared in all cases.
        _exit_callback();
        bep = false;
        if (bes)
        {
            _cexit();
            __scrt_current_native_startup_state = (__scrt_native_startup_state)0;
            bes = false;
        }
        bev = false;
        return 0;
    }

    [SecurityCritical]
    [PrePrepareMethod]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    internal static void OnDomainUnload(object sender, EventArgs args)
    {
        // Proceeds only when registration happened and this caller is the first to swap
        // ExitInProgress from 0 to 1. Concurrent or repeated unload events therefore skip the
        // body.
        if (RegistrationState != 0 && Interlocked.Exchange(ref ExitInProgress, 1) == 0)
        {
            // The decrement happens before the app exit callback, but csu runs after it. For
            // example, with beq at 1 the result is 0, so csu runs once the callback returns.
            bool a = Interlocked.Decrement(ref beq) == 0;
            RunAppExitCallback();
            if (a)
                csu();
        }
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    internal static unsafe void CleanupAfterFailure(ModuleLoading.LanguageSupport* support, Exception innerException)
    {
        try
        {
            // Undoes the increment made in LoadNativeModule and runs the same exit steps as
            // OnDomainUnload.
            bool b = Interlocked.Decrement(ref beq) == 0;
            RunAppExitCallback();
            if (b)
                csu();
        }
        catch (Exception nested)
        {
            // Any failure during cleanup is rethrown together with the original exception instead
            // of hiding it.
            ThrowNestedHandlerFailure(innerException, nested);
        }
        catch
        {
            ThrowNestedHandlerFailure(innerException, (Exception)null);
        }
    }

    [SecurityCritical]
    internal static unsafe ModuleLoading.LanguageSupport* AllocateHandle(ModuleLoading.LanguageSupport* support)
    {
        AllocGCHandle((GCHandleSlot*)support);
        return support;
    }

    [SecurityCritical]
    internal static unsafe void FreeHandle(ModuleLoading.LanguageSupport* support) => FreeGCHandle((GCHandleSlot*)support);

    [SecurityCritical]
    [DebuggerStepThrough]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    internal static unsafe void LoadNativeModule(ModuleLoading.LanguageSupport* support)
    {
        // flag becomes true only once beq has been incremented, so cleanup after a failure never
        // decrements a count that was not raised.
        bool flag = false;
        RuntimeHelpers.PrepareConstrainedRegions();
        try
        {
            WriteErrorMessage((GCHandleSlot*)support, "The C++ module failed to load.\n");
            RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
            }
            finally
            {
                // The increment sits in the finally of an empty constrained region, so it runs as
                // one uninterruptible step and flag cannot be left out of step with beq.
                _ = Interlocked.Increment(ref beq);
                flag = true;
            }
            csr(support);
        }
        catch (Exception e1)
        {
            if (flag)
                CleanupAfterFailure(support, e1);
            // The exception message is whatever text the slot last received, naming the stage that
            // failed.
            ThrowLoadFailure(ReadErrorMessage((GCHandleSlot*)support), e1);
        }
        catch
        {
            if (flag)
                CleanupAfterFailure(support, (Exception)null);
            ThrowLoadFailure(ReadErrorMessage((GCHandleSlot*)support), (Exception)null);
        }
    }

    [SecuritySafeCritical]
    internal static unsafe string ReadErrorMessage(GCHandleSlot* slot)
    {
        // The slot holds the handle value as a 64-bit integer, written by AllocGCHandle. Its
        // target is the message string.
        IntPtr ptr = new(*(long*)slot);
        GCHandle gcHandle = (GCHandle)ptr;
        return (string)gcHandle.Target;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe GCHandleSlot* WriteErrorMessage(GCHandleSlot* slot, string t)
    {
        IntPtr ptr = new(*(long*)slot);
        GCHandle gcHandle = (GCHandle)ptr;
        // Replaces the handle's target in place, so the slot keeps the same handle across stages.
        gcHandle.Target = t;
        return slot;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe void FreeGCHandle(GCHandleSlot* slot)
    {
        IntPtr ptr = new(*(long*)slot);
        GCHandle gcHandle = (GCHandle)ptr;
        // Frees the handle, then zeroes the slot so the freed value is not read again.
        gcHandle.Free();
        *(long*)slot = 0;
    }

    [SecuritySafeCritical]
    [DebuggerStepThrough]
    internal static unsafe GCHandleSlot* AllocGCHandle(GCHandleSlot* slot)
    {
        // Allocates a handle with a null target; WriteErrorMessage fills it later. The order is
        // AllocateHandle, writes and reads, then FreeHandle.
        IntPtr ptr = (IntPtr)GCHandle.Alloc((object)null);
        *(long*)slot = (long)ptr;
        return slot;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe System.ValueType GetStoredValue()
    {
        if (CookieHandle == null)
            return null;
        IntPtr ptr = new(CookieHandle);
        // Returns the handle boxed as a value type, or null when no cookie is stored.
        return GCHandle.FromIntPtr(ptr);
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe void SetStoredValue(object value)
    {
        CookieHandle = null;
        ctg(value);
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsHandleAllocated() => cth() != null;

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static void IncrementLockDepth()
    {
        // The first call stores a new lock object and resets depth, so depth moves from 0 to 1; a
        // second call makes it 2.
        if (!IsHandleAllocated())
        {
            SetStoredValue(new object());
            LockDepth = 0;
        }
        LockDepth = LockDepth + 1;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static void DecrementLockDepth()
    {
        // For example, depth 2 becomes 1 and returns, while depth 1 becomes 0 and cti is called.
        LockDepth = LockDepth + -1;
        if (LockDepth != 0)
            return;
        cti();
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static void EnterMonitor() => Monitor.Enter(cth());

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static void ExitMonitor() => Monitor.Exit(cth());

    [SecurityCritical]
    [DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool TryEnterMonitor()
    {
        bool flag = false;
        // Without a lock object nothing is entered and false is returned, so callers must pair a
        // true result with TryExitMonitor.
        if (IsHandleAllocated())
        {
            EnterMonitor();
            flag = true;
        }
        return flag;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool TryExitMonitor()
    {
        bool flag = false;
        if (IsHandleAllocated())
        {
            ExitMonitor();
            flag = true;
        }
        return flag;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool InitializeLock()
    {
        // Raises the depth first, which creates the lock object if needed, then reports whether it
        // exists.
        IncrementLockDepth();
        return IsHandleAllocated();
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static void EndLockScope() => DecrementLockDepth();

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe int _initatexit_m()
    {
        bool expected = true;
        int result = 0;
        // Sets up the list and returns 1 only when a lock object exists; otherwise the result
        // stays 0.
        if (InitializeLock() == expected)
        {
            IntPtr hglobal = Marshal.AllocHGlobal(256);
            bgp = (delegate*<void>*)EncodePointer((void*)hglobal);
            bgt = bgp;
            // 32 slots fill the 256-byte block when each function pointer takes 8 bytes.
            bgq = 32UL;
            result = 1;
        }
        return result;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe int _initatexit_app_domain()
    {
        bool expected = true;
        // Unlike _initatexit_m, this returns 1 whether or not the list was set up.
        if (InitializeLock() == expected)
        {
            IntPtr hglobal = Marshal.AllocHGlobal(256);
            __onexitbegin_app_domain = (delegate*<void>*)EncodePointer((void*)hglobal);
            __onexitend_app_domain = __onexitbegin_app_domain;
            __exit_list_size_app_domain = 32UL;
        }
        return 1;
    }

    [DebuggerStepThrough]
    internal static ModuleHandle GetThisModuleHandle() => typeof(ModuleLoading.ThisModule).Module.ModuleHandle;

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe delegate*<void*> ResolveMethodPointer(delegate*<void*> methodToken) => (delegate*<void*>)GetThisModuleHandle().ResolveMethodHandle((int)(nint)methodToken).GetFunctionPointer().ToPointer();
}

namespace std
{
    /// <summary>
    /// The layout fixes the struct at 16 bytes, although the only declared field is one 8-byte
    /// long.
    /// </summary>
    [System.Runtime.CompilerServices.NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    internal struct exception_ptr
    {
        private long data;

        [SpecialName]
        public static unsafe void CopyFrom(exception_ptr* target, exception_ptr* source)
        {
            // A null target makes the copy a no-op, and source is not checked.
            if (target == null)
                return;
            Module1.__ExceptionPtrCopy((void*)target, (void*)source);
        }

        [SpecialName]
        public static unsafe void Release(exception_ptr* target)
        {
            // Release forwards target to __ExceptionPtrDestroy unconditionally.
            Module1.__ExceptionPtrDestroy((void*)target);
        }
    }
}
