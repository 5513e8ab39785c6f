// Stand-in for DevComponents DotNetBar's ColorPickerButton: a button that lets the user pick a
// colour in the Windows Forms colour dialog and shows it in a small square on its face.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class ColorPickerButton : ButtonX
    {
        private Color mSelectedColor = Color.Black;

        public event EventHandler SelectedColorChanged;

        /// <summary>Raised when the colour dialog closes.</summary>
        public event EventHandler PopupClose;

        public Color TextColor { get { return ForeColor; } set { ForeColor = value; } }

        public bool DisplayMoreColors { get; set; }
        public Rectangle SelectedColorImageRectangle { get; set; } = new Rectangle(2, 2, 12, 12);

        public Color SelectedColor
        {
            get { return mSelectedColor; }
            set
            {
                if (mSelectedColor == value)
                    return;
                mSelectedColor = value;
                Invalidate();
                SelectedColorChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            using (ColorDialog dialog = new ColorDialog())
            {
                dialog.Color = SelectedColor;
                dialog.FullOpen = DisplayMoreColors;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    SelectedColor = dialog.Color;
                PopupClose?.Invoke(this, EventArgs.Empty);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (Brush brush = new SolidBrush(SelectedColor))
                e.Graphics.FillRectangle(brush, SelectedColorImageRectangle);
            e.Graphics.DrawRectangle(SystemPens.ControlDark, SelectedColorImageRectangle);
        }
    }
}
