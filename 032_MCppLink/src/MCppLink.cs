/*
 * Declares fixed-size value types that mirror native C++ classes, so managed code can hold typed
 * pointers to native objects without seeing any of their members. Each struct has one private
 * field, and its StructLayout Size sets the byte count. NativeCppClass marks the type as a native
 * C++ class. UnsafeValueType, where present, asks the runtime to guard the struct's memory against
 * buffer overruns. The wrapper classes in the MCppLink namespace allocate the same byte counts
 * these structs declare before running native constructors, so a size here and its matching
 * allocation must change together.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// Size, not the private field, sets how large the struct is. No managed code reads the field,
/// because it is private and the type declares no members that use it.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 26)]
[NativeCppClass]
[UnsafeValueType]
internal struct ExportRecord
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 27)]
[NativeCppClass]
[UnsafeValueType]
internal struct ImportRecord
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 28)]
[NativeCppClass]
[UnsafeValueType]
internal struct TransformRecord
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 29)]
[NativeCppClass]
[UnsafeValueType]
internal struct BoundsRecord
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 31)]
[NativeCppClass]
[UnsafeValueType]
internal struct ShapeRecord
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 32)]
[NativeCppClass]
[UnsafeValueType]
internal struct SurfaceRecord
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 33)]
[NativeCppClass]
[UnsafeValueType]
internal struct PathRecord
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 36)]
[NativeCppClass]
[UnsafeValueType]
internal struct LinkRecord
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 38)]
[NativeCppClass]
[UnsafeValueType]
internal struct CutRecord
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 41)]
[NativeCppClass]
[UnsafeValueType]
internal struct SlotRecord
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 47)]
[NativeCppClass]
[UnsafeValueType]
internal struct HoleRecord
{
	private long data;
}
/// <summary>
/// From here on the structs carry no UnsafeValueType attribute, so the runtime adds no overrun
/// guard to them. Several hold an int rather than a long as their only field, which callers cannot
/// observe because the field is private.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 28)]
[NativeCppClass]
internal struct ContourRecord
{
	private int data;
}
[StructLayout(LayoutKind.Sequential, Size = 20)]
[NativeCppClass]
internal struct PanelRecord
{
	private int data;
}
[StructLayout(LayoutKind.Sequential, Size = 28)]
[NativeCppClass]
internal struct FrameRecord
{
	private int data;
}
[StructLayout(LayoutKind.Sequential, Size = 12)]
[NativeCppClass]
internal struct TagRecord
{
	private int data;
}
/// <summary>
/// Size 8 must match the AllocateMemory(8uL) and delete(ptr, 8uL) calls in NcAnalysisW's
/// constructor, which reserve this block before the native constructor runs on it.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct CAnalysisExport
{
	private long data;
}
/// <summary>
/// This struct is public, as are CAreaObjListNeme, CAreaObjNeme, CAreaPolygonNeme, CPoly and
/// CSurfaceSolid, so changing the visibility or size of any of them can affect code outside this
/// assembly.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
public struct CAreaEdgeNeme
{
	private int data;
}
[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
public struct CAreaObjListNeme
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 56)]
[NativeCppClass]
public struct CAreaObjNeme
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
public struct CAreaPolygonNeme
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct CBaseClass
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 96)]
[NativeCppClass]
internal struct CDrillHoleParam
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct CEdge
{
	private int data;
}
/// <summary>
/// At 168 bytes this is the largest struct declared here, and it keeps the overrun guard.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 168)]
[NativeCppClass]
[UnsafeValueType]
internal struct CEdgesXYZ
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 80)]
[NativeCppClass]
internal struct CEqPlane
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 80)]
[NativeCppClass]
internal struct CEqRay
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 88)]
[NativeCppClass]
internal struct CFace
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct CGluTess
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 144)]
[NativeCppClass]
[UnsafeValueType]
internal struct CGluTessAreaObj
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 12)]
[NativeCppClass]
internal struct CGluTriangle
{
	private int data;
}
/// <summary>
/// This is the only struct whose field is a double; the field covers 8 of the 40 bytes that Size
/// declares.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 40)]
[NativeCppClass]
internal struct CGluVertex
{
	private double data;
}
[StructLayout(LayoutKind.Sequential, Size = 72)]
[NativeCppClass]
internal struct CLogcabinApertureParam
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct CLogcabinCogDepthParam
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 56)]
[NativeCppClass]
internal struct CLogcabinSlideways
{
	private long data;
}
/// <summary>
/// Size 72 matches the 72 bytes that NcMachineW allocates for this native object, and the two
/// values must change together.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 72)]
[NativeCppClass]
internal struct CMachineExport
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 88)]
[NativeCppClass]
internal struct CMachineParam
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 120)]
[NativeCppClass]
internal struct CMasterToTreeParam
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 56)]
[NativeCppClass]
[UnsafeValueType]
internal struct CMatrix32
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 104)]
[NativeCppClass]
[UnsafeValueType]
internal struct CMatrix43
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct CNCTreeFilter
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 40)]
[NativeCppClass]
internal struct CNCTreeStruct
{
	private long data;
}
/// <summary>
/// Size 8 pairs with the 8-byte allocation and delete in NcCollisionCollectionW's constructor.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct CNcCollisionCollection
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 32)]
[NativeCppClass]
internal struct CNcCollisionPair
{
	private long data;
}
/// <summary>
/// The size must stay in step with the 16 bytes used by NcCalmevexMasterW.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct CNcMasterToTree
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 32)]
[NativeCppClass]
internal struct CNetHidden
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 88)]
[NativeCppClass]
internal struct CPegAndHoleParam
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 96)]
[NativeCppClass]
internal struct CPlaceParam
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
public struct CPoly
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 40)]
[NativeCppClass]
internal struct CPolygon
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 32)]
[NativeCppClass]
internal struct CPolygonArray
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 40)]
[NativeCppClass]
internal struct CPolygonPoint
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
public struct CSurfaceSolid
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 64)]
[NativeCppClass]
internal struct CVisuMaterialTyp
{
	private int data;
}
[StructLayout(LayoutKind.Sequential, Size = 72)]
[NativeCppClass]
internal struct CWitchCutParam
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct CXY
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct CXYArray
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 32)]
[NativeCppClass]
internal struct CXYZ
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 64)]
[NativeCppClass]
internal struct EHExceptionRecord
{
	private long data;
}
/// <summary>
/// These two structs are declared with Size 8, the width of one 64-bit value, and no managed code
/// in this document constructs them.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct ICLRRuntimeHost
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct ICorRuntimeHost
{
	private long data;
}
