namespace Beaver.Commands
{
    /// <summary>
    /// Asttypen des Projektbaums. Die Nummern stehen nicht in der Quelle: sie liegen unter null,
    /// damit kein Knoten eines echten Projekts zufällig passt.
    /// </summary>
    public enum eBoughTyp
    {
        Rakamin = -1001
    }
}
