/*
 * Edits a round arch component, keeping the span, rise and radius boxes consistent through the
 * sagitta relation and rebuilding a preview solid after each change. Load reads the span and rise
 * from the first child node of the first buffer and derives the radius. Each Leave handler
 * compares against the value saved on Enter and sets mWidth to -1 when the geometry must be
 * recomputed. GeneratePreviewModel then asks the mCompute delegate for the inner and outer radii,
 * rebuilds the NC tree, writes both child nodes of each buffer and redraws the view.
 */
using BeaverDll;
using BeaverDll.Common;
using BeaverDll.View3D;
using BeaverDll.View3D.XModel;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Beaver.Forms.Components
{
	public class PropsRoundArchDlg : EditPropertiesDlg
	{
		/// <summary>
		/// Turns the radius box and width into inner radius r1, outer radius r2 and an offset e
		/// added to the rise; swapped by the reference-line radio.
		/// </summary>
		private ComputeParams mCompute;
		/// <summary>
		/// Total section height; ChangeArchParams subtracts the width to get the rise of the inner
		/// segment.
		/// </summary>
		private double mdHeight;
		/// <summary>
		/// Value a box held on Enter; the Leave handlers treat a difference above 0.001 as an edit.
		/// </summary>
		private double mdValue;
		private int miRefLine = 1;
		private IContainer components = null;
		private DevComponents.DotNetBar.Controls.GroupPanel grpArchParams;
		private DevComponents.DotNetBar.Controls.GroupPanel grpRefAxis;
		private DevComponents.DotNetBar.Controls.CheckBoxX rdbTop;
		private DevComponents.DotNetBar.Controls.CheckBoxX rdbAxial;
		private DevComponents.DotNetBar.Controls.CheckBoxX rdbBottom;
		private DoubleEdit.DoubleBox dbLengthArch;
		private DoubleEdit.DoubleBox dbDepthArch;
		private DevComponents.DotNetBar.LabelX labelX3;
		private DevComponents.DotNetBar.LabelX labelX2;
		private DoubleEdit.DoubleBox dbRadius;
		private DevComponents.DotNetBar.LabelX labelX5;

		public PropsRoundArchDlg(MDIParent parent)
			: base(parent, null)
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// Child 0 gets the chord of a segment of rise h on radius r1, sqrt(4h(2r1 - h)), with h as
		/// T; child 1 gets diameter 2·r2 with T = -r2. Example: r1 4250 and h 500 give
		/// sqrt(4·500·8000) = 4000. Both children are moved to half the component length.
		/// </summary>
		private void ChangeArchParams(double r1, double r2)
		{
			try
			{
				double totalH = this.mdHeight - this.doubleBoxWidth.dValue;
				double sqrtp4r_h = Math.Sqrt(4.0 * totalH * (2 * r1 - totalH));
				double externD = 2 * r2;
				string xpos = (this.mLength * 0.5).ToString();

				foreach (int bufferId in this.mBufferIDs)
				{
					this.TBuffer().NODE_SetCurrent(this.TBuffer().NODE_ClientGetID(bufferId, 0));
					this.TBuffer().NODE_ParameterSet("L", sqrtp4r_h);
					this.TBuffer().NODE_ParameterSet("T", totalH);
					this.TBuffer().NODE_MovementsClear();
					this.TBuffer().NODE_MovementAdd(1, xpos, "0", "0");

					this.TBuffer().NODE_SetCurrent(this.TBuffer().NODE_ClientGetID(bufferId, 1));
					this.TBuffer().NODE_ParameterSet("L", externD);
					this.TBuffer().NODE_ParameterSet("T", -r2);
					this.TBuffer().NODE_MovementsClear();
					this.TBuffer().NODE_MovementAdd(1, xpos, "0", "0");
				}
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
		}

		/// <summary>
		/// Radius on the middle of the section: R 4250 and width 300 give r1 4100, r2 4400 and e
		/// 150.
		/// </summary>
		private void ComputeArchParams_0(out double r1, out double r2, out double e)
		{
			e = this.doubleBoxWidth.dValue * 0.5;
			r1 = this.dbRadius.dValue - e;
			r2 = this.dbRadius.dValue + e;
		}

		/// <summary>
		/// Radius on the inner face, so the whole width is added to the rise.
		/// </summary>
		private void ComputeArchParams_1(out double r1, out double r2, out double e)
		{
			e = this.doubleBoxWidth.dValue;
			r1 = this.dbRadius.dValue;
			r2 = this.dbRadius.dValue + e;
		}

		private void ComputeArchParams_2(out double r1, out double r2, out double e)
		{
			e = 0;
			r1 = this.dbRadius.dValue - this.doubleBoxWidth.dValue;
			r2 = this.dbRadius.dValue;
		}

		private void PropsRoundArchDlg_Load(object sender, EventArgs e)
		{
			try
			{
				// While mbFirstCall is set, a preview triggered by the control changes below only
				// reloads the existing buffers.
				this.mbFirstCall = true;
				this.doubleBoxLength.Enabled = false;

				this.grbSelectRefEdge.Location = new Point(3, 176);
				this.rdbBottomLeft.Enabled = false;
				this.rdbBottomMiddle.Enabled = false;
				this.rdbMiddleLeft.Enabled = false;
				this.rdbMiddleMiddle.Enabled = false;
				this.rdbTopLeft.Enabled = false;
				this.rdbTopMiddle.Enabled = false;
				this.rdbMiddleRight.Checked = true;

				this.mdHeight = this.mWidth;
				this.mLength = this.TBuffer().NODE_ParameterGet(this.mBufferIDs[0], eNCParam.NUM_L);

				int rootId = this.TBuffer().NODE_ClientGetID(this.mBufferIDs[0], 0);
				this.dbLengthArch.dValue = this.TBuffer().NODE_ParameterGet(rootId, eNCParam.NUM_B);
				this.dbDepthArch.dValue = this.TBuffer().NODE_ParameterGet(rootId, eNCParam.NUM_C);

				// R = B²/(8C) + C/2: a span of 4000 and a rise of 500 give 4000 + 250 = 4250.
				this.dbRadius.dValue = (this.dbLengthArch.dValue * this.dbLengthArch.dValue) /
					(this.dbDepthArch.dValue * 8.0) + this.dbDepthArch.dValue * 0.5;
				this.doubleBoxWidth.dValue = this.mWidth - this.dbDepthArch.dValue;
				this.mRefEdge = eReferenceEdge.MiddleRight;

				// Matches the initial miRefLine of 1 and is set before mbFirstCall is cleared.
				this.mCompute = new ComputeParams(this.ComputeArchParams_1);
				this.mbFirstCall = false;
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
		}

		private void doubleBox_Enter(object sender, EventArgs e)
		{
			DoubleEdit.DoubleBox doubleBox = (DoubleEdit.DoubleBox)sender;
			doubleBox.Focus();
			doubleBox.SelectAll();

			this.mdValue = doubleBox.dValue;
		}

		private void dbLengthArch_Leave(object sender, EventArgs e)
		{
			if (Math.Abs(this.dbLengthArch.dValue - this.mdValue) > 1.0e-3)
			{
				// The -1 marks the height as stale, so GeneratePreviewModel recomputes it from the
				// new radius.
				this.mWidth = -1.0;
				this.dbRadius.dValue = (this.dbLengthArch.dValue * this.dbLengthArch.dValue) /
					(this.dbDepthArch.dValue * 8.0) + this.dbDepthArch.dValue * 0.5;
				this.GeneratePreviewModel();
			}
		}

		private void dbDepthArch_Leave(object sender, EventArgs e)
		{
			if (Math.Abs(this.dbDepthArch.dValue - this.mdValue) > 1.0e-3)
			{
				this.mWidth = -1.0;
				this.dbRadius.dValue = (this.dbLengthArch.dValue * this.dbLengthArch.dValue) /
					(this.dbDepthArch.dValue * 8.0) + this.dbDepthArch.dValue * 0.5;
				this.GeneratePreviewModel();
			}
		}

		private void dbRadius_Leave(object sender, EventArgs e)
		{
			if (Math.Abs(this.dbRadius.dValue - this.mdValue) > 1.0e-3)
			{
				if (this.dbRadius.dValue < this.dbLengthArch.dValue * 0.5)
				{
					this.dbRadius.dValue = this.mdValue;
					return;
				}
				this.mWidth = -1.0;
				// Inverse of the sagitta formula: rise = R - sqrt(R² - B²/4). Example: R 4250,
				// span 4000 gives 4250 - 3750 = 500. A radius below half the span would make the
				// root NaN, so it is refused above and the previous value is restored.
				this.dbDepthArch.dValue = this.dbRadius.dValue -
					Math.Sqrt(this.dbRadius.dValue * this.dbRadius.dValue -
					this.dbLengthArch.dValue * this.dbLengthArch.dValue * 0.25);
				this.GeneratePreviewModel();
			}
		}

		private void radioButtonRefLine_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				// Each switch also raises CheckedChanged on the button being cleared; only the
				// newly checked button goes on.
				if (!((DevComponents.DotNetBar.Controls.CheckBoxX)sender).Checked)
				{
					return;
				}
				// TabIndex serves as the reference-line index; a value outside 0 to 2 keeps the
				// current delegate.
				this.miRefLine = ((DevComponents.DotNetBar.Controls.CheckBoxX)sender).TabIndex;
				switch (this.miRefLine)
				{
					case 0:
						this.mCompute = new ComputeParams(this.ComputeArchParams_0);
						break;
					case 1:
						this.mCompute = new ComputeParams(this.ComputeArchParams_1);
						break;
					case 2:
						this.mCompute = new ComputeParams(this.ComputeArchParams_2);
						break;
				}
				this.mWidth = -1.0;
				this.GeneratePreviewModel();
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
		}

		protected override void doubleBoxWidth_Leave(object sender, EventArgs e)
		{
			if (Math.Abs(this.doubleBoxWidth.dValue - this.mdValue) > 1.0e-3)
			{
				this.mWidth = -1.0;
				this.GeneratePreviewModel();
			}
		}

		protected override void doubleBoxHeight_Leave(object sender, EventArgs e)
		{
			if (Math.Abs(this.doubleBoxHeight.dValue - this.mdValue) > 1.0e-3)
			{
				// A height edit leaves mWidth as it is, so the arch geometry is not recomputed.
				this.mHeight = this.doubleBoxHeight.dValue;
				this.GeneratePreviewModel();
			}
		}

		protected override void GeneratePreviewModel()
		{
			try
			{
				D3DSolidModel d3DSolidModel;
				if (this.mbFirstCall)
				{
					d3DSolidModel = new D3DSolidModel();
					for (int i = 0; i != this.mCntCompo; i++)
					{
						d3DSolidModel.CreateFromNCTreeStruct(this.TBuffer(), this.mBufferIDs[i], false);
					}
				}
				else
				{
					double r1;
					double r2;
					double e;
					this.mCompute(out r1, out r2, out e);
					// Example: R 4250, component length 4000 and width 300 on reference 1 give 500
					// + 300 = 800; ChangeArchParams then takes 800 - 300 = 500 as the segment
					// rise.
					if (this.mWidth < 0.0)
					{
						double r = this.dbRadius.dValue;
						this.mdHeight = r - Math.Sqrt(r * r - this.mLength * this.mLength * 0.25) + e;
						this.mWidth = this.mdHeight;
					}
					this.CreateNcTreeBuffer();
					this.ChangeCrossSection();
					// Runs after CreateNcTreeBuffer and ChangeCrossSection, so the arch parameters
					// are written last.
					this.ChangeArchParams(r1, r2);
					d3DSolidModel = new D3DSolidModel();
					for (int j = 0; j != this.mCntCompo; j++)
					{
						d3DSolidModel.CreateFromNCTreeStruct(this.TBuffer(), this.mBufferIDs[j], false);
					}
				}
				this.mSolidModel.boxCollection.Clear();
				foreach (MBaseObj model in d3DSolidModel.objCollection)
				{
					this.mSolidModel.boxCollection.Add(model);
				}
				this.mMdiParent.view.RefreshBoxes();
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Besides layout, this hooks the inherited width and height boxes to doubleBox_Enter so
		/// that their Leave overrides compare against the entry value, and it wires all three
		/// reference radios to one handler.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PropsRoundArchDlg));
			this.grpArchParams = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.grpRefAxis = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.rdbTop = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.rdbAxial = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.rdbBottom = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.dbLengthArch = new DoubleEdit.DoubleBox();
			this.dbRadius = new DoubleEdit.DoubleBox();
			this.dbDepthArch = new DoubleEdit.DoubleBox();
			this.labelX5 = new DevComponents.DotNetBar.LabelX();
			this.labelX3 = new DevComponents.DotNetBar.LabelX();
			this.labelX2 = new DevComponents.DotNetBar.LabelX();
			this.grbSelectRefEdge.SuspendLayout();
			this.grpArchParams.SuspendLayout();
			this.grpRefAxis.SuspendLayout();
			this.SuspendLayout();
			this.doubleBoxWidth.Enter += new System.EventHandler(this.doubleBox_Enter);
			this.doubleBoxHeight.Enter += new System.EventHandler(this.doubleBox_Enter);
			// 
			// grbSelectRefEdge
			// 
			this.grbSelectRefEdge.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.grbSelectRefEdge.Style.BackColorGradientAngle = 90;
			this.grbSelectRefEdge.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.grbSelectRefEdge.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grbSelectRefEdge.Style.BorderBottomWidth = 1;
			this.grbSelectRefEdge.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.grbSelectRefEdge.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grbSelectRefEdge.Style.BorderLeftWidth = 1;
			this.grbSelectRefEdge.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grbSelectRefEdge.Style.BorderRightWidth = 1;
			this.grbSelectRefEdge.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grbSelectRefEdge.Style.BorderTopWidth = 1;
			this.grbSelectRefEdge.Style.CornerDiameter = 4;
			this.grbSelectRefEdge.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.grbSelectRefEdge.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.grbSelectRefEdge.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			this.grbSelectRefEdge.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.grbSelectRefEdge.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.grbSelectRefEdge, "grbSelectRefEdge");
			this.rdbBottomRight.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.rdbBottomMiddle.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.rdbBottomMiddle, "rdbBottomMiddle");
			this.rdbBottomLeft.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.rdbMiddleRight.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.rdbMiddleMiddle.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.rdbMiddleMiddle, "rdbMiddleMiddle");
			this.rdbMiddleLeft.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.rdbTopRight.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.rdbTopMiddle.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.rdbTopMiddle, "rdbTopMiddle");
			this.rdbTopLeft.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// grpArchParams
			// 
			this.grpArchParams.BackColor = System.Drawing.Color.Transparent;
			this.grpArchParams.CanvasColor = System.Drawing.SystemColors.Control;
			this.grpArchParams.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.grpArchParams.Controls.Add(this.grpRefAxis);
			this.grpArchParams.Controls.Add(this.dbLengthArch);
			this.grpArchParams.Controls.Add(this.dbRadius);
			this.grpArchParams.Controls.Add(this.dbDepthArch);
			this.grpArchParams.Controls.Add(this.labelX5);
			this.grpArchParams.Controls.Add(this.labelX3);
			this.grpArchParams.Controls.Add(this.labelX2);
			resources.ApplyResources(this.grpArchParams, "grpArchParams");
			this.grpArchParams.Name = "grpArchParams";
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
			this.grpArchParams.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.grpArchParams.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// grpRefAxis
			// 
			this.grpRefAxis.CanvasColor = System.Drawing.SystemColors.Control;
			this.grpRefAxis.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.grpRefAxis.Controls.Add(this.rdbTop);
			this.grpRefAxis.Controls.Add(this.rdbAxial);
			this.grpRefAxis.Controls.Add(this.rdbBottom);
			resources.ApplyResources(this.grpRefAxis, "grpRefAxis");
			this.grpRefAxis.Name = "grpRefAxis";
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
			this.grpRefAxis.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.grpRefAxis.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// rdbTop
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
			this.rdbAxial.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.rdbAxial.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
			resources.ApplyResources(this.rdbAxial, "rdbAxial");
			this.rdbAxial.Name = "rdbAxial";
			this.rdbAxial.TabStop = false;
			this.rdbAxial.CheckedChanged += new System.EventHandler(this.radioButtonRefLine_CheckedChanged);
			// 
			// rdbBottom
			// 
			this.rdbBottom.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.rdbBottom.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
			this.rdbBottom.Checked = true;
			this.rdbBottom.CheckState = System.Windows.Forms.CheckState.Checked;
			this.rdbBottom.CheckValue = "Y";
			resources.ApplyResources(this.rdbBottom, "rdbBottom");
			this.rdbBottom.Name = "rdbBottom";
			this.rdbBottom.TabStop = false;
			this.rdbBottom.CheckedChanged += new System.EventHandler(this.radioButtonRefLine_CheckedChanged);
			// 
			// dbLengthArch
			// 
			this.dbLengthArch.decimalPlaces = 0;
			this.dbLengthArch.dValue = 0D;
			resources.ApplyResources(this.dbLengthArch, "dbLengthArch");
			this.dbLengthArch.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
			this.dbLengthArch.Name = "dbLengthArch";
			this.dbLengthArch.Enter += new System.EventHandler(this.doubleBox_Enter);
			this.dbLengthArch.Leave += new System.EventHandler(this.dbLengthArch_Leave);
			// 
			// dbRadius
			// 
			this.dbRadius.decimalPlaces = 0;
			this.dbRadius.dValue = 0D;
			resources.ApplyResources(this.dbRadius, "dbRadius");
			this.dbRadius.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
			this.dbRadius.Name = "dbRadius";
			this.dbRadius.Enter += new System.EventHandler(this.doubleBox_Enter);
			this.dbRadius.Leave += new System.EventHandler(this.dbRadius_Leave);
			// 
			// dbDepthArch
			// 
			this.dbDepthArch.decimalPlaces = 0;
			this.dbDepthArch.dValue = 0D;
			resources.ApplyResources(this.dbDepthArch, "dbDepthArch");
			this.dbDepthArch.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
			this.dbDepthArch.Name = "dbDepthArch";
			this.dbDepthArch.Enter += new System.EventHandler(this.doubleBox_Enter);
			this.dbDepthArch.Leave += new System.EventHandler(this.dbDepthArch_Leave);
			// 
			// labelX5
			// 
			this.labelX5.BackColor = System.Drawing.Color.Transparent;
			this.labelX5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.labelX5, "labelX5");
			this.labelX5.Name = "labelX5";
			// 
			// labelX3
			// 
			this.labelX3.BackColor = System.Drawing.Color.Transparent;
			this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.labelX3, "labelX3");
			this.labelX3.Name = "labelX3";
			// 
			// labelX2
			// 
			this.labelX2.BackColor = System.Drawing.Color.Transparent;
			this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.labelX2, "labelX2");
			this.labelX2.Name = "labelX2";
			// 
			// PropsRoundArchDlg
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.grpArchParams);
			this.DoubleBuffered = true;
			this.Name = "PropsRoundArchDlg";
			this.Load += new System.EventHandler(this.PropsRoundArchDlg_Load);
			this.Controls.SetChildIndex(this.lbLength, 0);
			this.Controls.SetChildIndex(this.label1, 0);
			this.Controls.SetChildIndex(this.doubleBoxLength, 0);
			this.Controls.SetChildIndex(this.comboCompType, 0);
			this.Controls.SetChildIndex(this.lbSize, 0);
			this.Controls.SetChildIndex(this.cbSize, 0);
			this.Controls.SetChildIndex(this.lbWidth, 0);
			this.Controls.SetChildIndex(this.lbHeight, 0);
			this.Controls.SetChildIndex(this.lbName, 0);
			this.Controls.SetChildIndex(this.doubleBoxWidth, 0);
			this.Controls.SetChildIndex(this.doubleBoxHeight, 0);
			this.Controls.SetChildIndex(this.comboCompName, 0);
			this.Controls.SetChildIndex(this.grbSelectRefEdge, 0);
			this.Controls.SetChildIndex(this.grpArchParams, 0);
			this.grbSelectRefEdge.ResumeLayout(false);
			this.grpArchParams.ResumeLayout(false);
			this.grpArchParams.PerformLayout();
			this.grpRefAxis.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
