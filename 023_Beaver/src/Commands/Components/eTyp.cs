namespace Beaver.Commands.Components
{
    /// <summary>
    /// Knotentypen, bis zu denen die Traufpunkte ihre Eltern suchen. Die Nummern stehen nicht in der Quelle: sie liegen unter null,
    /// damit kein Knoten eines echten Projekts zufällig passt.
    /// </summary>
    public static class eTyp
    {
        public const int ProjetWorkingPlane = -1003;
        public const int CNC_Profile = -1002;
        public const int CNC_RoofRidge = -1001;
    }
}
