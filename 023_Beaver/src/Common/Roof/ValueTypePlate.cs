namespace Beaver.Common.Roof
{
    /// <summary>
    /// Machine numbers of the rafter plates under a crease. They are not in the source, so they are
    /// numbered below zero: no node of a real project matches them by chance.
    /// </summary>
    public static class ValueTypePlate
    {
        public const int fromRaff1 = -80401;
        public const int toRaff2 = -80400;
    }
}
