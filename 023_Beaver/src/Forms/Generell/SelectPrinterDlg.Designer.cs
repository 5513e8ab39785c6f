namespace Beaver.Forms.Generell
{
    partial class SelectPrinterDlg
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectPrinterDlg));
            this.cBoxPrinters = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.SuspendLayout();
            // 
            // cBoxPrinters
            // 
            this.cBoxPrinters.DisplayMember = "Text";
            this.cBoxPrinters.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cBoxPrinters.FormattingEnabled = true;
            resources.ApplyResources(this.cBoxPrinters, "cBoxPrinters");
            this.cBoxPrinters.Name = "cBoxPrinters";
            // 
            // SelectPrinterDlg
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.cBoxPrinters);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "SelectPrinterDlg";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
        }

        private DevComponents.DotNetBar.Controls.ComboBoxEx cBoxPrinters;
    }
}
