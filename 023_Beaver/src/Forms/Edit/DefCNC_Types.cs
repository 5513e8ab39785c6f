namespace Beaver.Forms.Edit
{
    /// <summary>
    /// Component kinds that the attribute macros are set on. Their numbers are not part of this
    /// code base, so they are numbered below zero: no node of a real project matches them.
    /// </summary>
    public enum DefCNC_Types
    {
        Rafter = -1,
        SparsIsolate = -2,
        Beam = -3,
        WholeHouse = -4,
        GableRoofCladding = -5,
        NailPlate = -6,
    }
}
