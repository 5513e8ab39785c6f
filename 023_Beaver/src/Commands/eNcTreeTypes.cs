namespace Beaver.Commands
{
    /// <summary>
    /// Knotentypen des Projektbaums (Dachlöcher, Hauptast). Die Nummern stehen nicht in der Quelle: sie liegen unter null,
    /// damit kein Knoten eines echten Projekts zufällig passt.
    /// </summary>
    public enum eNcTreeTypes
    {
        eDACHLOCH = -1002,
        eMAIN_BOUGH = -1001
    }
}
