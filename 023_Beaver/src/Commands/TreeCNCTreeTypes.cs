namespace Beaver.Commands
{
    /// <summary>
    /// Baumtypen des Projektbaums. Die Nummern stehen nicht in der Quelle: sie liegen unter null,
    /// damit kein Knoten eines echten Projekts zufällig passt.
    /// </summary>
    public enum TreeCNCTreeTypes
    {
        Machine = -1008,
        Plattenlaminet = -1007,
        JoinedDXFPanel = -1006,
        LinForm = -1005,
        RoofSolid = -1004,
        BoardAxis = -1003,
        PartialRoof = -1002,
        RoofPlacement = -1001
    }
}
