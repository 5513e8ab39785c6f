namespace Beaver.Forms
{
    /// <summary>
    /// Machine numbers of the plate materials that the plate dialog offers. The numbers are not part
    /// of this code base, so they are numbered below zero: the material defaults give their
    /// fallback material for them.
    /// </summary>
    public static class MatDefinition
    {
        public const int cMatGipsfaser = -1;
        public const int cMatGipsker = -2;
        public const int cMatHokuActiva = -3;
        public const int cMatHolzSpanplatte = -4;
        public const int cMatBlanc = -5;
    }
}
