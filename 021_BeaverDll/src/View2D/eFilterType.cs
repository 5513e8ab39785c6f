namespace BeaverDll.View2D
{
    /// <summary>
    /// Filter numbers given to generated 2D objects: clipped surfaces go to the layer of the 2D
    /// surfaces.
    /// </summary>
    public enum eFilterType
    {
        FT_CLIPPING = 81012,
    }
}
