/*
 * Shows three checkboxes whose states EndOK copies into public flags that the caller reads after
 * OK; the standard buttons are hidden because nothing is stored as a default.
 */
using System.Windows.Forms;

namespace Beaver.Forms.Generell
{
    /// <summary>
    /// Die Bearbeitungsparameter ARF (sichtbar), Frei (Freistich) und Boh (Kerfbohrung), die
    /// CmdSetARFMachinePara als 0 oder 1 auf die gewählten Bauteile schreibt.
    /// </summary>
    class AssignARF_Dlg : BeaverBaseForm
    {
        /// <summary>
        /// All three flags stay false until EndOK runs, so they mean nothing if the dialog was
        /// cancelled.
        /// </summary>
        public bool mbVisible;
        public bool mbRecess;
        public bool mbKerfDrill;
        private CheckBox chbVisible;
        private CheckBox chbRecess;
        private CheckBox chbKerfDrill;

        internal AssignARF_Dlg()
        {
            InitializeComponent();
            buttonFromStandardVisible = false;
            buttonStandardVisible = false;
        }

        protected override bool EndOK()
        {
            mbVisible = chbVisible.Checked;
            mbRecess = chbRecess.Checked;
            mbKerfDrill = chbKerfDrill.Checked;
            return true;
        }

        private void InitializeComponent()
        {
            this.chbVisible = new CheckBox();
            this.chbRecess = new CheckBox();
            this.chbKerfDrill = new CheckBox();
            this.SuspendLayout();
            // 
            // chbVisible
            // 
            this.chbVisible.Location = new System.Drawing.Point(12, 12);
            this.chbVisible.Name = "chbVisible";
            this.chbVisible.Size = new System.Drawing.Size(200, 20);
            this.chbVisible.Text = "ARF";
            // 
            // chbRecess
            // 
            this.chbRecess.Location = new System.Drawing.Point(12, 38);
            this.chbRecess.Name = "chbRecess";
            this.chbRecess.Size = new System.Drawing.Size(200, 20);
            this.chbRecess.Text = "Frei";
            // 
            // chbKerfDrill
            // 
            this.chbKerfDrill.Location = new System.Drawing.Point(12, 64);
            this.chbKerfDrill.Name = "chbKerfDrill";
            this.chbKerfDrill.Size = new System.Drawing.Size(200, 20);
            this.chbKerfDrill.Text = "Boh";
            // 
            // AssignARF_Dlg
            // 
            this.ClientSize = new System.Drawing.Size(240, 140);
            this.Controls.Add(this.chbVisible);
            this.Controls.Add(this.chbRecess);
            this.Controls.Add(this.chbKerfDrill);
            this.Name = "AssignARF_Dlg";
            this.Text = "ARF";
            this.ResumeLayout(false);
        }
    }
}
