// Stand-in for DevComponents DotNetBar's ButtonItem: a named button of a bar or menu that
// raises Click.
using System;

namespace DevComponents.DotNetBar
{
    public class ButtonItem : BaseItem
    {
        public ButtonItem()
        {
        }

        public ButtonItem(string name)
        {
            Name = name;
        }

        public ButtonItem(string name, string text)
        {
            Name = name;
            Text = text;
        }

        public System.Drawing.Image Image { get; set; }

        public System.Drawing.Icon Icon { get; set; }

        public SubItemsCollection SubItems { get; } = new SubItemsCollection();

        public string GlobalName { get; set; }

        public bool BeginGroup { get; set; }

        public bool Enabled { get; set; } = true;

        public bool Visible { get; set; } = true;

        public bool Checked { get; set; }

        public string Tooltip { get; set; }

        public bool CanCustomize { get; set; } = true;

        public System.Drawing.Size ImageFixedSize { get; set; }

        public event EventHandler Click;

        public void PerformClick()
        {
            Click?.Invoke(this, EventArgs.Empty);
        }

        public void RaiseClick()
        {
            PerformClick();
        }
    }
}
