namespace SeldeNia
{
    /// <summary>
    /// Machine numbers of aperture parts (lintel). Not part of this code base: numbered below zero, so no node of a real project matches them.
    /// </summary>
    public static class eNodeTypes
    {
        public const int eSTURZ = -1;
    }
}
