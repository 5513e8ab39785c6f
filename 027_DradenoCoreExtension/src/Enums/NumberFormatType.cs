/*
 * Kinds of number formatting: plain, currency or percent.
 */
namespace Dradeno.Core.Extension.Enums
{
    public enum NumberFormatType
    {
        Default,
        Currency, 
        Percent
    }
}
