// Stand-in for DevComponents DotNetBar's TabItem: one tab of a TabControl. Its text is the
// caption of the page it is attached to.
using System.ComponentModel;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class TabItem : BaseItem
    {
        private Control mAttachedControl;

        public TabItem()
        {
        }

        public TabItem(IContainer container)
        {
            container.Add(this);
        }

        internal TabControl Owner { get; set; }
        public System.Drawing.Color BackColor { get; set; }
        public System.Drawing.Color BackColor2 { get; set; }
        public System.Drawing.Color LightBorderColor { get; set; }

        /// <summary>Whether the tab's page is the one its tab control shows.</summary>
        public bool IsSelected
        {
            get { return Owner != null && mAttachedControl != null && Owner.SelectedTab == mAttachedControl; }
        }

        public Control AttachedControl
        {
            get { return mAttachedControl; }
            set
            {
                mAttachedControl = value;
                if (value != null && Text != "")
                    value.Text = Text;
                Owner?.ArrangePages();
            }
        }

        public override string Text
        {
            get { return base.Text; }
            set
            {
                base.Text = value;
                if (mAttachedControl != null)
                    mAttachedControl.Text = value;
            }
        }
    }
}
