namespace Beaver.Forms.Defaults
{
    /// <summary>
    /// Plain holder of public mutable fields; a new instance has mbOben true and every other bool
    /// false.
    /// </summary>
    public class PlaningDlg
    {
        public bool mbLinks;

        public bool mbUnten;

        public bool mbRechts;

        public bool mbDickenhobeln;

        public bool mbOben = true;

        /// <summary>
        /// Starts at 60.0, with no range check here.
        /// </summary>
        public double mdPlaningLength = 60.0;

        public string mMaterial = "NH II";

        public bool mbWithFaces;

        public bool mbWithoutPlaning;
    }
}
