// Stand-in for DevComponents SuperGrid's Alignment: where a cell places its content.
namespace DevComponents.DotNetBar.SuperGrid.Style
{
    public enum Alignment
    {
        NotSet,
        TopLeft,
        TopCenter,
        TopRight,
        MiddleLeft,
        MiddleCenter,
        MiddleRight,
        BottomLeft,
        BottomCenter,
        BottomRight
    }
}
