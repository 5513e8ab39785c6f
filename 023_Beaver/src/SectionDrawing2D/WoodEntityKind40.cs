namespace Beaver.SectionDrawing2D
{
    /// <summary>
    /// Machine number of a collar beam as the roof section drawing reads it. It is not in the
    /// source, so it is numbered below zero: no node of a real project matches it by chance.
    /// </summary>
    public enum WoodEntityKind40
    {
        T_COLLARBEAM = -80704,
    }
}
