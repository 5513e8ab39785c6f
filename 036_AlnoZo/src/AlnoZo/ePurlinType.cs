/*
 * Purlin positions; INFERIOR is value 0 and so the default.
 */
namespace AlnoZo
{
    public enum ePurlinType
    {
        INFERIOR,

        MIDDLE,

        RIDGE
    }
}
