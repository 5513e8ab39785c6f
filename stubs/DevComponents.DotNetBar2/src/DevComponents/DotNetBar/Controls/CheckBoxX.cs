// Stand-in for DevComponents DotNetBar's CheckBoxX: a Windows Forms CheckBox.
using System.Windows.Forms;

namespace DevComponents.DotNetBar.Controls
{
    public class CheckBoxX : CheckBox
    {
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public eDotNetBarStyle Style { get; set; }
        public eCheckBoxStyle CheckBoxStyle { get; set; }
        public object CheckValue { get; set; }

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
