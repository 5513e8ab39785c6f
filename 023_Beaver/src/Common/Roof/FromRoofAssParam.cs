namespace Beaver.Common.Roof
{
    /// <summary>
    /// Erzeugungsparameter für den Roof-Ass (FromRoofAss)
    /// </summary>
    public class FromRoofAssParam
    {
        /// <summary>
        /// freier Dachstil (nicht aus dem Roof-Ass)
        /// </summary>
        public bool mIsRoofStyleFree = false;
        /// <summary>
        /// Wände unter dem Dach erzeugen
        /// </summary>
        public bool mbCreateWalls = false;
        public bool mbCreatePurlins = false;
        public bool mbCreateBattens = false;
        /// <summary>
        /// Hilfslinie am Ortgang erzeugen
        /// </summary>
        public bool mbCreateVergeHelpline = false;

        public FromRoofAssParam()
        {
        }
    }
}
