namespace DoubleEdit
{
    partial class ApertureValues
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
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ApertureValues));
            this.lblWidth = new DevComponents.DotNetBar.LabelX();
            this.lblHeight = new DevComponents.DotNetBar.LabelX();
            this.chbBars = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cmbType = new System.Windows.Forms.ComboBox();
            this.lblParabet = new DevComponents.DotNetBar.LabelX();
            this.btnTakeOver = new DevComponents.DotNetBar.ButtonX();
            this.dbHeight = new DoubleEdit.DoubleBox();
            this.dbParabet = new DoubleEdit.DoubleBox();
            this.dbWidth = new DoubleEdit.DoubleBox();
            this.SuspendLayout();
            // 
            // lblWidth
            // 
            // 
            // 
            // 
            this.lblWidth.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lblWidth, "lblWidth");
            this.lblWidth.Name = "lblWidth";
            // 
            // lblHeight
            // 
            // 
            // 
            // 
            this.lblHeight.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lblHeight, "lblHeight");
            this.lblHeight.Name = "lblHeight";
            // 
            // chbBars
            // 
            // 
            // 
            // 
            this.chbBars.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbBars, "chbBars");
            this.chbBars.Name = "chbBars";
            this.chbBars.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.chbBars.TabStop = false;
            // 
            // cmbType
            // 
            this.cmbType.FormattingEnabled = true;
            this.cmbType.Items.AddRange(new object[] {
            resources.GetString("cmbType.Items"),
            resources.GetString("cmbType.Items1")});
            resources.ApplyResources(this.cmbType, "cmbType");
            this.cmbType.Name = "cmbType";
            // 
            // lblParabet
            // 
            // 
            // 
            // 
            this.lblParabet.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lblParabet, "lblParabet");
            this.lblParabet.Name = "lblParabet";
            // 
            // btnTakeOver
            // 
            this.btnTakeOver.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnTakeOver.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.btnTakeOver, "btnTakeOver");
            this.btnTakeOver.Name = "btnTakeOver";
            this.btnTakeOver.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            // 
            // dbHeight
            // 
            this.dbHeight.decimalPlaces = 0;
            this.dbHeight.dValue = 0;
            resources.ApplyResources(this.dbHeight, "dbHeight");
            this.dbHeight.MeasureTyp = DoubleEdit.eMeasureTyp.distance;
            this.dbHeight.Name = "dbHeight";
            // 
            // dbParabet
            // 
            this.dbParabet.decimalPlaces = 0;
            this.dbParabet.dValue = 0;
            resources.ApplyResources(this.dbParabet, "dbParabet");
            this.dbParabet.MeasureTyp = DoubleEdit.eMeasureTyp.distance;
            this.dbParabet.Name = "dbParabet";
            // 
            // dbWidth
            // 
            this.dbWidth.decimalPlaces = 0;
            this.dbWidth.dValue = 0;
            resources.ApplyResources(this.dbWidth, "dbWidth");
            this.dbWidth.MeasureTyp = DoubleEdit.eMeasureTyp.distance;
            this.dbWidth.Name = "dbWidth";
            // 
            // ApertureValues
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.btnTakeOver);
            this.Controls.Add(this.dbHeight);
            this.Controls.Add(this.dbParabet);
            this.Controls.Add(this.dbWidth);
            this.Controls.Add(this.cmbType);
            this.Controls.Add(this.chbBars);
            this.Controls.Add(this.lblParabet);
            this.Controls.Add(this.lblHeight);
            this.Controls.Add(this.lblWidth);
            this.Name = "ApertureValues";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private DevComponents.DotNetBar.LabelX lblWidth;
        private DevComponents.DotNetBar.LabelX lblHeight;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbBars;
        private System.Windows.Forms.ComboBox cmbType;
        private DevComponents.DotNetBar.LabelX lblParabet;
        public DoubleBox dbWidth;
        public DoubleBox dbParabet;
        public DoubleBox dbHeight;
        public DevComponents.DotNetBar.ButtonX btnTakeOver;       
    }
}
