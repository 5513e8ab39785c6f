/*
 * Shows and edits which wall or ceiling display entries are listed in a DisplayFilter, taken from
 * the active 2D view's partial properties or from the project. The constructor picks the filter,
 * then SetValues_Wall or SetValues_BeamCeiling loads it into the check boxes and hides the
 * controls that don't apply. In ceiling mode, loading also strips a fixed list of layer-type
 * entries. From then on, each handler writes straight into the shared mFilter through AddFilter,
 * Remove, SetShowContour and SetTransparent, so edits land as the user clicks. Wall mode uses
 * filter groups 3 and 5, and ceiling mode uses groups 4 and 6, chosen by mForWalls.
 */
using System;
using System.ComponentModel;
using BeaverDll;
using BeaverDll.Common;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

namespace Beaver.Forms;

public class WallLayerSelectDlg : BeaverBaseForm
{
	private GroupPanel groupBox1;

	private ButtonX chooseAllBtn;

	private ButtonX chooseNoneBtn;

	private CheckBoxX checkLayer10;

	private CheckBoxX checkLayer5;

	private CheckBoxX checkLayer9;

	private CheckBoxX checkLayer4;

	private CheckBoxX checkLayer8;

	private CheckBoxX checkLayer3;

	/// <summary>
	/// Added to groupBox1 with no event handler, so it never changes the filter.
	/// </summary>
	private CheckBoxX checkBoxX5;

	private CheckBoxX checkLayer7;

	private CheckBoxX checkLayer2;

	private CheckBoxX checkLayer6;

	private CheckBoxX checkLayer1;

	private CheckBoxX chBDoors;

	private CheckBoxX checkBoxChimney;

	private CheckBoxX checkWall;

	private CheckBoxX checkBoxLayerTransparent;

	private CheckBoxX checkBoxLayerConturs;

	private IContainer components;

	/// <summary>
	/// Set only by the constructor; every handler that serves both modes branches on it to choose
	/// between groups 3/5 and 4/6.
	/// </summary>
	private bool mForWalls;

	private CheckBoxX chbSolidSlab;

	private GroupPanel groupPanel1;

	private CheckBoxX cbxWindowOpener;

	private CheckBoxX cbxWindowBorder;

	private CheckBoxX cbxWindowWinBoard;

	private CheckBoxX cbxWindowFrame;

	private CheckBoxX chBWindows;

	private GroupPanel groupPanel2;

	private ButtonX btnAllWin;

	private ButtonX btnAllDoor;

	private CheckBoxX cbxDoorOpener;

	private CheckBoxX cbxDoorBorder;

	private CheckBoxX cbxDoorWinBoard;

	private CheckBoxX cbxDoorFrame;

	private GroupPanel grpLayerTypes;

	private CheckBoxX chbLayerMassivWood;

	private CheckBoxX chbLayerPlank;

	private CheckBoxX chbLayerLogcabin;

	private CheckBoxX chbLayerBatten;

	private CheckBoxX chbLayerBoard;

	private CheckBoxX chbLayerStud;

	private CheckBoxX chbLayerMassivUni;

	private CheckBoxX chBRoom;

	/// <summary>
	/// The filter being edited, shared by reference with the view or project it came from; stays
	/// null when no usable filter is found.
	/// </summary>
	public DisplayFilter mFilter;

	/// <summary>
	/// forWalls selects the mode. The two calls that hide the standard buttons come after
	/// InitializeComponent, which sets them visible, so their order matters.
	/// </summary>
	public WallLayerSelectDlg(MDIParent parent, bool forWalls)
		: base(parent)
	{
		InitializeComponent();
		buttonFromStandardVisible = false;
		buttonStandardVisible = false;
		// When the active child is a MultiView2D, only a partial view with PartialItem above 0 and
		// non-null props supplies a filter. A MultiView2D in any other state falls through with
		// mFilter still null, without reaching the project filter.
		MultiView2D multiView2D = parent.ActiveChild as MultiView2D;
		if (multiView2D != null)
		{
			if (multiView2D.PartialItem > 0 && multiView2D.mVisualAngles.viewTyp == eViewTypes.vtPartial && multiView2D.mPartialProps[multiView2D.PartialItem] != null)
			{
				mFilter = multiView2D.mPartialProps[multiView2D.PartialItem].mComFilter;
			}
		}
		else
		{
			mFilter = parent.mProject.mFilter;
		}
		// With no filter, the form disposes itself and returns before loading any values, so the
		// caller gets a disposed dialog.
		if (mFilter == null)
		{
			Dispose();
			return;
		}
		if (forWalls)
		{
			mForWalls = true;
			SetValues_Wall();
		}
		else
		{
			SetValues_BeamCeiling();
		}
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// The ten checkLayer boxes share CheckBoxLayer_Click, which uses each box's TabIndex (applied
	/// from resources) as the layer number. Window, door and room boxes are wired to
	/// CheckedChanged, so setting them in code also runs their handlers. The other check boxes are
	/// wired to Click.
	/// </summary>
	private void InitializeComponent()
	{
		System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(Beaver.Forms.WallLayerSelectDlg));
		this.groupBox1 = new DevComponents.DotNetBar.Controls.GroupPanel();
		this.chooseAllBtn = new DevComponents.DotNetBar.ButtonX();
		this.chooseNoneBtn = new DevComponents.DotNetBar.ButtonX();
		this.checkLayer10 = new DevComponents.DotNetBar.Controls.CheckBoxX();
		this.checkLayer5 = new DevComponents.DotNetBar.Controls.CheckBoxX();
		this.checkLayer9 = new DevComponents.DotNetBar.Controls.CheckBoxX();
		this.checkLayer4 = new DevComponents.DotNetBar.Controls.CheckBoxX();
		this.checkLayer8 = new DevComponents.DotNetBar.Controls.CheckBoxX();
		this.checkLayer3 = new DevComponents.DotNetBar.Controls.CheckBoxX();
		this.checkBoxX5 = new DevComponents.DotNetBar.Controls.CheckBoxX();
		this.checkLayer7 = new DevComponents.DotNetBar.Controls.CheckBoxX();
		this.checkLayer2 = new DevComponents.DotNetBar.Controls.CheckBoxX();
		this.checkBoxLayerTransparent = new DevComponents.DotNetBar.Controls.CheckBoxX();
		this.checkLayer6 = new DevComponents.DotNetBar.Controls.CheckBoxX();
		this.checkBoxLayerConturs = new DevComponents.DotNetBar.Controls.CheckBoxX();
		this.checkLayer1 = new DevComponents.DotNetBar.Controls.CheckBoxX();
		this.chBDoors = new DevComponents.DotNetBar.Controls.CheckBoxX();
		this.checkBoxChimney = new DevComponents.DotNetBar.Controls.CheckBoxX();
		this.checkWall = new DevComponents.DotNetBar.Controls.CheckBoxX();
		this.chbSolidSlab = new DevComponents.DotNetBar.Controls.CheckBoxX();
		this.groupPanel1 = new DevComponents.DotNetBar.Controls.GroupPanel();
		this.btnAllWin = new DevComponents.DotNetBar.ButtonX();
		this.cbxWindowOpener = new DevComponents.DotNetBar.Controls.CheckBoxX();
		this.cbxWindowBorder = new DevComponents.DotNetBar.Controls.CheckBoxX();
		this.cbxWindowWinBoard = new DevComponents.DotNetBar.Controls.CheckBoxX();
		this.cbxWindowFrame = new DevComponents.DotNetBar.Controls.CheckBoxX();
		this.chBWindows = new DevComponents.DotNetBar.Controls.CheckBoxX();
		this.groupPanel2 = new DevComponents.DotNetBar.Controls.GroupPanel();
		this.btnAllDoor = new DevComponents.DotNetBar.ButtonX();
		this.cbxDoorOpener = new DevComponents.DotNetBar.Controls.CheckBoxX();
		this.cbxDoorBorder = new DevComponents.DotNetBar.Controls.CheckBoxX();
		this.cbxDoorWinBoard = new DevComponents.DotNetBar.Controls.CheckBoxX();
		this.cbxDoorFrame = new DevComponents.DotNetBar.Controls.CheckBoxX();
		this.grpLayerTypes = new DevComponents.DotNetBar.Controls.GroupPanel();
		this.chbLayerMassivWood = new DevComponents.DotNetBar.Controls.CheckBoxX();
		this.chbLayerPlank = new DevComponents.DotNetBar.Controls.CheckBoxX();
		this.chbLayerLogcabin = new DevComponents.DotNetBar.Controls.CheckBoxX();
		this.chbLayerBatten = new DevComponents.DotNetBar.Controls.CheckBoxX();
		this.chbLayerBoard = new DevComponents.DotNetBar.Controls.CheckBoxX();
		this.chbLayerStud = new DevComponents.DotNetBar.Controls.CheckBoxX();
		this.chbLayerMassivUni = new DevComponents.DotNetBar.Controls.CheckBoxX();
		this.chBRoom = new DevComponents.DotNetBar.Controls.CheckBoxX();
		this.groupBox1.SuspendLayout();
		this.groupPanel1.SuspendLayout();
		this.groupPanel2.SuspendLayout();
		this.grpLayerTypes.SuspendLayout();
		base.SuspendLayout();
		this.groupBox1.BackColor = System.Drawing.Color.Transparent;
		this.groupBox1.CanvasColor = System.Drawing.SystemColors.Control;
		this.groupBox1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
		this.groupBox1.Controls.Add(this.chooseAllBtn);
		this.groupBox1.Controls.Add(this.chooseNoneBtn);
		this.groupBox1.Controls.Add(this.checkLayer10);
		this.groupBox1.Controls.Add(this.checkLayer5);
		this.groupBox1.Controls.Add(this.checkLayer9);
		this.groupBox1.Controls.Add(this.checkLayer4);
		this.groupBox1.Controls.Add(this.checkLayer8);
		this.groupBox1.Controls.Add(this.checkLayer3);
		this.groupBox1.Controls.Add(this.checkBoxX5);
		this.groupBox1.Controls.Add(this.checkLayer7);
		this.groupBox1.Controls.Add(this.checkLayer2);
		this.groupBox1.Controls.Add(this.checkBoxLayerTransparent);
		this.groupBox1.Controls.Add(this.checkLayer6);
		this.groupBox1.Controls.Add(this.checkBoxLayerConturs);
		this.groupBox1.Controls.Add(this.checkLayer1);
		componentResourceManager.ApplyResources(this.groupBox1, "groupBox1");
		this.groupBox1.Name = "groupBox1";
		this.groupBox1.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
		this.groupBox1.Style.BackColorGradientAngle = 90;
		this.groupBox1.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
		this.groupBox1.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
		this.groupBox1.Style.BorderBottomWidth = 1;
		this.groupBox1.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
		this.groupBox1.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
		this.groupBox1.Style.BorderLeftWidth = 1;
		this.groupBox1.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
		this.groupBox1.Style.BorderRightWidth = 1;
		this.groupBox1.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
		this.groupBox1.Style.BorderTopWidth = 1;
		this.groupBox1.Style.CornerDiameter = 4;
		this.groupBox1.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
		this.groupBox1.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
		this.groupBox1.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
		this.groupBox1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		this.groupBox1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		this.chooseAllBtn.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
		this.chooseAllBtn.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
		componentResourceManager.ApplyResources(this.chooseAllBtn, "chooseAllBtn");
		this.chooseAllBtn.Name = "chooseAllBtn";
		this.chooseAllBtn.StopPulseOnMouseOver = false;
		this.chooseAllBtn.Click += new System.EventHandler(Click_chooseAllBtn);
		this.chooseNoneBtn.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
		this.chooseNoneBtn.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
		componentResourceManager.ApplyResources(this.chooseNoneBtn, "chooseNoneBtn");
		this.chooseNoneBtn.Name = "chooseNoneBtn";
		this.chooseNoneBtn.Click += new System.EventHandler(Click_chooseNoneBtn);
		this.checkLayer10.BackColor = System.Drawing.Color.Transparent;
		this.checkLayer10.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		componentResourceManager.ApplyResources(this.checkLayer10, "checkLayer10");
		this.checkLayer10.Name = "checkLayer10";
		this.checkLayer10.Click += new System.EventHandler(CheckBoxLayer_Click);
		this.checkLayer5.BackColor = System.Drawing.Color.Transparent;
		this.checkLayer5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		componentResourceManager.ApplyResources(this.checkLayer5, "checkLayer5");
		this.checkLayer5.Name = "checkLayer5";
		this.checkLayer5.Click += new System.EventHandler(CheckBoxLayer_Click);
		this.checkLayer9.BackColor = System.Drawing.Color.Transparent;
		this.checkLayer9.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		componentResourceManager.ApplyResources(this.checkLayer9, "checkLayer9");
		this.checkLayer9.Name = "checkLayer9";
		this.checkLayer9.Click += new System.EventHandler(CheckBoxLayer_Click);
		this.checkLayer4.BackColor = System.Drawing.Color.Transparent;
		this.checkLayer4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		componentResourceManager.ApplyResources(this.checkLayer4, "checkLayer4");
		this.checkLayer4.Name = "checkLayer4";
		this.checkLayer4.Click += new System.EventHandler(CheckBoxLayer_Click);
		this.checkLayer8.BackColor = System.Drawing.Color.Transparent;
		this.checkLayer8.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		componentResourceManager.ApplyResources(this.checkLayer8, "checkLayer8");
		this.checkLayer8.Name = "checkLayer8";
		this.checkLayer8.Click += new System.EventHandler(CheckBoxLayer_Click);
		this.checkLayer3.BackColor = System.Drawing.Color.Transparent;
		this.checkLayer3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		componentResourceManager.ApplyResources(this.checkLayer3, "checkLayer3");
		this.checkLayer3.Name = "checkLayer3";
		this.checkLayer3.Click += new System.EventHandler(CheckBoxLayer_Click);
		this.checkBoxX5.BackColor = System.Drawing.Color.Transparent;
		this.checkBoxX5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		componentResourceManager.ApplyResources(this.checkBoxX5, "checkBoxX5");
		this.checkBoxX5.Name = "checkBoxX5";
		this.checkLayer7.BackColor = System.Drawing.Color.Transparent;
		this.checkLayer7.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		componentResourceManager.ApplyResources(this.checkLayer7, "checkLayer7");
		this.checkLayer7.Name = "checkLayer7";
		this.checkLayer7.Click += new System.EventHandler(CheckBoxLayer_Click);
		this.checkLayer2.BackColor = System.Drawing.Color.Transparent;
		this.checkLayer2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		componentResourceManager.ApplyResources(this.checkLayer2, "checkLayer2");
		this.checkLayer2.Name = "checkLayer2";
		this.checkLayer2.Click += new System.EventHandler(CheckBoxLayer_Click);
		this.checkBoxLayerTransparent.BackColor = System.Drawing.Color.Transparent;
		this.checkBoxLayerTransparent.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		componentResourceManager.ApplyResources(this.checkBoxLayerTransparent, "checkBoxLayerTransparent");
		this.checkBoxLayerTransparent.Name = "checkBoxLayerTransparent";
		this.checkBoxLayerTransparent.Click += new System.EventHandler(checkBoxLayerTransparent_Click);
		this.checkLayer6.BackColor = System.Drawing.Color.Transparent;
		this.checkLayer6.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		componentResourceManager.ApplyResources(this.checkLayer6, "checkLayer6");
		this.checkLayer6.Name = "checkLayer6";
		this.checkLayer6.Click += new System.EventHandler(CheckBoxLayer_Click);
		this.checkBoxLayerConturs.BackColor = System.Drawing.Color.Transparent;
		this.checkBoxLayerConturs.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		componentResourceManager.ApplyResources(this.checkBoxLayerConturs, "checkBoxLayerConturs");
		this.checkBoxLayerConturs.Name = "checkBoxLayerConturs";
		this.checkBoxLayerConturs.Click += new System.EventHandler(checkBoxLayerConturs_Click);
		this.checkLayer1.BackColor = System.Drawing.Color.Transparent;
		this.checkLayer1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		componentResourceManager.ApplyResources(this.checkLayer1, "checkLayer1");
		this.checkLayer1.Name = "checkLayer1";
		this.checkLayer1.Click += new System.EventHandler(CheckBoxLayer_Click);
		this.chBDoors.BackColor = System.Drawing.Color.Transparent;
		this.chBDoors.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		componentResourceManager.ApplyResources(this.chBDoors, "chBDoors");
		this.chBDoors.Name = "chBDoors";
		this.chBDoors.CheckedChanged += new System.EventHandler(chBDoors_Click);
		this.checkBoxChimney.BackColor = System.Drawing.Color.Transparent;
		this.checkBoxChimney.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		componentResourceManager.ApplyResources(this.checkBoxChimney, "checkBoxChimney");
		this.checkBoxChimney.Name = "checkBoxChimney";
		this.checkBoxChimney.Click += new System.EventHandler(checkBoxChimney_Click);
		this.checkWall.BackColor = System.Drawing.Color.Transparent;
		this.checkWall.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		componentResourceManager.ApplyResources(this.checkWall, "checkWall");
		this.checkWall.Name = "checkWall";
		this.checkWall.Click += new System.EventHandler(checkWall_Click);
		this.chbSolidSlab.BackColor = System.Drawing.Color.Transparent;
		this.chbSolidSlab.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		componentResourceManager.ApplyResources(this.chbSolidSlab, "chbSolidSlab");
		this.chbSolidSlab.Name = "chbSolidSlab";
		this.chbSolidSlab.Click += new System.EventHandler(chbSolidSlab_Click);
		this.groupPanel1.BackColor = System.Drawing.Color.Transparent;
		this.groupPanel1.CanvasColor = System.Drawing.SystemColors.Control;
		this.groupPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
		this.groupPanel1.Controls.Add(this.btnAllWin);
		this.groupPanel1.Controls.Add(this.cbxWindowOpener);
		this.groupPanel1.Controls.Add(this.cbxWindowBorder);
		this.groupPanel1.Controls.Add(this.cbxWindowWinBoard);
		this.groupPanel1.Controls.Add(this.cbxWindowFrame);
		this.groupPanel1.Controls.Add(this.chBWindows);
		componentResourceManager.ApplyResources(this.groupPanel1, "groupPanel1");
		this.groupPanel1.Name = "groupPanel1";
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
		this.groupPanel1.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
		this.groupPanel1.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
		this.groupPanel1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		this.groupPanel1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		this.btnAllWin.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
		this.btnAllWin.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
		componentResourceManager.ApplyResources(this.btnAllWin, "btnAllWin");
		this.btnAllWin.Name = "btnAllWin";
		this.btnAllWin.StopPulseOnMouseOver = false;
		this.btnAllWin.Click += new System.EventHandler(btnAllWin_Click);
		this.cbxWindowOpener.BackColor = System.Drawing.Color.Transparent;
		this.cbxWindowOpener.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		componentResourceManager.ApplyResources(this.cbxWindowOpener, "cbxWindowOpener");
		this.cbxWindowOpener.Name = "cbxWindowOpener";
		this.cbxWindowOpener.CheckedChanged += new System.EventHandler(cbxWindow_CheckedChanged);
		this.cbxWindowBorder.BackColor = System.Drawing.Color.Transparent;
		this.cbxWindowBorder.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		componentResourceManager.ApplyResources(this.cbxWindowBorder, "cbxWindowBorder");
		this.cbxWindowBorder.Name = "cbxWindowBorder";
		this.cbxWindowBorder.CheckedChanged += new System.EventHandler(cbxWindow_CheckedChanged);
		this.cbxWindowWinBoard.BackColor = System.Drawing.Color.Transparent;
		this.cbxWindowWinBoard.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		componentResourceManager.ApplyResources(this.cbxWindowWinBoard, "cbxWindowWinBoard");
		this.cbxWindowWinBoard.Name = "cbxWindowWinBoard";
		this.cbxWindowWinBoard.CheckedChanged += new System.EventHandler(cbxWindow_CheckedChanged);
		this.cbxWindowFrame.BackColor = System.Drawing.Color.Transparent;
		this.cbxWindowFrame.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		componentResourceManager.ApplyResources(this.cbxWindowFrame, "cbxWindowFrame");
		this.cbxWindowFrame.Name = "cbxWindowFrame";
		this.cbxWindowFrame.CheckedChanged += new System.EventHandler(cbxWindow_CheckedChanged);
		this.chBWindows.BackColor = System.Drawing.Color.Transparent;
		this.chBWindows.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		componentResourceManager.ApplyResources(this.chBWindows, "chBWindows");
		this.chBWindows.Name = "chBWindows";
		this.chBWindows.CheckedChanged += new System.EventHandler(chbWindows_Click);
		this.groupPanel2.BackColor = System.Drawing.Color.Transparent;
		this.groupPanel2.CanvasColor = System.Drawing.SystemColors.Control;
		this.groupPanel2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
		this.groupPanel2.Controls.Add(this.btnAllDoor);
		this.groupPanel2.Controls.Add(this.cbxDoorOpener);
		this.groupPanel2.Controls.Add(this.cbxDoorBorder);
		this.groupPanel2.Controls.Add(this.cbxDoorWinBoard);
		this.groupPanel2.Controls.Add(this.chBDoors);
		this.groupPanel2.Controls.Add(this.cbxDoorFrame);
		componentResourceManager.ApplyResources(this.groupPanel2, "groupPanel2");
		this.groupPanel2.Name = "groupPanel2";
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
		this.groupPanel2.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
		this.groupPanel2.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
		this.groupPanel2.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		this.groupPanel2.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		this.btnAllDoor.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
		this.btnAllDoor.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
		componentResourceManager.ApplyResources(this.btnAllDoor, "btnAllDoor");
		this.btnAllDoor.Name = "btnAllDoor";
		this.btnAllDoor.StopPulseOnMouseOver = false;
		this.btnAllDoor.Click += new System.EventHandler(btnAllDoor_Click);
		this.cbxDoorOpener.BackColor = System.Drawing.Color.Transparent;
		this.cbxDoorOpener.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		componentResourceManager.ApplyResources(this.cbxDoorOpener, "cbxDoorOpener");
		this.cbxDoorOpener.Name = "cbxDoorOpener";
		this.cbxDoorOpener.CheckedChanged += new System.EventHandler(cbxDoor_CheckedChanged);
		this.cbxDoorBorder.BackColor = System.Drawing.Color.Transparent;
		this.cbxDoorBorder.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		componentResourceManager.ApplyResources(this.cbxDoorBorder, "cbxDoorBorder");
		this.cbxDoorBorder.Name = "cbxDoorBorder";
		this.cbxDoorBorder.CheckedChanged += new System.EventHandler(cbxDoor_CheckedChanged);
		this.cbxDoorWinBoard.BackColor = System.Drawing.Color.Transparent;
		this.cbxDoorWinBoard.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		componentResourceManager.ApplyResources(this.cbxDoorWinBoard, "cbxDoorWinBoard");
		this.cbxDoorWinBoard.Name = "cbxDoorWinBoard";
		this.cbxDoorWinBoard.CheckedChanged += new System.EventHandler(cbxDoor_CheckedChanged);
		this.cbxDoorFrame.BackColor = System.Drawing.Color.Transparent;
		this.cbxDoorFrame.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		componentResourceManager.ApplyResources(this.cbxDoorFrame, "cbxDoorFrame");
		this.cbxDoorFrame.Name = "cbxDoorFrame";
		this.cbxDoorFrame.CheckedChanged += new System.EventHandler(cbxDoor_CheckedChanged);
		this.grpLayerTypes.BackColor = System.Drawing.Color.Transparent;
		this.grpLayerTypes.CanvasColor = System.Drawing.SystemColors.Control;
		this.grpLayerTypes.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
		this.grpLayerTypes.Controls.Add(this.chbLayerMassivWood);
		this.grpLayerTypes.Controls.Add(this.chbLayerPlank);
		this.grpLayerTypes.Controls.Add(this.chbLayerLogcabin);
		this.grpLayerTypes.Controls.Add(this.chbLayerBatten);
		this.grpLayerTypes.Controls.Add(this.chbLayerBoard);
		this.grpLayerTypes.Controls.Add(this.chbLayerStud);
		componentResourceManager.ApplyResources(this.grpLayerTypes, "grpLayerTypes");
		this.grpLayerTypes.Name = "grpLayerTypes";
		this.grpLayerTypes.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
		this.grpLayerTypes.Style.BackColorGradientAngle = 90;
		this.grpLayerTypes.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
		this.grpLayerTypes.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
		this.grpLayerTypes.Style.BorderBottomWidth = 1;
		this.grpLayerTypes.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
		this.grpLayerTypes.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
		this.grpLayerTypes.Style.BorderLeftWidth = 1;
		this.grpLayerTypes.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
		this.grpLayerTypes.Style.BorderRightWidth = 1;
		this.grpLayerTypes.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
		this.grpLayerTypes.Style.BorderTopWidth = 1;
		this.grpLayerTypes.Style.CornerDiameter = 4;
		this.grpLayerTypes.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
		this.grpLayerTypes.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
		this.grpLayerTypes.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
		this.grpLayerTypes.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		this.grpLayerTypes.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		this.chbLayerMassivWood.BackColor = System.Drawing.Color.Transparent;
		this.chbLayerMassivWood.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		componentResourceManager.ApplyResources(this.chbLayerMassivWood, "chbLayerMassivWood");
		this.chbLayerMassivWood.Name = "chbLayerMassivWood";
		this.chbLayerMassivWood.Click += new System.EventHandler(chbLayerMassivWood_Click);
		this.chbLayerPlank.BackColor = System.Drawing.Color.Transparent;
		this.chbLayerPlank.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		componentResourceManager.ApplyResources(this.chbLayerPlank, "chbLayerPlank");
		this.chbLayerPlank.Name = "chbLayerPlank";
		this.chbLayerPlank.Click += new System.EventHandler(chbLayerPlank_Click);
		this.chbLayerLogcabin.BackColor = System.Drawing.Color.Transparent;
		this.chbLayerLogcabin.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		componentResourceManager.ApplyResources(this.chbLayerLogcabin, "chbLayerLogcabin");
		this.chbLayerLogcabin.Name = "chbLayerLogcabin";
		this.chbLayerLogcabin.Click += new System.EventHandler(chbLayerLogcabin_Click);
		this.chbLayerBatten.BackColor = System.Drawing.Color.Transparent;
		this.chbLayerBatten.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		componentResourceManager.ApplyResources(this.chbLayerBatten, "chbLayerBatten");
		this.chbLayerBatten.Name = "chbLayerBatten";
		this.chbLayerBatten.Click += new System.EventHandler(chbLayerBatten_Click);
		this.chbLayerBoard.BackColor = System.Drawing.Color.Transparent;
		this.chbLayerBoard.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		componentResourceManager.ApplyResources(this.chbLayerBoard, "chbLayerBoard");
		this.chbLayerBoard.Name = "chbLayerBoard";
		this.chbLayerBoard.Click += new System.EventHandler(chbLayerBoard_Click);
		this.chbLayerStud.BackColor = System.Drawing.Color.Transparent;
		this.chbLayerStud.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		componentResourceManager.ApplyResources(this.chbLayerStud, "chbLayerStud");
		this.chbLayerStud.Name = "chbLayerStud";
		this.chbLayerStud.Click += new System.EventHandler(chbLayerStud_Click);
		this.chbLayerMassivUni.BackColor = System.Drawing.Color.Transparent;
		this.chbLayerMassivUni.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		componentResourceManager.ApplyResources(this.chbLayerMassivUni, "chbLayerMassivUni");
		this.chbLayerMassivUni.Name = "chbLayerMassivUni";
		this.chbLayerMassivUni.Click += new System.EventHandler(chbLayerMassivUni_Click);
		this.chBRoom.BackColor = System.Drawing.Color.Transparent;
		this.chBRoom.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		componentResourceManager.ApplyResources(this.chBRoom, "chBRoom");
		this.chBRoom.Name = "chBRoom";
		this.chBRoom.CheckedChanged += new System.EventHandler(chBRoom_CheckedChanged);
		this.buttonCancelVisible = true;
		this.buttonFromStandardVisible = true;
		this.buttonStandardVisible = true;
		componentResourceManager.ApplyResources(this, "$this");
		base.Controls.Add(this.chBRoom);
		base.Controls.Add(this.chbLayerMassivUni);
		base.Controls.Add(this.grpLayerTypes);
		base.Controls.Add(this.groupPanel2);
		base.Controls.Add(this.groupPanel1);
		base.Controls.Add(this.groupBox1);
		base.Controls.Add(this.chbSolidSlab);
		base.Controls.Add(this.checkBoxChimney);
		base.Controls.Add(this.checkWall);
		this.DoubleBuffered = true;
		base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
		base.Name = "WallLayerSelectDlg";
		base.ShowInTaskbar = false;
		base.Controls.SetChildIndex(this.checkWall, 0);
		base.Controls.SetChildIndex(this.checkBoxChimney, 0);
		base.Controls.SetChildIndex(this.chbSolidSlab, 0);
		base.Controls.SetChildIndex(this.groupBox1, 0);
		base.Controls.SetChildIndex(this.groupPanel1, 0);
		base.Controls.SetChildIndex(this.groupPanel2, 0);
		base.Controls.SetChildIndex(this.grpLayerTypes, 0);
		base.Controls.SetChildIndex(this.chbLayerMassivUni, 0);
		base.Controls.SetChildIndex(this.chBRoom, 0);
		this.groupBox1.ResumeLayout(false);
		this.groupPanel1.ResumeLayout(false);
		this.groupPanel2.ResumeLayout(false);
		this.grpLayerTypes.ResumeLayout(false);
		base.ResumeLayout(false);
	}

	private void SetValues_Wall()
	{
		try
		{
			checkBoxChimney.Visible = true;
			groupPanel1.Visible = true;
			groupPanel2.Visible = true;
			groupBox1.Text = mStrMan.FindStringByKey("WallLayers");
			// Either wall entry counts as checked; checkWall_Click adds back only 41010.
			checkWall.Checked = mFilter.Find(3, 41000) || mFilter.Find(3, 41010);
			// Layer boxes 1–10 map to group 5 entries 1–10. Without a group 5 item, the contour
			// and transparency boxes are disabled and the layer boxes stay unchecked.
			DisplayFilterItem displayFilterItem = mFilter.GetDisplayFilterItem(5);
			if (displayFilterItem != null)
			{
				checkBoxLayerConturs.Checked = displayFilterItem.mShowContour;
				checkBoxLayerTransparent.Checked = displayFilterItem.mTransparent;
				checkLayer1.Checked = mFilter.Find(5, 1);
				checkLayer2.Checked = mFilter.Find(5, 2);
				checkLayer3.Checked = mFilter.Find(5, 3);
				checkLayer4.Checked = mFilter.Find(5, 4);
				checkLayer5.Checked = mFilter.Find(5, 5);
				checkLayer6.Checked = mFilter.Find(5, 6);
				checkLayer7.Checked = mFilter.Find(5, 7);
				checkLayer8.Checked = mFilter.Find(5, 8);
				checkLayer9.Checked = mFilter.Find(5, 9);
				checkLayer10.Checked = mFilter.Find(5, 10);
			}
			else
			{
				checkBoxLayerConturs.Enabled = false;
				checkBoxLayerTransparent.Enabled = false;
			}
			// These assignments can raise the CheckedChanged handlers wired in
			// InitializeComponent. For example, setting chBWindows from entry 30002 makes
			// chbWindows_Click add or remove both 30002 and 30007.
			cbxWindowFrame.Checked = mFilter.Find(3, 30005);
			cbxWindowOpener.Checked = mFilter.Find(3, 30012);
			cbxWindowWinBoard.Checked = mFilter.Find(3, 30010);
			cbxWindowBorder.Checked = mFilter.Find(3, 30008);
			cbxDoorFrame.Checked = mFilter.Find(3, 30004);
			cbxDoorOpener.Checked = mFilter.Find(3, 30013);
			cbxDoorWinBoard.Checked = mFilter.Find(3, 30011);
			cbxDoorBorder.Checked = mFilter.Find(3, 30009);
			checkBoxChimney.Checked = mFilter.Find(3, 44001);
			chBWindows.Checked = mFilter.Find(3, 30002);
			chBDoors.Checked = mFilter.Find(3, 30003);
			chbSolidSlab.Checked = mFilter.Find(3, 10501);
			chBRoom.Checked = mFilter.Find(3, 10504);
			chbLayerBoard.Checked = mFilter.Find(5, 40002);
			chbLayerStud.Checked = mFilter.Find(5, 40001);
			chbLayerLogcabin.Checked = mFilter.Find(5, 40003);
			chbLayerBatten.Checked = mFilter.Find(5, 40006);
			chbLayerPlank.Checked = mFilter.Find(5, 40004);
			chbLayerMassivWood.Checked = mFilter.Find(5, 40008);
			chbLayerMassivUni.Checked = mFilter.Find(5, 40007);
		}
		catch (Exception e)
		{
			Globals.AddError(e);
		}
	}

	private void SetValues_BeamCeiling()
	{
		try
		{
			// Ceiling mode hides the chimney, slab, room, layer-type and door controls and
			// relabels the shared boxes, so checkWall and chBWindows stand for ceiling axis and
			// openings here.
			checkBoxChimney.Visible = false;
			chbSolidSlab.Visible = false;
			chbLayerMassivUni.Visible = false;
			chBRoom.Visible = false;
			grpLayerTypes.Visible = false;
			groupPanel2.Visible = false;
			groupBox1.Text = mStrMan.FindStringByKey("CeilLayers");
			chBWindows.Text = mStrMan.FindStringByKey("Openings");
			checkWall.Text = mStrMan.FindStringByKey("CeilAxis");
			// The window-part boxes are hidden, but btnAllWin still sets them, and their handler
			// writes group 3 entries.
			cbxWindowOpener.Visible = (cbxWindowWinBoard.Visible = (cbxWindowBorder.Visible = (cbxWindowFrame.Visible = false)));
			// Ceiling layer boxes 1–10 map to group 6 entries 11–20, matching the TabIndex + 10
			// used in CheckBoxLayer_Click.
			DisplayFilterItem displayFilterItem = mFilter.GetDisplayFilterItem(6);
			if (displayFilterItem != null)
			{
				checkBoxLayerConturs.Checked = displayFilterItem.mShowContour;
				checkBoxLayerTransparent.Checked = displayFilterItem.mTransparent;
				checkLayer1.Checked = mFilter.Find(6, 11);
				checkLayer2.Checked = mFilter.Find(6, 12);
				checkLayer3.Checked = mFilter.Find(6, 13);
				checkLayer4.Checked = mFilter.Find(6, 14);
				checkLayer5.Checked = mFilter.Find(6, 15);
				checkLayer6.Checked = mFilter.Find(6, 16);
				checkLayer7.Checked = mFilter.Find(6, 17);
				checkLayer8.Checked = mFilter.Find(6, 18);
				checkLayer9.Checked = mFilter.Find(6, 19);
				checkLayer10.Checked = mFilter.Find(6, 20);
			}
			else
			{
				checkBoxLayerConturs.Enabled = false;
			}
			checkWall.Checked = mFilter.Find(4, 80240);
			chBWindows.Checked = mFilter.Find(4, 41020);
			// Every time the dialog opens in ceiling mode, this removes from groups 6 and 4 the
			// same ids the wall layer-type handlers use in group 5, including stud, board, log
			// cabin, batten and plank.
			mFilter.Remove(6, 10121);
			mFilter.Remove(6, 10123);
			mFilter.Remove(6, 10122);
			mFilter.Remove(6, 10040);
			mFilter.Remove(6, 10130);
			mFilter.Remove(6, 10125);
			mFilter.Remove(6, 10124);
			mFilter.Remove(6, 10131);
			mFilter.Remove(6, 10133);
			mFilter.Remove(6, 40001);
			mFilter.Remove(6, 10129);
			mFilter.Remove(6, 40002);
			mFilter.Remove(6, 10002);
			mFilter.Remove(6, 10003);
			mFilter.Remove(6, 40003);
			mFilter.Remove(6, 10126);
			mFilter.Remove(6, 40006);
			mFilter.Remove(6, 10127);
			mFilter.Remove(6, 40004);
			mFilter.Remove(6, 40008);
			mFilter.Remove(6, 40007);
			mFilter.Remove(4, 10121);
			mFilter.Remove(4, 10123);
			mFilter.Remove(4, 10122);
			mFilter.Remove(4, 10040);
			mFilter.Remove(4, 10130);
			mFilter.Remove(4, 10125);
			mFilter.Remove(4, 10124);
			mFilter.Remove(4, 10131);
			mFilter.Remove(4, 10133);
			mFilter.Remove(4, 40001);
			mFilter.Remove(4, 10129);
			mFilter.Remove(4, 40002);
			mFilter.Remove(4, 10002);
			mFilter.Remove(4, 10003);
			mFilter.Remove(4, 40003);
			mFilter.Remove(4, 10126);
			mFilter.Remove(4, 40006);
			mFilter.Remove(4, 10127);
			mFilter.Remove(4, 40004);
			mFilter.Remove(4, 40008);
			mFilter.Remove(4, 40007);
		}
		catch (Exception e)
		{
			Globals.AddError(e);
		}
	}

	/// <summary>
	/// The layer boxes are checked in code, which does not raise their Click handler, so the filter
	/// item is filled directly here. A missing group item is created first.
	/// </summary>
	private void Click_chooseAllBtn(object sender, EventArgs e)
	{
		checkLayer1.Checked = true;
		checkLayer2.Checked = true;
		checkLayer3.Checked = true;
		checkLayer4.Checked = true;
		checkLayer5.Checked = true;
		checkLayer6.Checked = true;
		checkLayer7.Checked = true;
		checkLayer8.Checked = true;
		checkLayer9.Checked = true;
		checkLayer10.Checked = true;
		DisplayFilterItem displayFilterItem;
		if (mForWalls)
		{
			displayFilterItem = mFilter.GetDisplayFilterItem(5);
			if (displayFilterItem == null)
			{
				displayFilterItem = new DisplayFilterItem(5, true);
				mFilter.AddFilter(displayFilterItem);
			}
			// Adds wall entries 1 through 10; the loop stops when i reaches 11.
			for (int i = 1; i != 11; i++)
			{
				displayFilterItem.mEntrys.Add(i);
			}
			displayFilterItem.mTransparent = checkBoxLayerTransparent.Checked;
			displayFilterItem.mShowContour = checkBoxLayerConturs.Checked;
		}
		else
		{
			displayFilterItem = mFilter.GetDisplayFilterItem(6);
			if (displayFilterItem == null)
			{
				displayFilterItem = new DisplayFilterItem(6, true);
				mFilter.AddFilter(displayFilterItem);
			}
			// Adds ceiling entries 11 through 20. Only the contour flag is copied here, because
			// ceiling mode never sets transparency in this branch.
			for (int j = 11; j != 21; j++)
			{
				displayFilterItem.mEntrys.Add(j);
			}
			displayFilterItem.mShowContour = checkBoxLayerConturs.Checked;
		}
		checkBoxLayerConturs.Enabled = true;
		checkBoxLayerTransparent.Enabled = true;
	}

	/// <summary>
	/// Removes the same ten entries as choose-all, if the group item exists, then clears and
	/// disables the contour and transparency boxes whatever the result.
	/// </summary>
	private void Click_chooseNoneBtn(object sender, EventArgs e)
	{
		checkLayer1.Checked = false;
		checkLayer2.Checked = false;
		checkLayer3.Checked = false;
		checkLayer4.Checked = false;
		checkLayer5.Checked = false;
		checkLayer6.Checked = false;
		checkLayer7.Checked = false;
		checkLayer8.Checked = false;
		checkLayer9.Checked = false;
		checkLayer10.Checked = false;
		DisplayFilterItem displayFilterItem;
		if (mForWalls)
		{
			displayFilterItem = mFilter.GetDisplayFilterItem(5);
			if (displayFilterItem != null)
			{
				for (int i = 1; i != 11; i++)
				{
					displayFilterItem.mEntrys.Remove(i);
				}
			}
		}
		else
		{
			displayFilterItem = mFilter.GetDisplayFilterItem(6);
			if (displayFilterItem != null)
			{
				for (int j = 11; j != 21; j++)
				{
					displayFilterItem.mEntrys.Remove(j);
				}
			}
		}
		checkBoxLayerConturs.Checked = false;
		checkBoxLayerConturs.Enabled = false;
		checkBoxLayerTransparent.Checked = false;
		checkBoxLayerTransparent.Enabled = false;
	}

	/// <summary>
	/// Derives the filter entry from the sender's TabIndex. In wall mode, a box with TabIndex 3
	/// maps to group 5 entry 3; in ceiling mode, the same box maps to group 6 entry 13. Reordering
	/// tab indices therefore changes which layer each box controls.
	/// </summary>
	private void CheckBoxLayer_Click(object sender, EventArgs e)
	{
		CheckBoxX checkBoxX = (CheckBoxX)sender;
		if (mForWalls)
		{
			if (checkBoxX.Checked)
			{
				// When Remove reports true, the contour and transparency options are cleared and
				// disabled. When AddFilter reports true, the current contour setting is pushed to
				// the group and both options are re-enabled.
				if (mFilter.Remove(5, checkBoxX.TabIndex))
				{
					checkBoxLayerConturs.Checked = false;
					checkBoxLayerConturs.Enabled = false;
					checkBoxLayerTransparent.Checked = false;
					checkBoxLayerTransparent.Enabled = false;
				}
			}
			else if (mFilter.AddFilter(5, checkBoxX.TabIndex))
			{
				mFilter.SetShowContour(5, checkBoxLayerConturs.Checked);
				checkBoxLayerConturs.Enabled = true;
				checkBoxLayerTransparent.Enabled = true;
			}
		}
		else if (checkBoxX.Checked)
		{
			if (mFilter.Remove(6, checkBoxX.TabIndex + 10))
			{
				checkBoxLayerConturs.Checked = false;
				checkBoxLayerConturs.Enabled = false;
				checkBoxLayerTransparent.Checked = false;
				checkBoxLayerTransparent.Enabled = false;
			}
		}
		else if (mFilter.AddFilter(6, checkBoxX.TabIndex + 10))
		{
			mFilter.SetShowContour(6, checkBoxLayerConturs.Checked);
			checkBoxLayerConturs.Enabled = true;
			checkBoxLayerTransparent.Enabled = true;
		}
	}

	/// <summary>
	/// Passes the negation of the box's Checked value as read during Click; the transparency
	/// handler below does the same.
	/// </summary>
	private void checkBoxLayerConturs_Click(object sender, EventArgs e)
	{
		if (mForWalls)
		{
			mFilter.SetShowContour(5, !checkBoxLayerConturs.Checked);
		}
		else
		{
			mFilter.SetShowContour(6, !checkBoxLayerConturs.Checked);
		}
	}

	private void checkBoxLayerTransparent_Click(object sender, EventArgs e)
	{
		if (mForWalls)
		{
			mFilter.SetTransparent(5, !checkBoxLayerTransparent.Checked);
		}
		else
		{
			mFilter.SetTransparent(6, !checkBoxLayerTransparent.Checked);
		}
	}

	/// <summary>
	/// Checked removes the entries, and unchecked adds them. This is the reverse of the
	/// CheckedChanged handlers for windows, doors and room.
	/// </summary>
	private void checkWall_Click(object sender, EventArgs e)
	{
		if (mForWalls)
		{
			if (checkWall.Checked)
			{
				mFilter.Remove(3, 41000);
				mFilter.Remove(3, 41010);
			}
			else
			{
				mFilter.AddFilter(3, 41010);
			}
		}
		else if (checkWall.Checked)
		{
			mFilter.Remove(4, 80240);
		}
		else
		{
			mFilter.AddFilter(4, 80240);
		}
	}

	/// <summary>
	/// Chimney is a group 3 entry in both modes, though its box is hidden in ceiling mode.
	/// </summary>
	private void checkBoxChimney_Click(object sender, EventArgs e)
	{
		if (checkBoxChimney.Checked)
		{
			mFilter.Remove(3, 44001);
		}
		else
		{
			mFilter.AddFilter(3, 44001);
		}
	}

	/// <summary>
	/// Runs on CheckedChanged, so it also fires when SetValues_Wall or btnAllWin set chBWindows. In
	/// wall mode, 30002 and 30007 are added or removed together; in ceiling mode, only group 4
	/// entry 41020 changes.
	/// </summary>
	private void chbWindows_Click(object sender, EventArgs e)
	{
		if (mForWalls)
		{
			if (chBWindows.Checked)
			{
				mFilter.AddFilter(3, 30002);
				mFilter.AddFilter(3, 30007);
			}
			else
			{
				mFilter.Remove(3, 30002);
				mFilter.Remove(3, 30007);
			}
		}
		else if (!chBWindows.Checked)
		{
			mFilter.Remove(4, 41020);
		}
		else
		{
			mFilter.AddFilter(4, 41020);
		}
	}

	/// <summary>
	/// Keeps the three door entries in step: all three are added when checked and all three are
	/// removed when unchecked.
	/// </summary>
	private void chBDoors_Click(object sender, EventArgs e)
	{
		if (chBDoors.Checked)
		{
			mFilter.AddFilter(3, 30003);
			mFilter.AddFilter(3, 30006);
			mFilter.AddFilter(3, 30014);
		}
		else
		{
			mFilter.Remove(3, 30003);
			mFilter.Remove(3, 30006);
			mFilter.Remove(3, 30014);
		}
	}

	/// <summary>
	/// Toggles two slab entries and entry 40008 in group 3 together.
	/// </summary>
	private void chbSolidSlab_Click(object sender, EventArgs e)
	{
		if (chbSolidSlab.Checked)
		{
			mFilter.Remove(3, 10501);
			mFilter.Remove(3, 10502);
			mFilter.Remove(3, 40008);
		}
		else
		{
			mFilter.AddFilter(3, 10501);
			mFilter.AddFilter(3, 10502);
			mFilter.AddFilter(3, 40008);
		}
	}

	/// <summary>
	/// Shared by the four window-part boxes; the control's Name chooses the group 3 entry, and an
	/// unknown name changes nothing.
	/// </summary>
	private void cbxWindow_CheckedChanged(object sender, EventArgs e)
	{
		CheckBoxX checkBoxX = sender as CheckBoxX;
		if (checkBoxX == null)
		{
			return;
		}
		switch (checkBoxX.Name)
		{
		case "cbxWindowFrame":
			if (checkBoxX.Checked)
			{
				mFilter.AddFilter(3, 30005);
			}
			else
			{
				mFilter.Remove(3, 30005);
			}
			break;
		case "cbxWindowOpener":
			if (checkBoxX.Checked)
			{
				mFilter.AddFilter(3, 30012);
			}
			else
			{
				mFilter.Remove(3, 30012);
			}
			break;
		case "cbxWindowWinBoard":
			if (checkBoxX.Checked)
			{
				mFilter.AddFilter(3, 30010);
			}
			else
			{
				mFilter.Remove(3, 30010);
			}
			break;
		case "cbxWindowBorder":
			if (checkBoxX.Checked)
			{
				mFilter.AddFilter(3, 30008);
			}
			else
			{
				mFilter.Remove(3, 30008);
			}
			break;
		}
	}

	/// <summary>
	/// Same scheme as the window parts, with door entries 30004, 30013, 30011 and 30009.
	/// </summary>
	private void cbxDoor_CheckedChanged(object sender, EventArgs e)
	{
		CheckBoxX checkBoxX = sender as CheckBoxX;
		if (checkBoxX == null)
		{
			return;
		}
		switch (checkBoxX.Name)
		{
		case "cbxDoorFrame":
			if (checkBoxX.Checked)
			{
				mFilter.AddFilter(3, 30004);
			}
			else
			{
				mFilter.Remove(3, 30004);
			}
			break;
		case "cbxDoorOpener":
			if (checkBoxX.Checked)
			{
				mFilter.AddFilter(3, 30013);
			}
			else
			{
				mFilter.Remove(3, 30013);
			}
			break;
		case "cbxDoorWinBoard":
			if (checkBoxX.Checked)
			{
				mFilter.AddFilter(3, 30011);
			}
			else
			{
				mFilter.Remove(3, 30011);
			}
			break;
		case "cbxDoorBorder":
			if (checkBoxX.Checked)
			{
				mFilter.AddFilter(3, 30009);
			}
			else
			{
				mFilter.Remove(3, 30009);
			}
			break;
		}
	}

	/// <summary>
	/// Toggles the whole set: if all five boxes are checked, they are all cleared; otherwise all
	/// are checked. For example, four checked and one clear gives all five checked.
	/// </summary>
	private void btnAllWin_Click(object sender, EventArgs e)
	{
		bool flag = true;
		if (cbxWindowFrame.Checked && cbxWindowOpener.Checked && cbxWindowWinBoard.Checked && cbxWindowBorder.Checked && chBWindows.Checked)
		{
			flag = false;
		}
		// Only Checked is set here; the filter changes come from the CheckedChanged handler each
		// assignment raises, starting with chBWindows.
		cbxWindowFrame.Checked = (cbxWindowOpener.Checked = (cbxWindowWinBoard.Checked = (cbxWindowBorder.Checked = (chBWindows.Checked = flag))));
	}

	/// <summary>
	/// Same toggle as btnAllWin, applied to the four door parts and chBDoors.
	/// </summary>
	private void btnAllDoor_Click(object sender, EventArgs e)
	{
		bool flag = true;
		if (cbxDoorFrame.Checked && cbxDoorOpener.Checked && cbxDoorWinBoard.Checked && cbxDoorBorder.Checked && chBDoors.Checked)
		{
			flag = false;
		}
		cbxDoorFrame.Checked = (cbxDoorOpener.Checked = (cbxDoorWinBoard.Checked = (cbxDoorBorder.Checked = (chBDoors.Checked = flag))));
	}

	/// <summary>
	/// The layer-type handlers below edit group 5 only, each toggling a fixed set of entry ids;
	/// SetValues_Wall reads back just one id per type.
	/// </summary>
	private void chbLayerBoard_Click(object sender, EventArgs e)
	{
		if (chbLayerBoard.Checked)
		{
			mFilter.Remove(5, 10129);
			mFilter.Remove(5, 40002);
		}
		else
		{
			mFilter.AddFilter(5, 10129);
			mFilter.AddFilter(5, 40002);
		}
	}

	/// <summary>
	/// The remove branch lists ten ids, and the add branch lists nine of them.
	/// </summary>
	private void chbLayerStud_Click(object sender, EventArgs e)
	{
		if (chbLayerStud.Checked)
		{
			mFilter.Remove(5, 10121);
			mFilter.Remove(5, 10123);
			mFilter.Remove(5, 10122);
			mFilter.Remove(5, 10040);
			mFilter.Remove(5, 10130);
			mFilter.Remove(5, 10125);
			mFilter.Remove(5, 10124);
			mFilter.Remove(5, 10131);
			mFilter.Remove(5, 10133);
			mFilter.Remove(5, 40001);
		}
		else
		{
			mFilter.AddFilter(5, 10121);
			mFilter.AddFilter(5, 10123);
			mFilter.AddFilter(5, 10122);
			mFilter.AddFilter(5, 10130);
			mFilter.AddFilter(5, 10125);
			mFilter.AddFilter(5, 10124);
			mFilter.AddFilter(5, 10131);
			mFilter.AddFilter(5, 10133);
			mFilter.AddFilter(5, 40001);
		}
	}

	private void chbLayerLogcabin_Click(object sender, EventArgs e)
	{
		if (chbLayerLogcabin.Checked)
		{
			mFilter.Remove(5, 10002);
			mFilter.Remove(5, 10003);
			mFilter.Remove(5, 40003);
		}
		else
		{
			mFilter.AddFilter(5, 10002);
			mFilter.AddFilter(5, 10003);
			mFilter.AddFilter(5, 40003);
		}
	}

	private void chbLayerBatten_Click(object sender, EventArgs e)
	{
		if (chbLayerBatten.Checked)
		{
			mFilter.Remove(5, 10126);
			mFilter.Remove(5, 40006);
		}
		else
		{
			mFilter.AddFilter(5, 10126);
			mFilter.AddFilter(5, 40006);
		}
	}

	private void chbLayerPlank_Click(object sender, EventArgs e)
	{
		if (chbLayerPlank.Checked)
		{
			mFilter.Remove(5, 10127);
			mFilter.Remove(5, 40004);
		}
		else
		{
			mFilter.AddFilter(5, 10127);
			mFilter.AddFilter(5, 40004);
		}
	}

	/// <summary>
	/// Toggles group 5 entries 40008 and 10506 together.
	/// </summary>
	private void chbLayerMassivWood_Click(object sender, EventArgs e)
	{
		if (chbLayerMassivWood.Checked)
		{
			mFilter.Remove(5, 40008);
			mFilter.Remove(5, 10506);
		}
		else
		{
			mFilter.AddFilter(5, 40008);
			mFilter.AddFilter(5, 10506);
		}
	}

	/// <summary>
	/// Toggles group 5 entry 40007; the check box sits outside grpLayerTypes on the form itself.
	/// </summary>
	private void chbLayerMassivUni_Click(object sender, EventArgs e)
	{
		if (chbLayerMassivUni.Checked)
		{
			mFilter.Remove(5, 40007);
		}
		else
		{
			mFilter.AddFilter(5, 40007);
		}
	}

	/// <summary>
	/// Runs on CheckedChanged, so SetValues_Wall's assignment also reaches this handler; checked
	/// adds group 3 entry 10504.
	/// </summary>
	private void chBRoom_CheckedChanged(object sender, EventArgs e)
	{
		if (chBRoom.Checked)
		{
			mFilter.AddFilter(3, 10504);
		}
		else
		{
			mFilter.Remove(3, 10504);
		}
	}
}
