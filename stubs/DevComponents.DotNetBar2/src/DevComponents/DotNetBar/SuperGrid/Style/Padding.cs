// Stand-in for DevComponents SuperGrid's Style.Padding: the space around a cell's content or image.
namespace DevComponents.DotNetBar.SuperGrid.Style
{
    public class Padding
    {
        public int Left { get; set; }
        public int Right { get; set; }
        public int Top { get; set; }
        public int Bottom { get; set; }
    }
}
