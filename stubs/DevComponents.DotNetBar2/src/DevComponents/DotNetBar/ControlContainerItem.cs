// Stand-in for DevComponents DotNetBar's ControlContainerItem: an item of a bar that holds a Windows Forms control.

namespace DevComponents.DotNetBar
{
    public class ControlContainerItem : BaseItem
    {
        public System.Windows.Forms.Control Control { get; set; }
        public bool AllowItemResize { get; set; }
        public eMenuVisibility MenuVisibility { get; set; }
    }
}
