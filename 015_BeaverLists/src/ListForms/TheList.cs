/*
 * Shows one project list of the chosen eListTypes in a single C1FlexGrid, built on the shared
 * BaseList behaviour. The constructors set the toolbar buttons, then finishConstruction stores the
 * list type in the grid's Tag and picks its context menu. ShowChild and RefreshGridFromToleranz
 * call GetDataTables, which uses a TableManager to build mBaseDataTable for the current list type
 * and shows or hides the sums checkbox. Excel export and print preview pass this one grid to the
 * export object or print document. For most list types, the preview is handed back to the base
 * class.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using System.Collections.Generic;
using C1.Win.C1FlexGrid;
using C1.C1PrintDocument;
using BeaverLists.CommonList;
using BeaverLists.DataSets;
using BeaverLists.Starting;
using BeaverLists.ListExports;

namespace BeaverLists.ListForms
{
    /// <summary>
    /// Summary description for TheList.
    /// </summary>
    public partial class TheList : BeaverLists.ListForms.BaseList
    {
        private System.Windows.Forms.Panel panelBack;
        private C1.Win.C1FlexGrid.C1FlexGrid mC1FlexGrid;
        private System.Windows.Forms.GroupBox grpBoxComps;
        private BeaverLists.CommonList.OptimizeManager mOptimizeMan;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblDebug;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        private object mOldEntry = 1;
        private List<object> mOldEntryMat = new List<object>();
        private int oldRowIdx;

        /// <summary>
        /// Designer-only constructor: it neither sets mListType nor calls finishConstruction, so
        /// the grid's Tag and context menu stay unset.
        /// </summary>
        public TheList()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// Buttons 0 to 4 are always disabled here. Shifters, wall components and roof tiles also
        /// disable buttons 5 and 6.
        /// </summary>
        public TheList(ListMDI parent, ListProjekt theProject, eListTypes typ)
            : base(parent, theProject, typ)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // finishConstruction reads mListType, so it must be set before that call.
            mListType = typ;
            SetIndividualToolbarBarButtonsEnabled(new int[] { 0, 1, 2, 3, 4 }, false);

            switch (typ)
            {
                case eListTypes.shifters:
                case eListTypes.wallComp:
                case eListTypes.roofTiles:
                    SetIndividualToolbarBarButtonsEnabled(new int[] { 0, 1, 2, 3, 4, 5, 6 }, false);
                    break;
            }
            finishConstruction();
        }

        /// <summary>
        /// Constructor for lists tied to an optimizer. It enables buttons 0, 1, 2, 5 and 6 and does
        /// not touch buttons 3 and 4.
        /// </summary>
        public TheList(ListMDI parent, ListProjekt theProject, OptimizeManager opti, eListTypes typ)
            : base(parent, theProject, typ)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            mListType = typ;
            SetIndividualToolbarBarButtonsEnabled(new int[] { 0, 1, 2, 5, 6 }, true);

            // A null manager is allowed: the sawList branch of GetDataTables checks for it before
            // calling BeginSawList.
            mOptimizeMan = opti; //can be null
            finishConstruction();
        }

        // finishConstruction - makes constuction on two public constructors
        private void finishConstruction()
        {
            // Code that only holds the grid can read the list type back from its Tag.
            this.mC1FlexGrid.Tag = this.mListType; //write list type in tag

            // Only HRB401 lists get the limited context menu. Its profile-selection item reuses
            // the free-edit profile-selection handler, and every other list type gets no context
            // menu.
            if (mListType == eListTypes.HRB401)
            {
                mC1FlexGrid.ContextMenu = contextMenuLimited;
                menuItemLimitedProfSel.Click += new EventHandler(menuItemFreeEditProfSel_Click);
            }
            else this.mC1FlexGrid.ContextMenu = null;

            // The debug label is hidden for every list type.
            lblDebug.Visible = false;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit dispose, not during
            // finalization.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }


        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TheList));
            this.panelBack = new System.Windows.Forms.Panel();
            this.grpBoxComps = new System.Windows.Forms.GroupBox();
            this.lblDebug = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.mC1FlexGrid = new C1.Win.C1FlexGrid.C1FlexGrid();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownDecimals)).BeginInit();
            this.panelBack.SuspendLayout();
            this.grpBoxComps.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mC1FlexGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // imageListToolBar
            // 
            this.imageListToolBar.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListToolBar.ImageStream")));
            this.imageListToolBar.Images.SetKeyName(0, "");
            this.imageListToolBar.Images.SetKeyName(1, "");
            this.imageListToolBar.Images.SetKeyName(2, "");
            this.imageListToolBar.Images.SetKeyName(3, "");
            this.imageListToolBar.Images.SetKeyName(4, "");
            this.imageListToolBar.Images.SetKeyName(5, "");
            this.imageListToolBar.Images.SetKeyName(6, "setSolutionMark.ico");
            this.imageListToolBar.Images.SetKeyName(7, "Warning.ico");
            // 
            // toolTipList
            // 
            this.toolTipList.SetToolTip(this.dblBoxCutOff, resources.GetString("dblBoxCutOff.ToolTip"));
            this.toolTipList.SetToolTip(this.dblBoxTol, resources.GetString("dblBoxTol.ToolTip"));
            // 
            // panelBack
            // 
            resources.ApplyResources(this.panelBack, "panelBack");
            this.panelBack.Controls.Add(this.grpBoxComps);
            this.panelBack.Name = "panelBack";
            // 
            // grpBoxComps
            // 
            this.grpBoxComps.Controls.Add(this.lblDebug);
            this.grpBoxComps.Controls.Add(this.label1);
            this.grpBoxComps.Controls.Add(this.mC1FlexGrid);
            resources.ApplyResources(this.grpBoxComps, "grpBoxComps");
            this.grpBoxComps.Name = "grpBoxComps";
            this.grpBoxComps.TabStop = false;
            // 
            // lblDebug
            // 
            resources.ApplyResources(this.lblDebug, "lblDebug");
            this.lblDebug.BackColor = System.Drawing.SystemColors.Info;
            this.lblDebug.Name = "lblDebug";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // mC1FlexGrid
            // 
            this.mC1FlexGrid.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            this.mC1FlexGrid.AllowMerging = C1.Win.C1FlexGrid.AllowMergingEnum.Spill;
            this.mC1FlexGrid.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
            this.mC1FlexGrid.BackColor = System.Drawing.Color.OldLace;
            resources.ApplyResources(this.mC1FlexGrid, "mC1FlexGrid");
            this.mC1FlexGrid.ForeColor = System.Drawing.Color.DarkSlateGray;
            this.mC1FlexGrid.Name = "mC1FlexGrid";
            this.mC1FlexGrid.Rows.Count = 8;
            this.mC1FlexGrid.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("mC1FlexGrid.Styles"));
            this.mC1FlexGrid.BeforeMouseDown += new C1.Win.C1FlexGrid.BeforeMouseDownEventHandler(this.mC1FlexGrid_BeforeMouseDown);
            this.mC1FlexGrid.SelChange += new System.EventHandler(this.mC1FlexGrid_SelChange);
            this.mC1FlexGrid.BeforeEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.mC1FlexGrid_BeforeEdit);
            this.mC1FlexGrid.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.mC1FlexGrid_AfterEdit);
            this.mC1FlexGrid.CellButtonClick += new C1.Win.C1FlexGrid.RowColEventHandler(this.mC1FlexGrid_CellButtonClick);
            this.mC1FlexGrid.DoubleClick += new System.EventHandler(this.mC1FlexGrid_DoubleClick);
            this.mC1FlexGrid.KeyDown += new System.Windows.Forms.KeyEventHandler(this.mC1FlexGrid_KeyDown);
            // 
            // TheList
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.panelBack);
            this.Name = "TheList";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.TheList_FormClosing);
            this.Controls.SetChildIndex(this.panelBack, 0);
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownDecimals)).EndInit();
            this.panelBack.ResumeLayout(false);
            this.grpBoxComps.ResumeLayout(false);
            this.grpBoxComps.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mC1FlexGrid)).EndInit();
            this.ResumeLayout(false);

        }



        /// <summary>
        /// Returns a new one-element array on each call, so callers can change the array without
        /// affecting the form.
        /// </summary>
        public override C1.Win.C1FlexGrid.C1FlexGrid[] MyGrids
        {
            get { return new C1.Win.C1FlexGrid.C1FlexGrid[] { this.mC1FlexGrid }; }
        }

        /// <summary>
        /// The tables are fetched the same way whichever value reloadTables has. Any exception is
        /// logged to ListError rather than rethrown.
        /// </summary>
        public override void ShowChild(bool reloadTables)
        {
            try
            {
                if (reloadTables == false)
                {
                    GetDataTables();
                }
                else
                {
                    GetDataTables();
                }

                base.Show();
                // Saw lists hide the disconnect, sums and move buttons and turn on both sort
                // buttons. This runs after base.Show, so it overrides whatever state the base form
                // set while showing.
                if (mListType == eListTypes.sawList) 
                {
                    tbBtnDisCon.Visible = false;
                    checkBoxCreateSums.Visible = false;
                    tbBtnMoveDown.Visible = false;
                    tbBtnMoveUp.Visible = false;
                    tbBtnSortDescend.Enabled = true;
                    tbBtnAscend.Enabled = true;
                } //sawList

                // Puts keyboard focus on the grid, so grid key handling works at once.
                this.mC1FlexGrid.Focus();
            }           
            catch (Exception ex)
            {
                ListError.AddErrorToList(ex);
            }
        }

        public override eResult CreateExcelSheet(ExcelExport excel)
        {
            try
            {
                // The export API takes an array of grids, and this form has only one.
                C1.Win.C1FlexGrid.C1FlexGrid[] grids = new C1.Win.C1FlexGrid.C1FlexGrid[] { this.mC1FlexGrid };
                excel.CreateNewSheet(grids);
                return eResult.success;
            }
            catch (Exception ex)  
            {  
                ListError.AddErrorToList(ex); 
                // The failure is logged and reported as eResult.error instead of being thrown to
                // the caller.
                return eResult.error;
            }
        }

        public override eResult CreateExcelSheetOptimex(ExcelExport excel)
        {
            try
            {
                C1.Win.C1FlexGrid.C1FlexGrid[] grids = new C1.Win.C1FlexGrid.C1FlexGrid[] { this.mC1FlexGrid };
                // Same as CreateExcelSheet, but uses the Optimex sheet layout of the export
                // object.
                excel.CreateNewSheetOptimex(grids);
                return eResult.success;
            }
            catch (Exception ex)
            {
                ListError.AddErrorToList(ex);
                return eResult.error;
            }
        }

        public override void RefreshGridFromToleranz()
        {
            // The grid is cleared first, the tables are rebuilt, and then every grid is refilled
            // from the new tables.
            ClearGrid(this.mC1FlexGrid); 
            GetDataTables();
            FillAllDataGrids();
        }

        protected override bool On_SubTotalCheckedChanged(object sender, System.EventArgs e)
        {
            // With unsaved edits, the user must confirm before the grid is rebuilt. Answering No
            // falls through to the lines that restore the checkbox and return false.
            if (isChanged == true)
            {
                if (DialogResult.Yes == MessageBox.Show(mStrMan.FindStringByKey("ChangesGoBack"), mStrMan.FindStringByKey("Achtung"), MessageBoxButtons.YesNo))
                {
                    ClearGrid(this.mC1FlexGrid);
                    // The grid is formatted again before it is filled, because the sums setting
                    // can change its layout.
                    FormatGridByListType(mProject.ProjDefaults, this.mC1FlexGrid);
                    FillTimberTable();
                    isChanged = false;
                    return true;
                }
            }
            else
            {
                ClearGrid(this.mC1FlexGrid);
                FormatGridByListType(mProject.ProjDefaults, this.mC1FlexGrid);
                FillTimberTable();
                return true;
            }

            // Puts the checkbox back to the state it had before the click the user just declined.
            checkBoxCreateSums.Checked = !checkBoxCreateSums.Checked;
            return false;
        }

        /// <summary>
        /// Fills mBaseDataTable according to the list type. The opti and roofParts types, and any
        /// type not listed here, leave it unchanged. The saw list only tells the optimize manager
        /// to begin.
        /// </summary>
        protected override void GetDataTables()
        {
            try
            {
                // Start value passed by ref to FillTimberSawList87New. The value it comes back
                // with is not used afterwards.
                Int64 holzID = 0; 
                TableManager tblMan = new TableManager(mProject);


                switch (mListType)
                {
                    case eListTypes.opti:
                        break;
                    case eListTypes.sawList:
                        if (mOptimizeMan != null) //not for stand alone version
                        {
                            mOptimizeMan.BeginSawList();
                            checkBoxCreateSums.Visible = false;
                            checkBoxCreateSums.Enabled = false;
                        }
                        break;
                    case eListTypes.carpenter:
                        // The pairs collection is emptied before the timber saw list is built
                        // again, so old pairs don't carry over into the new result.
                        if (mProject.ID_And_SLI_Pos_Pairs != null)
                        {
                            mProject.ID_And_SLI_Pos_Pairs.Clear();
                        }
                        mBaseDataTable = tblMan.FillTimberSawList87New(ref holzID, mProject.ProjectInfo.mbLayer, true, 60, 20);
                        break;
                    case eListTypes.wallComp:
                        if (mProject.ID_And_SLI_Pos_Pairs != null)
                        {
                            mProject.ID_And_SLI_Pos_Pairs.Clear();
                            // The timber pass is run only to refill the pairs collection, and its
                            // table is thrown away. It is skipped when the collection is null.
                            tblMan.FillTimberSawList87New(ref holzID, mProject.ProjectInfo.mbLayer, false, 0, 0); //also for rest of building
                        }
                        mBaseDataTable = tblMan.FillWallComp87();
                        checkBoxCreateSums.Visible = false;
                        checkBoxCreateSums.Enabled = false;
                        break;
                    case eListTypes.shifters:
                        if (mProject.ID_And_SLI_Pos_Pairs != null)
                        {
                            mProject.ID_And_SLI_Pos_Pairs.Clear();
                            tblMan.FillTimberSawList87New(ref holzID, mProject.ProjectInfo.mbLayer, false, 0, 0); //also for rest of building
                        }
                        mBaseDataTable = tblMan.FillShifters87();
                        checkBoxCreateSums.Visible = false;
                        checkBoxCreateSums.Enabled = false;
                        break;
                    case eListTypes.steels:
                        mBaseDataTable = tblMan.FillSteelParts87(mProject.ProjectInfo.mbLayer);
                        checkBoxCreateSums.Visible = false;
                        checkBoxCreateSums.Enabled = false;
                        break;
                    case eListTypes.hardware:
                        mBaseDataTable = tblMan.FillHardwareParts87();
                        break;
                    case eListTypes.fittings:
                        mBaseDataTable = tblMan.FillFittingsParts87();
                        checkBoxCreateSums.Visible = false;
                        checkBoxCreateSums.Enabled = false;
                        break;
                    case eListTypes.threeDArea:
                        mBaseDataTable = tblMan.FillThreeDAreaParts();
                        break;
                    case eListTypes.roofTiles:
                        mBaseDataTable = tblMan.FillRoofTiles();
                        checkBoxCreateSums.Visible = false;
                        checkBoxCreateSums.Enabled = false;
                        break;
                    case eListTypes.roofParts:
                        break;
                    case eListTypes.coverList:
                        mBaseDataTable = tblMan.FillCoverList();
                        // Cover lists and wall lists show and enable the sums checkbox. Several
                        // other types hide it, and types that set neither leave it as it was.
                        checkBoxCreateSums.Visible = true;
                        checkBoxCreateSums.Enabled = true;
                        break;
                    case eListTypes.wallList:
                        mBaseDataTable = tblMan.FillWallList();
                        checkBoxCreateSums.Visible = true;
                        checkBoxCreateSums.Enabled = true;
                        break;
                    case eListTypes.areaList:
                        mBaseDataTable = tblMan.FillAreaListParts();
                        break;
                    
                }
            }
            catch (Exception ex)
            {
                ListError.AddErrorToList(ex);
            }
        }

        /// <summary>
        /// creates the print preview and is called from ListMDI
        /// </summary>
        /// <param name="prntDoc"></param>
        public override ListPrintPreview CreatePreview(C1.C1PrintDocument.C1PrintDocument prntDoc)
        {
            try
            {
                // Recorded before rendering, so the rendering code knows which list type is being
                // printed.
                mCurrentlyRenderedGrid = mListType;
                // Only these five list types are rendered by this form. Every other type goes to
                // BaseCreatePreview.
                if (mListType == eListTypes.threeDArea ||
                    mListType == eListTypes.fittings ||
                    mListType == eListTypes.steels ||
                    mListType == eListTypes.wallList ||
                    mListType == eListTypes.coverList)
                {
                
                    if (prntDoc == null)
                    {
                        return null;
                    }
                    mPrntDoc = prntDoc;
                    // The page events are attached before StartDoc so the first page also gets
                    // setup and a header. They are detached after EndDoc.
                    SetDocumentEvents();

                    // Print defaults are read for this list type from the project's XML settings.
                    this.mDefaultsObj = new ListPrintingDefaultsObject(mListType, mProject.ProjDefaults.XmlMan);
                 
                    mPrntDoc.StartDoc();

                    this.RenderTableFromGrid(mPrntDoc);

                    mPrntDoc.EndDoc();
                    ResetDocumentEvents();
                    return ShowSinglePrintPreview(mPrntDoc);
                }
                else return base.BaseCreatePreview(prntDoc);
            }
            catch (Exception ex)  
            {  
                ListError.AddErrorToList(ex); 
                // If anything fails, the error is logged and null is returned, the same result as
                // a missing print document.
                return null;
            }
        }

        protected override C1FlexGrid GetMyFexGrid(eListTypes renderGridTyp)
        {
            // Ignores renderGridTyp, because this form has only one grid to render.
            return mC1FlexGrid;
        }

        protected override void mPrntDoc_NewPageSetup(C1.C1PrintDocument.C1PrintDocument sender, C1.C1PrintDocument.NewPageSetupEventArgs e)
        {
            try
            {
                // Page setup is left entirely to the base class. Errors are logged so a single
                // page fault doesn't abort printing.
                base.DocumentStartsNewPage(sender);
            }
            catch (Exception ex)
            {
                ListError.AddErrorToList(ex);
            }
        }

        protected override void mPrntDoc_NewPageStarted(C1.C1PrintDocument.C1PrintDocument sender, C1.C1PrintDocument.NewPageStartedEventArgs e)
        {
            try
            {
                // A null document is skipped. Otherwise the column header is drawn again at the
                // top of each new page.
                if (sender == null) return;
                this.RenderListColumnHeader(sender);
            }
            catch (Exception ex)
            {
                ListError.AddErrorToList(ex);
            }
        }
    }
}
