namespace Beaver.Forms.Generell
{
    /// <summary>
    /// Node classes of the machine tree that the machine list filters by. Their numbers are not part
    /// of this code base, so they are numbered below zero: no node of a real project matches them.
    /// </summary>
    public enum eNodeClass
    {
        constNCObject = -1,
        constNCSurface = -2,
        constNCLayer = -3,
        constNCJoint = -4,
        constNCCncTimber = -5,
    }
}
