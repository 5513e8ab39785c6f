namespace Beaver.Commands
{
    /// <summary>
    /// Knotentypen des Projektbaums (Wände, Ansichten, Bauteile). Die Nummern stehen nicht in der Quelle: sie liegen unter null,
    /// damit kein Knoten eines echten Projekts zufällig passt.
    /// </summary>
    public enum eTreeCNC
    {
        scene = -1009,
        floor = -1008,
        wall = -1007,
        opening = -1006,
        part = -1005,
        cutConturPlane = -1004,
        wallView = -1003,
        singleCompView = -1002,
        roofSectionView = -1001
    }
}
