// Stand-in for DevComponents DotNetBar's CircularProgress: a Windows Forms control that draws
// its Value from 0 to 100 as an arc of a circle. The value runs round: past 100 it starts again
// at 0.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar.Controls
{
    public class CircularProgress : Control
    {
        /// <summary>
        /// This stub fixes the maximum at 100, while DotNetBar's control has a settable Maximum.
        /// </summary>
        private const int Maximum = 100;
        private int mValue;

        public CircularProgress()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
        }

        public event EventHandler ValueChanged;

        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public eDotNetBarStyle Style { get; set; }
        /// <summary>
        /// This stub only stores IsRunning, while DotNetBar's CircularProgress animates while it is
        /// true.
        /// </summary>
        public bool IsRunning { get; set; }

        public int Value
        {
            get { return mValue; }
            set
            {
                int newValue = (value % (Maximum + 1) + Maximum + 1) % (Maximum + 1);
                if (newValue == mValue)
                    return;
                mValue = newValue;
                Invalidate();
                ValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int size = Math.Min(Width, Height) - 4;
            if (size <= 0)
                return;

            Rectangle circle = new Rectangle((Width - size) / 2, (Height - size) / 2, size, size);
            using (Pen back = new Pen(SystemColors.ControlLight, 3))
            using (Pen front = new Pen(SystemColors.Highlight, 3))
            {
                e.Graphics.DrawEllipse(back, circle);
                if (mValue > 0)
                    e.Graphics.DrawArc(front, circle, -90, 360f * mValue / Maximum);
            }
        }
    }
}
