namespace Beaver.Common.Roof
{
    /// <summary>
    /// Machine numbers of the tree nodes that the roof helpers look for. A crease is 80004, as
    /// FromRoofAss creates it.
    /// </summary>
    public static class ValueTypeBough
    {
        public const int RoofCrease = 80004;
    }
}
