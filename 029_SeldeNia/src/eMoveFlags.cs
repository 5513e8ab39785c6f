namespace SeldeNia
{
    /// <summary>
    /// Kinds of a node movement (NODE_MovementAdd): 1 moves to a point. Stretching is not numbered in this code base: below zero.
    /// </summary>
    public enum eMoveFlags
    {
        MOV_POINT = 1,
        MOV_STRECH = -1,
    }
}
