namespace Beaver.SectionDrawing2D
{
    /// <summary>
    /// Machine numbers of the machinings below a rafter (cuts, eaves notch). They are not in the
    /// source, so they are numbered below zero: no node of a real project matches them by chance.
    /// </summary>
    public enum eBeamSecGroups
    {
        RafterCutting = -80650,
        EaverNotch = -80660,
    }
}
