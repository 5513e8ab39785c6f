namespace Beaver.Commands
{
    /// <summary>
    /// Schnittarten der Kanten der Bodenplatte. Die Nummern stehen nicht in der Quelle: sie liegen unter null,
    /// damit kein Knoten eines echten Projekts zufällig passt.
    /// </summary>
    public enum eCutBoundaryTyp
    {
        Normale = -1003,
        Split = -1002
    }
}
