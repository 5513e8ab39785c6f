// Stand-in for DevComponents DotNetBar's SuperTabControlBox: the menu and close boxes of a
// SuperTabControl. The Windows Forms tabs show neither.
namespace DevComponents.DotNetBar
{
    public class SuperTabControlBox : BaseItem
    {
        public BaseItem CloseBox { get; } = new BaseItem();
        public BaseItem MenuBox { get; } = new BaseItem();
    }
}
