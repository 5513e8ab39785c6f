namespace Beaver.SectionDrawing2D
{
    /// <summary>
    /// Planes of a cut object that NODE_CNC_GetPlaneFromSolid gives. Their numbers are not in the
    /// source, so they are numbered below zero.
    /// </summary>
    public enum eCutObjPlaneIDs
    {
        BottomCenter = -1,
        Top = -2,
    }
}
