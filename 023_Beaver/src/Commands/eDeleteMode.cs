namespace Beaver.Commands
{
    /// <summary>
    /// Was ein Löschbefehl nach Geschoss oder Bauabschnitt löscht (HowDeleteByStoryOrBuildSec).
    /// Die Nummern sind die, die die Löschbefehle übergeben; die von Walls und
    /// TimberConnectionSystem stehen nicht in der Quelle und sind frei gewählt.
    /// </summary>
    public enum eDeleteMode
    {
        Walls = 1,
        TimberConnectionSystem = 2,
        AuxLine = 4,
        RoofArea = 6,
        Chimney = 7,
        Dormer = 8,
        RoofSurface = 9,
        DrilPlane = 11,
        Formwork = 12,
        Fort = 13,
        Soffit = 14,
        Prop = 15
    }
}
