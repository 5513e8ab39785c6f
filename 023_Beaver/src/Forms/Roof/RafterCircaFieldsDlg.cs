/*
 * A dialog that edits a working copy of rafter field parameters for one roof surface and redraws a
 * preview of the placed beams after each change. Every edit box's Leave handler and both check
 * boxes write a changed value into mParam and call ShowBeams. ShowBeams clears the previous
 * preview, places the beams again from mParam and the surface, then refills the count and axis
 * boxes from mParam. Load registers the boxes on the sketch before InitControls fills them and
 * draws the first preview. Callers read the result through circaParams.
 */
using System;
using WW.Math;
using BeaverDll.View3D;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using Beaver.Forms.Defaults;
using MCppLink;

namespace Beaver.Forms.Roof
{
    public class RafterCircaFieldsDlg : BeaverBaseForm
    {
        /// <summary>
        /// The surface is stored as passed, unlike the parameters, and is read by every ShowBeams
        /// call.
        /// </summary>
        private Beaver.Common.Roof.RoofSurface mSurPoly2DRef;
        /// <summary>
        /// The working parameters. Each constructor replaces this initial instance with
        /// param.Clone(), so edits go into that object and not into the caller's param.
        /// </summary>
        private RafterCircaFieldsParam mParam = new RafterCircaFieldsParam();
        private System.Windows.Forms.Label labelFieldbroad;
        private DoubleEdit.DoubleBox doubleBoxFieldbroad;
        private DoubleEdit.DoubleBox doubleBoxToTheSparre;
        private System.Windows.Forms.Label labelToTheSparre;
        private System.Windows.Forms.Label labelOhMeasure;
        private DoubleEdit.DoubleBox doubleBoxOhMeasure;
        private DoubleEdit.DoubleBox doubleBoxAboutOhMeasure;
        private System.Windows.Forms.Label labelAboutOhMeasure;
        private System.Windows.Forms.Label labelEndCorner;
        private DoubleEdit.DoubleBox doubleBoxEndCorner;
        private DoubleEdit.DoubleBox doubleBoxStartCorner;
        private System.Windows.Forms.Label labelStartCorner;
        private System.Windows.Forms.Label labelFsE;
        private DoubleEdit.DoubleBox doubleBoxFsE;
        private DoubleEdit.DoubleBox doubleBoxFsS;
        private System.Windows.Forms.Label labelFsS;
        /// <summary>
        /// The sketch on which six of the eight edit boxes are registered at fixed positions in the
        /// Load handler.
        /// </summary>
        private beaverSketch.SketchCrtl sketchCrtlRafterCircaFieldsParam;
        private CheckBoxX checkBoxFixEnd;
        private CheckBoxX checkBoxFixStart;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The model that receives the placed beams. The first constructor takes it from the
        /// parent's D3DModelCache, and the second constructor takes it as an argument.
        /// </summary>
        private BeaverDll.View3D.D3DSolidModel mModel;

        internal RafterCircaFieldsDlg(MDIParent parent, RafterCircaFieldsParam param, Beaver.Common.Roof.RoofSurface surPoly2D)
            : base(parent)
        {
            InitializeComponent();
            mSurPoly2DRef = surPoly2D;
            mParam = param.Clone();
            // The buttons are hidden after InitializeComponent, because the designer code sets
            // both of them to true.
            buttonFromStandardVisible = buttonStandardVisible = false;
            mModel = parent.D3DModelCache;
        }
        public RafterCircaFieldsDlg(BeaverRes.StringManager strMan, RafterCircaFieldsParam param, Beaver.Common.Roof.RoofSurface surPoly2D,
            bool isCalledFromNemetschek, BeaverDll.View3D.D3DSolidModel model)
            : base(isCalledFromNemetschek, strMan, (NCTreeStructW)null)
        {
            InitializeComponent();
            mSurPoly2DRef = surPoly2D;
            mParam = param.Clone();
            buttonFromStandardVisible = buttonStandardVisible = false;
            mModel = model;
        }

        /// <summary>
        /// Disposes the designer's component container, then lets the base form dispose its own
        /// resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Vom Designer generierter Code
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RafterCircaFieldsDlg));
            this.sketchCrtlRafterCircaFieldsParam = new beaverSketch.SketchCrtl();
            this.labelFieldbroad = new System.Windows.Forms.Label();
            this.doubleBoxFieldbroad = new DoubleEdit.DoubleBox();
            this.doubleBoxToTheSparre = new DoubleEdit.DoubleBox();
            this.labelToTheSparre = new System.Windows.Forms.Label();
            this.labelOhMeasure = new System.Windows.Forms.Label();
            this.doubleBoxOhMeasure = new DoubleEdit.DoubleBox();
            this.doubleBoxAboutOhMeasure = new DoubleEdit.DoubleBox();
            this.labelAboutOhMeasure = new System.Windows.Forms.Label();
            this.labelEndCorner = new System.Windows.Forms.Label();
            this.doubleBoxEndCorner = new DoubleEdit.DoubleBox();
            this.doubleBoxStartCorner = new DoubleEdit.DoubleBox();
            this.labelStartCorner = new System.Windows.Forms.Label();
            this.labelFsE = new System.Windows.Forms.Label();
            this.doubleBoxFsE = new DoubleEdit.DoubleBox();
            this.doubleBoxFsS = new DoubleEdit.DoubleBox();
            this.labelFsS = new System.Windows.Forms.Label();
            this.checkBoxFixEnd = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxFixStart = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.SuspendLayout();
            // 
            // sketchCrtlRafterCircaFieldsParam
            // 
            this.sketchCrtlRafterCircaFieldsParam.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.sketchCrtlRafterCircaFieldsParam, "sketchCrtlRafterCircaFieldsParam");
            this.sketchCrtlRafterCircaFieldsParam.Name = "sketchCrtlRafterCircaFieldsParam";
            // 
            // labelFieldbroad
            // 
            resources.ApplyResources(this.labelFieldbroad, "labelFieldbroad");
            this.labelFieldbroad.Name = "labelFieldbroad";
            // 
            // doubleBoxFieldbroad
            // 
            this.doubleBoxFieldbroad.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxFieldbroad.decimalPlaces = 0;
            this.doubleBoxFieldbroad.dValue = 0;
            resources.ApplyResources(this.doubleBoxFieldbroad, "doubleBoxFieldbroad");
            this.doubleBoxFieldbroad.MeasureTyp = DoubleEdit.eMeasureTyp.Double;
            this.doubleBoxFieldbroad.Name = "doubleBoxFieldbroad";
            this.doubleBoxFieldbroad.Leave += new System.EventHandler(this.doubleBoxFieldbroad_Leave);
            // 
            // doubleBoxToTheSparre
            // 
            this.doubleBoxToTheSparre.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxToTheSparre.decimalPlaces = 0;
            this.doubleBoxToTheSparre.dValue = 0;
            resources.ApplyResources(this.doubleBoxToTheSparre, "doubleBoxToTheSparre");
            this.doubleBoxToTheSparre.MeasureTyp = DoubleEdit.eMeasureTyp.Int;
            this.doubleBoxToTheSparre.Name = "doubleBoxToTheSparre";
            this.doubleBoxToTheSparre.Leave += new System.EventHandler(this.doubleBoxToTheSparre_Leave);
            // 
            // labelToTheSparre
            // 
            resources.ApplyResources(this.labelToTheSparre, "labelToTheSparre");
            this.labelToTheSparre.Name = "labelToTheSparre";
            // 
            // labelOhMeasure
            // 
            resources.ApplyResources(this.labelOhMeasure, "labelOhMeasure");
            this.labelOhMeasure.Name = "labelOhMeasure";
            // 
            // doubleBoxOhMeasure
            // 
            this.doubleBoxOhMeasure.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxOhMeasure.decimalPlaces = 0;
            this.doubleBoxOhMeasure.dValue = 0;
            resources.ApplyResources(this.doubleBoxOhMeasure, "doubleBoxOhMeasure");
            this.doubleBoxOhMeasure.MeasureTyp = DoubleEdit.eMeasureTyp.Double;
            this.doubleBoxOhMeasure.Name = "doubleBoxOhMeasure";
            this.doubleBoxOhMeasure.Leave += new System.EventHandler(this.doubleBoxOhMeasure_Leave);
            // 
            // doubleBoxAboutOhMeasure
            // 
            this.doubleBoxAboutOhMeasure.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxAboutOhMeasure.decimalPlaces = 0;
            this.doubleBoxAboutOhMeasure.dValue = 0;
            resources.ApplyResources(this.doubleBoxAboutOhMeasure, "doubleBoxAboutOhMeasure");
            this.doubleBoxAboutOhMeasure.MeasureTyp = DoubleEdit.eMeasureTyp.Double;
            this.doubleBoxAboutOhMeasure.Name = "doubleBoxAboutOhMeasure";
            this.doubleBoxAboutOhMeasure.Leave += new System.EventHandler(this.doubleBoxAboutOhMeasure_Leave);
            // 
            // labelAboutOhMeasure
            // 
            resources.ApplyResources(this.labelAboutOhMeasure, "labelAboutOhMeasure");
            this.labelAboutOhMeasure.Name = "labelAboutOhMeasure";
            // 
            // labelEndCorner
            // 
            resources.ApplyResources(this.labelEndCorner, "labelEndCorner");
            this.labelEndCorner.Name = "labelEndCorner";
            // 
            // doubleBoxEndCorner
            // 
            this.doubleBoxEndCorner.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxEndCorner.decimalPlaces = 0;
            this.doubleBoxEndCorner.dValue = 0;
            resources.ApplyResources(this.doubleBoxEndCorner, "doubleBoxEndCorner");
            this.doubleBoxEndCorner.MeasureTyp = DoubleEdit.eMeasureTyp.Double;
            this.doubleBoxEndCorner.Name = "doubleBoxEndCorner";
            this.doubleBoxEndCorner.Leave += new System.EventHandler(this.doubleBoxEndCorner_Leave);
            // 
            // doubleBoxStartCorner
            // 
            this.doubleBoxStartCorner.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxStartCorner.decimalPlaces = 0;
            this.doubleBoxStartCorner.dValue = 0;
            resources.ApplyResources(this.doubleBoxStartCorner, "doubleBoxStartCorner");
            this.doubleBoxStartCorner.MeasureTyp = DoubleEdit.eMeasureTyp.Double;
            this.doubleBoxStartCorner.Name = "doubleBoxStartCorner";
            this.doubleBoxStartCorner.Leave += new System.EventHandler(this.doubleBoxStartCorner_Leave);
            // 
            // labelStartCorner
            // 
            resources.ApplyResources(this.labelStartCorner, "labelStartCorner");
            this.labelStartCorner.Name = "labelStartCorner";
            // 
            // labelFsE
            // 
            resources.ApplyResources(this.labelFsE, "labelFsE");
            this.labelFsE.Name = "labelFsE";
            // 
            // doubleBoxFsE
            // 
            this.doubleBoxFsE.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxFsE.decimalPlaces = 0;
            this.doubleBoxFsE.dValue = 0;
            resources.ApplyResources(this.doubleBoxFsE, "doubleBoxFsE");
            this.doubleBoxFsE.MeasureTyp = DoubleEdit.eMeasureTyp.Double;
            this.doubleBoxFsE.Name = "doubleBoxFsE";
            // 
            // doubleBoxFsS
            // 
            this.doubleBoxFsS.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxFsS.decimalPlaces = 0;
            this.doubleBoxFsS.dValue = 0;
            resources.ApplyResources(this.doubleBoxFsS, "doubleBoxFsS");
            this.doubleBoxFsS.MeasureTyp = DoubleEdit.eMeasureTyp.Double;
            this.doubleBoxFsS.Name = "doubleBoxFsS";
            // 
            // labelFsS
            // 
            resources.ApplyResources(this.labelFsS, "labelFsS");
            this.labelFsS.Name = "labelFsS";
            // 
            // checkBoxFixEnd
            // 
            // 
            // 
            // 
            this.checkBoxFixEnd.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.checkBoxFixEnd, "checkBoxFixEnd");
            this.checkBoxFixEnd.Name = "checkBoxFixEnd";
            this.checkBoxFixEnd.CheckedChanged += new System.EventHandler(this.checkBoxFixEnd_CheckedChanged);
            // 
            // checkBoxFixStart
            // 
            // 
            // 
            // 
            this.checkBoxFixStart.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.checkBoxFixStart, "checkBoxFixStart");
            this.checkBoxFixStart.Name = "checkBoxFixStart";
            this.checkBoxFixStart.CheckedChanged += new System.EventHandler(this.checkBoxFixStart_CheckedChanged);
            // 
            // RafterCircaFieldsDlg
            // 
            resources.ApplyResources(this, "$this");
            this.buttonCancelVisible = true;
            this.buttonFromStandardVisible = true;
            this.buttonStandardVisible = true;
            this.Controls.Add(this.checkBoxFixStart);
            this.Controls.Add(this.checkBoxFixEnd);
            this.Controls.Add(this.labelFsE);
            this.Controls.Add(this.doubleBoxFsE);
            this.Controls.Add(this.doubleBoxFsS);
            this.Controls.Add(this.labelFsS);
            this.Controls.Add(this.labelFieldbroad);
            this.Controls.Add(this.doubleBoxFieldbroad);
            this.Controls.Add(this.doubleBoxToTheSparre);
            this.Controls.Add(this.labelToTheSparre);
            this.Controls.Add(this.labelOhMeasure);
            this.Controls.Add(this.doubleBoxOhMeasure);
            this.Controls.Add(this.doubleBoxAboutOhMeasure);
            this.Controls.Add(this.labelAboutOhMeasure);
            this.Controls.Add(this.labelEndCorner);
            this.Controls.Add(this.doubleBoxEndCorner);
            this.Controls.Add(this.doubleBoxStartCorner);
            this.Controls.Add(this.labelStartCorner);
            this.Controls.Add(this.sketchCrtlRafterCircaFieldsParam);
            this.DoubleBuffered = true;
            this.Name = "RafterCircaFieldsDlg";
            this.Load += new System.EventHandler(this.RafterCircaFields_Load);
            this.Controls.SetChildIndex(this.sketchCrtlRafterCircaFieldsParam, 0);
            this.Controls.SetChildIndex(this.labelStartCorner, 0);
            this.Controls.SetChildIndex(this.doubleBoxStartCorner, 0);
            this.Controls.SetChildIndex(this.doubleBoxEndCorner, 0);
            this.Controls.SetChildIndex(this.labelEndCorner, 0);
            this.Controls.SetChildIndex(this.labelAboutOhMeasure, 0);
            this.Controls.SetChildIndex(this.doubleBoxAboutOhMeasure, 0);
            this.Controls.SetChildIndex(this.doubleBoxOhMeasure, 0);
            this.Controls.SetChildIndex(this.labelOhMeasure, 0);
            this.Controls.SetChildIndex(this.labelToTheSparre, 0);
            this.Controls.SetChildIndex(this.doubleBoxToTheSparre, 0);
            this.Controls.SetChildIndex(this.doubleBoxFieldbroad, 0);
            this.Controls.SetChildIndex(this.labelFieldbroad, 0);
            this.Controls.SetChildIndex(this.labelFsS, 0);
            this.Controls.SetChildIndex(this.doubleBoxFsS, 0);
            this.Controls.SetChildIndex(this.doubleBoxFsE, 0);
            this.Controls.SetChildIndex(this.labelFsE, 0);
            this.Controls.SetChildIndex(this.checkBoxFixEnd, 0);
            this.Controls.SetChildIndex(this.checkBoxFixStart, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion



        /// <summary>
        /// Runs after construction, so mParam is already the clone when InitControls reads it.
        /// </summary>
        private void RafterCircaFields_Load(object sender, EventArgs e)
        {
            doubleBoxStartCorner.sketchObj = new beaverSketch.SketchCrtl();
            doubleBoxEndCorner.sketchObj = new beaverSketch.SketchCrtl();
            doubleBoxOhMeasure.sketchObj = new beaverSketch.SketchCrtl();
            doubleBoxFieldbroad.sketchObj = new beaverSketch.SketchCrtl();
            doubleBoxFsS.sketchObj = new beaverSketch.SketchCrtl();
            doubleBoxFsE.sketchObj = new beaverSketch.SketchCrtl();

            // doubleBoxToTheSparre and doubleBoxAboutOhMeasure are not registered on the sketch.
            sketchCrtlRafterCircaFieldsParam.AddElem(doubleBoxStartCorner, 65, 171, 8, labelStartCorner);
            sketchCrtlRafterCircaFieldsParam.AddElem(doubleBoxEndCorner, 110, 216, 8, labelEndCorner);
            sketchCrtlRafterCircaFieldsParam.AddElem(doubleBoxOhMeasure, 118, 44, 8, labelOhMeasure);
            sketchCrtlRafterCircaFieldsParam.AddElem(doubleBoxFieldbroad, 147, 26, 8, labelFieldbroad);
            sketchCrtlRafterCircaFieldsParam.AddElem(doubleBoxFsS, 89, 78, 8, labelFsS);
            sketchCrtlRafterCircaFieldsParam.AddElem(doubleBoxFsE, 207, 78, 8, labelFsE);

            // Comes after the registration, so the first ShowBeams call already has the sketch
            // elements in place.
            InitControls();
            
        }

        private void InitControls()
        {
            // Setting Checked from mParam raises CheckedChanged, but the handlers see equal values
            // and skip the redraw. ShowBeams is then called once at the end.
            checkBoxFixStart.Checked = mParam.mFixStart;
            checkBoxFixEnd.Checked = mParam.mFixEnd;
            doubleBoxFieldbroad.Enabled = false;
            doubleBoxOhMeasure.Enabled = false;

            // Values are rounded to mDigits for display only; mParam keeps the unrounded numbers.
            doubleBoxStartCorner.dValue = Math.Round(mParam.mStartPosCM, mDigits);
            doubleBoxEndCorner.dValue = Math.Round(mParam.mEndPosCM, mDigits);
            doubleBoxAboutOhMeasure.dValue = Math.Round(mParam.mAboutAxisMeasure, mDigits);
            doubleBoxOhMeasure.dValue = Math.Round(mParam.AxisMeasure, mDigits);
            doubleBoxToTheSparre.dValue = mParam.mCntBeams;
            doubleBoxFieldbroad.dValue = Math.Round(mParam.Fieldbroad, mDigits);

            ShowBeams();

        }
        private void ShowBeams()
        {
            // Depending on the inherited host flag, either the MDI view's boxes are cleared, or
            // the model's box collection is cleared directly.
            if (!mIsCalledFromNemetschek)
            {
                mMdiParent.view.ClearBoxes();
                mMdiParent.view.ClearRunningObjs();
            }
            else
            {
                mModel.boxCollection.Clear();
            }

            bool isCircaCurveSelected = false;
            // Without an MDI parent, such as with the second constructor unless the base sets one,
            // the curved-surface test is skipped and placement runs with false.
            if (mMdiParent != null)
            {
                isCircaCurveSelected = Beaver.Common.Roof.TreeCNC_Roof.IsCurvedSurfaceSelected(mMdiParent.NcTree, mSurPoly2DRef.TreeID);
            }
            Beaver.Commands.Roofs.Rafter.CmdHowRafterBase.Place_RunningBeams(
                mModel, mParam, mSurPoly2DRef, isCircaCurveSelected);
            // The boxes are refilled from mParam after placement, so they show whatever count and
            // axis measure the placement left there.
            doubleBoxToTheSparre.dValue = mParam.mCntBeams;
            doubleBoxOhMeasure.dValue = Math.Round(mParam.AxisMeasure, mDigits);
            
            
            if (!mIsCalledFromNemetschek)
            {
                mMdiParent.view.RefreshBoxes();
            }

            // Runs in both hosts, after the boxes for this pass are in the model.
            Trigger_ReadyToRefresh(mModel);
        }


        /// <summary>
        /// Changes within 0.001 are ignored. For example, typing 100.0004 over a stored 100 gives a
        /// difference of 0.0004, so nothing is written and nothing is redrawn.
        /// </summary>
        private void doubleBoxStartCorner_Leave(object sender, EventArgs e)
        {
            if (doubleBoxStartCorner.bValueOK)
                if (Math.Abs(doubleBoxStartCorner.dValue - mParam.mStartPosCM) > 0.001)
                {
                    mParam.mStartPosCM = doubleBoxStartCorner.dValue;
                    ShowBeams();
                }
        }

        private void doubleBoxEndCorner_Leave(object sender, EventArgs e)
        {
            if (doubleBoxEndCorner.bValueOK)
                if (Math.Abs(doubleBoxEndCorner.dValue - mParam.mEndPosCM) > 0.001)
                {
                    mParam.mEndPosCM = doubleBoxEndCorner.dValue;
                    ShowBeams();
                }
        }

        private void doubleBoxAboutOhMeasure_Leave(object sender, EventArgs e)
        {
            if (doubleBoxAboutOhMeasure.bValueOK)
                if (Math.Abs(doubleBoxAboutOhMeasure.dValue - mParam.mAboutAxisMeasure) > 0.001)
                {
                    mParam.mAboutAxisMeasure = doubleBoxAboutOhMeasure.dValue;
                    // Overwrites any count previously typed into doubleBoxToTheSparre with -1
                    // before placing the beams again.
                    mParam.mCntSep = -1;
                    ShowBeams();
                }
        }

        private void doubleBoxOhMeasure_Leave(object sender, EventArgs e)
        {
            if (doubleBoxOhMeasure.bValueOK)
                if (Math.Abs(doubleBoxOhMeasure.dValue - mParam.AxisMeasure) > 0.001)
                {
                    mParam.AxisMeasure = doubleBoxOhMeasure.dValue;
                    ShowBeams();
                }
        }

        private void doubleBoxToTheSparre_Leave(object sender, EventArgs e)
        {
            // The box is compared with mCntBeams, from which it is filled, and written to mCntSep.
            // A typed count is thus taken as the separation count for the next
            // placement.
            if (doubleBoxToTheSparre.bValueOK)
                if (Math.Abs(doubleBoxToTheSparre.dValue - mParam.mCntBeams) > 0.001)
                {
                    mParam.mCntSep = doubleBoxToTheSparre.dValue;
                    ShowBeams();
                }
        }

        private void doubleBoxFieldbroad_Leave(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The comparison guard keeps programmatic updates of Checked from triggering a second
        /// placement.
        /// </summary>
        private void checkBoxFixStart_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxFixStart.Checked != mParam.mFixStart)
            {
                mParam.mFixStart = checkBoxFixStart.Checked;
                ShowBeams();
            }

        }

        private void checkBoxFixEnd_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxFixEnd.Checked != mParam.mFixEnd)
            {
                mParam.mFixEnd = checkBoxFixEnd.Checked;
                ShowBeams();
            }
        }






        /// <summary>
        /// Returns a fresh clone on each read, so a caller cannot change the dialog's working copy
        /// through the result.
        /// </summary>
        public RafterCircaFieldsParam circaParams
        { get { return mParam.Clone(); } }


    }
}
