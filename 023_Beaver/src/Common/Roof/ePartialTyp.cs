namespace Beaver.Common.Roof
{
    /// <summary>
    /// Typ eines Teildaches; die Werte entsprechen RoofPartialBaseW.TYP_MAIN .. TYP_EX
    /// </summary>
    public enum ePartialTyp
    {
        MAIN  = 0,
        VERGE = 1,
        HIP   = 2,
        EX    = 3,
        MainRoof = 4
    }
}
