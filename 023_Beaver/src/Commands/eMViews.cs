namespace Beaver.Commands
{
    /// <summary>
    /// Ansichtstypen der Bauteilzeichnung. Die Nummern stehen nicht in der Quelle: sie liegen unter null,
    /// damit kein Knoten eines echten Projekts zufällig passt.
    /// </summary>
    public enum eMViews
    {
        Alles = -1001
    }
}
