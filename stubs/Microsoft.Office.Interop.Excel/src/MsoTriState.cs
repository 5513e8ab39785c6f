// Stand-in for Microsoft Excel driven through Office interop (a host program that is not here).
// A plain stand-in that lets the code run: starting Excel fails as it does on a machine without
// Excel, so the callers take their own way without it; the members the parts call are here so
// that the code compiles.
namespace Microsoft.Office.Core
{
    public enum MsoTriState { msoTriStateToggle = -3, msoTriStateMixed = -2, msoTrue = -1, msoFalse = 0, msoCTrue = 1 }
}
