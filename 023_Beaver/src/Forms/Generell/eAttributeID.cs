namespace Beaver.Forms.Generell
{
    /// <summary>
    /// Attribute numbers that the machine list sets. Their numbers are not part of this code base,
    /// so they are numbered below zero.
    /// </summary>
    public enum eAttributeID
    {
        AmUnterschnitt = -1,
    }
}
