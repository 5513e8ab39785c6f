/*
 * Holds thirteen int constants for the roof edge border kinds. They run consecutively from 80300
 * to 80312, so each border number maps to its constant by a fixed offset.
 */
namespace BeaverDll.Common
{
    /// <summary>
    /// Machine numbers of the roof edge kinds: the tree numbers 80300 to 80312 in order.
    /// </summary>
    public static class eGlobalE
    {
        /// <summary>
        /// Border n from 1 to 13 is MN_EDGERAFTER_BORDER1 + n - 1. For example, border 5 is 80300 +
        /// 4 = 80304.
        /// </summary>
        public const int MN_EDGERAFTER_BORDER1 = 80300;
        public const int MN_EDGERAFTER_BORDER2 = 80301;
        public const int MN_EDGERAFTER_BORDER3 = 80302;
        public const int MN_EDGERAFTER_BORDER4 = 80303;
        public const int MN_EDGERAFTER_BORDER5 = 80304;
        public const int MN_EDGERAFTER_BORDER6 = 80305;
        public const int MN_EDGERAFTER_BORDER7 = 80306;
        public const int MN_EDGERAFTER_BORDER8 = 80307;
        public const int MN_EDGERAFTER_BORDER9 = 80308;
        public const int MN_EDGERAFTER_BORDER10 = 80309;
        public const int MN_EDGERAFTER_BORDER11 = 80310;
        public const int MN_EDGERAFTER_BORDER12 = 80311;
        public const int MN_EDGERAFTER_BORDER13 = 80312;
    }
}
