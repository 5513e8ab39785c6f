/*
 * A settings dialog that loads the project's default layout values into its controls on Load, lets
 * the user choose start window, explorer, button, font and drop-down sizes, form style and colour,
 * then writes them back in EndOK and saves them with SaveXmlIni. The constructor fills the three
 * drop-downs, Load selects entries in them, and EndOK reads those selections back by index, so
 * each of the three needs a selection when EndOK runs. EndOK signals through DialogResult whether
 * any layout value really changed.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Resources;
using DevComponents.DotNetBar.Controls;
using BeaverDll;

namespace Beaver.Forms.Generell
{
	public class LayoutSettingsDlg : BeaverBaseFormDummy
	{
		private IContainer components;

		private GroupPanel groupPanel5;

		private CheckBoxX rbFontBig;

		private CheckBoxX rbFontNormal;

		private GroupPanel groupPanel4;

		private CheckBoxX rbButtonVeryBig;

		private CheckBoxX rbButtonBig;

		private CheckBoxX rbButtonSmall;

		private CheckBoxX rbButtonMedium;

		private ComboBoxEx cbLayouts;

		private DevComponents.DotNetBar.LabelX labelX1;

		private ComboBoxEx cbColours;

		private DevComponents.DotNetBar.LabelX labelX2;

		private CheckBoxX cbMaximised;

		private DevComponents.DotNetBar.LabelX labelX5;

		private ComboBoxEx cbComboBoxSize;

		private CheckBoxX cbNewExplorer;

		public LayoutSettingsDlg(MDIParent mdiParent)
			: base(mdiParent)
		{
			InitializeComponent();
			// These run after InitializeComponent, which sets both flags to true, so the dialog
			// ends up without those two buttons.
			buttonFromStandardVisible = false;
			buttonStandardVisible = false;
			// Bound to the raw enum values, so a SelectedIndex here is also the index into
			// Enum.GetValues that EndOK uses.
			cbLayouts.DataSource = Enum.GetValues(typeof(DevComponents.DotNetBar.eStyle));
			cbColours.DataSource = Enum.GetValues(typeof(eMetroColors));
			// Each item pairs the enum name with its localized text; the order Small, Medium, Big,
			// VeryBig must match the order of the distinct values EndOK builds, because EndOK maps
			// the selection by position.
			string item = eButtonSize.Small.ToString();
			cbComboBoxSize.Items.Add(new DevComponents.DotNetBar.ComboBoxItem(item, mMdiParent.StrMan.FindStringByKey("Small")));
			item = eButtonSize.Medium.ToString();
			cbComboBoxSize.Items.Add(new DevComponents.DotNetBar.ComboBoxItem(item, mMdiParent.StrMan.FindStringByKey("Medium")));
			item = eButtonSize.Big.ToString();
			cbComboBoxSize.Items.Add(new DevComponents.DotNetBar.ComboBoxItem(item, mMdiParent.StrMan.FindStringByKey("Big")));
			item = eButtonSize.VeryBig.ToString();
			cbComboBoxSize.Items.Add(new DevComponents.DotNetBar.ComboBoxItem(item, mMdiParent.StrMan.FindStringByKey("VeryBig")));
		}

		/// <summary>
		/// Copies the controls back into defaultValues and saves them. result tracks only changes
		/// to button size, font size, drop-down size, style and colour, while the two check boxes
		/// are written without setting it. Example: ticking only cbMaximised saves the flag but
		/// leaves DialogResult at None.
		/// </summary>
		protected override bool EndOK()
		{
			bool result = false;
			mMdiParent.mProject.defaultValues.mStartMaximides = cbMaximised.Checked;
			mMdiParent.mProject.defaultValues.mUseNewExplorer = cbNewExplorer.Checked;
			// The chain stops at the first checked radio button, and if that button already
			// matches the stored size, nothing is written.
			if (rbButtonSmall.Checked && mMdiParent.mProject.defaultValues.mButtonSize != eButtonSize.Small)
			{
				mMdiParent.mProject.defaultValues.mButtonSize = eButtonSize.Small;
				result = true;
			}
			else if (rbButtonMedium.Checked && mMdiParent.mProject.defaultValues.mButtonSize != eButtonSize.Medium)
			{
				mMdiParent.mProject.defaultValues.mButtonSize = eButtonSize.Medium;
				result = true;
			}
			else if (rbButtonBig.Checked && mMdiParent.mProject.defaultValues.mButtonSize != eButtonSize.Big)
			{
				mMdiParent.mProject.defaultValues.mButtonSize = eButtonSize.Big;
				result = true;
			}
			else if (rbButtonVeryBig.Checked && mMdiParent.mProject.defaultValues.mButtonSize != eButtonSize.VeryBig)
			{
				mMdiParent.mProject.defaultValues.mButtonSize = eButtonSize.VeryBig;
				result = true;
			}
			// The stored and chosen font sizes are compared by name, not by value.
			if (rbFontNormal.Checked && mMdiParent.mProject.defaultValues.mFontSize.ToString() != eFontSize.Normal.ToString())
			{
				mMdiParent.mProject.defaultValues.mFontSize = eFontSize.Normal;
				result = true;
			}
			else if (rbFontBig.Checked && mMdiParent.mProject.defaultValues.mFontSize.ToString() != eFontSize.Big.ToString())
			{
				mMdiParent.mProject.defaultValues.mFontSize = eFontSize.Big;
				result = true;
			}
			// The drop-down needs a selection here, because SelectedIndex -1 makes GetValue throw.
			// Each size once: the aliases of a size (middle, small, big) would shift the positions.
			Array values = Enum.GetValues(typeof(eButtonSize)).Cast<eButtonSize>().Distinct().ToArray();
			eButtonSize comboBoxSize = (eButtonSize)values.GetValue(cbComboBoxSize.SelectedIndex);
			if (mMdiParent.mProject.defaultValues.mComboBoxSize != comboBoxSize)
			{
				mMdiParent.mProject.defaultValues.mComboBoxSize = comboBoxSize;
				result = true;
			}
			values = Enum.GetValues(typeof(DevComponents.DotNetBar.eStyle));
			// The index lines up because the constructor binds cbLayouts to this same array.
			DevComponents.DotNetBar.eStyle eStyle = (DevComponents.DotNetBar.eStyle)values.GetValue(cbLayouts.SelectedIndex);
			if (mMdiParent.mProject.defaultValues.mFormStyle != eStyle)
			{
				mMdiParent.mProject.defaultValues.mFormStyle = eStyle;
				result = true;
			}
			values = Enum.GetValues(typeof(eMetroColors));
			eMetroColors eMetroColors = (eMetroColors)values.GetValue(cbColours.SelectedIndex);
			if (mMdiParent.mProject.defaultValues.mMetroColor != eMetroColors)
			{
				mMdiParent.mProject.defaultValues.mMetroColor = eMetroColors;
				result = true;
			}
			// Saved on every OK, whether or not anything changed.
			mMdiParent.mProject.defaultValues.SaveXmlIni(null);
			DialogResult = DialogResult.OK;
			if (!result)
			{
				// None tells the caller that none of the tracked layout values changed.
				DialogResult = DialogResult.None;
			}
			return true;
		}

		/// <summary>
		/// Mirrors EndOK: a stored size or font outside the listed cases leaves every radio button
		/// of that group unchecked.
		/// </summary>
		private void LayoutSettingsDlg_Load(object sender, EventArgs e)
		{
			cbMaximised.Checked = mMdiParent.mProject.defaultValues.mStartMaximides;
			cbNewExplorer.Checked = mMdiParent.mProject.defaultValues.mUseNewExplorer;
			if (mMdiParent.mProject.defaultValues.mButtonSize == eButtonSize.Small)
			{
				rbButtonSmall.Checked = true;
			}
			else if (mMdiParent.mProject.defaultValues.mButtonSize == eButtonSize.Medium)
			{
				rbButtonMedium.Checked = true;
			}
			else if (mMdiParent.mProject.defaultValues.mButtonSize == eButtonSize.Big)
			{
				rbButtonBig.Checked = true;
			}
			else if (mMdiParent.mProject.defaultValues.mButtonSize == eButtonSize.VeryBig)
			{
				rbButtonVeryBig.Checked = true;
			}
			if (mMdiParent.mProject.defaultValues.mFontSize == eFontSize.Normal)
			{
				rbFontNormal.Checked = true;
			}
			else if (mMdiParent.mProject.defaultValues.mFontSize == eFontSize.Big)
			{
				rbFontBig.Checked = true;
			}
			// Looked up by localized text, so FindStringByKey must return the same string here as
			// in the constructor; if nothing matches, the index becomes -1.
			cbComboBoxSize.SelectedIndex = cbComboBoxSize.FindStringExact(mMdiParent.StrMan.FindStringByKey(mMdiParent.mProject.defaultValues.mComboBoxSize.ToString()));
			// Setting this fires cbLayouts_SelectedIndexChanged, which enables or disables
			// cbColours.
			cbLayouts.SelectedIndex = cbLayouts.FindStringExact(mMdiParent.mProject.defaultValues.mFormStyle.ToString());
			cbColours.SelectedIndex = cbColours.FindStringExact(mMdiParent.mProject.defaultValues.mMetroColor.ToString());
		}

		/// <summary>
		/// Colours apply only to the Metro style, so cbColours is enabled only while that entry is
		/// selected.
		/// </summary>
		private void cbLayouts_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (cbLayouts.SelectedIndex == cbLayouts.FindStringExact(DevComponents.DotNetBar.eStyle.Metro.ToString()))
			{
				cbColours.Enabled = true;
			}
			else
			{
				cbColours.Enabled = false;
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
		/// Position, size and text of each control come from the form's resources; the radio-button
		/// look comes from CheckBoxStyle RadioButton.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LayoutSettingsDlg));
            this.groupPanel5 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.rbFontBig = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rbFontNormal = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.groupPanel4 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.rbButtonVeryBig = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rbButtonBig = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rbButtonSmall = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rbButtonMedium = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbLayouts = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.cbColours = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.cbMaximised = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.labelX5 = new DevComponents.DotNetBar.LabelX();
            this.cbComboBoxSize = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.cbNewExplorer = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.groupPanel5.SuspendLayout();
            this.groupPanel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupPanel5
            // 
            this.groupPanel5.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel5.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.groupPanel5.Controls.Add(this.rbFontBig);
            this.groupPanel5.Controls.Add(this.rbFontNormal);
            resources.ApplyResources(this.groupPanel5, "groupPanel5");
            this.groupPanel5.Name = "groupPanel5";
            // 
            // 
            // 
            this.groupPanel5.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupPanel5.Style.BackColorGradientAngle = 90;
            this.groupPanel5.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupPanel5.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel5.Style.BorderBottomWidth = 1;
            this.groupPanel5.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPanel5.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel5.Style.BorderLeftWidth = 1;
            this.groupPanel5.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel5.Style.BorderRightWidth = 1;
            this.groupPanel5.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel5.Style.BorderTopWidth = 1;
            this.groupPanel5.Style.CornerDiameter = 4;
            this.groupPanel5.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanel5.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanel5.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupPanel5.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel5.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // rbFontBig
            // 
            this.rbFontBig.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.rbFontBig.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbFontBig.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rbFontBig, "rbFontBig");
            this.rbFontBig.Name = "rbFontBig";
            // 
            // rbFontNormal
            // 
            this.rbFontNormal.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.rbFontNormal.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbFontNormal.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rbFontNormal, "rbFontNormal");
            this.rbFontNormal.Name = "rbFontNormal";
            // 
            // groupPanel4
            // 
            this.groupPanel4.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel4.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.groupPanel4.Controls.Add(this.rbButtonVeryBig);
            this.groupPanel4.Controls.Add(this.rbButtonBig);
            this.groupPanel4.Controls.Add(this.rbButtonSmall);
            this.groupPanel4.Controls.Add(this.rbButtonMedium);
            resources.ApplyResources(this.groupPanel4, "groupPanel4");
            this.groupPanel4.Name = "groupPanel4";
            // 
            // 
            // 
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
            // rbButtonVeryBig
            // 
            this.rbButtonVeryBig.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.rbButtonVeryBig.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbButtonVeryBig.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rbButtonVeryBig, "rbButtonVeryBig");
            this.rbButtonVeryBig.Name = "rbButtonVeryBig";
            // 
            // rbButtonBig
            // 
            this.rbButtonBig.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.rbButtonBig.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbButtonBig.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rbButtonBig, "rbButtonBig");
            this.rbButtonBig.Name = "rbButtonBig";
            // 
            // rbButtonSmall
            // 
            this.rbButtonSmall.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.rbButtonSmall.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbButtonSmall.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rbButtonSmall, "rbButtonSmall");
            this.rbButtonSmall.Name = "rbButtonSmall";
            // 
            // rbButtonMedium
            // 
            this.rbButtonMedium.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.rbButtonMedium.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbButtonMedium.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rbButtonMedium, "rbButtonMedium");
            this.rbButtonMedium.Name = "rbButtonMedium";
            this.rbButtonMedium.TabStop = false;
            // 
            // cbLayouts
            // 
            this.cbLayouts.DisplayMember = "Text";
            this.cbLayouts.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbLayouts.FormattingEnabled = true;
            resources.ApplyResources(this.cbLayouts, "cbLayouts");
            this.cbLayouts.Name = "cbLayouts";
            this.cbLayouts.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbLayouts.SelectedIndexChanged += new System.EventHandler(this.cbLayouts_SelectedIndexChanged);
            // 
            // labelX1
            // 
            // 
            // 
            // 
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX1, "labelX1");
            this.labelX1.Name = "labelX1";
            // 
            // cbColours
            // 
            this.cbColours.DisplayMember = "Text";
            this.cbColours.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbColours.FormattingEnabled = true;
            resources.ApplyResources(this.cbColours, "cbColours");
            this.cbColours.Name = "cbColours";
            this.cbColours.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // labelX2
            // 
            // 
            // 
            // 
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX2, "labelX2");
            this.labelX2.Name = "labelX2";
            // 
            // cbMaximised
            // 
            // 
            // 
            // 
            this.cbMaximised.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.cbMaximised, "cbMaximised");
            this.cbMaximised.Name = "cbMaximised";
            this.cbMaximised.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // labelX5
            // 
            // 
            // 
            // 
            this.labelX5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX5, "labelX5");
            this.labelX5.Name = "labelX5";
            // 
            // cbComboBoxSize
            // 
            this.cbComboBoxSize.DisplayMember = "Text";
            this.cbComboBoxSize.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbComboBoxSize.FormattingEnabled = true;
            resources.ApplyResources(this.cbComboBoxSize, "cbComboBoxSize");
            this.cbComboBoxSize.Name = "cbComboBoxSize";
            this.cbComboBoxSize.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // cbNewExplorer
            // 
            // 
            // 
            // 
            this.cbNewExplorer.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.cbNewExplorer, "cbNewExplorer");
            this.cbNewExplorer.Name = "cbNewExplorer";
            this.cbNewExplorer.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // LayoutSettingsDlg
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.buttonCancelVisible = true;
            this.buttonFromStandardVisible = true;
            this.buttonStandardVisible = true;
            this.Controls.Add(this.cbNewExplorer);
            this.Controls.Add(this.cbComboBoxSize);
            this.Controls.Add(this.groupPanel4);
            this.Controls.Add(this.labelX5);
            this.Controls.Add(this.cbMaximised);
            this.Controls.Add(this.labelX2);
            this.Controls.Add(this.cbColours);
            this.Controls.Add(this.labelX1);
            this.Controls.Add(this.cbLayouts);
            this.Controls.Add(this.groupPanel5);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LayoutSettingsDlg";
            this.ShowIcon = false;
            this.Load += new System.EventHandler(this.LayoutSettingsDlg_Load);
            this.Controls.SetChildIndex(this.groupPanel5, 0);
            this.Controls.SetChildIndex(this.cbLayouts, 0);
            this.Controls.SetChildIndex(this.labelX1, 0);
            this.Controls.SetChildIndex(this.cbColours, 0);
            this.Controls.SetChildIndex(this.labelX2, 0);
            this.Controls.SetChildIndex(this.cbMaximised, 0);
            this.Controls.SetChildIndex(this.labelX5, 0);
            this.Controls.SetChildIndex(this.groupPanel4, 0);
            this.Controls.SetChildIndex(this.cbComboBoxSize, 0);
            this.Controls.SetChildIndex(this.cbNewExplorer, 0);
            this.groupPanel5.ResumeLayout(false);
            this.groupPanel4.ResumeLayout(false);
            this.ResumeLayout(false);
		}
	}
}
