namespace Beaver.Commands
{
    /// <summary>
    /// Filternummern der 2D-Konstruktionsobjekte. Die Nummern stehen nicht in der Quelle: sie liegen unter null,
    /// damit kein Knoten eines echten Projekts zufällig passt.
    /// </summary>
    public enum HMEKonstruktions
    {
        tLINE2D = -1002,
        tARC2D = -1001
    }
}
