namespace SeldeNia
{
    /// <summary>
    /// Pick filters of the plug-in. Not part of this code base: numbered below zero, so no node of a real project matches them.
    /// </summary>
    public enum ePickFilterType
    {
        ceilingAperture = -1,
    }
}
