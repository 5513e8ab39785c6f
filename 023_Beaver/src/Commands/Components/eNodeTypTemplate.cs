namespace Beaver.Commands
{
    /// <summary>
    /// Knotentypen der Bauteilvorlagen. Die Nummern stehen nicht in der Quelle: sie liegen unter null,
    /// damit kein Knoten eines echten Projekts zufällig passt.
    /// </summary>
    public enum eNodeTypTemplate
    {
        COMPTYPE_WOODABUTMENT_DATA = -1001
    }
}
