namespace Beaver.Forms.Generell {
    partial class SelectByAttribDlg {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectByAttribDlg));
            this.chbSelectAll = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.lvObjTypes = new DevComponents.DotNetBar.Controls.ListViewEx();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // chbSelectAll
            // 
            this.chbSelectAll.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbSelectAll, "chbSelectAll");
            this.chbSelectAll.Name = "chbSelectAll";
            this.chbSelectAll.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbSelectAll.CheckedChanged += new System.EventHandler(this.chbSelectAll_CheckedChanged);
            // 
            // lvObjTypes
            // 
            this.lvObjTypes.Border.Class = "ListViewBorder";
            this.lvObjTypes.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lvObjTypes.CheckBoxes = true;
            this.lvObjTypes.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            resources.ApplyResources(this.lvObjTypes, "lvObjTypes");
            this.lvObjTypes.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvObjTypes.Name = "lvObjTypes";
            this.lvObjTypes.UseCompatibleStateImageBehavior = false;
            this.lvObjTypes.View = System.Windows.Forms.View.Details;
            this.lvObjTypes.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.lvObjTypes_ItemChecked);
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // SelectByAttribDlg
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.buttonCancelVisible = true;
            this.buttonFromStandardVisible = true;
            this.buttonStandardVisible = true;
            this.Controls.Add(this.chbSelectAll);
            this.Controls.Add(this.lvObjTypes);
            this.DoubleBuffered = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectByAttribDlg";
            this.ShowIcon = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Load += new System.EventHandler(this.SelectByAttribDlg_Load);
            this.Controls.SetChildIndex(this.lvObjTypes, 0);
            this.Controls.SetChildIndex(this.chbSelectAll, 0);
            this.ResumeLayout(false);
        }

        private DevComponents.DotNetBar.Controls.CheckBoxX chbSelectAll;
        private DevComponents.DotNetBar.Controls.ListViewEx lvObjTypes;
        private System.Windows.Forms.ColumnHeader columnHeader1;
    }
}
