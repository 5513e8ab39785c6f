// Stand-in for DevComponents DotNetBar's ItemContainer: an item that lays out the items it holds in a row or column.

namespace DevComponents.DotNetBar
{
    public class ItemContainer : BaseItem
    {
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public ElementStyle TitleStyle { get; } = new ElementStyle();
        public eOrientation LayoutOrientation { get; set; }
        public bool Stretch { get; set; }
        public bool HaveCustomizeItem { get; set; }
    }
}
