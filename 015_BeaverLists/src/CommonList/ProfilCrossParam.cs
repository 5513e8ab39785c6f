namespace BeaverLists.CommonList
{
    /// <summary>
    /// type of sizing function for one cross section edge
    /// </summary>
    public class ProfilCrossParam
    {
        /// <summary>
        /// a fix value to be added or subtracted from the original
        /// </summary>
        public double mdFix;
        /// <summary>
        /// sizing method   fix, full up, half up , full down ,half down
        /// </summary>
        public eRoundTyp mUpDownFix;


        public ProfilCrossParam()
        {
        }

        /// <summary>
        /// The fix value is used only when the sizing method is fix or not one of the known
        /// methods.
        /// </summary>
        public ProfilCrossParam(double fixUpDown, eRoundTyp updownfix)
        {
            mdFix = fixUpDown;
            mUpDownFix = updownfix;
        }

        /// <summary>
        /// Returns an independent copy; the class holds only value fields, so changing the copy
        /// never touches this one.
        /// </summary>
        public ProfilCrossParam Clone()
        {
            return new ProfilCrossParam(mdFix, mUpDownFix);

        }
    }
}
