/*
 * Declares the managed signatures that native code calls back through, one per kind of building
 * data it reports: attributes, beams, plates, walls, slabs, slab points, holes, storeys and faced
 * objects. It also declares small enums for component and profile kinds. Each delegate returns
 * bool to the native caller, and parameters are marshalled strictly by position, so none may be
 * reordered, added or removed unless the native signature changes the same way. Strings arrive as
 * ANSI char pointers copied into managed strings. A delegate instance handed to native code must
 * stay referenced while native code may still call it, or the garbage collector may collect it.
 */
using System;
using System.Runtime.InteropServices;


namespace AlnoZo
{
    /// <summary>
    /// Passes a name, value and description as three ANSI strings. It has no
    /// UnmanagedFunctionPointer attribute, so its function pointer uses the platform's default
    /// calling convention rather than the Cdecl set on the other delegates here.
    /// </summary>
    public delegate bool AttribCallBackDelegate(
        [MarshalAs(UnmanagedType.LPStr)] String name,
        [MarshalAs(UnmanagedType.LPStr)] String val,
        [MarshalAs(UnmanagedType.LPStr)] String desc);


    /// <summary>
    /// Reports one beam by name, width, height, length and start point, then 16 mat values grouped
    /// A1 to A4, B1 to B4, C1 to C4 and D1 to D4. A handler that rebuilds a 4 by 4 matrix must keep
    /// that grouping. By default the bool return and isMiddle are each marshalled as a 4-byte Win32
    /// BOOL, so any nonzero native value reads as true.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate bool BeamCallBackDelegate(
        [MarshalAs(UnmanagedType.LPStr)] String name,
        double width,
        double height,
        double length,
        double startX,
        double startY,
        double startZ,
        double matA1,
        double matA2,
        double matA3,
        double matA4,
        double matB1,
        double matB2,
        double matB3,
        double matB4,
        double matC1,
        double matC2,
        double matC3,
        double matC4,
        double matD1,
        double matD2,
        double matD3,
        double matD4,
        bool isMiddle);


    /// <summary>
    /// Same as BeamCallBackDelegate, except that an end point (endX, endY, endZ) follows the start
    /// point. This moves every later parameter three places further along.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate bool BeamCallBackDelegateStartEnd(
        [MarshalAs(UnmanagedType.LPStr)] String name,
        double width,
        double height,
        double length,
        double startX,
        double startY,
        double startZ,
        double endX,
        double endY,
        double endZ,
        double matA1,
        double matA2,
        double matA3,
        double matA4,
        double matB1,
        double matB2,
        double matB3,
        double matB4,
        double matC1,
        double matC2,
        double matC3,
        double matC4,
        double matD1,
        double matD2,
        double matD3,
        double matD4,
        bool isMiddle);


    /// <summary>
    /// NOTHING is value 0, so an unset eComponentType field reads as NOTHING.
    /// </summary>
    public enum eComponentType
    {
        NOTHING,

        CHIMNEY,

        STAIR,

        SYMBOL
    }


    
    /// <summary>
    /// VERGE is value 0 and so is the default for an unset field.
    /// </summary>
    public enum eProfileType
    {
        VERGE,

        PURLIN,

        BEARING
    }



    /// <summary>
    /// Carries only the 16 mat values, grouped A to D as in the element callbacks, with no name or
    /// size.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate bool CreateFacedObjectCallBackDelegate(
        double matA1,
        double matA2,
        double matA3,
        double matA4,
        double matB1,
        double matB2,
        double matB3,
        double matB4,
        double matC1,
        double matC2,
        double matC3,
        double matC4,
        double matD1,
        double matD2,
        double matD3,
        double matD4);


    /// <summary>
    /// Passes three ints f, b and p, followed by the X, Y and Z coordinates of one point.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate bool FacedPointCallBackDelegate(
        int f, int b, int p,
        double pX,
        double pY,
        double pZ);

    /// <summary>
    /// Reports a hole by name, width, height and start point, with two bool flags, startLeft and
    /// fromPoly. Here isMiddle is an int rather than a bool, so the handler receives the raw native
    /// integer.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate bool HoleCallBackDelegate(
        [MarshalAs(UnmanagedType.LPStr)] String name,
        double width,
        double height,
        bool startLeft,
        double startX,
        double startY,
        double startZ,
        bool fromPoly,
        int isMiddle);

    /// <summary>
    /// Same as HoleCallBackDelegate, but min and max X, Y and Z coordinates sit between fromPoly
    /// and isMiddle.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate bool HoleCallBackMinMaxDelegate(
        [MarshalAs(UnmanagedType.LPStr)] String name,
        double width,
        double height,
        bool startLeft,
        double startX,
        double startY,
        double startZ,
        bool fromPoly,
        double minX,
        double minY,
        double minZ,
        double maxX,
        double maxY,
        double maxZ,
        int isMiddle);

    
    /// <summary>
    /// Has the same parameter list as BeamCallBackDelegate, so only the delegate type tells plate
    /// handlers and beam handlers apart.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate bool PlateCallBackDelegate(
        [MarshalAs(UnmanagedType.LPStr)] String name,
        double width,
        double height,
        double length,
        double startX,
        double startY,
        double startZ,
        double matA1,
        double matA2,
        double matA3,
        double matA4,        
        double matB1,
        double matB2,
        double matB3,
        double matB4,
        double matC1,
        double matC2,
        double matC3,
        double matC4,
        double matD1,
        double matD2,
        double matD3,
        double matD4,
        bool isMiddle);

    /// <summary>
    /// Plate variant with an end point after the start point, laid out exactly like
    /// BeamCallBackDelegateStartEnd.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate bool PlateCallBackDelegateStartEnd(
        [MarshalAs(UnmanagedType.LPStr)] String name,
        double width,
        double height,
        double length,
        double startX,
        double startY,
        double startZ,
        double endX,
        double endY,
        double endZ,
        double matA1,
        double matA2,
        double matA3,
        double matA4,
        double matB1,
        double matB2,
        double matB3,
        double matB4,
        double matC1,
        double matC2,
        double matC3,
        double matC4,
        double matD1,
        double matD2,
        double matD3,
        double matD4,
        bool isMiddle);

    /// <summary>
    /// Laid out like the beam and plate callbacks but with no trailing isMiddle flag, so its last
    /// parameter is matD4.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate bool SlabCallBackDelegate(
        [MarshalAs(UnmanagedType.LPStr)] String name,
        double width,
        double height,
        double length,
        double startX,
        double startY,
        double startZ,
        double matA1,
        double matA2,
        double matA3,
        double matA4,
        double matB1,
        double matB2,
        double matB3,
        double matB4,
        double matC1,
        double matC2,
        double matC3,
        double matC4,
        double matD1,
        double matD2,
        double matD3,
        double matD4);

    /// <summary>
    /// Passes one point as X, Y and Z, with no name or flags.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate bool SlabPointBackDelegate(
        double x,
        double y,
        double z);

    /// <summary>
    /// Passes one point plus an end flag, marshalled as a 4-byte BOOL.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate bool SlabPointOpeningBackDelegate(
        double x,
        double y,
        double z,
        bool end);

    /// <summary>
    /// Reports a storey by its ANSI name and a single elevation value.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate bool StoreyCallBackDelegate(
        [MarshalAs(UnmanagedType.LPStr)] String name,
        double elevation);

    /// <summary>
    /// Uses the same parameter layout as the beam and plate callbacks.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate bool WallCallBackDelegate(
        [MarshalAs(UnmanagedType.LPStr)] String name,
        double width,
        double height,
        double length,
        double startX,
        double startY,
        double startZ,
        double matA1,
        double matA2,
        double matA3,
        double matA4,
        double matB1,
        double matB2,
        double matB3,
        double matB4,
        double matC1,
        double matC2,
        double matC3,
        double matC4,
        double matD1,
        double matD2,
        double matD3,
        double matD4,
        bool isMiddle);
    
    /// <summary>
    /// Wall variant with an end point between the start point and the mat values.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate bool WallCallBackDelegateStartEnd(
        [MarshalAs(UnmanagedType.LPStr)] String name,
        double width,
        double height,
        double length,
        double startX,
        double startY,
        double startZ,
        double endX,
        double endY,
        double endZ,
        double matA1,
        double matA2,
        double matA3,
        double matA4,
        double matB1,
        double matB2,
        double matB3,
        double matB4,
        double matC1,
        double matC2,
        double matC3,
        double matC4,
        double matD1,
        double matD2,
        double matD3,
        double matD4,
        bool isMiddle);

    /// <summary>
    /// Start-and-end wall variant with the int isNegate and the double OffsetFromReferenceLine
    /// inserted after matD4 and before isMiddle. The handler receives isNegate as a raw integer.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate bool WallCallBackDelegateStartEndWithNegate(
        [MarshalAs(UnmanagedType.LPStr)] String name,
        double width,
        double height,
        double length,
        double startX,
        double startY,
        double startZ,
        double endX,
        double endY,
        double endZ,
        double matA1,
        double matA2,
        double matA3,
        double matA4,
        double matB1,
        double matB2,
        double matB3,
        double matB4,
        double matC1,
        double matC2,
        double matC3,
        double matC4,
        double matD1,
        double matD2,
        double matD3,
        double matD4,
        int isNegate,
        double OffsetFromReferenceLine,
        bool isMiddle);


    /// <summary>
    /// Wall callback without an end point, carrying the same isNegate and OffsetFromReferenceLine
    /// pair after matD4.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate bool WallCallBackDelegateWithNegate(
            [MarshalAs(UnmanagedType.LPStr)] String name,
            double width,
            double height,
            double length,
            double startX,
            double startY,
            double startZ,            
            double matA1,
            double matA2,
            double matA3,
            double matA4,
            double matB1,
            double matB2,
            double matB3,
            double matB4,
            double matC1,
            double matC2,
            double matC3,
            double matC4,
            double matD1,
            double matD2,
            double matD3,
            double matD4,
            int isNegate,
            double OffsetFromReferenceLine,
            bool isMiddle);
}
