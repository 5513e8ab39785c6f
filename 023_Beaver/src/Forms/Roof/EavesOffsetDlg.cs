/*
 * Runs a dialog that places one eaves point, or two for the offset command, on a roof area and
 * builds the tree data that stores it. Each constructor fills the shared EavesPointParam mParam in
 * three steps: it reads the crease, batten and eaves-board attributes from an NC tree, then sets
 * the point's distance and overhang, then derives dCos from the crease pitch.
 * ComputeRoofSlatDivision turns an overhang into a batten/tile count, FixSlatDivision turns a
 * count back into an overhang, and OverhangControl with NoEnable decides which inputs are
 * editable. Each edit event follows the same chain: update mParam, recompute, push values back
 * with UpdateDlgMembers, then redraw with RefreshPreview. The static fields carry the user's last
 * choices over to the next dialog instance. On OK, EndOK builds a small replacement tree and
 * splices it into the command's buffer tree.
 */
using System;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using System.Resources;

using BeaverDll.Common;
using BeaverRes;
using MCppLink;
using MCppRoof;
using Beaver.Forms.Roof.Defaults;
using beaverSketch;
using Beaver.Commands.Components;
using Beaver.Commands.Roofs;
using DoubleEdit;
using Beaver.Common;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar;
namespace Beaver.Forms.Roof
{
    /// <summary>
    /// Dialog für CmdFindEavesPoint und CmdModifyeavesPoint
    /// </summary>
    public class EavesOffsetDlg : BeaverBaseForm
    {
        #region Member

        /// <summary> Parameter des letzten Beaufträge bei den Kehlen</summary>
        private static double mdUserBattenDistance = 0;

        /// <summary> Parameter des letzten Beaufträge bei den Kehlen</summary>
        private static bool mbUserCirca = false;

        /// <summary> Parameter des letzten Beaufträge bei den Kehlen</summary>
        private static bool mbUserCreateBattens = true;

        /// <summary> Parameter des letzten Beaufträge bei den Kehlen</summary>
        private static bool mbUserTakeOverSpaceing = true;

        /// <summary> Parameter des letzten Beaufträge bei den Kehlen</summary>
        private static bool mbUserRadioCompute = false;
        
		/// <summary>
		/// Stays -1 until CreateEavesPoint sets it, first to the copied crease node and finally to
		/// the eaves node under it; EndOK then passes it to ReplaceComponents as the node to
		/// replace.
		/// </summary>
		private int mBufferID = -1;

		/// <summary>
		/// Set to true only by the two constructors that take a CmdModifyfindEavesPoint; it
		/// switches EndOK to ModifyfindEavesPoint and changes which ID ReplaceComponents renumbers.
		/// </summary>
		private bool mIsModifyFindEavesPoint = false;

        /// <summary>
        /// Unlike the static user fields, this value lives only for the current dialog;
        /// checkBoxAboutCirca_CheckedChanged writes it back into mParam.mdOverhang when it is not
        /// zero.
        /// </summary>
        private double mdUserEavesOverhang;

        private System.Windows.Forms.Label labelAngel;
        private DoubleBox doubleBoxAngle;
        private System.Windows.Forms.Label labelAbout;
		private System.Windows.Forms.Label labelDistance;
        private DoubleBox doubleBoxDistance;
        private DoubleBox doubleBoxOverhang;
        private System.ComponentModel.IContainer components;
        private Label label_Overhang;
        private Label labelCreaseEavesHeight;
        private DoubleBox doubleBoxCreaseEavesHeight;
        private Label labelCreaseEavesOverhang;
        private Label labelCreasePitch;
        private DoubleBox doubleBoxCreasePitch;
        private DoubleBox doubleBoxCreaseEavesOverhang;
        private DoubleBox doubleBoxEavesFirstDistance;
        private Label labelBattenFirstDistance;
        private Label labelBattenDistance;
        private DoubleBox doubleBoxEavesBattenDistance;
        /// <summary>
        /// Set only by the create constructors; the modify constructors leave it null, and
        /// RefreshPreview then draws nothing.
        /// </summary>
        private CmdHowCreateEavesPointBase mCmd;
		private CmdModifyfindEavesPoint mModiCmd;
        private Label labelBattenTileCount;
        private DoubleBox doubleBoxBattenTileCount;
        private Label labelPawning;
        private DoubleBox doubleBoxPawning;
        /// <summary>
        /// Cosine of the crease pitch given in degrees, for example 0.7071 at 45°. It converts
        /// lengths along the slope into horizontal overhang, and several methods stop early when
        /// its absolute value is below 0.01, which is a pitch close to 90°.
        /// </summary>
        private double dCos = 0;
        /// <summary>
        /// mParam holds every value the dialog edits. mParam2 is non-null only for
        /// CmdHowCreateEavesOffset; it is re-cloned from mParam before each use and keeps only its
        /// own mdDistanceX.
        /// </summary>
        private EavesPointParam mParam = null;
        private EavesPointParam mParam2 = null;
		/// <summary>
		/// Tree that all the readers walk: the MDI parent's NcTree or the project tree when
		/// creating, and the command's buffer tree when modifying.
		/// </summary>
		private NCTreeStructW mTree = null;
        private Label label_CreaseEavesOverhang;
        private Label label_CreaseEavesHeight;
        private Label label_BattenFirstDis;
        private Label label_BattenDistance;

        /// <summary> Mindestdifferenz zwischen giebel und fc</summary>
		private double mdMinDifferenz = 7.5;

        /// <summary> ID der Fläche, in der der Fang erzeugt wird</summary>
		private int miCreaseID = -1;
        private SketchCrtl sketchCrtlEavesPoint;
        private Label lbVergeleft;
        private DoubleBox dbVergeleft;
        private Label lbVergeRight;
        private DoubleBox dbVergeRight;
        private ToolTip toolTipText;
        private GroupPanel groupEavesPoint;
        private Label labelDistance2;
        private DoubleBox doubleBoxDistance2;
        private CheckBoxX checkBoxAboutCirca;
        private GroupPanel CreaseInformation;
        private GroupPanel gbComputeEP;
        private GroupPanel groupBoxBattenEavesOffset;
        private CheckBoxX cbTakeOverSpaceing;
        private CheckBoxX cbCreateBattens;
        private CheckBoxX rbAboutOffset;
        private CheckBoxX rbTileCount;
        private GroupPanel gbTileGrid;
        private CheckBoxX cbVergeRight;
        private CheckBoxX cbVergeLeft;
        private ButtonX buVergeRight;
        private ButtonX buVergeLeft;

        #endregion

        #region Constructor

        /// <summary>
        /// Create constructor inside the MDI. A null command or a null NcTree returns early and
        /// leaves every field at its default. Any exception is passed to Globals.AddError, so the
        /// form is still built.
        /// </summary>
        internal EavesOffsetDlg(CmdHowCreateEavesPointBase cmd)
			: base(cmd.Mdi)
		{
			try
			{
				InitializeComponent();

				mCmd = cmd;
                if (mCmd == null)
                    return;

                mTree = mMdiParent.NcTree;
				if (mTree == null)
					return;

                
				// Kehlen-ID != Traufen-ID beim CmdHowCreateEavesKeyOrRun
				miCreaseID = mCmd.mCreaseID;
                // For the offset command the stored point is already in dialog coordinates, so
                // distance and overhang are copied without any transformation.
                if (mCmd is CmdHowCreateEavesOffset)
                {
                    mParam = new EavesPointParam();
                    doubleBoxDistance.dValue = mParam.mdDistanceX = Math.Round(mCmd.mEavesPoint.mdDistanceX, 4);
                    // The dialog shows the overhang with the sign reversed from the stored point,
                    // rounded to 4 decimals.
                    doubleBoxOverhang.dValue = mParam.mdOverhang = Math.Round(-mCmd.mEavesPoint.mdOverhang, 4);

                    CmdHowCreateEavesOffset eavesCmd = cmd as CmdHowCreateEavesOffset;
                    // Cloning copies every current setting into the second point; only its
                    // distance comes from mEavesPoint2, and the second distance field becomes
                    // visible.
                    mParam2 = mParam.Clone();
                    doubleBoxDistance2.dValue = mParam2.mdDistanceX = Math.Round(eavesCmd.mEavesPoint2.mdDistanceX, 4);
                    labelDistance2.Visible = doubleBoxDistance2.Visible = true;
                }
                else
                {
                    // The stored point is mapped through the inverse reference-line matrix, so the
                    // dialog shows X as the distance and −Y as the overhang.
                    VecXYZ vDown = mCmd.mInvReflinemat.MultPoint(new VecXYZ(mCmd.mEavesPoint.mdDistanceX, mCmd.mEavesPoint.mdOverhang, 0));
                    mParam = new EavesPointParam();
                    doubleBoxDistance.dValue = mParam.mdDistanceX = Math.Round(vDown.X, 4);
                    doubleBoxOverhang.dValue = mParam.mdOverhang = Math.Round(-vDown.Y, 4);
                }
               
                
				// Daten der Kehle lesen
                SetCreaseData();

                // Daten der Latten lesen
                SetBattensData();

                // Daten des Traufbretts lesen
                SetEavesBoardData();

                // Verge tile distances are read from the crease's client node, and the same method
                // is used again by the reload buttons.
                dbVergeleft.dValue = mParam.mdVergeTileLeft = this.GetVergeTile(true);
                dbVergeRight.dValue = mParam.mdVergeTileRight = this.GetVergeTile(false);
                
                // User Parameter laden
                mParam.mbTakeOverSpaceing = mbUserTakeOverSpaceing;
				mParam.mbCreateBattens = mbUserCreateBattens;
                mParam.mbComputeAboutCountTile = mbUserRadioCompute;
                // The "circa" flag starts from the crease battens' attribute, not from the static
                // mbUserCirca.
                checkBoxAboutCirca.Checked = mParam.mbCirca = mParam.mbCreaseBattenCirca;
                if (!mbUserTakeOverSpaceing)
                    mParam.mdBattenDistance = mdUserBattenDistance;

                // weitere Daten berechnen
                dCos = Math.Cos(mParam.mdCreasePitch * Math.PI / 180);
				ComputeRoofSlatDivision();
				// Runs after the slat division, so a near-equal overhang is set to the crease
				// overhang and the controls are refreshed and enabled by their final rules.
				OverhangControl();

				// Buttons anpassen
				buttonFromStandardVisible = false;
				buttonStandardVisible = false;
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
		}
		/// <summary>
		/// Konstruktor EavesOffsetDlg (für Dialog ohne Einbindung in der Mdi) durch Dormebex
		/// </summary>
		public EavesOffsetDlg(CmdHowCreateEavesPoint cmd, bool isCalledFromDormebex, StringManager strMan, NCTreeStructW projectTree)
			: base(isCalledFromDormebex, strMan, projectTree)
		{
			try
			{
				InitializeComponent();
				mCmd = cmd;
				if (mCmd == null)
					return;

				mTree = ProjectTree();
				if (mTree == null)
					return;


				// Kehlen-ID != Traufen-ID beim CmdHowCreateEavesKeyOrRun
				miCreaseID = mCmd.mCreaseID;
                // Maps the stored point into the reference-line frame: X becomes the distance and
                // −Y the overhang, each rounded to 4 decimals.
                VecXYZ vDown = mCmd.mInvReflinemat.MultPoint(new VecXYZ(mCmd.mEavesPoint.mdDistanceX, mCmd.mEavesPoint.mdOverhang, 0));
                mParam = new EavesPointParam();
				doubleBoxDistance.dValue = mParam.mdDistanceX = Math.Round(vDown.X, 4);
				doubleBoxOverhang.dValue = mParam.mdOverhang = Math.Round(-vDown.Y, 4);

				// Daten der Kehle lesen
				SetCreaseData();

				// Daten der Latten lesen
				SetBattensData();

				// Daten des Traufbretts lesen
				SetEavesBoardData();

                dbVergeleft.dValue = mParam.mdVergeTileLeft = this.GetVergeTile(true);
                dbVergeRight.dValue = mParam.mdVergeTileRight = this.GetVergeTile(false);

				// User Parameter laden
				mParam.mbTakeOverSpaceing = mbUserTakeOverSpaceing;
				mParam.mbCreateBattens = mbUserCreateBattens;
                mParam.mbComputeAboutCountTile = mbUserRadioCompute;
                // The circa checkbox and flag start from the crease battens' stored attribute.
                checkBoxAboutCirca.Checked = mParam.mbCirca = mParam.mbCreaseBattenCirca;
                if (!mbUserTakeOverSpaceing)
                    mParam.mdBattenDistance = mdUserBattenDistance;

				// weitere Daten berechnen
				dCos = Math.Cos(mParam.mdCreasePitch * Math.PI / 180);
				ComputeRoofSlatDivision();
				OverhangControl();

				// Buttons anpassen
				buttonFromStandardVisible = false;
				buttonStandardVisible = false;
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
		}
		/// <summary>
		/// Konstruktor : Bei diesem Konstruktor wird der Dialog für CmdModifyEavesPoint geladen 
		/// </summary>
		public EavesOffsetDlg(CmdModifyfindEavesPoint cmd, bool isCalledFromDormebex, StringManager strMan, NCTreeStructW projectTree)
			: base(isCalledFromDormebex, strMan, projectTree)
		{
			try
			{
                InitializeComponent();
                
                mIsModifyFindEavesPoint = true;
				mModiCmd = cmd;
				if (mModiCmd == null)
					return;

				// Kehle-ID != Traufe-ID beim CmdHowCreateEavesKeyOrRun
				miCreaseID = mModiCmd.mCreaseID;

                // Im Bufferbaum ist der zugehörige Fang
                mTree = mModiCmd.mBufferTree;
				if (mTree == null)
					return;

				mParam = new EavesPointParam();

                // Daten der Kehle lesen
                SetCreaseData();

                // Daten der Latten lesen
                SetBattensData();

                // Daten des Traufbretts lesen
                SetEavesBoardData();

				// Parameter in der NCTree lesen
				mParam.ReadFromNcTree(mTree, mModiCmd.mEavesID);

				// weitere Daten berechnen
				dCos = Math.Cos(mParam.mdCreasePitch * Math.PI / 180);
				// Copies the loaded values into the static user fields, so the next dialog starts
				// from this point's settings instead of the previous ones.
				LoadData();
				ComputeRoofSlatDivision();

				OverhangControl();

				// Buttons anpassen
				buttonFromStandardVisible = false;
				buttonStandardVisible = false;

			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
		}
		/// <summary>
		/// MDI variant of the modify constructor; it runs the same sequence as the standalone
		/// modify constructor, with the base built from cmd.Mdi.
		/// </summary>
		internal EavesOffsetDlg(CmdModifyfindEavesPoint cmd)
			: base(cmd.Mdi)
		{
			try
			{
				InitializeComponent();

				mIsModifyFindEavesPoint = true;
				mModiCmd = cmd;
				if (mModiCmd == null)
					return;

				// Kehlen-ID != Traufen-ID beim CmdHowCreateEavesKeyOrRun
				miCreaseID = mModiCmd.mCreaseID;

				// Im Bufferbaum ist der zugehörige Fang
				mTree = mModiCmd.mBufferTree;
				if (mTree == null)
					return;

				mParam = new EavesPointParam();

				// Daten der Kehle lesen
				SetCreaseData();

				// Daten der Latten lesen
				SetBattensData();

				// Daten des Traufbretts lesen
				SetEavesBoardData();

				// Parameter in der NCTree lesen
				mParam.ReadFromNcTree(mTree, mModiCmd.mEavesID);

				// weitere Daten berechnen
				dCos = Math.Cos(mParam.mdCreasePitch * Math.PI / 180);
				LoadData();
				ComputeRoofSlatDivision();

				OverhangControl();

				// Buttons anpassen
				buttonFromStandardVisible = false;
				buttonStandardVisible = false;

			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
		}

        #endregion

        #region Windows Forms Designer generated code

		/// <summary>
		/// Freizugeben, alle verwendeten Ressourcen.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds a replacement tree for the current mode and splices it into the command's buffer
		/// tree. It returns true in every case; when building fails the tree is null and
		/// ReplaceComponents does nothing.
		/// </summary>
		protected override bool EndOK()
		{
			NCTreeStructW tree = null;
			// Clears TopMost before the tree edit.
			TopMost = false;

			if (mIsModifyFindEavesPoint)
			{
				// Modify mode writes a single point and replaces the node mEavesID; create mode
				// replaces the node that CreateEavesPoint stored in mBufferID.
				tree = ModifyfindEavesPoint();
				ReplaceComponents(tree, mModiCmd.mBufferTree, mModiCmd.mEavesID);
			}
			else
			{
				tree = CreateEavesPoint();
				ReplaceComponents(tree, mCmd.mBufferTree, mBufferID);
			}

			return true;
		}

        /// <summary>
        /// Creates the controls, applies their resources and connects the Leave, TextChanged,
        /// CheckedChanged and Click handlers below. rbAboutOffset starts checked.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EavesOffsetDlg));
            this.label_Overhang = new System.Windows.Forms.Label();
            this.labelAngel = new System.Windows.Forms.Label();
            this.doubleBoxAngle = new DoubleEdit.DoubleBox();
            this.labelAbout = new System.Windows.Forms.Label();
            this.labelDistance = new System.Windows.Forms.Label();
            this.doubleBoxDistance = new DoubleEdit.DoubleBox();
            this.doubleBoxOverhang = new DoubleEdit.DoubleBox();
            this.label_CreaseEavesHeight = new System.Windows.Forms.Label();
            this.label_CreaseEavesOverhang = new System.Windows.Forms.Label();
            this.labelCreaseEavesHeight = new System.Windows.Forms.Label();
            this.doubleBoxCreaseEavesHeight = new DoubleEdit.DoubleBox();
            this.labelCreaseEavesOverhang = new System.Windows.Forms.Label();
            this.labelCreasePitch = new System.Windows.Forms.Label();
            this.doubleBoxCreasePitch = new DoubleEdit.DoubleBox();
            this.doubleBoxCreaseEavesOverhang = new DoubleEdit.DoubleBox();
            this.label_BattenDistance = new System.Windows.Forms.Label();
            this.label_BattenFirstDis = new System.Windows.Forms.Label();
            this.labelPawning = new System.Windows.Forms.Label();
            this.doubleBoxPawning = new DoubleEdit.DoubleBox();
            this.labelBattenTileCount = new System.Windows.Forms.Label();
            this.doubleBoxBattenTileCount = new DoubleEdit.DoubleBox();
            this.labelBattenDistance = new System.Windows.Forms.Label();
            this.doubleBoxEavesBattenDistance = new DoubleEdit.DoubleBox();
            this.labelBattenFirstDistance = new System.Windows.Forms.Label();
            this.doubleBoxEavesFirstDistance = new DoubleEdit.DoubleBox();
            this.sketchCrtlEavesPoint = new beaverSketch.SketchCrtl();
            this.lbVergeleft = new System.Windows.Forms.Label();
            this.dbVergeleft = new DoubleEdit.DoubleBox();
            this.lbVergeRight = new System.Windows.Forms.Label();
            this.dbVergeRight = new DoubleEdit.DoubleBox();
            this.toolTipText = new System.Windows.Forms.ToolTip(this.components);
            this.groupEavesPoint = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.labelDistance2 = new System.Windows.Forms.Label();
            this.doubleBoxDistance2 = new DoubleEdit.DoubleBox();
            this.checkBoxAboutCirca = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.CreaseInformation = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.groupBoxBattenEavesOffset = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.cbTakeOverSpaceing = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbCreateBattens = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.gbComputeEP = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.rbTileCount = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rbAboutOffset = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.gbTileGrid = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.cbVergeRight = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbVergeLeft = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.buVergeRight = new DevComponents.DotNetBar.ButtonX();
            this.buVergeLeft = new DevComponents.DotNetBar.ButtonX();
            this.groupEavesPoint.SuspendLayout();
            this.CreaseInformation.SuspendLayout();
            this.groupBoxBattenEavesOffset.SuspendLayout();
            this.gbComputeEP.SuspendLayout();
            this.gbTileGrid.SuspendLayout();
            this.SuspendLayout();
            // 
            // label_Overhang
            // 
            this.label_Overhang.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label_Overhang, "label_Overhang");
            this.label_Overhang.Name = "label_Overhang";
            // 
            // labelAngel
            // 
            this.labelAngel.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelAngel, "labelAngel");
            this.labelAngel.Name = "labelAngel";
            // 
            // doubleBoxAngle
            // 
            this.doubleBoxAngle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxAngle.decimalPlaces = 0;
            this.doubleBoxAngle.dValue = 0D;
            resources.ApplyResources(this.doubleBoxAngle, "doubleBoxAngle");
            this.doubleBoxAngle.MeasureTyp = DoubleEdit.eMeasureTyp.Angle;
            this.doubleBoxAngle.Name = "doubleBoxAngle";
            this.doubleBoxAngle.Leave += new System.EventHandler(this.doubleBoxAngle_Leave);
            // 
            // labelAbout
            // 
            this.labelAbout.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelAbout, "labelAbout");
            this.labelAbout.Name = "labelAbout";
            // 
            // labelDistance
            // 
            this.labelDistance.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelDistance, "labelDistance");
            this.labelDistance.Name = "labelDistance";
            // 
            // doubleBoxDistance
            // 
            this.doubleBoxDistance.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxDistance.decimalPlaces = 0;
            this.doubleBoxDistance.dValue = 0D;
            resources.ApplyResources(this.doubleBoxDistance, "doubleBoxDistance");
            this.doubleBoxDistance.MeasureTyp = DoubleEdit.eMeasureTyp.LongMeasure;
            this.doubleBoxDistance.Name = "doubleBoxDistance";
            this.doubleBoxDistance.Leave += new System.EventHandler(this.doubleBoxDistance_Leave);
            // 
            // doubleBoxOverhang
            // 
            this.doubleBoxOverhang.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxOverhang.decimalPlaces = 0;
            this.doubleBoxOverhang.dValue = 0D;
            resources.ApplyResources(this.doubleBoxOverhang, "doubleBoxOverhang");
            this.doubleBoxOverhang.MeasureTyp = DoubleEdit.eMeasureTyp.LongMeasure;
            this.doubleBoxOverhang.Name = "doubleBoxOverhang";
            this.doubleBoxOverhang.Leave += new System.EventHandler(this.doubleBoxOverhang_Leave);
            // 
            // label_CreaseEavesHeight
            // 
            this.label_CreaseEavesHeight.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label_CreaseEavesHeight, "label_CreaseEavesHeight");
            this.label_CreaseEavesHeight.Name = "label_CreaseEavesHeight";
            this.label_CreaseEavesHeight.Click += new System.EventHandler(this.label_CreaseEavesHeight_Click);
            // 
            // label_CreaseEavesOverhang
            // 
            this.label_CreaseEavesOverhang.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label_CreaseEavesOverhang, "label_CreaseEavesOverhang");
            this.label_CreaseEavesOverhang.Name = "label_CreaseEavesOverhang";
            this.label_CreaseEavesOverhang.Click += new System.EventHandler(this.label_CreaseEavesOverhang_Click);
            // 
            // labelCreaseEavesHeight
            // 
            this.labelCreaseEavesHeight.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelCreaseEavesHeight, "labelCreaseEavesHeight");
            this.labelCreaseEavesHeight.Name = "labelCreaseEavesHeight";
            // 
            // doubleBoxCreaseEavesHeight
            // 
            this.doubleBoxCreaseEavesHeight.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxCreaseEavesHeight.decimalPlaces = 0;
            this.doubleBoxCreaseEavesHeight.dValue = 0D;
            resources.ApplyResources(this.doubleBoxCreaseEavesHeight, "doubleBoxCreaseEavesHeight");
            this.doubleBoxCreaseEavesHeight.MeasureTyp = DoubleEdit.eMeasureTyp.LongMeasure;
            this.doubleBoxCreaseEavesHeight.Name = "doubleBoxCreaseEavesHeight";
            // 
            // labelCreaseEavesOverhang
            // 
            this.labelCreaseEavesOverhang.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelCreaseEavesOverhang, "labelCreaseEavesOverhang");
            this.labelCreaseEavesOverhang.Name = "labelCreaseEavesOverhang";
            // 
            // labelCreasePitch
            // 
            this.labelCreasePitch.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelCreasePitch, "labelCreasePitch");
            this.labelCreasePitch.Name = "labelCreasePitch";
            // 
            // doubleBoxCreasePitch
            // 
            this.doubleBoxCreasePitch.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxCreasePitch.decimalPlaces = 0;
            this.doubleBoxCreasePitch.dValue = 0D;
            resources.ApplyResources(this.doubleBoxCreasePitch, "doubleBoxCreasePitch");
            this.doubleBoxCreasePitch.MeasureTyp = DoubleEdit.eMeasureTyp.Angle;
            this.doubleBoxCreasePitch.Name = "doubleBoxCreasePitch";
            // 
            // doubleBoxCreaseEavesOverhang
            // 
            this.doubleBoxCreaseEavesOverhang.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxCreaseEavesOverhang.decimalPlaces = 0;
            this.doubleBoxCreaseEavesOverhang.dValue = 0D;
            resources.ApplyResources(this.doubleBoxCreaseEavesOverhang, "doubleBoxCreaseEavesOverhang");
            this.doubleBoxCreaseEavesOverhang.MeasureTyp = DoubleEdit.eMeasureTyp.LongMeasure;
            this.doubleBoxCreaseEavesOverhang.Name = "doubleBoxCreaseEavesOverhang";
            // 
            // label_BattenDistance
            // 
            this.label_BattenDistance.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label_BattenDistance, "label_BattenDistance");
            this.label_BattenDistance.Name = "label_BattenDistance";
            this.label_BattenDistance.Click += new System.EventHandler(this.label_BattenDistance_Click);
            // 
            // label_BattenFirstDis
            // 
            this.label_BattenFirstDis.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label_BattenFirstDis, "label_BattenFirstDis");
            this.label_BattenFirstDis.Name = "label_BattenFirstDis";
            this.label_BattenFirstDis.Click += new System.EventHandler(this.label_BattenFirstDis_Click);
            // 
            // labelPawning
            // 
            this.labelPawning.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelPawning, "labelPawning");
            this.labelPawning.Name = "labelPawning";
            // 
            // doubleBoxPawning
            // 
            this.doubleBoxPawning.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxPawning.decimalPlaces = 0;
            this.doubleBoxPawning.dValue = 0D;
            resources.ApplyResources(this.doubleBoxPawning, "doubleBoxPawning");
            this.doubleBoxPawning.MeasureTyp = DoubleEdit.eMeasureTyp.LongMeasure;
            this.doubleBoxPawning.Name = "doubleBoxPawning";
            this.doubleBoxPawning.Leave += new System.EventHandler(this.doubleBoxPawning_Leave);
            // 
            // labelBattenTileCount
            // 
            this.labelBattenTileCount.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelBattenTileCount, "labelBattenTileCount");
            this.labelBattenTileCount.Name = "labelBattenTileCount";
            // 
            // doubleBoxBattenTileCount
            // 
            this.doubleBoxBattenTileCount.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxBattenTileCount.decimalPlaces = 0;
            this.doubleBoxBattenTileCount.dValue = 0D;
            resources.ApplyResources(this.doubleBoxBattenTileCount, "doubleBoxBattenTileCount");
            this.doubleBoxBattenTileCount.MeasureTyp = DoubleEdit.eMeasureTyp.Count;
            this.doubleBoxBattenTileCount.Name = "doubleBoxBattenTileCount";
            this.doubleBoxBattenTileCount.Leave += new System.EventHandler(this.doubleBoxBattenTileCount_Leave);
            // 
            // labelBattenDistance
            // 
            this.labelBattenDistance.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelBattenDistance, "labelBattenDistance");
            this.labelBattenDistance.Name = "labelBattenDistance";
            // 
            // doubleBoxEavesBattenDistance
            // 
            this.doubleBoxEavesBattenDistance.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxEavesBattenDistance.decimalPlaces = 0;
            this.doubleBoxEavesBattenDistance.dValue = 0D;
            resources.ApplyResources(this.doubleBoxEavesBattenDistance, "doubleBoxEavesBattenDistance");
            this.doubleBoxEavesBattenDistance.MeasureTyp = DoubleEdit.eMeasureTyp.LongMeasure;
            this.doubleBoxEavesBattenDistance.Name = "doubleBoxEavesBattenDistance";
            this.doubleBoxEavesBattenDistance.Leave += new System.EventHandler(this.doubleBoxEavesBattenDistance_Leave);
            // 
            // labelBattenFirstDistance
            // 
            this.labelBattenFirstDistance.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelBattenFirstDistance, "labelBattenFirstDistance");
            this.labelBattenFirstDistance.Name = "labelBattenFirstDistance";
            // 
            // doubleBoxEavesFirstDistance
            // 
            this.doubleBoxEavesFirstDistance.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxEavesFirstDistance.decimalPlaces = 0;
            this.doubleBoxEavesFirstDistance.dValue = 0D;
            resources.ApplyResources(this.doubleBoxEavesFirstDistance, "doubleBoxEavesFirstDistance");
            this.doubleBoxEavesFirstDistance.MeasureTyp = DoubleEdit.eMeasureTyp.LongMeasure;
            this.doubleBoxEavesFirstDistance.Name = "doubleBoxEavesFirstDistance";
            this.doubleBoxEavesFirstDistance.Leave += new System.EventHandler(this.doubleBoxEavesFirstDistance_Leave);
            // 
            // sketchCrtlEavesPoint
            // 
            this.sketchCrtlEavesPoint.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.sketchCrtlEavesPoint, "sketchCrtlEavesPoint");
            this.sketchCrtlEavesPoint.Name = "sketchCrtlEavesPoint";
            // 
            // lbVergeleft
            // 
            this.lbVergeleft.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lbVergeleft, "lbVergeleft");
            this.lbVergeleft.Name = "lbVergeleft";
            // 
            // dbVergeleft
            // 
            this.dbVergeleft.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dbVergeleft.decimalPlaces = 0;
            this.dbVergeleft.dValue = 0D;
            resources.ApplyResources(this.dbVergeleft, "dbVergeleft");
            this.dbVergeleft.MeasureTyp = DoubleEdit.eMeasureTyp.LongMeasure;
            this.dbVergeleft.Name = "dbVergeleft";
            this.dbVergeleft.Leave += new System.EventHandler(this.dbVergeleft_Leave);
            // 
            // lbVergeRight
            // 
            this.lbVergeRight.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lbVergeRight, "lbVergeRight");
            this.lbVergeRight.Name = "lbVergeRight";
            // 
            // dbVergeRight
            // 
            this.dbVergeRight.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dbVergeRight.decimalPlaces = 0;
            this.dbVergeRight.dValue = 0D;
            resources.ApplyResources(this.dbVergeRight, "dbVergeRight");
            this.dbVergeRight.MeasureTyp = DoubleEdit.eMeasureTyp.LongMeasure;
            this.dbVergeRight.Name = "dbVergeRight";
            this.dbVergeRight.Leave += new System.EventHandler(this.dbVergeRight_Leave);
            // 
            // toolTipText
            // 
            this.toolTipText.AutomaticDelay = 300;
            this.toolTipText.AutoPopDelay = 3000;
            this.toolTipText.InitialDelay = 300;
            this.toolTipText.ReshowDelay = 100;
            // 
            // groupEavesPoint
            // 
            // 
            // 
            // 
            this.groupEavesPoint.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupEavesPoint.Style.BackColorGradientAngle = 90;
            this.groupEavesPoint.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupEavesPoint.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupEavesPoint.Style.BorderBottomWidth = 1;
            this.groupEavesPoint.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupEavesPoint.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupEavesPoint.Style.BorderLeftWidth = 1;
            this.groupEavesPoint.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupEavesPoint.Style.BorderRightWidth = 1;
            this.groupEavesPoint.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupEavesPoint.Style.BorderTopWidth = 1;
            this.groupEavesPoint.Style.CornerDiameter = 4;
            this.groupEavesPoint.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupEavesPoint.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupEavesPoint.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            resources.ApplyResources(this.groupEavesPoint, "groupEavesPoint");
            // 
            // 
            // 
            this.groupEavesPoint.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupEavesPoint.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.groupEavesPoint.Controls.Add(this.labelDistance2);
            this.groupEavesPoint.Controls.Add(this.doubleBoxDistance2);
            this.groupEavesPoint.Controls.Add(this.checkBoxAboutCirca);
            this.groupEavesPoint.Controls.Add(this.label_Overhang);
            this.groupEavesPoint.Controls.Add(this.labelDistance);
            this.groupEavesPoint.Controls.Add(this.labelAngel);
            this.groupEavesPoint.Controls.Add(this.doubleBoxOverhang);
            this.groupEavesPoint.Controls.Add(this.doubleBoxAngle);
            this.groupEavesPoint.Controls.Add(this.doubleBoxDistance);
            this.groupEavesPoint.Controls.Add(this.labelAbout);
            this.groupEavesPoint.Name = "groupEavesPoint";
            this.groupEavesPoint.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupEavesPoint.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // labelDistance2
            // 
            this.labelDistance2.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelDistance2, "labelDistance2");
            this.labelDistance2.Name = "labelDistance2";
            // 
            // doubleBoxDistance2
            // 
            this.doubleBoxDistance2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxDistance2.decimalPlaces = 0;
            this.doubleBoxDistance2.dValue = 0D;
            resources.ApplyResources(this.doubleBoxDistance2, "doubleBoxDistance2");
            this.doubleBoxDistance2.MeasureTyp = DoubleEdit.eMeasureTyp.LongMeasure;
            this.doubleBoxDistance2.Name = "doubleBoxDistance2";
            this.doubleBoxDistance2.TextChanged += new System.EventHandler(this.doubleBoxDistance2_TextChanged);
            // 
            // checkBoxAboutCirca
            // 
            this.checkBoxAboutCirca.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.checkBoxAboutCirca.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.checkBoxAboutCirca, "checkBoxAboutCirca");
            this.checkBoxAboutCirca.Name = "checkBoxAboutCirca";
            this.checkBoxAboutCirca.CheckedChanged += new System.EventHandler(this.checkBoxAboutCirca_CheckedChanged);
            // 
            // CreaseInformation
            // 
            // 
            // 
            // 
            this.CreaseInformation.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.CreaseInformation.Style.BackColorGradientAngle = 90;
            this.CreaseInformation.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.CreaseInformation.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.CreaseInformation.Style.BorderBottomWidth = 1;
            this.CreaseInformation.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.CreaseInformation.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.CreaseInformation.Style.BorderLeftWidth = 1;
            this.CreaseInformation.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.CreaseInformation.Style.BorderRightWidth = 1;
            this.CreaseInformation.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.CreaseInformation.Style.BorderTopWidth = 1;
            this.CreaseInformation.Style.CornerDiameter = 4;
            this.CreaseInformation.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.CreaseInformation.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.CreaseInformation.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            resources.ApplyResources(this.CreaseInformation, "CreaseInformation");
            // 
            // 
            // 
            this.CreaseInformation.CanvasColor = System.Drawing.SystemColors.Control;
            this.CreaseInformation.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.CreaseInformation.Controls.Add(this.label_CreaseEavesHeight);
            this.CreaseInformation.Controls.Add(this.labelCreasePitch);
            this.CreaseInformation.Controls.Add(this.label_CreaseEavesOverhang);
            this.CreaseInformation.Controls.Add(this.doubleBoxCreaseEavesOverhang);
            this.CreaseInformation.Controls.Add(this.labelCreaseEavesHeight);
            this.CreaseInformation.Controls.Add(this.doubleBoxCreasePitch);
            this.CreaseInformation.Controls.Add(this.doubleBoxCreaseEavesHeight);
            this.CreaseInformation.Controls.Add(this.labelCreaseEavesOverhang);
            this.CreaseInformation.Name = "CreaseInformation";
            this.CreaseInformation.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.CreaseInformation.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // groupBoxBattenEavesOffset
            // 
            // 
            // 
            // 
            this.groupBoxBattenEavesOffset.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupBoxBattenEavesOffset.Style.BackColorGradientAngle = 90;
            this.groupBoxBattenEavesOffset.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupBoxBattenEavesOffset.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxBattenEavesOffset.Style.BorderBottomWidth = 1;
            this.groupBoxBattenEavesOffset.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupBoxBattenEavesOffset.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxBattenEavesOffset.Style.BorderLeftWidth = 1;
            this.groupBoxBattenEavesOffset.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxBattenEavesOffset.Style.BorderRightWidth = 1;
            this.groupBoxBattenEavesOffset.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxBattenEavesOffset.Style.BorderTopWidth = 1;
            this.groupBoxBattenEavesOffset.Style.CornerDiameter = 4;
            this.groupBoxBattenEavesOffset.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupBoxBattenEavesOffset.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupBoxBattenEavesOffset.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            resources.ApplyResources(this.groupBoxBattenEavesOffset, "groupBoxBattenEavesOffset");
            // 
            // 
            // 
            this.groupBoxBattenEavesOffset.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupBoxBattenEavesOffset.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.groupBoxBattenEavesOffset.Controls.Add(this.cbTakeOverSpaceing);
            this.groupBoxBattenEavesOffset.Controls.Add(this.cbCreateBattens);
            this.groupBoxBattenEavesOffset.Controls.Add(this.labelBattenFirstDistance);
            this.groupBoxBattenEavesOffset.Controls.Add(this.doubleBoxEavesFirstDistance);
            this.groupBoxBattenEavesOffset.Controls.Add(this.label_BattenDistance);
            this.groupBoxBattenEavesOffset.Controls.Add(this.doubleBoxEavesBattenDistance);
            this.groupBoxBattenEavesOffset.Controls.Add(this.label_BattenFirstDis);
            this.groupBoxBattenEavesOffset.Controls.Add(this.labelBattenDistance);
            this.groupBoxBattenEavesOffset.Controls.Add(this.labelPawning);
            this.groupBoxBattenEavesOffset.Controls.Add(this.doubleBoxBattenTileCount);
            this.groupBoxBattenEavesOffset.Controls.Add(this.doubleBoxPawning);
            this.groupBoxBattenEavesOffset.Controls.Add(this.labelBattenTileCount);
            this.groupBoxBattenEavesOffset.Name = "groupBoxBattenEavesOffset";
            this.groupBoxBattenEavesOffset.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupBoxBattenEavesOffset.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // cbTakeOverSpaceing
            // 
            this.cbTakeOverSpaceing.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.cbTakeOverSpaceing.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.cbTakeOverSpaceing, "cbTakeOverSpaceing");
            this.cbTakeOverSpaceing.Name = "cbTakeOverSpaceing";
            this.cbTakeOverSpaceing.CheckedChanged += new System.EventHandler(this.cbTakeOverSpaceing_CheckedChanged);
            // 
            // cbCreateBattens
            // 
            this.cbCreateBattens.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.cbCreateBattens.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.cbCreateBattens, "cbCreateBattens");
            this.cbCreateBattens.Name = "cbCreateBattens";
            this.cbCreateBattens.CheckedChanged += new System.EventHandler(this.cbCreateBattens_CheckedChanged);
            // 
            // gbComputeEP
            // 
            this.gbComputeEP.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.gbComputeEP.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gbComputeEP.Style.BackColorGradientAngle = 90;
            this.gbComputeEP.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gbComputeEP.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbComputeEP.Style.BorderBottomWidth = 1;
            this.gbComputeEP.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gbComputeEP.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbComputeEP.Style.BorderLeftWidth = 1;
            this.gbComputeEP.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbComputeEP.Style.BorderRightWidth = 1;
            this.gbComputeEP.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbComputeEP.Style.BorderTopWidth = 1;
            this.gbComputeEP.Style.CornerDiameter = 4;
            this.gbComputeEP.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gbComputeEP.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gbComputeEP.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            resources.ApplyResources(this.gbComputeEP, "gbComputeEP");
            // 
            // 
            // 
            this.gbComputeEP.CanvasColor = System.Drawing.SystemColors.Control;
            this.gbComputeEP.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.gbComputeEP.Controls.Add(this.rbTileCount);
            this.gbComputeEP.Controls.Add(this.rbAboutOffset);
            this.gbComputeEP.Name = "gbComputeEP";
            this.gbComputeEP.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gbComputeEP.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // rbTileCount
            // 
            this.rbTileCount.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.rbTileCount.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbTileCount.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rbTileCount, "rbTileCount");
            this.rbTileCount.Name = "rbTileCount";
            this.rbTileCount.Click += new System.EventHandler(this.rbComputeEP_Click);
            // 
            // rbAboutOffset
            // 
            this.rbAboutOffset.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.rbAboutOffset.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbAboutOffset.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.rbAboutOffset.Checked = true;
            this.rbAboutOffset.CheckState = System.Windows.Forms.CheckState.Checked;
            this.rbAboutOffset.CheckValue = "Y";
            resources.ApplyResources(this.rbAboutOffset, "rbAboutOffset");
            this.rbAboutOffset.Name = "rbAboutOffset";
            this.rbAboutOffset.Click += new System.EventHandler(this.rbComputeEP_Click);
            // 
            // gbTileGrid
            // 
            this.gbTileGrid.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.gbTileGrid.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gbTileGrid.Style.BackColorGradientAngle = 90;
            this.gbTileGrid.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gbTileGrid.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbTileGrid.Style.BorderBottomWidth = 1;
            this.gbTileGrid.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gbTileGrid.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbTileGrid.Style.BorderLeftWidth = 1;
            this.gbTileGrid.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbTileGrid.Style.BorderRightWidth = 1;
            this.gbTileGrid.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbTileGrid.Style.BorderTopWidth = 1;
            this.gbTileGrid.Style.CornerDiameter = 4;
            this.gbTileGrid.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gbTileGrid.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gbTileGrid.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            resources.ApplyResources(this.gbTileGrid, "gbTileGrid");
            // 
            // 
            // 
            this.gbTileGrid.CanvasColor = System.Drawing.SystemColors.Control;
            this.gbTileGrid.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.gbTileGrid.Controls.Add(this.cbVergeRight);
            this.gbTileGrid.Controls.Add(this.cbVergeLeft);
            this.gbTileGrid.Controls.Add(this.buVergeRight);
            this.gbTileGrid.Controls.Add(this.buVergeLeft);
            this.gbTileGrid.Controls.Add(this.lbVergeleft);
            this.gbTileGrid.Controls.Add(this.dbVergeRight);
            this.gbTileGrid.Controls.Add(this.lbVergeRight);
            this.gbTileGrid.Controls.Add(this.dbVergeleft);
            this.gbTileGrid.Name = "gbTileGrid";
            this.gbTileGrid.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gbTileGrid.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // cbVergeRight
            // 
            this.cbVergeRight.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.cbVergeRight.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.cbVergeRight, "cbVergeRight");
            this.cbVergeRight.Name = "cbVergeRight";
            this.cbVergeRight.CheckedChanged += new System.EventHandler(this.cbVergeRight_CheckedChanged);
            // 
            // cbVergeLeft
            // 
            this.cbVergeLeft.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.cbVergeLeft.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.cbVergeLeft, "cbVergeLeft");
            this.cbVergeLeft.Name = "cbVergeLeft";
            this.cbVergeLeft.CheckedChanged += new System.EventHandler(this.cbVergeLeft_CheckedChanged);
            // 
            // buVergeRight
            // 
            this.buVergeRight.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buVergeRight.ColorTable = DevComponents.DotNetBar.eButtonColor.Blue;
            resources.ApplyResources(this.buVergeRight, "buVergeRight");
            this.buVergeRight.Name = "buVergeRight";
            this.buVergeRight.Click += new System.EventHandler(this.buVergeRight_Click);
            // 
            // buVergeLeft
            // 
            this.buVergeLeft.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buVergeLeft.ColorTable = DevComponents.DotNetBar.eButtonColor.Blue;
            resources.ApplyResources(this.buVergeLeft, "buVergeLeft");
            this.buVergeLeft.Name = "buVergeLeft";
            this.buVergeLeft.Click += new System.EventHandler(this.buVergeLeft_Click);
            // 
            // EavesOffsetDlg
            // 
            resources.ApplyResources(this, "$this");
            this.buttonCancelVisible = true;
            this.buttonFromStandardVisible = true;
            this.buttonStandardVisible = true;
            this.Controls.Add(this.gbTileGrid);
            this.Controls.Add(this.groupBoxBattenEavesOffset);
            this.Controls.Add(this.CreaseInformation);
            this.Controls.Add(this.groupEavesPoint);
            this.Controls.Add(this.sketchCrtlEavesPoint);
            this.Controls.Add(this.gbComputeEP);
            this.DoubleBuffered = true;
            this.Name = "EavesOffsetDlg";
            this.Load += new System.EventHandler(this.EavesOffsetDlg_Load);
            this.Controls.SetChildIndex(this.gbComputeEP, 0);
            this.Controls.SetChildIndex(this.sketchCrtlEavesPoint, 0);
            this.Controls.SetChildIndex(this.groupEavesPoint, 0);
            this.Controls.SetChildIndex(this.CreaseInformation, 0);
            this.Controls.SetChildIndex(this.groupBoxBattenEavesOffset, 0);
            this.Controls.SetChildIndex(this.gbTileGrid, 0);
            this.groupEavesPoint.ResumeLayout(false);
            this.groupEavesPoint.PerformLayout();
            this.CreaseInformation.ResumeLayout(false);
            this.CreaseInformation.PerformLayout();
            this.groupBoxBattenEavesOffset.ResumeLayout(false);
            this.groupBoxBattenEavesOffset.PerformLayout();
            this.gbComputeEP.ResumeLayout(false);
            this.gbTileGrid.ResumeLayout(false);
            this.gbTileGrid.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        #region Event-Methoden

		/// <summary>
		/// Runs once the form loads: it registers the sketch elements and tooltips, then pushes
		/// mParam into every control. Setting the checkboxes fires their CheckedChanged handlers,
		/// which return at once because the values already match mParam.
		/// </summary>
		private void EavesOffsetDlg_Load(object sender, EventArgs e)
		{
			try
			{
				SetSketchCrtl();
				SetToolTip();
				UpdateDlgMembers();
			}
			catch (Exception ex)
			{
                Globals.AddError(ex);
			}
		}


        #endregion

        #region Methoden

		/// <summary>
		/// Saves the values just read from the tree into the static user fields shared by later
		/// dialog instances.
		/// </summary>
		private void LoadData()
		{
			try
			{
				mdUserBattenDistance = mParam.mdBattenDistance;
				mdUserEavesOverhang = mParam.mdOverhang;
				mbUserCirca = mParam.mbCirca;
				mbUserCreateBattens = mParam.mbCreateBattens;
				mbUserTakeOverSpaceing = mParam.mbTakeOverSpaceing;
				mbUserRadioCompute = mParam.mbComputeOberhangAboutTile;
			}
			catch (Exception ex)
			{
                Globals.AddError(ex);
			}
		}

		/// <summary>
		/// Gives five input boxes their own SketchCrtl, then registers each on the dialog's sketch
		/// with the numeric arguments and the label that belongs to it.
		/// </summary>
		private void SetSketchCrtl()
		{
			try
			{
				doubleBoxOverhang.sketchObj = new SketchCrtl();
				doubleBoxCreaseEavesHeight.sketchObj = new SketchCrtl();
				doubleBoxCreaseEavesOverhang.sketchObj = new SketchCrtl();
				doubleBoxEavesFirstDistance.sketchObj = new SketchCrtl();
				doubleBoxEavesBattenDistance.sketchObj = new SketchCrtl();

				// die Abhängigkeiten werden dabei mit uebergeben
				sketchCrtlEavesPoint.AddElem(doubleBoxOverhang, 158, 20, 10, label_Overhang);
				sketchCrtlEavesPoint.AddElem(doubleBoxCreaseEavesHeight, 220, 310, 10, label_CreaseEavesHeight);
				sketchCrtlEavesPoint.AddElem(doubleBoxCreaseEavesOverhang, 215, 55, 10, label_CreaseEavesOverhang);
				sketchCrtlEavesPoint.AddElem(doubleBoxEavesFirstDistance, 35, 277, 10, label_BattenFirstDis);
				sketchCrtlEavesPoint.AddElem(doubleBoxEavesBattenDistance, 207, 105, 10, label_BattenDistance);

			}
			catch (Exception ex)
			{
                Globals.AddError(ex);
			}
		}

        /// <summary>
        /// OverhangControl
        /// </summary>
        /// <returns></returns>
        private bool OverhangControl()
        {
            try
            {
                if (mParam.mdCreaseOverhang > mParam.mdOverhang)
                {
                    if (Math.Abs(mParam.mdOverhang - mParam.mdCreaseOverhang) < mdMinDifferenz)
                    {
                        mParam.mdOverhang = mParam.mdCreaseOverhang;
                        doubleBoxEavesBattenDistance.Enabled = false;
                        doubleBoxEavesFirstDistance.Enabled = false;
                        doubleBoxPawning.Enabled = false;
                        UpdateDlgMembers();
                        NoEnable();
                        return true;
                    }
                    doubleBoxBattenTileCount.Enabled = true;
                    doubleBoxEavesBattenDistance.Enabled = false;
                    doubleBoxEavesFirstDistance.Enabled = false;
                    doubleBoxPawning.Enabled = false;
                    doubleBoxOverhang.Enabled = true;
                    UpdateDlgMembers();
                    NoEnable();
                    return true;
                }
                else if (Math.Abs(mParam.mdCreaseOverhang - mParam.mdOverhang) < mdMinDifferenz)
                {
                    mParam.mdOverhang = mParam.mdCreaseOverhang;
                    mParam.mlTileCount = 0;
                    doubleBoxEavesBattenDistance.Enabled = false;
                    doubleBoxEavesFirstDistance.Enabled = false;
                    doubleBoxPawning.Enabled = false;
                    UpdateDlgMembers();
                    NoEnable();
                    return true;
                }
                else
                {
                    UpdateDlgMembers();
                    NoEnable();
                    return false;
                }

            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return false;
            }

        }

        /// <summary>
        /// NoEnable
        /// </summary>
        private void NoEnable()
        {
            try
            {
                bool bEnable = false;
                if (mParam.mbCreateBattens)
                {
                    bEnable = true;
                }
                else
                {
                    bEnable = false;
                }

                // Clearing circa here also writes false into mParam, so turning battens off
                // permanently drops circa mode until it is checked again.
                if (!bEnable)
                {
                    checkBoxAboutCirca.Checked = mParam.mbCirca = false;
                }
                checkBoxAboutCirca.Enabled = bEnable;
                doubleBoxEavesBattenDistance.Enabled = bEnable;
                doubleBoxEavesFirstDistance.Enabled = bEnable;
                doubleBoxPawning.Enabled = bEnable;
                doubleBoxBattenTileCount.Enabled = bEnable;
                cbTakeOverSpaceing.Enabled = bEnable;

                if (bEnable)
                {
                    if (mParam.mlTileCount < 1)
                    {
                        doubleBoxPawning.dValue = mParam.mdPawning = 0;
                        doubleBoxPawning.Enabled = false;
                    }
                }
                else
                {
                    // Nothing after this point applies when battens are off, so the controls stay
                    // disabled.
                    return;
                }

                if (!mParam.mbTakeOverSpaceing)
                {
                    bEnable = true;
                }
                else
                {
                    bEnable = false;
                }
                doubleBoxEavesBattenDistance.Enabled = bEnable;
                doubleBoxEavesFirstDistance.Enabled = bEnable;
                // This later assignment can enable the pawning box again after the tile-count rule
                // above disabled it; the zeroed value stays.
                doubleBoxPawning.Enabled = bEnable;

                if (mParam.mbCirca)
                {
                    bEnable = true;
                }
                else
                {
                    bEnable = false;
                }
                doubleBoxBattenTileCount.Enabled = bEnable;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

		/// <summary>
		/// Selects the crease node in mTree and reads its pitch, overhang, height, eaves type and
		/// reference distance into mParam. If the crease node cannot be selected, the defaults
		/// stay.
		/// </summary>
		private void SetCreaseData()
		{
			try
			{
				if (!mTree.NODE_SetAsCurrent(miCreaseID))
					return;
                mParam.mdCreasePitch = TreeCNC.GetAttibuteDouble(mTree, RoofCreaseW.SPitch());
                mParam.mdCreaseOverhang = TreeCNC.GetAttibuteDouble(mTree, RoofCreaseW.SEavesAbout());
                mParam.mdCreaseHeight = TreeCNC.GetAttibuteDouble(mTree, RoofCreaseW.SEavesNiveau());
                // The eaves type is read with the batten class's key; ComputeDistanceSecBatToEaves
                // switches on it.
                mParam.mlCreaseEavesTyp = TreeCNC.GetAttibuteLong(mTree, RoofBattensW.SEavesTyp());

                mParam.mdCreaseReferenzDistance = TreeCNC.GetAttibuteDouble(mTree, RoofCreaseW.SReferenceDistance());
			}
			catch (Exception ex)
			{
                Globals.AddError(ex);
			}
		}

        /// <summary>
        /// Daten aus Giebelschieferbrett auslesen
        /// </summary>
        /// <param name="left">命令先左区域检测，还是右区域检测</param>
        /// <returns></returns>
        private double GetVergeTile(bool left)
        {
            try
            {
                if (!mTree.NODE_SetAsCurrent(miCreaseID))
                {
                    return 0;
                }
                int cnt = mTree.NODE_ClientGetCnt();
                int clientID = -1;
                for (int i = 0; i < cnt; i++)
                {
                    // NODE_SetAsCurrent(id) below moves the current node, so the crease must be
                    // selected again before each client lookup by index.
                    if (!mTree.NODE_SetAsCurrent(miCreaseID))
                    {
                        continue;
                    }
                    int id = mTree.NODE_ClientGetID(i);
                    if (!mTree.NODE_SetAsCurrent(id))
                    {
                        continue;
                    }
                    int iMachineNumber = mTree.NODE_GetMachineNumber();
                    if (iMachineNumber == 80130)
                    {
                        clientID = id;
                        break;
                    }
                }
                // If no client matched, clientID stays -1 and is passed to the attribute read as
                // it is.
                string vergeTileLeft = RoofGridTileW.SEdgeDistanceLeft();
                if (!left)
                {
                    vergeTileLeft = RoofGridTileW.SEdgeDistanceRight();
                }
                return TreeCNC.GetAttibuteDouble(mTree, clientID, vergeTileLeft);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return 0;
            }
        }

		/// <summary>
		/// SetBattensData
		/// </summary>
		private void SetBattensData()
		{
			try
			{
				if (!mTree.NODE_SetAsCurrent(miCreaseID))
					return;

                int iID = mTree.NODE_ClientGetID(0);
				if (!mTree.NODE_SetAsCurrent(iID))
					return;
				iID = mTree.NODE_ClientGetID(5);

				if (!mTree.NODE_SetAsCurrent(iID))
					return;

                mParam.mdCreaseBattenFirstDis = mParam.mdBattenFirstDis = TreeCNC.GetAttibuteDouble(mTree, RoofBattensW.SFirstDistance());
                mParam.mdBattenDistance = TreeCNC.GetAttibuteDouble(mTree, RoofBattensW.SBattensDistance());
                mParam.mdPawning = mParam.mdCreaseBattenPawning = TreeCNC.GetAttibuteDouble(mTree, RoofBattensW.SPawning());
                mParam.mbCreaseBattenCirca = TreeCNC.GetAttributeBool(mTree, RoofBattensW.SIsEavesCirca());
                mParam.mdCreaseBattenRoofDis = TreeCNC.GetAttibuteDouble(mTree, RoofBattensW.SRoofDistance());
                mParam.mdCreaseBattenHeight = TreeCNC.GetAttibuteDouble(mTree, RoofBattensW.SBattenHeight());
                mParam.mdCreaseBattenWidth = TreeCNC.GetAttibuteDouble(mTree, RoofBattensW.SBattenWidth());
                mParam.mlCreaseBattenFirst = TreeCNC.GetAttibuteLong(mTree, RoofBattensW.SFirstBattenPosition());
                mParam.mdCreaseBattenDistance = TreeCNC.GetAttibuteDouble(mTree, RoofBattensW.SBattensDistance());
				// mbIsBatten is only ever set to true here, never cleared.
				if (mParam.mdCreaseBattenHeight > 0 || mParam.mdCreaseBattenWidth > 0)
				{
					mParam.mbIsBatten = true;
				}
			}
			catch (Exception ex)
			{
                Globals.AddError(ex);
			}
		}

		/// <summary>
		/// SetEavesBoardData
		/// </summary>
		private void SetEavesBoardData()
		{

			try
			{
				if (!mTree.NODE_SetAsCurrent(miCreaseID))
					return;

                int iID = mTree.NODE_ClientGetID(0);
				if (!mTree.NODE_SetAsCurrent(iID))
					return;
                iID = mTree.NODE_ClientGetID(9);
				if (mTree.NODE_SetAsCurrent(iID))
				{
                    mParam.mdEavesBoardRoofDis = TreeCNC.GetAttibuteDouble(mTree, RoofEavesBoardW.SRoofDistance());
                    mParam.mdEavesBoardHeight = TreeCNC.GetAttibuteDouble(mTree, RoofEavesBoardW.SHeight());
                    mParam.mdEavesBoardWidth = TreeCNC.GetAttibuteDouble(mTree, RoofEavesBoardW.SWidth());
					// A board counts as present when either height or width is positive;
					// ComputeDistanceSecBatToEaves then uses the board's width and roof distance
					// instead of the batten's.
					if (mParam.mdEavesBoardHeight > 0 || mParam.mdEavesBoardWidth > 0)
					{
						mParam.mbIsEavesBoard = true;
					}
				}
			}
			catch (Exception ex)
			{
                Globals.AddError(ex);
			}
		}

		/// <summary>
		/// Copies the crease branch into a new temporary tree. Under its client 0 → client 6 node,
		/// it removes all nodes with machine number 80511 and adds one such node for each point
		/// returned by mCmd.EavesPointsList. It returns null at the first node that cannot be
		/// selected.
		/// </summary>
		private NCTreeStructW CreateEavesPoint()
		{
			try
			{
				NCTreeStructW tempTree = new NCTreeStructW(true);
				if (!mTree.NODE_SetAsCurrent(mCmd.mCreaseID))
					return null;
                int parentID = mTree.NODE_GetParentID();
				if (!mTree.NODE_SetAsCurrent(parentID))
					return null;
                // The parent of the crease must be current in mTree before the crease branch is
                // inserted at the root of the temporary tree; mBufferID holds the inserted node
                // only until it is replaced below.
                mBufferID = tempTree.BOUGH_InsertNode(0, true, mTree, mCmd.mCreaseID, true);
				if (!tempTree.NODE_SetAsCurrent(mBufferID))
					return null;
				tempTree.SetPlacingTyp(false);

                int iClientIndex = tempTree.NODE_ClientGetID(0);
				if (!tempTree.NODE_SetAsCurrent(iClientIndex))
					return null;

                int iEavesID = tempTree.NODE_ClientGetID(6);
				if (tempTree.NODE_SetAsCurrent(iEavesID))
				{
                    // mParam2 takes every current setting from mParam but keeps its own distance,
                    // so both points share overhang and batten values.
                    if (mParam2 != null)
                    {
                        double disX2 = mParam2.mdDistanceX;
                        mParam2 = mParam.Clone();
                        mParam2.mdDistanceX = disX2;
                    }
                    EavesPointParamCollection newEavesPoints = mCmd.EavesPointsList(mParam, mParam2);

                    // Collects the old eaves-point nodes below the eaves node before new ones are
                    // added, so only the new points remain afterwards.
                    longCollectionW delList = tempTree.BOUGH_GetTreeIDs(iEavesID, 80511, 80511);


					if (delList != null)
					{
						for (int i = 0; i < delList.GetCount(); i++)
						{
							tempTree.BOUGH_Delete(delList.GetItem(i));
						}
					}

					for (int i = 0; i < newEavesPoints.Count; i++)
					{
						if (tempTree.NODE_SetAsCurrent(iEavesID))
						{
                            int iNewPtID = tempTree.NODE_CreateLogicalClient(SRoof.EavesPoints);
							if (tempTree.NODE_SetAsCurrent(iNewPtID))
							{
                                tempTree.NODE_SetMachineNumber(80511);
								newEavesPoints[i].SetParamInNcTree(tempTree);
							}
						}
					}
					// EndOK replaces this eaves node in the command's buffer tree with the rebuilt
					// one.
					mBufferID = iEavesID;

					return tempTree;
				}
				return null;
			}
			catch (Exception ex)
			{
                Globals.AddError(ex);
				return null;
			}
		}

        #region Membere

        /// <summary>
        /// Each edit handler follows the same pattern: it acts only when the box holds a valid
        /// value that differs from mParam by more than 0.01, then stores the value, recomputes the
        /// slat division, refreshes the controls and redraws the preview.
        /// </summary>
        private void doubleBoxDistance_Leave(object sender, EventArgs e)
        {
            if (doubleBoxDistance.bValueOK && Math.Abs(doubleBoxDistance.dValue - mParam.mdDistanceX) > 0.01)
            {
                mParam.mdDistanceX = doubleBoxDistance.dValue;
                ComputeRoofSlatDivision();
                UpdateDlgMembers();
                RefreshPreview();
            }
        }

        /// <summary>
        /// Hooked to TextChanged rather than Leave, so it runs on every valid change of the second
        /// distance and writes to mParam2.
        /// </summary>
        private void doubleBoxDistance2_TextChanged(object sender, EventArgs e)
        {
            if (doubleBoxDistance2.bValueOK && Math.Abs(doubleBoxDistance2.dValue - mParam2.mdDistanceX) > 0.01)
            {
                mParam2.mdDistanceX = doubleBoxDistance2.dValue;
                ComputeRoofSlatDivision();
                UpdateDlgMembers();
                RefreshPreview();
            }
        }

        /// <summary>
        /// The static-free user overhang is stored before the validity check, so any value in the
        /// box is remembered. OverhangControl runs before the division, so an overhang close to the
        /// crease overhang is set equal to it first.
        /// </summary>
        private void doubleBoxOverhang_Leave(object sender, EventArgs e)
        {
            mdUserEavesOverhang = doubleBoxOverhang.dValue;
            if (doubleBoxOverhang.bValueOK && Math.Abs(doubleBoxOverhang.dValue - mParam.mdOverhang) > 0.01)
            {
                mParam.mdOverhang = doubleBoxOverhang.dValue;
                OverhangControl();
                ComputeRoofSlatDivision();
                UpdateDlgMembers();
                RefreshPreview();
            }
        }

		private void doubleBoxAngle_Leave(object sender, EventArgs e)
		{
			if (doubleBoxAngle.bValueOK && Math.Abs(doubleBoxAngle.dValue - mParam.mdAngle) > 0.01)
			{
				mParam.mdAngle = doubleBoxAngle.dValue;
				ComputeRoofSlatDivision();
				UpdateDlgMembers();
				RefreshPreview();
			}
		}

		private void doubleBoxEavesFirstDistance_Leave(object sender, EventArgs e)
		{
			if (doubleBoxEavesFirstDistance.bValueOK && Math.Abs(doubleBoxEavesFirstDistance.dValue - mParam.mdBattenFirstDis) > 0.01)
			{
				mParam.mdBattenFirstDis = doubleBoxEavesFirstDistance.dValue;
				ComputeRoofSlatDivision();
				UpdateDlgMembers();
				RefreshPreview();
			}
		}

		/// <summary>
		/// The static user batten distance is stored before the check, so it survives even an
		/// unchanged entry and is reused by later dialogs.
		/// </summary>
		private void doubleBoxEavesBattenDistance_Leave(object sender, EventArgs e)
		{
			mdUserBattenDistance = doubleBoxEavesBattenDistance.dValue;
			if (doubleBoxEavesBattenDistance.bValueOK && Math.Abs(doubleBoxEavesBattenDistance.dValue - mParam.mdBattenDistance) > 0.01)
			{
				mParam.mdBattenDistance = doubleBoxEavesBattenDistance.dValue;
				ComputeRoofSlatDivision();
				UpdateDlgMembers();
				RefreshPreview();
			}
		}

		/// <summary>
		/// The cast drops any fraction, so 3.7 becomes 3 tiles. FixSlatDivision turns the count
		/// into an overhang and refreshes the controls, then ComputeRoofSlatDivision recomputes the
		/// count from that overhang.
		/// </summary>
		private void doubleBoxBattenTileCount_Leave(object sender, EventArgs e)
		{
            if (doubleBoxBattenTileCount.bValueOK && Math.Abs(doubleBoxBattenTileCount.dValue - mParam.mlTileCount) > 0.01)
			{
                mParam.mlTileCount = (long)doubleBoxBattenTileCount.dValue;
				FixSlatDivision();
				ComputeRoofSlatDivision();
				RefreshPreview();
			}
		}

        private void doubleBoxPawning_Leave(object sender, EventArgs e)
        {
            if (doubleBoxPawning.bValueOK && Math.Abs(doubleBoxPawning.dValue - mParam.mdPawning) > 0.01)
            {
                mParam.mdPawning = doubleBoxPawning.dValue;
                ComputeRoofSlatDivision();
                UpdateDlgMembers();
                RefreshPreview();
            }
        }
        #endregion
        /// <summary>
        /// Verge edits only change the preview offset; no slat recomputation is needed.
        /// </summary>
        private void dbVergeleft_Leave(object sender, EventArgs e)
        {
            if (dbVergeleft.IsNotEqual(mParam.mdVergeTileLeft))
            {
                mParam.mdVergeTileLeft = dbVergeleft.dValue;
                RefreshPreview();
            }
        }

        private void dbVergeRight_Leave(object sender, EventArgs e)
        {
            if (dbVergeRight.IsNotEqual(mParam.mdVergeTileRight))
            {
                mParam.mdVergeTileRight = dbVergeRight.dValue;
                RefreshPreview();
            }
        }

        /// <summary>
        /// Discards any typed value and reloads the verge distance from the tree.
        /// </summary>
        private void buVergeLeft_Click(object sender, EventArgs e)
        {
            dbVergeleft.dValue = mParam.mdVergeTileLeft = this.GetVergeTile(true);
            RefreshPreview();
        }

        private void buVergeRight_Click(object sender, EventArgs e)
        {
            dbVergeRight.dValue = mParam.mdVergeTileRight = this.GetVergeTile(false);
            RefreshPreview();
        }

		/// <summary>
		/// The equality check stops the handler when UpdateDlgMembers sets the box to the value
		/// already in mParam. SetBattensData resets distance, first distance and pawning to the
		/// stored values; the user's non-zero batten distance (when spacing is not taken over) and
		/// overhang are then restored before the overhang is derived from the tile count.
		/// </summary>
		private void checkBoxAboutCirca_CheckedChanged(object sender, EventArgs e)
		{
			if (checkBoxAboutCirca.Checked == mParam.mbCirca)
				return;

            mbUserCirca = mParam.mbCirca = checkBoxAboutCirca.Checked;
			SetBattensData();
			if (!mParam.mbTakeOverSpaceing)
			{
                if (Math.Abs(mdUserBattenDistance) > 0.000001)
                    mParam.mdBattenDistance = mdUserBattenDistance;
			}
            if (Math.Abs(mdUserEavesOverhang) > 0.000001)
            {
                mParam.mdOverhang = mdUserEavesOverhang;
            }
			FixSlatDivision();
			ComputeRoofSlatDivision();
			UpdateDlgMembers();
			RefreshPreview();
		}

		/// <summary>
		/// Toggling battens recomputes the division first, then NoEnable applies the new enable
		/// rules to the refreshed controls.
		/// </summary>
		private void cbCreateBattens_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				if (cbCreateBattens.Checked == mParam.mbCreateBattens)
				{
					return;
				}
				mbUserCreateBattens = mParam.mbCreateBattens = cbCreateBattens.Checked;

				ComputeRoofSlatDivision();
				UpdateDlgMembers();
				NoEnable();
				RefreshPreview();
			}
			catch (Exception ex)
			{
                Globals.AddError(ex);
			}
		}

		/// <summary>
		/// Re-reads the stored batten values so that taking over spacing starts from the crease's
		/// own distance and first distance.
		/// </summary>
		private void cbTakeOverSpaceing_CheckedChanged(object sender, EventArgs e)
		{
			if (cbTakeOverSpaceing.Checked == mParam.mbTakeOverSpaceing)
				return;

			mbUserTakeOverSpaceing = mParam.mbTakeOverSpaceing = cbTakeOverSpaceing.Checked;
			SetBattensData();
			ComputeRoofSlatDivision();
			UpdateDlgMembers();
			NoEnable();
			RefreshPreview();

		}
		/// <summary>
		/// Event : 2种方式计算（rbTileCount 指定瓦片数量方式计算，rbAboutOffset指定偏距方式计算）
		/// </summary>
		private void rbComputeEP_Click(object sender, EventArgs e)
		{
			CheckBoxX target = sender as CheckBoxX;
			if (target == null)
			{
				return;
			}
			string name = target.Name;
			switch (name)
			{
				case "rbTileCount":
					mParam.mbComputeAboutCountTile = true;
					break;
				case "rbAboutOffset":
				default:
					mParam.mbComputeAboutCountTile = false;
					break;
			}
            mbUserRadioCompute = mParam.mbComputeAboutCountTile;
		}

		/// <summary>
		/// The two verge options exclude each other. Checking one clears the other; that handler
		/// then finds its flag already false and does nothing. Example preview: distance 500 with
		/// left verge 20 gives 480.
		/// </summary>
		private void cbVergeLeft_CheckedChanged(object sender, EventArgs e)
		{
			if(cbVergeLeft.Checked != mParam.mbDisXWithoutVergeLeft)
			{
				mParam.mbDisXWithoutVergeLeft = cbVergeLeft.Checked;
				if(cbVergeLeft.Checked)
				{
					cbVergeRight.Checked = mParam.mbDisXWithVergeRight = false;
				}
				RefreshPreview();
			}
		}

		private void cbVergeRight_CheckedChanged(object sender, EventArgs e)
		{
			if(cbVergeRight.Checked != mParam.mbDisXWithVergeRight)
			{
				mParam.mbDisXWithVergeRight = cbVergeRight.Checked;
				if (cbVergeRight.Checked)
				{
					cbVergeLeft.Checked = mParam.mbDisXWithoutVergeLeft = false;
				}
				RefreshPreview();
			}
		}

		/// <summary>
		/// Builds a fresh tree whose root holds one logical eaves-point node with machine number
		/// 80511 and mParam's values. EndOK splices it over the existing point.
		/// </summary>
		private NCTreeStructW ModifyfindEavesPoint()
		{
			try
			{
				NCTreeStructW tempTree = new NCTreeStructW();
				if (!tempTree.NODE_SetAsCurrent(0))
					return null;

				int iNewPtID = tempTree.NODE_CreateLogicalClient(SRoof.EavesPoints);
				if (!tempTree.NODE_SetAsCurrent(iNewPtID))
					return null;

				tempTree.NODE_SetMachineNumber(80511);
				mParam.SetParamInNcTree(tempTree);
				return tempTree;
			}
			catch (Exception ex)
			{
                Globals.AddError(ex);
				return null;
			}
		}


		/// <param name="iEavesID">在接下来的replace操作中，替换对象节点的id</param>
		protected void ReplaceComponents(NCTreeStructW tree, NCTreeStructW orginalTree, int iEavesID)
		{
            try
            {
                if (tree == null || orginalTree == null)
                {
                    return;
                }
                if (!tree.NODE_SetAsCurrent(0))
                {
                    return;
                }
                int clientID = tree.NODE_ClientSetAsCurrent(0);
                if (this.mIsModifyFindEavesPoint)
                {
                    tree.MoveIDs(clientID, orginalTree.GetLastID());
                }
                else
                {
                    tree.MoveIDs(iEavesID, orginalTree.GetLastID());
                }
                orginalTree.BOUGH_Replace(iEavesID, tree, orginalTree.GetLastID());
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
            }
		}

		/// <summary>
		/// Returns the offset along the slope from the eaves to the second batten, using the crease
		/// pawning when FromCrease is true and the point's own pawning otherwise. Eaves type 0 or
		/// unknown: −pawning/cos. Type 1: roofDis·tan − pawning/cos. Type 2: (roofDis + width)·tan
		/// − pawning/cos. Example at 45°, type 2, roofDis 20, width 4, pawning 10: 24·1 − 10/0.7071
		/// ≈ 9.86.
		/// </summary>
		private double ComputeDistanceSecBatToEaves(bool FromCrease)
		{
			double dDistanceSecBatToEaves = 0;
			try
			{
				double dPawning = mParam.mdPawning;
				if (FromCrease)
				{
					dPawning = mParam.mdCreaseBattenPawning;
				}

				double batWidth = mParam.mdCreaseBattenWidth;

				double RoofDis = mParam.mdCreaseBattenRoofDis;
				// An eaves board takes priority; otherwise the batten's height is used when its
				// first position is 1, and its width otherwise. The width only matters for type 2.
				if (mParam.mbIsEavesBoard)
				{
					batWidth = mParam.mdEavesBoardWidth;
					RoofDis = mParam.mdEavesBoardRoofDis;
				}
				else
				{
					if (mParam.mlCreaseBattenFirst == 1)
					{
						batWidth = mParam.mdCreaseBattenHeight;
					}
					else
					{
						batWidth = mParam.mdCreaseBattenWidth;
					}
				}

                int iEavesType = (int)mParam.mlCreaseEavesTyp;
                switch (iEavesType)
				{
                    case 0:
                    default:
                        {
                            dDistanceSecBatToEaves = 0 - dPawning / Math.Cos(mParam.mdCreasePitch * Math.PI / 180);
                        }
						break;

                    case 1:
                        {
                            dDistanceSecBatToEaves = RoofDis * Math.Tan(mParam.mdCreasePitch * Math.PI / 180) - dPawning / Math.Cos(mParam.mdCreasePitch * Math.PI / 180);
                        }
                        break;

                    case 2:
                        {
                            dDistanceSecBatToEaves = (RoofDis + batWidth) * Math.Tan(mParam.mdCreasePitch * Math.PI / 180) - dPawning / Math.Cos(mParam.mdCreasePitch * Math.PI / 180);
                        }
                        break;
				}

				return dDistanceSecBatToEaves;
			}
			catch (Exception ex)
			{
                Globals.AddError(ex);
				return dDistanceSecBatToEaves;
			}
		}

		/// <summary>
		/// Derives the overhang from mParam.mlTileCount, the inverse of ComputeRoofSlatDivision.
		/// Example with 3 tiles, batten distance 30, firBatToEaves 20, firBatToCre 15, dCos 0.8 and
		/// crease overhang 50: (60 + 20 − 15)·0.8 + 50 = 102.
		/// </summary>
		private bool FixSlatDivision()
		{
			bool bComputeSuccess;
			try
			{
				// 设定当前使用的条件是，计算的遮瓦条
				NoEnable();
				// In circa mode the overhang comes straight from ComputeEavesJut, so the spacing
				// and dCos checks below are skipped.
				if (mParam.mbCirca)
				{
					mParam.mdOverhang = this.ComputeEavesJut(mParam.mlTileCount) + mParam.mdCreaseOverhang;
					UpdateDlgMembers();
					bComputeSuccess = true;
					return bComputeSuccess;
				}

				if (Math.Abs(dCos) < 0.01)
					return false;

				// 取遮瓦条间距、起始位置==先创建后遮瓦条条件满足时，使用先创建遮瓦条的属性
				if (mParam.mbTakeOverSpaceing)
				{
					mParam.mdBattenFirstDis = mParam.mdCreaseBattenFirstDis;
					mParam.mdBattenDistance = mParam.mdCreaseBattenDistance;
				}

				double firBatToCre = ComputeDistanceSecBatToEaves(true) + mParam.mdCreaseBattenFirstDis - mParam.mdCreaseBattenDistance;
				double firBatToEaves = mParam.mdBattenFirstDis + ComputeDistanceSecBatToEaves(false);
				double battenDistance = (mParam.mlTileCount - 1) * mParam.mdBattenDistance;

				// A negative count describes an overhang short of the crease. The span is (count +
				// 1) spacings minus the crease first distance; e.g. −2 with distance 30 and crease
				// first distance 10 gives −40.
				if (mParam.mlTileCount < 0)
				{
					battenDistance = (mParam.mlTileCount + 1) * mParam.mdBattenDistance - mParam.mdCreaseBattenFirstDis;
					mParam.mdOverhang = battenDistance * dCos + mParam.mdCreaseOverhang;
					UpdateDlgMembers();
					bComputeSuccess = true;
					return bComputeSuccess;
				}


				mParam.mdOverhang = ((battenDistance + firBatToEaves - firBatToCre) * dCos) + mParam.mdCreaseOverhang;

				UpdateDlgMembers();
				bComputeSuccess = true;

			}
			catch (Exception ex)
			{
                Globals.AddError(ex);

				UpdateDlgMembers();
				bComputeSuccess = false;
			}
			return bComputeSuccess;

		}

		/// <summary>
		/// Derives the tile count from the overhang. Equal overhangs (within 0.001) give 0 tiles.
		/// With battens off, nothing changes. Circa mode searches for the best count and sets the
		/// overhang to fit it. Otherwise the count is rounded from the slope length, and for
		/// overhangs beyond the crease the spacing is stretched to fill that length exactly.
		/// </summary>
		private bool ComputeRoofSlatDivision()
		{
			bool bSuccess = false;
			try
			{
                if (System.Math.Abs(this.mParam.mdOverhang - this.mParam.mdCreaseOverhang) < 0.001)
                {
                    doubleBoxBattenTileCount.dValue = mParam.mlTileCount = 0L;
                    bool result = true;
                    return result;
                }
				if (!mParam.mbCreateBattens)
				{
					bSuccess = true;
					return bSuccess;
				}

				if (mParam.mbCirca)
				{
					double ldComputeLen = 0;
					double ldMinLen = 100000;
					long cnt1 = 0;
					if (Math.Abs(dCos) < 0.01)
						return false;
					if (Math.Abs(mParam.mdBattenDistance) < 0.01)
						return false;

					// Rounds the span in spacings to get the search bound; adding 0.51 before
					// truncating rounds positive values up from about .49.
					long cntBat = (long)((ComputeOffsetLen() / mParam.mdBattenDistance) + 0.51);
					if (mParam.mdOverhang >= this.mParam.mdCreaseOverhang)
					{
						// Scans counts 0..cntBat for the smallest gap between ComputeEavesJut(i)
						// and the wanted overhang difference; the strict comparison keeps the
						// lower count on ties. The result is then moved one step away from zero,
						// and the overhang is set from that count.
						for (long i = 0; i <= cntBat; i++)
						{
							ldComputeLen = Math.Abs(ComputeEavesJut(i) - (mParam.mdOverhang - mParam.mdCreaseOverhang));
							if (ldComputeLen < ldMinLen)
							{
								cnt1 = i;
								ldMinLen = ldComputeLen;
							}
						}
						cnt1++;
					}
					else
					{
						for (long i = 0; i >= cntBat; i--)
						{
							ldComputeLen = Math.Abs(ComputeEavesJut(i) - (mParam.mdOverhang - mParam.mdCreaseOverhang));
							if (ldComputeLen < ldMinLen)
							{
								cnt1 = i;
								ldMinLen = ldComputeLen;
							}
						}
						cnt1--;
					}
					mParam.mlTileCount = cnt1;
					mParam.mdOverhang = ComputeEavesJut(cnt1) + mParam.mdCreaseOverhang;

					bSuccess = true;
					return bSuccess;
				}

				// With taken-over spacing, the first batten distance and tile count are derived
				// from the overhang before the division below.
				if (mParam.mbTakeOverSpaceing)
				{
					ComputeFirstBattenDistance();
				}

				// 设定当前使用的条件是，偏距输入+遮瓦条给定间距，计算瓦片数量
				if (Math.Abs(mParam.mdBattenDistance) < 0.01)
				{
                    // A spacing under 0.01 falls back to 34 so the division below cannot use zero.
                    mParam.mdBattenDistance = 34;
				}
				double hLen = ComputeOffsetLen();

				long Count = (long)((hLen / mParam.mdBattenDistance) + 0.51);
				if (mParam.mdOverhang < mParam.mdCreaseOverhang)
				{
					mParam.mlTileCount = Count - 1;
				}
				else
				{
					// Stretches the spacing so Count spacings fill hLen. Example: hLen 100,
					// spacing 33 → Count 3, spacing 33.33, tile count 4. A zero Count keeps the
					// spacing and gives 1 tile.
					if (Count != 0)
					{
						mParam.mdBattenDistance = hLen / Count;
					}
					mParam.mlTileCount = Count + 1;

				}
				bSuccess = true;
			}
			catch (Exception ex)
			{
                Globals.AddError(ex);
				bSuccess = false;
			}
			return bSuccess;
		}

		/// <summary>
		/// Returns the length along the slope between the crease's first batten reference and the
		/// point's overhang: (overhang − crease overhang)/dCos + crease first distance + crease
		/// second-batten offset − crease spacing. Beyond the crease, the point's own first distance
		/// and second-batten offset are also subtracted. It returns 0 when dCos is near zero.
		/// </summary>
		private double ComputeOffsetLen()
		{
			double offsetLen = 0;
			try
			{
				if (Math.Abs(dCos) < 0.01)
					return 0;
				if (mParam.mdOverhang < mParam.mdCreaseOverhang)
				{
					offsetLen = (mParam.mdOverhang - mParam.mdCreaseOverhang) / dCos + mParam.mdCreaseBattenFirstDis + ComputeDistanceSecBatToEaves(true) - mParam.mdCreaseBattenDistance;
				}
				else
				{
					offsetLen = (mParam.mdOverhang - mParam.mdCreaseOverhang) / dCos + mParam.mdCreaseBattenFirstDis + ComputeDistanceSecBatToEaves(true) - mParam.mdCreaseBattenDistance - mParam.mdBattenFirstDis - ComputeDistanceSecBatToEaves(false);
				}

				return offsetLen;
			}
			catch (Exception ex)
			{
                Globals.AddError(ex);
				return offsetLen;
			}
		}

		/// <summary>
		/// 根据给定的瓦片数量和间距计算对应的豁免距离
		/// </summary>
		/// <returns></returns>
		private bool ComputeFirstBattenDistance()
		{
			bool bSuccess = false;
			try
			{
				// 设定当前使用的条件是，偏距输入+遮瓦条给定间距，计算瓦片数量

				if (mParam.mbCirca)
				{
					bSuccess = true;
					return bSuccess;
				}

				if (Math.Abs(dCos) < 0.01 || (Math.Abs(mParam.mdBattenDistance) < 0.000001))
					return false;

				double len = (mParam.mdOverhang - mParam.mdCreaseOverhang) / dCos + mParam.mdCreaseBattenFirstDis + ComputeDistanceSecBatToEaves(true) - mParam.mdCreaseBattenDistance - ComputeDistanceSecBatToEaves(false);

				// Rounding to 4 decimals before the cast keeps values like 2.99999 at 3; the cast
				// then truncates toward zero.
				long Count = (long)Math.Round(len / mParam.mdBattenDistance, 4);
				double len1 = Count * mParam.mdBattenDistance;

				double hLen = len - len1;

				doubleBoxEavesFirstDistance.dValue = mParam.mdBattenFirstDis = hLen;

				if (mParam.mdOverhang < mParam.mdCreaseOverhang)
				{
					Count = Count - 1;
				}
				doubleBoxBattenTileCount.dValue = mParam.mlTileCount = Count + 1;
				return true;
			}
			catch (Exception ex)
			{
                Globals.AddError(ex);
				return false;
			}
		}

		/// <summary>
		/// 根据遮瓦条数量计算对应的屋面出头
		/// </summary>
		/// <param name="lCntBattens"></param>
		/// <returns></returns>
		private double ComputeEavesJut(long lCntBattens)
		{
			try
			{
				if (!mParam.mbTakeOverSpaceing && lCntBattens > 0)
				{
                    return ((lCntBattens - 1) * mParam.mdBattenDistance + mParam.mdBattenFirstDis + mParam.mdCreaseBattenDistance - mParam.mdCreaseBattenFirstDis + mParam.mdPawning - mParam.mdCreaseBattenPawning) * dCos;
				}
				else
				{
                    return lCntBattens * mParam.mdCreaseBattenDistance * dCos;
				}
			}
			catch (Exception ex)
			{
                Globals.AddError(ex);
				return 0;
			}
		}

		/// <summary>
		/// UpdateDlgMembers
		/// </summary>
		protected void UpdateDlgMembers()
		{
			try
			{
                doubleBoxBattenTileCount.dValue = mParam.mlTileCount;
                doubleBoxOverhang.dValue = Math.Round(mParam.mdOverhang, 4);
				doubleBoxEavesBattenDistance.dValue = Math.Round(mParam.mdBattenDistance, 4);
				doubleBoxCreasePitch.dValue = mParam.mdCreasePitch;
				doubleBoxCreaseEavesOverhang.dValue = mParam.mdCreaseOverhang;
				doubleBoxCreaseEavesHeight.dValue = mParam.mdCreaseHeight;
				doubleBoxEavesFirstDistance.dValue = mParam.mdBattenFirstDis;
                doubleBoxPawning.dValue = mParam.mdPawning;
                doubleBoxDistance.dValue = mParam.mdDistanceX;
                dbVergeleft.dValue = mParam.mdVergeTileLeft;
                dbVergeRight.dValue = mParam.mdVergeTileRight;
                cbVergeLeft.Checked = mParam.mbDisXWithoutVergeLeft;
                cbVergeRight.Checked = mParam.mbDisXWithVergeRight;
                checkBoxAboutCirca.Checked = mParam.mbCirca;
                cbCreateBattens.Checked = mParam.mbCreateBattens;
                cbTakeOverSpaceing.Checked = mParam.mbTakeOverSpaceing;
                if (!mParam.mbComputeOberhangAboutTile)
                {
                    rbComputeEP_Click(rbAboutOffset, null);
                }
                else
                {
                    rbComputeEP_Click(rbTileCount, null);
                }
			}
			catch (Exception ex)
			{
                Globals.AddError(ex);
			}
		}

		/// <summary>
		/// Redraws the preview lines in the MDI view. It returns when mMdiParent is null and draws
		/// only when mCmd is set. Only distance and overhang go into the temporary points; the left
		/// verge subtracts its distance and the right verge adds its distance, and if both boxes
		/// are checked the right one wins.
		/// </summary>
		private void RefreshPreview()
		{
			if (mMdiParent == null)
			{
				return;
			}
			try
			{
				if (mCmd != null)
				{
					mMdiParent.view.ClearBoxes();
					mMdiParent.view.ClearRunningObjs();
					EavesPointParam tempParam = new EavesPointParam();
                    double distanceX = mParam.mdDistanceX;
                    if (cbVergeLeft.Checked)
                    {
                        distanceX = mParam.mdDistanceX - mParam.mdVergeTileLeft;
                    }
                    if (cbVergeRight.Checked)
                    {
                        distanceX = mParam.mdDistanceX + mParam.mdVergeTileRight;
                    }
                    tempParam.mdDistanceX = distanceX;
                    tempParam.mdOverhang = mParam.mdOverhang;
                    EavesPointParam tempParam2 = null;
                    if (mParam2 != null)
                    {
                        double disX2 = mParam2.mdDistanceX;
                        // Re-cloning keeps the second point in step with all current settings
                        // while preserving its own distance.
                        mParam2 = mParam.Clone();
                        mParam2.mdDistanceX = disX2;
                        tempParam2 = tempParam.Clone();
                        distanceX = mParam2.mdDistanceX;
                        if (cbVergeLeft.Checked)
                        {
                            distanceX = mParam2.mdDistanceX - mParam2.mdVergeTileLeft;
                        }
                        if (cbVergeRight.Checked)
                        {
                            distanceX = mParam2.mdDistanceX + mParam2.mdVergeTileRight;
                        }
                        tempParam2.mdDistanceX = distanceX;
                        tempParam2.mdOverhang = mParam2.mdOverhang;
                    }
                    // The command turns the temporary points into edge lines; RefreshBoxes then
                    // shows them.
                    mCmd.CreateSurfaceEdgeLines(mCmd.EavesPointsList(tempParam, tempParam2));
					mMdiParent.view.RefreshBoxes();
				}
			}
			catch (Exception ex)
			{
                Globals.AddError(ex);
			}
		}

        /// <summary>
        /// Sets the verge buttons' tooltips from the string manager keys; it returns false if the
        /// lookup throws.
        /// </summary>
        private bool SetToolTip()
        {
            try
            {
                this.toolTipText.SetToolTip(this.buVergeLeft, mStrMan.FindStringByKey("ToolTipVergeTileLeft"));
                this.toolTipText.SetToolTip(this.buVergeRight, mStrMan.FindStringByKey("ToolTipVergeTileRight"));
                return true;
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
                return false;
            }
        }
        #endregion

        /// <summary>
        /// Connected to the label's Click event in InitializeComponent and performs no action, like
        /// the three handlers below.
        /// </summary>
        private void label_BattenDistance_Click(object sender, EventArgs e)
        {

        }

        private void label_BattenFirstDis_Click(object sender, EventArgs e)
        {

        }

        private void label_CreaseEavesHeight_Click(object sender, EventArgs e)
        {

        }

        private void label_CreaseEavesOverhang_Click(object sender, EventArgs e)
        {

        }
    }
}
