namespace BeaverDll.Common
{
    /// <summary>
    /// Steps from a node up to its bough (NODE_GetParentID): the bough is the node's direct
    /// parent.
    /// </summary>
    public enum eNCTree
    {
        BOUGH = 1
    }
}
