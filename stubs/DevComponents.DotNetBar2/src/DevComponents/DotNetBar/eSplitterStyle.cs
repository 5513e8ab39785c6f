// Stand-in for DevComponents DotNetBar's eSplitterStyle enumeration: the colours of an expandable splitter.
namespace DevComponents.DotNetBar
{
    public enum eSplitterStyle
    {
        Default,
        Office2007
    }
}
