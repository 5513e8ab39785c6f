namespace Beaver.Forms
{
	partial class LegendeSettingsDlg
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

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LegendeSettingsDlg));
			this.tabCont = new DevComponents.DotNetBar.TabControl();
			this.tpCeiling = new DevComponents.DotNetBar.TabControlPanel();
			this.gpCeiling = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.cbCeilingFiberDirection = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.cbCeilingNum = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.groupPanel4 = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.cbCeilingOverhangFront = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.cbCeilingOverhangBack = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.cbCeilingOverhangLeft = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.cbCeilingOverhangRight = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.cbCeilingTyp = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.cbCeilingReferenceLayer = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.cbCeilingWidth = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.cbCeilingAngle = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.cbCeilingVersatz = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.cbCeilingDimension = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.cbCeilingMaterial = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.cbCeilingDimension1 = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.cbCeilingElem = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.cbCeilingBoundaryElem = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.tiCeiling = new DevComponents.DotNetBar.TabItem(this.components);
			this.tbRoof = new DevComponents.DotNetBar.TabControlPanel();
			this.gpRoof = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.cbRoofAngel = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.cbRoofSDBrettBreite = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.cbRoofMaterial = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.cbRoofEindeckung = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.cbRoofDimension = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.cbRoofLattung = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.gbRoofTileInRoof = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.cbRoofTileInRoofName = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.cbRoofTileInRoofBoardWidth = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.cbRoofTileInRoofFormwork = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.cbRoofKonterlattung = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.cbRoofRauhschalung = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.cbRoofDaemmung = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.tiRoof = new DevComponents.DotNetBar.TabItem(this.components);
			this.tpWall = new DevComponents.DotNetBar.TabControlPanel();
			this.gpWall = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.groupPanel1 = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.cbWallFiberDirection = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.cbWallNum = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.cbWallDimension = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.cbWallRaehm = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.cbWallMaterial = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.cbWallThreshold = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.cbWallLayerName = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.cbWallListDoors = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.cbWallListWindows = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.gpWinDoor = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.cbWinDoorBorder = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.cbWinDoorWindowBoard = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.cbWinDoorFrame = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.cbWinDoorWingRowCount = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.cbWinDoorParapet = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.cbWinDoorDimension = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.cbWinDoorName = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.cbWallCountDoor = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.cbWallCountWindow = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.tiWall = new DevComponents.DotNetBar.TabItem(this.components);
			this.tpTimberFreePlate = new DevComponents.DotNetBar.TabControlPanel();
			this.gpTimberFreePlate = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.cbTimberFreePlateDimension = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.cbTimberFreePlateCount = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.cbTimberFreePlateMaterial = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.tiTimberFreePlate = new DevComponents.DotNetBar.TabItem(this.components);
			this.tpRoofTile = new DevComponents.DotNetBar.TabControlPanel();
			this.gpRoofTile = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.cbRoofTileName = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.cbRoofTileAttr = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.cbRoofTileWidth = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.tiRoofTile = new DevComponents.DotNetBar.TabItem(this.components);
			((System.ComponentModel.ISupportInitialize)(this.tabCont)).BeginInit();
			this.tabCont.SuspendLayout();
			this.tpCeiling.SuspendLayout();
			this.gpCeiling.SuspendLayout();
			this.groupPanel4.SuspendLayout();
			this.tbRoof.SuspendLayout();
			this.gpRoof.SuspendLayout();
			this.gbRoofTileInRoof.SuspendLayout();
			this.tpWall.SuspendLayout();
			this.gpWall.SuspendLayout();
			this.groupPanel1.SuspendLayout();
			this.gpWinDoor.SuspendLayout();
			this.tpTimberFreePlate.SuspendLayout();
			this.gpTimberFreePlate.SuspendLayout();
			this.tpRoofTile.SuspendLayout();
			this.gpRoofTile.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabCont
			// 
			resources.ApplyResources(this.tabCont, "tabCont");
			this.tabCont.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(125)))), ((int)(((byte)(125)))), ((int)(((byte)(125)))));
			this.tabCont.CanReorderTabs = true;
			this.tabCont.Controls.Add(this.tpCeiling);
			this.tabCont.Controls.Add(this.tpWall);
			this.tabCont.Controls.Add(this.tpTimberFreePlate);
			this.tabCont.Controls.Add(this.tpRoofTile);
			this.tabCont.Controls.Add(this.tbRoof);
			this.tabCont.Name = "tabCont";
			this.tabCont.SelectedTabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.tabCont.SelectedTabIndex = 0;
			this.tabCont.Style = ((DevComponents.DotNetBar.eTabStripStyle)(11));
			this.tabCont.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
			this.tabCont.Tabs.Add(this.tiRoof);
			this.tabCont.Tabs.Add(this.tiRoofTile);
			this.tabCont.Tabs.Add(this.tiTimberFreePlate);
			this.tabCont.Tabs.Add(this.tiWall);
			this.tabCont.Tabs.Add(this.tiCeiling);
			// 
			// tpCeiling
			// 
			this.tpCeiling.Controls.Add(this.gpCeiling);
			resources.ApplyResources(this.tpCeiling, "tpCeiling");
			this.tpCeiling.Name = "tpCeiling";
			this.tpCeiling.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(253)))));
			this.tpCeiling.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(195)))), ((int)(((byte)(195)))));
			this.tpCeiling.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.tpCeiling.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
			this.tpCeiling.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
			this.tpCeiling.Style.GradientAngle = 90;
			this.tpCeiling.TabItem = this.tiCeiling;
			// 
			// gpCeiling
			// 
			this.gpCeiling.BackColor = System.Drawing.Color.Transparent;
			this.gpCeiling.CanvasColor = System.Drawing.SystemColors.Control;
			this.gpCeiling.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.gpCeiling.Controls.Add(this.cbCeilingFiberDirection);
			this.gpCeiling.Controls.Add(this.cbCeilingNum);
			this.gpCeiling.Controls.Add(this.groupPanel4);
			this.gpCeiling.Controls.Add(this.cbCeilingTyp);
			this.gpCeiling.Controls.Add(this.cbCeilingReferenceLayer);
			this.gpCeiling.Controls.Add(this.cbCeilingWidth);
			this.gpCeiling.Controls.Add(this.cbCeilingAngle);
			this.gpCeiling.Controls.Add(this.cbCeilingVersatz);
			this.gpCeiling.Controls.Add(this.cbCeilingDimension);
			this.gpCeiling.Controls.Add(this.cbCeilingMaterial);
			this.gpCeiling.Controls.Add(this.cbCeilingDimension1);
			this.gpCeiling.Controls.Add(this.cbCeilingElem);
			this.gpCeiling.Controls.Add(this.cbCeilingBoundaryElem);
			resources.ApplyResources(this.gpCeiling, "gpCeiling");
			this.gpCeiling.Name = "gpCeiling";
			this.gpCeiling.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.gpCeiling.Style.BackColorGradientAngle = 90;
			this.gpCeiling.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.gpCeiling.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpCeiling.Style.BorderBottomWidth = 1;
			this.gpCeiling.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.gpCeiling.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpCeiling.Style.BorderLeftWidth = 1;
			this.gpCeiling.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpCeiling.Style.BorderRightWidth = 1;
			this.gpCeiling.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpCeiling.Style.BorderTopWidth = 1;
			this.gpCeiling.Style.CornerDiameter = 4;
			this.gpCeiling.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.gpCeiling.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.gpCeiling.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			this.gpCeiling.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.gpCeiling.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// cbCeilingFiberDirection
			// 
			this.cbCeilingFiberDirection.BackColor = System.Drawing.Color.Transparent;
			this.cbCeilingFiberDirection.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.cbCeilingFiberDirection, "cbCeilingFiberDirection");
			this.cbCeilingFiberDirection.Name = "cbCeilingFiberDirection";
			this.cbCeilingFiberDirection.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.cbCeilingFiberDirection.CheckedChanged += new System.EventHandler(this.cbCeiling_CheckedChanged);
			// 
			// cbCeilingNum
			// 
			this.cbCeilingNum.BackColor = System.Drawing.Color.Transparent;
			this.cbCeilingNum.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.cbCeilingNum, "cbCeilingNum");
			this.cbCeilingNum.Name = "cbCeilingNum";
			this.cbCeilingNum.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.cbCeilingNum.CheckedChanged += new System.EventHandler(this.cbCeiling_CheckedChanged);
			// 
			// groupPanel4
			// 
			this.groupPanel4.BackColor = System.Drawing.Color.Transparent;
			this.groupPanel4.CanvasColor = System.Drawing.SystemColors.Control;
			this.groupPanel4.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.groupPanel4.Controls.Add(this.cbCeilingOverhangFront);
			this.groupPanel4.Controls.Add(this.cbCeilingOverhangBack);
			this.groupPanel4.Controls.Add(this.cbCeilingOverhangLeft);
			this.groupPanel4.Controls.Add(this.cbCeilingOverhangRight);
			resources.ApplyResources(this.groupPanel4, "groupPanel4");
			this.groupPanel4.Name = "groupPanel4";
			this.groupPanel4.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.groupPanel4.Style.BackColorGradientAngle = 90;
			this.groupPanel4.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.groupPanel4.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupPanel4.Style.BorderBottomWidth = 1;
			this.groupPanel4.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.groupPanel4.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupPanel4.Style.BorderLeftWidth = 1;
			this.groupPanel4.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupPanel4.Style.BorderRightWidth = 1;
			this.groupPanel4.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupPanel4.Style.BorderTopWidth = 1;
			this.groupPanel4.Style.CornerDiameter = 4;
			this.groupPanel4.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.groupPanel4.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.groupPanel4.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			this.groupPanel4.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.groupPanel4.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// cbCeilingOverhangFront
			// 
			this.cbCeilingOverhangFront.BackColor = System.Drawing.Color.Transparent;
			this.cbCeilingOverhangFront.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.cbCeilingOverhangFront, "cbCeilingOverhangFront");
			this.cbCeilingOverhangFront.Name = "cbCeilingOverhangFront";
			this.cbCeilingOverhangFront.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.cbCeilingOverhangFront.CheckedChanged += new System.EventHandler(this.cbCeiling_CheckedChanged);
			// 
			// cbCeilingOverhangBack
			// 
			this.cbCeilingOverhangBack.BackColor = System.Drawing.Color.Transparent;
			this.cbCeilingOverhangBack.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.cbCeilingOverhangBack, "cbCeilingOverhangBack");
			this.cbCeilingOverhangBack.Name = "cbCeilingOverhangBack";
			this.cbCeilingOverhangBack.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.cbCeilingOverhangBack.CheckedChanged += new System.EventHandler(this.cbCeiling_CheckedChanged);
			// 
			// cbCeilingOverhangLeft
			// 
			this.cbCeilingOverhangLeft.BackColor = System.Drawing.Color.Transparent;
			this.cbCeilingOverhangLeft.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.cbCeilingOverhangLeft, "cbCeilingOverhangLeft");
			this.cbCeilingOverhangLeft.Name = "cbCeilingOverhangLeft";
			this.cbCeilingOverhangLeft.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.cbCeilingOverhangLeft.CheckedChanged += new System.EventHandler(this.cbCeiling_CheckedChanged);
			// 
			// cbCeilingOverhangRight
			// 
			this.cbCeilingOverhangRight.BackColor = System.Drawing.Color.Transparent;
			this.cbCeilingOverhangRight.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.cbCeilingOverhangRight, "cbCeilingOverhangRight");
			this.cbCeilingOverhangRight.Name = "cbCeilingOverhangRight";
			this.cbCeilingOverhangRight.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.cbCeilingOverhangRight.CheckedChanged += new System.EventHandler(this.cbCeiling_CheckedChanged);
			// 
			// cbCeilingTyp
			// 
			this.cbCeilingTyp.BackColor = System.Drawing.Color.Transparent;
			this.cbCeilingTyp.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.cbCeilingTyp, "cbCeilingTyp");
			this.cbCeilingTyp.Name = "cbCeilingTyp";
			this.cbCeilingTyp.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.cbCeilingTyp.CheckedChanged += new System.EventHandler(this.cbCeiling_CheckedChanged);
			// 
			// cbCeilingReferenceLayer
			// 
			this.cbCeilingReferenceLayer.BackColor = System.Drawing.Color.Transparent;
			this.cbCeilingReferenceLayer.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.cbCeilingReferenceLayer, "cbCeilingReferenceLayer");
			this.cbCeilingReferenceLayer.Name = "cbCeilingReferenceLayer";
			this.cbCeilingReferenceLayer.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.cbCeilingReferenceLayer.CheckedChanged += new System.EventHandler(this.cbCeiling_CheckedChanged);
			// 
			// cbCeilingWidth
			// 
			this.cbCeilingWidth.BackColor = System.Drawing.Color.Transparent;
			this.cbCeilingWidth.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.cbCeilingWidth, "cbCeilingWidth");
			this.cbCeilingWidth.Name = "cbCeilingWidth";
			this.cbCeilingWidth.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.cbCeilingWidth.CheckedChanged += new System.EventHandler(this.cbCeiling_CheckedChanged);
			// 
			// cbCeilingAngle
			// 
			this.cbCeilingAngle.BackColor = System.Drawing.Color.Transparent;
			this.cbCeilingAngle.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.cbCeilingAngle, "cbCeilingAngle");
			this.cbCeilingAngle.Name = "cbCeilingAngle";
			this.cbCeilingAngle.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.cbCeilingAngle.CheckedChanged += new System.EventHandler(this.cbCeiling_CheckedChanged);
			// 
			// cbCeilingVersatz
			// 
			this.cbCeilingVersatz.BackColor = System.Drawing.Color.Transparent;
			this.cbCeilingVersatz.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.cbCeilingVersatz, "cbCeilingVersatz");
			this.cbCeilingVersatz.Name = "cbCeilingVersatz";
			this.cbCeilingVersatz.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.cbCeilingVersatz.CheckedChanged += new System.EventHandler(this.cbCeiling_CheckedChanged);
			// 
			// cbCeilingDimension
			// 
			this.cbCeilingDimension.BackColor = System.Drawing.Color.Transparent;
			this.cbCeilingDimension.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.cbCeilingDimension, "cbCeilingDimension");
			this.cbCeilingDimension.Name = "cbCeilingDimension";
			this.cbCeilingDimension.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.cbCeilingDimension.CheckedChanged += new System.EventHandler(this.cbCeiling_CheckedChanged);
			// 
			// cbCeilingMaterial
			// 
			this.cbCeilingMaterial.BackColor = System.Drawing.Color.Transparent;
			this.cbCeilingMaterial.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.cbCeilingMaterial, "cbCeilingMaterial");
			this.cbCeilingMaterial.Name = "cbCeilingMaterial";
			this.cbCeilingMaterial.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.cbCeilingMaterial.CheckedChanged += new System.EventHandler(this.cbCeiling_CheckedChanged);
			// 
			// cbCeilingDimension1
			// 
			this.cbCeilingDimension1.BackColor = System.Drawing.Color.Transparent;
			this.cbCeilingDimension1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.cbCeilingDimension1, "cbCeilingDimension1");
			this.cbCeilingDimension1.Name = "cbCeilingDimension1";
			this.cbCeilingDimension1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.cbCeilingDimension1.CheckedChanged += new System.EventHandler(this.cbCeiling_CheckedChanged);
			// 
			// cbCeilingElem
			// 
			this.cbCeilingElem.BackColor = System.Drawing.Color.Transparent;
			this.cbCeilingElem.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.cbCeilingElem, "cbCeilingElem");
			this.cbCeilingElem.Name = "cbCeilingElem";
			this.cbCeilingElem.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.cbCeilingElem.CheckedChanged += new System.EventHandler(this.cbCeiling_CheckedChanged);
			// 
			// cbCeilingBoundaryElem
			// 
			this.cbCeilingBoundaryElem.BackColor = System.Drawing.Color.Transparent;
			this.cbCeilingBoundaryElem.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.cbCeilingBoundaryElem, "cbCeilingBoundaryElem");
			this.cbCeilingBoundaryElem.Name = "cbCeilingBoundaryElem";
			this.cbCeilingBoundaryElem.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.cbCeilingBoundaryElem.CheckedChanged += new System.EventHandler(this.cbCeiling_CheckedChanged);
			// 
			// tiCeiling
			// 
			this.tiCeiling.AttachedControl = this.tpCeiling;
			this.tiCeiling.Name = "tiCeiling";
			resources.ApplyResources(this.tiCeiling, "tiCeiling");
			// 
			// tbRoof
			// 
			this.tbRoof.Controls.Add(this.gpRoof);
			resources.ApplyResources(this.tbRoof, "tbRoof");
			this.tbRoof.Name = "tbRoof";
			this.tbRoof.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(253)))));
			this.tbRoof.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(195)))), ((int)(((byte)(195)))));
			this.tbRoof.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.tbRoof.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
			this.tbRoof.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
			this.tbRoof.Style.GradientAngle = 90;
			this.tbRoof.TabItem = this.tiRoof;
			// 
			// gpRoof
			// 
			this.gpRoof.BackColor = System.Drawing.Color.Transparent;
			this.gpRoof.CanvasColor = System.Drawing.SystemColors.Control;
			this.gpRoof.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.gpRoof.Controls.Add(this.cbRoofAngel);
			this.gpRoof.Controls.Add(this.cbRoofSDBrettBreite);
			this.gpRoof.Controls.Add(this.cbRoofMaterial);
			this.gpRoof.Controls.Add(this.cbRoofEindeckung);
			this.gpRoof.Controls.Add(this.cbRoofDimension);
			this.gpRoof.Controls.Add(this.cbRoofLattung);
			this.gpRoof.Controls.Add(this.gbRoofTileInRoof);
			this.gpRoof.Controls.Add(this.cbRoofKonterlattung);
			this.gpRoof.Controls.Add(this.cbRoofRauhschalung);
			this.gpRoof.Controls.Add(this.cbRoofDaemmung);
			resources.ApplyResources(this.gpRoof, "gpRoof");
			this.gpRoof.Name = "gpRoof";
			this.gpRoof.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.gpRoof.Style.BackColorGradientAngle = 90;
			this.gpRoof.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.gpRoof.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpRoof.Style.BorderBottomWidth = 1;
			this.gpRoof.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.gpRoof.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpRoof.Style.BorderLeftWidth = 1;
			this.gpRoof.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpRoof.Style.BorderRightWidth = 1;
			this.gpRoof.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpRoof.Style.BorderTopWidth = 1;
			this.gpRoof.Style.CornerDiameter = 4;
			this.gpRoof.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.gpRoof.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.gpRoof.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			this.gpRoof.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.gpRoof.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// cbRoofAngel
			// 
			this.cbRoofAngel.BackColor = System.Drawing.Color.Transparent;
			this.cbRoofAngel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.cbRoofAngel, "cbRoofAngel");
			this.cbRoofAngel.Name = "cbRoofAngel";
			this.cbRoofAngel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.cbRoofAngel.CheckedChanged += new System.EventHandler(this.cbRoof_CheckedChanged);
			// 
			// cbRoofSDBrettBreite
			// 
			this.cbRoofSDBrettBreite.BackColor = System.Drawing.Color.Transparent;
			this.cbRoofSDBrettBreite.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.cbRoofSDBrettBreite, "cbRoofSDBrettBreite");
			this.cbRoofSDBrettBreite.Name = "cbRoofSDBrettBreite";
			this.cbRoofSDBrettBreite.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.cbRoofSDBrettBreite.CheckedChanged += new System.EventHandler(this.cbRoof_CheckedChanged);
			// 
			// cbRoofMaterial
			// 
			this.cbRoofMaterial.BackColor = System.Drawing.Color.Transparent;
			this.cbRoofMaterial.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.cbRoofMaterial, "cbRoofMaterial");
			this.cbRoofMaterial.Name = "cbRoofMaterial";
			this.cbRoofMaterial.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.cbRoofMaterial.CheckedChanged += new System.EventHandler(this.cbRoof_CheckedChanged);
			// 
			// cbRoofEindeckung
			// 
			this.cbRoofEindeckung.BackColor = System.Drawing.Color.Transparent;
			this.cbRoofEindeckung.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.cbRoofEindeckung, "cbRoofEindeckung");
			this.cbRoofEindeckung.Name = "cbRoofEindeckung";
			this.cbRoofEindeckung.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.cbRoofEindeckung.CheckedChanged += new System.EventHandler(this.cbRoof_CheckedChanged);
			// 
			// cbRoofDimension
			// 
			this.cbRoofDimension.BackColor = System.Drawing.Color.Transparent;
			this.cbRoofDimension.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.cbRoofDimension, "cbRoofDimension");
			this.cbRoofDimension.Name = "cbRoofDimension";
			this.cbRoofDimension.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.cbRoofDimension.CheckedChanged += new System.EventHandler(this.cbRoof_CheckedChanged);
			// 
			// cbRoofLattung
			// 
			this.cbRoofLattung.BackColor = System.Drawing.Color.Transparent;
			this.cbRoofLattung.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.cbRoofLattung, "cbRoofLattung");
			this.cbRoofLattung.Name = "cbRoofLattung";
			this.cbRoofLattung.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.cbRoofLattung.CheckedChanged += new System.EventHandler(this.cbRoof_CheckedChanged);
			// 
			// gbRoofTileInRoof
			// 
			this.gbRoofTileInRoof.BackColor = System.Drawing.Color.Transparent;
			this.gbRoofTileInRoof.CanvasColor = System.Drawing.SystemColors.Control;
			this.gbRoofTileInRoof.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.gbRoofTileInRoof.Controls.Add(this.cbRoofTileInRoofName);
			this.gbRoofTileInRoof.Controls.Add(this.cbRoofTileInRoofBoardWidth);
			this.gbRoofTileInRoof.Controls.Add(this.cbRoofTileInRoofFormwork);
			resources.ApplyResources(this.gbRoofTileInRoof, "gbRoofTileInRoof");
			this.gbRoofTileInRoof.Name = "gbRoofTileInRoof";
			this.gbRoofTileInRoof.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.gbRoofTileInRoof.Style.BackColorGradientAngle = 90;
			this.gbRoofTileInRoof.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.gbRoofTileInRoof.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gbRoofTileInRoof.Style.BorderBottomWidth = 1;
			this.gbRoofTileInRoof.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.gbRoofTileInRoof.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gbRoofTileInRoof.Style.BorderLeftWidth = 1;
			this.gbRoofTileInRoof.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gbRoofTileInRoof.Style.BorderRightWidth = 1;
			this.gbRoofTileInRoof.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gbRoofTileInRoof.Style.BorderTopWidth = 1;
			this.gbRoofTileInRoof.Style.CornerDiameter = 4;
			this.gbRoofTileInRoof.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.gbRoofTileInRoof.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.gbRoofTileInRoof.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			this.gbRoofTileInRoof.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.gbRoofTileInRoof.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// cbRoofTileInRoofName
			// 
			this.cbRoofTileInRoofName.BackColor = System.Drawing.Color.Transparent;
			this.cbRoofTileInRoofName.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.cbRoofTileInRoofName, "cbRoofTileInRoofName");
			this.cbRoofTileInRoofName.Name = "cbRoofTileInRoofName";
			this.cbRoofTileInRoofName.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.cbRoofTileInRoofName.CheckedChanged += new System.EventHandler(this.cbRoof_CheckedChanged);
			// 
			// cbRoofTileInRoofBoardWidth
			// 
			this.cbRoofTileInRoofBoardWidth.BackColor = System.Drawing.Color.Transparent;
			this.cbRoofTileInRoofBoardWidth.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.cbRoofTileInRoofBoardWidth, "cbRoofTileInRoofBoardWidth");
			this.cbRoofTileInRoofBoardWidth.Name = "cbRoofTileInRoofBoardWidth";
			this.cbRoofTileInRoofBoardWidth.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.cbRoofTileInRoofBoardWidth.CheckedChanged += new System.EventHandler(this.cbRoof_CheckedChanged);
			// 
			// cbRoofTileInRoofFormwork
			// 
			this.cbRoofTileInRoofFormwork.BackColor = System.Drawing.Color.Transparent;
			this.cbRoofTileInRoofFormwork.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.cbRoofTileInRoofFormwork, "cbRoofTileInRoofFormwork");
			this.cbRoofTileInRoofFormwork.Name = "cbRoofTileInRoofFormwork";
			this.cbRoofTileInRoofFormwork.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.cbRoofTileInRoofFormwork.CheckedChanged += new System.EventHandler(this.cbRoof_CheckedChanged);
			// 
			// cbRoofKonterlattung
			// 
			this.cbRoofKonterlattung.BackColor = System.Drawing.Color.Transparent;
			this.cbRoofKonterlattung.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.cbRoofKonterlattung, "cbRoofKonterlattung");
			this.cbRoofKonterlattung.Name = "cbRoofKonterlattung";
			this.cbRoofKonterlattung.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.cbRoofKonterlattung.CheckedChanged += new System.EventHandler(this.cbRoof_CheckedChanged);
			// 
			// cbRoofRauhschalung
			// 
			this.cbRoofRauhschalung.BackColor = System.Drawing.Color.Transparent;
			this.cbRoofRauhschalung.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.cbRoofRauhschalung, "cbRoofRauhschalung");
			this.cbRoofRauhschalung.Name = "cbRoofRauhschalung";
			this.cbRoofRauhschalung.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.cbRoofRauhschalung.CheckedChanged += new System.EventHandler(this.cbRoof_CheckedChanged);
			// 
			// cbRoofDaemmung
			// 
			this.cbRoofDaemmung.BackColor = System.Drawing.Color.Transparent;
			this.cbRoofDaemmung.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.cbRoofDaemmung, "cbRoofDaemmung");
			this.cbRoofDaemmung.Name = "cbRoofDaemmung";
			this.cbRoofDaemmung.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.cbRoofDaemmung.CheckedChanged += new System.EventHandler(this.cbRoof_CheckedChanged);
			// 
			// tiRoof
			// 
			this.tiRoof.AttachedControl = this.tbRoof;
			this.tiRoof.Name = "tiRoof";
			resources.ApplyResources(this.tiRoof, "tiRoof");
			// 
			// tpWall
			// 
			this.tpWall.Controls.Add(this.gpWall);
			resources.ApplyResources(this.tpWall, "tpWall");
			this.tpWall.Name = "tpWall";
			this.tpWall.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(253)))));
			this.tpWall.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(195)))), ((int)(((byte)(195)))));
			this.tpWall.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.tpWall.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
			this.tpWall.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
			this.tpWall.Style.GradientAngle = 90;
			this.tpWall.TabItem = this.tiWall;
			// 
			// gpWall
			// 
			this.gpWall.BackColor = System.Drawing.Color.Transparent;
			this.gpWall.CanvasColor = System.Drawing.SystemColors.Control;
			this.gpWall.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.gpWall.Controls.Add(this.groupPanel1);
			this.gpWall.Controls.Add(this.cbWallListDoors);
			this.gpWall.Controls.Add(this.cbWallListWindows);
			this.gpWall.Controls.Add(this.gpWinDoor);
			this.gpWall.Controls.Add(this.cbWallCountDoor);
			this.gpWall.Controls.Add(this.cbWallCountWindow);
			resources.ApplyResources(this.gpWall, "gpWall");
			this.gpWall.Name = "gpWall";
			this.gpWall.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.gpWall.Style.BackColorGradientAngle = 90;
			this.gpWall.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.gpWall.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpWall.Style.BorderBottomWidth = 1;
			this.gpWall.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.gpWall.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpWall.Style.BorderLeftWidth = 1;
			this.gpWall.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpWall.Style.BorderRightWidth = 1;
			this.gpWall.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpWall.Style.BorderTopWidth = 1;
			this.gpWall.Style.CornerDiameter = 4;
			this.gpWall.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.gpWall.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.gpWall.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			this.gpWall.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.gpWall.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// groupPanel1
			// 
			this.groupPanel1.CanvasColor = System.Drawing.SystemColors.Control;
			this.groupPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.groupPanel1.Controls.Add(this.cbWallFiberDirection);
			this.groupPanel1.Controls.Add(this.cbWallNum);
			this.groupPanel1.Controls.Add(this.cbWallDimension);
			this.groupPanel1.Controls.Add(this.cbWallRaehm);
			this.groupPanel1.Controls.Add(this.cbWallMaterial);
			this.groupPanel1.Controls.Add(this.cbWallThreshold);
			this.groupPanel1.Controls.Add(this.cbWallLayerName);
			resources.ApplyResources(this.groupPanel1, "groupPanel1");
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
			// 
			// cbWallFiberDirection
			// 
			this.cbWallFiberDirection.BackColor = System.Drawing.Color.Transparent;
			this.cbWallFiberDirection.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.cbWallFiberDirection, "cbWallFiberDirection");
			this.cbWallFiberDirection.Name = "cbWallFiberDirection";
			this.cbWallFiberDirection.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.cbWallFiberDirection.CheckedChanged += new System.EventHandler(this.cbWall_CheckedChanged);
			// 
			// cbWallNum
			// 
			this.cbWallNum.BackColor = System.Drawing.Color.Transparent;
			this.cbWallNum.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.cbWallNum, "cbWallNum");
			this.cbWallNum.Name = "cbWallNum";
			this.cbWallNum.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.cbWallNum.CheckedChanged += new System.EventHandler(this.cbWall_CheckedChanged);
			// 
			// cbWallDimension
			// 
			this.cbWallDimension.BackColor = System.Drawing.Color.Transparent;
			this.cbWallDimension.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.cbWallDimension, "cbWallDimension");
			this.cbWallDimension.Name = "cbWallDimension";
			this.cbWallDimension.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.cbWallDimension.CheckedChanged += new System.EventHandler(this.cbWall_CheckedChanged);
			// 
			// cbWallRaehm
			// 
			this.cbWallRaehm.BackColor = System.Drawing.Color.Transparent;
			this.cbWallRaehm.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.cbWallRaehm, "cbWallRaehm");
			this.cbWallRaehm.Name = "cbWallRaehm";
			this.cbWallRaehm.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.cbWallRaehm.CheckedChanged += new System.EventHandler(this.cbWall_CheckedChanged);
			// 
			// cbWallMaterial
			// 
			this.cbWallMaterial.BackColor = System.Drawing.Color.Transparent;
			this.cbWallMaterial.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.cbWallMaterial, "cbWallMaterial");
			this.cbWallMaterial.Name = "cbWallMaterial";
			this.cbWallMaterial.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.cbWallMaterial.CheckedChanged += new System.EventHandler(this.cbWall_CheckedChanged);
			// 
			// cbWallThreshold
			// 
			this.cbWallThreshold.BackColor = System.Drawing.Color.Transparent;
			this.cbWallThreshold.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.cbWallThreshold, "cbWallThreshold");
			this.cbWallThreshold.Name = "cbWallThreshold";
			this.cbWallThreshold.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.cbWallThreshold.CheckedChanged += new System.EventHandler(this.cbWall_CheckedChanged);
			// 
			// cbWallLayerName
			// 
			this.cbWallLayerName.BackColor = System.Drawing.Color.Transparent;
			this.cbWallLayerName.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.cbWallLayerName, "cbWallLayerName");
			this.cbWallLayerName.Name = "cbWallLayerName";
			this.cbWallLayerName.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.cbWallLayerName.CheckedChanged += new System.EventHandler(this.cbWall_CheckedChanged);
			// 
			// cbWallListDoors
			// 
			this.cbWallListDoors.BackColor = System.Drawing.Color.Transparent;
			this.cbWallListDoors.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.cbWallListDoors, "cbWallListDoors");
			this.cbWallListDoors.Name = "cbWallListDoors";
			this.cbWallListDoors.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.cbWallListDoors.CheckedChanged += new System.EventHandler(this.cbWall_CheckedChanged);
			// 
			// cbWallListWindows
			// 
			this.cbWallListWindows.BackColor = System.Drawing.Color.Transparent;
			this.cbWallListWindows.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.cbWallListWindows, "cbWallListWindows");
			this.cbWallListWindows.Name = "cbWallListWindows";
			this.cbWallListWindows.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.cbWallListWindows.CheckedChanged += new System.EventHandler(this.cbWall_CheckedChanged);
			// 
			// gpWinDoor
			// 
			resources.ApplyResources(this.gpWinDoor, "gpWinDoor");
			this.gpWinDoor.BackColor = System.Drawing.Color.Transparent;
			this.gpWinDoor.CanvasColor = System.Drawing.SystemColors.Control;
			this.gpWinDoor.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.gpWinDoor.Controls.Add(this.cbWinDoorBorder);
			this.gpWinDoor.Controls.Add(this.cbWinDoorWindowBoard);
			this.gpWinDoor.Controls.Add(this.cbWinDoorFrame);
			this.gpWinDoor.Controls.Add(this.cbWinDoorWingRowCount);
			this.gpWinDoor.Controls.Add(this.cbWinDoorParapet);
			this.gpWinDoor.Controls.Add(this.cbWinDoorDimension);
			this.gpWinDoor.Controls.Add(this.cbWinDoorName);
			this.gpWinDoor.Name = "gpWinDoor";
			this.gpWinDoor.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.gpWinDoor.Style.BackColorGradientAngle = 90;
			this.gpWinDoor.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.gpWinDoor.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpWinDoor.Style.BorderBottomWidth = 1;
			this.gpWinDoor.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.gpWinDoor.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpWinDoor.Style.BorderLeftWidth = 1;
			this.gpWinDoor.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpWinDoor.Style.BorderRightWidth = 1;
			this.gpWinDoor.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpWinDoor.Style.BorderTopWidth = 1;
			this.gpWinDoor.Style.CornerDiameter = 4;
			this.gpWinDoor.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.gpWinDoor.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.gpWinDoor.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			this.gpWinDoor.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.gpWinDoor.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// cbWinDoorBorder
			// 
			this.cbWinDoorBorder.BackColor = System.Drawing.Color.Transparent;
			this.cbWinDoorBorder.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.cbWinDoorBorder, "cbWinDoorBorder");
			this.cbWinDoorBorder.Name = "cbWinDoorBorder";
			this.cbWinDoorBorder.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.cbWinDoorBorder.CheckedChanged += new System.EventHandler(this.cbWinDoor_CheckedChanged);
			// 
			// cbWinDoorWindowBoard
			// 
			this.cbWinDoorWindowBoard.BackColor = System.Drawing.Color.Transparent;
			this.cbWinDoorWindowBoard.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.cbWinDoorWindowBoard, "cbWinDoorWindowBoard");
			this.cbWinDoorWindowBoard.Name = "cbWinDoorWindowBoard";
			this.cbWinDoorWindowBoard.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.cbWinDoorWindowBoard.CheckedChanged += new System.EventHandler(this.cbWinDoor_CheckedChanged);
			// 
			// cbWinDoorFrame
			// 
			this.cbWinDoorFrame.BackColor = System.Drawing.Color.Transparent;
			this.cbWinDoorFrame.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.cbWinDoorFrame, "cbWinDoorFrame");
			this.cbWinDoorFrame.Name = "cbWinDoorFrame";
			this.cbWinDoorFrame.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.cbWinDoorFrame.CheckedChanged += new System.EventHandler(this.cbWinDoor_CheckedChanged);
			// 
			// cbWinDoorWingRowCount
			// 
			this.cbWinDoorWingRowCount.BackColor = System.Drawing.Color.Transparent;
			this.cbWinDoorWingRowCount.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.cbWinDoorWingRowCount, "cbWinDoorWingRowCount");
			this.cbWinDoorWingRowCount.Name = "cbWinDoorWingRowCount";
			this.cbWinDoorWingRowCount.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.cbWinDoorWingRowCount.CheckedChanged += new System.EventHandler(this.cbWinDoor_CheckedChanged);
			// 
			// cbWinDoorParapet
			// 
			this.cbWinDoorParapet.BackColor = System.Drawing.Color.Transparent;
			this.cbWinDoorParapet.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.cbWinDoorParapet, "cbWinDoorParapet");
			this.cbWinDoorParapet.Name = "cbWinDoorParapet";
			this.cbWinDoorParapet.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.cbWinDoorParapet.CheckedChanged += new System.EventHandler(this.cbWinDoor_CheckedChanged);
			// 
			// cbWinDoorDimension
			// 
			this.cbWinDoorDimension.BackColor = System.Drawing.Color.Transparent;
			this.cbWinDoorDimension.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.cbWinDoorDimension, "cbWinDoorDimension");
			this.cbWinDoorDimension.Name = "cbWinDoorDimension";
			this.cbWinDoorDimension.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.cbWinDoorDimension.CheckedChanged += new System.EventHandler(this.cbWinDoor_CheckedChanged);
			// 
			// cbWinDoorName
			// 
			this.cbWinDoorName.BackColor = System.Drawing.Color.Transparent;
			this.cbWinDoorName.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.cbWinDoorName, "cbWinDoorName");
			this.cbWinDoorName.Name = "cbWinDoorName";
			this.cbWinDoorName.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.cbWinDoorName.CheckedChanged += new System.EventHandler(this.cbWinDoor_CheckedChanged);
			// 
			// cbWallCountDoor
			// 
			this.cbWallCountDoor.BackColor = System.Drawing.Color.Transparent;
			this.cbWallCountDoor.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.cbWallCountDoor, "cbWallCountDoor");
			this.cbWallCountDoor.Name = "cbWallCountDoor";
			this.cbWallCountDoor.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.cbWallCountDoor.CheckedChanged += new System.EventHandler(this.cbWall_CheckedChanged);
			// 
			// cbWallCountWindow
			// 
			this.cbWallCountWindow.BackColor = System.Drawing.Color.Transparent;
			this.cbWallCountWindow.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.cbWallCountWindow, "cbWallCountWindow");
			this.cbWallCountWindow.Name = "cbWallCountWindow";
			this.cbWallCountWindow.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.cbWallCountWindow.CheckedChanged += new System.EventHandler(this.cbWall_CheckedChanged);
			// 
			// tiWall
			// 
			this.tiWall.AttachedControl = this.tpWall;
			this.tiWall.Name = "tiWall";
			resources.ApplyResources(this.tiWall, "tiWall");
			// 
			// tpTimberFreePlate
			// 
			this.tpTimberFreePlate.Controls.Add(this.gpTimberFreePlate);
			resources.ApplyResources(this.tpTimberFreePlate, "tpTimberFreePlate");
			this.tpTimberFreePlate.Name = "tpTimberFreePlate";
			this.tpTimberFreePlate.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(253)))));
			this.tpTimberFreePlate.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(195)))), ((int)(((byte)(195)))));
			this.tpTimberFreePlate.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.tpTimberFreePlate.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
			this.tpTimberFreePlate.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
			this.tpTimberFreePlate.Style.GradientAngle = 90;
			this.tpTimberFreePlate.TabItem = this.tiTimberFreePlate;
			// 
			// gpTimberFreePlate
			// 
			this.gpTimberFreePlate.BackColor = System.Drawing.Color.Transparent;
			this.gpTimberFreePlate.CanvasColor = System.Drawing.SystemColors.Control;
			this.gpTimberFreePlate.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.gpTimberFreePlate.Controls.Add(this.cbTimberFreePlateDimension);
			this.gpTimberFreePlate.Controls.Add(this.cbTimberFreePlateCount);
			this.gpTimberFreePlate.Controls.Add(this.cbTimberFreePlateMaterial);
			resources.ApplyResources(this.gpTimberFreePlate, "gpTimberFreePlate");
			this.gpTimberFreePlate.Name = "gpTimberFreePlate";
			this.gpTimberFreePlate.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.gpTimberFreePlate.Style.BackColorGradientAngle = 90;
			this.gpTimberFreePlate.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.gpTimberFreePlate.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpTimberFreePlate.Style.BorderBottomWidth = 1;
			this.gpTimberFreePlate.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.gpTimberFreePlate.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpTimberFreePlate.Style.BorderLeftWidth = 1;
			this.gpTimberFreePlate.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpTimberFreePlate.Style.BorderRightWidth = 1;
			this.gpTimberFreePlate.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpTimberFreePlate.Style.BorderTopWidth = 1;
			this.gpTimberFreePlate.Style.CornerDiameter = 4;
			this.gpTimberFreePlate.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.gpTimberFreePlate.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.gpTimberFreePlate.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			this.gpTimberFreePlate.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.gpTimberFreePlate.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// cbTimberFreePlateDimension
			// 
			this.cbTimberFreePlateDimension.BackColor = System.Drawing.Color.Transparent;
			this.cbTimberFreePlateDimension.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.cbTimberFreePlateDimension, "cbTimberFreePlateDimension");
			this.cbTimberFreePlateDimension.Name = "cbTimberFreePlateDimension";
			this.cbTimberFreePlateDimension.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.cbTimberFreePlateDimension.CheckedChanged += new System.EventHandler(this.cbTimberFreePlate_CheckedChanged);
			// 
			// cbTimberFreePlateCount
			// 
			this.cbTimberFreePlateCount.BackColor = System.Drawing.Color.Transparent;
			this.cbTimberFreePlateCount.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.cbTimberFreePlateCount, "cbTimberFreePlateCount");
			this.cbTimberFreePlateCount.Name = "cbTimberFreePlateCount";
			this.cbTimberFreePlateCount.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.cbTimberFreePlateCount.CheckedChanged += new System.EventHandler(this.cbTimberFreePlate_CheckedChanged);
			// 
			// cbTimberFreePlateMaterial
			// 
			this.cbTimberFreePlateMaterial.BackColor = System.Drawing.Color.Transparent;
			this.cbTimberFreePlateMaterial.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.cbTimberFreePlateMaterial, "cbTimberFreePlateMaterial");
			this.cbTimberFreePlateMaterial.Name = "cbTimberFreePlateMaterial";
			this.cbTimberFreePlateMaterial.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.cbTimberFreePlateMaterial.CheckedChanged += new System.EventHandler(this.cbTimberFreePlate_CheckedChanged);
			// 
			// tiTimberFreePlate
			// 
			this.tiTimberFreePlate.AttachedControl = this.tpTimberFreePlate;
			this.tiTimberFreePlate.Name = "tiTimberFreePlate";
			resources.ApplyResources(this.tiTimberFreePlate, "tiTimberFreePlate");
			// 
			// tpRoofTile
			// 
			this.tpRoofTile.Controls.Add(this.gpRoofTile);
			resources.ApplyResources(this.tpRoofTile, "tpRoofTile");
			this.tpRoofTile.Name = "tpRoofTile";
			this.tpRoofTile.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(253)))));
			this.tpRoofTile.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(195)))), ((int)(((byte)(195)))));
			this.tpRoofTile.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.tpRoofTile.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
			this.tpRoofTile.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
			this.tpRoofTile.Style.GradientAngle = 90;
			this.tpRoofTile.TabItem = this.tiRoofTile;
			// 
			// gpRoofTile
			// 
			this.gpRoofTile.BackColor = System.Drawing.Color.Transparent;
			this.gpRoofTile.CanvasColor = System.Drawing.SystemColors.Control;
			this.gpRoofTile.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.gpRoofTile.Controls.Add(this.cbRoofTileName);
			this.gpRoofTile.Controls.Add(this.cbRoofTileAttr);
			this.gpRoofTile.Controls.Add(this.cbRoofTileWidth);
			resources.ApplyResources(this.gpRoofTile, "gpRoofTile");
			this.gpRoofTile.Name = "gpRoofTile";
			this.gpRoofTile.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.gpRoofTile.Style.BackColorGradientAngle = 90;
			this.gpRoofTile.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.gpRoofTile.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpRoofTile.Style.BorderBottomWidth = 1;
			this.gpRoofTile.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.gpRoofTile.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpRoofTile.Style.BorderLeftWidth = 1;
			this.gpRoofTile.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpRoofTile.Style.BorderRightWidth = 1;
			this.gpRoofTile.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpRoofTile.Style.BorderTopWidth = 1;
			this.gpRoofTile.Style.CornerDiameter = 4;
			this.gpRoofTile.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.gpRoofTile.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.gpRoofTile.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			this.gpRoofTile.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.gpRoofTile.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// cbRoofTileName
			// 
			this.cbRoofTileName.BackColor = System.Drawing.Color.Transparent;
			this.cbRoofTileName.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.cbRoofTileName, "cbRoofTileName");
			this.cbRoofTileName.Name = "cbRoofTileName";
			this.cbRoofTileName.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.cbRoofTileName.CheckedChanged += new System.EventHandler(this.cbRoofTile_CheckedChanged);
			// 
			// cbRoofTileAttr
			// 
			this.cbRoofTileAttr.BackColor = System.Drawing.Color.Transparent;
			this.cbRoofTileAttr.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.cbRoofTileAttr, "cbRoofTileAttr");
			this.cbRoofTileAttr.Name = "cbRoofTileAttr";
			this.cbRoofTileAttr.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.cbRoofTileAttr.CheckedChanged += new System.EventHandler(this.cbRoofTile_CheckedChanged);
			// 
			// cbRoofTileWidth
			// 
			this.cbRoofTileWidth.BackColor = System.Drawing.Color.Transparent;
			this.cbRoofTileWidth.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.cbRoofTileWidth, "cbRoofTileWidth");
			this.cbRoofTileWidth.Name = "cbRoofTileWidth";
			this.cbRoofTileWidth.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.cbRoofTileWidth.CheckedChanged += new System.EventHandler(this.cbRoofTile_CheckedChanged);
			// 
			// tiRoofTile
			// 
			this.tiRoofTile.AttachedControl = this.tpRoofTile;
			this.tiRoofTile.Name = "tiRoofTile";
			resources.ApplyResources(this.tiRoofTile, "tiRoofTile");
			// 
			// LegendeSettingsDlg
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.buttonCancelVisible = true;
			this.buttonFromStandardVisible = true;
			this.buttonStandardVisible = true;
			this.Controls.Add(this.tabCont);
			this.DoubleBuffered = true;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Name = "LegendeSettingsDlg";
			this.ShowIcon = false;
			this.Load += new System.EventHandler(this.LegendeSettingsDlg_Load);
			this.Controls.SetChildIndex(this.tabCont, 0);
			((System.ComponentModel.ISupportInitialize)(this.tabCont)).EndInit();
			this.tabCont.ResumeLayout(false);
			this.tpCeiling.ResumeLayout(false);
			this.gpCeiling.ResumeLayout(false);
			this.groupPanel4.ResumeLayout(false);
			this.tbRoof.ResumeLayout(false);
			this.gpRoof.ResumeLayout(false);
			this.gbRoofTileInRoof.ResumeLayout(false);
			this.tpWall.ResumeLayout(false);
			this.gpWall.ResumeLayout(false);
			this.groupPanel1.ResumeLayout(false);
			this.gpWinDoor.ResumeLayout(false);
			this.tpTimberFreePlate.ResumeLayout(false);
			this.gpTimberFreePlate.ResumeLayout(false);
			this.tpRoofTile.ResumeLayout(false);
			this.gpRoofTile.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

		private DevComponents.DotNetBar.TabControl tabCont;
		private DevComponents.DotNetBar.TabControlPanel tpWall;
		private DevComponents.DotNetBar.Controls.GroupPanel gpWinDoor;
		private DevComponents.DotNetBar.Controls.CheckBoxX cbWinDoorBorder;
		private DevComponents.DotNetBar.Controls.CheckBoxX cbWinDoorWindowBoard;
		private DevComponents.DotNetBar.Controls.CheckBoxX cbWinDoorFrame;
		private DevComponents.DotNetBar.Controls.CheckBoxX cbWinDoorWingRowCount;
		private DevComponents.DotNetBar.Controls.CheckBoxX cbWinDoorParapet;
		private DevComponents.DotNetBar.Controls.CheckBoxX cbWinDoorDimension;
		private DevComponents.DotNetBar.Controls.CheckBoxX cbWinDoorName;
		private DevComponents.DotNetBar.Controls.CheckBoxX cbWallCountDoor;
		private DevComponents.DotNetBar.Controls.CheckBoxX cbWallCountWindow;
		private DevComponents.DotNetBar.Controls.CheckBoxX cbWallMaterial;
		private DevComponents.DotNetBar.Controls.CheckBoxX cbWallDimension;
		private DevComponents.DotNetBar.Controls.CheckBoxX cbWallRaehm;
		private DevComponents.DotNetBar.Controls.CheckBoxX cbWallThreshold;
		private DevComponents.DotNetBar.Controls.CheckBoxX cbWallLayerName;
		private DevComponents.DotNetBar.Controls.CheckBoxX cbWallNum;
		private DevComponents.DotNetBar.TabItem tiWall;
		private DevComponents.DotNetBar.TabControlPanel tpCeiling;
		private DevComponents.DotNetBar.Controls.CheckBoxX cbCeilingReferenceLayer;
		private DevComponents.DotNetBar.Controls.CheckBoxX cbCeilingAngle;
		private DevComponents.DotNetBar.Controls.CheckBoxX cbCeilingDimension;
		private DevComponents.DotNetBar.Controls.CheckBoxX cbCeilingDimension1;
		private DevComponents.DotNetBar.Controls.CheckBoxX cbCeilingBoundaryElem;
		private DevComponents.DotNetBar.Controls.CheckBoxX cbCeilingElem;
		private DevComponents.DotNetBar.Controls.CheckBoxX cbCeilingMaterial;
		private DevComponents.DotNetBar.Controls.CheckBoxX cbCeilingOverhangRight;
		private DevComponents.DotNetBar.Controls.CheckBoxX cbCeilingOverhangLeft;
		private DevComponents.DotNetBar.Controls.CheckBoxX cbCeilingOverhangBack;
		private DevComponents.DotNetBar.Controls.CheckBoxX cbCeilingOverhangFront;
		private DevComponents.DotNetBar.Controls.CheckBoxX cbCeilingVersatz;
		private DevComponents.DotNetBar.Controls.CheckBoxX cbCeilingWidth;
		private DevComponents.DotNetBar.Controls.CheckBoxX cbCeilingTyp;
		private DevComponents.DotNetBar.Controls.CheckBoxX cbCeilingNum;
		private DevComponents.DotNetBar.TabItem tiCeiling;
		private DevComponents.DotNetBar.TabControlPanel tpTimberFreePlate;
		private DevComponents.DotNetBar.Controls.CheckBoxX cbTimberFreePlateCount;
		private DevComponents.DotNetBar.Controls.CheckBoxX cbTimberFreePlateMaterial;
		private DevComponents.DotNetBar.Controls.CheckBoxX cbTimberFreePlateDimension;
		private DevComponents.DotNetBar.TabItem tiTimberFreePlate;
		private DevComponents.DotNetBar.TabControlPanel tpRoofTile;
		private DevComponents.DotNetBar.Controls.CheckBoxX cbRoofTileAttr;
		private DevComponents.DotNetBar.Controls.CheckBoxX cbRoofTileWidth;
		private DevComponents.DotNetBar.Controls.CheckBoxX cbRoofTileName;
		private DevComponents.DotNetBar.TabItem tiRoofTile;
		private DevComponents.DotNetBar.TabControlPanel tbRoof;
		private DevComponents.DotNetBar.Controls.CheckBoxX cbRoofMaterial;
		private DevComponents.DotNetBar.Controls.CheckBoxX cbRoofDimension;
		private DevComponents.DotNetBar.Controls.CheckBoxX cbRoofSDBrettBreite;
		private DevComponents.DotNetBar.Controls.CheckBoxX cbRoofEindeckung;
		private DevComponents.DotNetBar.Controls.CheckBoxX cbRoofLattung;
		private DevComponents.DotNetBar.Controls.CheckBoxX cbRoofKonterlattung;
		private DevComponents.DotNetBar.Controls.CheckBoxX cbRoofDaemmung;
		private DevComponents.DotNetBar.Controls.CheckBoxX cbRoofRauhschalung;
		private DevComponents.DotNetBar.Controls.CheckBoxX cbRoofAngel;
		private DevComponents.DotNetBar.Controls.GroupPanel gbRoofTileInRoof;
		private DevComponents.DotNetBar.Controls.CheckBoxX cbRoofTileInRoofName;
		private DevComponents.DotNetBar.Controls.CheckBoxX cbRoofTileInRoofBoardWidth;
		private DevComponents.DotNetBar.Controls.CheckBoxX cbRoofTileInRoofFormwork;
		private DevComponents.DotNetBar.TabItem tiRoof;
		private DevComponents.DotNetBar.Controls.GroupPanel gpWall;
		private DevComponents.DotNetBar.Controls.CheckBoxX cbWallListDoors;
		private DevComponents.DotNetBar.Controls.CheckBoxX cbWallListWindows;
		private DevComponents.DotNetBar.Controls.GroupPanel gpTimberFreePlate;
		private DevComponents.DotNetBar.Controls.GroupPanel gpRoofTile;
		private DevComponents.DotNetBar.Controls.GroupPanel gpRoof;
		private DevComponents.DotNetBar.Controls.GroupPanel gpCeiling;
		private DevComponents.DotNetBar.Controls.GroupPanel groupPanel4;
		private DevComponents.DotNetBar.Controls.GroupPanel groupPanel1;
		private DevComponents.DotNetBar.Controls.CheckBoxX cbCeilingFiberDirection;
		private DevComponents.DotNetBar.Controls.CheckBoxX cbWallFiberDirection;
	}
}
