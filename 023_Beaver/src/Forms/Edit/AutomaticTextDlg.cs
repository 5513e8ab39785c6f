/*
 * Shows a dialog that switches the automatic labels and measurement texts of the active view on
 * and off, with one check box per menu item of the main window. The constructor stops automatic
 * refresh on the view and reads the view angle of the active child. Load then enables each box
 * only where its menu item is visible, copies the menu check states into the boxes, and adjusts
 * the boxes for side and 3D views. After Load, each click discards and redraws the matching texts
 * at once, mostly through chb_CheckedChanged. OnClosed writes the boxes back to the menu items and
 * turns automatic refresh back on.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;


namespace Beaver.Forms.Edit
{
	/// <summary>
	/// Summary description for AutomaticTextDlg.
	/// </summary>
	public class AutomaticTextDlg : BeaverBaseForm
	{
		/// <summary>
		/// Read once in the constructor; Load uses its viewTyp to decide which boxes stay enabled,
		/// so a later change of view angle is not seen while the dialog is open.
		/// </summary>
		BeaverDll.Common.VisualAngles mVisualAngle;
		private CheckBoxX chbSliNums;
		private CheckBoxX chbCncPos;
		private CheckBoxX chbRoofName;
		private CheckBoxX chbRafterLength;
		private CheckBoxX chBTimberwork;
		private CheckBoxX chbWallNameNormal;
		private CheckBoxX chbWallApers;
		private CheckBoxX chBRoofEdgeLen;
		private CheckBoxX chBPurlinLen;
		private CheckBoxX chBCollarLen;
		private GroupPanel grpCNC_SLI;
		private CheckBoxX chB3dArea;
		private CheckBoxX chbCNC_Text;
		private CheckBoxX chBDim;
		private CheckBoxX chbSteelPosNums;
		private GroupPanel groupPanel1;
		private CheckBoxX chbRidgestrap;
		private CheckBoxX chbRoofCladdingProps;
		private GroupPanel groupPanel2;
		private CheckBoxX chbViewRoofArea;
		private CheckBoxX chbBrickArea;
		private CheckBoxX chbIsolationArea;
		private CheckBoxX chbRoughArea;
		private CheckBoxX chbViewArea;
		private CheckBoxX chbRoofArea;
		private CheckBoxX chbTimberFreePlate;
		private CheckBoxX chbPolyPlate;
		private CheckBoxX chbStair;
		private CheckBoxX cb3DPointText;
		private Label label1;
		private CheckBoxX chbWallNameShort;
		private GroupPanel groupPanel3;
		private CheckBoxX cbWoodPlate;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Stays true until the last step of Load, so chb_CheckedChanged ignores the Checked
		/// changes Load makes when it copies the menu states.
		/// </summary>
		bool mIsOnLoad = true;

		public AutomaticTextDlg(MDIParent parent) : base(parent)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// InitializeComponent sets these three flags to true, so they must be cleared after it
			// runs for the base buttons to be hidden.
			this.buttonStandardVisible  = false;
			this.buttonFromStandardVisible = false;
			this.buttonCancelVisible = false;

			//Deactivates autom. refresh
			this.mMdiParent.view.mPermitToRefresh = false;
			// The explicit cast throws InvalidCastException if the active child is not a
			// ChildView2D. A null child fails on the next call instead.
			ChildView2D child = (ChildView2D)this.mMdiParent.ActiveChild;
			mVisualAngle = child.GetVisualAngles();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code

		// für Brettschichtholzplatten decken (Poylplatten) die Allgemeine Einstellungsmöglichkeit an Textautomatik übernommen.
		private void CheckValid()
		{
			// Each box is enabled only while its menu item is visible. Load runs this first, so
			// its own later Enabled assignments for the CNC text, the 3D area box and the
			// side-view labels take precedence.
			chbCncPos.Enabled = mMdiParent.menuItemCncPosNum.Visible;
			chbSliNums.Enabled = mMdiParent.menuItemSliPosNum.Visible ;

			chbRafterLength.Enabled = mMdiParent.menuItemPartProps.Visible ;
			chBTimberwork.Enabled = mMdiParent.menuItemTimberworkProps.Visible ;
			chbWallNameNormal.Enabled = mMdiParent.menuItemWallNumbersNormal.Visible ;
			chbWallNameShort.Enabled = mMdiParent.menuItemWallNumbersShort.Visible ;
			chbWallApers.Enabled = mMdiParent.menuItemAperture.Visible ;
			chbRoofName.Enabled = mMdiParent.menuItemRoofNames.Visible ;
			chBRoofEdgeLen.Enabled = mMdiParent.menuItemRoofEdgesLen.Visible;
			chBPurlinLen.Enabled = mMdiParent.menuItemPurlinLength.Visible;
			chBCollarLen.Enabled = mMdiParent.menuItemCollarbeamLength.Visible;
			chB3dArea.Enabled = mMdiParent.menuItemMeasureArea3D.Visible;
			chbCNC_Text.Enabled = mMdiParent.menuItemCncText.Visible;
			cb3DPointText.Enabled = mMdiParent.menuItem3DPointText.Visible;
			chbSteelPosNums.Enabled = mMdiParent.mnuSteelPosNums.Visible;
			chbRoofCladdingProps.Enabled = mMdiParent.menuItemRoofCladdingProps.Visible;
			chbPolyPlate.Enabled = mMdiParent.menuItemPolyPlate.Visible;
			chbTimberFreePlate.Enabled = mMdiParent.buttonItemTimberFreePlate.Visible;
			chbRoofArea.Enabled = mMdiParent.menuItemRoofArea.Visible;
			chbViewArea.Enabled = mMdiParent.menuItemViewArea.Visible;
			chbRoughArea.Enabled = mMdiParent.menuItemRoughArea.Visible;
			chbIsolationArea.Enabled = mMdiParent.menuItemIsolationArea.Visible;
			chbBrickArea.Enabled = mMdiParent.menuItemBrickArea.Visible;
			chbViewRoofArea.Enabled = mMdiParent.menuItemViewRoofArea.Visible;
			chbStair.Enabled = mMdiParent.menuItemMeasureStair.Visible;
			// Enabled follows the export-points item's visibility and overrides the line above;
			// Checked takes the menu state, so closing the dialog in any view keeps it.
			cb3DPointText.Enabled = mMdiParent.menuItemExportMeasurementPoints.Visible;
			cb3DPointText.Checked = mMdiParent.menuItem3DPointText.Checked;
			cbWoodPlate.Enabled = mMdiParent.menuItemWoodPlate.Visible;
			chBDim.Enabled = mMdiParent.menuItemShowDimensionProps.Visible;
		}
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
				System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AutomaticTextDlg));
				this.chbSliNums = new DevComponents.DotNetBar.Controls.CheckBoxX();
				this.chbCncPos = new DevComponents.DotNetBar.Controls.CheckBoxX();
				this.chbRafterLength = new DevComponents.DotNetBar.Controls.CheckBoxX();
				this.chBTimberwork = new DevComponents.DotNetBar.Controls.CheckBoxX();
				this.chbWallNameNormal = new DevComponents.DotNetBar.Controls.CheckBoxX();
				this.chbWallApers = new DevComponents.DotNetBar.Controls.CheckBoxX();
				this.chbRoofName = new DevComponents.DotNetBar.Controls.CheckBoxX();
				this.chBRoofEdgeLen = new DevComponents.DotNetBar.Controls.CheckBoxX();
				this.chBPurlinLen = new DevComponents.DotNetBar.Controls.CheckBoxX();
				this.chBCollarLen = new DevComponents.DotNetBar.Controls.CheckBoxX();
				this.grpCNC_SLI = new DevComponents.DotNetBar.Controls.GroupPanel();
				this.chbSteelPosNums = new DevComponents.DotNetBar.Controls.CheckBoxX();
				this.chB3dArea = new DevComponents.DotNetBar.Controls.CheckBoxX();
				this.chbCNC_Text = new DevComponents.DotNetBar.Controls.CheckBoxX();
				this.chBDim = new DevComponents.DotNetBar.Controls.CheckBoxX();
				this.groupPanel1 = new DevComponents.DotNetBar.Controls.GroupPanel();
				this.chbRoofCladdingProps = new DevComponents.DotNetBar.Controls.CheckBoxX();
				this.groupPanel2 = new DevComponents.DotNetBar.Controls.GroupPanel();
				this.cbWoodPlate = new DevComponents.DotNetBar.Controls.CheckBoxX();
				this.chbViewRoofArea = new DevComponents.DotNetBar.Controls.CheckBoxX();
				this.chbBrickArea = new DevComponents.DotNetBar.Controls.CheckBoxX();
				this.chbIsolationArea = new DevComponents.DotNetBar.Controls.CheckBoxX();
				this.chbRoughArea = new DevComponents.DotNetBar.Controls.CheckBoxX();
				this.chbViewArea = new DevComponents.DotNetBar.Controls.CheckBoxX();
				this.chbRoofArea = new DevComponents.DotNetBar.Controls.CheckBoxX();
				this.chbTimberFreePlate = new DevComponents.DotNetBar.Controls.CheckBoxX();
				this.chbPolyPlate = new DevComponents.DotNetBar.Controls.CheckBoxX();
				this.chbStair = new DevComponents.DotNetBar.Controls.CheckBoxX();
				this.cb3DPointText = new DevComponents.DotNetBar.Controls.CheckBoxX();
				this.label1 = new System.Windows.Forms.Label();
				this.chbWallNameShort = new DevComponents.DotNetBar.Controls.CheckBoxX();
				this.groupPanel3 = new DevComponents.DotNetBar.Controls.GroupPanel();
				this.chbRidgestrap = new DevComponents.DotNetBar.Controls.CheckBoxX();
				this.grpCNC_SLI.SuspendLayout();
				this.groupPanel1.SuspendLayout();
				this.groupPanel2.SuspendLayout();
				this.groupPanel3.SuspendLayout();
				this.SuspendLayout();
				// 
				// chbSliNums
				// 
				this.chbSliNums.BackColor = System.Drawing.Color.Transparent;
				// 
				// 
				// 
				this.chbSliNums.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
				resources.ApplyResources(this.chbSliNums, "chbSliNums");
				this.chbSliNums.Name = "chbSliNums";
				this.chbSliNums.CheckedChanged += new System.EventHandler(this.chb_CheckedChanged);
				// 
				// chbCncPos
				// 
				this.chbCncPos.BackColor = System.Drawing.Color.Transparent;
				// 
				// 
				// 
				this.chbCncPos.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
				resources.ApplyResources(this.chbCncPos, "chbCncPos");
				this.chbCncPos.Name = "chbCncPos";
				this.chbCncPos.CheckedChanged += new System.EventHandler(this.chb_CheckedChanged);
				// 
				// chbRafterLength
				// 
				this.chbRafterLength.BackColor = System.Drawing.Color.Transparent;
				// 
				// 
				// 
				this.chbRafterLength.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
				resources.ApplyResources(this.chbRafterLength, "chbRafterLength");
				this.chbRafterLength.Name = "chbRafterLength";
				this.chbRafterLength.CheckedChanged += new System.EventHandler(this.chb_CheckedChanged);
				// 
				// chBTimberwork
				// 
				this.chBTimberwork.BackColor = System.Drawing.Color.Transparent;
				// 
				// 
				// 
				this.chBTimberwork.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
				resources.ApplyResources(this.chBTimberwork, "chBTimberwork");
				this.chBTimberwork.Name = "chBTimberwork";
				this.chBTimberwork.CheckedChanged += new System.EventHandler(this.chb_CheckedChanged);
				// 
				// chbWallNameNormal
				// 
				this.chbWallNameNormal.BackColor = System.Drawing.Color.Transparent;
				// 
				// 
				// 
				this.chbWallNameNormal.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
				resources.ApplyResources(this.chbWallNameNormal, "chbWallNameNormal");
				this.chbWallNameNormal.Name = "chbWallNameNormal";
				this.chbWallNameNormal.CheckedChanged += new System.EventHandler(this.chb_CheckedChanged);
				// 
				// chbWallApers
				// 
				this.chbWallApers.BackColor = System.Drawing.Color.Transparent;
				// 
				// 
				// 
				this.chbWallApers.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
				resources.ApplyResources(this.chbWallApers, "chbWallApers");
				this.chbWallApers.Name = "chbWallApers";
				this.chbWallApers.CheckedChanged += new System.EventHandler(this.chb_CheckedChanged);
				// 
				// chbRoofName
				// 
				this.chbRoofName.BackColor = System.Drawing.Color.Transparent;
				// 
				// 
				// 
				this.chbRoofName.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
				resources.ApplyResources(this.chbRoofName, "chbRoofName");
				this.chbRoofName.Name = "chbRoofName";
				this.chbRoofName.CheckedChanged += new System.EventHandler(this.chb_CheckedChanged);
				// 
				// chBRoofEdgeLen
				// 
				this.chBRoofEdgeLen.BackColor = System.Drawing.Color.Transparent;
				// 
				// 
				// 
				this.chBRoofEdgeLen.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
				resources.ApplyResources(this.chBRoofEdgeLen, "chBRoofEdgeLen");
				this.chBRoofEdgeLen.Name = "chBRoofEdgeLen";
				this.chBRoofEdgeLen.CheckedChanged += new System.EventHandler(this.chb_CheckedChanged);
				// 
				// chBPurlinLen
				// 
				this.chBPurlinLen.BackColor = System.Drawing.Color.Transparent;
				// 
				// 
				// 
				this.chBPurlinLen.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
				resources.ApplyResources(this.chBPurlinLen, "chBPurlinLen");
				this.chBPurlinLen.Name = "chBPurlinLen";
				this.chBPurlinLen.CheckedChanged += new System.EventHandler(this.chb_CheckedChanged);
				// 
				// chBCollarLen
				// 
				this.chBCollarLen.BackColor = System.Drawing.Color.Transparent;
				// 
				// 
				// 
				this.chBCollarLen.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
				resources.ApplyResources(this.chBCollarLen, "chBCollarLen");
				this.chBCollarLen.Name = "chBCollarLen";
				this.chBCollarLen.CheckedChanged += new System.EventHandler(this.chb_CheckedChanged);
				// 
				// grpCNC_SLI
				// 
				this.grpCNC_SLI.CanvasColor = System.Drawing.SystemColors.Control;
				this.grpCNC_SLI.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
				this.grpCNC_SLI.Controls.Add(this.chbCncPos);
				this.grpCNC_SLI.Controls.Add(this.chbSliNums);
				this.grpCNC_SLI.Controls.Add(this.chbSteelPosNums);
				resources.ApplyResources(this.grpCNC_SLI, "grpCNC_SLI");
				this.grpCNC_SLI.Name = "grpCNC_SLI";
				// 
				// 
				// 
				this.grpCNC_SLI.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
				this.grpCNC_SLI.Style.BackColorGradientAngle = 90;
				this.grpCNC_SLI.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
				this.grpCNC_SLI.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
				this.grpCNC_SLI.Style.BorderBottomWidth = 1;
				this.grpCNC_SLI.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
				this.grpCNC_SLI.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
				this.grpCNC_SLI.Style.BorderLeftWidth = 1;
				this.grpCNC_SLI.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
				this.grpCNC_SLI.Style.BorderRightWidth = 1;
				this.grpCNC_SLI.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
				this.grpCNC_SLI.Style.BorderTopWidth = 1;
				this.grpCNC_SLI.Style.CornerDiameter = 4;
				this.grpCNC_SLI.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
				this.grpCNC_SLI.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
				this.grpCNC_SLI.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
				this.grpCNC_SLI.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
				// 
				// 
				// 
				this.grpCNC_SLI.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
				// 
				// 
				// 
				this.grpCNC_SLI.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
				// 
				// chbSteelPosNums
				// 
				this.chbSteelPosNums.BackColor = System.Drawing.Color.Transparent;
				// 
				// 
				// 
				this.chbSteelPosNums.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
				resources.ApplyResources(this.chbSteelPosNums, "chbSteelPosNums");
				this.chbSteelPosNums.Name = "chbSteelPosNums";
				this.chbSteelPosNums.CheckedChanged += new System.EventHandler(this.chbSteelPosNums_CheckedChanged);
				// 
				// chB3dArea
				// 
				this.chB3dArea.BackColor = System.Drawing.Color.Transparent;
				// 
				// 
				// 
				this.chB3dArea.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
				resources.ApplyResources(this.chB3dArea, "chB3dArea");
				this.chB3dArea.Name = "chB3dArea";
				this.chB3dArea.CheckedChanged += new System.EventHandler(this.chb_CheckedChanged);
				// 
				// chbCNC_Text
				// 
				this.chbCNC_Text.BackColor = System.Drawing.Color.Transparent;
				// 
				// 
				// 
				this.chbCNC_Text.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
				resources.ApplyResources(this.chbCNC_Text, "chbCNC_Text");
				this.chbCNC_Text.Name = "chbCNC_Text";
				this.chbCNC_Text.CheckedChanged += new System.EventHandler(this.chb_CheckedChanged);
				// 
				// chBDim
				// 
				this.chBDim.BackColor = System.Drawing.Color.Transparent;
				// 
				// 
				// 
				this.chBDim.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
				resources.ApplyResources(this.chBDim, "chBDim");
				this.chBDim.Name = "chBDim";
				this.chBDim.CheckedChanged += new System.EventHandler(this.chb_CheckedChanged);
				// 
				// groupPanel1
				// 
				this.groupPanel1.CanvasColor = System.Drawing.SystemColors.Control;
				this.groupPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
				this.groupPanel1.Controls.Add(this.chbRidgestrap);
				this.groupPanel1.Controls.Add(this.chbRafterLength);
				this.groupPanel1.Controls.Add(this.chBTimberwork);
				this.groupPanel1.Controls.Add(this.chBCollarLen);
				this.groupPanel1.Controls.Add(this.chBPurlinLen);
				resources.ApplyResources(this.groupPanel1, "groupPanel1");
				this.groupPanel1.Name = "groupPanel1";
				// 
				// 
				// 
				this.groupPanel1.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
				this.groupPanel1.Style.BackColorGradientAngle = 90;
				this.groupPanel1.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
				this.groupPanel1.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
				this.groupPanel1.Style.BorderBottomWidth = 1;
				this.groupPanel1.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
				this.groupPanel1.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
				this.groupPanel1.Style.BorderLeftWidth = 1;
				this.groupPanel1.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
				this.groupPanel1.Style.BorderRightWidth = 1;
				this.groupPanel1.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
				this.groupPanel1.Style.BorderTopWidth = 1;
				this.groupPanel1.Style.CornerDiameter = 4;
				this.groupPanel1.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
				this.groupPanel1.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
				this.groupPanel1.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
				this.groupPanel1.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
				// 
				// 
				// 
				this.groupPanel1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
				// 
				// 
				// 
				this.groupPanel1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
				// 
				// chbRoofCladdingProps
				// 
				this.chbRoofCladdingProps.BackColor = System.Drawing.Color.Transparent;
				// 
				// 
				// 
				this.chbRoofCladdingProps.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
				resources.ApplyResources(this.chbRoofCladdingProps, "chbRoofCladdingProps");
				this.chbRoofCladdingProps.Name = "chbRoofCladdingProps";
				this.chbRoofCladdingProps.CheckedChanged += new System.EventHandler(this.chbRoofCladdingProps_CheckedChanged);
				// 
				// groupPanel2
				// 
				this.groupPanel2.CanvasColor = System.Drawing.SystemColors.Control;
				this.groupPanel2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
				this.groupPanel2.Controls.Add(this.cbWoodPlate);
				this.groupPanel2.Controls.Add(this.chbViewRoofArea);
				this.groupPanel2.Controls.Add(this.chbBrickArea);
				this.groupPanel2.Controls.Add(this.chbIsolationArea);
				this.groupPanel2.Controls.Add(this.chbRoughArea);
				this.groupPanel2.Controls.Add(this.chbViewArea);
				this.groupPanel2.Controls.Add(this.chbRoofArea);
				this.groupPanel2.Controls.Add(this.chbTimberFreePlate);
				this.groupPanel2.Controls.Add(this.chbPolyPlate);
				this.groupPanel2.Controls.Add(this.chB3dArea);
				resources.ApplyResources(this.groupPanel2, "groupPanel2");
				this.groupPanel2.Name = "groupPanel2";
				// 
				// 
				// 
				this.groupPanel2.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
				this.groupPanel2.Style.BackColorGradientAngle = 90;
				this.groupPanel2.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
				this.groupPanel2.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
				this.groupPanel2.Style.BorderBottomWidth = 1;
				this.groupPanel2.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
				this.groupPanel2.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
				this.groupPanel2.Style.BorderLeftWidth = 1;
				this.groupPanel2.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
				this.groupPanel2.Style.BorderRightWidth = 1;
				this.groupPanel2.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
				this.groupPanel2.Style.BorderTopWidth = 1;
				this.groupPanel2.Style.CornerDiameter = 4;
				this.groupPanel2.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
				this.groupPanel2.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
				this.groupPanel2.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
				this.groupPanel2.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
				// 
				// 
				// 
				this.groupPanel2.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
				// 
				// 
				// 
				this.groupPanel2.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
				// 
				// cbWoodPlate
				// 
				this.cbWoodPlate.BackColor = System.Drawing.Color.Transparent;
				// 
				// 
				// 
				this.cbWoodPlate.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
				resources.ApplyResources(this.cbWoodPlate, "cbWoodPlate");
				this.cbWoodPlate.Name = "cbWoodPlate";
				// 
				// chbViewRoofArea
				// 
				this.chbViewRoofArea.BackColor = System.Drawing.Color.Transparent;
				// 
				// 
				// 
				this.chbViewRoofArea.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
				resources.ApplyResources(this.chbViewRoofArea, "chbViewRoofArea");
				this.chbViewRoofArea.Name = "chbViewRoofArea";
				this.chbViewRoofArea.CheckedChanged += new System.EventHandler(this.chb_CheckedChanged);
				// 
				// chbBrickArea
				// 
				this.chbBrickArea.BackColor = System.Drawing.Color.Transparent;
				// 
				// 
				// 
				this.chbBrickArea.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
				resources.ApplyResources(this.chbBrickArea, "chbBrickArea");
				this.chbBrickArea.Name = "chbBrickArea";
				this.chbBrickArea.CheckedChanged += new System.EventHandler(this.chb_CheckedChanged);
				// 
				// chbIsolationArea
				// 
				this.chbIsolationArea.BackColor = System.Drawing.Color.Transparent;
				// 
				// 
				// 
				this.chbIsolationArea.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
				resources.ApplyResources(this.chbIsolationArea, "chbIsolationArea");
				this.chbIsolationArea.Name = "chbIsolationArea";
				this.chbIsolationArea.CheckedChanged += new System.EventHandler(this.chb_CheckedChanged);
				// 
				// chbRoughArea
				// 
				this.chbRoughArea.BackColor = System.Drawing.Color.Transparent;
				// 
				// 
				// 
				this.chbRoughArea.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
				resources.ApplyResources(this.chbRoughArea, "chbRoughArea");
				this.chbRoughArea.Name = "chbRoughArea";
				this.chbRoughArea.CheckedChanged += new System.EventHandler(this.chb_CheckedChanged);
				// 
				// chbViewArea
				// 
				this.chbViewArea.BackColor = System.Drawing.Color.Transparent;
				// 
				// 
				// 
				this.chbViewArea.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
				resources.ApplyResources(this.chbViewArea, "chbViewArea");
				this.chbViewArea.Name = "chbViewArea";
				this.chbViewArea.CheckedChanged += new System.EventHandler(this.chb_CheckedChanged);
				// 
				// chbRoofArea
				// 
				this.chbRoofArea.BackColor = System.Drawing.Color.Transparent;
				// 
				// 
				// 
				this.chbRoofArea.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
				resources.ApplyResources(this.chbRoofArea, "chbRoofArea");
				this.chbRoofArea.Name = "chbRoofArea";
				this.chbRoofArea.CheckedChanged += new System.EventHandler(this.chb_CheckedChanged);
				// 
				// chbTimberFreePlate
				// 
				this.chbTimberFreePlate.BackColor = System.Drawing.Color.Transparent;
				// 
				// 
				// 
				this.chbTimberFreePlate.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
				resources.ApplyResources(this.chbTimberFreePlate, "chbTimberFreePlate");
				this.chbTimberFreePlate.Name = "chbTimberFreePlate";
				this.chbTimberFreePlate.CheckedChanged += new System.EventHandler(this.chb_CheckedChanged);
				// 
				// chbPolyPlate
				// 
				this.chbPolyPlate.BackColor = System.Drawing.Color.Transparent;
				// 
				// 
				// 
				this.chbPolyPlate.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
				resources.ApplyResources(this.chbPolyPlate, "chbPolyPlate");
				this.chbPolyPlate.Name = "chbPolyPlate";
				this.chbPolyPlate.CheckedChanged += new System.EventHandler(this.chb_CheckedChanged);
				// 
				// chbStair
				// 
				this.chbStair.BackColor = System.Drawing.Color.Transparent;
				// 
				// 
				// 
				this.chbStair.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
				resources.ApplyResources(this.chbStair, "chbStair");
				this.chbStair.Name = "chbStair";
				this.chbStair.CheckedChanged += new System.EventHandler(this.chbStair_CheckedChanged);
				// 
				// cb3DPointText
				// 
				this.cb3DPointText.BackColor = System.Drawing.Color.Transparent;
				// 
				// 
				// 
				this.cb3DPointText.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
				resources.ApplyResources(this.cb3DPointText, "cb3DPointText");
				this.cb3DPointText.Name = "cb3DPointText";
				this.cb3DPointText.CheckedChanged += new System.EventHandler(this.cb3DPointText_CheckedChanged);
				// 
				// label1
				// 
				resources.ApplyResources(this.label1, "label1");
				this.label1.BackColor = System.Drawing.Color.Transparent;
				this.label1.Name = "label1";
				// 
				// chbWallNameShort
				// 
				this.chbWallNameShort.BackColor = System.Drawing.Color.Transparent;
				// 
				// 
				// 
				this.chbWallNameShort.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
				resources.ApplyResources(this.chbWallNameShort, "chbWallNameShort");
				this.chbWallNameShort.Name = "chbWallNameShort";
				this.chbWallNameShort.CheckedChanged += new System.EventHandler(this.chb_CheckedChanged);
				// 
				// groupPanel3
				// 
				this.groupPanel3.CanvasColor = System.Drawing.SystemColors.Control;
				this.groupPanel3.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
				this.groupPanel3.Controls.Add(this.chbWallNameNormal);
				this.groupPanel3.Controls.Add(this.chbWallNameShort);
				this.groupPanel3.Controls.Add(this.label1);
				resources.ApplyResources(this.groupPanel3, "groupPanel3");
				this.groupPanel3.Name = "groupPanel3";
				// 
				// 
				// 
				this.groupPanel3.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
				this.groupPanel3.Style.BackColorGradientAngle = 90;
				this.groupPanel3.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
				this.groupPanel3.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
				this.groupPanel3.Style.BorderBottomWidth = 1;
				this.groupPanel3.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
				this.groupPanel3.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
				this.groupPanel3.Style.BorderLeftWidth = 1;
				this.groupPanel3.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
				this.groupPanel3.Style.BorderRightWidth = 1;
				this.groupPanel3.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
				this.groupPanel3.Style.BorderTopWidth = 1;
				this.groupPanel3.Style.CornerDiameter = 4;
				this.groupPanel3.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
				this.groupPanel3.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
				this.groupPanel3.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
				this.groupPanel3.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
				// 
				// 
				// 
				this.groupPanel3.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
				// 
				// 
				// 
				this.groupPanel3.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
				// 
				// chbRidgestrap
				// 
				this.chbRidgestrap.BackColor = System.Drawing.Color.Transparent;
				// 
				// 
				// 
				this.chbRidgestrap.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
				resources.ApplyResources(this.chbRidgestrap, "chbRidgestrap");
				this.chbRidgestrap.Name = "chbRidgestrap";
				this.chbRidgestrap.CheckedChanged += new System.EventHandler(this.chb_CheckedChanged);
				// 
				// AutomaticTextDlg
				// 
				this.buttonCancelVisible = true;
				this.buttonFromStandardVisible = true;
				this.buttonStandardVisible = true;
				resources.ApplyResources(this, "$this");
				this.Controls.Add(this.groupPanel3);
				this.Controls.Add(this.cb3DPointText);
				this.Controls.Add(this.chbStair);
				this.Controls.Add(this.groupPanel2);
				this.Controls.Add(this.chbRoofCladdingProps);
				this.Controls.Add(this.groupPanel1);
				this.Controls.Add(this.chBDim);
				this.Controls.Add(this.chbCNC_Text);
				this.Controls.Add(this.chbRoofName);
				this.Controls.Add(this.grpCNC_SLI);
				this.Controls.Add(this.chbWallApers);
				this.Controls.Add(this.chBRoofEdgeLen);
				this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
				this.MaximizeBox = false;
				this.MinimizeBox = false;
				this.Name = "AutomaticTextDlg";
				this.Load += new System.EventHandler(this.AutomaticTextDlg_Load);
				this.Controls.SetChildIndex(this.chBRoofEdgeLen, 0);
				this.Controls.SetChildIndex(this.chbWallApers, 0);
				this.Controls.SetChildIndex(this.grpCNC_SLI, 0);
				this.Controls.SetChildIndex(this.chbRoofName, 0);
				this.Controls.SetChildIndex(this.chbCNC_Text, 0);
				this.Controls.SetChildIndex(this.chBDim, 0);
				this.Controls.SetChildIndex(this.groupPanel1, 0);
				this.Controls.SetChildIndex(this.chbRoofCladdingProps, 0);
				this.Controls.SetChildIndex(this.groupPanel2, 0);
				this.Controls.SetChildIndex(this.chbStair, 0);
				this.Controls.SetChildIndex(this.cb3DPointText, 0);
				this.Controls.SetChildIndex(this.groupPanel3, 0);
				this.grpCNC_SLI.ResumeLayout(false);
				this.groupPanel1.ResumeLayout(false);
				this.groupPanel2.ResumeLayout(false);
				this.groupPanel3.ResumeLayout(false);
				this.groupPanel3.PerformLayout();
				this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Order matters: CheckValid, then the menu states, then the view-type overrides, and
		/// mIsOnLoad is cleared last. A box whose menu item is hidden keeps the state
		/// InitializeComponent gave it.
		/// </summary>
		private void AutomaticTextDlg_Load(object sender, EventArgs e)
		{
			CheckValid();	
			if (mMdiParent.menuItemCncPosNum.Visible)
			{
				chbCncPos.Checked = mMdiParent.menuItemCncPosNum.Checked;
			}
			if (mMdiParent.menuItemSliPosNum.Visible)
			{
				chbSliNums.Checked = mMdiParent.menuItemSliPosNum.Checked;
			}
			// AutoCAD-Eigenschaft bearbeiten für Automatische Bemaßungstexte:
			if (mMdiParent.menuItemShowDimensionProps.Visible)
			{
				chBDim.Checked = mMdiParent.menuItemShowDimensionProps.Checked;
			}

			// CNC text is offered only in a side view. The menu states below are copied in every
			// view, as OnClosed writes every box back to its menu item.
			if (mVisualAngle.viewTyp != BeaverDll.eViewTypes.Side)
			{
				// Overrides the value CheckValid set from the menu item's visibility. In a 3D or
				// plan view the box is disabled even when its menu item is visible.
				chbCNC_Text.Enabled = false;
			}
			if ( mMdiParent.menuItemPartProps.Visible )
			{
				chbRafterLength.Checked = mMdiParent.menuItemPartProps.Checked;
			}
			if ( mMdiParent.menuItemTimberworkProps.Visible )
			{
				chBTimberwork.Checked = mMdiParent.menuItemTimberworkProps.Checked;
			}
			if ( mMdiParent.menuItemWallNumbersNormal.Visible )
			{
				chbWallNameNormal.Checked = mMdiParent.menuItemWallNumbersNormal.Checked;
			}
			if ( mMdiParent.menuItemWallNumbersShort.Visible )
			{
				chbWallNameShort.Checked = mMdiParent.menuItemWallNumbersShort.Checked;
			}
			if ( mMdiParent.menuItemAperture.Visible )
			{
				chbWallApers.Checked = mMdiParent.menuItemAperture.Checked;
			}
			if ( mMdiParent.menuItemRoofNames.Visible )
			{
				chbRoofName.Checked = mMdiParent.menuItemRoofNames.Checked;
			}
			if (mMdiParent.menuItemRoofEdgesLen.Visible)
			{
				chBRoofEdgeLen.Checked = mMdiParent.menuItemRoofEdgesLen.Checked;
			}
			if (mMdiParent.menuItemPurlinLength.Visible)
			{
				chBPurlinLen.Checked = mMdiParent.menuItemPurlinLength.Checked;
			}
			if (mMdiParent.menuItemCollarbeamLength.Visible)
			{
				chBCollarLen.Checked = mMdiParent.menuItemCollarbeamLength.Checked;
			}
			if (mMdiParent.menuItemCncText.Visible)
			{
				chbCNC_Text.Checked = mMdiParent.menuItemCncText.Checked;
			}
			if (mMdiParent.menuItem3DPointText.Visible)
			{
				// The four boxes with their own handlers (3D point text, steel numbers, roof
				// cladding, stair) have no mIsOnLoad guard, so a change made here already redraws
				// in the view.
				cb3DPointText.Checked = mMdiParent.menuItem3DPointText.Checked;
			}
			// Stahlbauposnummern anzeigen:
			if (mMdiParent.mnuSteelPosNums.Visible)
			{
				chbSteelPosNums.Checked = mMdiParent.mnuSteelPosNums.Checked;
			}
			// Anzeige Dachbeplankung:
			if (mMdiParent.menuItemRoofCladdingProps.Visible)
			{
				chbRoofCladdingProps.Checked = mMdiParent.menuItemRoofCladdingProps.Checked;
			}
			// Anzeige Brettschichtholzplatte:
			if (mMdiParent.menuItemPolyPlate.Visible)
			{
				chbPolyPlate.Checked = mMdiParent.menuItemPolyPlate.Checked;
			}
			// Anzeige kraftschlüssige Verbindungen:
			if (mMdiParent.buttonItemTimberFreePlate.Visible)
			{
				chbTimberFreePlate.Checked = mMdiParent.buttonItemTimberFreePlate.Checked;
			}
			// Anzeige Dachfläche:
			if (mMdiParent.menuItemRoofArea.Visible)
			{
				chbRoofArea.Checked = mMdiParent.menuItemRoofArea.Checked;
			}
			// Anzeige Sichtfläche:
			if (mMdiParent.menuItemViewArea.Visible)
			{
				chbViewArea.Checked = mMdiParent.menuItemViewArea.Checked;
			}
			// Anzeige Auflenfläche:
			if (mMdiParent.menuItemRoughArea.Visible)
			{
				chbRoughArea.Checked = mMdiParent.menuItemRoughArea.Checked;
			}
			// Anzeige Dämmungsfläche:
			if (mMdiParent.menuItemIsolationArea.Visible)
			{
				chbIsolationArea.Checked = mMdiParent.menuItemIsolationArea.Checked;
			}
			// Anzeige Mauerwerksfläche:
			if (mMdiParent.menuItemBrickArea.Visible)
			{
				chbBrickArea.Checked = mMdiParent.menuItemBrickArea.Checked;
			}
			// Anzeige Sichtflächedach:
			if (mMdiParent.menuItemViewRoofArea.Visible)
			{
				chbViewRoofArea.Checked = mMdiParent.menuItemViewRoofArea.Checked;
			}
			// Anzeige Treppe:
			if (mMdiParent.menuItemMeasureStair.Visible)
			{
				chbStair.Checked = mMdiParent.menuItemMeasureStair.Checked;
			}
			// Anzeige Holzplatte:
			if (mMdiParent.menuItemWoodPlate.Visible)
			{
				cbWoodPlate.Checked = mMdiParent.menuItemWoodPlate.Checked;
			}
			// In a 3D view with 3D area measuring available, the side-view member and name labels
			// and dimensions are disabled. In every other case the 3D area box is disabled. It
			// takes the menu state in every view, as OnClosed writes it back.
			chB3dArea.Checked = mMdiParent.menuItemMeasureArea3D.Checked;
			if (mVisualAngle.viewTyp == BeaverDll.eViewTypes.ThreeD && mMdiParent.menuItemMeasureArea3D.Visible)
			{
				chbRafterLength.Enabled = false;
				chBTimberwork.Enabled = false;
				chbWallNameNormal.Enabled = false;
				chbWallNameShort.Enabled = false;
				chbWallApers.Enabled = false;
				chbRoofName.Enabled = false;
				chBRoofEdgeLen.Enabled = false;
				chBPurlinLen.Enabled = false;
				chBCollarLen.Enabled = false;
				chBDim.Enabled = false;
			}
			else
			{
				chB3dArea.Enabled = false;
			}
			// Cleared only after every assignment above, so none of them reached the switch in
			// chb_CheckedChanged.
			this.mIsOnLoad = false;
		}

		// Die Methode chb_CheckedChanged muss für alle Checkboxen angelegt werden, damit die 
		// Textauomatik sofort angegeben wird.
		private void chb_CheckedChanged(object sender, EventArgs e)
		{
			// Without this guard, each Checked value copied in Load would discard and redraw its
			// texts once more before the dialog appears.
			if (this.mIsOnLoad)
			{
				return;
			}
			if (sender == null)
			{
				return;
			}
			CheckBoxX chk = sender as CheckBoxX;
			if (chk == null)
			{
				return;
			}

			// May be null. The CNC and Sli cases use mMdiParent.view and still run; every other
			// case returns when the child is null or not of the type it needs.
			ChildViewBase child = this.mMdiParent.ActiveChild as ChildViewBase;
			// The case labels are matched against the Name values set in InitializeComponent.
			// Renaming a control without its label makes the box do nothing. cbWoodPlate has no
			// CheckedChanged handler, so its state reaches the menu only in OnClosed.
			switch (chk.Name)
			{
				case "chbCncPos":
					if (chbCncPos.Checked)
					{
						if (chbSliNums.Checked)
						{
							chbSliNums.Checked = false;
							mMdiParent.view.DiscardPosMarks(false, 81006);
						}
						mMdiParent.view.RefreshPosNumbers(BeaverDll.ePosNumTypes.posNum, false);
					}
					else
					{
						// 81005 is the code the Sli case passes when it clears CNC, so both paths
						// remove the same marks.
						mMdiParent.view.DiscardPosMarks(false, 81005);
					}
					break;

				case "chbSliNums":
					if (chbSliNums.Checked)
					{
						if (chbCncPos.Checked)
						{
							chbCncPos.Checked = false;
							mMdiParent.view.DiscardPosMarks(false, 81005);
						}
						mMdiParent.view.RefreshSliNumbers(BeaverDll.ePosNumTypes.sliNum, false);
					}
					else
					{
						mMdiParent.view.DiscardPosMarks(false, 81006);
					}
					break;

				// Normal and short wall names exclude each other. Unchecking the other box at 906
				// re-enters this method, writes its menu item false and discards its props without
				// redrawing them.
				case "chbWallNameNormal":
					if (child == null)
					{
						return;
					}
					// Here the menu item is updated at once. Roof names and roof edge lengths
					// reach their menu items only in OnClosed.
					mMdiParent.menuItemWallNumbersNormal.Checked = this.chbWallNameNormal.Checked;
					// Discards before redrawing, so unchecking leaves no labels and checking draws
					// them fresh.
					child.DiscardWallProps(false);
					if (this.chbWallNameNormal.Checked)
					{
						child.RefreshWallProps(false);
						this.chbWallNameShort.Checked = false;
					}

					break;

				case "chbWallNameShort":
					if (child == null)
					{
						return;
					}
					mMdiParent.menuItemWallNumbersShort.Checked = this.chbWallNameShort.Checked;
					child.DiscardWallProps(true);
					if (this.chbWallNameShort.Checked)
					{
						child.RefreshWallProps(true);
						this.chbWallNameNormal.Checked = false;
					}
					break;

				case "chbWallApers":
					if (child == null)
					{
						return;
					}
					mMdiParent.menuItemAperture.Checked = this.chbWallApers.Checked;
					child.DiscardWallApertureProps();
					if (this.chbWallApers.Checked)
					{
						child.RefreshWallApertureProps();
					}

					break;

				case "chbRoofName":
					if (child == null)
					{
						return;
					}
					child.DiscardRoofLabeling();
					if (this.chbRoofName.Checked)
					{
						child.RefreshRoofLabeling();
					}
					break;

				case "chBRoofEdgeLen":
					if (child == null)
					{
						return;
					}
					child.DiscardRoofEdgeLength();
					if (this.chBRoofEdgeLen.Checked)
					{
						child.RefreshRoofEdgeLength();
					}
					break;

				// These timber boxes share RefreshAll, which discards and redraws the four label
				// groups together, because one discard clears texts another box may still need.
				case "chbRafterLength":
					if (child == null)
					{
						return;
					}
					mMdiParent.SetMenuItemPartProps(chbRafterLength.Checked, false);
					this.RefreshAll(child);
					break;

				case "chBTimberwork":
					if (child == null)
					{
						return;
					}
					mMdiParent.SetMenuItemTimberworkProps(chBTimberwork.Checked, false);
					this.RefreshAll(child);
					break;

				case "chBPurlinLen":
					if (child == null)
					{
						return;
					}
					mMdiParent.SetMenuItemPurlinLength(chBPurlinLen.Checked, false);
					this.RefreshAll(child);
					break;

				case "chBCollarLen":
					if (child == null)
					{
						return;
					}
					mMdiParent.SetMenuItemCollarbeamLength(chBCollarLen.Checked, false);
					this.RefreshAll(child);
					break;

				// This box has no OnClosed line; its menu state is set only through
				// SetMenuItemRidgeStrapsLenght here.
				case "chbRidgestrap":
					if (child == null)
					{
						return;
					}
					mMdiParent.SetMenuItemRidgeStrapsLenght(chbRidgestrap.Checked, false);
					this.RefreshAll(child);
					break;

				// Also absent from OnClosed; its menu item is written only here, directly, before
				// the redraw.
				case "chBDim":
					if (child == null)
					{
						return;
					}
					mMdiParent.menuItemShowDimensionProps.Checked = chBDim.Checked;
					this.RefreshAll(child);
					break;

				// The 3D area and plate cases need a ChildView2D and return silently for any other
				// child type.
				case "chB3dArea":
					ChildView2D child3 = child as ChildView2D;
					if (child3 == null)
					{
						return;
					}
					child3.DiscardArea3DMeasure(81020);
					if (this.chB3dArea.Checked)
					{
						child3.RefreshArea3DMeasure();
					}
					break;

				// In each area case the code passed to DiscardArea3DMeasure equals the second
				// argument of RefreshArea3DMeasureView (81045 here), so both must change together.
				// The text key differs per case.
				case "chbPolyPlate":
					ChildView2D child6 = child as ChildView2D;
					if (child6 == null)
					{
						return;
					}
					child6.DiscardArea3DMeasure(81045);
					if (this.chbPolyPlate.Checked)
					{
						child6.RefreshArea3DMeasureView(10502, 81045, "Txt-Plate", mMdiParent);
					}
					break;

				case "chbTimberFreePlate":
					ChildView2D child63 = child as ChildView2D;
					if (child63 == null)
					{
						return;
					}
					child63.DiscardArea3DMeasure(81052);
					if (this.chbTimberFreePlate.Checked)
					{
						child63.RefreshArea3DMeasureView(10503, 81052, "Txt-PlateLayer", mMdiParent);
					}
					break;

				case "chbRoofArea":
					ChildView2D child4 = child as ChildView2D;
					if (child4 == null)
					{
						return;
					}
					child4.DiscardArea3DMeasure(81046);
					if (this.chbRoofArea.Checked)
					{
						child4.RefreshArea3DMeasureView(80400, 81046, "Txt-RoofArea", mMdiParent);
					}
					break;

				case "chbViewArea":
					ChildView2D child5 = child as ChildView2D;
					if (child5 == null)
					{
						return;
					}
					child5.DiscardArea3DMeasure(81047);
					if (this.chbViewArea.Checked)
					{
						child5.RefreshArea3DMeasureView(80463, 81047, "Txt-ViewArea", mMdiParent);
					}
					break;

				case "chbRoughArea":
					ChildView2D child53 = child as ChildView2D;
					if (child53 == null)
					{
						return;
					}
					child53.DiscardArea3DMeasure(81048);
					if (this.chbRoughArea.Checked)
					{
						child53.RefreshArea3DMeasureView(80460, 81048, "Txt-RoughArea", mMdiParent);
					}
					break;

				case "chbIsolationArea":
					ChildView2D child54 = child as ChildView2D;
					if (child54 == null)
					{
						return;
					}
					child54.DiscardArea3DMeasure(81049);
					if (this.chbIsolationArea.Checked)
					{
						child54.RefreshArea3DMeasureView(80462, 81049, "Txt-IsoArea", mMdiParent);
					}
					break;

				case "chbBrickArea":
					ChildView2D child55 = child as ChildView2D;
					if (child55 == null)
					{
						return;
					}
					child55.DiscardArea3DMeasure(81050);
					if (this.chbBrickArea.Checked)
					{
						child55.RefreshArea3DMeasureView(80461, 81050, "Txt-BrickArea", mMdiParent);
					}
					break;

				// Uses the same first argument, 80463, as chbViewArea, but its own discard code
				// 81051 keeps the two texts apart.
				case "chbViewRoofArea":
					ChildView2D child56 = child as ChildView2D;
					if (child56 == null)
					{
						return;
					}
					child56.DiscardArea3DMeasure(81051);
					if (this.chbViewRoofArea.Checked)
					{
						child56.RefreshArea3DMeasureView(80463, 81051, "Txt-ViewRoofArea", mMdiParent);
					}
					break;

				// Only reachable in a side view, because Load disables this box in all other view
				// types.
				case "chbCNC_Text":
					ChildView2D childCncText = child as ChildView2D;
					if (childCncText == null)
					{
						return;
					}
					childCncText.DiscardCncText();
					if (this.chbCNC_Text.Checked)
					{
						childCncText.RefreshCncText();
					}
					break;
			}
		}


		/// <summary>
		/// Discards all four groups first, then redraws only the checked ones. Collar beam and
		/// ridge strap share RefreshCollarbeamLength. Example: only ridge strap checked gives four
		/// discards and a single RefreshCollarbeamLength.
		/// </summary>
		private void RefreshAll(ChildViewBase child)
		{
			child.DiscardPartProps();
			child.DiscardTimberworkProps();
			child.DiscardPurlinLength();
			child.DiscardCollarbeamLength();

			if (chbRafterLength.Checked)
			{
				child.RefreshPartProps();
			}
			if (chBCollarLen.Checked || chbRidgestrap.Checked)
			{
				child.RefreshCollarbeamLength();
			}
			if (chBTimberwork.Checked)
			{
				child.RefreshTimberworkProps();
			}
			if (chBPurlinLen.Checked)
			{
				child.RefreshPurlinLength();
			}
			// When AnyItemChecked returns false for the five states, all four groups are redrawn
			// after the discards. The result depends on AnyItemChecked.
			if (!mMdiParent.AnyItemChecked(new bool[]{chbRafterLength.Checked,
													  chBCollarLen.Checked,
													  chBTimberwork.Checked,
													  chBPurlinLen.Checked,
													  chbRidgestrap.Checked}))
			{
				child.RefreshPartProps();
				child.RefreshCollarbeamLength();
				child.RefreshTimberworkProps();
				child.RefreshPurlinLength();
			}
		}

		/// <summary>
		/// Every box is copied back to its menu item. Load fills the boxes from their menu items in
		/// every view, so only a box whose menu item is hidden gives its designer default back.
		/// Automatic refresh is restored last, after the menu state is final.
		/// </summary>
		protected override void OnClosed(EventArgs e)
		{
			// Runs after the live handlers, so a menu item they already set is written again with
			// the same box state. Boxes left disabled are written too.
			mMdiParent.menuItemCncPosNum.Checked = chbCncPos.Checked;
			mMdiParent.menuItemSliPosNum.Checked = chbSliNums.Checked;
			mMdiParent.menuItemPartProps.Checked = chbRafterLength.Checked;
			mMdiParent.menuItemTimberworkProps.Checked = chBTimberwork.Checked;
			mMdiParent.menuItemWallNumbersNormal.Checked = chbWallNameNormal.Checked;
			mMdiParent.menuItemWallNumbersShort.Checked = chbWallNameShort.Checked;
			mMdiParent.menuItemAperture.Checked = chbWallApers.Checked;
			mMdiParent.menuItemRoofNames.Checked = chbRoofName.Checked;
			mMdiParent.menuItemRoofEdgesLen.Checked = chBRoofEdgeLen.Checked;
			mMdiParent.menuItemPurlinLength.Checked = chBPurlinLen.Checked;
			mMdiParent.menuItemCollarbeamLength.Checked = chBCollarLen.Checked;
			mMdiParent.menuItemMeasureArea3D.Checked = chB3dArea.Checked;
			mMdiParent.menuItemCncText.Checked = chbCNC_Text.Checked;
			mMdiParent.menuItem3DPointText.Checked = cb3DPointText.Checked;
			mMdiParent.mnuSteelPosNums.Checked = chbSteelPosNums.Checked;
			mMdiParent.menuItemRoofCladdingProps.Checked = chbRoofCladdingProps.Checked;
			mMdiParent.menuItemPolyPlate.Checked = chbPolyPlate.Checked;
			mMdiParent.buttonItemTimberFreePlate.Checked = chbTimberFreePlate.Checked;
			mMdiParent.menuItemRoofArea.Checked = chbRoofArea.Checked;
			mMdiParent.menuItemViewArea.Checked = chbViewArea.Checked;
			mMdiParent.menuItemRoughArea.Checked = chbRoughArea.Checked;
			mMdiParent.menuItemIsolationArea.Checked = chbIsolationArea.Checked;
			mMdiParent.menuItemBrickArea.Checked = chbBrickArea.Checked;
			mMdiParent.menuItemViewRoofArea.Checked = chbViewRoofArea.Checked;
			mMdiParent.menuItemMeasureStair.Checked = chbStair.Checked;
			mMdiParent.menuItemWoodPlate.Checked = cbWoodPlate.Checked;

			// Aktiviert die automatische Aktualisierung wieder
			this.mMdiParent.view.mPermitToRefresh = true;
		}

		/// <summary>
		/// Works on mMdiParent.view rather than the active child, so it needs no child check.
		/// Unchecking discards code 81036.
		/// </summary>
		private void chbSteelPosNums_CheckedChanged(object sender, EventArgs e)
		{
			if (chbSteelPosNums.Checked)
			{
				mMdiParent.view.RefreshSteelPosNumbers();
			}
			else
			{
				mMdiParent.view.DiscardPosMarks(false, 81036);
			}
		}
		/// <summary>
		/// When checked, the current cladding texts are discarded before the refresh. When
		/// unchecked, only the discard runs, because the inner test at 1248 is then false.
		/// </summary>
		private void chbRoofCladdingProps_CheckedChanged(object sender, EventArgs e)
		{
			if (chbRoofCladdingProps.Checked)
			{
				if (chbRoofCladdingProps.Checked)
				{
					mMdiParent.view.DiscardRoofCladdingProps(false);
				}
				mMdiParent.view.RefreshRoofCladdingProps(false);
			}
			else
			{
				mMdiParent.view.DiscardRoofCladdingProps(false);
				if (chbRoofCladdingProps.Checked)
				{
					mMdiParent.view.RefreshRoofCladdingProps(false);
				}
			}
		}
		
		/// <summary>
		/// Same discard-then-refresh pattern as the roof cladding handler. Any exception is passed
		/// to Globals.AddError, so a failing redraw does not escape the click event.
		/// </summary>
		private void chbStair_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				if (chbStair.Checked)
				{
					if (chbStair.Checked)
					{
						mMdiParent.view.DiscardStair(false);
					}
					mMdiParent.view.RefreshStairMeasurement(false);
				}
				else
				{
					mMdiParent.view.DiscardStair(false);
					if (chbStair.Checked)
					{
						mMdiParent.view.RefreshStairMeasurement(false);
					}
				}
			}
			catch (Exception ex)
			{
				BeaverDll.Common.Globals.AddError(ex);
			}
		}

		/// <summary>
		/// Same pattern for the 3D point texts. CheckValid already set this box's Checked from the
		/// menu item, before Load's copy at 757.
		/// </summary>
		private void cb3DPointText_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				if (cb3DPointText.Checked)
				{
					if (cb3DPointText.Checked)
					{
						mMdiParent.view.Discard3DPointText(false);
					}
					mMdiParent.view.Refresh3DPointText(false);
				}
				else
				{
					mMdiParent.view.Discard3DPointText(false);
					if (cb3DPointText.Checked)
					{
						mMdiParent.view.Refresh3DPointText(false);
					}
				}
			}
			catch (Exception ex)
			{
				BeaverDll.Common.Globals.AddError(ex);
			}
		}
	}
}
