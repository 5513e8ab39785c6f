namespace Beaver.Commands
{
    /// <summary>
    /// Knotentypen des Dachfensters (Dachbereich, Gratfeld). Die Nummern stehen nicht in der Quelle: sie liegen unter null,
    /// damit kein Knoten eines echten Projekts zufällig passt.
    /// </summary>
    public enum eLogRoof
    {
        Section = -1002,
        HipField = -1001
    }
}
