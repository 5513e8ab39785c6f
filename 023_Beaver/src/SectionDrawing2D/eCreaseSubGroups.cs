namespace Beaver.SectionDrawing2D
{
    /// <summary>
    /// Machine numbers of the groups below a crease (roof covering, roof layers, purlins, first
    /// batten). They are not in the source, so they are numbered below zero: no node of a real
    /// project matches them by chance. The roof layers take RoofLayer up to RoofLayer + 4.
    /// </summary>
    public enum eCreaseSubGroups
    {
        RoofTile = -80610,
        RoofLayer = -80620,
        PurlinBoard = -80630,
        FirstBeamBatten = -80640,
    }
}
