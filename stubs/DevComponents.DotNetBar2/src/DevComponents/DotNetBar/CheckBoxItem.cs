// Stand-in for DevComponents DotNetBar's CheckBoxItem: an item of a bar or item panel with a check box.

namespace DevComponents.DotNetBar
{
    public class CheckBoxItem : BaseItem
    {
        private bool mChecked;

        public bool Stretch { get; set; }
        public bool GlobalItem { get; set; }

        /// <summary>A change of the check raises CheckedChanged.</summary>
        public bool Checked
        {
            get { return mChecked; }
            set
            {
                if (mChecked == value)
                    return;
                mChecked = value;
                CheckedChanged?.Invoke(this, new CheckBoxChangeEventArgs(value));
            }
        }

        public event CheckBoxChangeEventHandler CheckedChanged;

        /// <summary>A click toggles the check.</summary>
        public override void PerformClick()
        {
            Checked = !Checked;
            base.PerformClick();
        }
    }
}
