namespace SeldeNia
{
    /// <summary>
    /// Fixed node ids of the project tree: the neutral node is the tree's root (0).
    /// </summary>
    public enum NODE_Items
    {
        UFS_NODE_NEUTRAL = 0,
    }
}
