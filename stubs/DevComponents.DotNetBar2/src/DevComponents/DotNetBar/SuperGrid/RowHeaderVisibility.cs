// Stand-in for DevComponents SuperGrid's RowHeaderVisibility.
namespace DevComponents.DotNetBar.SuperGrid
{
    public enum RowHeaderVisibility
    {
        Always,
        PanelControlled,
        Never
    }
}
