/*
 * Subclasses the C1 print preview find form and only supplies its own resources.
 * InitializeComponent sets the names, texts, positions and sizes of the inherited find controls,
 * and the form's own properties, from this class's resource file. Searching itself is left to the
 * base form.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using C1.Win.C1PrintPreview;


namespace BeaverLists.ListForms.GenerellDialogs
{
    public class SearchDlg : C1FindTextForm
    {
        private System.ComponentModel.Container components = null;

        public SearchDlg()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the container only on an explicit Dispose, then lets the base form release
            // its controls.
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(BeaverLists.ListForms.GenerellDialogs.SearchDlg));
            this.m_grpDirection.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_lblFind
            // 
            this.m_lblFind.Name = "m_lblFind";
            this.m_lblFind.Text = resources.GetString("m_lblFind.Text");
            // 
            // m_chkWholeWord
            // 
            this.m_chkWholeWord.Name = "m_chkWholeWord";
            this.m_chkWholeWord.Text = resources.GetString("m_chkWholeWord.Text");
            // 
            // m_chkMatchCase
            // 
            this.m_chkMatchCase.Name = "m_chkMatchCase";
            this.m_chkMatchCase.Text = resources.GetString("m_chkMatchCase.Text");
            // 
            // m_grpDirection
            // 
            this.m_grpDirection.Location = ((System.Drawing.Point)(resources.GetObject("m_grpDirection.Location")));
            this.m_grpDirection.Name = "m_grpDirection";
            this.m_grpDirection.Size = ((System.Drawing.Size)(resources.GetObject("m_grpDirection.Size")));
            this.m_grpDirection.Text = resources.GetString("m_grpDirection.Text");
            // 
            // m_rbtnSearchUp
            // 
            this.m_rbtnSearchUp.Name = "m_rbtnSearchUp";
            this.m_rbtnSearchUp.Size = ((System.Drawing.Size)(resources.GetObject("m_rbtnSearchUp.Size")));
            this.m_rbtnSearchUp.Text = resources.GetString("m_rbtnSearchUp.Text");
            // 
            // m_rbtnSearchDown
            // 
            this.m_rbtnSearchDown.Location = ((System.Drawing.Point)(resources.GetObject("m_rbtnSearchDown.Location")));
            this.m_rbtnSearchDown.Name = "m_rbtnSearchDown";
            this.m_rbtnSearchDown.Size = ((System.Drawing.Size)(resources.GetObject("m_rbtnSearchDown.Size")));
            this.m_rbtnSearchDown.Text = resources.GetString("m_rbtnSearchDown.Text");
            // 
            // m_cmbFindWhat
            // 
            this.m_cmbFindWhat.Location = ((System.Drawing.Point)(resources.GetObject("m_cmbFindWhat.Location")));
            this.m_cmbFindWhat.Name = "m_cmbFindWhat";
            this.m_cmbFindWhat.Size = ((System.Drawing.Size)(resources.GetObject("m_cmbFindWhat.Size")));
            // 
            // m_btnFindNext
            // 
            this.m_btnFindNext.Location = ((System.Drawing.Point)(resources.GetObject("m_btnFindNext.Location")));
            this.m_btnFindNext.Name = "m_btnFindNext";
            this.m_btnFindNext.Text = resources.GetString("m_btnFindNext.Text");
            // 
            // m_btnCancel
            // 
            this.m_btnCancel.Location = ((System.Drawing.Point)(resources.GetObject("m_btnCancel.Location")));
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_btnCancel.Text = resources.GetString("m_btnCancel.Text");
            // 
            // SearchDlg
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
            this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
            this.Name = "SearchDlg";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
            this.Text = resources.GetString("$this.Text");
            this.m_grpDirection.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

    }
}
