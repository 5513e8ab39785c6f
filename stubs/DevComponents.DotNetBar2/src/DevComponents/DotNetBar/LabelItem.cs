// Stand-in for DevComponents DotNetBar's LabelItem: a text item of a bar, shown by its Text.

namespace DevComponents.DotNetBar
{
    public class LabelItem : BaseItem
    {
        public bool Stretch { get; set; }
        public int Width { get; set; }
        public bool GlobalItem { get; set; }
        public eItemAlignment ItemAlignment { get; set; }
    }
}
