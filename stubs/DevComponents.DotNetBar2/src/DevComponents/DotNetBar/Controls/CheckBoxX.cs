// Stand-in for DevComponents DotNetBar's CheckBoxX: a Windows Forms CheckBox. A change of its
// check raises CheckedChanging, which may cancel it, and then CheckedChangedEx.
using System.Windows.Forms;

namespace DevComponents.DotNetBar.Controls
{
    public class CheckBoxX : CheckBox, BaseItemControl
    {
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public eDotNetBarStyle Style { get; set; }
        public eCheckBoxStyle CheckBoxStyle { get; set; }
        public object CheckValue { get; set; }
        public object CheckValueIndeterminate { get; set; }
        public bool AntiAlias { get; set; }

        /// <summary>A box on the right stands right of the text; Top is drawn as Left.</summary>
        public eCheckBoxPosition CheckBoxPosition
        {
            get { return mCheckBoxPosition; }
            set
            {
                mCheckBoxPosition = value;
                CheckAlign = value == eCheckBoxPosition.Right ? System.Drawing.ContentAlignment.MiddleRight : System.Drawing.ContentAlignment.MiddleLeft;
            }
        }

        private eCheckBoxPosition mCheckBoxPosition;

        public event CheckBoxXChangeEventHandler CheckedChanging;
        public event CheckBoxXChangeEventHandler CheckedChangedEx;

        private bool mByUser;

        // A click or key press changes the check through OnClick; anything else is code.
        protected override void OnClick(System.EventArgs e)
        {
            mByUser = true;
            try
            {
                base.OnClick(e);
            }
            finally
            {
                mByUser = false;
            }
        }

        private bool mReverting;

        protected override void OnCheckStateChanged(System.EventArgs e)
        {
            if (mReverting)
                return;
            CheckBoxXChangeEventArgs args = new CheckBoxXChangeEventArgs(mByUser ? eEventSource.Mouse : eEventSource.Code);
            CheckedChanging?.Invoke(this, args);
            if (args.Cancel)
            {
                mReverting = true;
                Checked = !Checked;
                mReverting = false;
                return;
            }
            base.OnCheckStateChanged(e);
            CheckedChangedEx?.Invoke(this, args);
        }

        /// <summary>
        /// A radio button that gets checked unchecks the radio buttons beside it in its parent.
        /// </summary>
        protected override void OnCheckedChanged(System.EventArgs e)
        {
            base.OnCheckedChanged(e);
            if (CheckBoxStyle != eCheckBoxStyle.RadioButton || !Checked || Parent == null)
                return;
            foreach (Control c in Parent.Controls)
            {
                CheckBoxX other = c as CheckBoxX;
                if (other != null && other != this && other.CheckBoxStyle == eCheckBoxStyle.RadioButton)
                    other.Checked = false;
            }
        }
    }
}
