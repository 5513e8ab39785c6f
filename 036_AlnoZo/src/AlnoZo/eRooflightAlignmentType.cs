/*
 * Rooflight alignment choices; NOTHING is value 0 and so the default.
 */
namespace AlnoZo
{
    public enum eRooflightAlignmentType
    {
        NOTHING,

        LEFT,

        RIGHT
    }
}
