namespace Beaver.Whatbars
{
    /// <summary>
    /// Die Knöpfe des Platten-Whatbars, in der Reihenfolge von setTooltips und setImages.
    /// </summary>
    internal enum eWhatPlateButton
    {
        paralelogram = 0,
        Plate_Pts = 1,
        Plate_Cop = 2,
        Plate_Pla = 3,
        basePlate = 4,
        basePlateWalls = 5,
        basePlateRooms = 6,
        createHole = 7,
        createGlassFields = 8,
        createCurvedSheets = 9,
        createCurvedSheetsPlus = 10,
        createCurvedFace = 11,
        PolyWizard = 12,
    }
}
