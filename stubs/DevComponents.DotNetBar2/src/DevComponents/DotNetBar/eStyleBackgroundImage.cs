// Stand-in for DevComponents DotNetBar's eStyleBackgroundImage enumeration: where a style's background image is drawn.
namespace DevComponents.DotNetBar
{
    public enum eStyleBackgroundImage
    {
        Stretch,
        TopLeft,
        Center,
        Tile,
        BottomLeft
    }
}
