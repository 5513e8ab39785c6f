namespace Beaver.Commands
{
    /// <summary>
    /// Knotentypen der Dachflächen. Die Nummern stehen nicht in der Quelle: sie liegen unter null,
    /// damit kein Knoten eines echten Projekts zufällig passt.
    /// </summary>
    public enum eNodeTyp
    {
        PART_ROOF_SURFACE = -1003,
        PART_ROOF_SURFACE_SIDE = -1002,
        PART_ROOF_SIDE = -1001
    }
}
