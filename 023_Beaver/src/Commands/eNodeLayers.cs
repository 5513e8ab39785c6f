namespace Beaver.Commands
{
    /// <summary>
    /// Knotenebenen des Projektbaums. Die Nummern stehen nicht in der Quelle: sie liegen unter null,
    /// damit kein Knoten eines echten Projekts zufällig passt.
    /// </summary>
    public enum eNodeLayers
    {
        PLACE_COMPONENT_3D = -1001
    }
}
