// Stand-in for DevComponents SuperGrid's Style.ImageOverlay: how a header image stands to its text.
namespace DevComponents.DotNetBar.SuperGrid.Style
{
    public enum ImageOverlay
    {
        None,
        Image
    }
}
