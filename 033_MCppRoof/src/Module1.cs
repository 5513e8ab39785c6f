/*
 * Gives raw-memory helpers for a geometry library: element access, iterator movement, allocation,
 * copying and teardown for vectors of polygons, polygon points, edges, XY points, ints and uints,
 * plus object deleters and a UTF-16 string buffer. A vector is read through its first 8 bytes,
 * which hold the address of its first element. An element's address is that address plus index
 * times the element size: 40 bytes for polygons and polygon points, 16 for edges, 24 for XY points
 * and 4 for ints. Allocators check a count ceiling, multiply by the element size, then send 4096
 * bytes or more to bxp, smaller non-zero sizes to @new, and return null for zero. Deleters run a
 * release routine first and free the block only when bit 0 of the flags is set.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Resources;
using System.Security;
using System.Security.Permissions;

internal partial class Module1
{
    /// <summary>
    /// Returns _Where unchanged and ignores size and tag, so the caller builds the object at an
    /// address it already owns.
    /// </summary>
    internal unsafe static void* PlacementNew(ulong size, void* _Where, ap.__clr_placement_new_t tag)
    {
        return _Where;
    }

    /// <summary>
    /// Empty body, so the storage at pointer is not released here; whoever supplied it keeps
    /// ownership.
    /// </summary>
    internal unsafe static void delete(void* pointer, void* place, ap.__clr_placement_new_t tag)
    {
    }

    /// <summary>
    /// Same pass-through as the tagged overload: the result is always _Where, whatever _Size says.
    /// </summary>
    internal unsafe static void* PlacementNew(ulong _Size, void* _Where)
    {
        return _Where;
    }

    /// <summary>
    /// Yields 9223372036854775807 and reads no state.
    /// </summary>
    internal static long GetMaxLongValue()
    {
        return long.MaxValue;
    }

    /// <summary>
    /// Only the object referred to by self is handed to __ExceptionPtrDestroy; the memory holding
    /// self is not freed.
    /// </summary>
    internal unsafe static void DestroyExceptionPtr(std.exception_ptr* self)
    {
        __ExceptionPtrDestroy((void*)self);
    }

    [SpecialName]
    internal unsafe static std.exception_ptr* AssignExceptionPtr(std.exception_ptr* self, std.exception_ptr* _Rhs)
    {
        // Copies _Rhs into self through __ExceptionPtrCopy, then returns self so that assignments
        // can be chained.
        __ExceptionPtrCopy((void*)self, (void*)_Rhs);
        return self;
    }

    internal unsafe static void* Allocate(ulong _Bytes)
    {
        // Sends the byte count straight to @new, with no ceiling check and no 4096-byte split.
        // Zero also goes to @new, unlike AllocateBytes, which returns null for zero.
        return @new(_Bytes);
    }

    /// <summary>
    /// Returns _Len untouched, so callers get back exactly the length they passed.
    /// </summary>
    internal static ulong PassThroughLength(ulong _Len)
    {
        return _Len;
    }

    /// <summary>
    /// Empty body; calling it leaves self exactly as it was.
    /// </summary>
    internal unsafe static void ResetContainerBase(std._Container_base0* self)
    {
    }

    /// <summary>
    /// Both arguments are ignored and nothing is written into self.
    /// </summary>
    internal unsafe static void InitContainerBase(std._Container_base0* self, std._Fake_allocator* allocator)
    {
    }

    /// <summary>
    /// Neither the iterator nor container is written, so no link between them is recorded.
    /// </summary>
    internal unsafe static void InitIteratorBase(std._Iterator_base0* self, void* container)
    {
    }

    /// <summary>
    /// Always null, so code cannot recover a container from an iterator through this call.
    /// </summary>
    internal unsafe static std._Container_base0* GetIteratorContainer(std._Iterator_base0* self)
    {
        return null;
    }

    /// <summary>
    /// Copies only the first 8 bytes of _Right into self; nothing after offset 8 is copied.
    /// </summary>
    internal unsafe static std._Iterator_base12* AssignIterator(std._Iterator_base12* self, std._Iterator_base12* _Right)
    {
        *((long*)self) = *((long*)_Right);
        return self;
    }

    /// <summary>
    /// Writes nothing and returns self unchanged; allocator and container are never read.
    /// </summary>
    internal unsafe static std._Fake_proxy_ptr_impl* InitFakeProxy(std._Fake_proxy_ptr_impl* self, std._Fake_allocator* allocator, std._Container_base0* container)
    {
        return self;
    }

    internal unsafe static void ResetFakeProxy(std._Fake_proxy_ptr_impl* self)
    {
    }

    /// <summary>
    /// Nothing is read from other; self is returned as it was.
    /// </summary>
    [SpecialName]
    internal unsafe static std.cr* AssignValue(std.cr* self, std.cr* other)
    {
        return self;
    }

    /// <summary>
    /// biy runs on every call. The 88-byte block is released only when bit 0 of flags is set: flags
    /// 1 releases and frees, flags 0 releases only. self is returned even after it is freed, so
    /// callers must not dereference it when bit 0 was set.
    /// </summary>
    internal unsafe static void* DeleteFace(CFace* self, uint flags)
    {
        biy(self);
        if ((flags & 1u) != 0U)
        {
            delete((void*)self, 88ul);
        }

        return (void*)self;
    }

    /// <summary>
    /// Treats the array as a CXYVector at the same address and passes it to bqu, the routine that
    /// ResetXy and ReleaseXyBuffer also use.
    /// </summary>
    internal unsafe static void ResetXYArray(CXYArray* self)
    {
        bqu((std.CXYVector*)self);
    }

    /// <summary>
    /// A reinterpretation of the same address, so the vector must sit at offset 0 of CXYArray.
    /// </summary>
    internal unsafe static std.CXYVector* CastXYArrayToBase(CXYArray* self)
    {
        return (std.CXYVector*)self;
    }

    [SpecialName]
    internal unsafe static CXYArray* AssignXYArray(CXYArray* self, CXYArray* _Right)
    {
        // bpb copies _Right into self through their shared CXYVector view; returning self allows
        // chained assignment.
        bpb((std.CXYVector*)self, (std.CXYVector*)_Right);
        return self;
    }

    /// <summary>
    /// Stores the tolerance in the first 8 bytes, so the tolerance occupies offset 0 of CEdgesXY.
    /// </summary>
    internal unsafe static void SetEdgesTolerance(CEdgesXY* self, double dTol)
    {
        *(double*)self = dTol;
    }

    /// <summary>
    /// No field is copied from other; self comes back unchanged.
    /// </summary>
    internal unsafe static CBaseClass* AssignBaseClass(CBaseClass* self, CBaseClass* other)
    {
        return self;
    }

    /// <summary>
    /// cug always runs first; an 8-byte block is freed only when bit 0 of flags is set, and self is
    /// returned either way.
    /// </summary>
    internal unsafe static void* DeleteBaseClass(CBaseClass* self, uint flags)
    {
        cug(self);
        if ((flags & 1u) != 0U)
        {
            delete((void*)self, 8ul);
        }

        return (void*)self;
    }

    /// <summary>
    /// cul releases the contents, then the 104-byte block is freed only when bit 0 of flags is set.
    /// </summary>
    internal unsafe static void* DeleteMatrix43(CMatrix43* self, uint flags)
    {
        cul(self);
        if ((flags & 1u) != 0U)
        {
            delete((void*)self, 104ul);
        }

        return (void*)self;
    }

    /// <summary>
    /// cue releases the contents, then the 56-byte block is freed only when bit 0 of flags is set.
    /// </summary>
    internal unsafe static void* DeleteMatrix32(CMatrix32* self, uint flags)
    {
        cue(self);
        if ((flags & 1u) != 0U)
        {
            delete((void*)self, 56ul);
        }

        return (void*)self;
    }

    [SpecialName]
    internal unsafe static CPolygonPoint* AssignPolygonPoint(CPolygonPoint* self, CPolygonPoint* P)
    {
        // cud copies P into self, the same routine ConstructPolygonPoint uses to build points in
        // place.
        cud(self, P);
        return self;
    }

    /// <summary>
    /// cuj releases the contents, then the 32-byte block is freed only when bit 0 of flags is set.
    /// </summary>
    internal unsafe static void* DeletePolygonArray(CPolygonArray* self, uint flags)
    {
        cuj(self);
        if ((flags & 1u) != 0U)
        {
            delete((void*)self, 32ul);
        }

        return (void*)self;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsPolygonValid(CPolygon* self)
    {
        // Passes the fixed arguments 0.0011 and 0.0001 to bnh. Changing either value changes the
        // result for every caller, and callers cannot supply their own.
        return bnh(self, 0.0011, 0.0001);
    }

    internal unsafe static CPolygonPoint* GetPolygonPointPtr(std.Block8F* self)
    {
        // The iterator's first 8 bytes are its current element address, returned as is.
        return *((CPolygonPoint**)self);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsSamePosition(std.Block8D* self, std.Block8D* _Right)
    {
        // Two positions are equal only when their stored addresses match exactly; the elements
        // they point to are not compared.
        return *((long*)self) == *((long*)_Right);
    }

    internal unsafe static void ResetCx(std.CPolygonVector* self)
    {
        // Uses bpx, the same routine ReleasePolygonBuffer calls on a non-null owned vector.
        bpx(self);
    }

    internal unsafe static CPolygonPoint* GetPointAt(std.CPolygonPointVector* self, ulong _Pos)
    {
        // Begin address plus _Pos * 40. For example, begin 0x1000 and _Pos 3 give 0x1000 + 120 =
        // 0x1078. _Pos is not compared with the size, so callers must keep it below the element
        // count.
        return (CPolygonPoint*)((long)(_Pos * 40ul) + *((long*)self));
    }

    internal unsafe static std.Block8F* CopyBeginIterator(std.CPolygonPointVector* self, std.Block8F* _Result)
    {
        *((long*)_Result) = *((long*)self);
        // Copies the begin address into _Result, making an iterator to element 0; the caller's
        // storage is returned.
        return _Result;
    }

    internal unsafe static void PushPolygonPoint(std.CPolygonPointVector* self, CPolygonPoint* _Val)
    {
        // boh appends a copy of *_Val to the vector.
        boh(self, _Val);
    }

    internal unsafe static void ResetPolygonPoints(std.CPolygonPointVector* self)
    {
        bqd(self);
    }

    internal unsafe static CEdge* GetEdgeAt(std.CEdgeVector* self, ulong _Pos)
    {
        // Edges are 16 bytes apart, so _Pos 5 lands 80 bytes past the begin address. The index is
        // not range-checked.
        return (CEdge*)((long)(_Pos * 16ul) + *((long*)self));
    }

    internal unsafe static void ResetEdges(std.CEdgeVector* self)
    {
        bqg(self);
    }

    internal unsafe static void ResetCv(std.Block32F* self)
    {
        // Views the block as a UintVector and clears it with bsn, the routine ResetEf, ResetEe and
        // ReleaseFc also use.
        bsn((std.UintVector*)self);
    }

    internal unsafe static CXY* GetXyAt(std.CXYVector* self, ulong _Pos)
    {
        // XY entries are 24 bytes apart, so _Pos 2 is 48 bytes past begin. No range check.
        return (CXY*)((long)(_Pos * 24ul) + *((long*)self));
    }

    internal unsafe static void ResetXy(std.CXYVector* self)
    {
        bqu(self);
    }

    internal unsafe static int* GetIntAt(std.IntVector* self, ulong _Pos)
    {
        // Ints are 4 bytes apart, so _Pos 10 is 40 bytes past begin. GetIntAtAlt computes the same
        // address.
        return (int*)((long)(_Pos * 4ul) + *((long*)self));
    }

    internal unsafe static int* GetIntAtAlt(std.IntVector* self, ulong _Pos)
    {
        return (int*)((long)(_Pos * 4ul) + *((long*)self));
    }

    internal unsafe static void PushInt(std.IntVector* self, int* _Val)
    {
        // bph appends *_Val to the int vector.
        bph(self, _Val);
    }

    internal unsafe static void ResetInts(std.IntVector* self)
    {
        bra(self);
    }

    internal unsafe static std.Block8F* InitPolygonPointIterator(std.Block8F* _Result, CPolygonPoint* _Ptr, std._Container_base0* _Pvector)
    {
        *((CPolygonPoint**)_Result) = _Ptr;
        return _Result;
    }

    internal unsafe static void ReleaseDrBuffer(std.Block8A* self)
    {
        // The first 8 bytes hold the address of an owned IntVector, and zero means none is held. A
        // non-zero address is cleared with bra. The stored field is left unchanged, so a second
        // call reaches the same vector again.
        ulong _Off = (ulong)(*((long*)self));
        if (_Off != 0UL)
        {
            bra((std.IntVector*)_Off);
        }
    }

    internal unsafe static void ReleaseXyBuffer(std.ds* self)
    {
        // Same pattern for an XY vector: a zero address is skipped, otherwise bqu clears it. The
        // field itself is not reset.
        ulong _Off = (ulong)(*((long*)self));
        if (_Off != 0UL)
        {
            bqu((std.CXYVector*)_Off);
        }
    }

    internal unsafe static void ReleaseEdgeBuffer(std.dt* self)
    {
        // Same pattern for an edge vector, cleared with bqg when the stored address is non-zero.
        ulong _Off = (ulong)(*((long*)self));
        if (_Off != 0UL)
        {
            bqg((std.CEdgeVector*)_Off);
        }
    }

    internal unsafe static void ReleasePolygonBuffer(std.du* self)
    {
        // Same pattern for a polygon vector, cleared with bpx when the stored address is non-zero.
        ulong _Off = (ulong)(*((long*)self));
        if (_Off != 0UL)
        {
            bpx((std.CPolygonVector*)_Off);
        }
    }

    internal unsafe static std.Block8F* MovePointerBack(std.Block8F* self, long _Off)
    {
        *((long*)self) = *((long*)self) + _Off * -40L;
        return self;
    }

    internal unsafe static std.Block8F* MovePointerForward(std.Block8F* self, long _Off)
    {
        *((long*)self) = *((long*)self) + _Off * 40L;
        return self;
    }

    /// <summary>
    /// Empty body; self keeps its old position, and _Right is never read.
    /// </summary>
    internal unsafe static void CopyPosition(std.Block8D* self, std.Block8D* _Right)
    {
    }

    internal unsafe static std.Block8D* InitPointIterator(std.Block8D* _Result, CPolygonPoint* _Parg, std._Container_base0* _Pvector)
    {
        *((CPolygonPoint**)_Result) = _Parg;
        return _Result;
    }

    internal unsafe static std.CPolygonAllocator* CastCxToDv(std.CPolygonVector* self)
    {
        // Same address reinterpreted, so the allocator view shares storage with the vector.
        return (std.CPolygonAllocator*)self;
    }

    internal unsafe static std.CPolygonAllocator* AssignDv(std.CPolygonAllocator* self, std.CPolygonAllocator* _Al)
    {
        // Nothing is taken from _Al; self is returned as it was.
        return self;
    }

    internal unsafe static std.CPolygonPointAllocator* CastCzToEa(std.CPolygonPointVector* self)
    {
        return (std.CPolygonPointAllocator*)self;
    }

    /// <summary>
    /// Empty body; no check is made on the range before use.
    /// </summary>
    internal unsafe static void PrepareRange(std.CPolygonPointVector* self, CPolygonPoint* first, CPolygonPoint* last)
    {
    }

    internal unsafe static void ReservePointRange(std.CPolygonPointVector* self, CPolygonPoint* _First, CPolygonPoint* _Last)
    {
    }

    internal unsafe static std.CEdgeAllocator* CastDaToEb(std.CEdgeVector* self)
    {
        return (std.CEdgeAllocator*)self;
    }

    internal unsafe static std.CEdgeAllocator* AssignEb(std.CEdgeAllocator* self, std.CEdgeAllocator* _Al)
    {
        return self;
    }

    internal unsafe static uint* GetUintPtr(std.Block16D* self)
    {
        // Returns the address stored in the first 8 bytes of the 16-byte block.
        return *((uint**)self);
    }

    internal unsafe static std.Block16C* CreateFromFlag(std.Block32F* self, std.Block16C* _Result, std.Block16A _Where, bool* _Val)
    {
        // brv receives the count 1, so exactly one copy of *_Val is inserted at _Where; the
        // resulting position is written into _Result.
        brv(self, _Result, _Where, 1ul, _Val);
        return _Result;
    }

    internal unsafe static void ResetEf(std.Block32A* self)
    {
        bsn((std.UintVector*)self);
    }

    internal unsafe static std.CXYAllocator* CastCwToEg(std.CXYVector* self)
    {
        return (std.CXYAllocator*)self;
    }

    internal unsafe static std.CXYAllocator* AssignEg(std.CXYAllocator* self, std.CXYAllocator* _Al)
    {
        return self;
    }

    internal unsafe static std.IntAllocator* CastCuToEi(std.IntVector* self)
    {
        return (std.IntAllocator*)self;
    }

    internal unsafe static std.IntAllocator* CastCuToEiAlt(std.IntVector* self)
    {
        return (std.IntAllocator*)self;
    }

    internal unsafe static void PrepareIntRange(std.IntVector* self, int* first, int* last)
    {
    }

    internal unsafe static void ReserveIntRange(std.IntVector* self, int* _First, int* _Last)
    {
    }

    internal unsafe static std.IntAllocator* AssignEi(std.IntAllocator* self, std.IntAllocator* _Al)
    {
        return self;
    }

    /// <summary>
    /// Same 40-byte step as MovePointerBack, applied to a Block8D iterator.
    /// </summary>
    internal unsafe static std.Block8D* MoveCyBack(std.Block8D* self, long _Off)
    {
        *((long*)self) = *((long*)self) + _Off * -40L;
        return self;
    }

    /// <summary>
    /// Same 40-byte step as MovePointerForward, applied to a Block8D iterator.
    /// </summary>
    internal unsafe static std.Block8D* MoveCyForward(std.Block8D* self, long _Off)
    {
        *((long*)self) = *((long*)self) + _Off * 40L;
        return self;
    }

    internal unsafe static std.CPolygonAllocator* CastEmToDv(std.em* self)
    {
        return (std.CPolygonAllocator*)self;
    }

    internal unsafe static std.CPolygonAllocator* CastCxToDvAlt(std.CPolygonVector* self)
    {
        return (std.CPolygonAllocator*)self;
    }

    internal unsafe static CPolygon* AllocatePolygons(std.CPolygonAllocator* self, ulong _Count)
    {
        // 461168601842738790 * 40 = 18446744073709551600, which is the largest multiple of 40 that
        // fits in a ulong. Counts at or below this ceiling therefore multiply without wrapping,
        // and larger counts go to bik first.
        if (_Count > 461168601842738790UL)
        {
            bik();
        }

        ulong _Bytes = _Count * 40ul;
        void* _Result;
        // 100 polygons need 4000 bytes and use @new; 103 need 4120 bytes and use bxp. A zero count
        // returns null, with no call made.
        if (_Bytes >= 4096UL)
        {
            _Result = bxp(_Bytes);
        }
        else if (_Bytes != 0UL)
        {
            _Result = @new(_Bytes);
        }
        else
        {
            _Result = null;
        }

        return (CPolygon*)_Result;
    }

    internal unsafe static std.CPolygonPointAllocator* CastEnToEa(std.en* self)
    {
        return (std.CPolygonPointAllocator*)self;
    }

    internal unsafe static std.CEdgeAllocator* CastEoToEb(std.eo* self)
    {
        return (std.CEdgeAllocator*)self;
    }

    internal unsafe static std.CEdgeAllocator* CastDaToEbAlt(std.CEdgeVector* self)
    {
        return (std.CEdgeAllocator*)self;
    }

    internal unsafe static void ReserveEdgeRange(std.CEdgeVector* self, CEdge* _First, CEdge* _Last)
    {
    }

    internal unsafe static CEdge* AllocateEdges(std.CEdgeAllocator* self, ulong _Count)
    {
        // The ceiling is 2^60 - 1, and times 16 that is 18446744073709551600, which still fits a
        // ulong. Larger counts are passed to bik.
        if (_Count > 1152921504606846975UL)
        {
            bik();
        }

        ulong _Bytes = _Count * 16ul;
        void* _Result;
        // 255 edges need 4080 bytes and go to @new; 256 edges reach exactly 4096 bytes and go to
        // bxp.
        if (_Bytes >= 4096UL)
        {
            _Result = bxp(_Bytes);
        }
        else if (_Bytes != 0UL)
        {
            _Result = @new(_Bytes);
        }
        else
        {
            _Result = null;
        }

        return (CEdge*)_Result;
    }

    internal unsafe static void PrepareUintRange(std.UintVector* self, uint* _First, uint* _Last)
    {
    }

    /// <summary>
    /// The vector's first 8 bytes are its begin address; GetUintBeginAlt reads the same field.
    /// </summary>
    internal unsafe static uint* GetUintBegin(std.UintVector* self)
    {
        return *((uint**)self);
    }

    internal unsafe static uint* GetUintBeginAlt(std.UintVector* self)
    {
        return *((uint**)self);
    }

    internal unsafe static void ResetEe(std.UintVector* self)
    {
        bsn(self);
    }

    internal unsafe static std.CXYAllocator* CastEqToEg(std.eq* self)
    {
        return (std.CXYAllocator*)self;
    }

    internal unsafe static std.CXYAllocator* CastCwToEgAlt(std.CXYVector* self)
    {
        return (std.CXYAllocator*)self;
    }

    internal unsafe static CXY* AllocateXys(std.CXYAllocator* self, ulong _Count)
    {
        // 768614336404564650 * 24 = 18446744073709551600, so the byte count cannot wrap for counts
        // at or below the ceiling.
        if (_Count > 768614336404564650UL)
        {
            bik();
        }

        ulong _Bytes = _Count * 24ul;
        void* _Result;
        // 170 XY entries take 4080 bytes and use @new; 171 take 4104 bytes and use bxp.
        if (_Bytes >= 4096UL)
        {
            _Result = bxp(_Bytes);
        }
        else if (_Bytes != 0UL)
        {
            _Result = @new(_Bytes);
        }
        else
        {
            _Result = null;
        }

        return (CXY*)_Result;
    }

    internal unsafe static std.IntAllocator* CastErToEi(std.er* self)
    {
        return (std.IntAllocator*)self;
    }

    internal unsafe static std.IntAllocator* CastErToEiAlt(std.er* self)
    {
        return (std.IntAllocator*)self;
    }

    internal unsafe static int* AllocateInts(std.IntAllocator* self, ulong _Count)
    {
        // The ceiling is 2^62 - 1, and times 4 that is 18446744073709551612, the largest multiple
        // of 4 in a ulong.
        if (_Count > 4611686018427387903UL)
        {
            bik();
        }

        ulong _Bytes = _Count * 4ul;
        void* _Result;
        // 1023 ints need 4092 bytes and use @new; 1024 need 4096 bytes and use bxp.
        if (_Bytes >= 4096UL)
        {
            _Result = bxp(_Bytes);
        }
        else if (_Bytes != 0UL)
        {
            _Result = @new(_Bytes);
        }
        else
        {
            _Result = null;
        }

        return (int*)_Result;
    }

    internal unsafe static void ReleaseFc(std.Block8B* self)
    {
        // A non-zero first field is treated as an owned uint vector and cleared with bsn. Zero is
        // skipped, and the field is not reset.
        ulong _Off = (ulong)(*((long*)self));
        if (_Off != 0UL)
        {
            bsn((std.UintVector*)_Off);
        }
    }

    internal unsafe static std.Block16C* OffsetBoolIterator(std.Block16C* _Result, long _Off)
    {
        // bsr moves the 16-byte iterator in place by _Off, and the same storage is returned.
        bsr((std.Block16A*)_Result, _Off);
        return _Result;
    }

    /// <summary>
    /// Empty body, so the iterator does not move whatever _Off is.
    /// </summary>
    internal unsafe static void OffsetCy(std.Block8D* self, long _Off)
    {
    }

    internal unsafe static std.CPolygonAllocator* CastEmToDvAlt(std.em* self)
    {
        return (std.CPolygonAllocator*)self;
    }

    internal unsafe static std.CEdgeAllocator* CastEoToEbAlt(std.eo* self)
    {
        return (std.CEdgeAllocator*)self;
    }

    internal unsafe static std.UintAllocator* CastEeToFd(std.UintVector* self)
    {
        return (std.UintAllocator*)self;
    }

    internal unsafe static std.UintAllocator* CastEeToFdAlt(std.UintVector* self)
    {
        return (std.UintAllocator*)self;
    }

    internal unsafe static std.UintAllocator* AssignFd(std.UintAllocator* self, std.UintAllocator* _Al)
    {
        return self;
    }

    internal unsafe static std.CXYAllocator* CastEqToEgAlt(std.eq* self)
    {
        return (std.CXYAllocator*)self;
    }

    internal unsafe static ulong GetMaxSize(std.Block32F* self)
    {
        // The same value is returned for every self, namely 9223372036854775807.
        return 9223372036854775807UL;
    }

    internal unsafe static std.UintAllocator* CastFfToFd(std.ff* self)
    {
        return (std.UintAllocator*)self;
    }

    internal unsafe static std.UintAllocator* CastFfToFdAlt(std.ff* self)
    {
        return (std.UintAllocator*)self;
    }

    internal unsafe static void ResizeUints(std.UintVector* self, ulong _Newsize, uint* _Val)
    {
        // bvj changes the size to _Newsize, using *_Val for any slots it adds.
        bvj(self, _Newsize, _Val);
    }

    internal static ulong ComputeBitWords(ulong _Count)
    {
        // Divides by 32 and rounds up, because + binds tighter than >>. For example, 0 gives 0, 32
        // gives 63 >> 5 = 1 and 33 gives 64 >> 5 = 2.
        return _Count + 31ul >> 5;
    }

    internal unsafe static uint* AllocateUints(std.UintAllocator* self, ulong _Count)
    {
        // Uses the same 2^62 - 1 ceiling and 4-byte element size as AllocateInts, with the same
        // 4096-byte split.
        if (_Count > 4611686018427387903UL)
        {
            bik();
        }

        ulong _Bytes = _Count * 4ul;
        void* _Result;
        if (_Bytes >= 4096UL)
        {
            _Result = bxp(_Bytes);
        }
        else if (_Bytes != 0UL)
        {
            _Result = @new(_Bytes);
        }
        else
        {
            _Result = null;
        }

        return (uint*)_Result;
    }

    internal unsafe static void AssignBp(std.Block16A* self, std.Block16A* _Right)
    {
    }

    internal unsafe static ulong GetMaxUintCount(std.UintVector* self)
    {
        // Fixed at 2^62 - 1, matching the ceiling in AllocateUints; self is not read.
        return 4611686018427387903UL;
    }

    internal unsafe static ulong GetMaxUintCountFd(std.UintAllocator* allocator)
    {
        return 4611686018427387903UL;
    }

    internal unsafe static std.CPolygonVector* IdentityCx(std.CPolygonVector* _Val)
    {
        return _Val;
    }

    internal unsafe static CPolygon* CopyPolygons(std.CPolygonVector* self, CPolygon* _First, CPolygon* _Last, CPolygon* _Dest)
    {
        // bws copies [_First, _Last) to _Dest, with the vector viewed as its allocator, and its
        // return value is passed back unchanged.
        return bws(_First, _Last, _Dest, (std.CPolygonAllocator*)self);
    }

    internal unsafe static std.Block24Q* IdentityFi(std.Block24Q* _Val)
    {
        return _Val;
    }

    internal unsafe static CPolygonPoint* IdentityPolygonPoint(CPolygonPoint* _Arg)
    {
        return _Arg;
    }

    internal unsafe static CPolygonPoint* IdentityPolygonPointPtr(CPolygonPoint* _Ptr)
    {
        return _Ptr;
    }

    internal unsafe static void ConstructPolygonPoint(std.CPolygonPointAllocator* allocator, CPolygonPoint* _Ptr, CPolygonPoint* value)
    {
        // Builds the point at _Ptr by copying from value through cud; allocator is unused.
        cud(_Ptr, value);
    }

    internal unsafe static std.CEdgeVector* IdentityDa(std.CEdgeVector* _Val)
    {
        return _Val;
    }

    internal unsafe static CEdge* CopyEdges(std.CEdgeVector* self, CEdge* _First, CEdge* _Last, CEdge* _Dest)
    {
        // bww copies the edge range to _Dest and its result is returned unchanged.
        return bww(_First, _Last, _Dest, (std.CEdgeAllocator*)self);
    }

    internal unsafe static std.CXYVector* IdentityCw(std.CXYVector* _Val)
    {
        return _Val;
    }

    internal unsafe static CXY* CopyXys(std.CXYVector* self, CXY* _First, CXY* _Last, CXY* _Dest)
    {
        // bwz copies the XY range to _Dest and its result is returned unchanged.
        return bwz(_First, _Last, _Dest, (std.CXYAllocator*)self);
    }

    internal unsafe static std.IntVector* IdentityCu(std.IntVector* _Val)
    {
        return _Val;
    }

    internal unsafe static int* ForwardIntArg(int* _Arg)
    {
        return _Arg;
    }

    internal unsafe static int* ForwardIntPtr(int* _Ptr)
    {
        return _Ptr;
    }

    /// <summary>
    /// A plain 4-byte copy; allocator is never read.
    /// </summary>
    internal unsafe static void ConstructInt(std.IntAllocator* allocator, int* _Ptr, int* value)
    {
        *_Ptr = *value;
    }

    internal unsafe static int* CopyInts(std.IntVector* self, int* _First, int* _Last, int* _Dest)
    {
        // bxd copies the int range to _Dest and its return value is passed through.
        return bxd(_First, _Last, _Dest, (std.IntAllocator*)self);
    }

    internal unsafe static void SwapDv(std.CPolygonAllocator* _Left, std.CPolygonAllocator* _Right)
    {
    }

    internal unsafe static void AppendPolygons(std.CPolygonVector* self, CPolygon* _First, CPolygon* _Last)
    {
        // The tag carries no data; only its type reaches bxg along with the range.
        std.forward_iterator_tag tag = default(std.forward_iterator_tag);
        bxg(self, _First, _Last, tag);
    }

    internal unsafe static CPolygon* DerefPolygonIt(CPolygon** _It)
    {
        return *_It;
    }

    internal unsafe static void DestroyPolygonPoints(CPolygonPoint* _First, CPolygonPoint* _Last, std.CPolygonPointAllocator* _Al)
    {
    }

    internal unsafe static void SwapEb(std.CEdgeAllocator* _Left, std.CEdgeAllocator* _Right)
    {
    }

    internal unsafe static void AppendEdges(std.CEdgeVector* self, CEdge* _First, CEdge* _Last)
    {
        // As in AppendPolygons, only the tag type reaches bxi along with the edge range.
        std.forward_iterator_tag tag = default(std.forward_iterator_tag);
        bxi(self, _First, _Last, tag);
    }

    internal unsafe static CEdge* DerefEdgeIt(CEdge** _It)
    {
        return *_It;
    }

    internal unsafe static void SwapEg(std.CXYAllocator* _Left, std.CXYAllocator* _Right)
    {
    }

    internal unsafe static void AppendXys(std.CXYVector* self, CXY* _First, CXY* _Last)
    {
        // Only the tag type reaches bxk along with the XY range.
        std.forward_iterator_tag tag = default(std.forward_iterator_tag);
        bxk(self, _First, _Last, tag);
    }

    internal unsafe static CXY* DerefXyIt(CXY** _It)
    {
        return *_It;
    }

    internal unsafe static void DestroyInts(int* _First, int* _Last, std.IntAllocator* _Al)
    {
    }

    internal unsafe static void SwapEi(std.IntAllocator* _Left, std.IntAllocator* _Right)
    {
    }

    internal unsafe static void AppendInts(std.IntVector* self, int* _First, int* _Last)
    {
        // Only the tag type reaches bxm along with the int range.
        std.forward_iterator_tag tag = default(std.forward_iterator_tag);
        bxm(self, _First, _Last, tag);
    }

    internal unsafe static int* DerefIntIt(int** _It)
    {
        return *_It;
    }

    internal static ulong ComputePolygonBytes(ulong _Count)
    {
        // Same ceiling as AllocatePolygons, so the returned size is at most 18446744073709551600
        // when bik does not intervene.
        if (_Count > 461168601842738790UL)
        {
            bik();
        }

        return _Count * 40ul;
    }

    internal unsafe static void* AllocateBytes(ulong _Bytes)
    {
        if (_Bytes >= 4096UL)
        {
            return bxp(_Bytes);
        }

        if (_Bytes != 0UL)
        {
            return @new(_Bytes);
        }

        return null;
    }

    internal unsafe static void DestroyEdges(CEdge* _First, CEdge* _Last, std.CEdgeAllocator* _Al)
    {
    }

    internal static ulong ComputeEdgeBytes(ulong _Count)
    {
        // Same 2^60 - 1 ceiling as AllocateEdges before multiplying by 16.
        if (_Count > 1152921504606846975UL)
        {
            bik();
        }

        return _Count * 16ul;
    }

    internal unsafe static void FillBools(std.Block16C _First, std.Block16C _Last, bool* _Val)
    {
        // bxr writes *_Val over every position from _First up to _Last. The iterators are passed
        // by value, so the caller's copies do not move.
        bxr(_First, _Last, _Val);
    }

    internal unsafe static void DestroyUints(uint* _First, uint* _Last, std.UintAllocator* _Al)
    {
    }

    internal unsafe static uint* IdentityUintPtr(uint* _Ptr)
    {
        return _Ptr;
    }

    internal unsafe static uint* CopyUints(std.UintVector* self, uint* _First, uint* _Last, uint* _Dest)
    {
        // bxt copies the uint range to _Dest and its result is returned.
        return bxt(_First, _Last, _Dest, (std.UintAllocator*)self);
    }

    internal static ulong ComputeXyBytes(ulong _Count)
    {
        // Same ceiling as AllocateXys before multiplying by 24.
        if (_Count > 768614336404564650UL)
        {
            bik();
        }

        return _Count * 24ul;
    }

    internal static ulong ComputeIntBytes(ulong _Count)
    {
        // Same 2^62 - 1 ceiling as AllocateInts before multiplying by 4.
        if (_Count > 4611686018427387903UL)
        {
            bik();
        }

        return _Count * 4ul;
    }

    internal unsafe static std.Block16C* IdentityBw(std.Block16C* _It)
    {
        return _It;
    }

    internal unsafe static std.Block16C* AdvanceBw(std.Block16C* _It, long _Off)
    {
        // Returns _It without moving it, whatever _Off is. OffsetBoolIterator is the helper that
        // does shift a bool iterator.
        return _It;
    }

    internal unsafe static ulong* MaxUlongPtr(ulong* _Left, ulong* _Right)
    {
        // Returns _Left when *_Right >= *_Left, so the result points at the smaller value, with
        // _Left chosen on ties. For example, 5 and 7 give the pointer to 5.
        return *_Right >= *_Left ? _Left : _Right;
    }

    internal unsafe static std.CPolygonAllocator* IdentityDv(std.CPolygonAllocator* self)
    {
        return self;
    }

    internal unsafe static void CopyPolygonPoints(std.CPolygonPointVector* self, CPolygonPoint* _First, CPolygonPoint* _Last, CPolygonPoint* _Dest)
    {
        // Calls bye on the range and discards its result, unlike MovePolygonPoints, which returns
        // what bya gives.
        bye(_First, _Last, _Dest, (std.CPolygonPointAllocator*)self);
    }

    internal unsafe static CPolygonPoint* MovePolygonPoints(std.CPolygonPointVector* self, CPolygonPoint* _First, CPolygonPoint* _Last, CPolygonPoint* _Dest)
    {
        // bya moves the points to _Dest and returns its result.
        return bya(_First, _Last, _Dest, (std.CPolygonPointAllocator*)self);
    }

    internal unsafe static ulong GetMaxPolygonPoints(std.CPolygonPointVector* self)
    {
        return 461168601842738790UL;
    }

    internal unsafe static CPolygonPoint* AllocatePolygonPoints(std.CPolygonPointAllocator* self, ulong _Count)
    {
        // Same ceiling and 40-byte size as AllocatePolygons, so 103 points also cross the
        // 4096-byte line to bxp.
        if (_Count > 461168601842738790UL)
        {
            bik();
        }

        ulong _Bytes = _Count * 40ul;
        void* _Result;
        if (_Bytes >= 4096UL)
        {
            _Result = bxp(_Bytes);
        }
        else if (_Bytes != 0UL)
        {
            _Result = @new(_Bytes);
        }
        else
        {
            _Result = null;
        }

        return (CPolygonPoint*)_Result;
    }

    internal unsafe static std.CPolygonPointAllocator* IdentityEa(std.CPolygonPointAllocator* self)
    {
        return self;
    }

    internal unsafe static void NoOpUintRange(std.UintVector* self, uint* first, uint* last)
    {
    }

    internal unsafe static uint* FillUints(std.UintVector* self, uint* _Dest, ulong _Count, uint* _Val)
    {
        // byc writes _Count copies of *_Val starting at _Dest and returns its result.
        return byc(_Dest, _Count, _Val, (std.UintAllocator*)self);
    }

    internal unsafe static std.UintAllocator* IdentityFd(std.UintAllocator* self)
    {
        return self;
    }

    internal unsafe static std.CXYAllocator* IdentityEg(std.CXYAllocator* self)
    {
        return self;
    }

    internal unsafe static void CopyIntsForward(std.IntVector* self, int* _First, int* _Last, int* _Dest)
    {
        // Same byd call as MoveInts, but the returned value is dropped.
        byd(_First, _Last, _Dest, (std.IntAllocator*)self);
    }

    internal unsafe static int* MoveInts(std.IntVector* self, int* _First, int* _Last, int* _Dest)
    {
        return byd(_First, _Last, _Dest, (std.IntAllocator*)self);
    }

    internal unsafe static ulong GetMaxIntCount(std.IntVector* self)
    {
        return 4611686018427387903UL;
    }

    internal unsafe static std.IntAllocator* IdentityEi(std.IntAllocator* self)
    {
        return self;
    }

    internal unsafe static std.CPolygonPointAllocator* CastCzToEaAlt(std.CPolygonPointVector* self)
    {
        return (std.CPolygonPointAllocator*)self;
    }

    internal unsafe static void MovePointsWithTag(std.CPolygonPointVector* self, CPolygonPoint* _First, CPolygonPoint* _Last, CPolygonPoint* _Dest, std.bo tag)
    {
        // The tag is never read, so this behaves exactly like CopyPolygonPoints.
        bye(_First, _Last, _Dest, (std.CPolygonPointAllocator*)self);
    }

    internal unsafe static ulong GetMaxPointCountEa(std.CPolygonPointAllocator* allocator)
    {
        return 461168601842738790UL;
    }

    internal unsafe static void MoveIntsWithTag(std.IntVector* self, int* _First, int* _Last, int* _Dest, std.bx tag)
    {
        // The tag is ignored; byd copies the range and its result is dropped.
        byd(_First, _Last, _Dest, (std.IntAllocator*)self);
    }

    internal unsafe static ulong GetMaxIntCountEi(std.IntAllocator* allocator)
    {
        return 4611686018427387903UL;
    }

    internal unsafe static std.CPolygonPointAllocator* CastEnToEaAlt(std.en* self)
    {
        return (std.CPolygonPointAllocator*)self;
    }

    internal unsafe static std.CPolygonAllocator* IdentityDvArg(std.CPolygonAllocator* _Arg)
    {
        return _Arg;
    }

    internal unsafe static CPolygon* DerefPolygonItAlt(CPolygon** _It)
    {
        return *_It;
    }

    internal unsafe static void* CastPointToVoid(CPolygonPoint* _It)
    {
        return (void*)_It;
    }

    internal unsafe static std.CEdgeAllocator* IdentityEb(std.CEdgeAllocator* _Arg)
    {
        return _Arg;
    }

    internal unsafe static CEdge* DerefEdgeItAlt(CEdge** _It)
    {
        return *_It;
    }

    internal unsafe static std.CXYAllocator* IdentityEg2(std.CXYAllocator* _Arg)
    {
        return _Arg;
    }

    internal unsafe static CXY* DerefXyItAlt(CXY** _It)
    {
        return *_It;
    }

    internal unsafe static void* CastIntToVoid(int* _It)
    {
        return (void*)_It;
    }

    internal unsafe static std.IntAllocator* IdentityEi2(std.IntAllocator* _Arg)
    {
        return _Arg;
    }

    internal unsafe static int* DerefIntItAlt(int** _It)
    {
        return *_It;
    }

    internal unsafe static void NoOpPolygonRange(CPolygon** _First, CPolygon** _Last)
    {
    }

    internal unsafe static void NoOpEdgeRange(CEdge** _First, CEdge** _Last)
    {
    }

    internal unsafe static void NoOpXyRange(CXY** _First, CXY** _Last)
    {
    }

    internal unsafe static void NoOpIntRange(int** _First, int** _Last)
    {
    }

    internal unsafe static CPolygon* IdentityPolygon(CPolygon* _Ptr)
    {
        return _Ptr;
    }

    internal unsafe static void NoOpBwRange(std.Block16C* _First, std.Block16C* _Last)
    {
    }

    internal unsafe static std.UintAllocator* IdentityFdArg(std.UintAllocator* _Arg)
    {
        return _Arg;
    }

    internal unsafe static uint* DerefUintIt(uint** _It)
    {
        return *_It;
    }

    internal unsafe static CXY* IdentityXy(CXY* _Ptr)
    {
        return _Ptr;
    }

    internal unsafe static CPolygonPoint* DerefPointIt(CPolygonPoint** _It)
    {
        return *_It;
    }

    internal unsafe static void ResetFt(std.Block24F* self)
    {
    }

    internal unsafe static void ResetFu(std.Block24K* self)
    {
    }

    internal unsafe static void ResetFv(std.Block24J* self)
    {
    }

    internal unsafe static void ResetFx(std.Block24D* self)
    {
    }

    internal unsafe static void CopyUintsBackward(std.UintVector* self, uint* _First, uint* _Last, uint* _Dest)
    {
        // cbi copies the uint range to _Dest and nothing is returned.
        cbi(_First, _Last, _Dest, (std.UintAllocator*)self);
    }

    internal unsafe static ulong GetMaxCxCount(std.CPolygonVector* self)
    {
        // Matches the ceiling checked in AllocatePolygons and ComputePolygonBytes.
        return 461168601842738790UL;
    }

    internal unsafe static ulong GetMaxEdgeCount(std.CEdgeVector* self)
    {
        // Matches the 2^60 - 1 ceiling used for edges.
        return 1152921504606846975UL;
    }

    internal unsafe static void CopyUintsWithTag(std.UintVector* self, uint* _First, uint* _Last, uint* _Dest, std.bx tag)
    {
        // The tag is unused; this calls cbi just as CopyUintsBackward does.
        cbi(_First, _Last, _Dest, (std.UintAllocator*)self);
    }

    internal unsafe static ulong GetMaxXyCount(std.CXYVector* self)
    {
        // Matches the 24-byte XY ceiling used in AllocateXys.
        return 768614336404564650UL;
    }

    internal unsafe static ulong GetMaxPolygonCount(std.CPolygonAllocator* allocator)
    {
        return 461168601842738790UL;
    }

    internal unsafe static ulong GetMaxEdgeCountEb(std.CEdgeAllocator* allocator)
    {
        return 1152921504606846975UL;
    }

    internal unsafe static ulong GetMaxXyCountEg(std.CXYAllocator* allocator)
    {
        return 768614336404564650UL;
    }

    internal unsafe static int* DerefIntItCag(int** _Val)
    {
        return *_Val;
    }

    internal unsafe static int* IdentityInt(int* _Ptr)
    {
        return _Ptr;
    }

    internal unsafe static uint* IdentityUint(uint* _Ptr)
    {
        return _Ptr;
    }

    internal unsafe static uint* DerefUintItAlt(uint** _Val)
    {
        return *_Val;
    }

    internal unsafe static std.Block16C* IdentityBwAlt(std.Block16C* _Arg)
    {
        return _Arg;
    }

    internal unsafe static CPolygonPoint* IdentityPolygonPointAlt(CPolygonPoint* _Arg)
    {
        return _Arg;
    }

    internal unsafe static int* IdentityIntAlt(int* _Arg)
    {
        return _Arg;
    }

    internal unsafe static CPolygon* IdentityPolygonAlt(CPolygon* _Arg)
    {
        return _Arg;
    }

    internal unsafe static CEdge* IdentityEdge(CEdge* _Ptr)
    {
        return _Ptr;
    }

    internal unsafe static CEdge* IdentityEdgeAlt(CEdge* _Arg)
    {
        return _Arg;
    }

    internal unsafe static CXY* IdentityXyAlt(CXY* _Arg)
    {
        return _Arg;
    }

    internal unsafe static int* IdentityIntAlt2(int* _Arg)
    {
        return _Arg;
    }

    internal unsafe static void ConstructIntAlt(std.IntAllocator* allocator, int* _Ptr, int* value)
    {
        *_Ptr = *value;
    }

    internal unsafe static void OffsetPolygonIt(CPolygon** _Where, long _Off)
    {
        *((long*)_Where) = *((long*)_Where) + _Off * 40L;
    }

    internal unsafe static void OffsetEdgeIt(CEdge** _Where, long _Off)
    {
        *((long*)_Where) = *((long*)_Where) + _Off * 16L;
    }

    internal unsafe static void OffsetXyIt(CXY** _Where, long _Off)
    {
        *((long*)_Where) = *((long*)_Where) + _Off * 24L;
    }

    internal unsafe static void OffsetIntIt(int** _Where, long _Off)
    {
        *((long*)_Where) = *((long*)_Where) + _Off * 4L;
    }

    internal unsafe static uint* IdentityUintAlt(uint* _Arg)
    {
        return _Arg;
    }

    internal unsafe static void ConstructUint(std.UintAllocator* allocator, uint* _Ptr, uint* value)
    {
        *((int*)_Ptr) = *((int*)value);
    }

    internal unsafe static CPolygonPoint* IdentityPointAlt(CPolygonPoint* _Arg)
    {
        return _Arg;
    }

    internal unsafe static void ConstructPolygonPointAlt(std.CPolygonPointAllocator* allocator, CPolygonPoint* _Ptr, CPolygonPoint* value)
    {
        // Same in-place copy through cud as ConstructPolygonPoint.
        cud(_Ptr, value);
    }

    internal unsafe static uint* IdentityUintAlt2(uint* _Arg)
    {
        return _Arg;
    }

    internal unsafe static void ConstructUintAlt(std.UintAllocator* allocator, uint* _Ptr, uint* value)
    {
        *((int*)_Ptr) = *((int*)value);
    }

    internal unsafe static int* IdentityIntAlt3(int* _Arg)
    {
        return _Arg;
    }

    internal unsafe static void ConstructIntAlt2(std.IntAllocator* allocator, int* _Ptr, int* value)
    {
        *_Ptr = *value;
    }

    internal unsafe static CPolygonPoint* IdentityPointAlt2(CPolygonPoint* _Arg)
    {
        return _Arg;
    }

    internal unsafe static void ConstructPolygonPointAlt2(std.CPolygonPointAllocator* allocator, CPolygonPoint* _Ptr, CPolygonPoint* value)
    {
        cud(_Ptr, value);
    }

    internal unsafe static uint* IdentityUintAlt3(uint* _Arg)
    {
        return _Arg;
    }

    internal unsafe static void* CastPolygonToVoid(CPolygon* _It)
    {
        return (void*)_It;
    }

    internal unsafe static void* CastEdgeToVoid(CEdge* _It)
    {
        return (void*)_It;
    }

    internal unsafe static void* CastXyToVoid(CXY* _It)
    {
        return (void*)_It;
    }

    internal unsafe static void* CastUintToVoid(uint* _It)
    {
        return (void*)_It;
    }

    internal unsafe static uint* IdentityUintAlt4(uint* _Arg)
    {
        return _Arg;
    }

    internal unsafe static void ConstructUintAlt2(std.UintAllocator* allocator, uint* _Ptr, uint* value)
    {
        *((int*)_Ptr) = *((int*)value);
    }

    /// <summary>
    /// Overload for the am tag type; it also returns _Where and allocates nothing.
    /// </summary>
    internal unsafe static void* PlacementNew(ulong size, void* _Where, am.__clr_placement_new_t tag)
    {
        return _Where;
    }

    internal unsafe static void delete(void* pointer, void* place, am.__clr_placement_new_t tag)
    {
    }

    internal unsafe static MCppLink.StringConvW* AllocateWideString(MCppLink.StringConvW* self, string s)
    {
        // Null is replaced with an empty string, so a buffer is allocated and stored even for null
        // input.
        if (s == null)
        {
            s = "";
        }

        // Marshal.StringToHGlobalUni makes an unmanaged, null-terminated UTF-16 copy, whose
        // address is kept in self's first 8 bytes. Each call must be matched by exactly one
        // FreeWideString.
        IntPtr intPtr = Marshal.StringToHGlobalUni(s);
        *((void**)self) = intPtr.ToPointer();
        return self;
    }

    internal unsafe static void FreeWideString(MCppLink.StringConvW* self)
    {
        // Rebuilds the handle from self's first 8 bytes and frees it with Marshal.FreeHGlobal. The
        // field keeps the old address afterwards, so GetWideStringPtr must not be used after this
        // call.
        IntPtr handle = new IntPtr(*((long*)self));
        Marshal.FreeHGlobal(handle);
    }

    internal unsafe static char* GetWideStringPtr(MCppLink.StringConvW* self)
    {
        // Returns the buffer address stored by AllocateWideString. It is valid only until
        // FreeWideString runs.
        return *((char**)self);
    }

    internal unsafe static void* DeleteNetBeamElement(CNetBeamElement* self, uint flags)
    {
        // BeamElement_Destruct always runs, and with bit 0 set the 8-byte block is freed afterwards.
        BeamElement_Destruct(self);
        if ((flags & 1u) != 0U)
        {
            delete((void*)self, 8ul);
        }

        // self is returned even when it was just freed, so callers must not use it after passing
        // bit 0.
        return (void*)self;
    }

    internal unsafe static void ResetDk(std.dk* self)
    {
    }

    internal unsafe static void ResetDp(std.dp* self)
    {
    }

    internal unsafe static std.ek* CastCtToEk(std.Block32E* self)
    {
        // Same address viewed as an ek; no data is converted.
        return (std.ek*)self;
    }

    internal unsafe static void ResetDpBxty(std.dp._Bxty* self)
    {
    }

    internal unsafe static ulong* MaxUlongPtrAlt(ulong* _Left, ulong* _Right)
    {
        // Returns the pointer to the larger value, with _Left chosen on ties. For example, 9 and 4
        // give the pointer to 9.
        return *_Left >= *_Right ? _Left : _Right;
    }

    internal unsafe static std.ek* CastDkToEk(std.dk* self)
    {
        return (std.ek*)self;
    }

    internal unsafe static void AssignChar(char* _Left, char* _Right)
    {
        *((ushort*)_Left) = *((ushort*)_Right);
    }

    internal unsafe static char* MoveChars(char* _First1, char* _First2, ulong _Count)
    {
        // The byte count is _Count * 2 because each char is 2 bytes, so 5 chars move 10 bytes.
        // memmove allows the source and target ranges to overlap.
        memmove((void*)_First1, (void*)_First2, _Count * 2ul);
        return _First1;
    }

    internal unsafe static void ResetCharPtr(char** _Obj)
    {
    }

    internal unsafe static char* IdentityChar(char* _Ptr)
    {
        return _Ptr;
    }

    internal unsafe static ulong GetMaxCtCount(std.Block32E* self)
    {
        // Fixed at 9223372036854775806, one below long.MaxValue, for every self.
        return 9223372036854775806UL;
    }
}
