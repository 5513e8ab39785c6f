// Stand-in for DevComponents DotNetBar's eItemAlignment enumeration: where an item stands in its bar.
namespace DevComponents.DotNetBar
{
    public enum eItemAlignment
    {
        Near,
        Far
    }
}
