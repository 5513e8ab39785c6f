namespace Beaver.Commands
{
    /// <summary>
    /// Knotentypen der Dachknicke und Lochgruppen. Die Nummern stehen nicht in der Quelle: sie liegen unter null,
    /// damit kein Knoten eines echten Projekts zufällig passt.
    /// </summary>
    public enum eSRoof
    {
        RoofCrease = -1002,
        InvHoleGroup = -1001
    }
}
