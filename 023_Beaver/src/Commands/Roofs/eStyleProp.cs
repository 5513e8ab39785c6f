namespace Beaver.Commands
{
    /// <summary>
    /// Dachnummer, mit der SetRoofEdgeJoints die Stöße anhängt. Die Nummern stehen nicht in der Quelle: sie liegen unter null,
    /// damit kein Knoten eines echten Projekts zufällig passt.
    /// </summary>
    public enum eStyleProp
    {
        eAttach = -1001
    }
}
