/*
 * Lets the user place a component by a start point and an end point, both given as offsets from a
 * base point in a plane, plus an angle between them. The constructors take the command's plane
 * transform (mInvMatrix) and its inverse (mMatrix). Every edit converts world points to
 * plane-local coordinates, changes them, and converts them back before writing them into the
 * command. ComputeAndRefresh is the hub: it refills the boxes from the command's points, derives
 * distance and angle from cached offsets, and can call RefreshPreview. RefreshPreview draws arrows
 * and an angle arc in the 3D view, or hands them to the command as line lists when
 * mIsCalledFromNemetschek is set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using MaterialDlg;
using BeaverDll.Common;
using System.Drawing;
using BeaverDll.View3D.XModel;
using DoubleEdit;
using DevComponents.DotNetBar.Controls;
using Beaver.Forms.Defaults;

namespace Beaver.Forms.Components
{
    /// <summary>
    /// Zusammenfassung für InsertComponentAngleDlg.
    /// </summary>
    public class InsertComponentAngleDlg : InsertComponentDlg
    {
        //==================================================================================================================================
        //=================================================  P r i v a t e   F i e l d s  ==================================================
        //==================================================================================================================================
        private BeaverDll.Common.Matrix43 mInvMatrix;
        /// <summary>
        /// mInvMatrix takes world points into plane-local coordinates and mMatrix, its inverse,
        /// takes them back. Both stay null unless the command is a CmdHowInsertCompPlaneAngle, and
        /// the edit handlers check them before touching any point.
        /// </summary>
        private BeaverDll.Common.Matrix43 mMatrix;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Cached start offset from the base point in box units, which are local coordinates times
        /// 100, so a local offset of 1.5 is stored as 150. Together with the end offsets it is the
        /// only input to the angle calculation.
        /// </summary>
        private double mdStartX, mdStartY;
        /// <summary>
        /// Cached end offset in the same units; the end handlers compare their box against it to
        /// decide whether anything changed.
        /// </summary>
        private double mdEndX, mdEndY;
        /// <summary>
        /// Angle in degrees in the current meAnglePos convention; dbAngle_TextChanged ignores input
        /// within 0.01 of it.
        /// </summary>
        private double mdAngle;
        private DoubleEdit.DoubleBox doubleBox1;
        private System.Windows.Forms.Label lbStartX;
        private System.Windows.Forms.Label lbStartY;
        private DoubleEdit.DoubleBox dbStartX;
        private DoubleEdit.DoubleBox dbStartY;
        private DoubleEdit.DoubleBox dbEndY;
        private DoubleEdit.DoubleBox dbEndX;
        private System.Windows.Forms.Label lbEndY;
        private System.Windows.Forms.Label lbEndX;
        private DoubleEdit.DoubleBox dbAngle;
        /// <summary>
        /// Set after the user edits the angle. While it is true, ComputeAndRefresh takes the angle
        /// from dbAngle instead of overwriting the box, and the preview draws the arc. Both preview
        /// methods clear it after drawing.
        /// </summary>
        private bool mAngleChanged;
        /// <summary>
        /// The calling command cast to its angle variant, or null for any other command type, in
        /// which case ComputeAndRefresh returns false.
        /// </summary>
        Beaver.Commands.CmdHowInsertCompPlaneAngle mCmdAngle;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel1;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel4;
        private DevComponents.DotNetBar.Controls.GroupPanel gBStartPoint;
        private DevComponents.DotNetBar.Controls.GroupPanel gbAngleFrom;
        private DevComponents.DotNetBar.Controls.CheckBoxX rbEndPoint;
        private DevComponents.DotNetBar.Controls.CheckBoxX rbStartPoint;
        private DevComponents.DotNetBar.Controls.GroupPanel gbEndPoint;
        /// <summary>
        /// Point the angle is anchored at; it starts as start, the enum's first value, which
        /// matches rbStartPoint being checked in InitializeComponent.
        /// </summary>
        eAnglePos meAnglePos;

        //==================================================================================================================================
        //==========================================  P r o t e c t e d   M e t h o d s  ===================================================
        //==================================================================================================================================

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The designer container is released only on managed disposal; base.Dispose runs in
            // both cases.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        //==================================================================================================================================
        //======================================  P r o t e c t e d   C o n s t r u c t o r s  ==================================================
        //==================================================================================================================================

        protected InsertComponentAngleDlg()
            : base()
        {
            // Exceptions from InitializeComponent are caught and dropped here. This constructor
            // leaves mCmdAngle and both matrices null, so ComputeAndRefresh returns false.
            try
            {
                InitializeComponent();
            }
            catch (Exception exc)
            {
            }
        }

        //==================================================================================================================================
        //==========================================  P u b l i c   C o n s t r u c t o r s  ==================================================
        //==================================================================================================================================
        public InsertComponentAngleDlg(Beaver.Commands.CmdHowInsertComponentBase CallingCmd, bool isCalledFromNemetschek)
            : base(CallingCmd, isCalledFromNemetschek)
        {
            InitializeComponent();            

            // Only the plane-angle command supplies the plane matrix; for other commands mCmdAngle
            // stays null.
            if (mCmd is Beaver.Commands.CmdHowInsertCompPlaneAngle)
            {
                mCmdAngle = (Beaver.Commands.CmdHowInsertCompPlaneAngle)mCmd;
            }

            if (mCmdAngle != null)
            {
                // The pair is fixed for the dialog's lifetime, and every later world/local
                // conversion uses it.
                this.mInvMatrix = mCmdAngle.InvertMatrixFromPlane87();
                this.mMatrix = Matrix43.Invert(this.mInvMatrix);
            }
            // This must follow InitializeComponent, which sets this button visible.
            this.buttonFromStandardVisible = false;
        }

        /// <summary>
        /// Same setup as the other public constructor, but bound to an MDI parent instead of the
        /// external-caller flag.
        /// </summary>
        public InsertComponentAngleDlg(Beaver.Commands.CmdHowInsertComponentBase CallingCmd, MDIParent parent)
            : base(CallingCmd, parent)
        {
            InitializeComponent();

            if (mCmd is Beaver.Commands.CmdHowInsertCompPlaneAngle)
            {
                mCmdAngle = (Beaver.Commands.CmdHowInsertCompPlaneAngle)mCmd;
            }

            if (mCmdAngle != null)
            {
                this.mInvMatrix = mCmdAngle.InvertMatrixFromPlane87();
                this.mMatrix = Matrix43.Invert(this.mInvMatrix);
            }
            this.buttonFromStandardVisible = false;
        }
        /// <summary>
        /// True until the first ComputeAndRefresh call, which seeds the cached offsets from the
        /// boxes.
        /// </summary>
        private bool mOnLoad = true;
        /// <summary>
        /// Draws a red arrow from the base point to the start point. Only when the angle was just
        /// edited or a radio button has focus does it add a blue reference ray, a blue arrow
        /// between the two points and a blue arc.
        /// </summary>
        protected override void RefreshPreview()
        {
            base.RefreshPreview();
            if (mIsCalledFromNemetschek)
            {
                ShowPreviewLinesNEM();
                return;
            }
            if (mCmdAngle != null && mCmdAngle.NewStartP != null && mCmdAngle.GetBasePoint != null && mCmdAngle.NewEndP != null)
            {
                Beaver.Commands.CmdMdiBase.AddRunningArrowObj(mMdiParent, mCmdAngle.GetBasePoint, mCmdAngle.NewStartP, Color.Red);

                // The reference ray is built in plane-local space and moved into world space with
                // mMatrix.
                if (mAngleChanged || rbEndPoint.Focused || rbStartPoint.Focused)
                {
                    Matrix43 inv = mInvMatrix;
                    VecXYZ n = inv.MultPoint(mCmdAngle.NewStartP);
                    VecXYZ o = inv.MultPoint(mCmdAngle.NewEndP);
                    EqRay ras2 = null;
                    int mult = 1;
                    switch (meAnglePos)
                    {
                        // In the start case the ray leaves the start point along local +Y, where
                        // the start convention measures from; mult = -1 reverses the arc's sweep.
                        case eAnglePos.start:
                            {
                                VecXYZ ld = new VecXYZ(0, 1, 0);
                                ras2 = new EqRay(false, n, ld);
                                ras2.Trans(mMatrix);
                                mult = -1;
                                Beaver.Commands.CmdMdiBase.AddRunningArrowObj(mMdiParent, ras2.Org, ras2.NewP2, Color.Blue);


                                Beaver.Commands.CmdMdiBase.AddRunningArrowObj(mMdiParent, mCmdAngle.NewStartP, mCmdAngle.NewEndP, Color.Blue);
                            }
                            break;
                        // In the end case the ray leaves the end point along local -X, and the
                        // arrow runs back from end to start.
                        case eAnglePos.end:
                            {
                                VecXYZ ld = new VecXYZ(-1, 0, 0);
                                ras2 = new EqRay(false, o, ld);
                                ras2.Trans(mMatrix);

                                Beaver.Commands.CmdMdiBase.AddRunningArrowObj(mMdiParent, ras2.Org, ras2.NewP2, Color.Blue);
                                Beaver.Commands.CmdMdiBase.AddRunningArrowObj(mMdiParent, mCmdAngle.NewEndP, mCmdAngle.NewStartP, Color.Blue);

                            }
                            break;

                    }
                    // The arc frame comes from the reference plane and the ray. The radius is half
                    // the distance in model units, so a Distance of 200 gives 200 * 0.5 * 0.01 =
                    // 1. The angle goes in as radians: 45 degrees becomes about 0.785, negated in
                    // the start case.
                    Matrix43 matrix =
                        Beaver.Commands.Auxiliary.CmdHowAuxLineAngle
                        .ComputeMatrixInvers(this.mCmdAngle.GetRefplane, ras2.Org, ras2.NewP2);

                    Matrix43 minvers = Matrix43.Invert(matrix);

                    Beaver.Commands.Auxiliary.CmdHowAuxLineAngle
                        .CreateArcObjs(minvers, this.Distance * 0.5 * 0.01,
                            this.mdAngle * mult * Math.PI / 180.0, Color.Blue,
                            mMdiParent.project.D3DModelCache.boxCollection);
                    
                    // The arc objects went into the shared box collection, so the view is told to
                    // redraw them.
                    mMdiParent.view.RefreshBoxes();

                    // Cleared so the arc appears once per angle edit, or again while a radio
                    // button keeps focus.
                    mAngleChanged = false;
                }
            }
        }

        /// <summary>
        /// Uses the same geometry as RefreshPreview but collects LineXYZ lists for the command's
        /// RefreshNemLines instead of drawing in the view. The first list holds the base-to-start
        /// line and, when the angle is shown, the ray and the start-end line. The second list holds
        /// the arc segments.
        /// </summary>
        public void ShowPreviewLinesNEM()
        {
            if (mCmdAngle != null && mCmdAngle.NewStartP != null && mCmdAngle.GetBasePoint != null && mCmdAngle.NewEndP != null)
            {
                List<LineXYZ> lines = new List<LineXYZ>();
                lines.Add(new LineXYZ(mCmdAngle.GetBasePoint, mCmdAngle.NewStartP));

                if (mAngleChanged || rbEndPoint.Focused || rbStartPoint.Focused)
                {
                    Matrix43 inv = mInvMatrix;
                    VecXYZ n = inv.MultPoint(mCmdAngle.NewStartP);
                    VecXYZ o = inv.MultPoint(mCmdAngle.NewEndP);
                    EqRay ras2 = null;
                    int mult = 1;
                    switch (meAnglePos)
                    {
                        case eAnglePos.start:
                            {
                                VecXYZ ld = new VecXYZ(0, 1, 0);
                                ras2 = new EqRay(false, n, ld);
                                ras2.Trans(mMatrix);
                                mult = -1;

                                lines.Add(new LineXYZ(ras2.Org, ras2.NewP2));
                                lines.Add(new LineXYZ(mCmdAngle.NewStartP, mCmdAngle.NewEndP));

                            }
                            break;
                        case eAnglePos.end:
                            {
                                VecXYZ ld = new VecXYZ(-1, 0, 0);
                                ras2 = new EqRay(false, o, ld);
                                ras2.Trans(mMatrix);

                                lines.Add(new LineXYZ(ras2.Org, ras2.NewP2));
                                lines.Add(new LineXYZ(mCmdAngle.NewEndP, mCmdAngle.NewStartP));

                            }
                            break;

                    }
                    Matrix43 matrix =
                        Beaver.Commands.Auxiliary.CmdHowAuxLineAngle
                        .ComputeMatrixInvers(this.mCmdAngle.GetRefplane, ras2.Org, ras2.NewP2);

                    Matrix43 minvers = Matrix43.Invert(matrix);

                    // The arc goes into a private collection so its segments can be read back;
                    // each object is cast to Line3DObj and converted from its two endpoints.
                    MObjCollection ObjColl = new MObjCollection();
                    Beaver.Commands.Auxiliary.CmdHowAuxLineAngle
                        .CreateArcObjs(minvers, this.Distance * 0.5 * 0.01,
                            this.mdAngle * mult * Math.PI / 180.0, Color.Blue, ObjColl);

                    List<LineXYZ> nemLines = new List<LineXYZ>();
                    for (int i = 0; i < ObjColl.Count; i++)
                    {
                        Line3DObj line = (Line3DObj)ObjColl[i];
                        nemLines.Add(new LineXYZ(line.NewP1, line.NewP2));
                    }

                    this.mCmdAngle.RefreshNemLines(lines, nemLines);
                    mAngleChanged = false;
                }
                else
                {
                    // With no angle to show, only the base-to-start line is sent, with an empty
                    // arc list.
                    this.mCmdAngle.RefreshNemLines(lines, new List<LineXYZ>());
                }
            }
        }


        /// <summary>
        /// The four coordinate boxes and the angle box call their handlers on Leave, not on each
        /// keystroke, so a value applies only when focus moves away. Both radio buttons share
        /// Click_RadioAnglePoint.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InsertComponentAngleDlg));
            this.dbAngle = new DoubleEdit.DoubleBox();
            this.dbEndY = new DoubleEdit.DoubleBox();
            this.dbEndX = new DoubleEdit.DoubleBox();
            this.lbEndY = new System.Windows.Forms.Label();
            this.lbEndX = new System.Windows.Forms.Label();
            this.dbStartY = new DoubleEdit.DoubleBox();
            this.dbStartX = new DoubleEdit.DoubleBox();
            this.lbStartY = new System.Windows.Forms.Label();
            this.lbStartX = new System.Windows.Forms.Label();
            this.doubleBox1 = new DoubleEdit.DoubleBox();
            this.groupPanel1 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.gBStartPoint = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.groupPanel4 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.gbAngleFrom = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.rbStartPoint = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rbEndPoint = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.gbEndPoint = new DevComponents.DotNetBar.Controls.GroupPanel();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxPreview)).BeginInit();
            this.gbPosition.SuspendLayout();
            this.gbProps.SuspendLayout();
            this.gbRotation.SuspendLayout();
            this.grbEdge.SuspendLayout();
            this.groupPanel1.SuspendLayout();
            this.gBStartPoint.SuspendLayout();
            this.groupPanel4.SuspendLayout();
            this.gbAngleFrom.SuspendLayout();
            this.gbEndPoint.SuspendLayout();
            this.SuspendLayout();
            // 
            // comboTypName
            // 
            resources.ApplyResources(this.comboTypName, "comboTypName");
            // 
            // picBoxPreview
            // 
            this.toolTip.SetToolTip(this.picBoxPreview, resources.GetString("picBoxPreview.ToolTip"));
            // 
            // lblMatKurzName
            // 
            this.toolTip.SetToolTip(this.lblMatKurzName, resources.GetString("lblMatKurzName.ToolTip"));
            // 
            // gbPosition
            // 
            this.gbPosition.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gbPosition.Style.BackColorGradientAngle = 90;
            this.gbPosition.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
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
            this.gbPosition.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gbPosition.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gbPosition.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gbPosition.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gbPosition.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // gbProps
            // 
            resources.ApplyResources(this.gbProps, "gbProps");
            this.gbProps.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gbProps.Style.BackColorGradientAngle = 90;
            this.gbProps.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gbProps.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbProps.Style.BorderBottomWidth = 1;
            this.gbProps.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gbProps.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbProps.Style.BorderLeftWidth = 1;
            this.gbProps.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbProps.Style.BorderRightWidth = 1;
            this.gbProps.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbProps.Style.BorderTopWidth = 1;
            this.gbProps.Style.CornerDiameter = 4;
            this.gbProps.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gbProps.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gbProps.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gbProps.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gbProps.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gbProps.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // gbRotation
            // 
            resources.ApplyResources(this.gbRotation, "gbRotation");
            this.gbRotation.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gbRotation.Style.BackColorGradientAngle = 90;
            this.gbRotation.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gbRotation.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbRotation.Style.BorderBottomWidth = 1;
            this.gbRotation.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gbRotation.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbRotation.Style.BorderLeftWidth = 1;
            this.gbRotation.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbRotation.Style.BorderRightWidth = 1;
            this.gbRotation.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbRotation.Style.BorderTopWidth = 1;
            this.gbRotation.Style.CornerDiameter = 4;
            this.gbRotation.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gbRotation.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gbRotation.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gbRotation.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gbRotation.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gbRotation.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // comboCompName
            // 
            resources.ApplyResources(this.comboCompName, "comboCompName");
            // 
            // grbEdge
            // 
            resources.ApplyResources(this.grbEdge, "grbEdge");
            this.grbEdge.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.grbEdge.Style.BackColorGradientAngle = 90;
            this.grbEdge.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grbEdge.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grbEdge.Style.BorderBottomWidth = 1;
            this.grbEdge.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grbEdge.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grbEdge.Style.BorderLeftWidth = 1;
            this.grbEdge.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grbEdge.Style.BorderRightWidth = 1;
            this.grbEdge.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grbEdge.Style.BorderTopWidth = 1;
            this.grbEdge.Style.CornerDiameter = 4;
            this.grbEdge.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grbEdge.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.grbEdge.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grbEdge.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.grbEdge.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grbEdge.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // dbAngle
            // 
            this.dbAngle.decimalPlaces = 0;
            this.dbAngle.dValue = 0;
            resources.ApplyResources(this.dbAngle, "dbAngle");
            this.dbAngle.MeasureTyp = DoubleEdit.eMeasureTyp.Angle;
            this.dbAngle.Name = "dbAngle";
            this.dbAngle.Leave += new System.EventHandler(this.dbAngle_TextChanged);
            // 
            // dbEndY
            // 
            this.dbEndY.decimalPlaces = 0;
            this.dbEndY.dValue = 0;
            resources.ApplyResources(this.dbEndY, "dbEndY");
            this.dbEndY.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbEndY.setMeasureTextVisible(true);
            this.dbEndY.Name = "dbEndY";
            this.dbEndY.Leave += new System.EventHandler(this.dbEndY_TextChanged);
            // 
            // dbEndX
            // 
            this.dbEndX.decimalPlaces = 0;
            this.dbEndX.dValue = 0;
            resources.ApplyResources(this.dbEndX, "dbEndX");
            this.dbEndX.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbEndX.setMeasureTextVisible(true);
            this.dbEndX.Name = "dbEndX";
            this.dbEndX.Leave += new System.EventHandler(this.dbEndX_TextChanged);
            // 
            // lbEndY
            // 
            this.lbEndY.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lbEndY, "lbEndY");
            this.lbEndY.Name = "lbEndY";
            // 
            // lbEndX
            // 
            this.lbEndX.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lbEndX, "lbEndX");
            this.lbEndX.Name = "lbEndX";
            // 
            // dbStartY
            // 
            this.dbStartY.decimalPlaces = 0;
            this.dbStartY.dValue = 0;
            resources.ApplyResources(this.dbStartY, "dbStartY");
            this.dbStartY.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbStartY.setMeasureTextVisible(true);
            this.dbStartY.Name = "dbStartY";
            this.dbStartY.Leave += new System.EventHandler(this.dbStartY_TextChanged);
            // 
            // dbStartX
            // 
            this.dbStartX.decimalPlaces = 0;
            this.dbStartX.dValue = 0;
            resources.ApplyResources(this.dbStartX, "dbStartX");
            this.dbStartX.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbStartX.setMeasureTextVisible(true);
            this.dbStartX.Name = "dbStartX";
            this.dbStartX.Leave += new System.EventHandler(this.dbStartX_TextChanged);
            // 
            // lbStartY
            // 
            this.lbStartY.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lbStartY, "lbStartY");
            this.lbStartY.Name = "lbStartY";
            // 
            // lbStartX
            // 
            this.lbStartX.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lbStartX, "lbStartX");
            this.lbStartX.Name = "lbStartX";
            // 
            // doubleBox1
            // 
            this.doubleBox1.decimalPlaces = 0;
            this.doubleBox1.dValue = 0;
            resources.ApplyResources(this.doubleBox1, "doubleBox1");
            this.doubleBox1.MeasureTyp = DoubleEdit.eMeasureTyp.Value;
            this.doubleBox1.Name = "doubleBox1";
            // 
            // groupPanel1
            // 
            this.groupPanel1.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
            this.groupPanel1.Controls.Add(this.gBStartPoint);
            this.groupPanel1.Controls.Add(this.groupPanel4);
            this.groupPanel1.Controls.Add(this.gbEndPoint);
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
            this.groupPanel1.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupPanel1.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanel1.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupPanel1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // gBStartPoint
            // 
            this.gBStartPoint.BackColor = System.Drawing.Color.Transparent;
            this.gBStartPoint.CanvasColor = System.Drawing.SystemColors.Control;
            this.gBStartPoint.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
            this.gBStartPoint.Controls.Add(this.dbStartY);
            this.gBStartPoint.Controls.Add(this.lbStartX);
            this.gBStartPoint.Controls.Add(this.dbStartX);
            this.gBStartPoint.Controls.Add(this.lbStartY);
            resources.ApplyResources(this.gBStartPoint, "gBStartPoint");
            this.gBStartPoint.Name = "gBStartPoint";
            this.gBStartPoint.ShowFocusRectangle = true;
            this.gBStartPoint.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gBStartPoint.Style.BackColorGradientAngle = 90;
            this.gBStartPoint.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gBStartPoint.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gBStartPoint.Style.BorderBottomWidth = 1;
            this.gBStartPoint.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gBStartPoint.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gBStartPoint.Style.BorderLeftWidth = 1;
            this.gBStartPoint.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gBStartPoint.Style.BorderRightWidth = 1;
            this.gBStartPoint.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gBStartPoint.Style.BorderTopWidth = 1;
            this.gBStartPoint.Style.CornerDiameter = 4;
            this.gBStartPoint.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gBStartPoint.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gBStartPoint.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gBStartPoint.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gBStartPoint.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // groupPanel4
            // 
            this.groupPanel4.BackColor = System.Drawing.Color.Transparent;
            this.groupPanel4.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel4.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
            this.groupPanel4.Controls.Add(this.dbAngle);
            this.groupPanel4.Controls.Add(this.gbAngleFrom);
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
            // gbAngleFrom
            // 
            this.gbAngleFrom.BackColor = System.Drawing.Color.Transparent;
            this.gbAngleFrom.CanvasColor = System.Drawing.SystemColors.Control;
            this.gbAngleFrom.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
            this.gbAngleFrom.Controls.Add(this.rbStartPoint);
            this.gbAngleFrom.Controls.Add(this.rbEndPoint);
            resources.ApplyResources(this.gbAngleFrom, "gbAngleFrom");
            this.gbAngleFrom.Name = "gbAngleFrom";
            this.gbAngleFrom.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gbAngleFrom.Style.BackColorGradientAngle = 90;
            this.gbAngleFrom.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gbAngleFrom.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbAngleFrom.Style.BorderBottomWidth = 1;
            this.gbAngleFrom.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gbAngleFrom.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbAngleFrom.Style.BorderLeftWidth = 1;
            this.gbAngleFrom.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbAngleFrom.Style.BorderRightWidth = 1;
            this.gbAngleFrom.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbAngleFrom.Style.BorderTopWidth = 1;
            this.gbAngleFrom.Style.CornerDiameter = 4;
            this.gbAngleFrom.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gbAngleFrom.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gbAngleFrom.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gbAngleFrom.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gbAngleFrom.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gbAngleFrom.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // rbStartPoint
            // 
            this.rbStartPoint.BackColor = System.Drawing.Color.Transparent;
            this.rbStartPoint.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbStartPoint.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.rbStartPoint.Checked = true;
            this.rbStartPoint.CheckState = System.Windows.Forms.CheckState.Checked;
            this.rbStartPoint.CheckValue = "Y";
            resources.ApplyResources(this.rbStartPoint, "rbStartPoint");
            this.rbStartPoint.Name = "rbStartPoint";
            this.rbStartPoint.TabStop = false;
            this.rbStartPoint.Click += new System.EventHandler(this.Click_RadioAnglePoint);
            // 
            // rbEndPoint
            // 
            this.rbEndPoint.BackColor = System.Drawing.Color.Transparent;
            this.rbEndPoint.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbEndPoint.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rbEndPoint, "rbEndPoint");
            this.rbEndPoint.Name = "rbEndPoint";
            this.rbEndPoint.TabStop = false;
            this.rbEndPoint.Click += new System.EventHandler(this.Click_RadioAnglePoint);
            // 
            // gbEndPoint
            // 
            this.gbEndPoint.BackColor = System.Drawing.Color.Transparent;
            this.gbEndPoint.CanvasColor = System.Drawing.SystemColors.Control;
            this.gbEndPoint.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
            this.gbEndPoint.Controls.Add(this.lbEndX);
            this.gbEndPoint.Controls.Add(this.lbEndY);
            this.gbEndPoint.Controls.Add(this.dbEndX);
            this.gbEndPoint.Controls.Add(this.dbEndY);
            resources.ApplyResources(this.gbEndPoint, "gbEndPoint");
            this.gbEndPoint.Name = "gbEndPoint";
            this.gbEndPoint.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gbEndPoint.Style.BackColorGradientAngle = 90;
            this.gbEndPoint.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gbEndPoint.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbEndPoint.Style.BorderBottomWidth = 1;
            this.gbEndPoint.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gbEndPoint.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbEndPoint.Style.BorderLeftWidth = 1;
            this.gbEndPoint.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbEndPoint.Style.BorderRightWidth = 1;
            this.gbEndPoint.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbEndPoint.Style.BorderTopWidth = 1;
            this.gbEndPoint.Style.CornerDiameter = 4;
            this.gbEndPoint.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gbEndPoint.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gbEndPoint.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gbEndPoint.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gbEndPoint.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // InsertComponentAngleDlg
            // 
            resources.ApplyResources(this, "$this");
            this.buttonCancelVisible = true;
            this.buttonFromStandardVisible = true;
            this.buttonStandardVisible = true;
            this.Controls.Add(this.groupPanel1);
            this.DoubleBuffered = true;
            this.Name = "InsertComponentAngleDlg";
            this.Load += new System.EventHandler(this.InsertComponentAngleDlg_Load);
            this.Controls.SetChildIndex(this.ucCompentTypeSelection1, 0);
            this.Controls.SetChildIndex(this.gbProps, 0);
            this.Controls.SetChildIndex(this.groupPanel1, 0);
            this.Controls.SetChildIndex(this.gbPosition, 0);
            ((System.ComponentModel.ISupportInitialize)(this.picBoxPreview)).EndInit();
            this.gbPosition.ResumeLayout(false);
            this.gbPosition.PerformLayout();
            this.gbProps.ResumeLayout(false);
            this.gbRotation.ResumeLayout(false);
            this.gbRotation.PerformLayout();
            this.grbEdge.ResumeLayout(false);
            this.grbEdge.PerformLayout();
            this.groupPanel1.ResumeLayout(false);
            this.gBStartPoint.ResumeLayout(false);
            this.gBStartPoint.PerformLayout();
            this.groupPanel4.ResumeLayout(false);
            this.groupPanel4.PerformLayout();
            this.gbAngleFrom.ResumeLayout(false);
            this.gbEndPoint.ResumeLayout(false);
            this.gbEndPoint.PerformLayout();
            this.ResumeLayout(false);

        }
        /// <summary>
        /// Returns false when there is no angle command or matrix, or when an exception was logged.
        /// Boxes show local offsets from the base point times 100, and a box that has focus is
        /// skipped so typing is not overwritten. Refresh chooses whether the preview is redrawn.
        /// </summary>
        private bool ComputeAndRefresh(bool Refresh)
        {
            try
            {
                if (mCmdAngle == null || this.mMatrix == null || this.mInvMatrix == null)
                    return false;

                // local Coordinates
                var localStartP = this.mInvMatrix.MultPoint(mCmdAngle.NewStartP);
                var localEndP = this.mInvMatrix.MultPoint(mCmdAngle.NewEndP);
                var localBaseP = this.mInvMatrix.MultPoint(mCmdAngle.GetBasePoint);

                // For example, a local start point (1.2, 0.5) with base (1.0, 0.0) shows X 20 and
                // Y 50.
                if (!this.dbStartX.Focused)
                    this.dbStartX.dValue = (localStartP.X - localBaseP.X) * 100.0;

                if (!this.dbStartY.Focused)
                    this.dbStartY.dValue = (localStartP.Y - localBaseP.Y) * 100.0;

                if (!this.dbEndX.Focused)
                     this.dbEndX.dValue = (localEndP.X - localBaseP.X) * 100.0;

                if (!this.dbEndY.Focused)
                     this.dbEndY.dValue = (localEndP.Y - localBaseP.Y) * 100.0;

                // Only the first call seeds the cached start and end values. After that, they
                // change only in the coordinate and angle handlers. The angle below is computed from these
                // cached values, not from the boxes.
                if (mOnLoad)
                {
                    mdEndX = this.dbEndX.dValue;
                    mdEndY = this.dbEndY.dValue;

                    mdStartX = this.dbStartX.dValue;
                    mdStartY = this.dbStartY.dValue;
                    mOnLoad = false;
                }

                // Distance is kept in box units and is never negative; the angle handler places
                // the moved point this far from the fixed one.
                this.boxDistance.dValue = Distance = Math.Abs(
                    mCmdAngle.GetDistance() * 100.0);

                // Start measures from local +Y toward +X with Atan2(dx, dy), and end measures from
                // +X toward +Y with Atan2(dy, dx). For dx = 100 and dy = 0 the start angle is 90
                // and the end angle is 0; for dx = dy = 100 both are 45.
                switch (this.meAnglePos)
                {
                    case eAnglePos.start:
                        this.mdAngle = Math.Atan2(mdEndX - mdStartX, mdEndY - mdStartY) * 180.0 / Math.PI;
                        break;
                    case eAnglePos.end:
                        this.mdAngle = Math.Atan2(mdEndY - mdStartY, mdEndX - mdStartX) * 180.0 / Math.PI;
                        break;
                }


                // After an angle edit the typed value wins, so rounding in the recomputed offsets
                // cannot rewrite it.
                if (!this.mAngleChanged)
                    this.dbAngle.dValue = this.mdAngle;
                else
                    mdAngle = this.dbAngle.dValue;

              
                if (Refresh) RefreshPreview();

                return true;


            }
            catch (Exception exc)
            {
                Globals.AddError(exc);
                return false;
            }
        }

        /// <summary>
        /// On load the boxes are filled and the offsets seeded, without drawing a preview.
        /// </summary>
        private void InsertComponentAngleDlg_Load(object sender, EventArgs e)
        {
            try {
                ComputeAndRefresh(false);
            }
            catch (Exception exc)
            {
                Globals.AddError(exc);
            }
        }



        //wg den Textboxen hier
        private void dbStartX_TextChanged(object sender, EventArgs e)
        {
            // Runs when dbStartX loses focus. If the box differs from the cached value, the start
            // point's local offset keeps its Y and Z and takes X = box / 100; mMatrix then moves
            // it back to world. A box value of 250 gives a local X offset of 2.5.
            bool changed = false;

            try
            {
                // The matrix check also covers mCmdAngle, since the constructors set the matrices
                // only when it exists.
                if (this.dbStartX.IsNotEqual(this.mdStartX) && this.mMatrix != null && this.mInvMatrix != null)
                {
                    // get local coordinates
                    var pp2Local = this.mInvMatrix.MultPoint(mCmdAngle.NewStartP);
                    var ppBLocal = this.mInvMatrix.MultPoint(mCmdAngle.GetBasePoint);
                    // relative new point in local coordinates
                    var ppdelta = pp2Local - ppBLocal;

                    this.mdStartX = this.dbStartX.dValue;
                    ppdelta.X = mdStartX * 0.01;

                    mCmd.NewStartP  = this.mMatrix.MultPoint(ppdelta + ppBLocal);
                    changed = true;
                }
            }
            catch (Exception exc)
            {
                Globals.AddError(exc);
            }
            finally
            {
                // Recomputing in finally refreshes boxes, angle and preview only after a change
                // was applied.
                if (changed) this.ComputeAndRefresh(true);
            }
        }

        private void dbStartY_TextChanged(object sender, EventArgs e)
        {
            // Same as dbStartX_TextChanged but for the local Y offset of the start point; X and Z
            // are kept.
            bool changed = false;

            try
            {
                if (this.dbStartY.IsNotEqual(this.mdStartY) && this.mMatrix != null && this.mInvMatrix != null)
                {
                    // get local coordinates
                    var pp2Local = this.mInvMatrix.MultPoint(mCmdAngle.NewStartP);
                    var ppBLocal = this.mInvMatrix.MultPoint(mCmdAngle.GetBasePoint);
                    // relative new point in local coordinates
                    var ppdelta = pp2Local - ppBLocal;

                    this.mdStartY = this.dbStartY.dValue;
                    ppdelta.Y = mdStartY * 0.01;

                    mCmd.NewStartP = this.mMatrix.MultPoint(ppdelta + ppBLocal);
                    changed = true;
                }
            }
            catch (Exception exc)
            {
                Globals.AddError(exc);
            }
            finally
            {
                if (changed) this.ComputeAndRefresh(true);
            }
        }

        private void dbEndX_TextChanged(object sender, EventArgs e)
        {
            // Moves the end point: its local X offset becomes box / 100, Y and Z stay, and the
            // angle follows from the new cached end offset.
            bool changed = false;

            try
            {

                if (this.dbEndX.IsNotEqual(this.mdEndX) && this.mMatrix != null && this.mInvMatrix != null)
                {
                    // get local coordinates
                    var pp2Local = this.mInvMatrix.MultPoint(mCmdAngle.NewEndP);
                    var ppBLocal = this.mInvMatrix.MultPoint(mCmdAngle.GetBasePoint);
                    // relative new point in local coordinates
                    var ppdelta = pp2Local - ppBLocal;

                    this.mdEndX = this.dbEndX.dValue;

                    ppdelta.X = mdEndX * 0.01;

                    mCmd.NewEndP = this.mMatrix.MultPoint(ppdelta + ppBLocal);
                    changed = true;

                }
            }
            catch (Exception exc)
            {

                Globals.AddError(exc);
            }
            finally
            {
                if (changed) this.ComputeAndRefresh(true);
            }
        }

        private void dbEndY_TextChanged(object sender, EventArgs e)
        {
            // Same as the end X handler but for the local Y offset of the end point.
            bool changed = false;
            try
            {
                if (this.dbEndY.IsNotEqual(this.mdEndY) && this.mMatrix != null && this.mInvMatrix != null)
                {
                    // get local coordinates
                    var pp2Local = this.mInvMatrix.MultPoint(mCmdAngle.NewEndP);
                    var ppBLocal = this.mInvMatrix.MultPoint(mCmdAngle.GetBasePoint);
                    // relative new point in local coordinates
                    var ppdelta = pp2Local - ppBLocal;

                    this.mdEndY = this.dbEndY.dValue;
                    ppdelta.Y = mdEndY * 0.01;

                    mCmd.NewEndP = this.mMatrix.MultPoint(ppdelta + ppBLocal);
                    changed = true;
                }
            }
            catch (Exception exc)
            {

                Globals.AddError(exc);
            }
            finally
            {
                if (changed) this.ComputeAndRefresh(true);
            }

        }

        /// <summary>
        /// Selects the fixed point for angle edits. With start, the start point stays and the end
        /// point moves; with end, the reverse.
        /// </summary>
        enum eAnglePos
        {
            start,
            end
        };
        private void Click_RadioAnglePoint(object sender, EventArgs e)
        {
            try
            {
                CheckBoxX r = sender as CheckBoxX;
                if (r == null) return;
                // Any sender other than the two named buttons falls back to start.
                eAnglePos pos = eAnglePos.start;
                switch (r.Name)
                {
                    case "rbStartPoint":
                        pos = eAnglePos.start;
                        break;
                    case "rbEndPoint":
                        pos = eAnglePos.end;
                        break;
                }

                // Only an actual switch recomputes mdAngle, from the unchanged cached offsets in
                // the new convention.
                if (this.meAnglePos != pos)
                {
                    this.meAnglePos = pos;
                    this.ComputeAndRefresh(true);
                }


            }
            catch (Exception exc)
            {

                Globals.AddError(exc);
            }
        }

        private void dbAngle_TextChanged(object sender, EventArgs e)
        {
            // Runs when dbAngle loses focus. A valid value more than 0.01 degrees from mdAngle
            // moves one point to Distance / 100 local units from the fixed point at the new angle,
            // keeping the fixed point's local Z. It then updates the matching cached offsets.
            bool changedAngle = false;
            try
            {
                if (this.dbAngle.bValueOK && Math.Abs(this.dbAngle.dValue - this.mdAngle) > 0.01)
                {
                    var a = dbAngle.dValue * Math.PI / 180.0;
                    var inp2l = mInvMatrix.MultPoint(mCmdAngle.NewStartP);
                    var inp3l = mInvMatrix.MultPoint(mCmdAngle.NewEndP);
                    var p1l = mInvMatrix.MultPoint(mCmdAngle.GetBasePoint);
                    if (this.mMatrix == null || this.mInvMatrix == null) return;

                    switch (meAnglePos)
                    {
                        // The end point goes to start + (D·sin a, D·cos a, 0) / 100, the inverse
                        // of Atan2(dx, dy). With Distance 100 and 90 degrees it lands 1 local unit
                        // along +X from the start.
                        case eAnglePos.start:
                            {
                                VecXYZ delta = new VecXYZ(Distance * Math.Sin(a),
                                    Distance * Math.Cos(a), 0);

                                VecXYZ newInL = inp2l + delta * 0.01;
                                mCmdAngle.NewEndP = this.mMatrix.MultPoint(newInL);
                                mdEndX = (newInL.X - p1l.X) * 100.0;
                                mdEndY = (newInL.Y - p1l.Y) * 100.0;
                                
                                break;
                            }
                        // The start point goes to end − (D·cos a, D·sin a, 0) / 100, matching
                        // Atan2(dy, dx). With Distance 100 and 0 degrees it lands 1 local unit
                        // along −X from the end.
                        case eAnglePos.end:
                            {

                                VecXYZ delta = new VecXYZ(Distance * Math.Cos(a),
                                    Distance * Math.Sin(a), 0);

                                VecXYZ newInL = inp3l - delta * 0.01;
                                mCmdAngle.NewStartP = this.mMatrix.MultPoint(newInL);
                                mdStartX = (newInL.X - p1l.X) * 100.0;
                                mdStartY = (newInL.Y - p1l.Y) * 100.0;


                                break;
                            }
                    }


                    // Storing the typed value and setting mAngleChanged makes ComputeAndRefresh
                    // keep it rather than recalculating it from offsets.
                    this.mdAngle = this.dbAngle.dValue;
                    changedAngle = true;
                    mAngleChanged = true;
                }
            }
            catch (Exception exc)
            {
                Globals.AddError(exc);
            }
            finally
            {
                if (changedAngle) ComputeAndRefresh(true);
            }
        }
}

        //===========================  E N D   O F   C L A S S   S o u r c e . I n s C o m p A n g l e D l g  ======================
} //Namespace
