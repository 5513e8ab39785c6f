/*
 * Lays out tile-spacing lines on one roof surface of a crease and previews the result. Spacing is
 * either a fixed pitch or a pitch searched between a minimum and a maximum. On load, Compute walks
 * the project tree from the surface up to its crease, section and roof style, builds one merged
 * roof style and finds the sections to the left and right. FindSurfaceNumber fixes the surface's
 * place among its siblings, and SetVergeData reads the neighbours' overhangs. Most edits end in
 * InvalidateBuffer, whose CreateNcTreeBuffer recomputes the spacing, moves the neighbour overhangs
 * so whole or half tiles fit, regenerates the roof tree, inserts the grid lines and copies that
 * surface into the preview buffer. ReplaceComponents writes the regenerated tree back into the
 * project.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using MCppLink;
using MCppRoof;
using System.ComponentModel;
using System.Management;
using DevComponents.DotNetBar;
using BeaverDll;
using BeaverDll.Common;
using BeaverDll.View3D;
using BeaverDll.View3D.XModel;
using Beaver.Common;
using Beaver.Common.Roof;

namespace Beaver.Forms.Roof
{
	/// <summary>
	/// Zusammsenfassung für GridTileSpacing.
	/// </summary>
	public class GridTileSpacing : ComponentPreviewBaseDlg
	{
		#region Component Designer erstellte Variablen
		private System.Windows.Forms.Label labelEdgeDistanceRight;
		private System.Windows.Forms.Label labelEdgeDistanceLeft;
		private System.Windows.Forms.Label lbRacingMeasure;
		private DoubleEdit.DoubleBox dbRacingMeasure;
		private System.Windows.Forms.Label labelTileDistanceMax;
		private System.Windows.Forms.Label labelTileDistanceMin;
		private DoubleEdit.DoubleBox doubleBoxTileDistanceMin;
		private DoubleEdit.DoubleBox doubleBoxTileDistanceMax;
		private System.Windows.Forms.Label lbVergeRight;
		private System.Windows.Forms.Label lbVergeLeft;
		private DoubleEdit.DoubleBox dbVergeLeft;
		private DoubleEdit.DoubleBox dbVergeRight;
		private System.ComponentModel.Container components = null;
		private DoubleEdit.DoubleBox dbFixRacingLeft;
		private DoubleEdit.DoubleBox dbFixRacingRight;
		/// <summary>
		/// Working copy of the dialog parameters. The constructor replaces it with a clone of the
		/// project defaults, so edits here reach the defaults only when SaveAsStandard clones it
		/// back.
		/// </summary>
		private Beaver.Forms.Defaults.GridTileSpacingParam mParam = new Beaver.Forms.Defaults.GridTileSpacingParam();
		/// <summary>
		/// Tree IDs and positions resolved by Compute and FindSurfaceNumber, with -1 meaning not
		/// found yet. miSurNumber is the surface's index in min-X order and miSurfaceCount the
		/// number of sibling surfaces; together they decide which fixed edge spacings SetControls
		/// and CreateFixSpacing treat specially.
		/// </summary>
		private int miSurID = -1, miSurNumber = -1, miCreaseID = -1, miSectionID = -1, miSectionLeft = -1, miSectionRight = -1, mSurfaceLeftID = -1, mSurfaceRightID = -1, miSurfaceCount = -1;
		private System.Windows.Forms.Label labelTileCount;
		/// <summary>
		/// miCreaseNumber indexes the crease in both the merged roof style and the regenerated
		/// tree. mNewRoofStyleID is passed by ref to CreateFromRoofAss87. mRoofStyleID is the node
		/// ReplaceComponents replaces, and it is reset to -1 when it lies under a node of type
		/// 80200.
		/// </summary>
		private int miCreaseNumber = -1, mNewRoofStyleID = -1, mRoofStyleID = -1;

		/// <summary>
		/// Surface being spaced. It is first taken from mSurfaces and later replaced in
		/// CreateNcTreeBuffer by the matching surface of the regenerated tree, whose TreeID
		/// InvalidateBuffer displays.
		/// </summary>
		private RoofSurfaceW mSurface = null;
		/// <summary>
		/// Sibling tile surfaces of the crease, moved by FindSurfaceNumber into the section's
		/// reference-line frame.
		/// </summary>
		private RoofSurfaceCollection mSurfaces = null;

		/// <summary>
		/// Bounding-box corners of mSurface; all spacing math runs along X between mPMin.X and
		/// mPMax.X.
		/// </summary>
		private PolyPointW mPMin = null;
		private PolyPointW mPMax = null;

		/// <summary>
		/// Section node matrix. Its inverse maps surfaces into the section frame, and MultPoint
		/// maps box points back out for the view centre.
		/// </summary>
		private Matrix43 mMatRefline = null;

		/// <summary>
		/// Merged roof style built from the tree. It is recomputed and turned into mRoofTree on
		/// every preview, so overhang edits on its neighbour creases show up there.
		/// </summary>
		private RoofStyleW mRoofStyle = null;

		private bool mbIsFreeStyle = false;

		/// <summary>
		/// Sections whose reference lines meet the current section's start (before) and end
		/// (after). Their first crease carries the left and right overhangs this dialog adjusts.
		/// </summary>
		private RoofSectionW mSecBefor = null, mSecAfter = null;

		/// <summary>
		/// Crease of the current section. It supplies the eaves level and overhang for the
		/// dimension arrows and the batten data for the tile count shown.
		/// </summary>
		private RoofCreaseW mCrease = null;

		/// <summary>
		/// Roof tree regenerated from mRoofStyle on each preview. Grid lines are inserted here, and
		/// ReplaceComponents writes it back.
		/// </summary>
		private NCTreeStructW mRoofTree = null;

		/// <summary>
		/// Overhangs as read from the tree by SetVergeData; SetOverhangsback restores them for
		/// whichever overhang type is inactive.
		/// </summary>
		private double mdVergeLeft = 0, mdVergeRight = 0;
		private double mdBoardOverLeft = 0, mdBoardOverRight = 0;
		/// <summary>
		/// Overhangs last entered by the user, initially the tree values. ComputeFixSpacing adds
		/// its correction on top of these, so the user's value stays apart from the adjusted value
		/// shown.
		/// </summary>
		private double mdVergeLeftManuell = 0, mdVergeRightManuell = 0;
		private double mdBoardOverhangLeftManuell = 0, mdBoardOverhangRightManuell = 0;
		private DevComponents.DotNetBar.Controls.GroupPanel groupBoxEdgeDistance;
		private DevComponents.DotNetBar.Controls.GroupPanel gBRacing;
		private DevComponents.DotNetBar.Controls.GroupPanel gBRacingStart;
		private DevComponents.DotNetBar.Controls.CheckBoxX rbRacingCenter;
		private DevComponents.DotNetBar.Controls.CheckBoxX rbRacingRight;
		private DevComponents.DotNetBar.Controls.CheckBoxX rbRacingLeft;
		private DoubleEdit.DoubleBox dbTotalSpacing;
		private System.Windows.Forms.Label labelCountTile;
		private DevComponents.DotNetBar.Controls.CheckBoxX cbHalfTile;
		private DevComponents.DotNetBar.Controls.GroupPanel gbRacingTyp;
		private DevComponents.DotNetBar.Controls.CheckBoxX rbRacingCirca;
		private DevComponents.DotNetBar.Controls.CheckBoxX rbRacingFix;
		private DevComponents.DotNetBar.Controls.GroupPanel groupTileDistance;
		private DevComponents.DotNetBar.Controls.GroupPanel gbOverhangs;
		private DevComponents.DotNetBar.Controls.CheckBoxX rbBoardOverhang;
		private DevComponents.DotNetBar.Controls.CheckBoxX rbVerge;
		private DevComponents.DotNetBar.Controls.GroupPanel gbBoardOverhang;
		private DevComponents.DotNetBar.Controls.GroupPanel gbVerge;
		private System.Windows.Forms.Label lbTotalSpacing;
		private DoubleEdit.DoubleBox dbTileCount;
		private DoubleEdit.DoubleBox dbTileSpacingCount;
		private DoubleEdit.DoubleBox dbBoardOverhangRight;
		private System.Windows.Forms.Label lbBoardOverhangRight;
		private System.Windows.Forms.Label lbBoardOverhangLeft;
		private DoubleEdit.DoubleBox dbBoardOverhangLeft;
		private System.Windows.Forms.Label labelTileCountHelpText;

		/// <summary>
		/// Set by Compute when the section's parent node has machine number 80112; SetControls then
		/// clears both fixed edge spacings.
		/// </summary>
		private bool mbIsHip = false;

		#endregion
		#region Construction
		/// <summary>
		/// Stores the surface ID and seeds mParam from the project defaults, then overrides its
		/// pitch fields from the section's tile width before the controls are created. If the base
		/// constructor left mMdiParent unset, the constructor returns before building any controls.
		/// </summary>
		public GridTileSpacing(MDIParent parent, ChildViewBase ChildView, int SurfaceID):
			base(parent, ChildView)
        {
			if(mMdiParent == null)
			{
				return;
			}
            miSurID = SurfaceID;
            mParam = Beaver.Forms.Defaults.GridTileSpacingParam.Clone(parent.project.defaultValues.mGridTileSpacingDlg);
            // Must run after mParam is cloned, because it overwrites mParam's pitch and edge
            // fields. It reads only the project tree, so it can run before InitializeComponent.
            SetTileWidthToParam();
			
            InitializeComponent();
        }
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Builds the layout from resources. The Enter handlers of the measurement boxes show
        /// dimension arrows, and the Leave handlers push edited values into mParam or the neighbour
        /// creases. rbRacingFix, rbRacingLeft and rbVerge start checked, and only rbRacingCirca is
        /// wired to Click_RadioRacingTyp, so it alone switches the spacing type.
        /// </summary>
        private void InitializeComponent()
        {
		    System.ComponentModel.ComponentResourceManager Resources = new System.ComponentModel.ComponentResourceManager(typeof(GridTileSpacing));
            this.labelEdgeDistanceRight = new System.Windows.Forms.Label();
            this.labelEdgeDistanceLeft = new System.Windows.Forms.Label();
            this.dbFixRacingLeft = new DoubleEdit.DoubleBox();
            this.dbFixRacingRight = new DoubleEdit.DoubleBox();
            this.lbRacingMeasure = new System.Windows.Forms.Label();
            this.dbRacingMeasure = new DoubleEdit.DoubleBox();
            this.labelTileDistanceMax = new System.Windows.Forms.Label();
            this.labelTileDistanceMin = new System.Windows.Forms.Label();
            this.doubleBoxTileDistanceMin = new DoubleEdit.DoubleBox();
            this.doubleBoxTileDistanceMax = new DoubleEdit.DoubleBox();
            this.labelTileCount = new System.Windows.Forms.Label();
            this.dbVergeRight = new DoubleEdit.DoubleBox();
            this.lbVergeRight = new System.Windows.Forms.Label();
            this.lbVergeLeft = new System.Windows.Forms.Label();
            this.dbVergeLeft = new DoubleEdit.DoubleBox();
            this.dbTotalSpacing = new DoubleEdit.DoubleBox();
            this.labelCountTile = new System.Windows.Forms.Label();
            this.lbTotalSpacing = new System.Windows.Forms.Label();
            this.dbTileCount = new DoubleEdit.DoubleBox();
            this.dbTileSpacingCount = new DoubleEdit.DoubleBox();
            this.dbBoardOverhangRight = new DoubleEdit.DoubleBox();
            this.lbBoardOverhangRight = new System.Windows.Forms.Label();
            this.lbBoardOverhangLeft = new System.Windows.Forms.Label();
            this.dbBoardOverhangLeft = new DoubleEdit.DoubleBox();
            this.labelTileCountHelpText = new System.Windows.Forms.Label();
            this.groupBoxEdgeDistance = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.gBRacing = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.gBRacingStart = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.rbRacingCenter = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rbRacingRight = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rbRacingLeft = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.groupTileDistance = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.cbHalfTile = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.gbRacingTyp = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.rbRacingCirca = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rbRacingFix = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.gbOverhangs = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.gbBoardOverhang = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.gbVerge = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.rbBoardOverhang = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rbVerge = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.groupBoxEdgeDistance.SuspendLayout();
            this.gBRacing.SuspendLayout();
            this.gBRacingStart.SuspendLayout();
            this.groupTileDistance.SuspendLayout();
            this.gbRacingTyp.SuspendLayout();
            this.gbOverhangs.SuspendLayout();
            this.gbBoardOverhang.SuspendLayout();
            this.gbVerge.SuspendLayout();
            this.SuspendLayout();
            // 
            // beaverView3DControl1
            // 
            Resources.ApplyResources(this.beaverView3DControl1, "beaverView3DControl1");
            this.beaverView3DControl1.objectOrigin = new BeaverDll.Common.fXYZ();
            this.beaverView3DControl1.visualDirection = new BeaverDll.Common.VisualAngles();
            // 
            // labelEdgeDistanceRight
            // 
            this.labelEdgeDistanceRight.BackColor = System.Drawing.Color.Transparent;
            Resources.ApplyResources(this.labelEdgeDistanceRight, "labelEdgeDistanceRight");
            this.labelEdgeDistanceRight.Name = "labelEdgeDistanceRight";
            // 
            // labelEdgeDistanceLeft
            // 
            this.labelEdgeDistanceLeft.BackColor = System.Drawing.Color.Transparent;
            Resources.ApplyResources(this.labelEdgeDistanceLeft, "labelEdgeDistanceLeft");
            this.labelEdgeDistanceLeft.Name = "labelEdgeDistanceLeft";
            // 
            // dbFixRacingLeft
            // 
            this.dbFixRacingLeft.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dbFixRacingLeft.decimalPlaces = 0;
            this.dbFixRacingLeft.dValue = 0;
            Resources.ApplyResources(this.dbFixRacingLeft, "dbFixRacingLeft");
            this.dbFixRacingLeft.MeasureTyp = DoubleEdit.eMeasureTyp.millimeter;
            this.dbFixRacingLeft.Name = "dbFixRacingLeft";
            this.dbFixRacingLeft.Enter += new System.EventHandler(this.ShowDimline_Enter);
            this.dbFixRacingLeft.Leave += new System.EventHandler(this.dbFixRacingLeft_Leave);
            // 
            // dbFixRacingRight
            // 
            this.dbFixRacingRight.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dbFixRacingRight.decimalPlaces = 0;
            this.dbFixRacingRight.dValue = 0;
            Resources.ApplyResources(this.dbFixRacingRight, "dbFixRacingRight");
            this.dbFixRacingRight.MeasureTyp = DoubleEdit.eMeasureTyp.millimeter;
            this.dbFixRacingRight.Name = "dbFixRacingRight";
            this.dbFixRacingRight.Enter += new System.EventHandler(this.ShowDimline_Enter);
            this.dbFixRacingRight.Leave += new System.EventHandler(this.dbFixRacingRight_Leave);
            // 
            // lbRacingMeasure
            // 
            this.lbRacingMeasure.BackColor = System.Drawing.Color.Transparent;
            Resources.ApplyResources(this.lbRacingMeasure, "lbRacingMeasure");
            this.lbRacingMeasure.Name = "lbRacingMeasure";
            // 
            // dbRacingMeasure
            // 
            this.dbRacingMeasure.BackColor = System.Drawing.SystemColors.Window;
            this.dbRacingMeasure.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dbRacingMeasure.decimalPlaces = 0;
            this.dbRacingMeasure.dValue = 0;
            this.dbRacingMeasure.ForeColor = System.Drawing.SystemColors.WindowText;
            Resources.ApplyResources(this.dbRacingMeasure, "dbRacingMeasure");
            this.dbRacingMeasure.MeasureTyp = DoubleEdit.eMeasureTyp.millimeter;
            this.dbRacingMeasure.Name = "dbRacingMeasure";
            this.dbRacingMeasure.Enter += new System.EventHandler(this.ShowDimline_Enter);
            this.dbRacingMeasure.Leave += new System.EventHandler(this.dbRacingMeasure_Leave);
            // 
            // labelTileDistanceMax
            // 
            this.labelTileDistanceMax.BackColor = System.Drawing.Color.Transparent;
            Resources.ApplyResources(this.labelTileDistanceMax, "labelTileDistanceMax");
            this.labelTileDistanceMax.Name = "labelTileDistanceMax";
            // 
            // labelTileDistanceMin
            // 
            this.labelTileDistanceMin.BackColor = System.Drawing.Color.Transparent;
            Resources.ApplyResources(this.labelTileDistanceMin, "labelTileDistanceMin");
            this.labelTileDistanceMin.Name = "labelTileDistanceMin";
            // 
            // doubleBoxTileDistanceMin
            // 
            this.doubleBoxTileDistanceMin.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxTileDistanceMin.decimalPlaces = 0;
            this.doubleBoxTileDistanceMin.dValue = 0;
            Resources.ApplyResources(this.doubleBoxTileDistanceMin, "doubleBoxTileDistanceMin");
            this.doubleBoxTileDistanceMin.MeasureTyp = DoubleEdit.eMeasureTyp.millimeter;
            this.doubleBoxTileDistanceMin.Name = "doubleBoxTileDistanceMin";
            this.doubleBoxTileDistanceMin.Leave += new System.EventHandler(this.doubleBoxTileDistanceMin_Leave);
            // 
            // doubleBoxTileDistanceMax
            // 
            this.doubleBoxTileDistanceMax.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxTileDistanceMax.decimalPlaces = 0;
            this.doubleBoxTileDistanceMax.dValue = 0;
            Resources.ApplyResources(this.doubleBoxTileDistanceMax, "doubleBoxTileDistanceMax");
            this.doubleBoxTileDistanceMax.MeasureTyp = DoubleEdit.eMeasureTyp.millimeter;
            this.doubleBoxTileDistanceMax.Name = "doubleBoxTileDistanceMax";
            this.doubleBoxTileDistanceMax.Leave += new System.EventHandler(this.doubleBoxTileDistanceMax_Leave);
            // 
            // labelTileCount
            // 
            Resources.ApplyResources(this.labelTileCount, "labelTileCount");
            this.labelTileCount.Name = "labelTileCount";
            this.labelTileCount.UseMnemonic = false;
            // 
            // dbVergeRight
            // 
            this.dbVergeRight.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dbVergeRight.decimalPlaces = 0;
            this.dbVergeRight.dValue = 0;
            Resources.ApplyResources(this.dbVergeRight, "dbVergeRight");
            this.dbVergeRight.MeasureTyp = DoubleEdit.eMeasureTyp.millimeter;
            this.dbVergeRight.Name = "dbVergeRight";
            this.dbVergeRight.Enter += new System.EventHandler(this.ShowDimline_Enter);
            this.dbVergeRight.Leave += new System.EventHandler(this.dbVergeRight_Leave);
            // 
            // lbVergeRight
            // 
            this.lbVergeRight.BackColor = System.Drawing.Color.Transparent;
            Resources.ApplyResources(this.lbVergeRight, "lbVergeRight");
            this.lbVergeRight.Name = "lbVergeRight";
            // 
            // lbVergeLeft
            // 
            this.lbVergeLeft.BackColor = System.Drawing.Color.Transparent;
            Resources.ApplyResources(this.lbVergeLeft, "lbVergeLeft");
            this.lbVergeLeft.Name = "lbVergeLeft";
            // 
            // dbVergeLeft
            // 
            this.dbVergeLeft.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dbVergeLeft.decimalPlaces = 0;
            this.dbVergeLeft.dValue = 0;
            Resources.ApplyResources(this.dbVergeLeft, "dbVergeLeft");
            this.dbVergeLeft.MeasureTyp = DoubleEdit.eMeasureTyp.millimeter;
            this.dbVergeLeft.Name = "dbVergeLeft";
            this.dbVergeLeft.Enter += new System.EventHandler(this.ShowDimline_Enter);
            this.dbVergeLeft.Leave += new System.EventHandler(this.dbVergeLeft_Leave);
            // 
            // dbTotalSpacing
            // 
            this.dbTotalSpacing.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dbTotalSpacing.decimalPlaces = 0;
            this.dbTotalSpacing.dValue = 0;
            Resources.ApplyResources(this.dbTotalSpacing, "dbTotalSpacing");
            this.dbTotalSpacing.MeasureTyp = DoubleEdit.eMeasureTyp.none;
            this.dbTotalSpacing.Name = "dbTotalSpacing";
            this.dbTotalSpacing.ReadOnly = true;
            this.dbTotalSpacing.Leave += new System.EventHandler(this.dbTotalSpacing_Leave);
            // 
            // labelCountTile
            // 
            Resources.ApplyResources(this.labelCountTile, "labelCountTile");
            this.labelCountTile.Name = "labelCountTile";
            // 
            // lbTotalSpacing
            // 
            Resources.ApplyResources(this.lbTotalSpacing, "lbTotalSpacing");
            this.lbTotalSpacing.Name = "lbTotalSpacing";
            // 
            // dbTileCount
            // 
            this.dbTileCount.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dbTileCount.decimalPlaces = 0;
            this.dbTileCount.dValue = 0;
            Resources.ApplyResources(this.dbTileCount, "dbTileCount");
            this.dbTileCount.MeasureTyp = DoubleEdit.eMeasureTyp.none;
            this.dbTileCount.Name = "dbTileCount";
            this.dbTileCount.ReadOnly = true;
            this.dbTileCount.Leave += new System.EventHandler(this.dbTileCount_Leave);
            // 
            // dbTileSpacingCount
            // 
            this.dbTileSpacingCount.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dbTileSpacingCount.decimalPlaces = 0;
            this.dbTileSpacingCount.dValue = 0;
            Resources.ApplyResources(this.dbTileSpacingCount, "dbTileSpacingCount");
            this.dbTileSpacingCount.MeasureTyp = DoubleEdit.eMeasureTyp.none;
            this.dbTileSpacingCount.Name = "dbTileSpacingCount";
            this.dbTileSpacingCount.ReadOnly = true;
            this.dbTileSpacingCount.Leave += new System.EventHandler(this.dbTileSpacingCount_Leave);
            // 
            // dbBoardOverhangRight
            // 
            this.dbBoardOverhangRight.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dbBoardOverhangRight.decimalPlaces = 0;
            this.dbBoardOverhangRight.dValue = 0;
            Resources.ApplyResources(this.dbBoardOverhangRight, "dbBoardOverhangRight");
            this.dbBoardOverhangRight.MeasureTyp = DoubleEdit.eMeasureTyp.millimeter;
            this.dbBoardOverhangRight.Name = "dbBoardOverhangRight";
            this.dbBoardOverhangRight.Enter += new System.EventHandler(this.ShowDimline_Enter);
            this.dbBoardOverhangRight.Leave += new System.EventHandler(this.dbBoardOverhangRight_Leave);
            // 
            // lbBoardOverhangRight
            // 
            this.lbBoardOverhangRight.BackColor = System.Drawing.Color.Transparent;
            Resources.ApplyResources(this.lbBoardOverhangRight, "lbBoardOverhangRight");
            this.lbBoardOverhangRight.Name = "lbBoardOverhangRight";
            // 
            // lbBoardOverhangLeft
            // 
            this.lbBoardOverhangLeft.BackColor = System.Drawing.Color.Transparent;
            Resources.ApplyResources(this.lbBoardOverhangLeft, "lbBoardOverhangLeft");
            this.lbBoardOverhangLeft.Name = "lbBoardOverhangLeft";
            // 
            // dbBoardOverhangLeft
            // 
            this.dbBoardOverhangLeft.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dbBoardOverhangLeft.decimalPlaces = 0;
            this.dbBoardOverhangLeft.dValue = 0;
            Resources.ApplyResources(this.dbBoardOverhangLeft, "dbBoardOverhangLeft");
            this.dbBoardOverhangLeft.MeasureTyp = DoubleEdit.eMeasureTyp.millimeter;
            this.dbBoardOverhangLeft.Name = "dbBoardOverhangLeft";
            this.dbBoardOverhangLeft.Enter += new System.EventHandler(this.ShowDimline_Enter);
            this.dbBoardOverhangLeft.Leave += new System.EventHandler(this.dbBoardOverhangLeft_Leave);
            // 
            // labelTileCountHelpText
            // 
            Resources.ApplyResources(this.labelTileCountHelpText, "labelTileCountHelpText");
            this.labelTileCountHelpText.Name = "labelTileCountHelpText";
            // 
            // groupBoxEdgeDistance
            // 
            this.groupBoxEdgeDistance.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupBoxEdgeDistance.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.groupBoxEdgeDistance.Controls.Add(this.labelEdgeDistanceRight);
            this.groupBoxEdgeDistance.Controls.Add(this.labelEdgeDistanceLeft);
            this.groupBoxEdgeDistance.Controls.Add(this.dbFixRacingRight);
            this.groupBoxEdgeDistance.Controls.Add(this.dbFixRacingLeft);
            Resources.ApplyResources(this.groupBoxEdgeDistance, "groupBoxEdgeDistance");
            this.groupBoxEdgeDistance.Name = "groupBoxEdgeDistance";
            // 
            // 
            // 
            this.groupBoxEdgeDistance.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupBoxEdgeDistance.Style.BackColorGradientAngle = 90;
            this.groupBoxEdgeDistance.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupBoxEdgeDistance.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxEdgeDistance.Style.BorderBottomWidth = 1;
            this.groupBoxEdgeDistance.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupBoxEdgeDistance.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxEdgeDistance.Style.BorderLeftWidth = 1;
            this.groupBoxEdgeDistance.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxEdgeDistance.Style.BorderRightWidth = 1;
            this.groupBoxEdgeDistance.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxEdgeDistance.Style.BorderTopWidth = 1;
            this.groupBoxEdgeDistance.Style.CornerDiameter = 4;
            this.groupBoxEdgeDistance.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupBoxEdgeDistance.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupBoxEdgeDistance.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.groupBoxEdgeDistance.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.groupBoxEdgeDistance.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // gBRacing
            // 
            this.gBRacing.CanvasColor = System.Drawing.SystemColors.Control;
            this.gBRacing.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.gBRacing.Controls.Add(this.gBRacingStart);
            this.gBRacing.Controls.Add(this.groupTileDistance);
            this.gBRacing.Controls.Add(this.cbHalfTile);
            this.gBRacing.Controls.Add(this.lbRacingMeasure);
            this.gBRacing.Controls.Add(this.dbRacingMeasure);
            this.gBRacing.Controls.Add(this.gbRacingTyp);
            Resources.ApplyResources(this.gBRacing, "gBRacing");
            this.gBRacing.Name = "gBRacing";
            // 
            // 
            // 
            this.gBRacing.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gBRacing.Style.BackColorGradientAngle = 90;
            this.gBRacing.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gBRacing.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gBRacing.Style.BorderBottomWidth = 1;
            this.gBRacing.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gBRacing.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gBRacing.Style.BorderLeftWidth = 1;
            this.gBRacing.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gBRacing.Style.BorderRightWidth = 1;
            this.gBRacing.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gBRacing.Style.BorderTopWidth = 1;
            this.gBRacing.Style.CornerDiameter = 4;
            this.gBRacing.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gBRacing.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gBRacing.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.gBRacing.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.gBRacing.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // gBRacingStart
            // 
            this.gBRacingStart.CanvasColor = System.Drawing.SystemColors.Control;
            this.gBRacingStart.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.gBRacingStart.Controls.Add(this.rbRacingCenter);
            this.gBRacingStart.Controls.Add(this.rbRacingRight);
            this.gBRacingStart.Controls.Add(this.rbRacingLeft);
            Resources.ApplyResources(this.gBRacingStart, "gBRacingStart");
            this.gBRacingStart.Name = "gBRacingStart";
            // 
            // 
            // 
            this.gBRacingStart.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gBRacingStart.Style.BackColorGradientAngle = 90;
            this.gBRacingStart.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gBRacingStart.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gBRacingStart.Style.BorderBottomWidth = 1;
            this.gBRacingStart.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gBRacingStart.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gBRacingStart.Style.BorderLeftWidth = 1;
            this.gBRacingStart.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gBRacingStart.Style.BorderRightWidth = 1;
            this.gBRacingStart.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gBRacingStart.Style.BorderTopWidth = 1;
            this.gBRacingStart.Style.CornerDiameter = 4;
            this.gBRacingStart.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gBRacingStart.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gBRacingStart.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gBRacingStart.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.gBRacingStart.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.gBRacingStart.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // rbRacingCenter
            // 
            this.rbRacingCenter.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.rbRacingCenter.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbRacingCenter.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            Resources.ApplyResources(this.rbRacingCenter, "rbRacingCenter");
            this.rbRacingCenter.Name = "rbRacingCenter";
            this.rbRacingCenter.TabStop = false;
            this.rbRacingCenter.CheckedChanged += new System.EventHandler(this.Click_RacingPosition);
            // 
            // rbRacingRight
            // 
            this.rbRacingRight.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.rbRacingRight.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbRacingRight.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            Resources.ApplyResources(this.rbRacingRight, "rbRacingRight");
            this.rbRacingRight.Name = "rbRacingRight";
            this.rbRacingRight.TabStop = false;
            this.rbRacingRight.CheckedChanged += new System.EventHandler(this.Click_RacingPosition);
            // 
            // rbRacingLeft
            // 
            this.rbRacingLeft.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.rbRacingLeft.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbRacingLeft.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.rbRacingLeft.Checked = true;
            this.rbRacingLeft.CheckState = System.Windows.Forms.CheckState.Checked;
            this.rbRacingLeft.CheckValue = "Y";
            Resources.ApplyResources(this.rbRacingLeft, "rbRacingLeft");
            this.rbRacingLeft.Name = "rbRacingLeft";
            this.rbRacingLeft.TabStop = false;
            this.rbRacingLeft.CheckedChanged += new System.EventHandler(this.Click_RacingPosition);
            // 
            // groupTileDistance
            // 
            this.groupTileDistance.BackColor = System.Drawing.Color.Transparent;
            this.groupTileDistance.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupTileDistance.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.groupTileDistance.Controls.Add(this.labelTileDistanceMax);
            this.groupTileDistance.Controls.Add(this.labelTileDistanceMin);
            this.groupTileDistance.Controls.Add(this.doubleBoxTileDistanceMax);
            this.groupTileDistance.Controls.Add(this.doubleBoxTileDistanceMin);
            Resources.ApplyResources(this.groupTileDistance, "groupTileDistance");
            this.groupTileDistance.Name = "groupTileDistance";
            // 
            // 
            // 
            this.groupTileDistance.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupTileDistance.Style.BackColorGradientAngle = 90;
            this.groupTileDistance.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupTileDistance.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupTileDistance.Style.BorderBottomWidth = 1;
            this.groupTileDistance.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupTileDistance.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupTileDistance.Style.BorderLeftWidth = 1;
            this.groupTileDistance.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupTileDistance.Style.BorderRightWidth = 1;
            this.groupTileDistance.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupTileDistance.Style.BorderTopWidth = 1;
            this.groupTileDistance.Style.CornerDiameter = 4;
            this.groupTileDistance.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupTileDistance.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupTileDistance.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupTileDistance.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.groupTileDistance.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.groupTileDistance.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // cbHalfTile
            // 
            this.cbHalfTile.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.cbHalfTile.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            Resources.ApplyResources(this.cbHalfTile, "cbHalfTile");
            this.cbHalfTile.Name = "cbHalfTile";
            this.cbHalfTile.TabStop = false;
            this.cbHalfTile.CheckedChanged += new System.EventHandler(this.cbHalfTile_CheckedChanged);
            // 
            // gbRacingTyp
            // 
            this.gbRacingTyp.BackColor = System.Drawing.Color.Transparent;
            this.gbRacingTyp.CanvasColor = System.Drawing.SystemColors.Control;
            this.gbRacingTyp.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.gbRacingTyp.Controls.Add(this.rbRacingCirca);
            this.gbRacingTyp.Controls.Add(this.rbRacingFix);
            Resources.ApplyResources(this.gbRacingTyp, "gbRacingTyp");
            this.gbRacingTyp.Name = "gbRacingTyp";
            // 
            // 
            // 
            this.gbRacingTyp.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gbRacingTyp.Style.BackColorGradientAngle = 90;
            this.gbRacingTyp.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gbRacingTyp.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbRacingTyp.Style.BorderBottomWidth = 1;
            this.gbRacingTyp.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gbRacingTyp.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbRacingTyp.Style.BorderLeftWidth = 1;
            this.gbRacingTyp.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbRacingTyp.Style.BorderRightWidth = 1;
            this.gbRacingTyp.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbRacingTyp.Style.BorderTopWidth = 1;
            this.gbRacingTyp.Style.CornerDiameter = 4;
            this.gbRacingTyp.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gbRacingTyp.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gbRacingTyp.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gbRacingTyp.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.gbRacingTyp.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.gbRacingTyp.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // rbRacingCirca
            // 
            this.rbRacingCirca.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.rbRacingCirca.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbRacingCirca.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            Resources.ApplyResources(this.rbRacingCirca, "rbRacingCirca");
            this.rbRacingCirca.Name = "rbRacingCirca";
            this.rbRacingCirca.TabStop = false;
            this.rbRacingCirca.CheckedChanged += new System.EventHandler(this.Click_RadioRacingTyp);
            // 
            // rbRacingFix
            // 
            this.rbRacingFix.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.rbRacingFix.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbRacingFix.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.rbRacingFix.Checked = true;
            this.rbRacingFix.CheckState = System.Windows.Forms.CheckState.Checked;
            this.rbRacingFix.CheckValue = "Y";
            Resources.ApplyResources(this.rbRacingFix, "rbRacingFix");
            this.rbRacingFix.Name = "rbRacingFix";
            this.rbRacingFix.TabStop = false;
            // 
            // gbOverhangs
            // 
            this.gbOverhangs.CanvasColor = System.Drawing.SystemColors.Control;
            this.gbOverhangs.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.gbOverhangs.Controls.Add(this.gbBoardOverhang);
            this.gbOverhangs.Controls.Add(this.gbVerge);
            this.gbOverhangs.Controls.Add(this.rbBoardOverhang);
            this.gbOverhangs.Controls.Add(this.rbVerge);
            Resources.ApplyResources(this.gbOverhangs, "gbOverhangs");
            this.gbOverhangs.Name = "gbOverhangs";
            // 
            // 
            // 
            this.gbOverhangs.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gbOverhangs.Style.BackColorGradientAngle = 90;
            this.gbOverhangs.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gbOverhangs.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbOverhangs.Style.BorderBottomWidth = 1;
            this.gbOverhangs.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gbOverhangs.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbOverhangs.Style.BorderLeftWidth = 1;
            this.gbOverhangs.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbOverhangs.Style.BorderRightWidth = 1;
            this.gbOverhangs.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbOverhangs.Style.BorderTopWidth = 1;
            this.gbOverhangs.Style.CornerDiameter = 4;
            this.gbOverhangs.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gbOverhangs.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gbOverhangs.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.gbOverhangs.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.gbOverhangs.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // gbBoardOverhang
            // 
            this.gbBoardOverhang.BackColor = System.Drawing.Color.Transparent;
            this.gbBoardOverhang.CanvasColor = System.Drawing.SystemColors.Control;
            this.gbBoardOverhang.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.gbBoardOverhang.Controls.Add(this.dbBoardOverhangRight);
            this.gbBoardOverhang.Controls.Add(this.lbBoardOverhangLeft);
            this.gbBoardOverhang.Controls.Add(this.lbBoardOverhangRight);
            this.gbBoardOverhang.Controls.Add(this.dbBoardOverhangLeft);
            Resources.ApplyResources(this.gbBoardOverhang, "gbBoardOverhang");
            this.gbBoardOverhang.Name = "gbBoardOverhang";
            // 
            // 
            // 
            this.gbBoardOverhang.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gbBoardOverhang.Style.BackColorGradientAngle = 90;
            this.gbBoardOverhang.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gbBoardOverhang.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbBoardOverhang.Style.BorderBottomWidth = 1;
            this.gbBoardOverhang.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gbBoardOverhang.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbBoardOverhang.Style.BorderLeftWidth = 1;
            this.gbBoardOverhang.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbBoardOverhang.Style.BorderRightWidth = 1;
            this.gbBoardOverhang.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbBoardOverhang.Style.BorderTopWidth = 1;
            this.gbBoardOverhang.Style.CornerDiameter = 4;
            this.gbBoardOverhang.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gbBoardOverhang.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gbBoardOverhang.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gbBoardOverhang.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.gbBoardOverhang.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.gbBoardOverhang.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // gbVerge
            // 
            this.gbVerge.BackColor = System.Drawing.Color.Transparent;
            this.gbVerge.CanvasColor = System.Drawing.SystemColors.Control;
            this.gbVerge.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.gbVerge.Controls.Add(this.dbVergeRight);
            this.gbVerge.Controls.Add(this.lbVergeLeft);
            this.gbVerge.Controls.Add(this.lbVergeRight);
            this.gbVerge.Controls.Add(this.dbVergeLeft);
            Resources.ApplyResources(this.gbVerge, "gbVerge");
            this.gbVerge.Name = "gbVerge";
            // 
            // 
            // 
            this.gbVerge.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gbVerge.Style.BackColorGradientAngle = 90;
            this.gbVerge.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gbVerge.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbVerge.Style.BorderBottomWidth = 1;
            this.gbVerge.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gbVerge.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbVerge.Style.BorderLeftWidth = 1;
            this.gbVerge.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbVerge.Style.BorderRightWidth = 1;
            this.gbVerge.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbVerge.Style.BorderTopWidth = 1;
            this.gbVerge.Style.CornerDiameter = 4;
            this.gbVerge.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gbVerge.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gbVerge.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gbVerge.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.gbVerge.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.gbVerge.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // rbBoardOverhang
            // 
            this.rbBoardOverhang.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.rbBoardOverhang.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbBoardOverhang.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            Resources.ApplyResources(this.rbBoardOverhang, "rbBoardOverhang");
            this.rbBoardOverhang.Name = "rbBoardOverhang";
            this.rbBoardOverhang.TabStop = false;
            this.rbBoardOverhang.Click += new System.EventHandler(this.rbOverhang_Click);
            // 
            // rbVerge
            // 
            this.rbVerge.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.rbVerge.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbVerge.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.rbVerge.Checked = true;
            this.rbVerge.CheckState = System.Windows.Forms.CheckState.Checked;
            this.rbVerge.CheckValue = "Y";
            Resources.ApplyResources(this.rbVerge, "rbVerge");
            this.rbVerge.Name = "rbVerge";
            this.rbVerge.TabStop = false;
            this.rbVerge.Click += new System.EventHandler(this.rbOverhang_Click);
            // 
            // GridTileSpacing
            // 
            Resources.ApplyResources(this, "$this");
            this.Controls.Add(this.gbOverhangs);
            this.Controls.Add(this.gBRacing);
            this.Controls.Add(this.groupBoxEdgeDistance);
            this.Controls.Add(this.labelTileCountHelpText);
            this.Controls.Add(this.dbTileSpacingCount);
            this.Controls.Add(this.dbTileCount);
            this.Controls.Add(this.dbTotalSpacing);
            this.Controls.Add(this.lbTotalSpacing);
            this.Controls.Add(this.labelTileCount);
            this.Controls.Add(this.labelCountTile);
            this.Name = "GridTileSpacing";
            this.Load += new System.EventHandler(this.GridTileSpacing_Load);
            this.Controls.SetChildIndex(this.labelCountTile, 0);
            this.Controls.SetChildIndex(this.labelTileCount, 0);
            this.Controls.SetChildIndex(this.lbTotalSpacing, 0);
            this.Controls.SetChildIndex(this.dbTotalSpacing, 0);
            this.Controls.SetChildIndex(this.beaverView3DControl1, 0);
            this.Controls.SetChildIndex(this.dbTileCount, 0);
            this.Controls.SetChildIndex(this.dbTileSpacingCount, 0);
            this.Controls.SetChildIndex(this.labelTileCountHelpText, 0);
            this.Controls.SetChildIndex(this.groupBoxEdgeDistance, 0);
            this.Controls.SetChildIndex(this.gBRacing, 0);
            this.Controls.SetChildIndex(this.gbOverhangs, 0);
            this.groupBoxEdgeDistance.ResumeLayout(false);
            this.groupBoxEdgeDistance.PerformLayout();
            this.gBRacing.ResumeLayout(false);
            this.gBRacing.PerformLayout();
            this.gBRacingStart.ResumeLayout(false);
            this.groupTileDistance.ResumeLayout(false);
            this.groupTileDistance.PerformLayout();
            this.gbRacingTyp.ResumeLayout(false);
            this.gbOverhangs.ResumeLayout(false);
            this.gbBoardOverhang.ResumeLayout(false);
            this.gbBoardOverhang.PerformLayout();
            this.gbVerge.ResumeLayout(false);
            this.gbVerge.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

		/// <summary>
		/// Resolves the tree context first and closes the dialog at once if that fails. Otherwise
		/// it fills the controls from mParam, enables them per mode and builds the preview.
		/// mbFirstCall is cleared only after SetControls, so the CheckedChanged events raised there
		/// are ignored by Click_RacingPosition.
		/// </summary>
		private void GridTileSpacing_Load(object sender, System.EventArgs e)
		{
			if(! Compute())
			{
				this.Close();
				return;
			}
			SetControls();
			ShowControls();
			InvalidateBuffer();

			mbFirstCall = false;
					

		}

		/// <summary>
		/// Each Leave handler copies the box value into mParam only when it differs, so tabbing
		/// through unchanged fields does not trigger the full rebuild in InvalidateBuffer.
		/// </summary>
		private void dbFixRacingRight_Leave(object sender, System.EventArgs e)
		{
			if(this.dbFixRacingRight.IsNotEqual(mParam.mdFixSpacingRight))
			{
				mParam.mdFixSpacingRight = this.dbFixRacingRight.dValue;
				InvalidateBuffer();
			}
		}

		/// <summary>
		/// Left fixed edge spacing; the line builders read it as the offset from mPMin.X to the
		/// first line.
		/// </summary>
		private void dbFixRacingLeft_Leave(object sender, System.EventArgs e)
		{
			if(this.dbFixRacingLeft.IsNotEqual(mParam.mdFixSpacingLeft))
			{
				mParam.mdFixSpacingLeft = this.dbFixRacingLeft.dValue;
				InvalidateBuffer();
			}
		}

		/// <summary>
		/// Pitch for fixed mode. In circa mode ComputeCircaSpacing overwrites both this box and
		/// mParam with the pitch it finds.
		/// </summary>
		private void dbRacingMeasure_Leave(object sender, System.EventArgs e)
		{
			if(this.dbRacingMeasure.IsNotEqual(mParam.mdTileSpacingDistance))
			{
				mParam.mdTileSpacingDistance = this.dbRacingMeasure.dValue;
				InvalidateBuffer();
			}
		}

		/// <summary>
		/// Lower pitch bound for circa mode; ComputeCircaSpacing starts its search here.
		/// </summary>
		private void doubleBoxTileDistanceMin_Leave(object sender, System.EventArgs e)
		{
			if(this.doubleBoxTileDistanceMin.IsNotEqual(mParam.mdTileDistanceMin))
			{
				mParam.mdTileDistanceMin = this.doubleBoxTileDistanceMin.dValue;
				InvalidateBuffer();
			}
		}

		/// <summary>
		/// Upper bound. With the minimum it gives the average pitch for the first count estimate
		/// and the number of 0.001 search steps.
		/// </summary>
		private void doubleBoxTileDistanceMax_Leave(object sender, System.EventArgs e)
		{
			if(this.doubleBoxTileDistanceMax.IsNotEqual(mParam.mdTileDistanceMax))
			{
				mParam.mdTileDistanceMax = this.doubleBoxTileDistanceMax.dValue;
				InvalidateBuffer();
			}
		}

		/// <summary>
		/// Writes the left verge overhang straight into the first crease of the section before this
		/// one and records it as the manual value. Later fixed-spacing corrections then start from
		/// it rather than from the adjusted box value. Nothing happens when there is no left
		/// neighbour.
		/// </summary>
		private void dbVergeLeft_Leave(object sender, System.EventArgs e)
		{
			try
			{
				if(mSecBefor != null)
				{
					RoofCreaseW crease = mSecBefor.GetCrease(0);
					if(crease != null)
					{
						if(this.dbVergeLeft.IsNotEqual(crease.EavesOverhang))
						{
							mdVergeLeftManuell = crease.EavesOverhang = this.dbVergeLeft.dValue;
							InvalidateBuffer();
						}
					}
				}
			}
			catch(Exception ex)
			{
				Globals.AddError(ex);
			}
		}

		/// <summary>
		/// Right-side counterpart of the left verge handler, writing to the first crease of the
		/// following section.
		/// </summary>
		private void dbVergeRight_Leave(object sender, System.EventArgs e)
		{
			if(mSecAfter != null)
			{
				RoofCreaseW crease = mSecAfter.GetCrease(0);
				if(crease != null)
				{
					if(this.dbVergeRight.IsNotEqual(crease.EavesOverhang))
					{
						mdVergeRightManuell = crease.EavesOverhang = this.dbVergeRight.dValue;
						InvalidateBuffer();
					}
				}
			}
		}

		/// <summary>
		/// Board overhang uses EavesOverhang2 of the neighbour crease instead of EavesOverhang. The
		/// manual value is kept for SetOverhangsback and ComputeFixSpacing.
		/// </summary>
		private void dbBoardOverhangLeft_Leave(object sender, System.EventArgs e)
		{
			if(mSecBefor != null)
			{
				RoofCreaseW crease = mSecBefor.GetCrease(0);
				if(crease != null)
				{
					if(this.dbBoardOverhangLeft.IsNotEqual(crease.EavesOverhang2))
					{
						mdBoardOverhangLeftManuell = crease.EavesOverhang2 = this.dbBoardOverhangLeft.dValue;
						InvalidateBuffer();
					}
				}
			}
		}

		private void dbBoardOverhangRight_Leave(object sender, System.EventArgs e)
		{
			if(mSecAfter != null)
			{
				RoofCreaseW crease = mSecAfter.GetCrease(0);
				if(crease != null)
				{
					if(this.dbBoardOverhangRight.IsNotEqual(crease.EavesOverhang2))
					{
						mdBoardOverhangRightManuell = crease.EavesOverhang2 = this.dbBoardOverhangRight.dValue;
						InvalidateBuffer();
					}
				}
			}
		}

		private void dbTotalSpacing_Leave(object sender, System.EventArgs e)
		{
		
		}

		private void dbTileCount_Leave(object sender, System.EventArgs e)
		{
		
		}

		private void dbTileSpacingCount_Leave(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// Wired only to rbRacingCirca: checked means circa mode (1), unchecked means fixed mode
		/// (0). Before rebuilding, overhangs are reset to the manual values of the active overhang
		/// type, so a correction added in one mode does not carry into the other.
		/// </summary>
		private void Click_RadioRacingTyp(object sender, System.EventArgs e)
		{
			DevComponents.DotNetBar.Controls.CheckBoxX rb = (DevComponents.DotNetBar.Controls.CheckBoxX)sender;
			if(rb == null)
			{
				return;
			}
			if(rb.Checked)
			{
				mParam.miSpacingTyp = 1;

			}
			else
			{
				mParam.miSpacingTyp = 0;
			}
			SetOverhangsback(this.mParam.miOverhangTyp == 0);
			ShowControls();
			InvalidateBuffer();
		}



		/// <summary>
		/// Maps the sender's name to start position 0 left, 1 right or 2 centre; unknown names fall
		/// to left. An event whose button maps to the current position returns without rebuilding.
		/// </summary>
		private void Click_RacingPosition(object sender, System.EventArgs e)
		{
			// Ignored while mbFirstCall is set, which covers the Checked assignments made in
			// SetControls and SetVergeData during Load.
			if(mbFirstCall)
			{
				return;
			}
			DevComponents.DotNetBar.Controls.CheckBoxX cb = sender as DevComponents.DotNetBar.Controls.CheckBoxX;
			if(cb == null)
			{
				return;
			}
			switch(cb.Name)
			{
				case "rbRacingRight":
					if(mParam.miStartPosition == 1) return; mParam.miStartPosition = 1; break;
				case "rbRacingCenter":
					if(mParam.miStartPosition == 2) return; mParam.miStartPosition = 2; break;
				case "rbRacingLeft":
				default:
					if(mParam.miStartPosition == 0) return; mParam.miStartPosition = 0; break;
			}
			ShowControls();
			InvalidateBuffer();
		}

		/// <summary>
		/// Uses Click rather than CheckedChanged, so setting Checked from code does not run it.
		/// Choosing verge (0) restores the manual verge values, and choosing board overhang (1)
		/// restores the manual board values, both through SetOverhangsback.
		/// </summary>
		private void rbOverhang_Click(object sender, System.EventArgs e)
		{
			switch(((DevComponents.DotNetBar.Controls.CheckBoxX)sender).Name)
			{
				case "rbBoardOverhang":
					if(mParam.miOverhangTyp == 1) return; mParam.miOverhangTyp = 1; SetOverhangsback(false); ; break;
				case "rbVerge":
				default:
					if(mParam.miOverhangTyp == 0) return; mParam.miOverhangTyp = 0; SetOverhangsback(true); ; break;
			}
			ShowControls();
			InvalidateBuffer();
		}

		/// <summary>
		/// Resets both neighbour creases and the four boxes for the chosen overhang type: the
		/// active type gets the user's manual values and the inactive type its values as read from
		/// the tree. Here crease1 is the right neighbour and crease2 the left, the reverse of
		/// ComputeFixSpacing. Returns false only after logging an exception.
		/// </summary>
		private bool SetOverhangsback(bool verge)
		{
			try
			{
				RoofCreaseW crease1 = null;
				if(mSecAfter != null)
				{
					crease1 = mSecAfter.GetCrease(0);
				}
				RoofCreaseW crease2 = null;
				if(mSecBefor != null)
				{
					crease2 = mSecBefor.GetCrease(0);
				}
				if(verge)
				{
					if(crease2 != null)
					{
						crease2.EavesOverhang = dbVergeLeft.dValue = mdVergeLeftManuell;
					}
					if(crease1 != null)
					{
						crease1.EavesOverhang = dbVergeRight.dValue = mdVergeRightManuell;
					}
					if(crease2 != null)
					{
						crease2.EavesOverhang2 = dbBoardOverhangLeft.dValue = mdBoardOverLeft;
					}
					if(crease1 != null)
					{
						crease1.EavesOverhang2 = dbBoardOverhangRight.dValue = mdBoardOverRight;
					}
				}
				else
				{
					if(crease2 != null)
					{
						crease2.EavesOverhang2 = dbBoardOverhangLeft.dValue = mdBoardOverhangLeftManuell;
					}
					if(crease1 != null)
					{
						crease1.EavesOverhang2 = dbBoardOverhangRight.dValue = mdBoardOverhangRightManuell;
					}
					if(crease2 != null)
					{
						crease2.EavesOverhang = dbVergeLeft.dValue = mdVergeLeft;
					}
					if(crease1 != null)
					{
						crease1.EavesOverhang = dbVergeRight.dValue = mdVergeRight;
					}
				}
				return true;
			}
			catch(Exception ex)
			{
				Globals.AddError(ex.Message);
				return false;
			}
		}

		/// <summary>
		/// Shared Enter handler; the arrows drawn depend on which box has focus, so they are
		/// redrawn on each entry.
		/// </summary>
		private void ShowDimline_Enter(object sender, System.EventArgs e)
		{
			ShowDimline();
		}

		/// <summary>
		/// The half-tile flag changes the remainder used by AdditionMeasure, adds half-tile lines
		/// and shifts the circa search by half a pitch.
		/// </summary>
		private void cbHalfTile_CheckedChanged(object sender, System.EventArgs e)
		{
			if(mParam.mbCreateHalfTile != cbHalfTile.Checked)
			{
				mParam.mbCreateHalfTile = cbHalfTile.Checked;
				InvalidateBuffer();
			}
		}


		#endregion

		#region Destruction
		/// <summary>
		/// Die verwendeten Ressourcen bereinigen.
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
		#endregion

		#region Virtual Functions

		/// <summary>
		/// Rebuilds the preview tree and, only if that succeeded, shows the spaced surface.
		/// CreateNcTreeBuffer replaces mSurface, so this TreeID refers to the surface in the
		/// regenerated tree.
		/// </summary>
		protected override void InvalidateBuffer()
		{
			if(CreateNcTreeBuffer())
			{
                ShowNcTree(mSurface.TreeID);
			}
		}

		/// <summary>
		/// Recomputes the spacing on a copy of the surface, which also moves the neighbour
		/// overhangs in mRoofStyle. It then regenerates the roof tree, finds the same surface
		/// there, inserts the grid lines under it and copies that subtree into a fresh buffer under
		/// a logical HelpNode. Any missing step returns false; exceptions are logged.
		/// </summary>
		protected override bool CreateNcTreeBuffer()
		{
			try
			{
				// A roof style with a parent of type 80200 is not handled. Its ID is cleared, so
				// ReplaceComponents later does nothing.
				if(TreeCNC.FindParent(ProjectTree(), mRoofStyleID, 80200)!= -1)
				{
                    mRoofStyleID = -1;
					return false;
				}
				if(mSurfaces == null || mMatRefline == null)
				{
					return false;
				}
                // A copy is taken so the transforms below leave the surface held in mSurfaces
                // untouched.
                this.mSurface = mSurfaces.FindSurface(miSurID, false).Clone();
				if(mSurface == null)
				{
					return false;
				}
                // The stored surface is in the section frame. Applying mMatRefline and then the
                // inverse of the surface's own matrix brings the copy into its local frame, whose
                // box X range is the span the spacing uses.
                Matrix43 matInv = BeaverDll.Common.Matrix43.Invert(new Matrix43(mSurface.matrix43W));
				mSurface.Trans(mMatRefline.ConvertW());
				mSurface.Trans(matInv.ConvertW());

				if(!mSurface.GetBox(mPMin, mPMax))
				{
					return false;
				}
				// Runs before the tree is regenerated because it writes corrected overhangs into
				// the neighbour creases of mRoofStyle, and mRoofStyle.Compute below must see them.
				if(!ComputeSpacing())
				{
					return false;
				}

                // A new empty buffer tree on each pass, so lines from earlier previews do not pile
                // up.
                SetBufferTree(new NCTreeStructW(true));

				mRoofStyle.Compute();
				mRoofTree = mMdiParent.project.CreateFromRoofAss87(false, mRoofStyle, ref mNewRoofStyleID, miCreaseID);

				int ModelNum = -1;
				// Looks among the regenerated sections of type 80121 for the one whose
				// lNcTreeNodeID attribute names the original section miSectionID. Only positive
				// attribute values are compared, and the loop stops at the first hit.
				longArrayW SectionsID = mRoofTree.BOUGH_GetTreeIDArray(0, 80121, 80121);
                for(int i=0; i<SectionsID.Count && ModelNum < 0; i++)
				{
					if(mRoofTree.NODE_SetAsCurrent(SectionsID.ItemVal(i)))
					{
						AttributeW attr = mRoofTree.NODE_AttribGet("lNcTreeNodeID");
						if(attr != null)
						{
							int iAtt = DefaultValues.ToInt(attr.cVal);
							if(iAtt > 0)
							{
								if(iAtt == miSectionID)
								{
									ModelNum = SectionsID.ItemVal(i);
								}
							}
						}
					}
				}
				// ModelNum stays -1 when no section matches. The method then skips grid insertion
				// but still draws dimensions and returns true.
				if(ModelNum > 0)
				{
					if(mRoofTree.NODE_SetAsCurrent(ModelNum))
					{
						int RoofID = mRoofTree.NODE_ClientGetID(0);

						// Creases of type 80004 under the section's client; miCreaseNumber indexes
						// this list.
						longArrayW aCreases = mRoofTree.BOUGH_GetTreeIDArray(RoofID, 80004, 80004);
						if(aCreases == null || aCreases.Count < miCreaseNumber)
						{
							return false;
						}
						if(!mRoofTree.NODE_SetAsCurrent(aCreases.ItemVal(miCreaseNumber)))
						{
							return false;
						}
						// Collects the crease's surfaces from the new tree and records rows of
						// [min X, index]. After BubbleSort.Sort, the row at miSurNumber supplies
						// the index of the chosen surface. Surfaces whose box fails keep a zero
						// row.
						RoofSurfaceCollection geoSurfaces = RoofStyleFromTree.GetGlobalSurfaces87(mRoofTree, aCreases.ItemVal(miCreaseNumber), false);
						double[,] ar = new double[geoSurfaces.Count, 2];
						PolyPointW pMin = new PolyPointW();
						PolyPointW pMax = new PolyPointW();

						for(int r=0; r<geoSurfaces.Count; r++)
						{
							if(geoSurfaces[r].GetBox(pMin, pMax))
							{
								ar[r, 0] = pMin.X;
								ar[r, 1] = (double)r;
							}
						}
						BeaverDll.Common.BubbleSort.Sort(ref ar);
                        mSurface = geoSurfaces[(int)ar[miSurNumber, 1]];

                        // Moves the chosen surface into its own local frame and recomputes mPMin
                        // and mPMax. This replaces the box taken from the copy above, and
                        // InsertGridTile uses it.
                        Matrix43 matInv1 = BeaverDll.Common.Matrix43.Invert(new Matrix43(mSurface.matrix43W));
                        mSurface.Trans(matInv1.ConvertW());
                        mPMin = new PolyPointW();
                        mPMax = new PolyPointW();
                        if(!mSurface.GetBox(mPMin, mPMax))
                        {
                            return false;
                        }
						// The surface node must be current before InsertGridTile, and it is made
						// current again afterwards to reach its parent.
						if(! mRoofTree.NODE_SetAsCurrent(mSurface.TreeID))
						{
							return false;
						}
						if(!InsertGridTile())
						{
							return false;
						}
                        if(!mRoofTree.NODE_SetAsCurrent(mSurface.TreeID))
                        {
                            return false;
                        }
                        // The parent's matrix is given to the HelpNode, so the copied surface
                        // subtree keeps its placement in the buffer.
                        int nParentID = mRoofTree.NODE_GetParentID();
                        if(mRoofTree.NODE_SetAsCurrent(nParentID))
                        {
                            Matrix43W matW = mRoofTree.NODE_GetCurrentMatrix();
                            int SectionID = TBuffer().NODE_CreateLogicalClient(0, "HelpNode", matW);
                            TBuffer().BOUGH_InsertNode(SectionID, true, mRoofTree, mSurface.TreeID, true);
                        }
					}

				}


				// Arrows are redrawn because mPMin and mPMax were just recomputed.
				ShowDimline();


				return true;
			}
			catch(Exception ex)
			{
				Globals.AddError(ex);
				return false;
			}
			finally
			{
			    // Runs whether the rebuild succeeded, failed or threw.
			    GC.Collect();	
			}
		}

		/// <summary>
		/// Writes the previewed roof tree back into the project for the stored roof style. It does
		/// nothing when mRoofStyleID is negative, as after the 80200 check in CreateNcTreeBuffer.
		/// </summary>
		protected override void ReplaceComponents()
		{
			try
			{
                if(mRoofStyleID < 0)
				{
					return;
				}
                if(mRoofStyleID != -1)
				{
					TreeRoof tnc = new TreeRoof(mMdiParent, this.Text);
					tnc.ReplaceRoof(mRoofTree, mRoofStyleID);
				}
			}
			catch(Exception ex)
            {
				Globals.AddError(ex);
			}
		}


		/// <summary>
		/// Replaces the working parameters with the project defaults and refreshes the controls and
		/// the buffer. It calls CreateNcTreeBuffer directly, so unlike InvalidateBuffer it does not
		/// call ShowNcTree.
		/// </summary>
		protected override void FromStandard()
		{
			if(defaultValues != null)
			{
                if(mParam != null)
                {
				    mParam = Beaver.Forms.Defaults.GridTileSpacingParam.Clone(defaultValues.mGridTileSpacingDlg); 
				    SetControls();
				    ShowControls();
                    CreateNcTreeBuffer();
                }

			}
		}

		/// <summary>
		/// Stores a clone of the current parameters as the project default, so later edits do not
		/// leak into it; always returns true.
		/// </summary>
		protected override bool SaveAsStandard()
		{
            if(defaultValues != null)
			{
                if(mParam != null)
                {
				    defaultValues.mGridTileSpacingDlg = Beaver.Forms.Defaults.GridTileSpacingParam.Clone(this.mParam);
                }
			}
			return true;
		}

		#endregion

		#region Functions

        /// <summary>
        /// Reads the tile width and edge spacings from the first node of type 80136 under the
        /// surface's parent and writes them into mParam. The circa range becomes width ±0.1; for
        /// example, width 330 gives min 329.9 and max 330.1. If the node is missing or the width is
        /// below 0.01, mParam keeps the defaults.
        /// </summary>
        private void SetTileWidthToParam()
        {
            try
            {
                if(!ProjectTree().NODE_SetAsCurrent(miSurID))
                {
                    return;
                }
                int nParentID = ProjectTree().NODE_GetParentID();
                if(!ProjectTree().NODE_SetAsCurrent(nParentID))
                {
                    return;
                }                
                longArrayW sections = ProjectTree().BOUGH_GetTreeIDArray(nParentID, 80136, 80136);
                if(sections == null || sections.Count < 1)
                {
                    return;
                }
                ProjectTree().NODE_SetAsCurrent(sections.ItemVal(0));
                double mdTileWidth = Beaver.Common.TreeCNC.GetAttibuteDouble(ProjectTree(), "TileWidth");
                if(mdTileWidth < 0.01)
                {
                    return;
                }
                mParam.mdTileSpacingDistance = mdTileWidth;
                mParam.mdTileDistanceMin = mParam.mdTileSpacingDistance - 0.1;
                mParam.mdTileDistanceMax = mParam.mdTileSpacingDistance + 0.1;
                mParam.mdFixSpacingLeft = Beaver.Common.TreeCNC.GetAttibuteDouble(ProjectTree(), "VLeft");
                mParam.mdFixSpacingRight = Beaver.Common.TreeCNC.GetAttibuteDouble(ProjectTree(), "VRight");
            }
            catch(Exception ex)
            {
                Globals.AddError(ex);
            }
        }

		/// <summary>
		/// Picks the correction by mParam.miSpacingTyp: 0 is fixed, 1 is circa, and any other value
		/// falls back to fixed.
		/// </summary>
		private bool ComputeSpacing()
		{
			try
			{
				switch(mParam.miSpacingTyp)
				{
					case 0: return ComputeFixSpacing();
					case 1: return ComputeCircaSpacing();

				}
				return ComputeFixSpacing();
			}
			catch(Exception ex)
			{
				Globals.AddError(ex);
				return false;
			}
		}


		/// <summary>
		/// For a fixed pitch, moves the neighbour overhangs so the trimmed span rounds to whole or
		/// whole-plus-half pitches. The correction from AdditionMeasure goes to the side opposite
		/// the start: starting left, the right overhang becomes manual plus correction and the left
		/// returns to its manual value, and starting right does the reverse. Centre splits the
		/// correction in halves. Sides whose verge box is hidden are left untouched.
		/// </summary>
		private bool ComputeFixSpacing()
		{
			try
			{
				if(mSurface == null || mPMin == null || mPMax == null)
				{
					return false;
				}
				RoofCreaseW crease1 = null;
				RoofCreaseW crease2 = null;

				if(mSecBefor != null)
				{
					crease1 = mSecBefor.GetCrease(0);
				}
				if(mSecAfter != null)
				{
					crease2 = mSecAfter.GetCrease(0);
				}
				double dManuellVergeLeftDis = 0;
				double dManuellVergeRightDis = 0;
				// dTrimLen already excludes the fixed edge spacings and any user change to the
				// overhangs; the manual distances returned by ref are not used further here.
				double dTrimLen = ComputeSplittingDistance(ref dManuellVergeLeftDis, ref dManuellVergeRightDis);
				// A pitch within 0.0001 of 0.000001 would make AdditionMeasure divide by about
				// zero, so the method returns false instead.
				if (Math.Abs(this.dbRacingMeasure.dValue - 0.000001) < 0.0001)
				{
					return false;
				}


                double addMeasure = AdditionMeasure(dTrimLen);
				switch(mParam.miStartPosition)
				{
					case 0:
					default:
						// Only dbVergeRight.Visible is tested, even for board overhangs;
						// SetVergeData shows and hides a side's verge and board boxes together.
						if(crease2 != null && dbVergeRight.Visible)
						{
							if(mParam.miOverhangTyp == 0)
							{
								crease2.EavesOverhang = dbVergeRight.dValue = mdVergeRightManuell + addMeasure;
							}
							else
							{
								crease2.EavesOverhang2 = dbBoardOverhangRight.dValue = mdBoardOverhangRightManuell + addMeasure;
							}
						}
						if(crease1 != null && dbVergeLeft.Visible)
						{
							if(mParam.miOverhangTyp == 0)
							{
								crease1.EavesOverhang = dbVergeLeft.dValue = mdVergeLeftManuell;
							}
							else
							{
								crease1.EavesOverhang2 = dbBoardOverhangLeft.dValue = mdBoardOverhangLeftManuell;
							}
						}
						return true;
					case 1:

						if(crease1 != null && dbVergeLeft.Visible)
						{
							if(mParam.miOverhangTyp == 0)
							{
								crease1.EavesOverhang = dbVergeLeft.dValue = mdVergeLeftManuell + addMeasure;
							}
							else
							{
								crease1.EavesOverhang2 = dbBoardOverhangLeft.dValue = mdBoardOverhangLeftManuell + addMeasure;
							}
						}
						if(crease2 != null && dbVergeRight.Visible)
						{
							if(mParam.miOverhangTyp == 0)
							{
								crease2.EavesOverhang = dbVergeRight.dValue = mdVergeRightManuell;
							}
							else
							{
								crease2.EavesOverhang2 = dbBoardOverhangRight.dValue = mdBoardOverhangRightManuell;
							}
						}
						return true;
					case 2:
                        // For a single surface both sides take half the correction. Otherwise the
                        // half goes to the right side if its verge box is visible, else to the
                        // left.
                        if(miSurfaceCount == 1)
                        {
                            if(crease1 != null && dbVergeLeft.Visible)
                            {
                                if(mParam.miOverhangTyp == 0)
                                {
                                    crease1.EavesOverhang = dbVergeLeft.dValue = mdVergeLeftManuell + addMeasure * 0.5;
                                }
                                else
                                {
                                    crease1.EavesOverhang2 = dbBoardOverhangLeft.dValue = mdBoardOverhangLeftManuell + addMeasure * 0.5;
                                }
                            }
                            if(crease2 != null && dbVergeRight.Visible)
                            {
                                if(mParam.miOverhangTyp == 0)
                                {
                                    crease2.EavesOverhang = dbVergeRight.dValue = mdVergeRightManuell + addMeasure * 0.5;
                                }
                                else
                                {
                                    crease2.EavesOverhang2 = dbBoardOverhangRight.dValue = mdBoardOverhangRightManuell + addMeasure * 0.5;
                                }
                            }
                        }
						else if(dbVergeRight.Visible)
						{
							if(crease2 != null)
							{
								if(mParam.miOverhangTyp == 0)
								{
									crease2.EavesOverhang = dbVergeRight.dValue = mdVergeRightManuell + addMeasure * 0.5;
								}
								else
								{
									crease2.EavesOverhang2 = dbBoardOverhangRight.dValue = mdBoardOverhangRightManuell + addMeasure * 0.5;
								}
							}
						}
						else if(dbVergeLeft.Visible && crease1 != null)
						{
							if(mParam.miOverhangTyp == 0)
							{
								crease1.EavesOverhang = dbVergeLeft.dValue = mdVergeLeftManuell + addMeasure * 0.5;
							}
							else
							{
								crease1.EavesOverhang2 = dbBoardOverhangLeft.dValue = mdBoardOverhangLeftManuell + addMeasure * 0.5;
							}
						}
						return true;
				}
			}
			catch(Exception ex)
			{
				Globals.AddError(ex);
				return false;
			}
		}

		/// <summary>
		/// Returns the length that rounds the trimmed span to a whole number of pitches, or whole
		/// plus half when cbHalfTile is checked. A remainder below half a pitch is removed, and a
		/// larger one is topped up. With pitch 300, span 1000 is 3.333 pitches, giving -100; span
		/// 1140 is 3.8, giving +60; span 1000 with half tile shifts the remainder to -0.1667,
		/// giving +50.
		/// </summary>
		private double AdditionMeasure(double dTrimLen)
		{
			try
			{
                // A near-zero pitch returns no correction rather than dividing by it.
                if(Math.Abs(dbRacingMeasure.dValue - 0.000001) < 0.0001)
                {
                    return 0.0;
                }
				double dMeasures = dTrimLen / dbRacingMeasure.dValue;
				long lMeasures = (long)(dMeasures);
				
                
                double halfMeasures = dbRacingMeasure.dValue * 0.5;


				double dRest = dMeasures - lMeasures;
                if(cbHalfTile.Checked)
                {
                    dRest = ( dRest * dbRacingMeasure.dValue - halfMeasures) / dbRacingMeasure.dValue;
                } 

				double addMeasure = 0;
				if(dRest < 0.5)
				{
                        addMeasure = -dRest * dbRacingMeasure.dValue;
				}
				else
				{
                        addMeasure = dbRacingMeasure.dValue - ( dRest ) * dbRacingMeasure.dValue;
				}

				return addMeasure;

			}
			catch(Exception ex)
			{
				Globals.AddError(ex);
				return 0;
			}
		}
		

		/// <summary>
		/// Sets the total span box, builds full and half-tile lines, replaces the grid lines under
		/// the surface in mRoofTree and updates the tile count. The count is the number of full
		/// lines, plus 1 in circa mode without half tile, plus 0.5 with half tile. The return value
		/// is that of the last insert call made.
		/// </summary>
		private bool InsertGridTile()
		{
			try
			{
                dbTotalSpacing.dValue = mPMax.X - mPMin.X;
				EqRayArrayW Lines = new EqRayArrayW();
				EqRayArrayW halfLines = new EqRayArrayW();
				if(!CreateGridTileLines(ref Lines, ref halfLines))
				{
					return false;
				}
				bool bInsert = false;

                // Existing grid spacing under the surface is deleted first so repeated previews do
                // not stack lines.
                FromRoofAss.DeleteGridSpacingTree(mMdiParent, mRoofTree, mSurface.TreeID, true, true);
				if(Lines != null)
				{
                    bInsert = FromRoofAss.InsertGridSpacinginTree(mMdiParent, mRoofTree, Lines, mSurface.TreeID);
				}
				if(halfLines != null)
				{
                    bInsert = FromRoofAss.InsertGridSpacinginTree(mMdiParent, mRoofTree, halfLines, mSurface.TreeID, true);
				}
                double additional = 0.0;
                // In circa mode without half tile, the reported count is one higher than the
                // number of full lines.
                if(rbRacingCirca.Checked && ! cbHalfTile.Checked)
                {
                    additional = 1.0;
                }
                this.dbTileSpacingCount.dValue = Lines.Count + additional;
                if(cbHalfTile.Checked)
                {
                    this.dbTileSpacingCount.dValue += 0.5;
                }

				return bInsert;
			}
			catch(Exception ex)
			{
				Globals.AddError(ex);
				return false;
			}



		
		}


		/// <summary>
		/// Dispatches on the radio buttons rather than on mParam.miSpacingTyp. Both arrays must be
		/// non-null on entry, and the builders replace them through ref with clipped results.
		/// </summary>
		private bool CreateGridTileLines(ref EqRayArrayW Lines, ref EqRayArrayW HalfLines)
		{
            try
            {
                if(Lines == null || HalfLines == null)
                {
                    return false;
                }
                if(rbRacingCirca.Checked)
                {
                    if(!CreateCircaSpacing(ref Lines, ref HalfLines))
	                {
		                return false;
	                }
                }
				if(rbRacingFix.Checked)
				{
					if(!CreateFixSpacing(ref Lines, ref HalfLines))
					{
						return false;
					}
				}
				return true;
			}
			catch(Exception ex)
			{
				Globals.AddError(ex);
				return false;
			}
		}
        
		/// <summary>
		/// Builds lines at a fixed pitch between dStart (min X plus left fixed spacing) and dEnd
		/// (max X minus right fixed spacing), then clips them to the surface. Half-tile lines sit
		/// half a pitch after each full line for a left start and before it for a right start. A
		/// zero spacing at the start edge skips a line on that edge, and a non-zero spacing at the
		/// far edge adds a line at its offset.
		/// </summary>
		private bool CreateFixSpacing(ref EqRayArrayW Lines, ref EqRayArrayW HalfLines)
		{
			try
			{
                if(mSurface == null || mPMin == null || mPMax == null)
				{
					return false;
				}
				if(Lines == null || HalfLines == null)
				{
					return false;
				}
				EqRayArrayW newLines = new EqRayArrayW();
				EqRayArrayW newHalfLines = new EqRayArrayW();
				double dStart = mPMin.X + this.dbFixRacingLeft.dValue;
				double dEnd = mPMax.X - this.dbFixRacingRight.dValue;
				double halfSpacing = this.dbRacingMeasure.dValue * 0.5;
				int pos = mParam.miStartPosition;
				if(this.dbRacingMeasure.dValue < 0.000001)
				{
					return false;
				}
				// Centre start (2) turns into an edge start where a side is bound. With several
				// surfaces, the first is laid from the left and the last from the right, and
				// middle ones stay centred. With one surface, bLeftHip or bRightHip (parent of
				// type 80114) wins over bLeftDepression or bRightDepression (80112), left before
				// right.
				if(mParam.miStartPosition != 0 && mParam.miStartPosition != 1)
				{
					pos = mParam.miStartPosition;
					if(miSurfaceCount > 1)
					{
						if(miSurNumber == 0)
						{
							pos = 0;
						}
						else if(miSurNumber == miSurfaceCount - 1)
						{
							pos = 1;
						}
					}
					else
					{
						bool bLeftHip = false;
						bool bLeftDepression = false;
						bool bRightHip = false;
						bool bRightDepression = false;
						if(mSecBefor != null)
						{
							bLeftHip = Beaver.Common.TreeCNC.FindParent(mMdiParent.NcTree, mSecBefor.lNcTreeNodeID, 80114) > -1;
							bLeftDepression = Beaver.Common.TreeCNC.FindParent(mMdiParent.NcTree, mSecBefor.lNcTreeNodeID, 80112) > -1;
						}
						if(mSecAfter != null)
						{
							bRightHip = Beaver.Common.TreeCNC.FindParent(mMdiParent.NcTree, mSecAfter.lNcTreeNodeID, 80114) > -1;
							bRightDepression = Beaver.Common.TreeCNC.FindParent(mMdiParent.NcTree, mSecAfter.lNcTreeNodeID, 80112) > -1;
						}
						if(bLeftHip)
						{
							pos = 0;
						}
						else if(bRightHip)
						{
							pos = 1;
						}
						else if(bLeftDepression)
						{
							pos = 0;
						}
						else if(bRightDepression)
						{
							pos = 1;
						}
					}
				}
				switch(pos)
				{
					// Example: min X 0, max X 1000, pitch 300, both fixed spacings 0. The start
					// moves to 300, lines fall at 300, 600 and 900, and no right edge line is
					// added.
					case 0:
					default:
						if(dbFixRacingLeft.dValue < 0.000001)
						{
							dStart += dbRacingMeasure.dValue;
						}
						while(dStart <= dEnd)
						{
							EqRayW EqTemp = new EqRayW(dStart, 0, 0, 0, 1, 0);
							newLines.Add(EqTemp);
							if(cbHalfTile.Checked)
							{
								EqTemp = new EqRayW(dStart + halfSpacing, 0, 0, 0, 1, 0);
								newHalfLines.Add(EqTemp);
							}
							dStart += dbRacingMeasure.dValue;
						}
						// The right edge line is added at its offset from max X even if the pitch
						// loop already ended close to it.
						if(dbFixRacingRight.dValue > 0.000001)
						{
							newLines.Add(new EqRayW(mPMax.X - this.dbFixRacingRight.dValue, 0, 0, 0, 1, 0));
						}
						break;
					case 1:
						if(dbFixRacingRight.dValue < 0.000001)
						{
							dEnd -= dbRacingMeasure.dValue;
						}
						while(dEnd >= dStart)
						{
							EqRayW EqTemp = new EqRayW(dEnd, 0, 0, 0, 1, 0);
							newLines.Add(EqTemp);
							if(cbHalfTile.Checked)
							{
								EqTemp = new EqRayW(dEnd - halfSpacing, 0, 0, 0, 1, 0);
								newHalfLines.Add(EqTemp);
							}
							dEnd -= dbRacingMeasure.dValue;
						}
						if(dbFixRacingLeft.dValue > 0.000001)
						{
							newLines.Add(new EqRayW(dStart, 0, 0, 0, 1, 0));
						}
						break;
					case 2:
					{
						// Lines run outward from the box centre, starting half a pitch to each
						// side. For centre 500 and pitch 300 they fall at 350 and 50 on the left
						// and at 650 and 950 on the right. Edge lines for fixed spacings are added
						// only where that side's verge box is hidden, and with half tile a half
						// line sits at the centre itself.
						double dCenter = (mPMin.X + mPMax.X) * 0.5;
						double dP1 = dCenter - halfSpacing;
						while(dP1 >= dStart)
						{
							EqRayW EqTemp = new EqRayW(dP1, 0, 0, 0, 1, 0);
							newLines.Add(EqTemp);
							if(cbHalfTile.Checked)
							{
								EqTemp = new EqRayW(dP1 - halfSpacing, 0, 0, 0, 1, 0);
								newHalfLines.Add(EqTemp);
							}
							dP1 -= dbRacingMeasure.dValue;
						}

						if(dbFixRacingLeft.dValue > 0.000001 && ! dbVergeLeft.Visible)
						{
							newLines.Add(new EqRayW(mPMin.X + this.dbFixRacingLeft.dValue, 0, 0, 0, 1, 0));
						}
						dP1 = dCenter + halfSpacing;
						while(dP1 <= dEnd)
						{
							EqRayW EqTemp = new EqRayW(dP1, 0, 0, 0, 1, 0);
							newLines.Add(EqTemp);
							if(cbHalfTile.Checked)
							{
								EqTemp = new EqRayW(dP1 + halfSpacing, 0, 0, 0, 1, 0);
								newHalfLines.Add(EqTemp);
							}
							dP1 += dbRacingMeasure.dValue;
						}
						if(dbFixRacingRight.dValue > 0.000001 && ! dbVergeRight.Visible)
						{
							newLines.Add(new EqRayW(mPMax.X - this.dbFixRacingRight.dValue, 0, 0, 0, 1, 0));
						}
						if(cbHalfTile.Checked)
						{
							newHalfLines.Add(new EqRayW(dCenter, 0, 0, 0, 1, 0));
						}
						break;
					}
			
				}
				// Both sets are clipped against mSurface and handed back through the ref
				// parameters.
				Lines = PolygonW.ClippLines(newLines, mSurface, null, 1);
				HalfLines = PolygonW.ClippLines(newHalfLines, mSurface, null, 1);
				return true;
			}
			catch(Exception ex)
			{
				Globals.AddError(ex);
				return false;
			}



		}


		/// <summary>
		/// Returns the span available for tiles along X, measured from min X plus left fixed
		/// spacing plus left shift to max X minus right fixed spacing minus right shift. Each shift
		/// is the tree overhang minus the manual overhang of the active type and is also returned
		/// by ref. Example: box 0..5000, no fixed spacings, left verge 300 from the tree and 250
		/// manual: the left shift is 50 and the span 4950.
		/// </summary>
		private double ComputeSplittingDistance(ref double dManuellVergeLeftDis, ref double dManuellVergeRightDis)
		{
            try
            {
                if(mParam.miOverhangTyp == 0)
				{
					dManuellVergeLeftDis = mdVergeLeft - mdVergeLeftManuell;
                    dManuellVergeRightDis = mdVergeRight - mdVergeRightManuell;
				}
				else
				{
					dManuellVergeLeftDis = mdBoardOverLeft - mdBoardOverhangLeftManuell;
                    dManuellVergeRightDis = mdBoardOverRight - mdBoardOverhangRightManuell;
				}

				double dTrimLen = mPMin.X + dbFixRacingLeft.dValue + dManuellVergeLeftDis;

				return mPMax.X - this.dbFixRacingRight.dValue - dManuellVergeRightDis - dTrimLen;
			}
			catch(Exception ex)
			{
				Globals.AddError(ex);
				return 0;
			}
		}


		/// <summary>
		/// Finds a pitch between the bounds, first estimating the count at their average. With both
		/// verge boxes visible, it steps the pitch up from the minimum by 0.001 until the span,
		/// less any half-tile allowance, is within 0.01 of a whole multiple. If no step matches, it
		/// divides by the rounded count at the average pitch and colours the pitch red. When a side
		/// is hidden it delegates to ComputeCircaSpacingCutSurface. ChTileCount adds one to the
		/// count per fixed edge spacing and one for a half tile.
		/// </summary>
		private bool ComputeCircaSpacing()
		{
			try
			{
				this.ShowControls();
				if(mSurface == null || mPMin == null || mPMax == null)
				{
					return false;
				}
			
                RoofCreaseW crease1 = null;
                RoofCreaseW crease2 = null;

                if(mSecBefor != null)
                {
                    crease1 = mSecBefor.GetCrease(0);
                }
                if(mSecAfter != null)
                {
                    crease2 = mSecAfter.GetCrease(0);
                }

                long lvTileCount = 0;
                long ChTileCount = 0;
				if(dbFixRacingLeft.dValue > 0.000001)
				{
					ChTileCount++;
				}
				if(dbFixRacingRight.dValue > 0.000001)
				{
					ChTileCount++;
				}
				if(cbHalfTile.Checked)
				{
					ChTileCount++;
				}
			
				double dManuellVergeLeftDis = 0;
				double dManuellVergeRightDis = 0;
				double dTrimLen = ComputeSplittingDistance(ref dManuellVergeLeftDis, ref dManuellVergeRightDis);

				double tMin = this.doubleBoxTileDistanceMin.dValue;
                double tMax = this.doubleBoxTileDistanceMax.dValue;
                double halfTmin = 0;
                if(cbHalfTile.Checked)
				{
					halfTmin = tMin * 0.5;
				}
				// Count estimate at the average pitch with +0.51 rounding: span 5000 with bounds
				// 310 and 350 gives 5000/330 = 15.15, then 15.66, so 15. Fewer than one tile
				// changes nothing but still reports success.
				lvTileCount = (long)( dTrimLen / ((tMin + tMax) * 0.5) + 0.51);
				if(lvTileCount < 1)
				{
					return true;
				}
				double dOptDis = Math.Abs(dTrimLen / lvTileCount);

                if(this.dbVergeLeft.Visible && this.dbVergeRight.Visible)
				{ 	
					
					// The step count is the bound range in thousandths, so 350 and 310 give 40000
					// steps. With span 5000 the search stops at pitch 312.5, where 5000/312.5 is
					// exactly 16, and sets the pitch and a count of 16 plus ChTileCount.
					long LoopCount = (long)(tMax * 1000.0 - tMin * 1000.0);
					for(long i=0; i<LoopCount; i++)
					{
						if(tMin > tMax)
						{
							this.dbTileSpacingCount.dValue = 1 + ChTileCount;
							return true;
						}
						lvTileCount = (long)((dTrimLen - halfTmin) / tMin + 0.51);
						if(lvTileCount < 1)
						{
							this.dbTileSpacingCount.dValue = 1 + ChTileCount;
							return true;
						}
						// Both branches apply the same 0.01 tolerance, once when the span exceeds
						// the multiple and once when it falls short.
						if(Math.Abs(dTrimLen - halfTmin) - Math.Abs((double)lvTileCount * tMin) > 0)
						{
							if(Math.Abs(dTrimLen - halfTmin) - Math.Abs((double)lvTileCount * tMin) < 0.01)
							{
								this.dbRacingMeasure.dValue = mParam.mdTileSpacingDistance = tMin;
								this.dbTileSpacingCount.dValue = (double)lvTileCount + (double)ChTileCount;
								return true;
							}
						}
						else if(Math.Abs((double)lvTileCount * tMin - Math.Abs(dTrimLen - halfTmin)) < 0.01)
						{
							this.dbRacingMeasure.dValue = mParam.mdTileSpacingDistance = tMin;
							this.dbTileSpacingCount.dValue = (double)lvTileCount + (double)ChTileCount;
							return true;
						}
						tMin += 0.001;
						if(cbHalfTile.Checked)
						{
							halfTmin = tMin * 0.5;
						}
					}
				}
				else
				{
					return ComputeCircaSpacingCutSurface(lvTileCount, dTrimLen, ChTileCount);
				}
				// Used only when no step matched. The half-tile allowance becomes a quarter of the
				// bound sum, and the rest of the span is divided by its rounded count at the
				// average pitch: span 5000 at average 330 gives 15 and pitch 333.33. The count
				// uses lvTileCount as left by the last step, plus one and ChTileCount.
				if(cbHalfTile.Checked)
				{
					halfTmin = (this.doubleBoxTileDistanceMin.dValue + this.doubleBoxTileDistanceMax.dValue) * 0.25;
				}
				double dM1 = dTrimLen - halfTmin;
				double dMittelm = (this.doubleBoxTileDistanceMin.dValue + this.doubleBoxTileDistanceMax.dValue) * 0.5;
				if(Math.Abs(dMittelm) < 0.000001)
				{
					dMittelm = 0.000001;
				}
				double dAnzahlM = dM1 / dMittelm;
				dAnzahlM += 0.51;
				this.dbRacingMeasure.dValue = mParam.mdTileSpacingDistance = dM1 / (long)(dAnzahlM);
                this.dbTileSpacingCount.dValue = lvTileCount + 1 + ChTileCount;
				this.lbRacingMeasure.ForeColor = Color.Red;
				this.dbRacingMeasure.ForeColor = Color.Red;
				return true;
			}
			catch(Exception ex)
			{
				Globals.AddError(ex);
				return false;
			}
		}

        /// <summary>
        /// Used when a verge side is hidden, so the average of the bounds becomes the pitch. If the
        /// span, less half a minimum pitch with half tile, exceeds lCnt average pitches by at least
        /// 0.000001, the count becomes the whole pitches that fit plus one. Example: span 5000,
        /// bounds 310 and 350, count 15; 5000 − 4950 = 50, so the count becomes 16. AddTile is
        /// added to the shown count.
        /// </summary>
        private bool ComputeCircaSpacingCutSurface(long lCnt, double dDistance, double AddTile)
        {
            try
            {
                if(lCnt < 1)
                {
                    return false;
                }
                double halfTmin = 0;
                if(cbHalfTile.Checked)
                {
                    halfTmin = this.doubleBoxTileDistanceMin.dValue * 0.5;
                }
                double dM1 = dDistance - halfTmin;
                double dMittelm = (doubleBoxTileDistanceMax.dValue + doubleBoxTileDistanceMin.dValue) * 0.5;
                if(Math.Abs(dM1) - Math.Abs(lCnt * dMittelm) >= 0.000001)
                {
                    if(Math.Abs(dMittelm) < 0.000001)
                    {
                        return false;
                    }
                    lCnt = (long) (dM1/dMittelm) + 1;
                }
                this.dbRacingMeasure.dValue = mParam.mdTileSpacingDistance = dMittelm;
                this.dbTileSpacingCount.dValue = lCnt + AddTile;
                return true;
            }
            catch(Exception ex)
            {
                Globals.AddError(ex);
                return false;
            }
        }
        
        /// <summary>
        /// Lays circa lines at the pitch ComputeCircaSpacing found. Lines run left to right when
        /// the left verge is visible or the right one is hidden, and right to left only when just
        /// the right verge is visible. The 0.1 margin in the loop tests keeps a line off the far
        /// end. In the left-to-right branch, the far fixed edge line is added only if it lies more
        /// than 0.01 from the last pitch line.
        /// </summary>
        private bool CreateCircaSpacing(ref EqRayArrayW Lines, ref EqRayArrayW HalfLines)
		{
			try
			{

				if(mSurface == null || mPMin == null || mPMax == null)
				{
					return false;
				}
				if(Lines == null || HalfLines == null)
				{
					return false;
				}
				EqRayArrayW newLines = new EqRayArrayW();
				EqRayArrayW newHalfLines = new EqRayArrayW();
				EqRayW EqTemp;
				double dStart = mPMin.X + this.dbFixRacingLeft.dValue;
				double dEnd = mPMax.X - this.dbFixRacingRight.dValue;
				double halfSpacing = this.dbRacingMeasure.dValue * 0.5;

				if(this.dbVergeLeft.Visible || ! this.dbVergeRight.Visible)
				{
					// With no left fixed spacing no full line lands on the edge itself; with half
					// tile, a half line still goes half a pitch in.
					if(dbFixRacingLeft.dValue < 0.000001)
					{
						if(cbHalfTile.Checked)
						{
							EqTemp = new EqRayW(dStart + halfSpacing, 0, 0, 0, 1, 0);
							newHalfLines.Add(EqTemp);
						}
						dStart += dbRacingMeasure.dValue;
					}
					while((dStart + 0.1) <= dEnd)
					{
						EqTemp = new EqRayW(dStart, 0, 0, 0, 1, 0);
						newLines.Add(EqTemp);
						if(cbHalfTile.Checked)
						{
							EqTemp = new EqRayW(dStart + halfSpacing, 0, 0, 0, 1, 0);
							newHalfLines.Add(EqTemp);
						}
						dStart += dbRacingMeasure.dValue;
                    }
                    if(  Math.Abs(mPMax.X - this.dbFixRacingRight.dValue - (dStart - dbRacingMeasure.dValue)) > 0.01 && this.dbFixRacingRight.dValue > 0.000001)
                    {
                        EqTemp = new EqRayW( (mPMax.X - this.dbFixRacingRight.dValue), 0, 0, 0, 1, 0);
                        newLines.Add(EqTemp);
                    }
				}
				else if(this.dbVergeRight.Visible)
				{
					if(dbFixRacingRight.dValue < 0.000001)
					{
						if(cbHalfTile.Checked)
						{
							EqTemp = new EqRayW(dEnd - halfSpacing, 0, 0, 0, 1, 0);
							newHalfLines.Add(EqTemp); 
						}
						dEnd -= dbRacingMeasure.dValue;
					}
					while((dEnd - 0.1) >= dStart)
					{
						EqTemp = new EqRayW(dEnd, 0, 0, 0, 1, 0);
						newLines.Add(EqTemp);
						if(cbHalfTile.Checked)
						{
							EqTemp = new EqRayW(dEnd - halfSpacing, 0, 0, 0, 1, 0);
							newHalfLines.Add(EqTemp);
						}
						dEnd -= dbRacingMeasure.dValue;
					}
					if(dbFixRacingLeft.dValue > 0.000001)
					{
						EqTemp = new EqRayW(mPMin.X + this.dbFixRacingLeft.dValue, 0, 0, 0, 1, 0);
						newLines.Add(EqTemp);
					}
				}

				Lines = PolygonW.ClippLines(newLines, mSurface, null, 1);
				HalfLines = PolygonW.ClippLines(newHalfLines, mSurface, null, 1);
				return true;
			}
			catch(Exception ex)
			{
				Globals.AddError(ex);
				return false;
			}



		}

		/// <summary>
		/// Takes the box centre from the section frame through mMatRefline and scales it by 0.01,
		/// the same factor the dimension arrows use. On an exception the centre falls back to the
		/// origin.
		/// </summary>
		private void SetModelCenter()
		{
			try
			{
				if(mPMin == null || mPMax == null)
				{
					return;
				}
                Matrix43 matInv = BeaverDll.Common.Matrix43.Invert(mMatRefline);
				VecXYZ vecP = new VecXYZ();
				vecP.X = (mPMin.X + mPMax.X) / 2;
				vecP.Y = (mPMin.Y + mPMax.Y) / 2;
				vecP.Z = (mPMin.Z + mPMax.Z) / 2;

				vecP = mMatRefline.MultPoint(vecP);

				mModelCenter = new BeaverDll.Common.fXYZ();
				mModelCenter.X = (float)(vecP.X * 0.01);
				mModelCenter.Y = (float)(vecP.Y * 0.01);
				mModelCenter.Z = (float)(vecP.Z * 0.01);
			}
			catch(Exception ex)
			{
				Globals.AddError(ex);
				mModelCenter = new BeaverDll.Common.fXYZ(0.0f, 0.0f, 0.0f);
			}
		}

		/// <summary>
		/// Enables inputs to match the mode: fixed pitch enables start position and pitch, and
		/// circa enables the bounds. Only the active overhang type's group is enabled, and within
		/// it the editable sides. Both sides are editable in circa or centre mode, and only the
		/// start side for a fixed left or right start, because ComputeFixSpacing puts the
		/// correction on the opposite side.
		/// </summary>
		private void ShowControls()
		{
			try
			{
				this.gBRacingStart.Enabled = this.dbRacingMeasure.Enabled = rbRacingFix.Checked;
				this.groupTileDistance.Enabled = ! rbRacingFix.Checked;

                this.gbBoardOverhang.Enabled = this.gbVerge.Enabled = false;
                this.dbBoardOverhangLeft.Enabled = this.dbBoardOverhangRight.Enabled = dbVergeLeft.Enabled = dbVergeRight.Enabled = false;
				if(mParam.miOverhangTyp == 0) 
				{
                    this.gbVerge.Enabled = true;
					if( rbRacingCirca.Checked ||  rbRacingCenter.Checked)
					{
						dbVergeLeft.Enabled = dbVergeRight.Enabled = true;
					}
					if(rbRacingFix.Checked && rbRacingLeft.Checked)
					{
						dbVergeLeft.Enabled = true;
					}
					if(rbRacingFix.Checked && rbRacingRight.Checked)
					{
						dbVergeRight.Enabled = true;
					}
				}
				else
				{
                    this.gbBoardOverhang.Enabled = true;
					if( rbRacingCirca.Checked ||  rbRacingCenter.Checked)
					{
						dbBoardOverhangLeft.Enabled = dbBoardOverhangRight.Enabled = true;
					}
					if(rbRacingFix.Checked && rbRacingLeft.Checked)
					{
						dbBoardOverhangLeft.Enabled = true;
					}
					if(rbRacingFix.Checked && rbRacingRight.Checked)
					{
						dbBoardOverhangRight.Enabled = true;
					}
				}



			}
			catch(Exception ex)
			{
				Globals.AddError(ex);
				return;
			}

			
		}

		/// <summary>
		/// Copies mParam into the boxes and radio buttons, then applies surface limits. With
		/// several surfaces, the first has no right fixed spacing, the last no left, and middle
		/// ones neither; mbIsHip also clears both. These zeros are written back into mParam.
		/// Setting rbRacingCirca.Checked here can raise Click_RadioRacingTyp, which rebuilds the
		/// preview.
		/// </summary>
		private bool SetControls()
		{
			try
			{
				if(mParam == null)
				{
					return false;
				}
                dbRacingMeasure.dValue = mParam.mdTileSpacingDistance;
                dbFixRacingLeft.dValue = mParam.mdFixSpacingLeft;
                dbFixRacingRight.dValue = mParam.mdFixSpacingRight;
                doubleBoxTileDistanceMax.dValue = mParam.mdTileDistanceMax;
                doubleBoxTileDistanceMin.dValue = mParam.mdTileDistanceMin;

                if(this.miSurfaceCount > 1)
                {
                    if(this.miSurNumber == 0)
                    {
                        dbFixRacingRight.dValue = mParam.mdFixSpacingRight = 0;
                    }
                    else if(this.miSurNumber == miSurfaceCount - 1)
                    {
                        dbFixRacingLeft.dValue = mParam.mdFixSpacingLeft = 0;
                    }
                    else
                    {
                        dbFixRacingRight.dValue = mParam.mdFixSpacingRight = dbFixRacingLeft.dValue = mParam.mdFixSpacingLeft = 0;
                    }
                }
				if(mbIsHip)
				{
                    dbFixRacingRight.dValue = mParam.mdFixSpacingRight = dbFixRacingLeft.dValue = mParam.mdFixSpacingLeft = 0;
				}
				switch(mParam.miSpacingTyp)
				{
					case 1: rbRacingCirca.Checked = true;
                        break;
					case 0:
					default: rbRacingFix.Checked = true;
                        break;
				}
				switch(mParam.miStartPosition)
				{
					case 1: this.rbRacingRight.Checked = true;
						break;
					case 2: this.rbRacingCenter.Checked = true;
						break;
					case 0:
					default: this.rbRacingLeft.Checked = true;
						break;
				}
				switch(mParam.miOverhangTyp)
				{
					case 1: this.rbBoardOverhang.Checked = true;
						break;
					case 0:
					default: this.rbVerge.Checked = true;
						break;

				}
				if(mCrease != null)
				{
					RoofBattensW dummyBattens = mCrease.GetBattens();
					if(dummyBattens != null)
					{
						// The displayed tile count is the battens' RoofingTile value plus 2.
						this.dbTileCount.dValue = (double)(dummyBattens.RoofingTile + 2);
					}
				}

				return true;


			}
			catch(Exception ex)
			{
				Globals.AddError(ex);
				return false;
			}


		}

		/// <summary>
		/// Finds this surface's place among the crease's tile surfaces. Each surface is moved into
		/// the section frame with the inverse of mMatRefline, its min X is stored with its tree ID,
		/// and the surfaces with the least min X and greatest max X are kept for SetVergeData.
		/// After sorting, miSurNumber is the row holding miSurID. It then sets mSurface, its box
		/// and the model centre, and a failure at any step leaves the earlier values.
		/// </summary>
		private void FindSurfaceNumber()
		{
			try
			{
				GetGlobalTileSurfaces();
				if(mSurfaces == null || mMatRefline == null)
				{
					return;
				}
                PolyPointW min = new MCppLink.PolyPointW();
                PolyPointW max = new MCppLink.PolyPointW();

				double[,] arr = new double[mSurfaces.Count, 2]; 
				double dLinksPunkt = 10000000000000000.0;
				double dRechtsPunkt = 0.0000000000000001;
				int ii = 0;
                foreach (RoofSurface surface in mSurfaces)
                {
                    surface.Trans(BeaverDll.Common.Matrix43.Invert(mMatRefline).ConvertW());
                    if (surface.GetBox(min, max))
                    {
                        arr[ii, 0] = min.X;
                        arr[ii, 1] = (double)surface.TreeID;
                        ii++;
                        if (min.X < dLinksPunkt)
                        {
                            dLinksPunkt = min.X;
                            mSurfaceLeftID = surface.TreeID;
                        }
                        if (max.X > dRechtsPunkt)
                        {
                            dRechtsPunkt = max.X;
                            mSurfaceRightID = surface.TreeID;
                        }
                    }
                }


				BubbleSort.Sort(ref arr);
				for(int i=0; i<mSurfaces.Count; i++)
				{
					if((int)arr[i,1] == miSurID)
					{
                        miSurNumber = i;
						break;
					}
				}

				miSurfaceCount = mSurfaces.Count;
                this.mSurface = mSurfaces.FindSurface(miSurID, false);
				if(mSurface == null)
				{
					return;
				}
				mPMin = new MCppLink.PolyPointW();
				mPMax = new MCppLink.PolyPointW();
				if(!mSurface.GetBox(mPMin, mPMax))
				{
					return;
				}
                SetModelCenter();

			}
			catch(Exception ex)
			{
                Globals.AddError(ex);
			}
		}


		/// <summary>
		/// Resolves the tree context for the surface: the crease (80004) and its number, the
		/// section (80121), mbIsHip from the section's parent, and the roof style, switching to a
		/// parent of type 80103 when one exists. It then builds one merged RoofStyleW, finds the
		/// section and crease in it and identifies the neighbour sections. Any missing node returns
		/// false, which closes the dialog in Load.
		/// </summary>
		private bool Compute()
		{
			try
			{
                miCreaseID = TreeCNC.FindParent(mMdiParent.NcTree, miSurID, 80004);
				if(!mMdiParent.NcTree.NODE_SetAsCurrent(miCreaseID))
				{
					return false;
				}

				miCreaseNumber = TreeCNC.GetAttibuteLong(mMdiParent.NcTree, RoofCreaseW.SCreaseItem());

			    miSectionID = TreeCNC.FindParent(mMdiParent.NcTree, miCreaseID, 80121);
			    if(!mMdiParent.NcTree.NODE_SetAsCurrent(miSectionID))
			    {
				    return false;
			    }
			    int nPi = mMdiParent.NcTree.NODE_GetParentID();
			    if(!mMdiParent.NcTree.NODE_SetAsCurrent(nPi))
			    {
				    return false;
			    }
			    mbIsHip = mMdiParent.NcTree.NODE_GetMachineNumber() == 80112;

                longArrayW roofStyles = ProjectData.RoofStylesArray();

				mRoofStyleID = TreeCNC.FindParent(mMdiParent.NcTree, miCreaseID, roofStyles);
				// The section list is taken before mRoofStyleID may be replaced below, so it holds
				// the sections under the style found first.
				longArrayW SectionsID = mMdiParent.NcTree.BOUGH_GetTreeIDArray(mRoofStyleID, 80121, 80121);
			
				if(!mMdiParent.NcTree.NODE_SetAsCurrent(mRoofStyleID))
				{
					return false;
				}
                int attMach = mMdiParent.NcTree.NODE_GetMachineNumber();
                mbIsFreeStyle = (attMach == 80102);
                int db = TreeCNC.FindParent(mMdiParent.NcTree, mRoofStyleID, 80103);
                if (db >= 0)
                {
                    mRoofStyleID = db;
                }




			   	
				mMatRefline = TreeCNC.GetNodeMatrix(mMdiParent.NcTree, miSectionID);
				FindSurfaceNumber();


                if(! RoofStyleFromTree.IsRoofSurfaceUnderRoofStyleManuelle(mMdiParent.NcTree, mRoofStyleID, mMdiParent.StrMan))
                {
                    return false;
                }
                TreeCNC_Roof.MoveAllManuellsBackToOrigin(mMdiParent.NcTree, mRoofStyleID);


                RoofStyleArrayW RoofStyles = ProjectData.CreateRoofStyleArrayFromTree87(mMdiParent.NcTree, false, mRoofStyleID);
				if(RoofStyles == null)
				{
					return false;
				}
                // The per-style objects are disposed once merged into mRoofStyle.
                mRoofStyle = RoofStyleW.Conflate(RoofStyles);

                for(int ii=0; ii<RoofStyles.Count; ii++)
				{
					RoofStyles.Item(ii).Dispose();
				}
				RoofStyles.Dispose();
				RoofStyles = null;
				mRoofStyle.SetRafterAutomatic = false;
				if(mRoofStyle == null)
				{
					return false;
				}
				RoofSectionW ComputeSection = mRoofStyle.FindRoofSection(miSectionID);
				if(ComputeSection == null)
				{
					return false;
				}

				mCrease = ComputeSection.GetCrease(miCreaseNumber);


				if(mCrease == null)
				{
					return false;
				}

				// The current section's reference line runs from its origin to (Lx, 0, 0) in its
				// own frame, mapped to global coordinates. A section whose line contains this
				// start point within 0.01 becomes the left neighbour, and one containing the end
				// point becomes the right neighbour. If several match, the last one found wins.
				double dKx = TreeCNC.GetAttibuteDouble(mMdiParent.NcTree, miSectionID, "Lx");
				EqRay EqCurr = new EqRay(mMatRefline.MultPoint(new VecXYZ()), mMatRefline.MultPoint(new VecXYZ(dKx, 0, 0)));
				for(int i=0; i<SectionsID.Count; i++)
				{
					int nID = SectionsID.ItemVal(i);

					if(nID != miSectionID)
					{
						Matrix43 mat = TreeCNC.GetNodeMatrix(mMdiParent.NcTree, nID);
						double dKx1 = TreeCNC.GetAttibuteDouble(mMdiParent.NcTree, nID, "Lx");
						EqRay EqI = new EqRay(mat.MultPoint(new VecXYZ()), mat.MultPoint(new VecXYZ(dKx1, 0, 0)));

						VecXYZ vecT = EqI.NewP2;
						if(VecXYZ.IsPointOnLine(EqCurr.Org, EqI.Org, vecT, 0.01))
						{
							miSectionLeft = nID;
						}
						if(VecXYZ.IsPointOnLine(EqCurr.NewP2, EqI.Org, vecT, 0.01))
						{
							miSectionRight = nID;
						}
					}
				}

				mSecBefor = mRoofStyle.FindRoofSection(miSectionLeft);
				mSecAfter = mRoofStyle.FindRoofSection(miSectionRight);

				SetVergeData();

				return true;
			}
			catch(Exception ex)
			{
				Globals.AddError(ex);
				return false;
			}
		}

		/// <summary>
		/// Reads each neighbour's overhangs from its first crease (verge from SEavesAbout, board
		/// from SEavesAbout2) into the tree-value, manual and box fields. A side's inputs are shown
		/// only for the outermost surface on that side, at crease number 0, when the neighbour's
		/// parent is not of type 80113 or 80111. Fixed spacings and start position then follow the
		/// visible sides: with none visible, the group is hidden and both spacings are cleared;
		/// with one visible, spacing starts from that side and the other spacing is cleared.
		/// </summary>
		private bool SetVergeData()
		{
			try
			{
				this.gbOverhangs.Show();

				bool bVerge = true;
				{
					if(mMdiParent.NcTree.NODE_SetAsCurrent(miSectionLeft))
					{
                        int nPi = mMdiParent.NcTree.NODE_GetParentID();
			            if(!mMdiParent.NcTree.NODE_SetAsCurrent(nPi))
			            {
				            return false;
			            }
			            bool IsDepression = mMdiParent.NcTree.NODE_GetMachineNumber() == 80113 || mMdiParent.NcTree.NODE_GetMachineNumber() == 80111;
                        longArrayW creases = mMdiParent.NcTree.BOUGH_GetTreeIDArray(miSectionLeft, 80004, 80004);
						if(creases != null)
						{
							if(creases.Count >= 1)
							{
								mdVergeLeftManuell = mdVergeLeft = this.dbVergeLeft.dValue = TreeCNC.GetAttibuteDouble(mMdiParent.NcTree, creases.ItemVal(0), RoofCreaseW.SEavesAbout());
								mdBoardOverhangLeftManuell = mdBoardOverLeft = this.dbBoardOverhangLeft.dValue = TreeCNC.GetAttibuteDouble(mMdiParent.NcTree, creases.ItemVal(0), RoofCreaseW.SEavesAbout2());
								if(miSurID == mSurfaceLeftID && !IsDepression && miCreaseNumber == 0)
								{
									this.dbVergeLeft.Show();
									this.lbVergeLeft.Show();
									this.dbBoardOverhangLeft.Show();
									this.lbBoardOverhangLeft.Show();
									bVerge = false;
								}
							}
						}
					}
				}
				if(bVerge)
				{
					this.lbVergeLeft.Hide();
					this.dbVergeLeft.Hide();
					this.dbBoardOverhangLeft.Hide();
					this.lbBoardOverhangLeft.Hide();
				}
				bVerge = true;
				{
					if(mMdiParent.NcTree.NODE_SetAsCurrent(miSectionRight))
					{
                        int nPi = mMdiParent.NcTree.NODE_GetParentID();
			            if(!mMdiParent.NcTree.NODE_SetAsCurrent(nPi))
			            {
				            return false;
			            }
			            bool IsDepression = mMdiParent.NcTree.NODE_GetMachineNumber() == 80113 || mMdiParent.NcTree.NODE_GetMachineNumber() == 80111;
						longArrayW creases = mMdiParent.NcTree.BOUGH_GetTreeIDArray(miSectionRight, 80004, 80004);
						if(creases != null)
						{
							if(creases.Count >= 1)
							{
								mdVergeRightManuell = this.dbVergeRight.dValue = mdVergeRight = TreeCNC.GetAttibuteDouble(mMdiParent.NcTree, creases.ItemVal(0), RoofCreaseW.SEavesAbout());
								mdBoardOverhangRightManuell = mdBoardOverRight = this.dbBoardOverhangRight.dValue = TreeCNC.GetAttibuteDouble(mMdiParent.NcTree, creases.ItemVal(0), RoofCreaseW.SEavesAbout2());
								if(miSurID == mSurfaceRightID && !IsDepression && miCreaseNumber == 0)
								{
									this.dbVergeRight.Show();
									this.lbVergeRight.Show();
									this.dbBoardOverhangRight.Show();
									this.lbBoardOverhangRight.Show();
									bVerge = false;
								}
							}
						}
					}
				}
				if(bVerge)
				{
					this.lbVergeRight.Hide();
					this.dbVergeRight.Hide();
					this.lbBoardOverhangRight.Hide();
					this.dbBoardOverhangRight.Hide();
				}
				if(! this.dbVergeLeft.Visible && ! this.dbVergeRight.Visible)
				{
					this.gbOverhangs.Hide();
					this.dbFixRacingLeft.dValue = mParam.mdFixSpacingLeft = 0;
					this.dbFixRacingRight.dValue = mParam.mdFixSpacingRight = 0;
				}
				else if(! this.dbVergeLeft.Visible)
				{
					mParam.miStartPosition = 1;
					rbRacingRight.Checked = true;
					this.dbFixRacingLeft.dValue = mParam.mdFixSpacingLeft = 0;
				}
				else if(! this.dbVergeRight.Visible)
				{
					mParam.miStartPosition = 0;
					rbRacingLeft.Checked = true;
					this.dbFixRacingRight.dValue = mParam.mdFixSpacingRight = 0;
				}

				return true;
			}
			catch(Exception ex)
			{
				Globals.AddError(ex);
				return false;
			}
		}

        private void AddRunningArrowObj(VecXYZ P1, VecXYZ P2, Color Col)
        {
            D3DSolidModel dm = this.beaverView3DControl1.D3DModelCache;

            ArrowObj arrowObj3 = new ArrowObj(P1, P2);
            if (arrowObj3 != null)
            {
                arrowObj3.color = Col;
                arrowObj3.arrowLengthInPixel = 6;
                arrowObj3.arrowWidthInPixel = 3;
                dm.runningCollection.Add(((MBaseObj)arrowObj3).Clone());
            }
        }

        /// <summary>
        /// Draws a dimension as two arrows, P1 to P2 and P2 to P1, each added to the view's running
        /// objects as a clone.
        /// </summary>
        private void AddRunningDoubleArrowObj(VecXYZ P1, VecXYZ P2, Color Col)
        {
            D3DSolidModel dm = this.beaverView3DControl1.D3DModelCache;

            ArrowObj arrowObj3 = new ArrowObj(P1, P2);
            if (arrowObj3 != null)
            {
                arrowObj3.color = Col;
                arrowObj3.arrowLengthInPixel = 6;
                arrowObj3.arrowWidthInPixel = 3;
                dm.runningCollection.Add(((MBaseObj)arrowObj3).Clone());
            }
            arrowObj3 = new ArrowObj(P2, P1);
            if (arrowObj3 != null)
            {
                arrowObj3.color = Col;
                arrowObj3.arrowLengthInPixel = 6;
                arrowObj3.arrowWidthInPixel = 3;
                dm.runningCollection.Add(((MBaseObj)arrowObj3).Clone());
            }

        }

        /// <summary>
        /// Clears all running objects so ShowDimline shows only the current dimension.
        /// </summary>
        private void DeleteRunnings()
        {
            this.beaverView3DControl1.ClearRunningObjs();
        }

        private void RefreshRunnings()
        {
            this.beaverView3DControl1.RefreshBoxes();
        }


		/// <summary>
		/// Draws a dimension for the focused box only. Points are built in the section frame at Y =
		/// −EavesOverhang and Z = EavesNiveau of mCrease, mapped by the section matrix and scaled
		/// by 0.01. Fixed edge spacings are red and overhangs green. The left verge arrow runs from
		/// mPMin.X to X = 0, while the right verge and board arrows use the current value on the
		/// neighbour crease.
		/// </summary>
		private bool ShowDimline()
		{
			try
			{
                DeleteRunnings();

                // The section is found again from the surface, and its current matrix frames the
                // arrows.
                int miSection = TreeCNC.FindParent(mMdiParent.NcTree, miSurID, 80121);
                if (!mMdiParent.NcTree.NODE_SetAsCurrent(miSection))
                {
                    return false;
                }

                Matrix43 matrix = new Matrix43(mMdiParent.NcTree.NODE_GetCurrentMatrix());
				if(dbFixRacingLeft.Focused)
				{
				    VecXYZ vecP1 = new VecXYZ(this.mPMin.X, -mCrease.EavesOverhang, mCrease.EavesNiveau);
				    VecXYZ vecP2 = new VecXYZ(this.mPMin.X + dbFixRacingLeft.dValue, -mCrease.EavesOverhang, mCrease.EavesNiveau);
					vecP1 = matrix.MultPoint(vecP1) * 0.01;
					vecP2 = matrix.MultPoint(vecP2) * 0.01;
                    this.AddRunningDoubleArrowObj(vecP1, vecP2, System.Drawing.Color.Red);
				}
				if(this.dbFixRacingRight.Focused)
				{
					VecXYZ vecP1 = new VecXYZ(this.mPMax.X, -mCrease.EavesOverhang, mCrease.EavesNiveau);
					VecXYZ vecP2 = new VecXYZ(this.mPMax.X - dbFixRacingRight.dValue, -mCrease.EavesOverhang, mCrease.EavesNiveau);
					vecP1 = matrix.MultPoint(vecP1) * 0.01;
					vecP2 = matrix.MultPoint(vecP2) * 0.01;
                    this.AddRunningDoubleArrowObj(vecP1, vecP2, System.Drawing.Color.Red);
				}
				if(dbVergeLeft.Focused)
				{
					VecXYZ vecP1 = new VecXYZ(this.mPMin.X, -mCrease.EavesOverhang, mCrease.EavesNiveau);
					VecXYZ vecP2 = new VecXYZ(0, -mCrease.EavesOverhang, mCrease.EavesNiveau);
					vecP1 = matrix.MultPoint(vecP1) * 0.01;
					vecP2 = matrix.MultPoint(vecP2) * 0.01;
                    this.AddRunningDoubleArrowObj(vecP1, vecP2, System.Drawing.Color.Green);
				}
				if(this.dbVergeRight.Focused)
				{
                    double curantRightOv = 0;
                    if(mSecAfter != null)
                    {
                        RoofCreaseW crease = mSecAfter.GetCrease(0);
                        if(crease != null)
                        {
                            curantRightOv = crease.EavesOverhang;
                        }
                    }
				    VecXYZ vecP1 = new VecXYZ(this.mPMax.X, -mCrease.EavesOverhang, mCrease.EavesNiveau);
				    VecXYZ vecP2 = new VecXYZ(this.mPMax.X - curantRightOv, -mCrease.EavesOverhang, mCrease.EavesNiveau);
					vecP1 = matrix.MultPoint(vecP1) * 0.01;
					vecP2 = matrix.MultPoint(vecP2) * 0.01;
                    this.AddRunningDoubleArrowObj(vecP1, vecP2, System.Drawing.Color.Green);
				}

				if(dbBoardOverhangLeft.Focused)
				{
                    double curantRightOv = 0;
                    if(mSecBefor != null)
                    {
                        RoofCreaseW crease = mSecBefor.GetCrease(0);
                        if(crease != null)
                        {
                            curantRightOv = crease.EavesOverhang2;
                        }
                    }
				    VecXYZ vecP1 = new VecXYZ(this.mPMin.X, -mCrease.EavesOverhang, mCrease.EavesNiveau);
				    VecXYZ vecP2 = new VecXYZ(this.mPMin.X + curantRightOv, -mCrease.EavesOverhang, mCrease.EavesNiveau);
					vecP1 = matrix.MultPoint(vecP1) * 0.01;
					vecP2 = matrix.MultPoint(vecP2) * 0.01;
                    this.AddRunningDoubleArrowObj(vecP1, vecP2, System.Drawing.Color.Green);
				}
				if(this.dbBoardOverhangRight.Focused)
				{
                    double curantRightOv = 0;
                    if(mSecAfter != null)
                    {
                        RoofCreaseW crease = mSecAfter.GetCrease(0);
                        if(crease != null)
                        {
                            curantRightOv = crease.EavesOverhang2;
                        }
                    }
				    VecXYZ vecP1 = new VecXYZ(this.mPMax.X, -mCrease.EavesOverhang, mCrease.EavesNiveau);
				    VecXYZ vecP2 = new VecXYZ(this.mPMax.X - curantRightOv, -mCrease.EavesOverhang, mCrease.EavesNiveau);
					vecP1 = matrix.MultPoint(vecP1) * 0.01;
					vecP2 = matrix.MultPoint(vecP2) * 0.01;
                    this.AddRunningDoubleArrowObj(vecP1, vecP2, System.Drawing.Color.Green);
				}

                RefreshRunnings();
				return true;
			}
			catch(Exception ex)
			{
				Globals.AddError(ex);
				return false;
			}
		}

		/// <summary>
		/// Collects the crease's plate polygons with node types 80399 to 80450, converted to 3D,
		/// and skips nodes without a polygon. mSurfaces is replaced before the loop, so an
		/// exception leaves it partly filled.
		/// </summary>
		private void GetGlobalTileSurfaces()
		{
			try
			{
				mSurfaces = new RoofSurfaceCollection();
				longArrayW itemID = ProjectTree().BOUGH_GetTreeIDArray(miCreaseID, 80399, 80450);
				for(int i = 0; i != itemID.Count; ++i)
				{
					RoofSurface surface = TreeCNC.GetPlatePolygon87(ProjectTree(), itemID.ItemVal(i), true, true);
					if(surface != null)
					{
						surface.TransTo3D();
						mSurfaces.Add(surface);
					}
				}
			}
			catch(Exception ex)
			{
				Globals.AddError(ex);
			}
		}


		#endregion
	}
}
