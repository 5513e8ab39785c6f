/*
 * Edits the parameters that place rafters between a start and an end position on one roof surface.
 * It works on a clone of the passed parameter object and hands another clone back through
 * fixParams. On load, InitControls copies the parameters into the controls while mbFirstLoad keeps
 * the change handlers idle. Each edit handler writes into mParam and calls ShowBeams, which clears
 * the old preview, places beams for mSurPoly2DRef into mModel and triggers a refresh. Most
 * handlers then copy mParam.mCntBeams back into the count box.
 */
using System;
using System.Windows.Forms;

using Beaver.Commands;
using Beaver.Commands.Roofs.Rafter;
using Beaver.Forms.Defaults;
using Beaver.Common.Roof;
using BeaverDll.View3D;
using beaverSketch;


namespace Beaver.Forms.Roof
{
  public class RafterFixFieldsDlg : BeaverBaseForm
  {

    /// <summary>
    /// Surface the beams are placed on; its TreeID also decides the curved-surface flag in
    /// ShowBeams.
    /// </summary>
    RoofSurface mSurPoly2DRef = null;
    /// <summary>
    /// The initial instance is replaced by a clone in either constructor, so edits never reach the
    /// caller's object.
    /// </summary>
    RafterFixFieldsParam mParam = new RafterFixFieldsParam();
    System.Windows.Forms.Label labelFsE;
    System.Windows.Forms.Label labelFsS;
    System.Windows.Forms.Label labelFieldbroad;
    System.Windows.Forms.Label labelToTheSparre;
    System.Windows.Forms.Label labelOhMeasure;
    System.Windows.Forms.Label labelEndCorner;
    System.Windows.Forms.Label labelStartCorner;
    beaverSketch.SketchCrtl sketchCrtlRafterCircaFieldsParam;
    System.ComponentModel.IContainer components;
    /// <summary>
    /// Stays true until InitControls has run, so setting the check boxes and radio buttons there
    /// causes no beam recomputation.
    /// </summary>
    bool mbFirstLoad = true;

    DevComponents.DotNetBar.Controls.CheckBoxX checkBoxFixStart;
    DevComponents.DotNetBar.Controls.CheckBoxX checkBoxFixEnd;
    DevComponents.DotNetBar.Controls.GroupPanel groupBox1;
    DevComponents.DotNetBar.Controls.CheckBoxX radioButtonEnd;
    DevComponents.DotNetBar.Controls.CheckBoxX radioButtonMiddle;
    DevComponents.DotNetBar.Controls.CheckBoxX radioButtonStart;
    DoubleEdit.DoubleBox doubleBoxFsE;
    DoubleEdit.DoubleBox doubleBoxFsS;
    DoubleEdit.DoubleBox doubleBoxFieldbroad;
    DoubleEdit.DoubleBox doubleBoxToTheSparre;
    DoubleEdit.DoubleBox doubleBoxOhMeasure;
    DoubleEdit.DoubleBox doubleBoxEndCorner;
    DoubleEdit.DoubleBox doubleBoxStartCorner;
    /// <summary>
    /// Target of the beam preview; the first constructor takes the parent's D3DModelCache, the
    /// second the model passed in.
    /// </summary>
    D3DSolidModel mModel = null;

    internal RafterFixFieldsDlg( MDIParent parent, RafterFixFieldsParam param, RoofSurface surPoly2D )
      : base( parent )
    {
      InitializeComponent();
      mSurPoly2DRef = surPoly2D;
      mParam = param.Clone();
      // buttonStandardsVisible abschalten
      buttonFromStandardVisible = buttonStandardVisible = false;
      mModel = parent.D3DModelCache;
    }
    public RafterFixFieldsDlg( BeaverRes.StringManager strMan, RafterFixFieldsParam param, RoofSurface surPoly2D, bool isCalledFromDormebex, D3DSolidModel model )
      : base( isCalledFromDormebex, strMan, (MCppLink.NCTreeStructW)null )
    {
      InitializeComponent();
      mSurPoly2DRef = surPoly2D;
      mParam = param.Clone();
      // buttonStandardsVisible abschalten
      buttonFromStandardVisible = buttonStandardVisible = false;
      mModel = model;
    }
    protected override void Dispose( bool disposing )
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose( disposing );
    }
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( RafterFixFieldsDlg ) );
      this.labelFsE = new System.Windows.Forms.Label();
      this.doubleBoxFsE = new DoubleEdit.DoubleBox();
      this.doubleBoxFsS = new DoubleEdit.DoubleBox();
      this.labelFsS = new System.Windows.Forms.Label();
      this.labelFieldbroad = new System.Windows.Forms.Label();
      this.doubleBoxFieldbroad = new DoubleEdit.DoubleBox();
      this.doubleBoxToTheSparre = new DoubleEdit.DoubleBox();
      this.labelToTheSparre = new System.Windows.Forms.Label();
      this.labelOhMeasure = new System.Windows.Forms.Label();
      this.doubleBoxOhMeasure = new DoubleEdit.DoubleBox();
      this.labelEndCorner = new System.Windows.Forms.Label();
      this.doubleBoxEndCorner = new DoubleEdit.DoubleBox();
      this.doubleBoxStartCorner = new DoubleEdit.DoubleBox();
      this.labelStartCorner = new System.Windows.Forms.Label();
      this.sketchCrtlRafterCircaFieldsParam = new beaverSketch.SketchCrtl();
      this.checkBoxFixStart = new DevComponents.DotNetBar.Controls.CheckBoxX();
      this.checkBoxFixEnd = new DevComponents.DotNetBar.Controls.CheckBoxX();
      this.groupBox1 = new DevComponents.DotNetBar.Controls.GroupPanel();
      this.radioButtonEnd = new DevComponents.DotNetBar.Controls.CheckBoxX();
      this.radioButtonMiddle = new DevComponents.DotNetBar.Controls.CheckBoxX();
      this.radioButtonStart = new DevComponents.DotNetBar.Controls.CheckBoxX();
      this.groupBox1.SuspendLayout();
      this.SuspendLayout();
      // 
      // labelFsE
      // 
      resources.ApplyResources( this.labelFsE, "labelFsE" );
      this.labelFsE.Name = "labelFsE";
      // 
      // doubleBoxFsE
      // 
      this.doubleBoxFsE.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.doubleBoxFsE.decimalPlaces = 0;
      this.doubleBoxFsE.dValue = 0D;
      resources.ApplyResources( this.doubleBoxFsE, "doubleBoxFsE" );
      this.doubleBoxFsE.MeasureTyp = DoubleEdit.eMeasureTyp.MILLIMETER;
      this.doubleBoxFsE.Name = "doubleBoxFsE";
      // 
      // doubleBoxFsS
      // 
      this.doubleBoxFsS.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.doubleBoxFsS.decimalPlaces = 0;
      this.doubleBoxFsS.dValue = 0D;
      resources.ApplyResources( this.doubleBoxFsS, "doubleBoxFsS" );
      this.doubleBoxFsS.MeasureTyp = DoubleEdit.eMeasureTyp.DEFAULT;
      this.doubleBoxFsS.Name = "doubleBoxFsS";
      // 
      // labelFsS
      // 
      resources.ApplyResources( this.labelFsS, "labelFsS" );
      this.labelFsS.Name = "labelFsS";
      // 
      // labelFieldbroad
      // 
      resources.ApplyResources( this.labelFieldbroad, "labelFieldbroad" );
      this.labelFieldbroad.Name = "labelFieldbroad";
      // 
      // doubleBoxFieldbroad
      // 
      this.doubleBoxFieldbroad.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.doubleBoxFieldbroad.decimalPlaces = 0;
      this.doubleBoxFieldbroad.dValue = 0D;
      resources.ApplyResources( this.doubleBoxFieldbroad, "doubleBoxFieldbroad" );
      this.doubleBoxFieldbroad.MeasureTyp = DoubleEdit.eMeasureTyp.MILLIMETER;
      this.doubleBoxFieldbroad.Name = "doubleBoxFieldbroad";
      this.doubleBoxFieldbroad.Leave += new System.EventHandler( this.doubleBoxFieldbroad_Leave );
      // 
      // doubleBoxToTheSparre
      // 
      this.doubleBoxToTheSparre.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.doubleBoxToTheSparre.decimalPlaces = 0;
      this.doubleBoxToTheSparre.dValue = 0D;
      resources.ApplyResources( this.doubleBoxToTheSparre, "doubleBoxToTheSparre" );
      this.doubleBoxToTheSparre.MeasureTyp = DoubleEdit.eMeasureTyp.DEFAULT;
      this.doubleBoxToTheSparre.Name = "doubleBoxToTheSparre";
      this.doubleBoxToTheSparre.Leave += new System.EventHandler( this.doubleBoxToTheSparre_Leave );
      // 
      // labelToTheSparre
      // 
      resources.ApplyResources( this.labelToTheSparre, "labelToTheSparre" );
      this.labelToTheSparre.Name = "labelToTheSparre";
      // 
      // labelOhMeasure
      // 
      resources.ApplyResources( this.labelOhMeasure, "labelOhMeasure" );
      this.labelOhMeasure.Name = "labelOhMeasure";
      // 
      // doubleBoxOhMeasure
      // 
      this.doubleBoxOhMeasure.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.doubleBoxOhMeasure.decimalPlaces = 0;
      this.doubleBoxOhMeasure.dValue = 0D;
      resources.ApplyResources( this.doubleBoxOhMeasure, "doubleBoxOhMeasure" );
      this.doubleBoxOhMeasure.MeasureTyp = DoubleEdit.eMeasureTyp.MILLIMETER;
      this.doubleBoxOhMeasure.Name = "doubleBoxOhMeasure";
      this.doubleBoxOhMeasure.Leave += new System.EventHandler( this.doubleBoxOhMeasure_Leave );
      // 
      // labelEndCorner
      // 
      resources.ApplyResources( this.labelEndCorner, "labelEndCorner" );
      this.labelEndCorner.Name = "labelEndCorner";
      // 
      // doubleBoxEndCorner
      // 
      this.doubleBoxEndCorner.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.doubleBoxEndCorner.decimalPlaces = 0;
      this.doubleBoxEndCorner.dValue = 0D;
      resources.ApplyResources( this.doubleBoxEndCorner, "doubleBoxEndCorner" );
      this.doubleBoxEndCorner.MeasureTyp = DoubleEdit.eMeasureTyp.MILLIMETER;
      this.doubleBoxEndCorner.Name = "doubleBoxEndCorner";
      this.doubleBoxEndCorner.Leave += new System.EventHandler( this.doubleBoxEndCorner_Leave );
      // 
      // doubleBoxStartCorner
      // 
      this.doubleBoxStartCorner.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.doubleBoxStartCorner.decimalPlaces = 0;
      this.doubleBoxStartCorner.dValue = 0D;
      resources.ApplyResources( this.doubleBoxStartCorner, "doubleBoxStartCorner" );
      this.doubleBoxStartCorner.MeasureTyp = DoubleEdit.eMeasureTyp.MILLIMETER;
      this.doubleBoxStartCorner.Name = "doubleBoxStartCorner";
      this.doubleBoxStartCorner.Leave += new System.EventHandler( this.doubleBoxStartCorner_Leave );
      // 
      // labelStartCorner
      // 
      resources.ApplyResources( this.labelStartCorner, "labelStartCorner" );
      this.labelStartCorner.Name = "labelStartCorner";
      // 
      // sketchCrtlRafterCircaFieldsParam
      // 
      this.sketchCrtlRafterCircaFieldsParam.BackColor = System.Drawing.Color.White;
      resources.ApplyResources( this.sketchCrtlRafterCircaFieldsParam, "sketchCrtlRafterCircaFieldsParam" );
      this.sketchCrtlRafterCircaFieldsParam.Name = "sketchCrtlRafterCircaFieldsParam";
      // 
      // checkBoxFixStart
      // 
      this.checkBoxFixStart.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      resources.ApplyResources( this.checkBoxFixStart, "checkBoxFixStart" );
      this.checkBoxFixStart.Name = "checkBoxFixStart";
      this.checkBoxFixStart.CheckedChanged += new System.EventHandler( this.checkBoxFixStart_CheckedChanged );
      // 
      // checkBoxFixEnd
      // 
      this.checkBoxFixEnd.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      resources.ApplyResources( this.checkBoxFixEnd, "checkBoxFixEnd" );
      this.checkBoxFixEnd.Name = "checkBoxFixEnd";
      this.checkBoxFixEnd.CheckedChanged += new System.EventHandler( this.checkBoxFixEnd_CheckedChanged );
      // 
      // groupBox1
      // 
      this.groupBox1.CanvasColor = System.Drawing.SystemColors.Control;
      this.groupBox1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.groupBox1.Controls.Add( this.radioButtonEnd );
      this.groupBox1.Controls.Add( this.radioButtonMiddle );
      this.groupBox1.Controls.Add( this.radioButtonStart );
      resources.ApplyResources( this.groupBox1, "groupBox1" );
      this.groupBox1.Name = "groupBox1";
      // 
      // 
      // 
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
      // 
      // 
      // 
      this.groupBox1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      // 
      // 
      // 
      this.groupBox1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      // 
      // radioButtonEnd
      // 
      this.radioButtonEnd.BackColor = System.Drawing.Color.Transparent;
      this.radioButtonEnd.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.radioButtonEnd.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
      resources.ApplyResources( this.radioButtonEnd, "radioButtonEnd" );
      this.radioButtonEnd.Name = "radioButtonEnd";
      this.radioButtonEnd.CheckedChanged += new System.EventHandler( this.radioButtonEnd_CheckedChanged );
      // 
      // radioButtonMiddle
      // 
      this.radioButtonMiddle.BackColor = System.Drawing.Color.Transparent;
      this.radioButtonMiddle.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.radioButtonMiddle.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
      resources.ApplyResources( this.radioButtonMiddle, "radioButtonMiddle" );
      this.radioButtonMiddle.Name = "radioButtonMiddle";
      this.radioButtonMiddle.CheckedChanged += new System.EventHandler( this.radioButtonMiddle_CheckedChanged );
      // 
      // radioButtonStart
      // 
      this.radioButtonStart.BackColor = System.Drawing.Color.Transparent;
      this.radioButtonStart.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.radioButtonStart.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
      resources.ApplyResources( this.radioButtonStart, "radioButtonStart" );
      this.radioButtonStart.Name = "radioButtonStart";
      this.radioButtonStart.CheckedChanged += new System.EventHandler( this.radioButtonStart_CheckedChanged );
      // 
      // RafterFixFieldsDlg
      // 
      resources.ApplyResources( this, "$this" );
      this.buttonCancelVisible = true;
      this.buttonFromStandardVisible = true;
      this.buttonStandardVisible = true;
      this.Controls.Add( this.groupBox1 );
      this.Controls.Add( this.checkBoxFixStart );
      this.Controls.Add( this.checkBoxFixEnd );
      this.Controls.Add( this.labelFsE );
      this.Controls.Add( this.doubleBoxFsE );
      this.Controls.Add( this.doubleBoxFsS );
      this.Controls.Add( this.labelFsS );
      this.Controls.Add( this.labelFieldbroad );
      this.Controls.Add( this.doubleBoxFieldbroad );
      this.Controls.Add( this.doubleBoxToTheSparre );
      this.Controls.Add( this.labelToTheSparre );
      this.Controls.Add( this.labelOhMeasure );
      this.Controls.Add( this.doubleBoxOhMeasure );
      this.Controls.Add( this.labelEndCorner );
      this.Controls.Add( this.doubleBoxEndCorner );
      this.Controls.Add( this.doubleBoxStartCorner );
      this.Controls.Add( this.labelStartCorner );
      this.Controls.Add( this.sketchCrtlRafterCircaFieldsParam );
      this.DoubleBuffered = true;
      this.Name = "RafterFixFieldsDlg";
      this.Load += new System.EventHandler( this.RafterFixFieldsDlg_Load );
      this.Controls.SetChildIndex( this.sketchCrtlRafterCircaFieldsParam, 0 );
      this.Controls.SetChildIndex( this.labelStartCorner, 0 );
      this.Controls.SetChildIndex( this.doubleBoxStartCorner, 0 );
      this.Controls.SetChildIndex( this.doubleBoxEndCorner, 0 );
      this.Controls.SetChildIndex( this.labelEndCorner, 0 );
      this.Controls.SetChildIndex( this.doubleBoxOhMeasure, 0 );
      this.Controls.SetChildIndex( this.labelOhMeasure, 0 );
      this.Controls.SetChildIndex( this.labelToTheSparre, 0 );
      this.Controls.SetChildIndex( this.doubleBoxToTheSparre, 0 );
      this.Controls.SetChildIndex( this.doubleBoxFieldbroad, 0 );
      this.Controls.SetChildIndex( this.labelFieldbroad, 0 );
      this.Controls.SetChildIndex( this.labelFsS, 0 );
      this.Controls.SetChildIndex( this.doubleBoxFsS, 0 );
      this.Controls.SetChildIndex( this.doubleBoxFsE, 0 );
      this.Controls.SetChildIndex( this.labelFsE, 0 );
      this.Controls.SetChildIndex( this.checkBoxFixEnd, 0 );
      this.Controls.SetChildIndex( this.checkBoxFixStart, 0 );
      this.Controls.SetChildIndex( this.groupBox1, 0 );
      this.groupBox1.ResumeLayout( false );
      this.ResumeLayout( false );
      this.PerformLayout();

    }

    private void RafterFixFieldsDlg_Load( object sender, System.EventArgs e )
    {
      // Each editable box gets its own new SketchCrtl before it is registered with the dialog's
      // sketch control below.
      doubleBoxStartCorner.sketchObj = new beaverSketch.SketchCrtl();
      doubleBoxEndCorner.sketchObj = new beaverSketch.SketchCrtl();
      doubleBoxOhMeasure.sketchObj = new beaverSketch.SketchCrtl();
      doubleBoxFieldbroad.sketchObj = new beaverSketch.SketchCrtl();
      doubleBoxFsS.sketchObj = new beaverSketch.SketchCrtl();
      doubleBoxFsE.sketchObj = new beaverSketch.SketchCrtl();

      // Six boxes are registered with their labels; doubleBoxToTheSparre is not among them.
      sketchCrtlRafterCircaFieldsParam.AddElem( doubleBoxStartCorner, 65, 171, 8, labelStartCorner );
      sketchCrtlRafterCircaFieldsParam.AddElem( doubleBoxEndCorner, 110, 216, 8, labelEndCorner );
      sketchCrtlRafterCircaFieldsParam.AddElem( doubleBoxOhMeasure, 138, 44, 8, labelOhMeasure );
      sketchCrtlRafterCircaFieldsParam.AddElem( doubleBoxFieldbroad, 147, 26, 8, labelFieldbroad );
      sketchCrtlRafterCircaFieldsParam.AddElem( doubleBoxFsS, 89, 78, 8, labelFsS );
      sketchCrtlRafterCircaFieldsParam.AddElem( doubleBoxFsE, 207, 78, 8, labelFsE );

      // Initialisieren
      InitControls();
      // Cleared only after InitControls, so from here on the check box and radio button handlers
      // react.
      mbFirstLoad = false;
    }
    /// <summary>
    /// Returns a fresh clone on each read, so a caller can change the result without touching the
    /// dialog's copy.
    /// </summary>
    public RafterFixFieldsParam fixParams { get { return mParam.Clone(); } }
    void InitControls()
    {
      checkBoxFixStart.Checked = mParam.mFixStart;
      checkBoxFixEnd.Checked = mParam.mFixEnd;
      doubleBoxStartCorner.dValue = Math.Round( mParam.mStartPosCM, mDigits );
      doubleBoxEndCorner.dValue = Math.Round( mParam.mEndPosCM, mDigits );
      doubleBoxOhMeasure.dValue = Math.Round( mParam.AxisMeasure, mDigits );
      // The count is shown unrounded, unlike the three positions above, which are rounded to
      // mDigits.
      doubleBoxToTheSparre.dValue = mParam.mCntBeams;

      SetDoubleBoxFieldWidth();

      // Platzrundung je nachdem , welches Teil gesetzt werden soll
      switch (mParam.mSetParts)
      {
        // Any value other than Middle or End selects the Start button.
        default:
        case eParts.Start:
          radioButtonStart.Checked = true;
          break;
        case eParts.Middle:
          radioButtonMiddle.Checked = true;
          break;
        case eParts.End:
          radioButtonEnd.Checked = true;
          break;
      }

    }
    void ShowBeams()
    {
      // Without the Dormebex caller, the preview lives in the MDI view. With it, only the boxes of
      // the passed model are cleared.
      if (!mIsCalledFromNemetschek)
      {
        mMdiParent.view.ClearBoxes();
        mMdiParent.view.ClearRunningObjs();
      }
      else
      {
        mModel.boxCollection.Clear();
      }
      bool vleSnedInto = false;
      // Without an MDI parent the surface is always treated as not curved.
      if( mMdiParent != null )
        vleSnedInto = TreeCNC_Roof.IsCurvedSurfaceSelected( mMdiParent.NcTree, mSurPoly2DRef.TreeID );

        // Sparren berechnen
        CmdHowRafterBase.Place_RunningBeams( mModel, mParam, mSurPoly2DRef, vleSnedInto );

      if (!mIsCalledFromNemetschek)
      {
        mMdiParent.view.RefreshBoxes();
      }
      // Runs in both modes, after the beams are placed.
      Trigger_ReadyToRefresh( mModel );
    }
    void PrepareParamAndShowBeams()
    {
      if (null != mParam)
      {
        // Each chained assignment stores the box value in mParam and keeps a local copy for the
        // width calculation.
        double dStart = mParam.mStartPosCM = doubleBoxStartCorner.dValue;
        double dEnd = mParam.mEndPosCM = doubleBoxEndCorner.dValue;
        mParam.AxisMeasure = doubleBoxOhMeasure.dValue;

        // Sparren berechnen
        mParam.mCntBeams = -1;

        // Mittelachse Sparrenanzahl ermitteln
        if (dStart > dEnd)
        {
          // Only the locals are swapped, so mParam keeps start and end in the order typed.
          double dTmp = dEnd;
          dEnd = dStart;
          dStart = dTmp;
        }

        // The count was reset to -1 just before, so the value shown in the count box afterwards is
        // whatever the placement leaves in mParam.mCntBeams.
        ShowBeams();
        // Stored unrounded here, whereas SetDoubleBoxFieldWidth rounds to mDigits.
        doubleBoxFieldbroad.dValue = Math.Abs( dEnd - dStart );
        doubleBoxToTheSparre.dValue = mParam.mCntBeams;
      }
    }
    void SetDoubleBoxFieldWidth()
    {
      double dStart = mParam.mStartPosCM;
      double dEnd = mParam.mEndPosCM;
      if (dStart > dEnd)
      {
        double dTmp = dEnd;
        dEnd = dStart;
        dStart = dTmp;
      }

      // The width is the distance regardless of order: start 500 and end 120 give 380.
      double dTmp1 = Math.Abs( dEnd - dStart );
      SetDoubleBoxFieldWidth( dTmp1 );
    }
    void SetDoubleBoxFieldWidth( double val )
    {
      doubleBoxFieldbroad.dValue = Math.Round( val, mDigits );
    }
    private void doubleBoxStartCorner_Leave( object sender, System.EventArgs e )
    {
      // Leaving the box without changing its value does not recompute the beams.
      if (doubleBoxStartCorner.IsNotEqual( mParam.mStartPosCM ))
      {
        PrepareParamAndShowBeams();
      }
    }
    private void doubleBoxEndCorner_Leave( object sender, System.EventArgs e )
    {
      if (doubleBoxEndCorner.IsNotEqual( mParam.mEndPosCM ))
      {
        PrepareParamAndShowBeams();
      }
    }
    private void doubleBoxOhMeasure_Leave( object sender, System.EventArgs e )
    {
      if (doubleBoxOhMeasure.IsNotEqual( mParam.AxisMeasure ))
      {
        PrepareParamAndShowBeams();
      }
    }
    private void doubleBoxToTheSparre_Leave( object sender, System.EventArgs e )
    {
      // The box holds the whole count, fixed edge rafters included, and is stored as typed.
      if (doubleBoxToTheSparre.IsNotEqual( mParam.mCntBeams ))
      {
        // Unlike the position handlers, the count box is not refreshed from mParam after
        // ShowBeams.
        mParam.mCntBeams = doubleBoxToTheSparre.dValue;

        ShowBeams();
      }
    }
    private void doubleBoxFieldbroad_Leave( object sender, System.EventArgs e )
    {
      if (doubleBoxFieldbroad.IsNotEqual( mParam.Fieldbroad ))
      {
        // The count is not reset here as in PrepareParamAndShowBeams; the value left after
        // placement is copied back into the count box.
        mParam.Fieldbroad = doubleBoxFieldbroad.dValue;
        ShowBeams();
        doubleBoxToTheSparre.dValue = mParam.mCntBeams;
      }
    }
    private void checkBoxFixStart_CheckedChanged( object sender, System.EventArgs e )
    {
      if (!mbFirstLoad && checkBoxFixStart.Checked != mParam.mFixStart)
      {
        // The count rises by one when this edge becomes fixed and falls by one when it is freed.
        // mFixStart is updated afterwards, so the guard above compares against the old state.
        if (checkBoxFixStart.Checked)
          mParam.mCntBeams = mParam.mCntBeams + 1;
        else
          mParam.mCntBeams = mParam.mCntBeams - 1;

        mParam.mFixStart = checkBoxFixStart.Checked;
        // Placement runs with the adjusted count and new fix state, and the count it leaves is
        // shown again.
        ShowBeams();
        doubleBoxToTheSparre.dValue = mParam.mCntBeams;
      }
    }
    private void checkBoxFixEnd_CheckedChanged( object sender, System.EventArgs e )
    {
      if (!mbFirstLoad && checkBoxFixEnd.Checked != mParam.mFixEnd)
      {
        // The count rises by one when this edge becomes fixed and falls by one when it is freed.
        if (checkBoxFixEnd.Checked)
          mParam.mCntBeams = mParam.mCntBeams + 1;
        else
          mParam.mCntBeams = mParam.mCntBeams - 1;

        // Updated after the count change, so the guard above compared against the previous fix
        // state.
        mParam.mFixEnd = checkBoxFixEnd.Checked;
        ShowBeams();
        doubleBoxToTheSparre.dValue = mParam.mCntBeams;
      }
    }
    private void radioButtonStart_CheckedChanged( object sender, System.EventArgs e )
    {
      // Only the button that becomes checked acts, so the event fired when a button is unchecked
      // does nothing.
      if (!mbFirstLoad && radioButtonStart.Checked)
      {
        mParam.mSetParts = eParts.Start;
        ShowBeams();
        doubleBoxToTheSparre.dValue = mParam.mCntBeams;
      }
    }
    private void radioButtonMiddle_CheckedChanged( object sender, System.EventArgs e )
    {
      if (!mbFirstLoad && radioButtonMiddle.Checked)
      {
        mParam.mSetParts = eParts.Middle;
        ShowBeams();
        doubleBoxToTheSparre.dValue = mParam.mCntBeams;
      }
    }
    private void radioButtonEnd_CheckedChanged( object sender, System.EventArgs e )
    {
      // As with the other two buttons, the count that placement leaves is shown afterwards.
      if (!mbFirstLoad && radioButtonEnd.Checked)
      {
        mParam.mSetParts = eParts.End;
        ShowBeams();
        doubleBoxToTheSparre.dValue = mParam.mCntBeams;
      }
    }

  }
}
