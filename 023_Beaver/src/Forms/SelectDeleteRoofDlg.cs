/*
 * Dialog that asks whether to act on a roof partial or a roof style, using two radio-style check
 * boxes. The constructors label the boxes and preselect the style option. The public flag
 * mIsRoofStyle holds the choice for the caller to read.
 */
using BeaverDll.Common;
using DevComponents.DotNetBar.Controls;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace Beaver.Forms
{
	public class SelectDeleteRoofDlg : BeaverBaseForm
	{
		private System.ComponentModel.Container components;

		private GroupPanel groupBox1;

		private CheckBoxX radioRoofStyle;

		private CheckBoxX radioRoofPartial;

		/// <summary>
		/// True after construction, because both constructors check radioRoofStyle.
		/// </summary>
		public bool mIsRoofStyle;

		public SelectDeleteRoofDlg(string RoofPartialName)
		{
			InitializeComponent();
			((Control)radioRoofPartial).Text = RoofPartialName;
			base.buttonFromStandardVisible = false;
			base.buttonStandardVisible = false;
			radioRoofStyle.Checked = true;
		}

		public SelectDeleteRoofDlg(string RoofPartialName, string RoofStyleName)
		{
			InitializeComponent();
			((Control)radioRoofPartial).Text = RoofPartialName;
			((Control)radioRoofStyle).Text = RoofStyleName;
			base.buttonFromStandardVisible = false;
			base.buttonStandardVisible = false;
			radioRoofStyle.Checked = true;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Beaver.Forms.SelectDeleteRoofDlg));
			groupBox1 = new DevComponents.DotNetBar.Controls.GroupPanel();
			radioRoofPartial = new DevComponents.DotNetBar.Controls.CheckBoxX();
			radioRoofStyle = new DevComponents.DotNetBar.Controls.CheckBoxX();
			((System.Windows.Forms.Control)groupBox1).SuspendLayout();
			((System.Windows.Forms.Control)this).SuspendLayout();
			((DevComponents.DotNetBar.PanelControl)groupBox1).CanvasColor = System.Drawing.SystemColors.Control;
			((DevComponents.DotNetBar.PanelControl)groupBox1).ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			((System.Windows.Forms.Control)groupBox1).Controls.Add((System.Windows.Forms.Control)(object)radioRoofStyle);
			((System.Windows.Forms.Control)groupBox1).Controls.Add((System.Windows.Forms.Control)(object)radioRoofPartial);
			resources.ApplyResources(groupBox1, "groupBox1");
			((System.Windows.Forms.Control)groupBox1).Name = "groupBox1";
			((DevComponents.DotNetBar.PanelControl)groupBox1).Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			((DevComponents.DotNetBar.PanelControl)groupBox1).Style.BackColorGradientAngle = 90;
			((DevComponents.DotNetBar.PanelControl)groupBox1).Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			((DevComponents.DotNetBar.PanelControl)groupBox1).Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			((DevComponents.DotNetBar.PanelControl)groupBox1).Style.BorderBottomWidth = 1;
			((DevComponents.DotNetBar.PanelControl)groupBox1).Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			((DevComponents.DotNetBar.PanelControl)groupBox1).Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			((DevComponents.DotNetBar.PanelControl)groupBox1).Style.BorderLeftWidth = 1;
			((DevComponents.DotNetBar.PanelControl)groupBox1).Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			((DevComponents.DotNetBar.PanelControl)groupBox1).Style.BorderRightWidth = 1;
			((DevComponents.DotNetBar.PanelControl)groupBox1).Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			((DevComponents.DotNetBar.PanelControl)groupBox1).Style.BorderTopWidth = 1;
			((DevComponents.DotNetBar.PanelControl)groupBox1).Style.CornerDiameter = 4;
			((DevComponents.DotNetBar.PanelControl)groupBox1).Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			((DevComponents.DotNetBar.PanelControl)groupBox1).Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
			((DevComponents.DotNetBar.PanelControl)groupBox1).Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			((DevComponents.DotNetBar.PanelControl)groupBox1).Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			((System.Windows.Forms.Control)radioRoofPartial).BackColor = System.Drawing.Color.Transparent;
			radioRoofPartial.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
			resources.ApplyResources(radioRoofPartial, "radioRoofPartial");
			((System.Windows.Forms.Control)radioRoofPartial).Name = "radioRoofPartial";
			radioRoofPartial.CheckedChanged += new System.EventHandler(check_RoofPartial);
			((System.Windows.Forms.Control)radioRoofStyle).BackColor = System.Drawing.Color.Transparent;
			radioRoofStyle.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
			resources.ApplyResources(radioRoofStyle, "radioRoofStyle");
			((System.Windows.Forms.Control)radioRoofStyle).Name = "radioRoofStyle";
			radioRoofStyle.CheckedChanged += new System.EventHandler(check_RoofStyle);
			resources.ApplyResources(this, "$this");
			base.buttonCancelVisible = true;
			base.buttonFromStandardVisible = true;
			base.buttonStandardVisible = true;
			((System.Windows.Forms.Control)this).Controls.Add((System.Windows.Forms.Control)(object)groupBox1);
			((System.Windows.Forms.Form)this).FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			((System.Windows.Forms.Control)this).Name = "SelectDeleteRoofDlg";
			((System.Windows.Forms.Control)this).Controls.SetChildIndex(this.groupBox1, 0);
			((System.Windows.Forms.Control)groupBox1).ResumeLayout(false);
			((System.Windows.Forms.Control)this).ResumeLayout(false);
		}

		/// <summary>
		/// Reacts only when this box becomes checked, so an uncheck event leaves the flag
		/// unchanged.
		/// </summary>
		private void check_RoofPartial(object sender, EventArgs e)
		{
			if (radioRoofPartial.Checked)
			{
				mIsRoofStyle = false;
			}
		}

		private void check_RoofStyle(object sender, EventArgs e)
		{
			if (radioRoofStyle.Checked)
			{
				mIsRoofStyle = true;
			}
		}
	}
}
