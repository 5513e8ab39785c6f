// Stand-in for DevComponents DotNetBar's CustomizeItem: the item of a bar that opens the bar's
// customize menu. The stand-in's bars offer no customize menu; whether it shows is kept.
namespace DevComponents.DotNetBar
{
    public class CustomizeItem : BaseItem
    {
        public bool CustomizeItemVisible { get; set; } = true;
    }
}
