namespace Beaver.Commands
{
    /// <summary>
    /// Knotenarten des Projektbaums. Die Nummern stehen nicht in der Quelle: sie liegen unter null,
    /// damit kein Knoten eines echten Projekts zufällig passt.
    /// </summary>
    public enum eNodeKinds
    {
        PLACE_LAYER = -1001
    }
}
