/*
 * Edits two auto-measure settings: a norm-text index for texts and one for angles. Both are shown
 * in combo boxes filled from the norm text table. FromStandard loads the stored defaults into the
 * fields and the combos. Each combo change copies its index back into the field. OK writes both
 * fields into defaultValues.mAutoMeasureSettingsDlg.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SysCol = System.Drawing.Color;

using Beaver.Forms.Defaults;
using BeaverDll.Common;
using BeaverDll.View2D;

namespace Beaver.Forms
{
	/// <summary>
	/// Summary description for AutoMeasureSettingsDlg.
	/// </summary>
	public class AutoMeasureSettingsDlg : BeaverBaseForm
	{
		private System.Windows.Forms.Label label1;
		private BeaverD2DTextComboBox.BeaverD2DTextCombo comboBoxTextItems;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label label2;
		private BeaverD2DTextComboBox.BeaverD2DTextCombo comboBoxAngleItems;
        private DevComponents.DotNetBar.Controls.GroupPanel groupBox1;
		private D2DTextMMCollection mNormTexte;
		/// <summary>
		/// Both indexes start at 1 and are overwritten by FromStandard when defaultValues exists.
		/// </summary>
		private byte mTextItem = 1;
		private byte mAngleItem = 1;
        
		public AutoMeasureSettingsDlg(MDIParent parent) : 
			base(parent)        
		{
			InitializeComponent();
            // Without a parent the combo boxes are never filled and the defaults are not loaded.
            if (mMdiParent == null)
                return;
			mNormTexte = D2DTextMM.InitNormTextTable();
			comboBoxTextItems.CreateNormTextItems(mNormTexte);
			comboBoxAngleItems.CreateNormTextItems(mNormTexte);
			
			FromStandard();
			// InitializeComponent shows the standard buttons, and they are hidden here again once
			// the defaults are loaded.
			this.buttonFromStandardVisible = false;
			this.buttonStandardVisible = false;
		}

		// clean up any resources being used
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AutoMeasureSettingsDlg));
            this.label1 = new System.Windows.Forms.Label();
            this.comboBoxTextItems = new BeaverD2DTextComboBox.BeaverD2DTextCombo();
            this.comboBoxAngleItems = new BeaverD2DTextComboBox.BeaverD2DTextCombo();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox1 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // label1
            this.label1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // comboBoxTextItems
            resources.ApplyResources(this.comboBoxTextItems, "comboBoxTextItems");
            this.comboBoxTextItems.Name = "comboBoxTextItems";
            this.comboBoxTextItems.theNormTextIndex = 0;
            this.comboBoxTextItems.SelectedIndexChanged += new System.EventHandler(this.comboBoxTextItems_SelectedIndexChanged);
            // comboBoxAngleItems
            resources.ApplyResources(this.comboBoxAngleItems, "comboBoxAngleItems");
            this.comboBoxAngleItems.Name = "comboBoxAngleItems";
            this.comboBoxAngleItems.theNormTextIndex = 0;
            this.comboBoxAngleItems.SelectedIndexChanged += new System.EventHandler(this.comboBoxAngleItems_SelectedIndexChanged);
            // label2
            this.label2.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // groupBox1
            this.groupBox1.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupBox1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupBox1.Controls.Add(this.comboBoxAngleItems);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.comboBoxTextItems);
            this.groupBox1.Controls.Add(this.label2);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupBox1.Style.BackColorGradientAngle = 90;
            this.groupBox1.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupBox1.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBox1.Style.BorderBottomWidth = 1;
            this.groupBox1.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupBox1.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBox1.Style.BorderLeftWidth = 1;
            this.groupBox1.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBox1.Style.BorderRightWidth = 1;
            this.groupBox1.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBox1.Style.BorderTopWidth = 1;
            this.groupBox1.Style.CornerDiameter = 4;
            this.groupBox1.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupBox1.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupBox1.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // AutoMeasureSettingsDlg
            resources.ApplyResources(this, "$this");
            this.buttonCancelVisible = true;
            this.buttonFromStandardVisible = true;
            this.buttonStandardVisible = true;
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "AutoMeasureSettingsDlg";
            this.Controls.SetChildIndex(this.groupBox1, 0);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

		}

		#region on events

		protected override bool EndOK()
		{
			// OK always saves the current indexes and reports success.
			SaveStandard();
			return true;
		}
		protected override void SaveStandard()
		{
			if(defaultValues != null)
			{
				defaultValues.mAutoMeasureSettingsDlg.mTextItem = mTextItem;
				defaultValues.mAutoMeasureSettingsDlg.mAngleItem = mAngleItem;
			}
		}
		protected override void FromStandard()
		{
			if(defaultValues != null)
			{
				// The chained assignment sets the field and the combo box to the same stored
				// index.
				this.comboBoxTextItems.theNormTextIndex =  mTextItem = defaultValues.mAutoMeasureSettingsDlg.mTextItem;
				this.comboBoxAngleItems.theNormTextIndex =  mAngleItem = defaultValues.mAutoMeasureSettingsDlg.mAngleItem;
			}
		}
		private void comboBoxTextItems_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The cast to byte keeps the index in the field's byte type; values above 255 would
			// not fit.
			mTextItem = (byte)comboBoxTextItems.theNormTextIndex;
		}
		private void comboBoxAngleItems_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			mAngleItem = (byte)comboBoxAngleItems.theNormTextIndex;
		}

		#endregion
	}
}
