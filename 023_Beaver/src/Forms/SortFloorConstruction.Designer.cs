namespace Beaver.Forms
{
	partial class SortFloorConstruction
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SortFloorConstruction));
			this.advTProject = new DevComponents.AdvTree.AdvTree();
			this.nProject = new DevComponents.AdvTree.Node();
			this.elementStyle1 = new DevComponents.DotNetBar.ElementStyle();
			this.nodeConnector1 = new DevComponents.AdvTree.NodeConnector();
			this.btnOk = new DevComponents.DotNetBar.ButtonX();
			this.btnCancle = new DevComponents.DotNetBar.ButtonX();
			this.labelX1 = new DevComponents.DotNetBar.LabelX();
			((System.ComponentModel.ISupportInitialize)(this.advTProject)).BeginInit();
			this.SuspendLayout();
			// 
			// advTProject
			// 
			this.advTProject.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
			this.advTProject.AllowDrop = true;
			resources.ApplyResources(this.advTProject, "advTProject");
			this.advTProject.BackColor = System.Drawing.SystemColors.Window;
			this.advTProject.BackgroundStyle.Class = "TreeBorderKey";
			this.advTProject.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.advTProject.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
			this.advTProject.Name = "advTProject";
			this.advTProject.Nodes.AddRange(new DevComponents.AdvTree.Node[] {
            this.nProject});
			this.advTProject.NodesConnector = this.nodeConnector1;
			this.advTProject.NodeStyle = this.elementStyle1;
			this.advTProject.PathSeparator = ";";
			this.advTProject.Styles.Add(this.elementStyle1);
			this.advTProject.BeforeNodeDragStart += new DevComponents.AdvTree.AdvTreeNodeCancelEventHandler(this.advTProject_BeforeNodeDragStart);
			this.advTProject.AfterNodeDrop += new DevComponents.AdvTree.TreeDragDropEventHandler(this.advTProject_AfterNodeDragDrop);
			// 
			// nProject
			// 
			this.nProject.Name = "nProject";
			this.nProject.Style = this.elementStyle1;
			resources.ApplyResources(this.nProject, "nProject");
			// 
			// elementStyle1
			// 
			this.elementStyle1.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.elementStyle1.Name = "elementStyle1";
			this.elementStyle1.TextColor = System.Drawing.SystemColors.ControlText;
			// 
			// nodeConnector1
			// 
			this.nodeConnector1.LineColor = System.Drawing.SystemColors.ControlText;
			// 
			// btnOk
			// 
			this.btnOk.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.btnOk, "btnOk");
			this.btnOk.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
			this.btnOk.Name = "btnOk";
			this.btnOk.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// btnCancle
			// 
			this.btnCancle.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.btnCancle, "btnCancle");
			this.btnCancle.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
			this.btnCancle.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancle.Name = "btnCancle";
			this.btnCancle.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// labelX1
			// 
			this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.labelX1, "labelX1");
			this.labelX1.Name = "labelX1";
			this.labelX1.WordWrap = true;
			// 
			// SortFloorConstruction
			// 
			resources.ApplyResources(this, "$this");
			this.CancelButton = this.btnCancle;
			this.Controls.Add(this.labelX1);
			this.Controls.Add(this.btnCancle);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.advTProject);
			this.DoubleBuffered = true;
			this.Name = "SortFloorConstruction";
			this.ShowIcon = false;
			((System.ComponentModel.ISupportInitialize)(this.advTProject)).EndInit();
			this.ResumeLayout(false);

        }

		#endregion

		private DevComponents.AdvTree.AdvTree advTProject;
		private DevComponents.AdvTree.NodeConnector nodeConnector1;
		private DevComponents.DotNetBar.ElementStyle elementStyle1;
		private DevComponents.AdvTree.Node nProject;
		private DevComponents.DotNetBar.ButtonX btnOk;
        private DevComponents.DotNetBar.ButtonX btnCancle;
        private DevComponents.DotNetBar.LabelX labelX1;


	}
}
