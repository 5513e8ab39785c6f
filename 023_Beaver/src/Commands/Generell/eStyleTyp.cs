namespace Beaver.Commands
{
    /// <summary>
    /// Kantentypen der Bodenplatte. Die Nummern stehen nicht in der Quelle: sie liegen unter null,
    /// damit kein Knoten eines echten Projekts zufällig passt.
    /// </summary>
    public enum eStyleTyp
    {
        Eaves = -1001
    }
}
