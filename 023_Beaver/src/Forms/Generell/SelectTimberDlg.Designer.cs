namespace Beaver.Forms.Generell
{
    partial class SelectTimberDlg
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectTimberDlg));
            this.cbShorter = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbLonger = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.dbLength = new DoubleEdit.DoubleBox();
            this.SuspendLayout();
            // 
            // cbShorter
            // 
            this.cbShorter.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbShorter.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.cbShorter.Checked = true;
            this.cbShorter.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbShorter.CheckValue = "Y";
            resources.ApplyResources(this.cbShorter, "cbShorter");
            this.cbShorter.Name = "cbShorter";
            this.cbShorter.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbShorter.CheckedChanged += new System.EventHandler(this.cb_CheckedChanged);
            // 
            // cbLonger
            // 
            this.cbLonger.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbLonger.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.cbLonger, "cbLonger");
            this.cbLonger.Name = "cbLonger";
            this.cbLonger.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbLonger.CheckedChanged += new System.EventHandler(this.cb_CheckedChanged);
            // 
            // labelX1
            // 
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX1, "labelX1");
            this.labelX1.Name = "labelX1";
            // 
            // dbLength
            // 
            this.dbLength.CreateMeasureText = true;
            this.dbLength.decimalPlaces = 0;
            this.dbLength.dValue = 0D;
            resources.ApplyResources(this.dbLength, "dbLength");
            this.dbLength.MeasureTyp = (DoubleEdit.eMeasureTyp)2;
            this.dbLength.Name = "dbLength";
            this.dbLength.TextChanged += new System.EventHandler(this.dbLength_TextChanged);
            // 
            // SelectTimberDlg
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.buttonCancelVisible = true;
            this.buttonFromStandardVisible = true;
            this.buttonStandardVisible = true;
            this.Controls.Add(this.dbLength);
            this.Controls.Add(this.labelX1);
            this.Controls.Add(this.cbLonger);
            this.Controls.Add(this.cbShorter);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectTimberDlg";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.Load += new System.EventHandler(this.SelectTimberDlg_Load);
            this.Controls.SetChildIndex(this.cbShorter, 0);
            this.Controls.SetChildIndex(this.cbLonger, 0);
            this.Controls.SetChildIndex(this.labelX1, 0);
            this.Controls.SetChildIndex(this.dbLength, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevComponents.DotNetBar.Controls.CheckBoxX cbShorter;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbLonger;
        private DevComponents.DotNetBar.LabelX labelX1;
        public DoubleEdit.DoubleBox dbLength;
    }
}
