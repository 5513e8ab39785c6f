/*
 * Shows a dialog with a read-only fixed bottom height, an editable roof bottom-plane height and a
 * global-or-single choice. The constructor stores the incoming values, the Load handler copies
 * them into the edit boxes, and EndOK reads the edited roof height back. The radio handler keeps
 * mGlobal in step with the selected option, and the properties expose the results once the dialog
 * has closed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BeaverDll.Common;

namespace Beaver.Forms.Roof
{
  public class AllplanRoofSettingDlg : BeaverBaseForm
  {
    private DevComponents.DotNetBar.Controls.CheckBoxX rdbG;
    private DevComponents.DotNetBar.Controls.CheckBoxX rdbR;
    private DevComponents.DotNetBar.Controls.GroupPanel grbTyp;
    private System.ComponentModel.IContainer components;
    #region members
    private DevComponents.DotNetBar.LabelX lblFix;
    private DevComponents.DotNetBar.LabelX lblRoof;
    private DoubleEdit.DoubleBox dbFix;
    private DoubleEdit.DoubleBox dbRoof;

    private double mBottomHeight;
    private double mFixBottomHeight;
    private bool mGlobal;


    #endregion members

    #region init
    public AllplanRoofSettingDlg(double fixBottomHeihgt, double bottomHeight, bool enableGlobal)
      : base(true)
    {
      InitializeComponent();
      // InitializeComponent runs first and makes these buttons visible, so these lines hide them
      // again.
      buttonStandardVisible = false;
      buttonFromStandardVisible = false;
      // Matches rdbG being checked by default; if grbTyp is disabled, the user cannot change this
      // and it stays true.
      mGlobal = true;
      mBottomHeight = bottomHeight;
      mFixBottomHeight = fixBottomHeihgt;

      grbTyp.Enabled = enableGlobal;
    }
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AllplanRoofSettingDlg));
      this.rdbG = new DevComponents.DotNetBar.Controls.CheckBoxX();
      this.rdbR = new DevComponents.DotNetBar.Controls.CheckBoxX();
      this.grbTyp = new DevComponents.DotNetBar.Controls.GroupPanel();
      this.lblFix = new DevComponents.DotNetBar.LabelX();
      this.lblRoof = new DevComponents.DotNetBar.LabelX();
      this.dbFix = new DoubleEdit.DoubleBox();
      this.dbRoof = new DoubleEdit.DoubleBox();
      this.grbTyp.SuspendLayout();
      this.SuspendLayout();
      // rdbG
      this.rdbG.BackColor = System.Drawing.Color.Transparent;
      this.rdbG.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.rdbG.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
      this.rdbG.Checked = true;
      this.rdbG.CheckState = System.Windows.Forms.CheckState.Checked;
      this.rdbG.CheckValue = "Y";
      resources.ApplyResources(this.rdbG, "rdbG");
      this.rdbG.Name = "rdbG";
      this.rdbG.CheckedChanged += new System.EventHandler(this.rdb_CheckedChanged);
      // rdbR
      this.rdbR.BackColor = System.Drawing.Color.Transparent;
      this.rdbR.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.rdbR.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
      resources.ApplyResources(this.rdbR, "rdbR");
      this.rdbR.Name = "rdbR";
      this.rdbR.CheckedChanged += new System.EventHandler(this.rdb_CheckedChanged);
      // grbTyp
      this.grbTyp.CanvasColor = System.Drawing.SystemColors.Control;
      this.grbTyp.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
      this.grbTyp.Controls.Add(this.rdbG);
      this.grbTyp.Controls.Add(this.rdbR);
      resources.ApplyResources(this.grbTyp, "grbTyp");
      this.grbTyp.Name = "grbTyp";
      this.grbTyp.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
      this.grbTyp.Style.BackColorGradientAngle = 90;
      this.grbTyp.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
      this.grbTyp.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.grbTyp.Style.BorderBottomWidth = 1;
      this.grbTyp.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
      this.grbTyp.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.grbTyp.Style.BorderLeftWidth = 1;
      this.grbTyp.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.grbTyp.Style.BorderRightWidth = 1;
      this.grbTyp.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.grbTyp.Style.BorderTopWidth = 1;
      this.grbTyp.Style.CornerDiameter = 4;
      this.grbTyp.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
      this.grbTyp.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
      this.grbTyp.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
      this.grbTyp.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.grbTyp.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.grbTyp.TitleImagePosition = DevComponents.DotNetBar.eTitleImagePosition.Right;
      // lblFix
      this.lblFix.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      resources.ApplyResources(this.lblFix, "lblFix");
      this.lblFix.Name = "lblFix";
      // lblRoof
      this.lblRoof.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      resources.ApplyResources(this.lblRoof, "lblRoof");
      this.lblRoof.Name = "lblRoof";
      // dbFix
      this.dbFix.decimalPlaces = 0;
      this.dbFix.dValue = 0D;
      resources.ApplyResources(this.dbFix, "dbFix");
      this.dbFix.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
      this.dbFix.Name = "dbFix";
      // dbRoof
      this.dbRoof.decimalPlaces = 0;
      this.dbRoof.dValue = 0D;
      resources.ApplyResources(this.dbRoof, "dbRoof");
      this.dbRoof.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
      this.dbRoof.Name = "dbRoof";
      // AllplanRoofSettingDlg
      resources.ApplyResources(this, "$this");
      this.buttonCancelVisible = true;
      this.buttonFromStandardVisible = true;
      this.buttonStandardVisible = true;
      this.Controls.Add(this.dbRoof);
      this.Controls.Add(this.dbFix);
      this.Controls.Add(this.lblRoof);
      this.Controls.Add(this.lblFix);
      this.Controls.Add(this.grbTyp);
      this.DoubleBuffered = true;
      this.Name = "AllplanRoofSettingDlg";
      this.Load += new System.EventHandler(this.CreateRoofPartialsDlg_Load);
      this.Controls.SetChildIndex(this.grbTyp, 0);
      this.Controls.SetChildIndex(this.lblFix, 0);
      this.Controls.SetChildIndex(this.lblRoof, 0);
      this.Controls.SetChildIndex(this.dbFix, 0);
      this.Controls.SetChildIndex(this.dbRoof, 0);
      this.grbTyp.ResumeLayout(false);
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    #endregion init

    #region Methoden
    protected override bool EndOK()
    {
      // Only the roof height is read back, because dbFix is disabled and shown for reference only.
      mBottomHeight = dbRoof.dValue;
      return base.EndOK();
    }
    #endregion Methoden

    #region Events
    private void rdb_CheckedChanged(object sender, EventArgs e)
    {
      DevComponents.DotNetBar.Controls.CheckBoxX rdb = sender as DevComponents.DotNetBar.Controls.CheckBoxX;
      if (rdb == null) return;
      // Ignores events from a radio that has just been unchecked, so only the newly checked option
      // sets mGlobal.
      if (!rdb.Checked) return;
      switch (rdb.Name)
      {
        case "rdbG":
          mGlobal = true;
          break;
        case "rdbR":
          mGlobal = false;
          break;
      }
    }
    #endregion Events

    #region Load/PrepareToClose
    private void CreateRoofPartialsDlg_Load(object sender, EventArgs e)
    {
      try
      {
        dbFix.dValue = mFixBottomHeight;
        dbFix.Enabled = false;
        dbRoof.dValue = mBottomHeight;
      }
      catch (Exception ex)
      {
        Globals.AddError(ex);
      }
    }
    #endregion Load/PrepareToClose

    #region Properties
    public double BottomPlaneHeight
    {
      get
      {
        // Returns the constructor value unless EndOK has run.
        return mBottomHeight;
      }
    }
    public bool GlobalHeight
    {
      get
      {
        return mGlobal;
      }
    }
    #endregion Properties
  }
}
