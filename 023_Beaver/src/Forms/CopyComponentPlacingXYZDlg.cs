/*
 * Dialog for entering the X/Y/Z offset, and optionally a copy count, used when placing copied
 * components, with a live preview while the user edits. It works in one of two modes. With a
 * CmdHowCopyCompBase parent, every accepted edit runs ShowRunnings, which rebuilds the whole
 * preview through the parent command. With a CmdMdiBase, each axis edit goes to that command's own
 * RefreshPreview method instead. mDeltaCM holds the offset at 100 times the scale the commands
 * use, so values are multiplied by 100 when read from the parent and by 0.01 when passed back.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Beaver.Commands;
using Beaver.Common;

namespace Beaver.Forms
{
  public class CopyComponentPlacingXYZDlg : BeaverBaseForm
  {

    /// <summary>
    /// Current offset at dialog scale; the field boxes, the Load handler and ShowRunnings all read
    /// and overwrite it.
    /// </summary>
    public BeaverDll.Common.VecXYZ mDeltaCM = new BeaverDll.Common.VecXYZ();
    /// <summary>
    /// Set only by the first two constructors, and the handlers call ShowRunnings only when
    /// mCmdBase is null, so exactly one of the two command fields drives the preview.
    /// </summary>
    private CmdHowCopyCompBase mParentCmd = null;
    private CmdMdiBase mCmdBase = null;
    private int mCntCopys = 1;
    /// <summary>
    /// Last accepted value of dbDistance, so a Leave event with an unchanged length does not redraw
    /// the preview.
    /// </summary>
    private double mOldDistance = 0.0;
    /// <summary>
    /// Remembered so that unchecking chbDistance does not re-enable a Z box that Init disabled.
    /// </summary>
    private bool mEnableZ = true;

    public CopyComponentPlacingXYZDlg(Boolean copyPosibility, CmdHowCopyCompBase parentCmd)
    {
      InitializeComponent();
      this.mParentCmd = parentCmd;
      Init(copyPosibility, true);
    }

    public CopyComponentPlacingXYZDlg(
        Boolean copyPosibility, Boolean enableZ, CmdHowCopyCompBase parentCmd)
    {
      InitializeComponent();
      this.mParentCmd = parentCmd;
      Init(copyPosibility, enableZ);
      // Setting Value fires numericUpDownCnt_ValueChanged, which copies the count into mCntCopys
      // and refreshes the preview. Load's later reset to mCntCopys therefore keeps this count.
      this.numericUpDownCnt.Value = decimal.Parse(parentCmd.cntCopys.ToString());
    }

    public CopyComponentPlacingXYZDlg( CmdMdiBase cmd, double x, double y, Boolean bCopy)
    {
      InitializeComponent();
      // These two-axis constructors pass false, so the Z box stays disabled and Z remains 0.
      Init(bCopy, false);
      this.mCmdBase = cmd;
      this.mDeltaCM.X = this.doubleBoxDistanceX.dValue = x;
      this.mDeltaCM.Y = this.doubleBoxDistanceY.dValue = y;
    }

    public CopyComponentPlacingXYZDlg(CmdMdiBase cmd, double x, double y, double z, Boolean bCopy)
    {
      InitializeComponent();
      Init(bCopy, true);
      this.mCmdBase = cmd;
      this.mDeltaCM.X = this.doubleBoxDistanceX.dValue = x;
      this.mDeltaCM.Y = this.doubleBoxDistanceY.dValue = y;
      this.mDeltaCM.Z = this.doubleBoxDistanceZ.dValue = z;
    }

    /// <summary>
    /// Shows the copy-count controls only for multi-copy use, and enables the Z box only when
    /// enableZ is set.
    /// </summary>
    private void Init(Boolean bMultiCopy, Boolean enableZ)
    {
      this.buttonFromStandardVisible = false;
      this.labelCntCopy.Visible = this.numericUpDownCnt.Visible = bMultiCopy;
      this.doubleBoxDistanceZ.Enabled = this.mEnableZ = enableZ;
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Vom Komponenten-Designer generierter Code

    /// <summary> 
    /// Erforderliche Designervariable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    private System.Windows.Forms.Label labelDistanceX;
    private DoubleEdit.DoubleBox doubleBoxDistanceX;
    private DoubleEdit.DoubleBox doubleBoxDistanceY;
    private System.Windows.Forms.Label labelDistanceY;
    private DoubleEdit.DoubleBox doubleBoxDistanceZ;
    private System.Windows.Forms.Label labelDistanceZ;
    private System.Windows.Forms.Label labelCntCopy;
    private System.Windows.Forms.NumericUpDown numericUpDownCnt;
    private DoubleEdit.DoubleBox dbDistance;
    private System.Windows.Forms.Label label1;
    private DevComponents.DotNetBar.Controls.CheckBoxX chbDistance;

    /// <summary> 
    /// Erforderliche Methode für die Designerunterstützung. 
    /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CopyComponentPlacingXYZDlg));
      this.labelDistanceX = new System.Windows.Forms.Label();
      this.doubleBoxDistanceX = new DoubleEdit.DoubleBox();
      this.doubleBoxDistanceY = new DoubleEdit.DoubleBox();
      this.labelDistanceY = new System.Windows.Forms.Label();
      this.doubleBoxDistanceZ = new DoubleEdit.DoubleBox();
      this.labelDistanceZ = new System.Windows.Forms.Label();
      this.labelCntCopy = new System.Windows.Forms.Label();
      this.numericUpDownCnt = new System.Windows.Forms.NumericUpDown();
      this.dbDistance = new DoubleEdit.DoubleBox();
      this.label1 = new System.Windows.Forms.Label();
      this.chbDistance = new DevComponents.DotNetBar.Controls.CheckBoxX();
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCnt)).BeginInit();
      this.SuspendLayout();
      // 
      // labelDistanceX
      // 
      this.labelDistanceX.ForeColor = System.Drawing.Color.Blue;
      resources.ApplyResources(this.labelDistanceX, "labelDistanceX");
      this.labelDistanceX.Name = "labelDistanceX";
      // 
      // doubleBoxDistanceX
      // 
      this.doubleBoxDistanceX.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.doubleBoxDistanceX.CreateMeasureText = true;
      this.doubleBoxDistanceX.decimalPlaces = 0;
      this.doubleBoxDistanceX.dValue = 0;
      resources.ApplyResources(this.doubleBoxDistanceX, "doubleBoxDistanceX");
      this.doubleBoxDistanceX.MeasureTyp = DoubleEdit.eMeasureTyp.distance;
      this.doubleBoxDistanceX.Name = "doubleBoxDistanceX";
      this.doubleBoxDistanceX.Leave += new System.EventHandler(this.doubleBoxDistanceX_TextChanged);
      // 
      // doubleBoxDistanceY
      // 
      this.doubleBoxDistanceY.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.doubleBoxDistanceY.CreateMeasureText = true;
      this.doubleBoxDistanceY.decimalPlaces = 0;
      this.doubleBoxDistanceY.dValue = 0;
      resources.ApplyResources(this.doubleBoxDistanceY, "doubleBoxDistanceY");
      this.doubleBoxDistanceY.MeasureTyp = DoubleEdit.eMeasureTyp.distance;
      this.doubleBoxDistanceY.Name = "doubleBoxDistanceY";
      this.doubleBoxDistanceY.Leave += new System.EventHandler(this.doubleBoxDistanceY_TextChanged);
      // 
      // labelDistanceY
      // 
      this.labelDistanceY.ForeColor = System.Drawing.Color.Lime;
      resources.ApplyResources(this.labelDistanceY, "labelDistanceY");
      this.labelDistanceY.Name = "labelDistanceY";
      // 
      // doubleBoxDistanceZ
      // 
      this.doubleBoxDistanceZ.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.doubleBoxDistanceZ.CreateMeasureText = true;
      this.doubleBoxDistanceZ.decimalPlaces = 0;
      this.doubleBoxDistanceZ.dValue = 0;
      resources.ApplyResources(this.doubleBoxDistanceZ, "doubleBoxDistanceZ");
      this.doubleBoxDistanceZ.MeasureTyp = DoubleEdit.eMeasureTyp.distance;
      this.doubleBoxDistanceZ.Name = "doubleBoxDistanceZ";
      this.doubleBoxDistanceZ.Leave += new System.EventHandler(this.doubleBoxDistanceZ_TextChanged);
      // 
      // labelDistanceZ
      // 
      this.labelDistanceZ.ForeColor = System.Drawing.Color.Red;
      resources.ApplyResources(this.labelDistanceZ, "labelDistanceZ");
      this.labelDistanceZ.Name = "labelDistanceZ";
      // 
      // labelCntCopy
      // 
      resources.ApplyResources(this.labelCntCopy, "labelCntCopy");
      this.labelCntCopy.Name = "labelCntCopy";
      // 
      // numericUpDownCnt
      // 
      resources.ApplyResources(this.numericUpDownCnt, "numericUpDownCnt");
      this.numericUpDownCnt.Name = "numericUpDownCnt";
      this.numericUpDownCnt.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
      this.numericUpDownCnt.ValueChanged += new System.EventHandler(this.numericUpDownCnt_ValueChanged);
      // 
      // dbDistance
      // 
      this.dbDistance.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.dbDistance.CreateMeasureText = true;
      this.dbDistance.decimalPlaces = 0;
      this.dbDistance.dValue = 0;
      resources.ApplyResources(this.dbDistance, "dbDistance");
      this.dbDistance.MeasureTyp = DoubleEdit.eMeasureTyp.distance;
      this.dbDistance.Name = "dbDistance";
      this.dbDistance.Leave += new System.EventHandler(this.dbDistance_Leave);
      // 
      // label1
      // 
      this.label1.ForeColor = System.Drawing.Color.DarkSlateBlue;
      resources.ApplyResources(this.label1, "label1");
      this.label1.Name = "label1";
      // 
      // chbDistance
      // 
      this.chbDistance.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      resources.ApplyResources(this.chbDistance, "chbDistance");
      this.chbDistance.Name = "chbDistance";
      this.chbDistance.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.chbDistance.CheckedChanged += new System.EventHandler(this.chbDistance_CheckedChanged);
      // 
      // CopyComponentPlacingXYZDlg
      // 
      resources.ApplyResources(this, "$this");
      this.buttonCancelVisible = true;
      this.buttonFromStandardVisible = true;
      this.buttonStandardVisible = true;
      this.Controls.Add(this.dbDistance);
      this.Controls.Add(this.label1);
      this.Controls.Add(this.chbDistance);
      this.Controls.Add(this.numericUpDownCnt);
      this.Controls.Add(this.labelCntCopy);
      this.Controls.Add(this.doubleBoxDistanceX);
      this.Controls.Add(this.labelDistanceX);
      this.Controls.Add(this.doubleBoxDistanceY);
      this.Controls.Add(this.labelDistanceY);
      this.Controls.Add(this.doubleBoxDistanceZ);
      this.Controls.Add(this.labelDistanceZ);
      this.DoubleBuffered = true;
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
      this.Name = "CopyComponentPlacingXYZDlg";
      this.Load += new System.EventHandler(this.CopyComponentPlacingXYZDlg_Load);
      this.Controls.SetChildIndex(this.labelDistanceZ, 0);
      this.Controls.SetChildIndex(this.doubleBoxDistanceZ, 0);
      this.Controls.SetChildIndex(this.labelDistanceY, 0);
      this.Controls.SetChildIndex(this.doubleBoxDistanceY, 0);
      this.Controls.SetChildIndex(this.labelDistanceX, 0);
      this.Controls.SetChildIndex(this.doubleBoxDistanceX, 0);
      this.Controls.SetChildIndex(this.labelCntCopy, 0);
      this.Controls.SetChildIndex(this.numericUpDownCnt, 0);
      this.Controls.SetChildIndex(this.chbDistance, 0);
      this.Controls.SetChildIndex(this.label1, 0);
      this.Controls.SetChildIndex(this.dbDistance, 0);
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCnt)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion
    /// <summary>
    /// Clears the current preview and reads all three boxes into mDeltaCM. When fixed length is on,
    /// it rescales the vector to the dbDistance value. It then passes the offset, scaled by 0.01,
    /// and the copy count to the parent command. Example: boxes (300, 400, 0) with length 1000 give
    /// (600, 800, 0), and the command receives (6, 8, 0). The scaled vector stays in mDeltaCM, so
    /// the later uncheck writes it back into the boxes.
    /// </summary>
    private void ShowRunnings()
    {
      mParentCmd.Mdi.view.ClearBoxes();
      mParentCmd.Mdi.view.ClearRunningObjs();
      this.mDeltaCM.X = this.doubleBoxDistanceX.dValue;
      this.mDeltaCM.Y = this.doubleBoxDistanceY.dValue;
      this.mDeltaCM.Z = this.doubleBoxDistanceZ.dValue;
      if (this.chbDistance.Checked)
      {
        BeaverDll.Common.VecXYZ r = BeaverDll.Common.VecXYZ.Normalize(this.mDeltaCM);
        r *= this.dbDistance.dValue;
        this.mDeltaCM = r;
      }
      BeaverDll.Common.VecXYZ delta = null;
      try
      {
        delta = mDeltaCM * 0.01;
        mParentCmd.cntCopys = this.mCntCopys;
        mParentCmd.Place_RunningsToShowTargetDistanceXYZ(delta);
      }
      catch(Exception ex)
      {
        // On failure the error is logged and the boxes are not refreshed.
        BeaverDll.Common.Globals.AddError(ex);
        return;
      }
      mParentCmd.Mdi.view.RefreshBoxes();
    }


    #region Events

    /// <summary>
    /// Loads the start offset from the parent command (×100) and fills the length box with its
    /// magnitude. It then draws an initial preview with a null offset. Errors in that second step
    /// are silently ignored.
    /// </summary>
    private void CopyComponentPlacingXYZDlg_Load(object sender, EventArgs e)
    {
      try
      {
        if (mParentCmd != null)
        {
          this.mDeltaCM = mParentCmd.placingDistanceLocal * 100.0;
          this.doubleBoxDistanceX.dValue = this.mDeltaCM.X;
          this.doubleBoxDistanceY.dValue = this.mDeltaCM.Y;
          this.doubleBoxDistanceZ.dValue = this.mDeltaCM.Z;
          this.dbDistance.dValue = this.mOldDistance = this.mDeltaCM.Length();
        }
      }
      catch (Exception ex)
      {
        BeaverDll.Common.Globals.AddError(ex);
      }
      try
      {
        if (this.mParentCmd != null)
        {
          this.mParentCmd.Mdi.view.ClearBoxes();
          this.mParentCmd.Mdi.view.ClearRunningObjs();
          this.mParentCmd.Place_RunningsToShowTargetDistanceXYZ(null);
          this.mParentCmd.Mdi.view.RefreshRunnings();
        }
      }
      catch (Exception)
      {
      }
      this.buttonFromStandardVisible = false;
      this.buttonStandardVisible = false;
      this.numericUpDownCnt.Value = (decimal)this.mCntCopys;
    }

    /// <summary>
    /// Wired to Leave, not TextChanged. It reacts only when the value parses and differs from the
    /// stored one by more than 0.01, which avoids redundant redraws.
    /// </summary>
    private void doubleBoxDistanceX_TextChanged(object sender, EventArgs e)
    {
      if (this.doubleBoxDistanceX.bValueOK)
      {
        if (Math.Abs(this.doubleBoxDistanceX.dValue - this.mDeltaCM.X) > 0.01 )
        {
          this.mDeltaCM.X = this.doubleBoxDistanceX.dValue;
          if( this.mCmdBase == null)
            ShowRunnings();
          else
            this.mCmdBase.RefreshPreview1(this.mDeltaCM.X*0.01);
        }
      }
    }

    private void doubleBoxDistanceY_TextChanged(object sender, EventArgs e)
    {
      if (doubleBoxDistanceY.bValueOK)
      {
        if ( Math.Abs(this.doubleBoxDistanceY.dValue - this.mDeltaCM.Y) > 0.01)
        {
          this.mDeltaCM.Y = this.doubleBoxDistanceY.dValue;
          if (this.mCmdBase == null)
            ShowRunnings();
          else
            this.mCmdBase.RefreshPreview2(this.mDeltaCM.Y * 0.01);
        }
        
      }
    }

    private void doubleBoxDistanceZ_TextChanged(object sender, EventArgs e)
    {
      if (doubleBoxDistanceZ.bValueOK)
      {
        if (Math.Abs(this.doubleBoxDistanceZ.dValue - this.mDeltaCM.Z) > 0.01 )
        {
          this.mDeltaCM.Z = this.doubleBoxDistanceZ.dValue;
          if (this.mCmdBase == null)
            ShowRunnings();
          else
            this.mCmdBase.RefreshPreview3(this.mDeltaCM.Z * 0.01);
        }
      }
    }

    /// <summary>
    /// The cast truncates the decimal value. The cntCopys property still reports at least 1 when
    /// the stored count is lower.
    /// </summary>
    private void numericUpDownCnt_ValueChanged(object sender, EventArgs e)
    {
      if (this.numericUpDownCnt.Value != this.mCntCopys)
      {
        this.mCntCopys = (int)this.numericUpDownCnt.Value;
        if( mCmdBase == null)
          ShowRunnings();
        else
          this.mCmdBase.RefreshPreview3(mCntCopys);
      }
    }

    public int cntCopys
    {
      get
      {
        if (mCntCopys < 1)
          return 1;
        return mCntCopys;
      }
    }

    /// <summary>
    /// In CmdMdiBase mode the new length is only remembered; nothing is redrawn.
    /// </summary>
    private void dbDistance_Leave(object sender, EventArgs e)
    {
      if (this.dbDistance.bValueOK)
      {
        if ( Math.Abs(dbDistance.dValue - this.mOldDistance)>0.01)
        {
          this.mOldDistance = this.dbDistance.dValue;
          if (this.mCmdBase == null)
            this.ShowRunnings();
        }
      }
    }
    #endregion

    /// <summary>
    /// Unchecking copies mDeltaCM back into the boxes, which may hold a rescaled vector. Checking
    /// is refused when the offset has no direction. The last lines switch which inputs are
    /// editable.
    /// </summary>
    private void chbDistance_CheckedChanged(object sender, EventArgs e)
    {
      if (this.chbDistance.Checked == false)
      {//Abwahl
        this.doubleBoxDistanceX.dValue = this.mDeltaCM.X;
        this.doubleBoxDistanceY.dValue = this.mDeltaCM.Y;
        this.doubleBoxDistanceZ.dValue = this.mDeltaCM.Z;
      }
      else
      {//Anwahl
        if( this.mDeltaCM.Length() < 1e-3)
        {//Sonderfall: in alle Richtungen 0.
          // Resetting Checked fires this handler again through the unchecked branch, which
          // restores the boxes and their enabled state before this call returns.
          this.chbDistance.Checked = false;
          return;
        }
      }
      this.doubleBoxDistanceX.Enabled = this.doubleBoxDistanceY.Enabled = !this.chbDistance.Checked;
      this.doubleBoxDistanceZ.Enabled = !this.chbDistance.Checked && this.mEnableZ;
      this.dbDistance.Enabled = this.chbDistance.Checked;
    }
  }
}
