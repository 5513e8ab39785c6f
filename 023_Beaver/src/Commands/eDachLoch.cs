namespace Beaver.Commands
{
    /// <summary>
    /// Arten der Dachlöcher. Die Nummern stehen nicht in der Quelle: sie liegen unter null,
    /// damit kein Knoten eines echten Projekts zufällig passt.
    /// </summary>
    public enum eDachLoch
    {
        DieLochSchraege = -1001
    }
}
