namespace Beaver.Forms.Components
{
    partial class StairMortiseDlg
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region

        private DevComponents.DotNetBar.Controls.CheckBoxX chbMortiseSetstep;

        #endregion
        /// <summary>
        /// Die verwendeten Ressourcen frei geben.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StairMortiseDlg));
            this.chbMortiseSetstep = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.SuspendLayout();
            // 
            // chbMortiseSetstep
            // 
            this.chbMortiseSetstep.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbMortiseSetstep.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbMortiseSetstep, "chbMortiseSetstep");
            this.chbMortiseSetstep.Name = "chbMortiseSetstep";
            this.chbMortiseSetstep.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.chbMortiseSetstep.TabStop = false;
            // 
            // StairMortiseDlg
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.buttonCancelVisible = true;
            this.buttonFromStandardVisible = true;
            this.buttonStandardVisible = true;
            this.Controls.Add(this.chbMortiseSetstep);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "StairMortiseDlg";
            this.Controls.SetChildIndex(this.chbMortiseSetstep, 0);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
