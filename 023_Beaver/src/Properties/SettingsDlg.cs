namespace Beaver.Properties
{
    /// <summary>
    /// Typen der Lösch-Schaltflächen über Dachflächen. Die Werte sind die Löschtypen, nach denen
    /// CmdDeleteByRoofSurface Filter und Text wählt.
    /// </summary>
    public class SettingsDlg
    {
        public enum eBtnTyp
        {
            DeleteSingleWall = 3,
            DeleteRoofArea = 6,
            DeleteChimneyByRoofSurface = 7,
            DeleteDormByRoofSurface = 8,
            DeleteRoofLightByRoofSurface = 9,
        }
    }
}
