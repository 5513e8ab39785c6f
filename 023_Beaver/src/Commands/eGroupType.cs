namespace Beaver.Commands
{
    /// <summary>
    /// Gruppentypen der Texte. Die Nummern stehen nicht in der Quelle: sie liegen unter null,
    /// damit kein Knoten eines echten Projekts zufällig passt.
    /// </summary>
    public enum eGroupType
    {
        normal = -1002,
        Reference = -1001
    }
}
