// Stand-in for DevComponents DotNetBar's ButtonItem: a named button of a bar or menu that
// raises Click; one that checks on click toggles its Checked, or, in an option group, checks
// itself and unchecks the others of the group. Its properties can be data bound.
using System;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class ButtonItem : BaseItem, IBindableComponent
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

        public string GlobalName { get; set; }

        public bool Checked { get; set; }

        public string Tooltip { get; set; }

        public System.Drawing.Size ImageFixedSize { get; set; }

        public System.Drawing.Size FixedSize { get; set; }

        public int ImageIndex { get; set; } = -1;

        public int ImagePaddingHorizontal { get; set; }

        public int ImagePaddingVertical { get; set; }

        public eButtonStyle ButtonStyle { get; set; }

        public bool AutoCollapseOnClick { get; set; } = true;

        public bool AutoCheckOnClick { get; set; }

        public string OptionGroup { get; set; } = "";

        public string AccessibleName { get; set; }

        public bool HotFontUnderline { get; set; }

        private ControlBindingsCollection mDataBindings;
        private BindingContext mBindingContext;

        public ControlBindingsCollection DataBindings
        {
            get
            {
                if (mDataBindings == null)
                    mDataBindings = new ControlBindingsCollection(this);
                return mDataBindings;
            }
        }

        public BindingContext BindingContext
        {
            get
            {
                if (mBindingContext == null)
                    mBindingContext = new BindingContext();
                return mBindingContext;
            }
            set { mBindingContext = value; }
        }

        public override void PerformClick()
        {
            if (AutoCheckOnClick)
            {
                if (!string.IsNullOrEmpty(OptionGroup))
                {
                    Checked = true;
                    if (Parent != null)
                        foreach (BaseItem item in Parent.SubItems)
                        {
                            ButtonItem other = item as ButtonItem;
                            if (other != null && other != this && other.OptionGroup == OptionGroup)
                                other.Checked = false;
                        }
                }
                else
                    Checked = !Checked;
            }
            base.PerformClick();
        }
    }
}
