namespace Beaver.Commands
{
    /// <summary>
    /// Bauteiltypen der Gauben. Die Nummern stehen nicht in der Quelle: sie liegen unter null,
    /// damit kein Knoten eines echten Projekts zufällig passt.
    /// </summary>
    public enum ePartTypes
    {
        BOXSECTIONmin = -1005,
        BOXSECTIONmax = -1004,
        BOXSECTIOSpecialmin = -1003,
        BOXSECTIOSpecialmax = -1002,
        CASETTE = -1001
    }
}
