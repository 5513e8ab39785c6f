namespace SeldeNia.HrbCommon
{
    /// <summary>
    /// Machine numbers of the wall timbers and of their processings (cuts, bore hole markings). The
    /// numbers are not part of this code base, so they are numbered below zero: no node of a real
    /// project matches them.
    /// </summary>
    public enum eHRBProcessingTyp
    {
        eFIRSTSTRUCTUREDPILLAR = -1,
        eLINTEL = -2,
        eSILL = -3,
        eTRIMMERPILLAR = -4,
        ePUFFERTRIMMER = -5,
        eFILLERPILLAR = -6,
        ePUFFERFILLER = -7,
        eCORNERPILLAR = -8,
        eMARKINGBOREHOLE = -9,
        eCUT = -10,
    }
}
