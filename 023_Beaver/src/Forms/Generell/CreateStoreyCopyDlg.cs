/*
 * Dialog for copying a storey: the user chooses whether to create a new storey and sets its name,
 * niveau and FFB, whether to add walls, and plate thickness and border for both the new and the
 * existing storey. The constructor fills the controls with defaults, then overlays settings that
 * CreateStoreyCopyDlgParam.Deserialize reads from an XML file. On Load the existing storey names
 * are fetched, and from then on each name edit is checked against them to enable or disable
 * accepting. Accepting copies every control value into a new CreateStoreyCopyDlgParam, writes it
 * back to the same file and leaves it in mParam.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Windows.Forms;
using System.Xml;
using DevComponents.DotNetBar;
using BeaverDll.Common;
using Beaver.Common;

namespace Beaver.Forms.Generell
{
   public class CreateStoreyCopyDlg : BeaverBaseForm
   {
      internal CreateStoreyCopyDlg()
      {
         InitializeComponent();
      }

      internal CreateStoreyCopyDlg(MDIParent parent, double niveau, double ffb, string oldStoreyName)
          : base(parent)
      {
         // Runs before InitializeComponent, whose ApplyResources calls look up texts by the
         // current UI culture.
         DefaultValues.SetCurrentUICulture(parent.project.defaultValues.mCultureName);
         InitializeComponent();
         // Must follow InitializeComponent, which sets both buttons visible.
         buttonFromStandardVisible = false;
         buttonStandardVisible = false;
         doubleBoxNiveau.dValue = niveau;
         boxFFB.dValue = ffb;
         // These defaults stand whenever no settings file exists or reading it fails.
         dbThick1.dValue = 20;
         dbBorder1.dValue = 15;
         // Appends the old storey name to the caption that ApplyResources loaded.
         groupPanel1.Text += oldStoreyName;
         dbThick2.dValue = 16;
         dbBorder2.dValue = 0;
         mParam = new CreateStoreyCopyDlgParam();
         // Replaces the object created on the line above; Deserialize returns null on a missing or
         // unreadable file, so mParam stays null until EndOK.
         mParam = CreateStoreyCopyDlgParam.Deserialize();
         if (mParam != null)
         {
            chbCreateNewStorey.Checked = mParam.CreateNewStorey;
            comboBoxNames.Text = mParam.NewStoreyName;
            // Keeps the larger of the passed and the saved value, e.g. passed 250 and saved 280
            // gives 280, while passed 300 stays 300.
            if (doubleBoxNiveau.dValue < mParam.NewStoreyNiveau)
               doubleBoxNiveau.dValue = mParam.NewStoreyNiveau;
            if (boxFFB.dValue < mParam.NewStoreyFFB)
               boxFFB.dValue = mParam.NewStoreyFFB;
            chbPlateNewStorey.Checked = mParam.CreatePlateInNewStorey;
            dbThick1.dValue = mParam.ThickPlateInNewStorey;
            dbBorder1.dValue = mParam.BorderPlateInNewStorey;
            chbWalls.Checked = mParam.CreateWalls;
            chbPlateExistStorey.Checked = mParam.CreatePlateInExistingStorey;
            dbThick2.dValue = mParam.ThickPlateInExistingStorey;
            dbBorder2.dValue = mParam.BorderPlateInExistingStorey;
         }
      }

      private void CreateStoreyCopyDlg_Load(object sender, EventArgs e)
      {
         // Names are loaded before the selection below, so the TextChanged that the selection
         // raises is checked against them.
         if (mMdiParent != null)
            mStoreyNames = Beaver.Common.TreeCNC.getStoreyNames(mMdiParent.NcTree);
         // Picks the third of the seven preset names, which replaces any name restored in the
         // constructor.
         comboBoxNames.SelectedIndex = 2;
      }

      private void comboBoxNames_TextChanged(object sender, EventArgs e)
      {
         try
         {
            // Before Load fills the names (e.g. the Text set in the constructor) no check is made
            // and the accept state is left unchanged.
            if (mStoreyNames == null) return;
            if (comboBoxNames.Text == string.Empty && chbCreateNewStorey.Checked)
            {
               label1.Text = "";
               buttonAcceptEnable = false;
               mbName = false;
               return;
            }
            // The comparison is case-sensitive. Each non-matching name re-enables accepting, and a
            // match returns at once, e.g. with names EG, OG and text OG, EG enables and OG then
            // disables. An empty name list leaves the previous state.
            foreach (string name in mStoreyNames)
            {
               if (string.Compare(comboBoxNames.Text, name) == 0 && chbCreateNewStorey.Checked)
               {
                  label1.Text = mMdiParent.StrMan.FindStringByKey("Name-Exists");
                  buttonAcceptEnable = false;
                  mbName = false;
                  return;
               }
               label1.Text = "";
               buttonAcceptEnable = true;
               mbName = true;
            }
         }
         catch (Exception exc)
         {
            // Errors are logged, not rethrown, so the dialog stays open with its last accept
            // state.
            Globals.AddError(exc.Message);
         }
      }

      protected override void BeaverBaseForm_KeyDown(object sender, KeyEventArgs e)
      {
         // Only Return is passed on to the base handler, and only while the name is valid; all
         // other keys are dropped here.
         if (mbName && e.KeyCode == Keys.Return)
            base.BeaverBaseForm_KeyDown(sender, e);
      }

      private void chbCreateNewStorey_CheckedChanged(object sender, EventArgs e)
      {
         gpNewStorey.Enabled = chbCreateNewStorey.Checked;
         chbWalls.Enabled = chbCreateNewStorey.Checked;
         // Rechecking restores the name rule; when unchecked the name does not matter and
         // accepting is always allowed.
         if (chbCreateNewStorey.Checked)
            comboBoxNames_TextChanged(null, null);
         else buttonAcceptEnable = true;
      }

      protected override bool EndOK()
      {
         // Saves on every accept, so the next dialog opens with these values.
         mParam = new CreateStoreyCopyDlgParam();
         mParam.Set(chbCreateNewStorey.Checked, comboBoxNames.Text, doubleBoxNiveau.dValue, boxFFB.dValue,
                    chbPlateNewStorey.Checked, dbThick1.dValue, dbBorder1.dValue,
                    chbWalls.Checked, chbPlateExistStorey.Checked, dbThick2.dValue, dbBorder2.dValue);
         // Serialize logs its own errors, so accepting goes ahead even when the file cannot be
         // written.
         mParam.Serialize();
         return base.EndOK();
      }

      protected override void Dispose(bool disposing)
      {
         if (disposing && components != null) components.Dispose();
         base.Dispose(disposing);
      }

      #region Windows Form Designer generated code

      /// <summary>
      /// Designer-built layout: texts and positions come from resources, the name box gets seven
      /// preset items, and all three checkboxes start checked.
      /// </summary>
      private void InitializeComponent()
      {
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CreateStoreyCopyDlg));
         this.gpNewStorey = new DevComponents.DotNetBar.Controls.GroupPanel();
         this.dbThick1 = new DoubleEdit.DoubleBox();
         this.dbBorder1 = new DoubleEdit.DoubleBox();
         this.lblBorder1 = new DevComponents.DotNetBar.LabelX();
         this.lblThick1 = new DevComponents.DotNetBar.LabelX();
         this.chbPlateNewStorey = new DevComponents.DotNetBar.Controls.CheckBoxX();
         this.lblNiveau = new DevComponents.DotNetBar.LabelX();
         this.lblName = new DevComponents.DotNetBar.LabelX();
         this.label1 = new System.Windows.Forms.Label();
         this.comboBoxNames = new DevComponents.DotNetBar.Controls.ComboBoxEx();
         this.comboItem1 = new DevComponents.Editors.ComboItem();
         this.comboItem2 = new DevComponents.Editors.ComboItem();
         this.comboItem3 = new DevComponents.Editors.ComboItem();
         this.comboItem4 = new DevComponents.Editors.ComboItem();
         this.comboItem5 = new DevComponents.Editors.ComboItem();
         this.comboItem6 = new DevComponents.Editors.ComboItem();
         this.comboItem7 = new DevComponents.Editors.ComboItem();
         this.doubleBoxNiveau = new DoubleEdit.DoubleBox();
         this.groupPanel1 = new DevComponents.DotNetBar.Controls.GroupPanel();
         this.chbWalls = new DevComponents.DotNetBar.Controls.CheckBoxX();
         this.dbThick2 = new DoubleEdit.DoubleBox();
         this.dbBorder2 = new DoubleEdit.DoubleBox();
         this.lblBorder2 = new DevComponents.DotNetBar.LabelX();
         this.lblThick2 = new DevComponents.DotNetBar.LabelX();
         this.chbPlateExistStorey = new DevComponents.DotNetBar.Controls.CheckBoxX();
         this.chbCreateNewStorey = new DevComponents.DotNetBar.Controls.CheckBoxX();
         this.boxFFB = new DoubleEdit.DoubleBox();
         this.lbFFB = new System.Windows.Forms.Label();
         this.gpNewStorey.SuspendLayout();
         this.groupPanel1.SuspendLayout();
         this.SuspendLayout();
         // 
         // gpNewStorey
         // 
         this.gpNewStorey.CanvasColor = System.Drawing.SystemColors.Control;
         this.gpNewStorey.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
         this.gpNewStorey.Controls.Add(this.boxFFB);
         this.gpNewStorey.Controls.Add(this.lbFFB);
         this.gpNewStorey.Controls.Add(this.dbThick1);
         this.gpNewStorey.Controls.Add(this.dbBorder1);
         this.gpNewStorey.Controls.Add(this.lblBorder1);
         this.gpNewStorey.Controls.Add(this.lblThick1);
         this.gpNewStorey.Controls.Add(this.chbPlateNewStorey);
         this.gpNewStorey.Controls.Add(this.lblNiveau);
         this.gpNewStorey.Controls.Add(this.lblName);
         this.gpNewStorey.Controls.Add(this.label1);
         this.gpNewStorey.Controls.Add(this.comboBoxNames);
         this.gpNewStorey.Controls.Add(this.doubleBoxNiveau);
         resources.ApplyResources(this.gpNewStorey, "gpNewStorey");
         this.gpNewStorey.Name = "gpNewStorey";
         this.gpNewStorey.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
         this.gpNewStorey.Style.BackColorGradientAngle = 90;
         this.gpNewStorey.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
         this.gpNewStorey.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
         this.gpNewStorey.Style.BorderBottomWidth = 1;
         this.gpNewStorey.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
         this.gpNewStorey.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
         this.gpNewStorey.Style.BorderLeftWidth = 1;
         this.gpNewStorey.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
         this.gpNewStorey.Style.BorderRightWidth = 1;
         this.gpNewStorey.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
         this.gpNewStorey.Style.BorderTopWidth = 1;
         this.gpNewStorey.Style.CornerDiameter = 4;
         this.gpNewStorey.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
         this.gpNewStorey.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
         this.gpNewStorey.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
         this.gpNewStorey.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         this.gpNewStorey.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         // 
         // dbThick1
         // 
         this.dbThick1.decimalPlaces = 0;
         this.dbThick1.dValue = 0;
         resources.ApplyResources(this.dbThick1, "dbThick1");
         this.dbThick1.MeasureTyp = DoubleEdit.eMeasureTyp.cm;
         this.dbThick1.Name = "dbThick1";
         // 
         // dbBorder1
         // 
         this.dbBorder1.decimalPlaces = 0;
         this.dbBorder1.dValue = 0;
         resources.ApplyResources(this.dbBorder1, "dbBorder1");
         this.dbBorder1.MeasureTyp = DoubleEdit.eMeasureTyp.cm;
         this.dbBorder1.Name = "dbBorder1";
         // 
         // lblBorder1
         // 
         this.lblBorder1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         this.lblBorder1.BackColor = System.Drawing.Color.Transparent;
         resources.ApplyResources(this.lblBorder1, "lblBorder1");
         this.lblBorder1.Name = "lblBorder1";
         // 
         // lblThick1
         // 
         this.lblThick1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         this.lblThick1.BackColor = System.Drawing.Color.Transparent;
         resources.ApplyResources(this.lblThick1, "lblThick1");
         this.lblThick1.Name = "lblThick1";
         // 
         // chbPlateNewStorey
         // 
         this.chbPlateNewStorey.BackColor = System.Drawing.Color.Transparent;
         this.chbPlateNewStorey.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         this.chbPlateNewStorey.Checked = true;
         this.chbPlateNewStorey.CheckState = System.Windows.Forms.CheckState.Checked;
         this.chbPlateNewStorey.CheckValue = "Y";
         resources.ApplyResources(this.chbPlateNewStorey, "chbPlateNewStorey");
         this.chbPlateNewStorey.Name = "chbPlateNewStorey";
         this.chbPlateNewStorey.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
         // 
         // lblNiveau
         // 
         this.lblNiveau.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         this.lblNiveau.BackColor = System.Drawing.Color.Transparent;
         resources.ApplyResources(this.lblNiveau, "lblNiveau");
         this.lblNiveau.Name = "lblNiveau";
         // 
         // lblName
         // 
         this.lblName.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         this.lblName.BackColor = System.Drawing.Color.Transparent;
         resources.ApplyResources(this.lblName, "lblName");
         this.lblName.Name = "lblName";
         // 
         // label1
         // 
         this.label1.BackColor = System.Drawing.Color.Transparent;
         resources.ApplyResources(this.label1, "label1");
         this.label1.ForeColor = System.Drawing.Color.Red;
         this.label1.Name = "label1";
         // 
         // comboBoxNames
         // 
         this.comboBoxNames.DisplayMember = "Text";
         this.comboBoxNames.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
         this.comboBoxNames.FormattingEnabled = true;
         resources.ApplyResources(this.comboBoxNames, "comboBoxNames");
         this.comboBoxNames.Items.AddRange(new object[] {
            this.comboItem1,
            this.comboItem2,
            this.comboItem3,
            this.comboItem4,
            this.comboItem5,
            this.comboItem6,
            this.comboItem7});
         this.comboBoxNames.Name = "comboBoxNames";
         this.comboBoxNames.TextChanged += new System.EventHandler(this.comboBoxNames_TextChanged);
         // 
         // comboItem1
         // 
         resources.ApplyResources(this.comboItem1, "comboItem1");
         // 
         // comboItem2
         // 
         resources.ApplyResources(this.comboItem2, "comboItem2");
         // 
         // comboItem3
         // 
         resources.ApplyResources(this.comboItem3, "comboItem3");
         // 
         // comboItem4
         // 
         resources.ApplyResources(this.comboItem4, "comboItem4");
         // 
         // comboItem5
         // 
         resources.ApplyResources(this.comboItem5, "comboItem5");
         // 
         // comboItem6
         // 
         resources.ApplyResources(this.comboItem6, "comboItem6");
         // 
         // comboItem7
         // 
         resources.ApplyResources(this.comboItem7, "comboItem7");
         // 
         // doubleBoxNiveau
         // 
         this.doubleBoxNiveau.decimalPlaces = 0;
         this.doubleBoxNiveau.dValue = 0;
         resources.ApplyResources(this.doubleBoxNiveau, "doubleBoxNiveau");
         this.doubleBoxNiveau.MeasureTyp = DoubleEdit.eMeasureTyp.cm;
         this.doubleBoxNiveau.Name = "doubleBoxNiveau";
         // 
         // groupPanel1
         // 
         this.groupPanel1.CanvasColor = System.Drawing.SystemColors.Control;
         this.groupPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
         this.groupPanel1.Controls.Add(this.chbWalls);
         this.groupPanel1.Controls.Add(this.dbThick2);
         this.groupPanel1.Controls.Add(this.dbBorder2);
         this.groupPanel1.Controls.Add(this.lblBorder2);
         this.groupPanel1.Controls.Add(this.lblThick2);
         this.groupPanel1.Controls.Add(this.chbPlateExistStorey);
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
         this.groupPanel1.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
         this.groupPanel1.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
         this.groupPanel1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         this.groupPanel1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         // 
         // chbWalls
         // 
         this.chbWalls.BackColor = System.Drawing.Color.Transparent;
         this.chbWalls.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         this.chbWalls.Checked = true;
         this.chbWalls.CheckState = System.Windows.Forms.CheckState.Checked;
         this.chbWalls.CheckValue = "Y";
         resources.ApplyResources(this.chbWalls, "chbWalls");
         this.chbWalls.Name = "chbWalls";
         this.chbWalls.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
         // 
         // dbThick2
         // 
         this.dbThick2.decimalPlaces = 0;
         this.dbThick2.dValue = 0;
         resources.ApplyResources(this.dbThick2, "dbThick2");
         this.dbThick2.MeasureTyp = DoubleEdit.eMeasureTyp.cm;
         this.dbThick2.Name = "dbThick2";
         // 
         // dbBorder2
         // 
         this.dbBorder2.decimalPlaces = 0;
         this.dbBorder2.dValue = 0;
         resources.ApplyResources(this.dbBorder2, "dbBorder2");
         this.dbBorder2.MeasureTyp = DoubleEdit.eMeasureTyp.cm;
         this.dbBorder2.Name = "dbBorder2";
         // 
         // lblBorder2
         // 
         this.lblBorder2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         this.lblBorder2.BackColor = System.Drawing.Color.Transparent;
         resources.ApplyResources(this.lblBorder2, "lblBorder2");
         this.lblBorder2.Name = "lblBorder2";
         // 
         // lblThick2
         // 
         this.lblThick2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         this.lblThick2.BackColor = System.Drawing.Color.Transparent;
         resources.ApplyResources(this.lblThick2, "lblThick2");
         this.lblThick2.Name = "lblThick2";
         // 
         // chbPlateExistStorey
         // 
         this.chbPlateExistStorey.BackColor = System.Drawing.Color.Transparent;
         this.chbPlateExistStorey.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         this.chbPlateExistStorey.Checked = true;
         this.chbPlateExistStorey.CheckState = System.Windows.Forms.CheckState.Checked;
         this.chbPlateExistStorey.CheckValue = "Y";
         resources.ApplyResources(this.chbPlateExistStorey, "chbPlateExistStorey");
         this.chbPlateExistStorey.Name = "chbPlateExistStorey";
         this.chbPlateExistStorey.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
         // 
         // chbCreateNewStorey
         // 
         this.chbCreateNewStorey.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         this.chbCreateNewStorey.Checked = true;
         this.chbCreateNewStorey.CheckState = System.Windows.Forms.CheckState.Checked;
         this.chbCreateNewStorey.CheckValue = "Y";
         resources.ApplyResources(this.chbCreateNewStorey, "chbCreateNewStorey");
         this.chbCreateNewStorey.Name = "chbCreateNewStorey";
         this.chbCreateNewStorey.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
         this.chbCreateNewStorey.CheckedChanged += new System.EventHandler(this.chbCreateNewStorey_CheckedChanged);
         // 
         // boxFFB
         // 
         this.boxFFB.decimalPlaces = 0;
         this.boxFFB.dValue = 0;
         resources.ApplyResources(this.boxFFB, "boxFFB");
         this.boxFFB.MeasureTyp = DoubleEdit.eMeasureTyp.cm;
         this.boxFFB.Name = "boxFFB";
         // 
         // lbFFB
         // 
         this.lbFFB.BackColor = System.Drawing.Color.Transparent;
         resources.ApplyResources(this.lbFFB, "lbFFB");
         this.lbFFB.Name = "lbFFB";
         // 
         // CreateStoreyCopyDlg
         // 
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
         resources.ApplyResources(this, "$this");
         this.buttonCancelVisible = true;
         this.buttonFromStandardVisible = true;
         this.buttonStandardVisible = true;
         this.CancelButton = this.CancelButton;
         this.Controls.Add(this.chbCreateNewStorey);
         this.Controls.Add(this.groupPanel1);
         this.Controls.Add(this.gpNewStorey);
         this.DoubleBuffered = true;
         this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
         this.MaximizeBox = false;
         this.MinimizeBox = false;
         this.Name = "CreateStoreyCopyDlg";
         this.Load += new System.EventHandler(this.CreateStoreyCopyDlg_Load);
         this.Controls.SetChildIndex(this.gpNewStorey, 0);
         this.Controls.SetChildIndex(this.groupPanel1, 0);
         this.Controls.SetChildIndex(this.chbCreateNewStorey, 0);
         this.gpNewStorey.ResumeLayout(false);
         this.gpNewStorey.PerformLayout();
         this.groupPanel1.ResumeLayout(false);
         this.groupPanel1.PerformLayout();
         this.ResumeLayout(false);

      }

      #endregion

      /// <summary>
      /// Stays null until Load, which switches off name checking before then.
      /// </summary>
      private BeaverDll.Common.stringCollection mStoreyNames = null;
      /// <summary>
      /// Holds the accepted settings after EndOK; internal so the caller can read them.
      /// </summary>
      internal CreateStoreyCopyDlgParam mParam;
      private System.ComponentModel.IContainer components = null;
      DevComponents.DotNetBar.Controls.GroupPanel gpNewStorey;
      DoubleEdit.DoubleBox dbThick1;
      DoubleEdit.DoubleBox dbBorder1;
      DevComponents.DotNetBar.LabelX lblBorder1;
      DevComponents.DotNetBar.LabelX lblThick1;
      DevComponents.DotNetBar.Controls.CheckBoxX chbPlateNewStorey;
      DevComponents.DotNetBar.LabelX lblNiveau;
      DevComponents.DotNetBar.LabelX lblName;
      System.Windows.Forms.Label label1;
      DevComponents.DotNetBar.Controls.ComboBoxEx comboBoxNames;
      DevComponents.Editors.ComboItem comboItem1;
      DevComponents.Editors.ComboItem comboItem2;
      DevComponents.Editors.ComboItem comboItem3;
      DevComponents.Editors.ComboItem comboItem4;
      DevComponents.Editors.ComboItem comboItem5;
      DevComponents.Editors.ComboItem comboItem6;
      DevComponents.Editors.ComboItem comboItem7;
      DoubleEdit.DoubleBox doubleBoxNiveau;
      DevComponents.DotNetBar.Controls.GroupPanel groupPanel1;
      DevComponents.DotNetBar.Controls.CheckBoxX chbWalls;
      DoubleEdit.DoubleBox dbThick2;
      DoubleEdit.DoubleBox dbBorder2;
      DevComponents.DotNetBar.LabelX lblBorder2;
      DevComponents.DotNetBar.LabelX lblThick2;
      DevComponents.DotNetBar.Controls.CheckBoxX chbPlateExistStorey;
      DevComponents.DotNetBar.Controls.CheckBoxX chbCreateNewStorey;
      DoubleEdit.DoubleBox boxFFB;
      System.Windows.Forms.Label lbFFB;
      /// <summary>
      /// True while the current name is acceptable; gates the Return key.
      /// </summary>
      private bool mbName = true;
   }

   /// <summary>
   /// DataContractSerializer writes a Serializable type's fields by name, skipping those marked
   /// NonSerialized.
   /// </summary>
   [Serializable]
   internal class CreateStoreyCopyDlgParam
   {
      internal bool CreateNewStorey = true;
      internal string NewStoreyName = "Dachgeschoss";
      /// <summary>
      /// Not written to the file, so a read object does not carry the saved niveau.
      /// </summary>
      [NonSerialized]
      internal double NewStoreyNiveau;
      internal double NewStoreyFFB;
      internal bool CreatePlateInNewStorey = true;
      internal double ThickPlateInNewStorey = 20;
      internal double BorderPlateInNewStorey = 14;
      internal bool CreateWalls;
      internal bool CreatePlateInExistingStorey = true;
      internal double ThickPlateInExistingStorey = 16;
      internal double BorderPlateInExistingStorey;

      /// <summary>
      /// Overwrites all eleven settings at once, in the order of the dialog controls.
      /// </summary>
      internal void Set(bool createNewStorey, string newStoreyName, double newStoreyNiveau, double newStoreyFFB,
                        bool createPlateInNewStorey, double thickPlateInNewStorey, double borderPlateInNewStorey,
                        bool createWalls,
                        bool createPlateInExistingStorey, double thickPlateInExistingStorey, double borderPlateInExistingStorey)
      {
         CreateNewStorey = createNewStorey;
         NewStoreyName = newStoreyName;
         NewStoreyNiveau = newStoreyNiveau;
         NewStoreyFFB = newStoreyFFB;
         CreatePlateInNewStorey = createPlateInNewStorey;
         ThickPlateInNewStorey = thickPlateInNewStorey;
         BorderPlateInNewStorey = borderPlateInNewStorey;
         CreateWalls = createWalls;
         CreatePlateInExistingStorey = createPlateInExistingStorey;
         ThickPlateInExistingStorey = thickPlateInExistingStorey;
         BorderPlateInExistingStorey = borderPlateInExistingStorey;
      }

      /// <summary>
      /// One fixed file shared by Serialize and Deserialize.
      /// </summary>
      private static readonly string aktPath =
          BeaverDll.Common.Globals.mStandardPath + "XmlFiles\\CreateStoreyCopyDlg.xml";

      public static CreateStoreyCopyDlgParam Deserialize()
      {
         FileStream fs = null;
         try
         {
            XmlReaderSettings s = new XmlReaderSettings();
            s.CloseInput = true;
            // A missing file is the normal first-use case and returns null without logging.
            if (!File.Exists(aktPath))
               return null;
            using (fs = new FileStream(aktPath, FileMode.Open))
            {
               DataContractSerializer ds = new DataContractSerializer(typeof(CreateStoreyCopyDlgParam));
               // The stream is closed by the using block whether or not ReadObject throws.
               return (CreateStoreyCopyDlgParam)ds.ReadObject(fs);
            }
         }
         catch (Exception e)
         {
            // Any read or format error is logged and the method falls through to return null.
            Globals.AddError(e);
         }
         finally
         {
            if (fs != null)
               fs.Close();
         }
         return null;
      }

      public void Serialize()
      {
         try
         {
            string temppath = aktPath;
            XmlWriterSettings s = new XmlWriterSettings();
            s.Indent = true;
            s.OmitXmlDeclaration = true;
            // XmlWriter.Create overwrites an existing file; indented XML without a declaration
            // keeps the file readable by hand.
            using (XmlWriter xw = XmlWriter.Create(temppath, s))
            {
               DataContractSerializer ds = new DataContractSerializer(typeof(CreateStoreyCopyDlgParam));
               ds.WriteObject(xw, this);
            }
         }
         catch (Exception e)
         {
            // Errors such as a missing folder are logged only; the caller is not told.
            Globals.AddError(e);
         }
      }
   }
}
