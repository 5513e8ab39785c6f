/*
 * Dialog for editing a single rafter's distance to a roof-surface corner and which corner (A or B)
 * that distance is measured from. It edits mParam, which it sets from param.Clone() and exposes
 * through singleParams. There are two constructors: one for the MDI host, which takes the model
 * from the parent's cache, and one for the Nemetschek-hosted path, which is given a model. Each
 * control handler writes a changed value into mParam and calls ShowBeams. ShowBeams clears the old
 * preview, places running beams into mModel, and triggers a refresh.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using BeaverDll.View3D;
using BeaverDll.View3D.XModel;
using Beaver.Common;
using Beaver.Common.Roof;
using Beaver.Commands.Roofs.Rafter;
using Beaver.Forms.Defaults;

namespace Beaver.Forms.Roof
{
  public class RafterSingleDlg : Beaver.Forms.BeaverBaseForm
  {
    #region InitControls, Dispose

    private RoofSurface mSurPoly2DRef;

    RafterSingleParam mParam = new RafterSingleParam();

    beaverSketch.SketchCrtl sketchCrtlFixedRafter;

    DoubleEdit.DoubleBox doubleBoxDistanceToCorner;

    System.Windows.Forms.Label labelDistanceToCorner;

    internal RafterSingleDlg(MDIParent parent, RafterSingleParam param, RoofSurface surPoly2D)
      : base(parent)
    {
      InitializeComponent();
      mSurPoly2DRef = surPoly2D;
      mParam = param.Clone();
      base.buttonFromStandardVisible = base.buttonStandardVisible = false;
      mModel = parent.D3DModelCache;
    }

    internal RafterSingleDlg(BeaverRes.StringManager strMan, RafterSingleParam param, RoofSurface surPoly2D, bool isCalledFromNemetschek, D3DSolidModel model)
      : base(isCalledFromNemetschek, strMan, null)
    {
      InitializeComponent();
      mSurPoly2DRef = surPoly2D;
      mParam = param.Clone();
      base.buttonFromStandardVisible = base.buttonStandardVisible = false;
      mModel = model;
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
      ComponentResourceManager resources = new ComponentResourceManager(typeof(RafterSingleDlg));
      sketchCrtlFixedRafter = new beaverSketch.SketchCrtl();
      doubleBoxDistanceToCorner = new DoubleEdit.DoubleBox();
      labelDistanceToCorner = new System.Windows.Forms.Label();
      groupBox1 = new DevComponents.DotNetBar.Controls.GroupPanel();
      radioButtonCornerB = new DevComponents.DotNetBar.Controls.CheckBoxX();
      radioButtonCornerA = new DevComponents.DotNetBar.Controls.CheckBoxX();
      groupBox1.SuspendLayout();
      SuspendLayout();
      // 
      // sketchCrtlFixedRafter
      // 
      sketchCrtlFixedRafter.BackColor = System.Drawing.Color.White;
      resources.ApplyResources(sketchCrtlFixedRafter, "sketchCrtlFixedRafter");
      sketchCrtlFixedRafter.Name = "sketchCrtlFixedRafter";
      // 
      // doubleBoxDistanceToCorner
      // 
      this.doubleBoxDistanceToCorner.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.doubleBoxDistanceToCorner.decimalPlaces = 0;
      this.doubleBoxDistanceToCorner.dValue = 0;
      resources.ApplyResources(this.doubleBoxDistanceToCorner, "doubleBoxDistanceToCorner");
      this.doubleBoxDistanceToCorner.MeasureTyp = DoubleEdit.eMeasureTyp.Standard;
      this.doubleBoxDistanceToCorner.Name = "doubleBoxDistanceToCorner";
      this.doubleBoxDistanceToCorner.Leave += new System.EventHandler(this.doubleBoxDistanceToCorner_Leave);
      // 
      // labelDistanceToCorner
      // 
      resources.ApplyResources(labelDistanceToCorner, "labelDistanceToCorner");
      labelDistanceToCorner.Name = "labelDistanceToCorner";
      // 
      // groupBox1
      // 
      this.groupBox1.CanvasColor = System.Drawing.SystemColors.Control;
      this.groupBox1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.groupBox1.Controls.Add(this.radioButtonCornerB);
      this.groupBox1.Controls.Add(this.radioButtonCornerA);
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
      this.groupBox1.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
      this.groupBox1.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
      this.groupBox1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.groupBox1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      // 
      // radioButtonCornerB
      // 
      this.radioButtonCornerB.BackColor = System.Drawing.Color.Transparent;
      // 
      // 
      // 
      this.radioButtonCornerB.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.radioButtonCornerB.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
      resources.ApplyResources(this.radioButtonCornerB, "radioButtonCornerB");
      this.radioButtonCornerB.Name = "radioButtonCornerB";
      this.radioButtonCornerB.CheckedChanged += new System.EventHandler(this.radioButtonCornerB_CheckedChanged);
      // 
      // radioButtonCornerA
      // 
      this.radioButtonCornerA.BackColor = System.Drawing.Color.Transparent;
      // 
      // 
      // 
      this.radioButtonCornerA.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.radioButtonCornerA.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
      resources.ApplyResources(this.radioButtonCornerA, "radioButtonCornerA");
      this.radioButtonCornerA.Name = "radioButtonCornerA";
      this.radioButtonCornerA.CheckedChanged += new System.EventHandler(this.radioButtonCornerA_CheckedChanged);
      // 
      // RafterSingleDlg
      //             
      resources.ApplyResources(this, "$this");
      base.buttonCancelVisible = true;
      base.buttonFromStandardVisible = true;
      base.buttonStandardVisible = true;
      this.Controls.Add(this.groupBox1);
      this.Controls.Add(this.doubleBoxDistanceToCorner);
      this.Controls.Add(labelDistanceToCorner);
      this.Controls.Add(sketchCrtlFixedRafter);
      this.DoubleBuffered = true;
      this.Name = "RafterSingleDlg";
      this.Load += new System.EventHandler(this.FixedRafter_Load);
      this.Controls.SetChildIndex(sketchCrtlFixedRafter, 0);
      this.Controls.SetChildIndex(labelDistanceToCorner, 0);
      this.Controls.SetChildIndex(this.doubleBoxDistanceToCorner, 0);
      this.Controls.SetChildIndex(this.groupBox1, 0);
      groupBox1.ResumeLayout(false);
      ResumeLayout(false);
      PerformLayout();
    }
  
    private void FixedRafter_Load(object sender, EventArgs e)
    {
      doubleBoxDistanceToCorner.sketchObj = new beaverSketch.SketchCrtl();
      // The distance box is registered with the sketch before InitControls fills in the values.
      this.sketchCrtlFixedRafter.AddElem(doubleBoxDistanceToCorner, 98, 185, 8, labelDistanceToCorner);
      // For CornerA or CornerB, setting Checked in InitControls raises CheckedChanged. The
      // handlers skip ShowBeams because mSetCorner already matches.
      InitControls();
    }
        
    private void InitControls()
    {
      // The stored distance is shown rounded to mDigits places.
      doubleBoxDistanceToCorner.dValue = Math.Round(mParam.mDistanceToCorner, mDigits);
      switch (mParam.mSetCorner)
      {
        case eCorner.CornerB: radioButtonCornerB.Checked = true; break;
        // Any corner value other than CornerB selects A.
        default: radioButtonCornerA.Checked = true; break;
      }

      // Each corner can only be chosen when its rafter end is flagged as fixed: the start for A,
      // the end for B.
      radioButtonCornerA.Enabled = mParam.mFixStart;
      radioButtonCornerB.Enabled = mParam.mFixEnd;
    }
    #endregion

    /// <summary>
    /// Returns the edited copy for the caller to read back.
    /// </summary>
    public RafterSingleParam singleParams { get { return mParam; } }

    #region ShowBeams

    private void ShowBeams()
    {
      // The Nemetschek path has no MDI view, so it clears the model's box collection directly.
      if (!mIsCalledFromNemetschek)
      {
        mMdiParent.view.ClearBoxes();
        mMdiParent.view.ClearRunningObjs();
      }
      else
      {
        mModel.boxCollection.Clear();
      }

      bool isCurvedSurface = false;

      // Without an MDI parent, the surface is always treated as not curved.
      if (mMdiParent != null)
      {
        isCurvedSurface = TreeCNC_Roof.IsCurvedSurfaceSelected(mMdiParent.NcTree, mSurPoly2DRef.TreeID);
      }

      CmdHowRafterBase.Place_RunningBeams(mModel, mParam, mSurPoly2DRef, isCurvedSurface);

      if (!mIsCalledFromNemetschek)
      {
        mMdiParent.view.RefreshBoxes();
      }

      Trigger_ReadyToRefresh(mModel);
    }

    #endregion ShowBeams

    private DevComponents.DotNetBar.Controls.CheckBoxX radioButtonCornerB;

    private DevComponents.DotNetBar.Controls.CheckBoxX radioButtonCornerA;

    private DevComponents.DotNetBar.Controls.GroupPanel groupBox1;

    #region Triggers - from controls to explicit ShowBeams()

    void doubleBoxDistanceToCorner_Leave(object sender, EventArgs e)
    {      
      // Leaving the box without changing the value causes no redraw.
      if (doubleBoxDistanceToCorner.IsNotEqual(mParam.mDistanceToCorner))
      {
        mParam.mDistanceToCorner = doubleBoxDistanceToCorner.dValue;
        ShowBeams();
      }
    }
  
    private void radioButtonCornerA_CheckedChanged(object sender, EventArgs e)
    {
      // Unchecking the other radio button also raises this event, so only the newly checked button
      // updates mParam.
      if (radioButtonCornerA.Checked && (mParam.mSetCorner != eCorner.CornerA))
      {
        mParam.mSetCorner = eCorner.CornerA;
        ShowBeams();
      }
    }

    private void radioButtonCornerB_CheckedChanged(object sender, EventArgs e)
    {
      if (radioButtonCornerB.Checked && (mParam.mSetCorner != eCorner.CornerB))
      {
        mParam.mSetCorner = eCorner.CornerB;
        ShowBeams();
      }
    }
    #endregion Triggers - from controls to explicit ShowBeams()

    private IContainer components;
    private D3DSolidModel mModel;
  }
}
