namespace Beaver.SectionDrawing2D
{
    /// <summary>
    /// Machine numbers of the roof nodes below a roof partial (roof, roof layer, local roof). They
    /// are not in the source, so they are numbered below zero: no node of a real project matches
    /// them by chance.
    /// </summary>
    public enum WoodEntityKind
    {
        T_ROOF = -80701,
        T_ROOFLAYER = -80702,
        T_LOCALROOF = -80703,
    }
}
