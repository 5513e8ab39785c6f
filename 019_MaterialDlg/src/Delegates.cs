/*
 * Declares handler delegates for hatch styles and material pictures, three native enumeration
 * callback types, and the node-type codes that such enumerations can report.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace MaterialDlg
{
    /// <summary>
    /// The ref parameter lets the handler replace the caller's style string.
    /// </summary>
    public delegate void LoadHatchStylesDlgHandler(ref string style);

    public delegate void OpenHatchStylesDlgHandler(string style);

    public delegate void SetMaterialPictureHandler(PictureBox image, string materialString);

    /// <summary>
    /// Cdecl and LPStr marshalling let native code call these with ANSI strings; the delegate
    /// instance must stay referenced while native code holds the pointer.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate bool TEnumGroupCallBack(int nodeType, Guid id, [MarshalAs(UnmanagedType.LPStr)] string name, [MarshalAs(UnmanagedType.LPStr)] string longName);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate bool TEnumVariantCallBack(Guid id, [MarshalAs(UnmanagedType.LPStr)] string name, [MarshalAs(UnmanagedType.LPStr)] string text);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate bool TEnumVariantListCallBack(Guid id, [MarshalAs(UnmanagedType.LPStr)] string name);

    /// <summary>
    /// Values start at 1, so 0 is not a named member.
    /// </summary>
    public enum eNodeType : int
    {
        ctUnknown = 1,
        ctGroup = 2,
        ctLeistung = 3,
        ctVariantList = 4,
        ctVariant = 5,
    }
}
