namespace Beaver
{
    /// <summary>
    /// The kinds of round wall that CmdCreateWallSegments builds, given to it as its type: the
    /// centre first, the centre last, or a third point on the arc.
    /// </summary>
    public enum eOperationSymbolWall
    {
        centerPointAngleArc = 1,
        pointPointCenterArc = 2,
        pointPointPointArc = 3,
    }
}
