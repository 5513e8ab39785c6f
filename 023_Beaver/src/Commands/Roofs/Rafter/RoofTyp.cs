namespace Beaver.Commands
{
    /// <summary>
    /// Knotentypen der Dachflächen, -kanten und Sparren. Die Nummern stehen nicht in der Quelle: sie liegen unter null,
    /// damit kein Knoten eines echten Projekts zufällig passt.
    /// </summary>
    public enum RoofTyp
    {
        RfRafter = -1009,
        RfRoofTriangle = -1008,
        RfSurface = -1007,
        RfRoofEdge = -1006,
        RfRoofArist = -1005,
        RfRoofSurface = -1004,
        RfVerge = -1003,
        RfCirclePoly = -1002,
        RfCilinderPoly = -1001
    }
}
