// Stand-in for DevComponents Editors' IntegerInput: a Windows Forms NumericUpDown that holds a
// whole number between MinValue and MaxValue.
using System.Windows.Forms;

namespace DevComponents.Editors
{
    /// <summary>
    /// Value clamps into MinValue..MaxValue instead of throwing as NumericUpDown.Value does, and
    /// ShowUpDown shows or hides the first child control.
    /// </summary>
    public class IntegerInput : NumericUpDown
    {
        public IntegerInput()
        {
            Minimum = int.MinValue;
            Maximum = int.MaxValue;
        }

        public DevComponents.DotNetBar.ElementStyle BackgroundStyle { get; } = new DevComponents.DotNetBar.ElementStyle();
        public InputButtonSettings ButtonFreeText { get; } = new InputButtonSettings();
        public bool InputMouseWheelEnabled { get; set; } = true;

        public bool ShowUpDown
        {
            get { return Controls.Count > 0 && Controls[0].Visible; }
            set { if (Controls.Count > 0) Controls[0].Visible = value; }
        }

        public new int Value
        {
            get { return (int)base.Value; }
            set { base.Value = System.Math.Max(Minimum, System.Math.Min(Maximum, value)); }
        }

        public int MinValue
        {
            get { return (int)Minimum; }
            set { Minimum = value; }
        }

        public int MaxValue
        {
            get { return (int)Maximum; }
            set { Maximum = value; }
        }
    }
}
