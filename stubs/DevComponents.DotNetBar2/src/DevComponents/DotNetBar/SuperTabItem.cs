// Stand-in for DevComponents DotNetBar's SuperTabItem: one tab of a SuperTabControl. Its text is
// the caption of the page it is attached to.
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class SuperTabItem : BaseItem
    {
        private Control mAttachedControl;

        public bool GlobalItem { get; set; }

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
