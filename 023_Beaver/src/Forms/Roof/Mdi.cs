namespace Beaver.Forms.Roof
{
    /// <summary>
    /// Machine numbers and edge point types the tile area dialog (RoofTileComputeDlg) looks up.
    /// The tile type is the roof side's battens (80136), which carry the tile's name, width and
    /// verges and the first batten distance. The group of the tiles, the roof hole and the two
    /// ridge edge types are not part of this code base: they are numbered below zero, so that no
    /// node or edge matches them by chance.
    /// </summary>
    internal static class Mdi
    {
        /// <summary>
        /// Building section, the parent of a roof (80002).
        /// </summary>
        public const int TREE_Section = 80002;
        /// <summary>
        /// A roof tile; its group TREE_ROOFTILE_COLLECTION lies under the tile area (80513), so
        /// that the group is not the area that the dialog clears of its groups.
        /// </summary>
        public const int TREE_RoofTile = 80512;
        public const int TREE_ROOFTILE_COLLECTION = -3;
        public const int TREE_RoofTileType = 80136;
        public const int TREE_RoofHole = -2;

        /// <summary>
        /// Edge point types of a roof surface: verge (rise) 1, eaves 2.
        /// </summary>
        public const int IDTRIG_RISE = 1;
        public const int IDTRIG_TRANSD = 2;
        public const int IDTRIG_RIDGE = -1;
        public const int IDTRIG_RIDGE_LEFT = -2;
    }

    /// <summary>
    /// Material of the tiles' colours: the plain colour without texture (material 0).
    /// </summary>
    internal enum BUILD_MAT_SETTINGS
    {
        MATERIAL_SETTINGS = 0
    }
}
