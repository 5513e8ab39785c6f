namespace Beaver.Commands
{
    /// <summary>
    /// Seitenansichten für Anzeigefilter und Baumaufbau. Die Nummern stehen nicht in der Quelle: sie liegen unter null,
    /// damit kein Knoten eines echten Projekts zufällig passt.
    /// </summary>
    public enum eSideView
    {
        eSingleComponent = -1002,
        eTop = -1001
    }
}
