using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

namespace Beaver.Forms
{
    /// <summary>
    /// Hint shown before a group is saved or inserted: the element is placed by its point of
    /// touching (reference point). With "do not show again" checked, messageAgain is true and the
    /// caller does not show the hint again.
    /// </summary>
    public class Pointoftouching : Office2007Form
    {
        private Label lblHint;
        private CheckBoxX chbNotAgain;
        private ButtonX btnOK;

        public Pointoftouching()
        {
            InitializeComponent();
        }

        /// <summary>
        /// true when the hint is not to be shown again
        /// </summary>
        public bool messageAgain
        {
            get { return this.chbNotAgain.Checked; }
        }

        private void InitializeComponent()
        {
            this.lblHint = new Label();
            this.chbNotAgain = new CheckBoxX();
            this.btnOK = new ButtonX();
            this.SuspendLayout();
            // 
            // lblHint
            // 
            this.lblHint.Location = new Point(12, 12);
            this.lblHint.Size = new Size(336, 48);
            this.lblHint.Name = "lblHint";
            this.lblHint.Text = "Das Element wird über seinen Berührungspunkt (Bezugspunkt) platziert. Bitte den Bezugspunkt wählen.";
            // 
            // chbNotAgain
            // 
            this.chbNotAgain.Location = new Point(12, 68);
            this.chbNotAgain.Size = new Size(336, 20);
            this.chbNotAgain.Name = "chbNotAgain";
            this.chbNotAgain.Text = "Diese Meldung nicht mehr anzeigen";
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new Point(264, 96);
            this.btnOK.Size = new Size(84, 24);
            this.btnOK.Name = "btnOK";
            this.btnOK.Text = "OK";
            // 
            // Pointoftouching
            // 
            this.AcceptButton = this.btnOK;
            this.ClientSize = new Size(360, 132);
            this.Controls.Add(this.lblHint);
            this.Controls.Add(this.chbNotAgain);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Pointoftouching";
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Berührungspunkt";
            this.ResumeLayout(false);
        }
    }
}
