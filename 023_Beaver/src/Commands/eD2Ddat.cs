namespace Beaver.Commands
{
    /// <summary>
    /// Filternummern der 2D-Objekte. Die Nummern stehen nicht in der Quelle: sie liegen unter null,
    /// damit kein Knoten eines echten Projekts zufällig passt.
    /// </summary>
    public enum eD2Ddat
    {
        Line2D = -1001
    }
}
