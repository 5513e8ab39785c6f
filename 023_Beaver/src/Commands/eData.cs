namespace Beaver.Commands
{
    /// <summary>
    /// Typnummern der Baumknoten, die die Befehle suchen. Die Nummern stehen nicht in der Quelle: sie liegen unter null,
    /// damit kein Knoten eines echten Projekts zufällig passt.
    /// </summary>
    public enum eData
    {
        tBlockWall = -1037,
        tBrick30 = -1036,
        tBuge = -1035,
        tBuge2 = -1034,
        tCC_BASE = -1033,
        tCorner = -1032,
        tFGabelKoerper = -1031,
        tPartition_009 = -1030,
        tPlane = -1029,
        tPlate = -1028,
        tPolygonBrick17_5 = -1027,
        tPolygonBrick30 = -1026,
        tPolygonPlate = -1025,
        tPolygonSolid = -1024,
        tPurlin = -1023,
        tRichtblockPolygon17_5ts = -1022,
        tRichtblockPolygon30ts = -1021,
        tRoofSurface = -1020,
        tTetra = -1019,
        tWall = -1018,
        tWallTool = -1017,
        tWindowBoard = -1016,
        tWindowCase = -1015,
        tXDFRowofframes = -1014,
        tXDFWallWing = -1013,
        tXDFWindowBoard = -1012,
        tXDHrBox = -1011,
        tXDWindowCase = -1010,
        tXFRowofframes = -1009,
        tXHrBox = -1008,
        tXTreeDuctuleModel = -1007,
        tXTreeKreis = -1006,
        tXTreeKreisneu = -1005,
        tXTreeLine = -1004,
        tXTreeSDEklElement = -1003,
        tXTreeSymDefRefTreenew = -1002,
        tXfWallWing = -1001
    }
}
