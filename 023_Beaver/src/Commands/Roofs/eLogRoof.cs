namespace Beaver.Commands
{
    /// <summary>
    /// Knotentypen des Dachfensters: die Bezugslinie des Dachbereichs (80121, wie FromRoofAss sie anlegt) und der
    /// Ordner der Dachfenster (80205, wie ProjectData.GoToRoofLights ihn anlegt).
    /// </summary>
    public enum eLogRoof
    {
        Section = 80121,
        HipField = 80205
    }
}
