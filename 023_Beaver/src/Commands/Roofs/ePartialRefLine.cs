namespace Beaver.Commands
{
    /// <summary>
    /// Knotentypen der Referenzlinien. Die Nummern stehen nicht in der Quelle: sie liegen unter null,
    /// damit kein Knoten eines echten Projekts zufällig passt.
    /// </summary>
    public enum ePartialRefLine
    {
        GlobalCartesianRefLine = -1002,
        MaxDistRefLine = -1001
    }
}
