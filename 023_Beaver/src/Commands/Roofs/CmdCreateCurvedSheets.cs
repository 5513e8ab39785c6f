namespace Beaver.Commands.Roofs
{
    /// <summary>
    /// Gebogene Verkleidung mit eigenen Bezugsebenen: InitPolygons bildet mRefPlanes hier nicht
    /// aus den Flächen neu, und die erste Flächenmatrix wird auf die Bezugsebene gelegt.
    /// </summary>
    class CmdCreateCurvedSheets : CmdCreateCurvedSheetsBase
    {
        public CmdCreateCurvedSheets(MDIParent parent, string cmdText)
            : base(parent, cmdText)
        {
        }
    }
}
