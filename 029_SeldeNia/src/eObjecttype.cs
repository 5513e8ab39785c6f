namespace SeldeNia
{
    /// <summary>
    /// Object types of the project tree's nodes, used as parent filters. The numbers are not part of this code base, so they are numbered below zero: no node of a real project matches them.
    /// </summary>
    public enum eObjecttype
    {
        otBough = -1,
        otBuildSect = -2,
        otAttSetNode = -3,
    }
}
