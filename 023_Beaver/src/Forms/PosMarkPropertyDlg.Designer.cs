namespace Beaver.Forms
{
    partial class PosMarkPropertyDlg
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose( disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PosMarkPropertyDlg));
            this.txtExtratext = new System.Windows.Forms.TextBox();
            this.cbShowExtratext = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.SuspendLayout();
            // 
            // txtExtratext
            // 
            resources.ApplyResources(this.txtExtratext, "txtExtratext");
            this.txtExtratext.Name = "txtExtratext";
            // 
            // cbShowExtratext
            // 
            resources.ApplyResources(this.cbShowExtratext, "cbShowExtratext");
            this.cbShowExtratext.Name = "cbShowExtratext";
            this.cbShowExtratext.Click += new System.EventHandler(this.cbShowExtratext_Click);
            // 
            // PosMarkPropertyDlg
            // 
            resources.ApplyResources(this, "$this");
            this.buttonCancelVisible = true;
            this.buttonFromStandardVisible = true;
            this.buttonStandardVisible = true;
            this.Controls.Add(this.cbShowExtratext);
            this.Controls.Add(this.txtExtratext);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "PosMarkPropertyDlg";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.PosMarkPropertyDlg_Load);
            this.Controls.SetChildIndex(this.txtExtratext, 0);
            this.Controls.SetChildIndex(this.cbShowExtratext, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox txtExtratext;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbShowExtratext;
    }
}
