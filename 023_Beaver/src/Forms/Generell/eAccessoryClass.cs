namespace Beaver.Forms.Generell
{
    /// <summary>
    /// Machining classes (grooves, tenons) that the machine list filters by. Their numbers are not
    /// part of this code base, so they are numbered below zero: no node of a real project matches them.
    /// </summary>
    public enum eAccessoryClass
    {
        constNCMACGroove = -1,
        constNCMACTenon = -2,
        constNCMACTenonMax = -3,
    }
}
