namespace Beaver.SectionDrawing2D
{
    /// <summary>
    /// Filter numbers of the collar beam captions and measure chains of the roof section drawing.
    /// They are not in the source, so they are numbered below zero: no layer filter of the drawing
    /// matches them by chance.
    /// </summary>
    public enum BaoWMObjKind
    {
        eKindHuMark = -81111,
        eKindMea = -81112,
    }
}
