/*
 * A dialog edits a slope rafter's width, height and orientation, reading and writing the static
 * parameter set CmdHowSlopeRafter.mParamSlopeSingle. On Load, the two size boxes are filled from
 * that set. The orientation is also filled from it, unless a constructor fixed the orientation and
 * disabled its group. The three CheckBoxX controls are styled as radio buttons, and
 * rb_CheckedChanged clears the other two whenever one becomes checked. EndOK writes the edited
 * values back before the base class finishes the dialog.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using BeaverDll.Common;
using Beaver.Commands;
using Beaver.Commands.Roofs.Rafter;

namespace Beaver.Forms.Roof
{
	public class SlopeRafterDlg : BeaverBaseForm
	{
		private LabelX lblWidth;
		private LabelX lblHeight;
        private DevComponents.DotNetBar.Controls.CheckBoxX rbVertFullCut;
        private DevComponents.DotNetBar.Controls.CheckBoxX rbVertNoCut;
        private DevComponents.DotNetBar.Controls.CheckBoxX rbRightAngled;
		private DoubleEdit.DoubleBox dbWidth;
		private DoubleEdit.DoubleBox dbHeight;
        private DevComponents.DotNetBar.Controls.GroupPanel gpOrientation;

		/// <summary> 
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public SlopeRafterDlg()
		{
			// Erforderlich für die Windows Form-Designerunterstützung
			InitializeComponent();
		}

		public SlopeRafterDlg(MDIParent parent)
			: base(parent)
		{
			// Erforderlich für die Windows Form-Designerunterstützung
			InitializeComponent();
			// Hides the standard-value buttons that InitializeComponent has just switched on.
			buttonStandardVisible = false;
			buttonFromStandardVisible = false;
		}

		/// <summary>
		/// Fixes the orientation to the given value and disables its group, which also stops Load
		/// from overwriting it. Any value other than the two vertical ones selects right-angled.
		/// </summary>
		public SlopeRafterDlg(MDIParent parent, eBeamOrientation orientation)
			: base(parent)
		{
			// Erforderlich für die Windows Form-Designerunterstützung
			InitializeComponent();
			buttonStandardVisible = false;
			buttonFromStandardVisible = false;
			switch (orientation)
			{
				case eBeamOrientation.vertikal_full_cut:
					rbVertFullCut.Checked = true;
					rbRightAngled.Checked = false;
					rbVertNoCut.Checked = false;
					break;
				case eBeamOrientation.vertikal_not_cut:
					rbVertNoCut.Checked = true;
					rbVertFullCut.Checked = false;
					rbRightAngled.Checked = false;
					break;
				default:
					rbRightAngled.Checked = true;
					rbVertFullCut.Checked = false;
					rbVertNoCut.Checked = false;
					break;
			}
			gpOrientation.Enabled = false;
		}

		/// <summary>
		/// Shared handler for all three options. Only a box becoming checked is acted on, so the
		/// unchecked events this handler raises itself return early instead of recursing. Any name
		/// other than the two vertical boxes falls to the default branch, which treats the sender
		/// as the right-angled box.
		/// </summary>
		private void rb_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				if (sender == null)
					return;

				DevComponents.DotNetBar.Controls.CheckBoxX checkbox = sender as DevComponents.DotNetBar.Controls.CheckBoxX;
				if (!checkbox.Checked)
					return;

				switch (checkbox.Name)
				{
					case "rbVertFullCut":
						rbRightAngled.Checked = false;
						rbVertNoCut.Checked = false;
						break;
					case "rbVertNoCut":
						rbVertFullCut.Checked = false;
						rbRightAngled.Checked = false;
						break;
					default:
						rbVertFullCut.Checked = false;
						rbVertNoCut.Checked = false;
						break;
				}
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
		}

		/// <summary>
		/// Full cut is tested before no cut, and right_angled_slope is returned whenever neither is
		/// checked, so it is also the fallback if no box is checked.
		/// </summary>
		public eBeamOrientation Orientation
		{
			get
			{
				if (rbVertFullCut.Checked)
					return eBeamOrientation.vertikal_full_cut;
				if (rbVertNoCut.Checked)
					return eBeamOrientation.vertikal_not_cut;

				return eBeamOrientation.right_angled_slope;
			}
		}

		public double Width { get { return dbWidth.dValue; } }
		public double Height { get { return dbHeight.dValue; } }

		/// <summary>
		/// Load fills the dialog from the stored command parameters; an orientation fixed in the
		/// constructor is kept.
		/// </summary>
		private void SlopeRafterDlg_Load(object sender, EventArgs e)
		{
			try
			{
				// The parameter set is static and EndOK writes to it, so a dialog confirmed
				// earlier shows its values again here.
				dbWidth.dValue = CmdHowSlopeRafter.mParamSlopeSingle.mBeamWidth;
				dbHeight.dValue = CmdHowSlopeRafter.mParamSlopeSingle.mBeamHeight;
				if (gpOrientation.Enabled)
				switch (CmdHowSlopeRafter.mParamSlopeSingle.mBeamOrientation)
				{
					case eBeamOrientation.vertikal_full_cut:
						rbVertFullCut.Checked = true;
						break;
					case eBeamOrientation.vertikal_not_cut:
						rbVertNoCut.Checked = true;
						break;
					default:
						rbRightAngled.Checked = true;
						break;
				}
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
		}

		/// <summary>
		/// Stores width, height and the orientation derived from the check states in the shared
		/// set, then returns whatever the base class decides.
		/// </summary>
		protected override bool EndOK()
		{
			CmdHowSlopeRafter.mParamSlopeSingle.mBeamWidth = dbWidth.dValue;
			CmdHowSlopeRafter.mParamSlopeSingle.mBeamHeight = dbHeight.dValue;
			CmdHowSlopeRafter.mParamSlopeSingle.mBeamOrientation = Orientation;
			return base.EndOK();
		}
		
		/// <summary> 
		/// Verwendete Ressourcen bereinigen.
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

		#region Vom Windows Form-Designer generierter Code

		/// <summary> 
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SlopeRafterDlg));
            this.lblWidth = new DevComponents.DotNetBar.LabelX();
            this.lblHeight = new DevComponents.DotNetBar.LabelX();
            this.rbVertFullCut = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rbVertNoCut = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rbRightAngled = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.dbWidth = new DoubleEdit.DoubleBox();
            this.dbHeight = new DoubleEdit.DoubleBox();
            this.gpOrientation = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.gpOrientation.SuspendLayout();
            this.SuspendLayout();
            // lblWidth
            this.lblWidth.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lblWidth, "lblWidth");
            this.lblWidth.Name = "lblWidth";
            // lblHeight
            this.lblHeight.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lblHeight, "lblHeight");
            this.lblHeight.Name = "lblHeight";
            // rbVertFullCut
            this.rbVertFullCut.BackColor = System.Drawing.Color.Transparent;
            this.rbVertFullCut.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbVertFullCut.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.rbVertFullCut.Checked = true;
            this.rbVertFullCut.CheckState = System.Windows.Forms.CheckState.Checked;
            this.rbVertFullCut.CheckValue = "Y";
            resources.ApplyResources(this.rbVertFullCut, "rbVertFullCut");
            this.rbVertFullCut.Name = "rbVertFullCut";
            this.rbVertFullCut.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.rbVertFullCut.CheckedChanged += new System.EventHandler(this.rb_CheckedChanged);
            // rbVertNoCut
            this.rbVertNoCut.BackColor = System.Drawing.Color.Transparent;
            this.rbVertNoCut.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbVertNoCut.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rbVertNoCut, "rbVertNoCut");
            this.rbVertNoCut.Name = "rbVertNoCut";
            this.rbVertNoCut.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.rbVertNoCut.CheckedChanged += new System.EventHandler(this.rb_CheckedChanged);
            // rbRightAngled
            this.rbRightAngled.BackColor = System.Drawing.Color.Transparent;
            this.rbRightAngled.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbRightAngled.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rbRightAngled, "rbRightAngled");
            this.rbRightAngled.Name = "rbRightAngled";
            this.rbRightAngled.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.rbRightAngled.CheckedChanged += new System.EventHandler(this.rb_CheckedChanged);
            // dbWidth
            this.dbWidth.decimalPlaces = 0;
            this.dbWidth.dValue = 0D;
            resources.ApplyResources(this.dbWidth, "dbWidth");
            this.dbWidth.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbWidth.Name = "dbWidth";
            // dbHeight
            this.dbHeight.decimalPlaces = 0;
            this.dbHeight.dValue = 0D;
            resources.ApplyResources(this.dbHeight, "dbHeight");
            this.dbHeight.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbHeight.Name = "dbHeight";
            // gpOrientation
            this.gpOrientation.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpOrientation.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gpOrientation.Controls.Add(this.rbRightAngled);
            this.gpOrientation.Controls.Add(this.rbVertFullCut);
            this.gpOrientation.Controls.Add(this.rbVertNoCut);
            resources.ApplyResources(this.gpOrientation, "gpOrientation");
            this.gpOrientation.Name = "gpOrientation";
            this.gpOrientation.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpOrientation.Style.BackColorGradientAngle = 90;
            this.gpOrientation.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpOrientation.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpOrientation.Style.BorderBottomWidth = 1;
            this.gpOrientation.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpOrientation.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpOrientation.Style.BorderLeftWidth = 1;
            this.gpOrientation.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpOrientation.Style.BorderRightWidth = 1;
            this.gpOrientation.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpOrientation.Style.BorderTopWidth = 1;
            this.gpOrientation.Style.CornerDiameter = 4;
            this.gpOrientation.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpOrientation.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.gpOrientation.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gpOrientation.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpOrientation.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // SlopeRafterDlg
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.buttonCancelVisible = true;
            this.buttonFromStandardVisible = true;
            this.buttonStandardVisible = true;
            this.Controls.Add(this.gpOrientation);
            this.Controls.Add(this.dbHeight);
            this.Controls.Add(this.dbWidth);
            this.Controls.Add(this.lblHeight);
            this.Controls.Add(this.lblWidth);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SlopeRafterDlg";
            this.Load += new System.EventHandler(this.SlopeRafterDlg_Load);
            this.Controls.SetChildIndex(this.lblWidth, 0);
            this.Controls.SetChildIndex(this.lblHeight, 0);
            this.Controls.SetChildIndex(this.dbWidth, 0);
            this.Controls.SetChildIndex(this.dbHeight, 0);
            this.Controls.SetChildIndex(this.gpOrientation, 0);
            this.gpOrientation.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

		}

        #endregion
    }
}
