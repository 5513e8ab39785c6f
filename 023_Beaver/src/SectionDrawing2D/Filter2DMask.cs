namespace Beaver.SectionDrawing2D
{
    /// <summary>
    /// Filter number of the measure chains that the roof section drawing builds anew each time and
    /// does not store. Its number is not in the source, so it is numbered below zero: no layer
    /// filter of the drawing matches it by chance.
    /// </summary>
    public enum Filter2DMask
    {
        FM_DONTPERSIST = -81100,
    }
}
