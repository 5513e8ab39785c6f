namespace BeaverDll.View3D.XModel
{
    /// <summary>
    /// Type numbers of tree nodes that the display filter treats on their own: one-story walls,
    /// the 2D walls (lfaWall2D up to lfaWall2DLast) and the measurements (measureDist up to
    /// measureAngle, and measureAreaVertex). Their tree numbers are not part of this code base, so
    /// they are numbered below zero and no node matches them until they are filled in.
    /// </summary>
    public enum eObjTyp
    {
        lfaWallOneStory = -1,
        lfaWall2D = -20,
        lfaWall2DLast = -10,
        measureDist = -30,
        measureAngle = -25,
        measureAreaVertex = -31,
    }
}
