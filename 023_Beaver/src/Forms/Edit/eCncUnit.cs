/*
 * Defines two integer-backed enum values, Blatt as 0 and Saege as 1.
 */
namespace Beaver.Forms.Edit
{
    public enum eCncUnit : int
    {
        Blatt = 0,
        Saege = 1,
    }
}
