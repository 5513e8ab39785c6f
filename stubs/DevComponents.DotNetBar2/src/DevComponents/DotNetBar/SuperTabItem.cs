// Stand-in for DevComponents DotNetBar's SuperTabItem: one tab of a SuperTabControl. Its text is
// the caption of the page it is attached to.
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class SuperTabItem : BaseItem
    {
        private Control mAttachedControl;

        public bool GlobalItem { get; set; }

        /// <summary>Whether the page of the tab is the one its tab control shows.</summary>
        public bool IsSelected
        {
            get
            {
                TabPage page = mAttachedControl as TabPage;
                System.Windows.Forms.TabControl owner = page != null ? page.Parent as System.Windows.Forms.TabControl : null;
                return owner != null && owner.SelectedTab == page;
            }
        }

        public Control AttachedControl
        {
            get { return mAttachedControl; }
            set
            {
                mAttachedControl = value;
                if (value != null && Text != "")
                    value.Text = Text;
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
