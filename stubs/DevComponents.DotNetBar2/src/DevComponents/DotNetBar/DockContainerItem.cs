// Stand-in for DevComponents DotNetBar's DockContainerItem: the item of a docked bar that holds the panel shown for it.

namespace DevComponents.DotNetBar
{
    public class DockContainerItem : BaseItem
    {
        /// <summary>The panel shown for the item.</summary>
        public System.Windows.Forms.Control Control { get; set; }
    }
}
