namespace Beaver.Forms
{
	partial class SetParaDistanceDlg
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetParaDistanceDlg));
			this.boxDistance = new DoubleEdit.DoubleBox();
			this.lblDistance = new System.Windows.Forms.Label();
			this.gbPosition = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.gbPosition.SuspendLayout();
            this.SuspendLayout();
            // 
            // boxDistance
            // 
            this.boxDistance.decimalPlaces = 0;
            this.boxDistance.dValue = 0;
            resources.ApplyResources(this.boxDistance, "boxDistance");
            this.boxDistance.MeasureTyp = DoubleEdit.eMeasureTyp.LENGTH;
            this.boxDistance.Name = "boxDistance";
            this.boxDistance.Leave += new System.EventHandler(this.Leave_boxDistance);
            // 
            // lblDistance
            // 
            this.lblDistance.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblDistance, "lblDistance");
            this.lblDistance.Name = "lblDistance";
            // 
            // gbPosition
            // 
            this.gbPosition.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.DotNetBarBackground2;
            this.gbPosition.Style.BackColorGradientAngle = 90;
            this.gbPosition.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.DotNetBarBackground;
            this.gbPosition.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbPosition.Style.BorderBottomWidth = 1;
            this.gbPosition.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gbPosition.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbPosition.Style.BorderLeftWidth = 1;
            this.gbPosition.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbPosition.Style.BorderRightWidth = 1;
            this.gbPosition.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbPosition.Style.BorderTopWidth = 1;
            this.gbPosition.Style.CornerDiameter = 4;
            this.gbPosition.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gbPosition.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gbPosition.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gbPosition.CanvasColor = System.Drawing.SystemColors.Control;
            this.gbPosition.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.gbPosition.Controls.Add(this.boxDistance);
            this.gbPosition.Controls.Add(this.lblDistance);
            resources.ApplyResources(this.gbPosition, "gbPosition");
            this.gbPosition.Name = "gbPosition";
            this.gbPosition.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gbPosition.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.buttonCancelVisible = true;
            this.buttonFromStandardVisible = true;
            this.buttonStandardVisible = true;
            this.Controls.Add(this.gbPosition);
            this.DoubleBuffered = true;
            this.Name = "SetParaDistanceDlg";
            this.ShowIcon = false;
            this.Controls.SetChildIndex(this.gbPosition, 0);
            this.gbPosition.ResumeLayout(false);
            this.gbPosition.PerformLayout();
            this.ResumeLayout(false);
		}

		#endregion

		private DoubleEdit.DoubleBox boxDistance;
		private System.Windows.Forms.Label lblDistance;
		private DevComponents.DotNetBar.Controls.GroupPanel gbPosition;

	}
}
