/*
 * Shows a small borderless, centred window whose only content is a marquee progress bar filling
 * the whole client area. The window signals that work is running without showing how far it has
 * got. Increment moves the bar value in steps of ten and wraps it back to zero at the maximum.
 */
namespace Beaver.Common
{
    using DevComponents.DotNetBar;
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    public class MyProgressDlg : Office2007Form
    {
        private ProgressBar mProgBar;

        /// <summary>
        /// The bar and the form are both 300 by 37 and the bar is docked to fill, so no border or
        /// margin shows around it.
        /// </summary>
        public MyProgressDlg()
        {
            this.mProgBar = new ProgressBar();
            this.mProgBar.Name = "mProgBar";
            // In marquee style the bar animates continuously on its own, whatever Value holds.
            this.mProgBar.Style = ProgressBarStyle.Marquee;
            this.mProgBar.Value = 60;
            this.mProgBar.Visible = true;
            this.mProgBar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mProgBar.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.mProgBar.Size = new Size(300, 37);

            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BottomLeftCornerSize = 1;
            this.BottomRightCornerSize = 1;
            this.Controls.Add(this.mProgBar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ProgressDlg";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.TopLeftCornerSize = 1;
            this.TopRightCornerSize = 1;
            this.Text = "";
            this.ClientSize = new Size(300, 37);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
        }

        /// <summary>
        /// With the start value of 60 and the default maximum of 100, successive calls give 70, 80,
        /// 90 and 100; the next call resets to 0 and then gives 10.
        /// </summary>
        internal void Increment(int step)
        {
            try
            {
                if (this.mProgBar.Value == this.mProgBar.Maximum)
                {
                    this.mProgBar.Value = 0;
                }
                // Any exception here, such as the out-of-range error Value throws when the sum
                // would pass Maximum, is swallowed so the dialog stays open.
                this.mProgBar.Value += 10;
            }
            catch (Exception)
            {
            }
        }
    }
}
