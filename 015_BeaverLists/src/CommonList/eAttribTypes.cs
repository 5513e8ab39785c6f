namespace BeaverLists.CommonList
{
    /// <summary>
    /// Machine numbers of tree nodes that the lists look up by type.
    /// </summary>
    public enum eAttribTypes
    {
        /// <summary>
        /// A roof tile (its group is 80513), as FillRoofTiles collects them.
        /// </summary>
        atRoofTile = 80512
    }
}
