using System;
using System.ComponentModel;
using System.Windows.Forms;
namespace Beaver.Forms
{
    partial class LegendeSettingsTextAreaDlg
    {
		private IContainer components = null;
        private void InitializeComponent()
        {
			ComponentResourceManager resources = new ComponentResourceManager(typeof(LegendeSettingsTextAreaDlg));
			this.cbName = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.cbArea = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.cbScope = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.cbMaterial = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.cbTopEdge = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.cbLowerEdge = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.SuspendLayout();
			// 
			// cbName
			// 
			this.cbName.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.cbName, "cbName");
			this.cbName.Name = "cbName";
			this.cbName.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
			this.cbName.CheckedChanged += new EventHandler(this.cb_CheckedChanged);
			// 
			// cbArea
			// 
			this.cbArea.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.cbArea, "cbArea");
			this.cbArea.Name = "cbArea";
			this.cbArea.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
			this.cbArea.CheckedChanged += new EventHandler(this.cb_CheckedChanged);
			// 
			// cbScope
			// 
			this.cbScope.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.cbScope, "cbScope");
			this.cbScope.Name = "cbScope";
			this.cbScope.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
			this.cbScope.CheckedChanged += new EventHandler(this.cb_CheckedChanged);
			// 
			// cbMaterial
			// 
			this.cbMaterial.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.cbMaterial, "cbMaterial");
			this.cbMaterial.Name = "cbMaterial";
			this.cbMaterial.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
			this.cbMaterial.CheckedChanged += new EventHandler(this.cb_CheckedChanged);
			// 
			// cbTopEdge
			// 
			this.cbTopEdge.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.cbTopEdge, "cbTopEdge");
			this.cbTopEdge.Name = "cbTopEdge";
			this.cbTopEdge.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
			this.cbTopEdge.CheckedChanged += new EventHandler(this.cb_CheckedChanged);
			// 
			// cbLowerEdge
			// 
			this.cbLowerEdge.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.cbLowerEdge, "cbLowerEdge");
			this.cbLowerEdge.Name = "cbLowerEdge";
			this.cbLowerEdge.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
			this.cbLowerEdge.CheckedChanged += new EventHandler(this.cb_CheckedChanged);
			// 
			// LegendeSettingsTextAreaDlg
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.cbLowerEdge);
			this.Controls.Add(this.cbTopEdge);
			this.Controls.Add(this.cbMaterial);
			this.Controls.Add(this.cbScope);
			this.Controls.Add(this.cbArea);
			this.Controls.Add(this.cbName);
			this.DoubleBuffered = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "LegendeSettingsTextAreaDlg";
			this.ShowIcon = false;
			this.Load += new EventHandler(this.LegendeSettingsTextAreaDlg_Load);
			this.ResumeLayout(false);
		}
		protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
		private DevComponents.DotNetBar.Controls.CheckBoxX cbName;
		private DevComponents.DotNetBar.Controls.CheckBoxX cbArea;
		private DevComponents.DotNetBar.Controls.CheckBoxX cbScope;
		private DevComponents.DotNetBar.Controls.CheckBoxX cbMaterial;
		private DevComponents.DotNetBar.Controls.CheckBoxX cbTopEdge;
		private DevComponents.DotNetBar.Controls.CheckBoxX cbLowerEdge;
	}
}
