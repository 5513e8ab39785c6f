/*
 * Roof edge kinds; EAVES is value 0 and so the default.
 */
namespace AlnoZo
{
    public enum eRoofEdgeType
    {
        EAVES,

        HIP,

        RIDGE,

        VERGE,

        VALLEY
    }
}
