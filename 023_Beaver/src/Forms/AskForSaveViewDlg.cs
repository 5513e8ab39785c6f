using System;
using System.Windows.Forms;

namespace Beaver.Forms
{
    /// <summary>
    /// asks whether the view is to be saved; with showDontAsk the answer can be kept for the
    /// following views
    /// </summary>
    public class AskForSaveViewDlg : BeaverBaseAskForm
    {
        private CheckBox checkBoxDontShow;

        /// <summary>
        /// the question is not to be asked again
        /// </summary>
        public bool mDontShowSaveViewQuestion = false;

        public AskForSaveViewDlg(MDIParent parent, bool showDontAsk)
            : base(parent)
        {
            this.checkBoxDontShow = new System.Windows.Forms.CheckBox();
            this.checkBoxDontShow.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxDontShow.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.checkBoxDontShow.Text = "Nicht mehr fragen";
            this.checkBoxDontShow.Name = "checkBoxDontShow";
            this.checkBoxDontShow.Visible = showDontAsk;
            this.checkBoxDontShow.CheckedChanged += new System.EventHandler(this.CheckedChanged_DontShow);
            this.Controls.Add(this.checkBoxDontShow);
            this.Name = "AskForSaveViewDlg";
        }

        private void CheckedChanged_DontShow(object sender, EventArgs e)
        {
            this.mDontShowSaveViewQuestion = this.checkBoxDontShow.Checked;
        }
    }
}
