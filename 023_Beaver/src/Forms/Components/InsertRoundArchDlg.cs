/*
 * Previews and inserts a beam cut into a round arch between two picked points. The picked axis and
 * a reference plane define a local frame. Depth and radius are kept consistent through the chord
 * relation. Each edit of depth, radius, width, height, reference line or cut type calls
 * CreateRoundArch(), which rebuilds a preview tree carrying two machining units and shows its
 * first solid in the 3D view. The checked reference line picks the delegate that derives the band
 * radii, and the cut type lets ComputeBoundingBeam adjust the beam's length or height.
 * CreateRoundArch(SolidObjMaterialW) then trims that same preview tree and inserts it into the
 * current build section, so it needs a preview build first.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using Beaver.Commands;
using Beaver.Common;
using BeaverDll.Common;
using MCppLink;
using BeaverDll.View3D;
using Beaver.Forms.Defaults;

namespace Beaver.Forms.Components
{
	public class InsertRoundArchDlg : InsertComponentDlg
	{
		/// <summary>
		/// TabIndex of the checked reference-line radio. It stays -1 until one is checked, which
		/// makes the reference-line conditions in ComputeBoundingBeam false.
		/// </summary>
		int miRefLine = -1;

		/// <summary>
		/// Set by radioButtonRefLine_CheckedChanged and called by CreateRoundArch without a null
		/// check, so a reference radio must be checked first; the Load handler does this through
		/// rdbBottom.
		/// </summary>
		ComputeParams mCompute;

		/// <summary>
		/// Rebuilt on every preview; the Material overload trims and inserts this same instance.
		/// </summary>
		NCTreeStructW mTree;
		Matrix43 mMatrix;
		/// <summary>
		/// mAxis is the picked axis scaled by 100. mAxis2 is the placed beam axis, rebuilt from
		/// mAxis on each preview and then stretched or shifted by the bounding-beam helpers.
		/// </summary>
		EqRay mAxis, mAxis2;

		double mdRot, mdLength, mdHeight, mdRadius;
		/// <summary>
		/// Static, so the last accepted depth carries over to the next dialog instance.
		/// </summary>
		static double mdDepth = 80.0;

		public InsertRoundArchDlg(CmdHowInsertComponentBase cmd, MDIParent mdi, EqPlane refPlane)
			: base(cmd, mdi)
		{
			InitializeComponent();

			// These lines run after InitializeComponent, so they override the designer's visible
			// settings.
			buttonFromStandardVisible = false;
			buttonStandardVisible = false;

			gbRotation.Visible = false;

			dbOffsetZ.Visible = false;
			lbOffsetZ.Visible = false;

			ucCompentTypeSelection1.SetComponentDimType(DoubleEdit.eComponentDimType.Auto, null);
			ucCompentTypeSelection1.SetComponentTypeEnable(false);
			this.ucCompentTypeSelection1.refreshAllowed = false;

			picBoxPreview.Bounds = new System.Drawing.Rectangle(new System.Drawing.Point(picBoxPreview.Bounds.Left,
				picBoxPreview.Bounds.Top + 25), picBoxPreview.Bounds.Size);

			// Scaled by 100 like the arc point in ArcPoint3_Selected, so all three points share
			// one unit.
			mAxis = new EqRay(mCmd.startP * 100.0, mCmd.endP * 100.0);

			if (refPlane == null)
			{
				// The default plane holds the axis origin with normal (Dir.Y, -Dir.X, 0). For
				// example, an axis along +X gives normal (0, -1, 0), a vertical plane containing
				// the axis.
				refPlane = new EqPlane(mAxis.Org, VecXYZ.Normalize(mAxis.Dir.Y, -mAxis.Dir.X, 0));
			}
			mMatrix = Matrix43.ComputeAxisMatrix(mAxis, refPlane.N);
			mdRot = mMatrix.ComputeAxisRotation();
		}

		/// <summary>
		/// The radius runs through the middle of the width: with R=290 and width 60 this gives
		/// e=30, r1=260 and r2=320.
		/// </summary>
		private void ComputeArchParams_0(out double r1, out double r2, out double e)
		{
			e = mDefaultWidth * 0.5;
			r1 = mdRadius - e;
			r2 = mdRadius + e;
		}
		/// <summary>
		/// r1 equals the radius and the band extends outward by the full width.
		/// </summary>
		private void ComputeArchParams_1(out double r1, out double r2, out double e)
		{
			e = mDefaultWidth;
			r1 = mdRadius;
			r2 = mdRadius + e;
		}
		/// <summary>
		/// r2 equals the radius and the band extends inward, with e left at 0.
		/// </summary>
		private void ComputeArchParams_2(out double r1, out double r2, out double e)
		{
			e = 0;
			r1 = mdRadius - mDefaultWidth;
			r2 = mdRadius;
		}

		public void CreateRoundArch()
		{
			try
			{
				double r1, r2, e, x, y, l;

				// Only during Load is the length taken from the axis and the radius derived from
				// depth by R = L²/(8d) + d/2. L=400 and d=80 give 250 + 40 = 290.
				if (mbFirstCall)
				{
					dbLengthArch.dValue = mdLength = mAxis.Dir.Length();
					dbRadius.dValue = mdRadius = mdLength * mdLength / (mdDepth * 8.0) + mdDepth * 0.5;
				}

				mCompute(out r1, out r2, out e);
				// The chord's sagitta plus e: 290 - sqrt(290² - 200²) = 80, and with e=30 this
				// gives 110.
				mdHeight = mdRadius - Math.Sqrt(mdRadius * mdRadius - mdLength * mdLength * 0.25) + e;
				// Offset along mMatrix[2, -1] by (mPlacePosHeight - 1) half default heights, so a
				// value of 1 leaves the axis unshifted.
				mAxis2 = new EqRay(false, mAxis.Org + mMatrix[2, -1]
					* ((mCmd.mPlacePosHeight - 1) * mDefaultHeight * 0.5), mAxis.Dir);

				// Must follow mdHeight and mAxis2, because the helpers adjust both. The returned
				// length centres the machining units.
				l = ComputeBoundingBeam(mMatrix.Invert(), e);

				y= mdHeight - mDefaultWidth;
				// Chord length for sagitta y on radius r1. With height 110, width 60 and r1=260,
				// y=50 and x = sqrt(4·50·470) ≈ 306.6.
				x = Math.Sqrt(4.0*y*(2.0*r1-y));
				// e is reused as the outer diameter 2·r2 for the second unit.
				e = r2 * 2.0;

				mTree = new NCTreeStructW(true);
				mTree.SetPlacingTyp(false);
				mTree.NODE_SelectComponent("Beam_R");

				mTree.NODE_SetCurrent(mTree.NODE_PlaceComponent("", mAxis2.Org.convertW(), mAxis2.NewP2.convertW(),
					mdRot, mdHeight, InsertComponentDlg.mDefaultHeight));

				mTree.CNC_SelectMachineUnit("CNC_Rundbogen_Konkav");
				mTree.CNC_UnitSetParameter("L", x);
				mTree.CNC_UnitSetParameter("T", y);
				mTree.CNC_SetReferencePage(3);
				// Both units are placed at half of l, the middle of the beam.
				mTree.CNC_PlaceMachineUnit(new XYZW(l * 0.5, 0, 0));

				mTree.CNC_SelectMachineUnit("CNC_Rundbogen_Konvex2");
				mTree.CNC_UnitSetParameter("L", e);
				mTree.CNC_UnitSetParameter("T", -r2);
				mTree.CNC_SetReferencePage(1);
				mTree.CNC_PlaceMachineUnit(new XYZW(l * 0.5, 0, 0));

				// D3DModelCache leeren
				mMdiParent.D3DModelCache.boxCollection.Clear();

				// Only the first object of the solid is shown. If there is none, the cache stays
				// empty and the view is not refreshed.
				D3DSolidModel tModel = new D3DSolidModel();
				tModel.CreateFromNCTreeStruct(mTree, 0, false);
				if (tModel.objCollection.Count > 0)
				{
					mMdiParent.D3DModelCache.boxCollection.Add(tModel.objCollection[0]);
					mMdiParent.view.RefreshBoxes();
				}

			}
			catch (Exception ex)
			{
				// Errors are recorded and not rethrown.
				Globals.AddError(ex);
			}
		}

		/// <summary>
		/// Needs mTree and mAxis2 from a prior CreateRoundArch(). It trims node 2 with planes
		/// normal to the axis at its start and end, sets material, number and name, and moves the
		/// node into the current build section's coordinates. It returns the result of
		/// BOUGH_InsertNode, or -1 on error.
		/// </summary>
		public int CreateRoundArch(SolidObjMaterialW Material)
		{
			try
			{
				TreeCNC TTree = new TreeCNC(mTree);

				int outInt;
				TTree.TrimComponent(2, new EqPlane(mAxis2.Org, mAxis2.Dir), new EqPlane(mAxis2.Org, mAxis2.Dir),
					null, true, 0, out outInt);
				TTree.TrimComponent(2, new EqPlane(mAxis2.NewP2, mAxis2.Dir), new EqPlane(mAxis2.NewP2, mAxis2.Dir),
					null, true, 0, out outInt);
				mTree.NODE_SetAsCurrent(2);
				mTree.NODE_SetMaterial(Material);
				mTree.NODE_SetMachineNumber(10207);
				mTree.NODE_SetName(comboCompName.Text);
				mTree.BOUGH_TranslationCoordinates(2, Matrix43.InvertW(ProjectTree().NODE_GetMatrix(mMdiParent.mProject.CurrentBuildSectionID)));

				return ProjectTree().BOUGH_InsertNode(mMdiParent.mProject.CurrentBuildSectionID, false, mTree, 2);
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
				return -1;
			}
		}

		private void InsertRoundArchDlg_Load(object sender, EventArgs e)
		{
			// Checking rdbBottom fires the reference-line handler while mbFirstCall is true, so
			// its rebuild derives length and radius. rdbCutting_CheckedChanged skips its own
			// rebuild during this time.
			mbFirstCall = true;
			btnStart.Enabled = 
				btnEnd.Enabled = 
				btnEdge.Enabled = false;

			dbDepthArch.dValue = mdDepth;

			comboCompName.SelectedIndex = 0;
			rdbBottom.Checked = true;

			mbFirstCall = false;
		}

		private void dbDepthArch_Leave(object sender, EventArgs e)
		{
			// Ignores depths up to 0.01 and changes under 0.001. Depth is capped at half the
			// length, where the formula gives R = L/2.
			if (dbDepthArch.dValue > 0.01 && Math.Abs(dbDepthArch.dValue - mdDepth) > 0.001)
			{
				if (dbDepthArch.dValue > 0.5 * mdLength)
				{
					dbDepthArch.dValue = 0.5 * mdLength;
				}
				mdDepth = dbDepthArch.dValue;
				dbRadius.dValue = mdRadius = mdLength * mdLength / (mdDepth * 8.0) + mdDepth * 0.5;
				CreateRoundArch();
			}
		}

		private void dbRadius_Leave(object sender, EventArgs e)
		{
			if (Math.Abs(dbRadius.dValue - mdRadius) > 0.001)
			{
				// x is R² - L²/4. A radius under half the length cannot span the chord, so it is
				// raised to L/2 and depth becomes L/2. R=290 with L=400 gives depth 290 - 210 =
				// 80.
				double x = dbRadius.dValue * dbRadius.dValue - mdLength * mdLength * 0.25;
				if (x < 0.0)
				{
					x = 0;
					dbRadius.dValue = mdLength * 0.5;
				}
				mdRadius = dbRadius.dValue;
				dbDepthArch.dValue = mdDepth = mdRadius - Math.Sqrt(x);
				CreateRoundArch();
			}
		}

		private void radioButtonRefLine_CheckedChanged(object sender, EventArgs e)
		{
			// Unchecking also fires this event; it is ignored so only the newly checked radio
			// drives the update.
			if (!((CheckBoxX)sender).Checked)
			{
				return;
			}
			// The case comes from the sender's TabIndex, so changing the tab order changes the
			// mode.
			miRefLine = ((CheckBoxX)sender).TabIndex;
			switch (miRefLine)
			{
				case 0:
					mCompute = ComputeArchParams_0;
					// Case 0 allows all three cut types, while cases 1 and 2 force one cut type
					// and disable the double cut.
					rdbDoubleCut.Checked = true;
					rdbDoubleCut.Enabled =
						rdbHorizCut.Enabled =
						rdbVerticalCut.Enabled = true;
					break;
				case 1:
					mCompute = ComputeArchParams_1;
					rdbVerticalCut.Checked = true;
					rdbDoubleCut.Enabled = false;
					break;
				case 2:
					mCompute = ComputeArchParams_2;
					rdbHorizCut.Checked = true;
					rdbDoubleCut.Enabled = false;
					break;
			}
			CreateRoundArch();
		}

		private void rdbCutting_CheckedChanged(object sender, EventArgs e)
		{
			// Suppressed during Load, where the reference-line handler already rebuilds.
			if (!mbFirstCall && ((CheckBoxX)sender).Checked)
			{
				CreateRoundArch();
			}
		}

		protected override void boxWidth_Leave(object sender, EventArgs e)
		{
			// The tolerance avoids a rebuild when focus leaves without an edit.
			if (Math.Abs(ucCompentTypeSelection1.dbWidth.dValue - mDefaultWidth) > 0.001)
			{
				mDefaultWidth = ucCompentTypeSelection1.dbWidth.dValue;
				CreateRoundArch();
			}
		}

		protected override void boxHeight_Leave(object sender, EventArgs e)
		{
			if (Math.Abs(ucCompentTypeSelection1.dbHeight.dValue - mDefaultHeight) > 0.001)
			{
				mDefaultHeight = ucCompentTypeSelection1.dbHeight.dValue;
				CreateRoundArch();
			}
		}

		protected override void btnEdge_Click(object sender, EventArgs e)
		{
			mCmd.MoveZ();
			// Rebuilds so the preview follows the command after MoveZ.
			CreateRoundArch();
		}

		protected override void ToCant_Click(object sender, EventArgs e)
		{
			// Reverses the axis: its origin moves to the old end and Dir is negated in place. The
			// frame uses mCmd.mRefPlane, not the constructor's plane.
			mAxis = new EqRay(false, mAxis.NewP2, mAxis.Dir *= -1);
			mMatrix = Matrix43.ComputeAxisMatrix(mAxis, mCmd.mRefPlane.N);
			mdRot = mMatrix.ComputeAxisRotation();

			CreateRoundArch();
		}

		private void btnArcPoint_Click(object sender, EventArgs e)
		{
			// Hides the dialog and hands step 2 to the command; ArcPoint3_Selected runs when the
			// command raises InsertDlgClosed.
			this.Visible = false;
			mCmd.mDlgOpen = false;

			mCmd.step = 2;
			mCmd.InsertDlgClosed += new Beaver.Commands.InsertCompDialogClosed(ArcPoint3_Selected);
		}

		public void ArcPoint3_Selected(bool bAction)
		{
			this.Visible = true;
			mCmd.mDlgOpen = true;
			// Unsubscribes so the handler runs once per button press.
			mCmd.InsertDlgClosed -= new Beaver.Commands.InsertCompDialogClosed(ArcPoint3_Selected);
			if (bAction && mCmd.startP != null)
			{
				// Maps the three points into the axis frame before the 2D circle fit; a
				// non-positive radius is ignored.
				Matrix43 T = mMatrix.Invert();
				double r = VecXY.ComputeRadius3Pts(T.MultPoint2(mAxis.Org),
					T.MultPoint2(mAxis.NewP2), T.MultPoint2(mCmd.startP * 100));
				if (r > 0)
				{
					dbRadius.dValue = r;
					// Reuses the radius handler so clamping and depth follow the same rules as
					// typed input.
					dbRadius_Leave(null, null);
				}
			}
		}


		private double ComputeBoundingBeam(Matrix43 M, double e)
		{
			// && binds before ||, and these combinations keep the full length.
			if (rdbDoubleCut.Checked || rdbHorizCut.Checked && miRefLine == 2 || rdbVerticalCut.Checked && miRefLine == 1)
			{
				return mdLength;
			}
			EqRay S = new EqRay(false, M.MultPoint2(mAxis.Org), M.MultVec2(mAxis.Dir));
			if (rdbHorizCut.Checked)
			{
				return ComputeBoundingBeam_H(S, e);
			}
			if (rdbVerticalCut.Checked)
			{
				return ComputeBoundingBeam_V(S, e);
			}
			return mdLength;
		}

		/// <summary>
		/// Intersects a circle centred at (0, depth - R) with radius R + e with the X axis, then
		/// stretches mAxis2 about its midpoint to that chord. With R=290, depth 80 and e=30, the
		/// half-width is sqrt(320² - 210²) ≈ 241.5 and the width ≈ 483. The factor d ≈ 1.21, so
		/// each end grows by about 0.1 of the old axis.
		/// </summary>
		private double ComputeBoundingBeam_H(EqRay S, double e)
		{
			// Schnittpunkt Verschneidungskreis mit der Mittelachse Bauteil
			VecXY[] xp = VecXY.GetInterPoint_Circle_Line(new VecXY(0, mdDepth - mdRadius),
				new VecXY(), new VecXY(1f, 0f), mdRadius + e);
			e = Math.Abs(xp[1].X - xp[0].X);

			double d = e / mdLength;
			mAxis2.Org -= mAxis2.Dir * (0.5 * d - 0.5);
			mAxis2.Dir *= d;

			return e;
		}

		/// <summary>
		/// Intersects a circle of radius R + e - width with the line x = L/2. On a hit, the first
		/// point's Y lowers mdHeight and shifts mAxis2 along mMatrix[1, -1], and the length stays
		/// mdLength.
		/// </summary>
		private double ComputeBoundingBeam_V(EqRay S, double e)
		{
			// Schnittpunkt Verschneidungskreis mit der Schnittebene
			VecXY[] xp = VecXY.GetInterPoint_Circle_Line(new VecXY(0, mdDepth - mdRadius),
				new VecXY(mdLength * 0.5, 0), new VecXY(0f, 1f), mdRadius + e - mDefaultWidth);
			// With no intersection, height and axis stay unchanged.
			if (xp.Length == 0)
			{
				return mdLength;
			}
			mdHeight -= xp[0].Y;
			mAxis2.Org += mMatrix[1, -1] * xp[0].Y;

			return mdLength;
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Designer generated code
		/// <summary>
		/// InitializeComponent never assigns this, so it stays null and Dispose skips it.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Wires rdbTop, rdbAxial and rdbBottom to the reference-line handler, the three cut radios
		/// to rdbCutting_CheckedChanged, and Leave on radius and depth. dbLengthArch gets no
		/// handler and only shows the length.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InsertRoundArchDlg));
			this.grpArchParams = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.btnArcPoint = new DevComponents.DotNetBar.ButtonX();
			this.grpCutting = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.rdbDoubleCut = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.rdbVerticalCut = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.rdbHorizCut = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.grpRefAxis = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.rdbTop = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.rdbAxial = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.rdbBottom = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.dbRadius = new DoubleEdit.DoubleBox();
			this.dbDepthArch = new DoubleEdit.DoubleBox();
			this.dbLengthArch = new DoubleEdit.DoubleBox();
			this.labelX4 = new DevComponents.DotNetBar.LabelX();
			this.labelX5 = new DevComponents.DotNetBar.LabelX();
			this.labelX3 = new DevComponents.DotNetBar.LabelX();
			((System.ComponentModel.ISupportInitialize)(this.picBoxPreview)).BeginInit();
			this.gbPosition.SuspendLayout();
			this.gbProps.SuspendLayout();
			this.gbRotation.SuspendLayout();
			this.grbEdge.SuspendLayout();
			this.grpArchParams.SuspendLayout();
			this.grpCutting.SuspendLayout();
			this.grpRefAxis.SuspendLayout();
			this.SuspendLayout();
			// 
			// picBoxPreview
			// 
			resources.ApplyResources(this.picBoxPreview, "picBoxPreview");
			this.toolTip.SetToolTip(this.picBoxPreview, resources.GetString("picBoxPreview.ToolTip"));
			// 
			// lblMatKurzName
			// 
			this.toolTip.SetToolTip(this.lblMatKurzName, resources.GetString("lblMatKurzName.ToolTip"));
			// 
			// gbPosition
			// 
			resources.ApplyResources(this.gbPosition, "gbPosition");
			// 
			// 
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
			// 
			// 
			// 
			this.gbPosition.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// 
			// 
			this.gbPosition.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// gbProps
			// 
			resources.ApplyResources(this.gbProps, "gbProps");
			// 
			// 
			// 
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
			// 
			// 
			// 
			this.gbProps.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// 
			// 
			this.gbProps.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// gbRotation
			// 
			resources.ApplyResources(this.gbRotation, "gbRotation");
			// 
			// 
			// 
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
			// 
			// 
			// 
			this.gbRotation.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// 
			// 
			this.gbRotation.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// ToCant
			// 
			resources.ApplyResources(this.ToCant, "ToCant");
			// 
			// rbRechtwinklig
			// 
			// 
			// 
			// 
			this.rbRechtwinklig.BackgroundStyle.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rbRechtwinklig.BackgroundStyle.BackgroundImage")));
			this.rbRechtwinklig.BackgroundStyle.BackgroundImagePosition = DevComponents.DotNetBar.eStyleBackgroundImage.Center;
			this.rbRechtwinklig.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// rbSenkrecht
			// 
			// 
			// 
			// 
			this.rbSenkrecht.BackgroundStyle.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rbSenkrecht.BackgroundStyle.BackgroundImage")));
			this.rbSenkrecht.BackgroundStyle.BackgroundImagePosition = DevComponents.DotNetBar.eStyleBackgroundImage.Center;
			this.rbSenkrecht.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// rbVerticalMiddel
			// 
			// 
			// 
			// 
			this.rbVerticalMiddel.BackgroundStyle.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rbVerticalMiddel.BackgroundStyle.BackgroundImage")));
			this.rbVerticalMiddel.BackgroundStyle.BackgroundImagePosition = DevComponents.DotNetBar.eStyleBackgroundImage.Center;
			this.rbVerticalMiddel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// rbVerticalNot
			// 
			// 
			// 
			// 
			this.rbVerticalNot.BackgroundStyle.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rbVerticalNot.BackgroundStyle.BackgroundImage")));
			this.rbVerticalNot.BackgroundStyle.BackgroundImagePosition = DevComponents.DotNetBar.eStyleBackgroundImage.Center;
			this.rbVerticalNot.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// grbEdge
			// 
			this.grbEdge.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.grbEdge, "grbEdge");
			// 
			// 
			// 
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
			// 
			// 
			// 
			this.grbEdge.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// 
			// 
			this.grbEdge.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// btnZ
			// 
			resources.ApplyResources(this.btnZ, "btnZ");
			// 
			// btnStart
			// 
			resources.ApplyResources(this.btnStart, "btnStart");
			// 
			// btnEnd
			// 
			resources.ApplyResources(this.btnEnd, "btnEnd");
			// 
			// btnEdge
			// 
			resources.ApplyResources(this.btnEdge, "btnEdge");
			// 
			// dbOffsetZ
			// 
			resources.ApplyResources(this.dbOffsetZ, "dbOffsetZ");
			// 
			// lbOffsetZ
			// 
			resources.ApplyResources(this.lbOffsetZ, "lbOffsetZ");
			// 
			// ucCompentTypeSelection1
			// 
			resources.ApplyResources(this.ucCompentTypeSelection1, "ucCompentTypeSelection1");
			// 
			// grpArchParams
			// 
			this.grpArchParams.BackColor = System.Drawing.Color.Transparent;
			this.grpArchParams.CanvasColor = System.Drawing.SystemColors.Control;
			this.grpArchParams.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2003;
			this.grpArchParams.Controls.Add(this.btnArcPoint);
			this.grpArchParams.Controls.Add(this.grpCutting);
			this.grpArchParams.Controls.Add(this.grpRefAxis);
			this.grpArchParams.Controls.Add(this.dbRadius);
			this.grpArchParams.Controls.Add(this.dbDepthArch);
			this.grpArchParams.Controls.Add(this.dbLengthArch);
			this.grpArchParams.Controls.Add(this.labelX4);
			this.grpArchParams.Controls.Add(this.labelX5);
			this.grpArchParams.Controls.Add(this.labelX3);
			resources.ApplyResources(this.grpArchParams, "grpArchParams");
			this.grpArchParams.Name = "grpArchParams";
			// 
			// 
			// 
			this.grpArchParams.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.grpArchParams.Style.BackColorGradientAngle = 90;
			this.grpArchParams.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.grpArchParams.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grpArchParams.Style.BorderBottomWidth = 1;
			this.grpArchParams.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.grpArchParams.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grpArchParams.Style.BorderLeftWidth = 1;
			this.grpArchParams.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grpArchParams.Style.BorderRightWidth = 1;
			this.grpArchParams.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grpArchParams.Style.BorderTopWidth = 1;
			this.grpArchParams.Style.CornerDiameter = 4;
			this.grpArchParams.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.grpArchParams.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.grpArchParams.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			// 
			// 
			// 
			this.grpArchParams.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// 
			// 
			this.grpArchParams.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// btnArcPoint
			// 
			this.btnArcPoint.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.btnArcPoint.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			resources.ApplyResources(this.btnArcPoint, "btnArcPoint");
			this.btnArcPoint.Name = "btnArcPoint";
			this.btnArcPoint.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2003;
			this.btnArcPoint.Click += new System.EventHandler(this.btnArcPoint_Click);
			// 
			// grpCutting
			// 
			this.grpCutting.CanvasColor = System.Drawing.SystemColors.Control;
			this.grpCutting.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2003;
			this.grpCutting.Controls.Add(this.rdbDoubleCut);
			this.grpCutting.Controls.Add(this.rdbVerticalCut);
			this.grpCutting.Controls.Add(this.rdbHorizCut);
			resources.ApplyResources(this.grpCutting, "grpCutting");
			this.grpCutting.Name = "grpCutting";
			// 
			// 
			// 
			this.grpCutting.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.grpCutting.Style.BackColorGradientAngle = 90;
			this.grpCutting.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.grpCutting.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grpCutting.Style.BorderBottomWidth = 1;
			this.grpCutting.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.grpCutting.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grpCutting.Style.BorderLeftWidth = 1;
			this.grpCutting.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grpCutting.Style.BorderRightWidth = 1;
			this.grpCutting.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grpCutting.Style.BorderTopWidth = 1;
			this.grpCutting.Style.CornerDiameter = 4;
			this.grpCutting.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.grpCutting.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.grpCutting.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			// 
			// 
			// 
			this.grpCutting.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// 
			// 
			this.grpCutting.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// rdbDoubleCut
			// 
			// 
			// 
			// 
			this.rdbDoubleCut.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.rdbDoubleCut.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
			resources.ApplyResources(this.rdbDoubleCut, "rdbDoubleCut");
			this.rdbDoubleCut.Name = "rdbDoubleCut";
			this.rdbDoubleCut.TabStop = false;
			this.rdbDoubleCut.CheckedChanged += new System.EventHandler(this.rdbCutting_CheckedChanged);
			// 
			// rdbVerticalCut
			// 
			// 
			// 
			// 
			this.rdbVerticalCut.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.rdbVerticalCut.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
			resources.ApplyResources(this.rdbVerticalCut, "rdbVerticalCut");
			this.rdbVerticalCut.Name = "rdbVerticalCut";
			this.rdbVerticalCut.TabStop = false;
			this.rdbVerticalCut.CheckedChanged += new System.EventHandler(this.rdbCutting_CheckedChanged);
			// 
			// rdbHorizCut
			// 
			// 
			// 
			// 
			this.rdbHorizCut.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.rdbHorizCut.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
			resources.ApplyResources(this.rdbHorizCut, "rdbHorizCut");
			this.rdbHorizCut.Name = "rdbHorizCut";
			this.rdbHorizCut.TabStop = false;
			this.rdbHorizCut.CheckedChanged += new System.EventHandler(this.rdbCutting_CheckedChanged);
			// 
			// grpRefAxis
			// 
			this.grpRefAxis.CanvasColor = System.Drawing.SystemColors.Control;
			this.grpRefAxis.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2003;
			this.grpRefAxis.Controls.Add(this.rdbTop);
			this.grpRefAxis.Controls.Add(this.rdbAxial);
			this.grpRefAxis.Controls.Add(this.rdbBottom);
			resources.ApplyResources(this.grpRefAxis, "grpRefAxis");
			this.grpRefAxis.Name = "grpRefAxis";
			// 
			// 
			// 
			this.grpRefAxis.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.grpRefAxis.Style.BackColorGradientAngle = 90;
			this.grpRefAxis.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.grpRefAxis.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grpRefAxis.Style.BorderBottomWidth = 1;
			this.grpRefAxis.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.grpRefAxis.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grpRefAxis.Style.BorderLeftWidth = 1;
			this.grpRefAxis.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grpRefAxis.Style.BorderRightWidth = 1;
			this.grpRefAxis.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grpRefAxis.Style.BorderTopWidth = 1;
			this.grpRefAxis.Style.CornerDiameter = 4;
			this.grpRefAxis.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.grpRefAxis.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.grpRefAxis.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			// 
			// 
			// 
			this.grpRefAxis.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// 
			// 
			this.grpRefAxis.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// rdbTop
			// 
			// 
			// 
			// 
			this.rdbTop.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.rdbTop.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
			resources.ApplyResources(this.rdbTop, "rdbTop");
			this.rdbTop.Name = "rdbTop";
			this.rdbTop.TabStop = false;
			this.rdbTop.CheckedChanged += new System.EventHandler(this.radioButtonRefLine_CheckedChanged);
			// 
			// rdbAxial
			// 
			// 
			// 
			// 
			this.rdbAxial.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.rdbAxial.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
			resources.ApplyResources(this.rdbAxial, "rdbAxial");
			this.rdbAxial.Name = "rdbAxial";
			this.rdbAxial.TabStop = false;
			this.rdbAxial.CheckedChanged += new System.EventHandler(this.radioButtonRefLine_CheckedChanged);
			// 
			// rdbBottom
			// 
			// 
			// 
			// 
			this.rdbBottom.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.rdbBottom.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
			resources.ApplyResources(this.rdbBottom, "rdbBottom");
			this.rdbBottom.Name = "rdbBottom";
			this.rdbBottom.TabStop = false;
			this.rdbBottom.CheckedChanged += new System.EventHandler(this.radioButtonRefLine_CheckedChanged);
			// 
			// dbRadius
			// 
			this.dbRadius.decimalPlaces = 0;
			this.dbRadius.dValue = 0;
			resources.ApplyResources(this.dbRadius, "dbRadius");
			this.dbRadius.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
			this.dbRadius.Name = "dbRadius";
			this.dbRadius.Leave += new System.EventHandler(this.dbRadius_Leave);
			// 
			// dbDepthArch
			// 
			this.dbDepthArch.decimalPlaces = 0;
			this.dbDepthArch.dValue = 0;
			resources.ApplyResources(this.dbDepthArch, "dbDepthArch");
			this.dbDepthArch.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
			this.dbDepthArch.Name = "dbDepthArch";
			this.dbDepthArch.Leave += new System.EventHandler(this.dbDepthArch_Leave);
			// 
			// dbLengthArch
			// 
			this.dbLengthArch.decimalPlaces = 0;
			this.dbLengthArch.dValue = 0;
			resources.ApplyResources(this.dbLengthArch, "dbLengthArch");
			this.dbLengthArch.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
			this.dbLengthArch.Name = "dbLengthArch";
			// 
			// labelX4
			// 
			this.labelX4.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.labelX4, "labelX4");
			this.labelX4.Name = "labelX4";
			// 
			// labelX5
			// 
			this.labelX5.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.labelX5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.labelX5, "labelX5");
			this.labelX5.Name = "labelX5";
			// 
			// labelX3
			// 
			this.labelX3.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.labelX3, "labelX3");
			this.labelX3.Name = "labelX3";
			// 
			// InsertRoundArchDlg
			// 
			this.buttonCancelVisible = true;
			this.buttonFromStandardVisible = true;
			this.buttonStandardVisible = true;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.grpArchParams);
			this.DoubleBuffered = true;
			this.Name = "InsertRoundArchDlg";
			this.Load += new System.EventHandler(this.InsertRoundArchDlg_Load);
			this.Controls.SetChildIndex(this.ucCompentTypeSelection1, 0);
			this.Controls.SetChildIndex(this.gbPosition, 0);
			this.Controls.SetChildIndex(this.grpArchParams, 0);
			this.Controls.SetChildIndex(this.gbProps, 0);
			((System.ComponentModel.ISupportInitialize)(this.picBoxPreview)).EndInit();
			this.gbPosition.ResumeLayout(false);
			this.gbPosition.PerformLayout();
			this.gbProps.ResumeLayout(false);
			this.gbRotation.ResumeLayout(false);
			this.gbRotation.PerformLayout();
			this.grbEdge.ResumeLayout(false);
			this.grbEdge.PerformLayout();
			this.grpArchParams.ResumeLayout(false);
			this.grpArchParams.PerformLayout();
			this.grpCutting.ResumeLayout(false);
			this.grpRefAxis.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		private DevComponents.DotNetBar.Controls.GroupPanel grpArchParams;
		private DevComponents.DotNetBar.LabelX labelX3;
		private DevComponents.DotNetBar.LabelX labelX4;
		private DoubleEdit.DoubleBox dbDepthArch;
		private DoubleEdit.DoubleBox dbLengthArch;
		private DevComponents.DotNetBar.Controls.GroupPanel grpRefAxis;
		private DevComponents.DotNetBar.Controls.CheckBoxX rdbTop;
		private DevComponents.DotNetBar.Controls.CheckBoxX rdbAxial;
		private DevComponents.DotNetBar.Controls.CheckBoxX rdbBottom;
		private DoubleEdit.DoubleBox dbRadius;
		private DevComponents.DotNetBar.LabelX labelX5;
		private DevComponents.DotNetBar.Controls.GroupPanel grpCutting;
		private DevComponents.DotNetBar.Controls.CheckBoxX rdbVerticalCut;
		private DevComponents.DotNetBar.Controls.CheckBoxX rdbHorizCut;
		private DevComponents.DotNetBar.ButtonX btnArcPoint;
		private DevComponents.DotNetBar.Controls.CheckBoxX rdbDoubleCut;
		#endregion
	}
}
