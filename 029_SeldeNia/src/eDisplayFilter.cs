namespace SeldeNia
{
    /// <summary>
    /// Numbers of the plug-in's display filters in the host's filter list. Not part of this code
    /// base: numbered below zero, and apart from the numbers the program gives its own filters
    /// (-1, -2), so that the plug-in's filter switches none of them.
    /// </summary>
    public enum eDisplayFilter
    {
        ShowRoofSurfacesFilter = -100,
    }
}
