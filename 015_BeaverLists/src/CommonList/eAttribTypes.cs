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
        atRoofTile = 80512,
        /// <summary>
        /// The roof covering of a building section. Its tree number is not part of this code base,
        /// so it is numbered below zero and no node matches it until it is filled in.
        /// </summary>
        atCoverRad = -1
    }
}
