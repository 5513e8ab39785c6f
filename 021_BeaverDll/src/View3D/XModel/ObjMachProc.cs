namespace BeaverDll.View3D.XModel
{
    /// <summary>
    /// Machine numbers of the line and symbol solids that get their colour or names from the
    /// tree. Their tree numbers are not part of this code base, so they are numbered below zero
    /// and no solid matches them until they are filled in.
    /// </summary>
    public enum ObjMachProc
    {
        BIS_ProgLines = -1,
        BIS_VarInput = -2,
        BIS_SectionalDrw = -3,
    }
}
