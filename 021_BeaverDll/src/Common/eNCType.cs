namespace BeaverDll.Common
{
    /// <summary>
    /// Type numbers of the tree's pieces and walls that the marking commands search for. Their
    /// numbers are not part of this code base, so they are numbered below zero and no node
    /// matches them until they are filled in.
    /// </summary>
    public enum eNCType
    {
        NCT_PIECE = -1,
        NCT_WALL = -2
    }
}
