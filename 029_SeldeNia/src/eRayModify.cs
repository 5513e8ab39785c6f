namespace SeldeNia
{
    /// <summary>
    /// Types of a layer polygon's edges (the ray's Tag). The type numbers are not part of this code
    /// base, so they are numbered below zero: no edge of a real polygon matches them.
    /// </summary>
    public enum eRayModify
    {
        eSummer = -1,
    }
}
