namespace Beaver.Commands
{
    /// <summary>
    /// Knotentypen der Dachteile, die die Dachbefehle suchen oder ausfiltern. Die Nummern stehen nicht in der Quelle: sie liegen unter null,
    /// damit kein Knoten eines echten Projekts zufällig passt.
    /// </summary>
    public enum eTreeCNC_Tag
    {
        Tag_SECTION = -1004,
        Tag_Roof = -1003,
        Tag_Surface = -1002,
        Tag_EavesPoint = -1001
    }
}
