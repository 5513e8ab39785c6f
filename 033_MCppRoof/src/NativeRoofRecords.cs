/*
 * Declares the fixed-size value types that the roof wrappers handle by pointer. StructLayout with
 * Sequential and an explicit Size sets each type's sizeof, which is the byte count that @new
 * receives and that ZeroBlock clears in the Construct methods. The single private field only gives
 * each struct a member of its own; the shown code never reads it. NativeCppClass from
 * System.Runtime.CompilerServices marks each type as an unmanaged C++ class.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// Native records of the roof kernel; only Size has to match the native type, and the field
/// inside is a placeholder.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
public struct CNetBattens
{
	/// <summary>
	/// The long fills the first 8 of the 16 bytes. Size reserves the other 8, and ZeroBlock clears
	/// them as well.
	/// </summary>
	private long _data;
}
/// <summary>
/// At Size 8 the long fills the whole record.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
public struct CNetBeamElement
{
	private long _data;
}
[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
public partial struct CNetCollarBeam
{
	private long _data;
}
[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
public struct CNetEavesBoard
{
	private long _data;
}
[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
public struct CNetEavesPoint
{
	private long _data;
}
[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
public struct CNetGridTile
{
	private long _data;
}
[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
public struct CNetProjectingEdge
{
	private long _data;
}
[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
public struct CNetPurlin
{
	private long _data;
}
[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
public struct CNetRidgeStraps
{
	private long _data;
}
[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
public partial struct CNetRoof
{
	private long _data;
}
/// <summary>
/// The only internal record here, at 8 bytes.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct CNetRoofArray
{
	private long _data;
}
[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
public struct CNetRoofCrease
{
	private long _data;
}
[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
public partial struct CNetRoofPartialBase
{
	private long _data;
}
[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
public struct CNetRoofSection
{
	private long _data;
}
/// <summary>
/// At 8 bytes, like CNetBeamElement.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
public struct CNetWRoof
{
	private long _data;
}
[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
public struct CNetWall
{
	private long _data;
}
/// <summary>
/// The one record with a double field. Size 24 makes it three 8-byte slots, of which the double
/// takes the first.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
public struct CPartialWingArcParam
{
	private double _data;
}
/// <summary>
/// 32 bytes, of which the long covers the first 8.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 32)]
[NativeCppClass]
public struct CPartialWingBase
{
	private long _data;
}
/// <summary>
/// 56 bytes, the largest record here. The long covers the first 8 of them.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 56)]
[NativeCppClass]
public struct CPartialWingParam
{
	private long _data;
}
