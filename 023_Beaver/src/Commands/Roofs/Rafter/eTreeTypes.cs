namespace Beaver.Commands
{
    /// <summary>
    /// Baumtypen der Dachbereiche und Dachflächen. Die Nummern stehen nicht in der Quelle: sie liegen unter null,
    /// damit kein Knoten eines echten Projekts zufällig passt.
    /// </summary>
    public static class eTreeTypes
    {
        public const int eTreeType_SATTELBEREICH = -1005;
        public const int eTreeType_DACH_FACE = -1004;
        public const int eTreeType_VARIABLE = -1003;
        public const int eTreeType_DACHBEREICH = -1002;
        public const int eTreeType_ROOF = -1001;
    }
}
