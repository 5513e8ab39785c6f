// Stand-in for DevComponents DotNetBar's BaseItem: the named item with text and tag that bars,
// tabs and combo boxes hold. Shown by its Text.
using System.ComponentModel;

namespace DevComponents.DotNetBar
{
    public class BaseItem : Component
    {
        public string Name { get; set; } = "";
        public virtual string Text { get; set; } = "";
        public object Tag { get; set; }

        public override string ToString()
        {
            return Text;
        }
    }
}
