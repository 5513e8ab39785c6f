namespace Beaver.Forms.Roof
{
    /// <summary>
    /// Machine numbers and edge point types the tile area dialog (RoofTileComputeDlg) looks up.
    /// The tile type, the roof hole and the two ridge edge types are not part of this code base:
    /// they are numbered below zero, so that no node or edge matches them by chance.
    /// </summary>
    internal static class Mdi
    {
        /// <summary>
        /// Building section, the parent of a roof (80002).
        /// </summary>
        public const int TREE_Section = 80002;
        /// <summary>
        /// A roof tile; its area is TREE_ROOFTILE_COLLECTION.
        /// </summary>
        public const int TREE_RoofTile = 80512;
        public const int TREE_ROOFTILE_COLLECTION = 80513;
        public const int TREE_RoofTileType = -1;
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
