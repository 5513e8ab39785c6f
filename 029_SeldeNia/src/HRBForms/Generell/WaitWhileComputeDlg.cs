using System;
using System.Drawing;
using System.Windows.Forms;

namespace SeldeNia.HRBForms.Generell
{
    /// <summary>
    /// Small modeless window with a progress bar, shown while a long computation runs.
    /// The commands step the bar with DoIncrementProgbar or work on progBar directly.
    /// </summary>
    public class WaitWhileComputeDlg : Form
    {
        public ProgressBar progBar;
        private Label lblStep;

        public WaitWhileComputeDlg()
            : this("")
        {
        }

        public WaitWhileComputeDlg(string stepText)
        {
            InitializeComponent();
            SetStepText(stepText);
        }

        /// <summary>
        /// Shows the text of the running step.
        /// </summary>
        public void SetStepText(string stepText)
        {
            lblStep.Text = stepText;
            lblStep.Refresh();
        }

        /// <summary>
        /// Splits the free part of the bar into cnt steps and returns the size of one step (at least 1).
        /// </summary>
        public int ComputeIncrementStep(int cnt)
        {
            if (cnt < 1) cnt = 1;
            int step = (progBar.Maximum - progBar.Value) / cnt;
            if (step < 1) step = 1;
            progBar.Step = step;
            return step;
        }

        /// <summary>
        /// Moves the bar on by increment, never beyond its maximum.
        /// </summary>
        public void DoIncrementProgbar(int increment)
        {
            progBar.Increment(Math.Min(increment, progBar.Maximum - progBar.Value));
            progBar.Refresh();
        }

        private void InitializeComponent()
        {
            this.progBar = new ProgressBar();
            this.lblStep = new Label();
            this.SuspendLayout();
            // 
            // lblStep
            // 
            this.lblStep.Location = new Point(12, 9);
            this.lblStep.Size = new Size(300, 20);
            // 
            // progBar
            // 
            this.progBar.Location = new Point(12, 32);
            this.progBar.Size = new Size(300, 20);
            this.progBar.Minimum = 0;
            this.progBar.Maximum = 100;
            this.progBar.Step = 1;
            // 
            // WaitWhileComputeDlg
            // 
            this.ClientSize = new Size(324, 64);
            this.Controls.Add(this.lblStep);
            this.Controls.Add(this.progBar);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ControlBox = false;
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.Name = "WaitWhileComputeDlg";
            this.ResumeLayout(false);
        }
    }
}
