/*
 * Places one of four operations near the start edge of a set of components: a CNC_Bohrung,
 * CNC_Kerve or CNC_Markierung unit, or a text kept in a CNC_Text attribute. It places them first
 * into a preview buffer and then into the project tree. Control changes go through handlers into
 * TrimComponents, which rebuilds the buffer with CreateNcTreeBuffer, places units per component in
 * TrimComponents_2 and redraws with GeneratePreview. ReplaceComponents later commits the result
 * and relies on state left by the last trim, mBufTree for signs and mJointID for borings, so a
 * trim must run before it. Settings round-trip through an XML defaults file in FromStandard and
 * SaveAsStandard.
 */
using System;
using System.Windows.Forms;

using System.ComponentModel;

using Microsoft.Win32;
using BeaverDll.Common;

namespace Beaver.Forms.Edit
{
    /// <summary>
    /// Dialog to trim components at a start edge.
    /// </summary>
    public class StartMarkingDlg : TrimCompoAlongBaseDlg
    {
        #region // member

        private System.Windows.Forms.Label lbDist;
        private DoubleEdit.DoubleBox dbPosX;
        private DoubleEdit.DoubleBox dbWidth;
        private DoubleEdit.DoubleBox dbDepth;
        private System.Windows.Forms.Label lbWidth;
        private System.Windows.Forms.Label lbDepth;
        private System.Windows.Forms.TextBox tbSign;
        private DoubleEdit.DoubleBox dbSlope;
        private System.Windows.Forms.Label lbSlope;
        private System.Windows.Forms.Label lbText;
  		/// <summary>
  		/// Reference side, limited to 1 through 4 with 4 as start value by InitializeComponent, and
  		/// read-only so only the arrows change it; GetRefSideType maps it to a page type, and the
  		/// raw number also goes to CNC_SetReferencePage and into the CNC_Text attribute.
  		/// </summary>
  		private System.Windows.Forms.NumericUpDown nudRefSide;
        private System.Windows.Forms.Label lbRefSide;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
		
		/// <summary>
		/// Copy of the buffer root taken in TrimComponents_2 before any unit is placed, made only
		/// when the sign option is checked; it receives the CNC_Text attribute, and
		/// ReplaceComponents hands it to SetBufferTree in place of the preview buffer.
		/// </summary>
		private MCppLink.NCTreeStructW mBufTree = null;
        /// <summary>
        /// Text last accepted from tbSign; TrimComponents_2 replaces its semicolons with commas in
        /// place, so after a trim it can differ from tbSign.Text.
        /// </summary>
        private String mText;
        /// <summary>
        /// Committed width and slope; they change only when the Leave handlers or the kerf default
        /// in MarkTypes_CheckedChanged accept a value, so the trim code reads these rather than the
        /// boxes.
        /// </summary>
        private double mWidth, mSlope;
        /// <summary>
        /// TabIndex of the last checked type button; FromStandard maps saved values 0 to 3 onto
        /// Drill, Kerf, Mark and Sign, so the buttons' tab indices must follow that order for a
        /// saved choice to come back.
        /// </summary>
        private int mTypeIndex;
        /// <summary>
        /// Position code written by the kerf, mark and sign branches of TrimComponents_2, with 0,
        /// 1, 2 for left, middle, right; the sign branch can turn it into 3 or 4 when RL is 1.
        /// </summary>
        private int mPosIndex;
        private DevComponents.DotNetBar.Controls.GroupPanel grbMarkTypes;
        private DevComponents.DotNetBar.Controls.CheckBoxX rdbSign;
        private DevComponents.DotNetBar.Controls.CheckBoxX rdbMark;
        private DevComponents.DotNetBar.Controls.CheckBoxX rdbKerf;
        private DevComponents.DotNetBar.Controls.CheckBoxX rdbDrill;
        private DevComponents.DotNetBar.Controls.CheckBoxX rdbLeft;
        private DevComponents.DotNetBar.Controls.GroupPanel grbPosition;
        private DevComponents.DotNetBar.Controls.CheckBoxX rdbRight;
        private DevComponents.DotNetBar.Controls.CheckBoxX rdbMiddle;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbChangeRefEdge;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbChangeDirection;
        /// <summary>
        /// Joint created in the boring branch of TrimComponents_2 and passed to
        /// PlaceBoringComponent in ReplaceComponents.
        /// </summary>
        private int mJointID;
        /// <summary>
        /// Defaults read from and written to the XML file; null until FromStandard succeeds or the
        /// second constructor or SaveAsStandard creates one.
        /// </summary>
        private Beaver.Forms.Defaults.StartMarkingDlg mDefaults = null;
		#endregion

		/// <summary>
		/// Constructor for StartMarkingDlg dialog.
		/// </summary>
		/// <param name="parent">Parent window.</param>
		/// <param name="childView">Child view.</param>
		/// <param name="Pos">Optional free position.</param>
		public StartMarkingDlg(MDIParent parent, ChildViewBase childView, BeaverDll.Common.VecXYZ Pos) : base(parent, childView)
        {
            // Designer setup must run before anything touches the controls; it also wires the type
            // buttons, nudRefSide_ValueChanged and the Load handler, while the remaining handlers
            // wait for AddDialogEvents.
            InitializeComponent();

            this.mStringMan = mMdiParent.StrMan;

            // A given position switches to free-range mode: FromStandard then keeps the computed
            // mPosX instead of the saved distance, and TrimComponents_2 takes the box value as is
            // rather than measuring from the box maximum.
            if (Pos != null)
            {
                ComputeFreeRange(Pos, null);
                mFreeRange = true;
            }
        }

        /// <summary>
        /// Builds the dialog on a given tree and solid model with its own string manager, and
        /// starts mDefaults from a fresh defaults object that FromStandard replaces if the XML file
        /// can be read.
        /// </summary>
        public StartMarkingDlg(MCppLink.NCTreeStructW tree, BeaverDll.View3D.D3DSolidModel model)
            : base(model, tree, new BeaverRes.StringManager())
        {


            InitializeComponent();

            mDefaults = new Defaults.StartMarkingDlg();

        }

        /// <summary>
        /// Clean up any resources being used.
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

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StartMarkingDlg));
            this.dbPosX = new DoubleEdit.DoubleBox();
            this.lbDist = new System.Windows.Forms.Label();
            this.dbWidth = new DoubleEdit.DoubleBox();
            this.dbDepth = new DoubleEdit.DoubleBox();
            this.lbWidth = new System.Windows.Forms.Label();
            this.lbDepth = new System.Windows.Forms.Label();
            this.dbSlope = new DoubleEdit.DoubleBox();
            this.lbSlope = new System.Windows.Forms.Label();
            this.tbSign = new System.Windows.Forms.TextBox();
            this.lbText = new System.Windows.Forms.Label();
            this.nudRefSide = new System.Windows.Forms.NumericUpDown();
            this.lbRefSide = new System.Windows.Forms.Label();
            this.grbMarkTypes = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.rdbSign = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rdbMark = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rdbKerf = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rdbDrill = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.grbPosition = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.rdbRight = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rdbMiddle = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rdbLeft = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbChangeRefEdge = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbChangeDirection = new DevComponents.DotNetBar.Controls.CheckBoxX();
			((System.ComponentModel.ISupportInitialize)(this.nudRefSide)).BeginInit();
			this.grbMarkTypes.SuspendLayout();
			this.grbPosition.SuspendLayout();
			this.SuspendLayout();
			// 
			// beaverView3DControl1
			// 
			resources.ApplyResources(this.beaverView3DControl1, "beaverView3DControl1");
			this.beaverView3DControl1.objectOrigin = new BeaverDll.Common.fXYZ();
			this.beaverView3DControl1.visualDirection = new BeaverDll.Common.VisualAngles();
			// 
			// dbPosX
			// 
			this.dbPosX.decimalPlaces = 0;
			this.dbPosX.dValue = 0D;
			resources.ApplyResources(this.dbPosX, "dbPosX");
			this.dbPosX.MeasureTyp = DoubleEdit.eMeasureTyp.Distance;
			this.dbPosX.Name = "dbPosX";
			// 
			// lbDist
			// 
			resources.ApplyResources(this.lbDist, "lbDist");
			this.lbDist.Name = "lbDist";
			// 
			// dbWidth
			// 
			this.dbWidth.decimalPlaces = 0;
			this.dbWidth.dValue = 0D;
			resources.ApplyResources(this.dbWidth, "dbWidth");
			this.dbWidth.MeasureTyp = DoubleEdit.eMeasureTyp.Distance;
			this.dbWidth.Name = "dbWidth";
			// 
			// dbDepth
			// 
			this.dbDepth.decimalPlaces = 0;
			this.dbDepth.dValue = 0D;
			resources.ApplyResources(this.dbDepth, "dbDepth");
			this.dbDepth.MeasureTyp = DoubleEdit.eMeasureTyp.Distance;
			this.dbDepth.Name = "dbDepth";
			// 
			// lbWidth
			// 
			resources.ApplyResources(this.lbWidth, "lbWidth");
			this.lbWidth.Name = "lbWidth";
			// 
			// lbDepth
			// 
			resources.ApplyResources(this.lbDepth, "lbDepth");
			this.lbDepth.Name = "lbDepth";
			// 
			// dbSlope
			// 
			this.dbSlope.decimalPlaces = 0;
			this.dbSlope.dValue = 0D;
			resources.ApplyResources(this.dbSlope, "dbSlope");
			this.dbSlope.MeasureTyp = DoubleEdit.eMeasureTyp.Angle;
			this.dbSlope.Name = "dbSlope";
			// 
			// lbSlope
			// 
			resources.ApplyResources(this.lbSlope, "lbSlope");
			this.lbSlope.Name = "lbSlope";
			// 
			// tbSign
			// 
			resources.ApplyResources(this.tbSign, "tbSign");
			this.tbSign.Name = "tbSign";
			// 
			// lbText
			// 
			resources.ApplyResources(this.lbText, "lbText");
			this.lbText.Name = "lbText";
			// 
			// nudRefSide
			// 
			this.nudRefSide.BackColor = System.Drawing.Color.White;
			resources.ApplyResources(this.nudRefSide, "nudRefSide");
			this.nudRefSide.Maximum = new decimal(new int[] {
            4,
            0,
            0,
            0});
			this.nudRefSide.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.nudRefSide.Name = "nudRefSide";
			this.nudRefSide.ReadOnly = true;
			this.nudRefSide.Value = new decimal(new int[] {
            4,
            0,
            0,
            0});
			this.nudRefSide.ValueChanged += new System.EventHandler(this.nudRefSide_ValueChanged);
			// 
			// lbRefSide
			// 
			resources.ApplyResources(this.lbRefSide, "lbRefSide");
			this.lbRefSide.Name = "lbRefSide";
			// 
			// grbMarkTypes
			// 
			this.grbMarkTypes.CanvasColor = System.Drawing.SystemColors.Control;
			this.grbMarkTypes.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.grbMarkTypes.Controls.Add(this.rdbSign);
			this.grbMarkTypes.Controls.Add(this.rdbMark);
			this.grbMarkTypes.Controls.Add(this.rdbKerf);
			this.grbMarkTypes.Controls.Add(this.rdbDrill);
			resources.ApplyResources(this.grbMarkTypes, "grbMarkTypes");
			this.grbMarkTypes.Name = "grbMarkTypes";
			// 
			// 
			// 
			this.grbMarkTypes.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.grbMarkTypes.Style.BackColorGradientAngle = 90;
			this.grbMarkTypes.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.grbMarkTypes.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grbMarkTypes.Style.BorderBottomWidth = 1;
			this.grbMarkTypes.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.grbMarkTypes.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grbMarkTypes.Style.BorderLeftWidth = 1;
			this.grbMarkTypes.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grbMarkTypes.Style.BorderRightWidth = 1;
			this.grbMarkTypes.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grbMarkTypes.Style.BorderTopWidth = 1;
			this.grbMarkTypes.Style.CornerDiameter = 4;
			this.grbMarkTypes.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.grbMarkTypes.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.grbMarkTypes.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			// 
			// 
			// 
			this.grbMarkTypes.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// 
			// 
			this.grbMarkTypes.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// rdbSign
			// 
			this.rdbSign.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.rdbSign.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.rdbSign.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
			resources.ApplyResources(this.rdbSign, "rdbSign");
			this.rdbSign.Name = "rdbSign";
			this.rdbSign.TabStop = false;
			this.rdbSign.CheckedChanged += new System.EventHandler(this.MarkTypes_CheckedChanged);
			// 
			// rdbMark
			// 
			this.rdbMark.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.rdbMark.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.rdbMark.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
			resources.ApplyResources(this.rdbMark, "rdbMark");
			this.rdbMark.Name = "rdbMark";
			this.rdbMark.TabStop = false;
			this.rdbMark.CheckedChanged += new System.EventHandler(this.MarkTypes_CheckedChanged);
			// 
			// rdbKerf
			// 
			this.rdbKerf.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.rdbKerf.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.rdbKerf.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
			resources.ApplyResources(this.rdbKerf, "rdbKerf");
			this.rdbKerf.Name = "rdbKerf";
			this.rdbKerf.TabStop = false;
			this.rdbKerf.CheckedChanged += new System.EventHandler(this.MarkTypes_CheckedChanged);
			// 
			// rdbDrill
			// 
			this.rdbDrill.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.rdbDrill.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.rdbDrill.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
			resources.ApplyResources(this.rdbDrill, "rdbDrill");
			this.rdbDrill.Name = "rdbDrill";
			this.rdbDrill.TabStop = false;
			this.rdbDrill.CheckedChanged += new System.EventHandler(this.MarkTypes_CheckedChanged);
			// 
			// grbPosition
			// 
			this.grbPosition.CanvasColor = System.Drawing.SystemColors.Control;
			this.grbPosition.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.grbPosition.Controls.Add(this.rdbRight);
			this.grbPosition.Controls.Add(this.rdbMiddle);
			this.grbPosition.Controls.Add(this.rdbLeft);
			resources.ApplyResources(this.grbPosition, "grbPosition");
			this.grbPosition.Name = "grbPosition";
			// 
			// 
			// 
			this.grbPosition.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.grbPosition.Style.BackColorGradientAngle = 90;
			this.grbPosition.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.grbPosition.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grbPosition.Style.BorderBottomWidth = 1;
			this.grbPosition.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.grbPosition.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grbPosition.Style.BorderLeftWidth = 1;
			this.grbPosition.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grbPosition.Style.BorderRightWidth = 1;
			this.grbPosition.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grbPosition.Style.BorderTopWidth = 1;
			this.grbPosition.Style.CornerDiameter = 4;
			this.grbPosition.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.grbPosition.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.grbPosition.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			// 
			// 
			// 
			this.grbPosition.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// 
			// 
			this.grbPosition.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// rdbRight
			// 
			this.rdbRight.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.rdbRight.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.rdbRight.CheckBoxPosition = DevComponents.DotNetBar.eCheckBoxPosition.Top;
			this.rdbRight.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
			resources.ApplyResources(this.rdbRight, "rdbRight");
			this.rdbRight.Name = "rdbRight";
			this.rdbRight.TabStop = false;
			// 
			// rdbMiddle
			// 
			this.rdbMiddle.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.rdbMiddle.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.rdbMiddle.CheckBoxPosition = DevComponents.DotNetBar.eCheckBoxPosition.Top;
			this.rdbMiddle.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
			resources.ApplyResources(this.rdbMiddle, "rdbMiddle");
			this.rdbMiddle.Name = "rdbMiddle";
			this.rdbMiddle.TabStop = false;
			// 
			// rdbLeft
			// 
			this.rdbLeft.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.rdbLeft.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.rdbLeft.CheckBoxPosition = DevComponents.DotNetBar.eCheckBoxPosition.Top;
			this.rdbLeft.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
			resources.ApplyResources(this.rdbLeft, "rdbLeft");
			this.rdbLeft.Name = "rdbLeft";
			this.rdbLeft.TabStop = false;
			// 
			// chbChangeRefEdge
			// 
			// 
			// 
			// 
			this.chbChangeRefEdge.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.chbChangeRefEdge, "chbChangeRefEdge");
			this.chbChangeRefEdge.Name = "chbChangeRefEdge";
			this.chbChangeRefEdge.TabStop = false;
			// 
			// chbChangeDirection
			// 
			// 
			// 
			// 
			this.chbChangeDirection.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.chbChangeDirection, "chbChangeDirection");
			this.chbChangeDirection.Name = "chbChangeDirection";
			this.chbChangeDirection.TabStop = false;
			// 
			// StartMarkingDlg
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.chbChangeDirection);
			this.Controls.Add(this.chbChangeRefEdge);
			this.Controls.Add(this.grbPosition);
			this.Controls.Add(this.grbMarkTypes);
			this.Controls.Add(this.lbRefSide);
			this.Controls.Add(this.nudRefSide);
			this.Controls.Add(this.tbSign);
			this.Controls.Add(this.lbDist);
			this.Controls.Add(this.dbPosX);
			this.Controls.Add(this.dbWidth);
			this.Controls.Add(this.dbDepth);
			this.Controls.Add(this.lbWidth);
			this.Controls.Add(this.lbDepth);
			this.Controls.Add(this.dbSlope);
			this.Controls.Add(this.lbSlope);
			this.Controls.Add(this.lbText);
			this.Name = "StartMarkingDlg";
			this.Load += new System.EventHandler(this.StartMarkingDlg_Load);
			this.Controls.SetChildIndex(this.lbText, 0);
			this.Controls.SetChildIndex(this.lbSlope, 0);
			this.Controls.SetChildIndex(this.dbSlope, 0);
			this.Controls.SetChildIndex(this.lbDepth, 0);
			this.Controls.SetChildIndex(this.lbWidth, 0);
			this.Controls.SetChildIndex(this.dbDepth, 0);
			this.Controls.SetChildIndex(this.dbWidth, 0);
			this.Controls.SetChildIndex(this.dbPosX, 0);
			this.Controls.SetChildIndex(this.lbDist, 0);
			this.Controls.SetChildIndex(this.tbSign, 0);
			this.Controls.SetChildIndex(this.nudRefSide, 0);
			this.Controls.SetChildIndex(this.beaverView3DControl1, 0);
			this.Controls.SetChildIndex(this.lbRefSide, 0);
			this.Controls.SetChildIndex(this.grbMarkTypes, 0);
			this.Controls.SetChildIndex(this.grbPosition, 0);
			this.Controls.SetChildIndex(this.chbChangeRefEdge, 0);
			this.Controls.SetChildIndex(this.chbChangeDirection, 0);
			((System.ComponentModel.ISupportInitialize)(this.nudRefSide)).EndInit();
			this.grbMarkTypes.ResumeLayout(false);
			this.grbPosition.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

        }
        #endregion

        #region // IStandard interface

        /// <summary>
        /// Loads the defaults file, fills the boxes and the fields from it, checks the saved type
        /// and position buttons, then trims once. If the file is absent or unreadable the exception
        /// goes to Globals.AddError, nothing after the failing step is applied and no trim runs.
        /// </summary>
        protected override void FromStandard()
        {
            System.IO.FileStream myFileStream = null;

            try
            {
                System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(Beaver.Forms.Defaults.StartMarkingDlg));
                // FileMode.Open throws when the file does not exist, which ends in the catch
                // below.
                myFileStream = new System.IO.FileStream(Globals.mStandardPath + @"XmlFiles\StartMarkingDlg.xml", System.IO.FileMode.Open);
                mDefaults = (Beaver.Forms.Defaults.StartMarkingDlg)serializer.Deserialize(myFileStream);

                dbWidth.dValue = mWidth = mDefaults.mWidth;
                dbDepth.dValue = mDepth = mDefaults.mDepth;
                dbSlope.dValue = mSlope = mDefaults.mSlope;
                tbSign.Text = mText = mDefaults.mText;

                // In free-range mode the position came from the constructor, so only the box is
                // updated and the saved distance is ignored.
                if (mFreeRange)
                {
                    dbPosX.dValue = mPosX;
                }

                else
                {
                    dbPosX.dValue = mPosX = mDefaults.mPosX;

                }

                // Checking a type button fires MarkTypes_CheckedChanged, which sets mTypeIndex and
                // the enabled states; a value outside 0 to 3 leaves the buttons as they were.
                switch (mDefaults.mTypeIndex)
                {
                    case 0:
                        rdbDrill.Checked = true;
                        break;

                    case 1:
                        rdbKerf.Checked = true;
                        break;

                    case 2:
                        rdbMark.Checked = true;
                        break;

                    case 3:
                        rdbSign.Checked = true;
                        break;
                }

                // Position handlers are wired only later in AddDialogEvents, so these assignments
                // do not trigger a trim; the single trim is the call below.
                switch (mDefaults.mPosIndex)
                {
                    case 0:
                        rdbLeft.Checked = true;
                        break;

                    case 1:
                        rdbMiddle.Checked = true;
                        break;

                    case 2:
                        rdbRight.Checked = true;
                        break;
                }

                TrimComponents();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }

            finally
            {
                // Closing in finally releases the file even when deserializing fails.
                if (myFileStream != null)
                    myFileStream.Close();
            }
        }

        /// <summary>
        /// Copies the current box values and the two indices into mDefaults and overwrites the XML
        /// file. The position comes from dbPosX, so in free-range mode the free position is what
        /// gets saved. Returns true whether or not writing succeeded; failures only reach
        /// Globals.AddError.
        /// </summary>
        protected override bool SaveAsStandard()
        {
            System.IO.StreamWriter myFileStream = null;

            try
            {
                
                if(mDefaults == null)
                {
                    mDefaults = new Beaver.Forms.Defaults.StartMarkingDlg();
                }

                mDefaults.mTypeIndex = mTypeIndex;
                mDefaults.mPosIndex = mPosIndex;

                mDefaults.mPosX = dbPosX.dValue;
                mDefaults.mWidth = dbWidth.dValue;
                mDefaults.mDepth = dbDepth.dValue;
                mDefaults.mSlope = dbSlope.dValue;
                mDefaults.mText = tbSign.Text;




                System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(Defaults.StartMarkingDlg));
                // The false argument makes StreamWriter replace the file instead of appending to
                // it.
                myFileStream = new System.IO.StreamWriter(Globals.mStandardPath + @"XmlFiles\StartMarkingDlg.xml", false);
                serializer.Serialize(myFileStream, mDefaults);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }

            finally
            {
                if (myFileStream != null)
                    myFileStream.Close();
            }

            return (true);
        }

        #endregion


		#region // TrimCompoAlongBase overrides
		/// <summary>
		/// Order matters: a fresh buffer from CreateNcTreeBuffer must exist before TrimComponents_2
		/// places units in it, and GeneratePreview then draws what was placed.
		/// </summary>
		protected override void TrimComponents()
        {
            try
            {
                CreateNcTreeBuffer();
                TrimComponents_2();
                GeneratePreview(mbDoNotCompute);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }


        /// <summary>
        /// For signs, either removes CNC_Text from every component in the project tree when the
        /// text is empty and stops, or commits mBufTree instead of the preview buffer. For borings,
        /// after the base commit it places a free boring per component in the project tree, adds it
        /// to the view and records one undo step when a parent window exists.
        /// </summary>
        protected override void ReplaceComponents()
        {
            // for sign, we use other preview buffer
            if (rdbSign.Checked)
            {
                // An empty text removes the attribute rather than storing an empty sign, and
                // base.ReplaceComponents is skipped.
                if (mText == "")
                {
                    foreach (int current in mCompoIDs)
                    {
                        ProjectTree().BOUGH_DeleteAttrib(current, "CNC_Text");
                    }

                    return;
                }

                SetBufferTree(mBufTree);
            }

            base.ReplaceComponents();


            if (!rdbDrill.Checked)
            {
                return;
            }


            try
            {
                // PlaceBoringComponent receives this by ref and its return is stored back here; a
                // negative value means no boring node was created for that component.
                int NodeOfFreeBoring = -1;
                Undo.UndoNcTreeObj undoredo = null;

                // current boring
                MCppLink.NCTreeStructW contourbackup = null;

                // Undo is recorded only with a parent window; every later use of undoredo checks
                // the same condition because it stays null otherwise.
                if (mMdiParent != null)
                {
                    undoredo = new Undo.UndoNcTreeObj(ProjectTree(), Undo.eUndoTyp.Place);
                    undoredo.text = mStringMan.FindStringByKey("Bohr-Frei");
                }

                Common.TreeCNCFreeBorings frboring = new Common.TreeCNCFreeBorings(mMdiParent, ProjectTree());
                Common.FreeBoringsParam boringparam = new Common.FreeBoringsParam();
                boringparam.eSymTyp = eBoringSymbolTyp.cylinder_and_symbols;
                // The diameter is mWidth, the value committed by dbWidth_Leave.
                boringparam.BoringDiameter = mWidth;


                foreach (int current in mCompoIDs)
                {
                    // GetRefSideType turns the 1 to 4 spin value into a page type for the local
                    // frame of the component.
                    BeaverDll.Common.FormularCut formular = new BeaverDll.Common.FormularCut(TBuffer(), current, GetRefSideType());

                    EqRay ray = formular.GetVertialRay();
                    // The ray is brought into local coordinates with the inverse matrix so the
                    // offset below can be added along local axes: mPosX along X and half of sizeY
                    // along Y.
                    ray.Trans(formular.matrixInvers);

                    // position of boring -> z - position always on center face
                    BeaverDll.Common.VecXYZ	pos = ray.Org + new BeaverDll.Common.VecXYZ(mPosX, formular.sizeY / 2, 0);

                    // boring direction has to be transformed in local formular coordinate
                    ray = new BeaverDll.Common.EqRay(pos - ray.Dir, pos + ray.Dir * mDepth);
                    // The new ray starts one direction vector before pos and ends mDepth direction
                    // vectors beyond it, and is then moved back to global coordinates with matrix.
                    ray.Trans(formular.matrix);

                    NodeOfFreeBoring = frboring.PlaceBoringComponent(ray, boringparam, current,
                        new Common.FreeBoringIntersection(current, (int)nudRefSide.Value, pos.TransformCoordinate(formular.matrix)), 
						null, mJointID, ref NodeOfFreeBoring);

                    // Only a created node is backed up, computed and added to the view.
                    if (NodeOfFreeBoring >= 0)
                    {
                        if (mMdiParent != null)
                        {
                            contourbackup = new MCppLink.NCTreeStructW(false);
                            // The backup copies the new node before SOLID_Compute, so the undo
                            // tree holds the boring as placed.
                            contourbackup.BOUGH_InsertNode(0, true, ProjectTree(), NodeOfFreeBoring);
                        }

                        // add new tesselation object to view
                        if (ProjectTree().SOLID_Compute(NodeOfFreeBoring))
                        {
                            // Each object of the created collection becomes a view object; null
                            // results are skipped.
                            int objectcount = ProjectTree().SOLID_CollectionCreate(NodeOfFreeBoring);

                            for (int o = 0; o != objectcount; ++o)
                            {
                                BeaverDll.View3D.XModel.MBaseObj obj = BeaverDll.View3D.XModel.MBaseObj.CreateFromSolid(ProjectTree(), o);

                                if (obj != null && mMdiParent != null)
                                    mMdiParent.view.AddTesselObj(obj);
                            }

                            // to correctly restore parent bouggh, the father node has to be part of ncstruct
                            if (mMdiParent != null)
                            {
                                undoredo.AddPartialTree(contourbackup, NodeOfFreeBoring, NodeOfFreeBoring);
                            }
                        }
                    }
                }

                // add undo object
                if (mMdiParent != null && !undoredo.disposed)
                {
                    // The undo object is added only if it has not been disposed by then.
                    mMdiParent.AddUndo(undoredo);
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
		#endregion


		#region // helper functions

		/// <summary>
		/// Wire up all events for standard controls.
		/// </summary>
		private void AddDialogEvents()
        {
            // Attached after FromStandard in the Load handler, so filling the controls from the
            // defaults file does not start extra trims.
            this.rdbLeft.CheckedChanged += new EventHandler(Position_CheckedChanged);
            this.rdbMiddle.CheckedChanged += new EventHandler(Position_CheckedChanged);
            this.rdbRight.CheckedChanged += new EventHandler(Position_CheckedChanged);
            this.chbChangeRefEdge.CheckedChanged += new EventHandler(CheckBox_CheckedChanged);
            this.chbChangeDirection.CheckedChanged += new EventHandler(CheckBox_CheckedChanged);
            this.dbPosX.Leave += new EventHandler(dbPosX_Leave);
            this.dbWidth.Leave += new System.EventHandler(this.dbWidth_Leave);
            this.dbDepth.Leave += new EventHandler(dbDepth_Leave);
            this.dbSlope.Leave += new EventHandler(dbSlope_Leave);
            this.tbSign.Leave += new EventHandler(tbSign_Leave);
        }

        /// <summary>
        /// Maps 1, 2, 3, 4 to Top, Right, Bottom, Left; anything else gives Undefined, which the
        /// spin's 1 to 4 range does not allow.
        /// </summary>
        private BeaverDll.Common.ePageTypes GetRefSideType()
        {
            switch ((int)nudRefSide.Value)
            {
                case 1:
                    return (ePageTypes.Top);
                case 2:
                    return (ePageTypes.Right);
                case 3:
                    return (ePageTypes.Bottom);
                case 4:
                    return (ePageTypes.Left);
                default:
                    return (ePageTypes.Undefined);
            }
        }

        /// <summary>
        /// Trim all components Running Trim.
        /// </summary>
        private void TrimComponents_2()
        {
            // For each component the box is measured, the distance box is turned into mPosX
            // relative to the start edge, and one unit of the checked type is placed in the
            // preview buffer. An exception goes to Globals.AddError and leaves the components
            // after the failing one unprocessed.
            try
            {

                if (rdbSign.Checked)
                {
                    // Taken before the loop places any unit, so mBufTree holds the components
                    // without the preview unit and only gains the CNC_Text attribute.
                    mBufTree = new MCppLink.NCTreeStructW(true);
                    mBufTree.BOUGH_InsertNode(0, true, TBuffer(), 0);
                }


                for (int i = 0; i != mCntCompo; ++i)
                {
                    int current = mCompoIDs[i];

                    // Components that cannot be made current in the buffer are skipped; the
                    // formula below casts the raw spin value to ePageTypes rather than using
                    // GetRefSideType.
                    if (TBuffer().NODE_SetAsCurrent(current))
                    {
                        // outside base plane of body
                        BeaverDll.Common.EqPlane plane = mCompoDirs[i];

                        // get direction of trimming from formular vector
                        MCppLink.EqRayW ray = new MCppLink.EqRayW(plane.P.X * 100, plane.P.Y * 100, plane.P.Z * 100, 0, 0, 0);

                        // local formula of component
                        BeaverDll.Common.FormularCut formular = new BeaverDll.Common.FormularCut(TBuffer(), current, (BeaverDll.Common.ePageTypes)(int)this.nudRefSide.Value);

                        // RL is checked on start/End position
                        int RL = TBuffer().NODE_ComponentIsPointOnBegin(current, ray);

                        // determine bounding box of part
                        MCppLink.XYZW vmin = new MCppLink.XYZW();
                        // The box belongs to the node made current above; vmax.GetX() is the far
                        // end used to measure from the other edge.
                        MCppLink.XYZW vmax = new MCppLink.XYZW();
                        TBuffer().NODE_GetBox(true, vmin, vmax);

                        // maximum x-value normal direction is right
                        if (!mFreeRange && RL != 0)
                        {
                            // When RL is not 0 the distance is measured back from the box maximum:
                            // a maximum of 2000 and an entry of 150 give mPosX 1850.
                            mPosX = vmax.GetX() - dbPosX.dValue;
                        }

                        // free range -> X is always position
                        else
                        {
                            mPosX = dbPosX.dValue;
                        }

                        // swap direction of processing, to recompute first mill PosX becomes here
                        if (chbChangeRefEdge.Checked)
                        {
                            // Mirrors the position and flips RL between 0 and 1: mPosX 1850 with
                            // maximum 2000 becomes 150, and RL 1 becomes 0.
                            mPosX = vmax.GetX() - mPosX;
                            RL = 1 - RL;
                        }


                        // determine reference face based on RadioButton
                        if (rdbDrill.Checked)
                        {
                            // place drill with axis in v- direction
                            if (TBuffer().CNC_SelectMachineUnit("CNC_Bohrung"))
                            {
                                // The diameter comes straight from dbWidth here, while
                                // ReplaceComponents uses mWidth; both agree once dbWidth_Leave has
                                // run.
                                TBuffer().CNC_UnitSetParameter("Boh", dbWidth.dValue);
                                TBuffer().CNC_UnitSetParameter("LT", mDepth);
                                // find out reference face of trimming -> height is always on middle

                                TBuffer().CNC_SetReferencePage((int)nudRefSide.Value);
                                // current is overwritten with the return of CNC_PlaceMachineUnit,
                                // so JOINT_Add below receives that value; if the unit could not be
                                // selected it receives the component ID instead.
                                current = TBuffer().CNC_PlaceMachineUnit(new MCppLink.XYZW(mPosX, formular.sizeY / 2, 0));
                            }

                            // create joint for free boring
                            mJointID = TBuffer().JOINT_Create(mStringMan.FindStringByKey("Bohr-Frei"), 50008);
                            // mJointID keeps the joint from the last component processed, which is
                            // the one ReplaceComponents passes on.
                            TBuffer().JOINT_Add(current);

                        }

                        else if (rdbKerf.Checked)
                        {
                            if (chbChangeDirection.Checked)
                            {
                                // Only the kerf branch applies the direction option by flipping
                                // RL, after any flip from the reference-edge option.
                                RL = 1 - RL;
                            }

                            double PosX;

                            if (rdbLeft.Checked)
                            {
                                if (RL == 0)
                                {
                                    // Left shifts by depth times tan(slope), added for RL 0 and
                                    // subtracted for RL 1: depth 20 at 45 degrees gives 20, so
                                    // mPosX 150 with RL 0 becomes 170.
                                    PosX = mPosX + mDepth * Math.Tan(mSlope * Math.PI / 180);
                                }

                                else
                                {
                                    PosX = mPosX - mDepth * Math.Tan(mSlope * Math.PI / 180);
                                }

                                mPosIndex = 0;
                            }

                            else if (rdbRight.Checked)
                            {
                                if (RL == 0)
                                {
                                    // Right shifts by depth divided by tan(slope): depth 20 at 30
                                    // degrees gives about 34.6, so mPosX 150 with RL 0 becomes
                                    // about 115.4. dbSlope_Leave keeps kerf slopes within 1 to 89
                                    // degrees, so the tangent stays finite and nonzero.
                                    PosX = mPosX - mDepth / Math.Tan(mSlope * Math.PI / 180);
                                }

                                else
                                {
                                    PosX = mPosX + mDepth / Math.Tan(mSlope * Math.PI / 180);
                                }

                                mPosIndex = 2;
                            }

                            else
                            {
                                // Middle places the unit at mPosX unchanged.
                                PosX = mPosX;

                                mPosIndex = 1;
                            }

                            if (TBuffer().CNC_SelectMachineUnit("CNC_Kerve"))
                            {
                                TBuffer().CNC_UnitSetParameter("Nei", mSlope);
                                TBuffer().CNC_UnitSetParameter("Tie", mDepth);
                                TBuffer().CNC_UnitSetParameter("Pfb", mWidth);

 
                                // RL is passed as computed, while the mark and sign units receive
                                // 1 - RL.
                                TBuffer().CNC_UnitSetParameter("RL", RL);

                                TBuffer().CNC_SetReferencePage((int)nudRefSide.Value);
                                TBuffer().CNC_PlaceMachineUnit(new MCppLink.XYZW(PosX, formular.sizeY / 2, 0));
                            }
                        }

                        else if (rdbMark.Checked)
                        {
                            double WinkJW;

                            if (chbChangeDirection.Checked)
                            {
                                // The direction option negates the angle passed as Wi instead of
                                // flipping RL; the offsets below use mSlope, whose cosine is the
                                // same either way.
                                WinkJW = (-1) * this.mSlope;
                            }
                            else
                            {
                                WinkJW = this.mSlope;
                            }

                            double PosX;
                            if (rdbRight.Checked)
                            {
                                if (RL == 0)
                                {
                                    // Right shifts by width divided by cos(slope): width 10 at 60
                                    // degrees gives 20, so mPosX 150 with RL 0 becomes 130.
                                    // dbSlope_Leave refuses mark slopes within 1 degree of 90, so
                                    // the cosine stays away from zero.
                                    PosX = mPosX - mWidth / Math.Cos(mSlope * Math.PI / 180);
                                }

                                else
                                {
                                    PosX = mPosX + mWidth / Math.Cos(mSlope * Math.PI / 180);
                                }

                                mPosIndex = 2;
                            }

                            else if (rdbMiddle.Checked)
                            {
                                if (RL == 0)
                                {
                                    // Middle shifts by half that amount: width 10 at 60 degrees
                                    // gives 10.
                                    PosX = mPosX - (mWidth / 2) / Math.Cos(mSlope * Math.PI / 180);
                                }

                                else
                                {
                                    PosX = mPosX + (mWidth / 2) / Math.Cos(mSlope * Math.PI / 180);
                                }

                                mPosIndex = 1;
                            }

                            else
                            {
                                PosX = mPosX;

                                mPosIndex = 0;
                            }



                            if (TBuffer().CNC_SelectMachineUnit("CNC_Markierung"))
                            {
                                TBuffer().CNC_UnitSetParameter("D", mWidth);
                                TBuffer().CNC_UnitSetParameter("Wi", WinkJW);
                                // The unit receives the opposite of RL.
                                TBuffer().CNC_UnitSetParameter("RL", 1 - RL);

                                TBuffer().CNC_SetReferencePage((int)nudRefSide.Value);
                                TBuffer().CNC_PlaceMachineUnit(new MCppLink.XYZW(PosX, formular.sizeY / 2, 0));
                            }

                        }

                        else
                        {
                            // replace semicolon with comma, because semicolon is used as separator
                            mText = mText.Replace(';', ',');

                            // text should not be empty
                            if (mText == "")
                                return;

                            // sign has to be stored as component attribute
                            if (mBufTree.NODE_SetAsCurrent(current))
                            {
                                double PosX;

                                if (rdbRight.Checked)
                                {
                                    if (RL == 0)
                                    {
                                        // Right shifts by the text extent, depth times character
                                        // count: text AB12 with depth 10 gives 40, so mPosX 150
                                        // with RL 0 becomes 110.
                                        PosX = mPosX - mDepth * mText.Length;
                                    }

                                    else
                                    {
                                        PosX = mPosX + mDepth * mText.Length;
                                    }

                                    mPosIndex = 2;
                                }

                                else if (rdbMiddle.Checked)
                                {
                                    if (RL == 0)
                                    {
                                        // Middle shifts by half the extent; depth 10 and three
                                        // characters give 15.
                                        PosX = mPosX - mDepth * mText.Length / 2;
                                    }

                                    else
                                    {
                                        PosX = mPosX + mDepth * mText.Length / 2;
                                    }

                                    mPosIndex = 1;
                                }

                                else
                                {
                                    PosX = mPosX;

                                    mPosIndex = 0;
                                }

                                if (RL == 1)
                                {
                                    // With RL 1 the code is mirrored as 4 minus itself, so left 0
                                    // becomes 4, middle 1 becomes 3 and right 2 stays 2.
                                    mPosIndex = 4 - mPosIndex;
                                }

                                // The attribute joins text, depth, mPosX, position code and
                                // reference side with semicolons, for example AB12;10;150;0;4; it
                                // stores mPosX, not the shifted PosX used for the preview.
                                mBufTree.NODE_AttribSet("CNC_Text",
                                    mText + ";" + mDepth + ";" + mPosX + ";" + mPosIndex + ";" + nudRefSide.Value,
                                    true);

                                // update preview with sign structure
                                if (TBuffer().CNC_SelectMachineUnit("CNC_Zapfenloch_laengs"))
                                {
                                    // The preview buffer gets a flat box of length depth times
                                    // character count, width depth and T 0.1 at the shifted
                                    // position, while the text itself goes only into the attribute
                                    // of mBufTree.
                                    TBuffer().CNC_UnitSetParameter("L", mDepth * mText.Length);
                                    TBuffer().CNC_UnitSetParameter("B", mDepth);
                                    TBuffer().CNC_UnitSetParameter("T", 0.1);
                                    TBuffer().CNC_UnitSetParameter("RL", 1 - RL);

                                    TBuffer().CNC_SetReferencePage((int)nudRefSide.Value);
                                    TBuffer().CNC_PlaceMachineUnit(new MCppLink.XYZW(PosX, formular.sizeY / 2, 0));
                                }
                            }


                        }
                    }
                }
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
        }
		#endregion

		#region // events handling

		/// <summary>
		/// Loads the defaults before wiring the remaining handlers and only then clears
		/// mbDoNotCompute, so type-button events raised while loading do not trigger their own
		/// trim.
		/// </summary>
		private void StartMarkingDlg_Load(object sender, System.EventArgs e)
        {
            try
            {
                FromStandard();
                AddDialogEvents();

                mbDoNotCompute = false;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// A switch raises this for the button being cleared and for the one being set; only the
        /// set one passes the checks, so one trim runs per change.
        /// </summary>
        private void MarkTypes_CheckedChanged(object sender, System.EventArgs e)
        {
            try
            {
                DevComponents.DotNetBar.Controls.CheckBoxX rdb = sender as DevComponents.DotNetBar.Controls.CheckBoxX;

                if (rdb == null)
                    return;

                if (!rdb.Checked)
                    return;

                // The tab index serves as the saved type code.
                mTypeIndex = rdb.TabIndex;


                if (this.rdbDrill.Checked)
                {
                    this.grbPosition.Enabled = false;
                    this.chbChangeDirection.Enabled = false;
                    this.dbWidth.Enabled = true;
                    this.dbDepth.Enabled = true;
                    this.dbSlope.Enabled = false;
                    this.tbSign.Enabled = false;
                    this.lbWidth.Text = this.mStringMan.FindStringByKey("Diameter") + " :";
                    this.lbDepth.Text = this.mStringMan.FindStringByKey("Depth") + " :";
                }



                else if (this.rdbKerf.Checked)
                {
                    this.grbPosition.Enabled = true;
                    this.chbChangeDirection.Enabled = true;
                    this.dbWidth.Enabled = true;
                    this.dbDepth.Enabled = true;
                    this.dbSlope.Enabled = true;
                    this.tbSign.Enabled = false;
                    this.lbWidth.Text = this.mStringMan.FindStringByKey("Width") + " :";
                    this.lbDepth.Text = this.mStringMan.FindStringByKey("Depth") + " :";

                    // A kerf slope below 1 degree is replaced with 45, inside the range
                    // dbSlope_Leave accepts, so switching from a type with a flat slope still
                    // gives a usable tangent.
                    if (this.dbSlope.dValue < 1.0)
                    {
                        this.dbSlope.dValue = mSlope = 45.0;
                    }
                }

                else if (this.rdbMark.Checked)
                {
                    this.grbPosition.Enabled = true;
                    this.chbChangeDirection.Enabled = true;
                    this.dbWidth.Enabled = true;
                    this.dbDepth.Enabled = false;
                    this.dbSlope.Enabled = true;
                    this.tbSign.Enabled = false;
                    this.lbWidth.Text = this.mStringMan.FindStringByKey("Width") + " :";
                }

                else
                {
                    // For signs, width and slope do not apply; the depth box is relabelled and
                    // multiplied by the character count in TrimComponents_2.
                    this.grbPosition.Enabled = true;
                    this.chbChangeDirection.Enabled = false;
                    this.dbWidth.Enabled = false;
                    this.dbDepth.Enabled = true;
                    this.dbSlope.Enabled = false;
                    this.tbSign.Enabled = true;
                    this.lbDepth.Text = this.mStringMan.FindStringByKey("Height") + " :";
                }

                if (!mbDoNotCompute)
                {
                    TrimComponents();
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Wired by the designer, so a change of reference side retrims at once without waiting for
        /// AddDialogEvents.
        /// </summary>
        private void nudRefSide_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                TrimComponents();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        private void Position_CheckedChanged(object sender, System.EventArgs e)
        {
            try
            {
                DevComponents.DotNetBar.Controls.CheckBoxX rdb = sender as DevComponents.DotNetBar.Controls.CheckBoxX;

                if (rdb == null)
                    return;

                // Only the newly checked position button retrims, so a switch costs one trim.
                if (rdb.Checked)
                {
                    TrimComponents();
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Both option boxes retrim on every change, checked or cleared.
        /// </summary>
        private void CheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            try
            {
                TrimComponents();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        private void dbWidth_Leave(object sender, System.EventArgs e)
        {
            try
            {
                // Retrims only when the value really changed, since Leave also fires when focus
                // just passes through.
                if (this.dbWidth.dValue != mWidth)
                {
                    mWidth = dbWidth.dValue;
                    TrimComponents();
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        private void dbSlope_Leave(object sender, System.EventArgs e)
        {
            try
            {
                if (dbSlope.dValue != mSlope)
                {
                    // Kerf slopes outside 1 to 89 degrees and mark slopes within 1 degree of 90
                    // are refused: the box is reset to mSlope and no trim runs. For example, 0.5
                    // is refused for a kerf and 89.5 for a mark, while 60 passes for both.
                    if ((rdbKerf.Checked && (dbSlope.dValue < 1.0 || dbSlope.dValue > 89.0)) ||
                        (rdbMark.Checked && Math.Abs(dbSlope.dValue - 90.0) < 1.0))
                    {
                        DevComponents.DotNetBar.MessageBoxEx.Show(this, this.mStringMan.FindStringByKey("WrongVal"), "", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        dbSlope.dValue = mSlope;
                        return;
                    }

                    else
                    {
                        mSlope = dbSlope.dValue;
                    }

                    TrimComponents();
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        private void tbSign_Leave(object sender, System.EventArgs e)
        {
            try
            {
                // Stores the raw text; semicolons are replaced during the trim.
                if (tbSign.Text != mText)
                {
                    mText = tbSign.Text;
                    TrimComponents();
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
		#endregion
	}
}
