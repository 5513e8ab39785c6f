namespace Beaver.Commands
{
    /// <summary>
    /// Bereich der Strukturteile eines Dachknicks, von StructureHole bis Tridendub. Die Nummern stehen nicht in der Quelle: sie liegen unter null,
    /// damit kein Knoten eines echten Projekts zufällig passt.
    /// </summary>
    public enum SRoofPartsBase
    {
        StructureHole = -1002,
        Tridendub = -1001
    }
}
