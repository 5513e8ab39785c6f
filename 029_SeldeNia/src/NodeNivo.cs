namespace SeldeNia
{
    /// <summary>
    /// Steps up the project tree from a node to its parent (NODE_GetParentID).
    /// </summary>
    public enum NodeNivo
    {
        NODE_UP = 1,
        NODE_DOWN = 2,
    }
}
