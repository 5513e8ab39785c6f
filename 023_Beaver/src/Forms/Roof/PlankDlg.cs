/*
 * A dialog for editing a plank's thickness, spread, edition height, cut-along flag and material.
 * Each constructor clones the given ValleyBoardParam into mParam, so edits stay local until the
 * caller reads the param property, which hands out another clone. On load the three numeric boxes
 * are placed on the sketch control, InitControls copies mParam into the controls, and ShowBeam
 * rebuilds the preview solids in the main 3D view. Each edit handler writes a changed value back
 * into mParam and calls ShowBeam again. The edition-height buttons compute a value from attributes
 * of the tree node found by findBattenID and apply it through the same leave handler.
 */
using System;
using System.Windows.Forms;
using System.Security;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using BeaverView3DCrtl;
using BeaverDll.View3D;
using Beaver.Commands.Roofs.Rafter;
using BeaverDll.Common;

namespace Beaver.Forms.Roof
{
    public class PlankDlg : BeaverBaseForm
    {
        /// <summary>
        /// Material name returned by the Material property; constructors, InitControls,
        /// FromStandard and btnChangeMat_Click can replace it.
        /// </summary>
        private string mMatString = "NH II";
        /// <summary>
        /// Key for every material-defaults lookup and for the material stored by SaveStandard.
        /// </summary>
        private int mMachineNumber = 10112;
        /// <summary>
        /// Working copy of the plank parameters; it is never the object the caller passed in.
        /// </summary>
        private ValleyBoardParam mParam;
        private bool mbShowBeams = true;
        /// <summary>
        /// Tree node made current before the edition-height attributes are read; stays -1 when
        /// findBattenID finds nothing.
        /// </summary>
        private int mBattenID = -1;
        public BeaverDll.Common.intCollection mMatGrpFilter;
        #region Init Dialog
        /// <summary>
        /// Material must not be null: an empty string selects the project's default for
        /// mMachineNumber. A negative sourfaceID disables the edition-height buttons, since no node
        /// exists to read attributes from.
        /// </summary>
        internal PlankDlg(bool isAdjustPlank, MDIParent parent, ValleyBoardParam plankParam, string Material, int sourfaceID) :
            base(parent)
        {

            InitializeComponent();
            this.mParam = plankParam.Clone();
            if (Material.Length < 1)
            {
                Material = mMdiParent.project.MatDefs.GetMatStringByMachine(this.mMachineNumber);
            }
            this.mMatString = Material;
            if (sourfaceID > -1)
            {
                this.findBattenID(sourfaceID);
            }
            else
            {
                this.gpSetEditionHeight.Enabled = false;
            }
        }

        /// <summary>
        /// Variant built from a string manager and project tree instead of an MDIParent. The
        /// default material comes from a new MaterialDefaults rather than the project, the standard
        /// buttons are hidden, and gpSetEditionHeight stays enabled even for a negative sourfaceID.
        /// </summary>
        internal PlankDlg(BeaverRes.StringManager strMan, MCppLink.NCTreeStructW projectTree, 
                bool bShowBeams, ValleyBoardParam plankParam, string Material, int sourfaceID) :
            base(true, strMan, projectTree)
        {

            InitializeComponent();
            this.mParam = plankParam.Clone();
            this.mbShowBeams = bShowBeams;
            if (Material.Length < 1)
            {
                Material = (new MaterialDefaults()).GetMatStringByMachine(this.mMachineNumber);
            }
            this.mMatString = Material;

            this.buttonStandardVisible = false;
            this.buttonFromStandardVisible = false;

            this.findBattenID(sourfaceID);
        }

        /// <summary>
        /// Same as the first constructor, but it also takes bShowBeams and hides the standard
        /// buttons. A negative sourfaceID simply leaves mBattenID at -1.
        /// </summary>
        internal PlankDlg(MDIParent parent, ValleyBoardParam plankParam, bool bShowBeams, 
            string Material, int sourfaceID) :
            base(parent)
        {

            InitializeComponent();
            this.mParam = plankParam.Clone();
            this.mbShowBeams = bShowBeams;
            if (Material.Length < 1)
            {
                Material = mMdiParent.project.MatDefs.GetMatStringByMachine(this.mMachineNumber);
            }
            this.mMatString = Material;

            this.buttonStandardVisible = false;
            this.buttonFromStandardVisible = false;

            this.findBattenID(sourfaceID);
        }
        #endregion Init Dialog
        /// <summary>
        /// Goes from the surface node to an ancestor bough via NODE_GetParentID, then collects that
        /// bough's IDs for type 80136; the first one found becomes mBattenID. Any exception is
        /// swallowed, so mBattenID keeps its previous value.
        /// </summary>
        private void findBattenID(int sourfaceID)
        {
            try
            {
                if (sourfaceID < 0) return;

                int parentBougthID = this.ProjectTree().NODE_GetParentID(sourfaceID, 2);

                MCppLink.longArrayW arrBattenID = this.ProjectTree().BOUGH_GetTreeIDArray(parentBougthID, 80136, 80136);


                if (arrBattenID.Count > 0)
                {
                    this.mBattenID = arrBattenID.ItemVal(0);
                }
            }
            catch (Exception)
            {
            }
        }

        #region Dispose

        /// <summary>
        /// Overwrite of the virtual Dispose method
        /// Releases all resources used by this object
        /// </summary>
        /// <param name="disposing">false: call from the destructor; true: explicitly call</param>

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // ermöglicht die Freigabe untergeordneter Komponenten 
                if ((components != null))
                    components.Dispose();
            }

            base.Dispose(disposing);          // release parent class
        }
        #endregion Dispose

        #region Vom Windows Form Designer generierter Code

        //////////////////////////////////////////////////////////////////////
        /// <summary> Required designer variable. </summary>
        private System.ComponentModel.IContainer components;

        private beaverSketch.SketchCrtl sketchCrtlPlank;
        private DoubleEdit.DoubleBox doubleBoxThickness;
        private System.Windows.Forms.Label labelThickness;
        private DoubleEdit.DoubleBox doubleBoxEditionHeight;
        private System.Windows.Forms.Label labelEditionHeight;
        private System.Windows.Forms.Label label1;
        private DoubleEdit.DoubleBox doubleBoxSpread;
        private System.Windows.Forms.Label labelSpread;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblMatName;
        private System.Windows.Forms.PictureBox picBoxMatPreview;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbCutAlong;
        private DevComponents.DotNetBar.ButtonX btnChangeMat;
        private DevComponents.DotNetBar.ButtonX btnEditionHeightFromOKL;
        private DevComponents.DotNetBar.Controls.GroupPanel gpSetEditionHeight;
        private DevComponents.DotNetBar.ButtonX btnEditionHeightFromUKK;
        private DevComponents.DotNetBar.ButtonX btnEditionHeightFromOKK;

        //////////////////////////////////////////////////////////////////////
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PlankDlg));
            this.sketchCrtlPlank = new beaverSketch.SketchCrtl();
            this.doubleBoxSpread = new DoubleEdit.DoubleBox();
            this.labelSpread = new System.Windows.Forms.Label();
            this.doubleBoxThickness = new DoubleEdit.DoubleBox();
            this.labelThickness = new System.Windows.Forms.Label();
            this.doubleBoxEditionHeight = new DoubleEdit.DoubleBox();
            this.labelEditionHeight = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lblMatName = new System.Windows.Forms.Label();
            this.picBoxMatPreview = new System.Windows.Forms.PictureBox();
            this.cbCutAlong = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.btnChangeMat = new DevComponents.DotNetBar.ButtonX();
            this.btnEditionHeightFromOKL = new DevComponents.DotNetBar.ButtonX();
            this.gpSetEditionHeight = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.btnEditionHeightFromOKK = new DevComponents.DotNetBar.ButtonX();
            this.btnEditionHeightFromUKK = new DevComponents.DotNetBar.ButtonX();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxMatPreview)).BeginInit();
            this.gpSetEditionHeight.SuspendLayout();
            this.SuspendLayout();
            // 
            // sketchCrtlPlank
            // 
            this.sketchCrtlPlank.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.sketchCrtlPlank, "sketchCrtlPlank");
            this.sketchCrtlPlank.Name = "sketchCrtlPlank";
            // 
            // doubleBoxSpread
            // 
            this.doubleBoxSpread.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxSpread.decimalPlaces = 0;
            this.doubleBoxSpread.dValue = 0D;
            resources.ApplyResources(this.doubleBoxSpread, "doubleBoxSpread");
            this.doubleBoxSpread.MeasureTyp = DoubleEdit.eMeasureTyp.Meter;
            this.doubleBoxSpread.Name = "doubleBoxSpread";
            this.doubleBoxSpread.Leave += new System.EventHandler(this.doubleBoxSpread_Leave);
            // 
            // labelSpread
            // 
            resources.ApplyResources(this.labelSpread, "labelSpread");
            this.labelSpread.Name = "labelSpread";
            // 
            // doubleBoxThickness
            // 
            this.doubleBoxThickness.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxThickness.decimalPlaces = 0;
            this.doubleBoxThickness.dValue = 0D;
            resources.ApplyResources(this.doubleBoxThickness, "doubleBoxThickness");
            this.doubleBoxThickness.MeasureTyp = DoubleEdit.eMeasureTyp.Meter;
            this.doubleBoxThickness.Name = "doubleBoxThickness";
            this.doubleBoxThickness.Leave += new System.EventHandler(this.doubleBoxThickness_Leave);
            // 
            // labelThickness
            // 
            resources.ApplyResources(this.labelThickness, "labelThickness");
            this.labelThickness.Name = "labelThickness";
            // 
            // doubleBoxEditionHeight
            // 
            this.doubleBoxEditionHeight.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxEditionHeight.decimalPlaces = 0;
            this.doubleBoxEditionHeight.dValue = 0D;
            resources.ApplyResources(this.doubleBoxEditionHeight, "doubleBoxEditionHeight");
            this.doubleBoxEditionHeight.MeasureTyp = DoubleEdit.eMeasureTyp.Meter;
            this.doubleBoxEditionHeight.Name = "doubleBoxEditionHeight";
            this.doubleBoxEditionHeight.Leave += new System.EventHandler(this.doubleBoxEditionHeight_Leave);
            // 
            // labelEditionHeight
            // 
            resources.ApplyResources(this.labelEditionHeight, "labelEditionHeight");
            this.labelEditionHeight.Name = "labelEditionHeight";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // lblMatName
            // 
            resources.ApplyResources(this.lblMatName, "lblMatName");
            this.lblMatName.Name = "lblMatName";
            // 
            // picBoxMatPreview
            // 
            resources.ApplyResources(this.picBoxMatPreview, "picBoxMatPreview");
            this.picBoxMatPreview.Name = "picBoxMatPreview";
            this.picBoxMatPreview.TabStop = false;
            // 
            // cbCutAlong
            // 
            this.cbCutAlong.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.cbCutAlong, "cbCutAlong");
            this.cbCutAlong.Name = "cbCutAlong";
            this.cbCutAlong.CheckedChanged += new System.EventHandler(this.cbCutAlong_CheckedChanged);
            // 
            // btnChangeMat
            // 
            this.btnChangeMat.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnChangeMat.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.btnChangeMat, "btnChangeMat");
            this.btnChangeMat.Name = "btnChangeMat";
            this.btnChangeMat.Click += new System.EventHandler(this.btnChangeMat_Click);
            // 
            // btnEditionHeightFromOKL
            // 
            this.btnEditionHeightFromOKL.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnEditionHeightFromOKL.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.btnEditionHeightFromOKL, "btnEditionHeightFromOKL");
            this.btnEditionHeightFromOKL.Name = "btnEditionHeightFromOKL";
            this.btnEditionHeightFromOKL.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnEditionHeightFromOKL.Tag = "OKL";
            this.btnEditionHeightFromOKL.Click += new System.EventHandler(this.btnEditionHeightFrom_Click);
            // 
            // gpSetEditionHeight
            // 
            this.gpSetEditionHeight.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpSetEditionHeight.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gpSetEditionHeight.Controls.Add(this.btnEditionHeightFromOKK);
            this.gpSetEditionHeight.Controls.Add(this.btnEditionHeightFromUKK);
            this.gpSetEditionHeight.Controls.Add(this.btnEditionHeightFromOKL);
            resources.ApplyResources(this.gpSetEditionHeight, "gpSetEditionHeight");
            this.gpSetEditionHeight.Name = "gpSetEditionHeight";
            // 
            // 
            // 
            this.gpSetEditionHeight.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2;
            this.gpSetEditionHeight.Style.BackColorGradientAngle = 90;
            this.gpSetEditionHeight.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground;
            this.gpSetEditionHeight.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpSetEditionHeight.Style.BorderBottomWidth = 1;
            this.gpSetEditionHeight.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBorder;
            this.gpSetEditionHeight.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpSetEditionHeight.Style.BorderLeftWidth = 1;
            this.gpSetEditionHeight.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpSetEditionHeight.Style.BorderRightWidth = 1;
            this.gpSetEditionHeight.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpSetEditionHeight.Style.BorderTopWidth = 1;
            this.gpSetEditionHeight.Style.CornerDiameter = 4;
            this.gpSetEditionHeight.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpSetEditionHeight.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedText;
            this.gpSetEditionHeight.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.gpSetEditionHeight.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.gpSetEditionHeight.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // btnEditionHeightFromOKK
            // 
            this.btnEditionHeightFromOKK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnEditionHeightFromOKK.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.btnEditionHeightFromOKK, "btnEditionHeightFromOKK");
            this.btnEditionHeightFromOKK.Name = "btnEditionHeightFromOKK";
            this.btnEditionHeightFromOKK.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnEditionHeightFromOKK.Tag = "OKK";
            this.btnEditionHeightFromOKK.Click += new System.EventHandler(this.btnEditionHeightFrom_Click);
            // 
            // btnEditionHeightFromUKK
            // 
            this.btnEditionHeightFromUKK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnEditionHeightFromUKK.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.btnEditionHeightFromUKK, "btnEditionHeightFromUKK");
            this.btnEditionHeightFromUKK.Name = "btnEditionHeightFromUKK";
            this.btnEditionHeightFromUKK.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnEditionHeightFromUKK.Tag = "UKK";
            this.btnEditionHeightFromUKK.Click += new System.EventHandler(this.btnEditionHeightFrom_Click);
            // 
            // PlankDlg
            // 
            resources.ApplyResources(this, "$this");
            this.buttonCancelVisible = true;
            this.buttonFromStandardVisible = true;
            this.buttonStandardVisible = true;
            this.Controls.Add(this.gpSetEditionHeight);
            this.Controls.Add(this.btnChangeMat);
            this.Controls.Add(this.cbCutAlong);
            this.Controls.Add(this.picBoxMatPreview);
            this.Controls.Add(this.lblMatName);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.doubleBoxEditionHeight);
            this.Controls.Add(this.labelEditionHeight);
            this.Controls.Add(this.sketchCrtlPlank);
            this.Controls.Add(this.doubleBoxSpread);
            this.Controls.Add(this.labelSpread);
            this.Controls.Add(this.doubleBoxThickness);
            this.Controls.Add(this.labelThickness);
            this.Controls.Add(this.label2);
            this.DoubleBuffered = true;
            this.Name = "PlankDlg";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.PlankDlg_Load);
            this.Controls.SetChildIndex(this.label2, 0);
            this.Controls.SetChildIndex(this.labelThickness, 0);
            this.Controls.SetChildIndex(this.doubleBoxThickness, 0);
            this.Controls.SetChildIndex(this.labelSpread, 0);
            this.Controls.SetChildIndex(this.doubleBoxSpread, 0);
            this.Controls.SetChildIndex(this.sketchCrtlPlank, 0);
            this.Controls.SetChildIndex(this.labelEditionHeight, 0);
            this.Controls.SetChildIndex(this.doubleBoxEditionHeight, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.lblMatName, 0);
            this.Controls.SetChildIndex(this.picBoxMatPreview, 0);
            this.Controls.SetChildIndex(this.cbCutAlong, 0);
            this.Controls.SetChildIndex(this.btnChangeMat, 0);
            this.Controls.SetChildIndex(this.gpSetEditionHeight, 0);
            ((System.ComponentModel.ISupportInitialize)(this.picBoxMatPreview)).EndInit();
            this.gpSetEditionHeight.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #region Methoden

        /// <summary>
        /// Returns a fresh clone on each read, so a caller changing the result cannot alter the
        /// dialog's state, nor the dialog the caller's copy.
        /// </summary>
        public ValleyBoardParam param
        {
            get
            {
                return mParam.Clone();
            }
        }
        public string Material
        {
            get
            {
                return this.mMatString;
            }
        }

        /// <summary>
        /// Each DoubleBox gets its own SketchCrtl and is then registered on sketchCrtlPlank with
        /// its label at fixed coordinates. Controls are filled before ShowBeam draws the first
        /// preview, and any error is logged rather than thrown.
        /// </summary>
        private void PlankDlg_Load(object sender, System.EventArgs e)
        {
            try
            {
                doubleBoxEditionHeight.sketchObj = new beaverSketch.SketchCrtl();
                doubleBoxSpread.sketchObj = new beaverSketch.SketchCrtl();
                doubleBoxThickness.sketchObj = new beaverSketch.SketchCrtl();

                sketchCrtlPlank.AddElem(doubleBoxEditionHeight, 250, 345, 12, labelEditionHeight);
                sketchCrtlPlank.AddElem(doubleBoxSpread, 57, 344, 12, labelSpread);
                sketchCrtlPlank.AddElem(doubleBoxThickness, 139, 319, 12, labelThickness);

                InitControls();

                ShowBeam();
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
            }
        }
        /// <summary>
        /// Returns at once when the base-class host flag is set; otherwise it clears the view's
        /// boxes and running objects and rebuilds them from mParam. When mbShowBeams is false or
        /// GetTree yields null, the view is only cleared and refreshed.
        /// </summary>
        private void ShowBeam()
        {
            try
            {
                if (this.mIsCalledFromNemetschek)
                {
                    return;
                }

                mMdiParent.view.ClearBoxes();
                mMdiParent.view.ClearRunningObjs();

                int parentID = -1;

                MCppLink.NCTreeStructW tree = this.mParam.GetTree(out parentID);

                if (this.mbShowBeams && tree != null)
                {
                    // SOLID_Compute must succeed before SOLID_CollectionCreate reports how many
                    // solids exist; each index from 0 to that count minus one is turned into a
                    // display object.
                    if (tree.SOLID_Compute(0))
                    {
                        int nCous = tree.SOLID_CollectionCreate(0);
                        if (nCous > 0)
                        {                       
                            for (int i = 0; i < nCous; i++)
                            {
                                BeaverDll.View3D.XModel.MBaseObj base0 =
                                    BeaverDll.View3D.XModel.MBaseObj.CreateFromSolid(tree, i);

                                if (base0 != null)
                                {
                                    base0.mBoxTyp = BeaverDll.eBoxTypes.eBT_SimpleDisplay;
                                    // Each solid is shown as a simple display box with material
                                    // item 0; objects that CreateFromSolid returns as null are
                                    // skipped.
                                    base0.mMaterialItem = 0;
                                    mMdiParent.D3DModelCache.boxCollection.Add(base0);
                                }
                            }
                        }                        
                    }
                }

                mMdiParent.view.RefreshBoxes();
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
            }
        }
        /// <summary>
        /// Copies mParam into the controls. Setting cbCutAlong.Checked may raise CheckedChanged,
        /// but the value then equals mParam.mCutAlong, so that handler neither writes nor redraws.
        /// </summary>
        private void InitControls()
        {
            try
            {
                doubleBoxEditionHeight.dValue = this.mParam.mEditionHeight;
                doubleBoxSpread.dValue = this.mParam.mSpread;
                doubleBoxThickness.dValue = this.mParam.mThickness;
                cbCutAlong.Checked = this.mParam.mCutAlong;

                // An empty material falls back by machine number: without the host flag through
                // MaterialDefaults.GetColorStringByMachine, with it through the project's
                // GetMatStringByMachine.
                if (this.mMatString.Length < 1)
                {
                    if (!this.mIsCalledFromNemetschek)
                    {
                        MaterialDefaults mat = new MaterialDefaults();
                        this.mMatString = mat.GetColorStringByMachine(this.mMachineNumber);
                    }
                    else
                    {
                        this.mMatString = this.mMdiParent.project.MatDefs.GetMatStringByMachine(this.mMachineNumber);
                    }
                }

                lblMatName.Text = mMatString;
                ViewManager.RefreshMaterialPreview(picBoxMatPreview, this.mMatString);
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
            }
        }
        /// <summary>
        /// Stores a clone so later edits in the dialog do not alter the saved default, and saves
        /// the material shown in lblMatName under mMachineNumber. Does nothing when defaultValues
        /// is null.
        /// </summary>
        protected override void SaveStandard()
        {
            if (defaultValues != null)
            {
                defaultValues.mPlankDlg = mParam.Clone();
                this.mMdiParent.project.MatDefs.SetMaterialByMachine(this.mMachineNumber, lblMatName.Text);
            }
        }
        /// <summary>
        /// Reloads the stored material and copies the default parameters into mParam through the
        /// ref argument, then refreshes the controls. ShowBeam is not called here, so the 3D
        /// preview keeps the old geometry until the next edit.
        /// </summary>
        protected override void FromStandard()
        {
            if (defaultValues != null)
            {
                this.mMatString = this.mMdiParent.project.MatDefs.GetMatStringByMachine(this.mMachineNumber);

                defaultValues.mPlankDlg.CopyValues(ref this.mParam);
                InitControls();
            }
        }

        /// <summary>
        /// Applies the value only when the box reports it valid and it differs from mParam by more
        /// than 0.001. With mThickness 24, entering 24.0005 changes nothing and skips the redraw;
        /// entering 25 stores 25 and calls ShowBeam.
        /// </summary>
        private void doubleBoxThickness_Leave(object sender, System.EventArgs e)
        {
            if (doubleBoxThickness.bValueOK == true && 
                System.Math.Abs(doubleBoxThickness.dValue - mParam.mThickness) > 0.001)
            {
                mParam.mThickness = doubleBoxThickness.dValue;
                ShowBeam();
            }

        }

        /// <summary>
        /// Same rule as the thickness handler, applied to mSpread.
        /// </summary>
        private void doubleBoxSpread_Leave(object sender, System.EventArgs e)
        {
            if (doubleBoxSpread.bValueOK == true &&
                System.Math.Abs(doubleBoxSpread.dValue - mParam.mSpread) > 0.001)
            {
                mParam.mSpread = doubleBoxSpread.dValue;
                ShowBeam();
            }
        }

        /// <summary>
        /// Same rule, applied to mEditionHeight; btnEditionHeightFrom_Click also calls it directly
        /// with null arguments.
        /// </summary>
        private void doubleBoxEditionHeight_Leave(object sender, System.EventArgs e)
        {
            if (doubleBoxEditionHeight.bValueOK == true &&
                System.Math.Abs(doubleBoxEditionHeight.dValue - mParam.mEditionHeight) > 0.001)
            {
                mParam.mEditionHeight = doubleBoxEditionHeight.dValue;
                ShowBeam();
            }
        }

        /// <summary>
        /// Redraws only on a real change, which keeps InitControls from triggering a second
        /// preview.
        /// </summary>
        private void cbCutAlong_CheckedChanged(object sender, System.EventArgs e)
        {
            if (mParam.mCutAlong != cbCutAlong.Checked)
            {
                mParam.mCutAlong = cbCutAlong.Checked;
                ShowBeam();
            }
        }

        /// <summary>
        /// Hides the dialog by setting Opacity to 0 while the material command runs, and reads its
        /// result right after construction. On OK the short material name goes into both mMatString
        /// and lblMatName and the preview image is refreshed. Opacity is set again on every path,
        /// including after an exception.
        /// </summary>
        private void btnChangeMat_Click(object sender, System.EventArgs e)
        {
            try
            {
                this.Opacity = 0;

                Commands.Material.CmdInitSetMaterial cmd =
                 new Commands.Material.CmdInitSetMaterial(mMdiParent, true, lblMatName.Text, this.mIsCalledFromNemetschek);

                if (cmd.GetDialogResult == System.Windows.Forms.DialogResult.OK)
                {
                    lblMatName.Text = mMatString = cmd.msMatNameKurz; ;
                    ViewManager.RefreshMaterialPreview(picBoxMatPreview, cmd.msMatNameKurz);

                    this.Opacity = 100;
                }
                else
                {
                    this.Opacity = 100;
                }
            }
            catch (System.Exception ex)
            {
                this.Opacity = 100;
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Makes mBattenID the current tree node, then derives the edition height from its
        /// attributes according to the sender's Tag. With BattenWidth 30, RoofDistance 50 and ThSub
        /// 20: OKL gives 30 + 50 = 80, OKK gives 50, UKK gives 50 − 20 = 30. A non-numeric
        /// attribute makes double.Parse throw, and the error is logged.
        /// </summary>
        private void btnEditionHeightFrom_Click(object sender, System.EventArgs e)
        {
            try
            {
                DevComponents.DotNetBar.ButtonX buttonSender = sender as DevComponents.DotNetBar.ButtonX;
                if (buttonSender == null) return;

                double computedEditonHeight = 0;
               
                this.ProjectTree().NODE_SetAsCurrent(mBattenID);
               

                // A Tag matching none of the three cases leaves the computed height at 0.
                switch (buttonSender.Tag.ToString())
                {
                    case "OKL":

                        MCppLink.AttributeW attribBattenWidth = this.ProjectTree().NODE_AttribGet("BattenWidth");
                        MCppLink.AttributeW attribRoofDistance = this.ProjectTree().NODE_AttribGet("RoofDistance");

                        computedEditonHeight = double.Parse(attribBattenWidth.cVal) + double.Parse(attribRoofDistance.cVal);
                        break;

                    case "OKK":

                        computedEditonHeight = double.Parse(this.ProjectTree().NODE_AttribGet("RoofDistance").cVal); ;
                        
                        break;

                    case "UKK":

                        computedEditonHeight = double.Parse(this.ProjectTree().NODE_AttribGet("RoofDistance").cVal) - double.Parse(this.ProjectTree().NODE_AttribGet("ThSub").cVal);
                        break;
                }

                // Writing dValue alone does not update mParam; the leave handler applies it, and
                // only if it differs by more than 0.001 from the current edition height.
                this.doubleBoxEditionHeight.dValue = computedEditonHeight;

                this.doubleBoxEditionHeight_Leave(null, null);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
        #endregion Methoden
    }
}
