namespace Beaver.Commands
{
    /// <summary>
    /// Maschinennummern der Teildächer. Die Nummern stehen nicht in der Quelle: sie liegen unter null,
    /// damit kein Knoten eines echten Projekts zufällig passt.
    /// </summary>
    public enum eMachineNumbers
    {
        Cnc02 = -1001
    }
}
