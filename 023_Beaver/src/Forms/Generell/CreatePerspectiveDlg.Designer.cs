namespace Beaver.Forms.Generell
{
    partial class CreatePerspectiveDlg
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CreatePerspectiveDlg));
            this.label1 = new System.Windows.Forms.Label();
            this.dbAnZ = new DoubleEdit.DoubleBox();
            this.labelAnX = new System.Windows.Forms.Label();
            this.dbAnX = new DoubleEdit.DoubleBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // dbAnZ
            // 
            this.dbAnZ.decimalPlaces = 0;
            this.dbAnZ.dValue = 0D;
            resources.ApplyResources(this.dbAnZ, "dbAnZ");
            this.dbAnZ.MeasureTyp = DoubleEdit.eMeasureTyp.Angle;
            this.dbAnZ.Name = "dbAnZ";
            // 
            // labelAnX
            // 
            resources.ApplyResources(this.labelAnX, "labelAnX");
            this.labelAnX.Name = "labelAnX";
            // 
            // dbAnX
            // 
            this.dbAnX.decimalPlaces = 0;
            this.dbAnX.dValue = 0D;
            resources.ApplyResources(this.dbAnX, "dbAnX");
            this.dbAnX.MeasureTyp = DoubleEdit.eMeasureTyp.Angle;
            this.dbAnX.Name = "dbAnX";
            // 
            // CreatePerspectiveDlg
            // 
            resources.ApplyResources(this, "$this");
            this.buttonCancelVisible = true;
            this.buttonFromStandardVisible = true;
            this.buttonStandardVisible = true;
            this.Controls.Add(this.dbAnZ);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.labelAnX);
            this.Controls.Add(this.dbAnX);
            this.DoubleBuffered = true;
            this.Name = "CreatePerspectiveDlg";
            this.Load += new System.EventHandler(this.CreatePerspectiveDlg_Load);
            this.Controls.SetChildIndex(this.dbAnX, 0);
            this.Controls.SetChildIndex(this.labelAnX, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.dbAnZ, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private DoubleEdit.DoubleBox dbAnZ;
        private System.Windows.Forms.Label labelAnX;
        private DoubleEdit.DoubleBox dbAnX;
    }
}
