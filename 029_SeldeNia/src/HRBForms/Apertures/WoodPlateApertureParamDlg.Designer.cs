namespace SeldeNia.HRBForms.Apertures
{
    partial class WoodPlateApertureParamDlg
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Vom Komponenten-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WoodPlateApertureParamDlg));
            this.lblLintel = new DevComponents.DotNetBar.LabelX();
            this.dbLintel = new DoubleEdit.DoubleBox();
            this.lblParabet = new DevComponents.DotNetBar.LabelX();
            this.dbParabet = new DoubleEdit.DoubleBox();
            this.sketchCrtlWoodPlate = new beaverSketch.SketchCrtl();
            this.chBDoSeparate = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.SuspendLayout();
            // 
            // lblLintel
            // 
            this.lblLintel.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.lblLintel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lblLintel, "lblLintel");
            this.lblLintel.Name = "lblLintel";
            // 
            // dbLintel
            // 
            this.dbLintel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dbLintel.CreateMeasureText = true;
            this.dbLintel.decimalPlaces = 0;
            this.dbLintel.dValue = 0;
            resources.ApplyResources(this.dbLintel, "dbLintel");
            this.dbLintel.MeasureTyp = DoubleEdit.eMeasureTyp.Longitude;
            this.dbLintel.Name = "dbLintel";
            // 
            // lblParabet
            // 
            this.lblParabet.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.lblParabet.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lblParabet, "lblParabet");
            this.lblParabet.Name = "lblParabet";
            // 
            // dbParabet
            // 
            this.dbParabet.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dbParabet.CreateMeasureText = true;
            this.dbParabet.decimalPlaces = 0;
            this.dbParabet.dValue = 0;
            resources.ApplyResources(this.dbParabet, "dbParabet");
            this.dbParabet.MeasureTyp = DoubleEdit.eMeasureTyp.Longitude;
            this.dbParabet.Name = "dbParabet";
            // 
            // sketchCrtlWoodPlate
            // 
            this.sketchCrtlWoodPlate.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.sketchCrtlWoodPlate, "sketchCrtlWoodPlate");
            this.sketchCrtlWoodPlate.Name = "sketchCrtlWoodPlate";
            // 
            // chBDoSeparate
            // 
            // 
            // 
            // 
            this.chBDoSeparate.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chBDoSeparate, "chBDoSeparate");
            this.chBDoSeparate.Name = "chBDoSeparate";
            this.chBDoSeparate.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            // 
            // WoodPlateApertureParamDlg
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.buttonCancelVisible = true;
            this.buttonFromStandardVisible = true;
            this.buttonStandardVisible = true;
            this.Controls.Add(this.chBDoSeparate);
            this.Controls.Add(this.sketchCrtlWoodPlate);
            this.Controls.Add(this.lblParabet);
            this.Controls.Add(this.dbParabet);
            this.Controls.Add(this.lblLintel);
            this.Controls.Add(this.dbLintel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WoodPlateApertureParamDlg";
            this.panelVisible = true;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Controls.SetChildIndex(this.dbLintel, 0);
            this.Controls.SetChildIndex(this.lblLintel, 0);
            this.Controls.SetChildIndex(this.dbParabet, 0);
            this.Controls.SetChildIndex(this.lblParabet, 0);
            this.Controls.SetChildIndex(this.sketchCrtlWoodPlate, 0);
            this.Controls.SetChildIndex(this.chBDoSeparate, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevComponents.DotNetBar.LabelX lblLintel;
        public DoubleEdit.DoubleBox dbLintel;
        private DevComponents.DotNetBar.LabelX lblParabet;
        public DoubleEdit.DoubleBox dbParabet;
        private beaverSketch.SketchCrtl sketchCrtlWoodPlate;
        private DevComponents.DotNetBar.Controls.CheckBoxX chBDoSeparate;
    }
}
