// Stand-in for DevComponents Editors' DoubleInput: a Windows Forms NumericUpDown that holds a
// floating point number between MinValue and MaxValue.
using System.Windows.Forms;

namespace DevComponents.Editors
{
    public class DoubleInput : NumericUpDown
    {
        public DoubleInput()
        {
            DecimalPlaces = 2;
            Minimum = decimal.MinValue;
            Maximum = decimal.MaxValue;
        }

        public DevComponents.DotNetBar.ElementStyle BackgroundStyle { get; } = new DevComponents.DotNetBar.ElementStyle();
        public InputButtonSettings ButtonFreeText { get; } = new InputButtonSettings();
        public bool AllowEmptyState { get; set; }
        public string DisplayFormat { get; set; }
        /// <summary>
        /// Stored only: the NumericUpDown's spin buttons stay shown whatever this is, unlike
        /// DotNetBar, where false hides them.
        /// </summary>
        public bool ShowUpDown { get; set; } = true;

        public new double Value
        {
            get { return (double)base.Value; }
            set { base.Value = System.Math.Max(Minimum, System.Math.Min(Maximum, (decimal)value)); }
        }

        public double MinValue
        {
            get { return (double)Minimum; }
            set { Minimum = (decimal)value; }
        }

        public double MaxValue
        {
            get { return (double)Maximum; }
            set { Maximum = (decimal)value; }
        }

        public new double Increment
        {
            get { return (double)base.Increment; }
            set { base.Increment = (decimal)value; }
        }
    }
}
