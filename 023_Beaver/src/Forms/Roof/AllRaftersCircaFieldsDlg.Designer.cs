namespace Beaver.Forms.Roof
{
    partial class AllRaftersCircaFieldsDlg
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

        #region Code, der vom Komponenten-Designer generiert wurde

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AllRaftersCircaFieldsDlg));
            this.lblMaxDis = new DevComponents.DotNetBar.LabelX();
            this.chbToWall = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.dbMaxDis = new DoubleEdit.DoubleBox();
            this.dbWallDis = new DoubleEdit.DoubleBox();
            this.lblWallDis = new DevComponents.DotNetBar.LabelX();
            this.dbPurlinEndDisplace = new DoubleEdit.DoubleBox();
            this.lblPurlinEndDisplace = new DevComponents.DotNetBar.LabelX();
            this.chbCreateEndRafters = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.SuspendLayout();
            // 
            // lblMaxDis
            // 
            this.lblMaxDis.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lblMaxDis, "lblMaxDis");
            this.lblMaxDis.Name = "lblMaxDis";
            // 
            // chbToWall
            // 
            this.chbToWall.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbToWall, "chbToWall");
            this.chbToWall.Name = "chbToWall";
            this.chbToWall.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbToWall.CheckedChanged += new System.EventHandler(this.chbToWall_CheckedChanged);
            // 
            // dbMaxDis
            // 
            this.dbMaxDis.decimalPlaces = 0;
            this.dbMaxDis.dValue = 0D;
            resources.ApplyResources(this.dbMaxDis, "dbMaxDis");
            this.dbMaxDis.MeasureTyp = DoubleEdit.eMeasureTyp.Centimeter;
            this.dbMaxDis.Name = "dbMaxDis";
            this.dbMaxDis.Leave += new System.EventHandler(this.dbMaxDis_Leave);
            // 
            // dbWallDis
            // 
            this.dbWallDis.decimalPlaces = 0;
            this.dbWallDis.dValue = 0D;
            resources.ApplyResources(this.dbWallDis, "dbWallDis");
            this.dbWallDis.MeasureTyp = DoubleEdit.eMeasureTyp.Centimeter;
            this.dbWallDis.Name = "dbWallDis";
            this.dbWallDis.Leave += new System.EventHandler(this.dbWallDis_Leave);
            // 
            // lblWallDis
            // 
            this.lblWallDis.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lblWallDis, "lblWallDis");
            this.lblWallDis.Name = "lblWallDis";
            // 
            // dbPurlinEndDisplace
            // 
            this.dbPurlinEndDisplace.decimalPlaces = 0;
            this.dbPurlinEndDisplace.dValue = 0D;
            resources.ApplyResources(this.dbPurlinEndDisplace, "dbPurlinEndDisplace");
            this.dbPurlinEndDisplace.MeasureTyp = DoubleEdit.eMeasureTyp.Centimeter;
            this.dbPurlinEndDisplace.Name = "dbPurlinEndDisplace";
            this.dbPurlinEndDisplace.Leave += new System.EventHandler(this.dbPurlinEndDisplace_Leave);
            // 
            // lblPurlinEndDisplace
            // 
            this.lblPurlinEndDisplace.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lblPurlinEndDisplace, "lblPurlinEndDisplace");
            this.lblPurlinEndDisplace.Name = "lblPurlinEndDisplace";
            // 
            // chbCreateEndRafters
            // 
            this.chbCreateEndRafters.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbCreateEndRafters.Checked = true;
            this.chbCreateEndRafters.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbCreateEndRafters.CheckValue = "Y";
            resources.ApplyResources(this.chbCreateEndRafters, "chbCreateEndRafters");
            this.chbCreateEndRafters.Name = "chbCreateEndRafters";
            this.chbCreateEndRafters.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbCreateEndRafters.CheckedChanged += new System.EventHandler(this.chbCreateEndRafters_CheckedChanged);
            // 
            // AllRaftersCircaFieldsDlg
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.buttonCancelVisible = true;
            this.buttonFromStandardVisible = true;
            this.buttonStandardVisible = true;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.chbCreateEndRafters);
            this.Controls.Add(this.dbPurlinEndDisplace);
            this.Controls.Add(this.lblPurlinEndDisplace);
            this.Controls.Add(this.dbWallDis);
            this.Controls.Add(this.lblWallDis);
            this.Controls.Add(this.dbMaxDis);
            this.Controls.Add(this.chbToWall);
            this.Controls.Add(this.lblMaxDis);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AllRaftersCircaFieldsDlg";
            this.Load += new System.EventHandler(this.AllRaftersCircaFieldsDlg_Load);
            this.Controls.SetChildIndex(this.lblMaxDis, 0);
            this.Controls.SetChildIndex(this.chbToWall, 0);
            this.Controls.SetChildIndex(this.dbMaxDis, 0);
            this.Controls.SetChildIndex(this.lblWallDis, 0);
            this.Controls.SetChildIndex(this.dbWallDis, 0);
            this.Controls.SetChildIndex(this.lblPurlinEndDisplace, 0);
            this.Controls.SetChildIndex(this.dbPurlinEndDisplace, 0);
            this.Controls.SetChildIndex(this.chbCreateEndRafters, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DevComponents.DotNetBar.LabelX lblMaxDis;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbToWall;
        private DoubleEdit.DoubleBox dbMaxDis;
        private DevComponents.DotNetBar.LabelX lblWallDis;
        private DoubleEdit.DoubleBox dbWallDis;
        private DoubleEdit.DoubleBox dbPurlinEndDisplace;
        private DevComponents.DotNetBar.LabelX lblPurlinEndDisplace;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbCreateEndRafters;
    }
}
