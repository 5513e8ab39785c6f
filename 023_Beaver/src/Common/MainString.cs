/*
 * Holds fourteen const strings; the compiler copies const values into each calling assembly, so
 * after a value changes those callers must be rebuilt, and every value must still match its
 * resource key exactly.
 */
namespace Beaver
{
    /// <summary>
    /// Keys of the main texts, read through StringManager.FindStringByKey. The names follow the
    /// resource keys, with '-' replaced by '_'.
    /// </summary>
    public static class MainString
    {
        public const string CreateDoubler = "CreateDoubler";
        /// <summary>
        /// The value keeps the hyphens of the key; only the identifier uses underscores, because C#
        /// names cannot contain '-'.
        /// </summary>
        public const string Ecke_Bilden = "Ecke-Bilden";
        public const string Einzelholz = "Einzelholz";
        public const string RafCons = "RafCons";
        public const string Refline_Verl_Verk = "Refline-Verl-Verk";
        public const string Refline_Versch = "Refline-Versch";
        public const string SimKast = "SimKast";
        public const string SingleSimKast = "SingleSimKast";
        public const string SlopeRafter = "SlopeRafter";
        public const string Sparr_DKant_Kopie = "Sparr-DKant-Kopie";
        public const string Sparr_Fl_Fl = "Sparr-Fl-Fl";
        public const string Sparrenautomatik = "Sparrenautomatik";
        public const string Teil_Ax_Circa = "Teil-Ax-Circa";
        public const string Teil_Ax_Fix = "Teil-Ax-Fix";
    }
}
