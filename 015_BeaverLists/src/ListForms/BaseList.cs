/*
 * Serves as the common MDI child window for the list forms: a top panel holds the tolerance,
 * cut-off and decimals inputs, a sort/insert toolbar and a sums checkbox, and a bottom panel holds
 * a close button. It also formats C1FlexGrid grids and turns them into C1PrintDocument render
 * tables with page headers (logo, address, project description), page-number footers and scaled
 * column widths. The virtual hooks here have stub bodies that return false, true, null or an error
 * result, and overriding forms supply loading, grid rendering, exports and page events. Printing
 * runs through BaseCreatePreview, which attaches page events, lets RenderTableFromGrid fill the
 * document, detaches them and opens a preview. Values edited in the top boxes are written back
 * into the shared project object and trigger RefreshGridFromToleranz. The window title doubles as
 * the key for the parent's menu entry.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using System.IO;
using System;

using BeaverLists.CommonList;
using BeaverLists.Starting;
using BeaverLists.Printing;
using BeaverLists.ListExports;
using BeaverLists.ListRender;
using C1.Win.C1FlexGrid;
using C1.C1PrintDocument;

using BeaverDll.Common;

namespace BeaverLists.ListForms
{
    public class BaseList : Form
    {
        /// <summary>
        /// Static, so one value is shared by every list window; nothing in this class reads it.
        /// </summary>
        protected static bool emptyColsNotVisible = true;

        /// <summary>
        /// Exposed through LoadingFinish; nothing in this class assigns it, so it stays false
        /// unless an overriding form sets it.
        /// </summary>
        protected bool          mbLoadisFinished;
        protected DataTable     mBaseDataTable;
        /// <summary>
        /// mListType drives titles, control visibility, landscape choice and printing defaults, and
        /// it defaults to sawList when the form is built without a project. mCurrentlyRenderedGrid
        /// picks the grid that CreateListColumnHeader asks GetMyFexGrid for.
        /// </summary>
        protected eListTypes    mListType = eListTypes.sawList, mCurrentlyRenderedGrid;
        /// <summary>
        /// Set by BaseCreatePreview before the page events are attached; SetDocumentEvents and
        /// ResetDocumentEvents do nothing while it is null.
        /// </summary>
        protected C1PrintDocument mPrntDoc;
        protected ListProjekt   mProject;
        /// <summary>
        /// Taken from the project's StringMan in the constructor; it stays null when the form is
        /// built without a project, and every caption lookup that uses it then fails.
        /// </summary>
        protected ListsStringManager mStrMan;
        /// <summary>
        /// Rebuilt for every preview from the list type and the project's XmlMan.
        /// </summary>
        protected BasePrintingDefaultsObj mDefaultsObj;
        public eRenderGrid      mCurrentRenderGrid = eRenderGrid.nothing;
        /// <summary>
        /// Owning MDI window; used for the menu entries, the preview window and loading saved
        /// projects. Load, Activated and Close handling check it for null, but AddMenuItem and
        /// ChildCheckMenuItem call it directly.
        /// </summary>
        protected ListMDI       mParentListMdi;

        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Panel panelBot;
        private System.Windows.Forms.Panel panelToolBarTop;
        private System.Windows.Forms.ToolBar toolBarSortAndInsert;
        protected System.Windows.Forms.ToolBarButton tbBtnInsertEnd;
        protected System.Windows.Forms.ToolBarButton tbBtnInsertAt;
        protected System.Windows.Forms.ToolBarButton tbBtnDeleteAt;
        protected System.Windows.Forms.ToolBarButton tbBtnMoveDown;
        protected System.Windows.Forms.ToolBarButton tbBtnMoveUp;
        protected System.Windows.Forms.ToolBarButton tbBtnSortDescend;
        protected System.Windows.Forms.ToolBarButton tbBtnAscend;
        protected System.Windows.Forms.ToolBarButton tbBtnDisCon;
        protected System.Windows.Forms.ImageList imageListToolBar;
        protected DoubleEdit.DoubleBox dblBoxCutOff;
        protected DoubleEdit.DoubleBox dblBoxTol;
        protected System.Windows.Forms.Label lblCutOff;
        protected System.Windows.Forms.Label lblTol;
        protected System.Windows.Forms.ToolTip toolTipList;
        protected System.Windows.Forms.Label lblDecimals;
        protected System.Windows.Forms.MenuItem menuItemAddLine;
        protected System.Windows.Forms.MenuItem menuItemDelLine;
        protected System.Windows.Forms.MenuItem menuItemInsertLine;
        protected System.Windows.Forms.ContextMenu contextMenuFreeEdit;
        protected System.Windows.Forms.ContextMenu contextMenuLimited;
        protected System.Windows.Forms.MenuItem menuItemFreeEditProfSel;
        protected System.Windows.Forms.MenuItem menuItemLimitedProfSel;
        public NumericUpDown numUpDownDecimals;
        protected CheckBox checkBoxCreateSums;
        private IContainer components = null;

        #region *** Construktor Destruktor ***
        /// <summary>
        /// Parameterless constructor that only builds the controls; with no project or parent the
        /// form has no string manager and does no loading.
        /// </summary>
        public BaseList()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Builds the controls, then, only when both parent and project are given, stores them,
        /// makes the form an MDI child and loads the project's tolerance, cut-off and decimals into
        /// the top boxes with all of them disabled (the false argument).
        /// </summary>
        public BaseList(ListMDI parent, ListProjekt proj, eListTypes typ)
        {
            InitializeComponent();
            try
            {
                // A failure to set the font is only logged, so construction goes on.
                this.numUpDownDecimals.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F,
                System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            }
            catch (Exception ex)
            {
                ListError.AddErrorToList(ex);
            }

            if (parent != null && proj != null)
            {
                mParentListMdi = parent;
                mProject = proj;
                mStrMan = mProject.StringMan;
                mListType = typ;
                this.MdiParent = parent;

                // The tolerance and cut-off read from ProjectInfo are passed straight back, and
                // SetLabelsAndDoubleBoxesVisibleAndValues writes them into ProjectInfo again, so
                // the project values are unchanged by this call.
                SetLabelsAndDoubleBoxesVisibleAndValues(false, mProject.ProjectInfo.mdCalcTol, mProject.ProjectInfo.mdCalcAddLen,
                    mProject.ProjDefaults.DecimalPoints, mListType);
            }
        }

        /// <summary>
        /// Lets outside code switch off the sums checkbox; no matching call in this class turns it
        /// back on except SetNumUpDownVisible.
        /// </summary>
        public void setcheckBoxCreateSumsEnabledFalse()
        {
            checkBoxCreateSums.Enabled = false;
        }
        /// <summary>
        /// Disables only the button held in tbBtnDisCon, whatever its position in the toolbar.
        /// </summary>
        public void tbBtnDisConEnabledFalse()
        {
            tbBtnDisCon.Enabled = false;
        }

        /// <summary>
        /// Disposes the components container, which owns the image list and tooltip created in
        /// InitializeComponent, before the base form disposal.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Builds and wires the controls: sizes, texts and positions come from the form's
        /// resources, the decimals box is limited to 1 through 5 with a start value of 2, and the
        /// sums checkbox starts checked. The toolbar buttons are added in a fixed order with images
        /// from imageListToolBar, which SetIndividualToolbarBarButtonsEnabled matches by image
        /// index. The two context menus are created but not attached to any control here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BaseList));
            this.btnClose = new System.Windows.Forms.Button();
            this.panelBot = new System.Windows.Forms.Panel();
            this.panelToolBarTop = new System.Windows.Forms.Panel();
            this.checkBoxCreateSums = new System.Windows.Forms.CheckBox();
            this.numUpDownDecimals = new System.Windows.Forms.NumericUpDown();
            this.lblDecimals = new System.Windows.Forms.Label();
            this.lblTol = new System.Windows.Forms.Label();
            this.lblCutOff = new System.Windows.Forms.Label();
            this.dblBoxTol = new DoubleEdit.DoubleBox();
            this.dblBoxCutOff = new DoubleEdit.DoubleBox();
            this.toolBarSortAndInsert = new System.Windows.Forms.ToolBar();
            this.tbBtnInsertEnd = new System.Windows.Forms.ToolBarButton();
            this.tbBtnInsertAt = new System.Windows.Forms.ToolBarButton();
            this.tbBtnDeleteAt = new System.Windows.Forms.ToolBarButton();
            this.tbBtnMoveDown = new System.Windows.Forms.ToolBarButton();
            this.tbBtnMoveUp = new System.Windows.Forms.ToolBarButton();
            this.tbBtnAscend = new System.Windows.Forms.ToolBarButton();
            this.tbBtnSortDescend = new System.Windows.Forms.ToolBarButton();
            this.tbBtnDisCon = new System.Windows.Forms.ToolBarButton();
            this.imageListToolBar = new System.Windows.Forms.ImageList(this.components);
            this.toolTipList = new System.Windows.Forms.ToolTip(this.components);
            this.contextMenuFreeEdit = new System.Windows.Forms.ContextMenu();
            this.menuItemAddLine = new System.Windows.Forms.MenuItem();
            this.menuItemInsertLine = new System.Windows.Forms.MenuItem();
            this.menuItemDelLine = new System.Windows.Forms.MenuItem();
            this.menuItemFreeEditProfSel = new System.Windows.Forms.MenuItem();
            this.contextMenuLimited = new System.Windows.Forms.ContextMenu();
            this.menuItemLimitedProfSel = new System.Windows.Forms.MenuItem();
            this.panelBot.SuspendLayout();
            this.panelToolBarTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownDecimals)).BeginInit();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // panelBot
            // 
            this.panelBot.Controls.Add(this.btnClose);
            resources.ApplyResources(this.panelBot, "panelBot");
            this.panelBot.Name = "panelBot";
            // 
            // panelToolBarTop
            // 
            this.panelToolBarTop.Controls.Add(this.checkBoxCreateSums);
            this.panelToolBarTop.Controls.Add(this.numUpDownDecimals);
            this.panelToolBarTop.Controls.Add(this.lblDecimals);
            this.panelToolBarTop.Controls.Add(this.lblTol);
            this.panelToolBarTop.Controls.Add(this.lblCutOff);
            this.panelToolBarTop.Controls.Add(this.dblBoxTol);
            this.panelToolBarTop.Controls.Add(this.dblBoxCutOff);
            this.panelToolBarTop.Controls.Add(this.toolBarSortAndInsert);
            resources.ApplyResources(this.panelToolBarTop, "panelToolBarTop");
            this.panelToolBarTop.Name = "panelToolBarTop";
            // 
            // checkBoxCreateSums
            // 
            this.checkBoxCreateSums.Checked = true;
            this.checkBoxCreateSums.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.checkBoxCreateSums, "checkBoxCreateSums");
            this.checkBoxCreateSums.Name = "checkBoxCreateSums";
            this.checkBoxCreateSums.Click += new System.EventHandler(this.checkBoxCreateSums_Click);
            // 
            // numUpDownDecimals
            // 
            resources.ApplyResources(this.numUpDownDecimals, "numUpDownDecimals");
            this.numUpDownDecimals.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.numUpDownDecimals.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numUpDownDecimals.Name = "numUpDownDecimals";
            this.numUpDownDecimals.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.numUpDownDecimals.ValueChanged += new System.EventHandler(this.numUpDownDecimals_ValueChanged);
            // 
            // lblDecimals
            // 
            resources.ApplyResources(this.lblDecimals, "lblDecimals");
            this.lblDecimals.Name = "lblDecimals";
            // 
            // lblTol
            // 
            resources.ApplyResources(this.lblTol, "lblTol");
            this.lblTol.Name = "lblTol";
            // 
            // lblCutOff
            // 
            resources.ApplyResources(this.lblCutOff, "lblCutOff");
            this.lblCutOff.Name = "lblCutOff";
            // 
            // dblBoxTol
            // 
            this.dblBoxTol.BackColor = System.Drawing.Color.White;
            this.dblBoxTol.decimalPlaces = 0;
            this.dblBoxTol.dValue = 0D;
            resources.ApplyResources(this.dblBoxTol, "dblBoxTol");
            this.dblBoxTol.MeasureTyp = DoubleEdit.eMeasureTyp.mmToleranz;
            this.dblBoxTol.Name = "dblBoxTol";
            this.toolTipList.SetToolTip(this.dblBoxTol, resources.GetString("dblBoxTol.ToolTip"));
            this.dblBoxTol.Leave += new System.EventHandler(this.dblBoxTol_Leave);
            // 
            // dblBoxCutOff
            // 
            this.dblBoxCutOff.BackColor = System.Drawing.Color.White;
            this.dblBoxCutOff.decimalPlaces = 0;
            this.dblBoxCutOff.dValue = 0D;
            resources.ApplyResources(this.dblBoxCutOff, "dblBoxCutOff");
            this.dblBoxCutOff.MeasureTyp = DoubleEdit.eMeasureTyp.mmToleranz;
            this.dblBoxCutOff.Name = "dblBoxCutOff";
            this.toolTipList.SetToolTip(this.dblBoxCutOff, resources.GetString("dblBoxCutOff.ToolTip"));
            this.dblBoxCutOff.Leave += new System.EventHandler(this.dblBoxCutOff_Leave);
            // 
            // toolBarSortAndInsert
            // 
            this.toolBarSortAndInsert.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
            this.tbBtnInsertEnd,
            this.tbBtnInsertAt,
            this.tbBtnDeleteAt,
            this.tbBtnMoveDown,
            this.tbBtnMoveUp,
            this.tbBtnAscend,
            this.tbBtnSortDescend,
            this.tbBtnDisCon});
            resources.ApplyResources(this.toolBarSortAndInsert, "toolBarSortAndInsert");
            this.toolBarSortAndInsert.ImageList = this.imageListToolBar;
            this.toolBarSortAndInsert.Name = "toolBarSortAndInsert";
            this.toolBarSortAndInsert.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBarSortAndInsert_ButtonClick);
            // 
            // tbBtnInsertEnd
            // 
            resources.ApplyResources(this.tbBtnInsertEnd, "tbBtnInsertEnd");
            this.tbBtnInsertEnd.Name = "tbBtnInsertEnd";
            // 
            // tbBtnInsertAt
            // 
            resources.ApplyResources(this.tbBtnInsertAt, "tbBtnInsertAt");
            this.tbBtnInsertAt.Name = "tbBtnInsertAt";
            // 
            // tbBtnDeleteAt
            // 
            resources.ApplyResources(this.tbBtnDeleteAt, "tbBtnDeleteAt");
            this.tbBtnDeleteAt.Name = "tbBtnDeleteAt";
            // 
            // tbBtnMoveDown
            // 
            resources.ApplyResources(this.tbBtnMoveDown, "tbBtnMoveDown");
            this.tbBtnMoveDown.Name = "tbBtnMoveDown";
            // 
            // tbBtnMoveUp
            // 
            resources.ApplyResources(this.tbBtnMoveUp, "tbBtnMoveUp");
            this.tbBtnMoveUp.Name = "tbBtnMoveUp";
            // 
            // tbBtnAscend
            // 
            resources.ApplyResources(this.tbBtnAscend, "tbBtnAscend");
            this.tbBtnAscend.Name = "tbBtnAscend";
            // 
            // tbBtnSortDescend
            // 
            resources.ApplyResources(this.tbBtnSortDescend, "tbBtnSortDescend");
            this.tbBtnSortDescend.Name = "tbBtnSortDescend";
            // 
            // tbBtnDisCon
            // 
            resources.ApplyResources(this.tbBtnDisCon, "tbBtnDisCon");
            this.tbBtnDisCon.Name = "tbBtnDisCon";
            // 
            // imageListToolBar
            // 
            this.imageListToolBar.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListToolBar.ImageStream")));
            this.imageListToolBar.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListToolBar.Images.SetKeyName(0, "");
            this.imageListToolBar.Images.SetKeyName(1, "");
            this.imageListToolBar.Images.SetKeyName(2, "");
            this.imageListToolBar.Images.SetKeyName(3, "");
            this.imageListToolBar.Images.SetKeyName(4, "");
            this.imageListToolBar.Images.SetKeyName(5, "");
            this.imageListToolBar.Images.SetKeyName(6, "");
            this.imageListToolBar.Images.SetKeyName(7, "");
            // 
            // contextMenuFreeEdit
            // 
            this.contextMenuFreeEdit.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemAddLine,
            this.menuItemInsertLine,
            this.menuItemDelLine,
            this.menuItemFreeEditProfSel});
            // 
            // menuItemAddLine
            // 
            this.menuItemAddLine.Index = 0;
            resources.ApplyResources(this.menuItemAddLine, "menuItemAddLine");
            // 
            // menuItemInsertLine
            // 
            this.menuItemInsertLine.Index = 1;
            resources.ApplyResources(this.menuItemInsertLine, "menuItemInsertLine");
            // 
            // menuItemDelLine
            // 
            this.menuItemDelLine.Index = 2;
            resources.ApplyResources(this.menuItemDelLine, "menuItemDelLine");
            // 
            // menuItemFreeEditProfSel
            // 
            this.menuItemFreeEditProfSel.Index = 3;
            resources.ApplyResources(this.menuItemFreeEditProfSel, "menuItemFreeEditProfSel");
            // 
            // contextMenuLimited
            // 
            this.contextMenuLimited.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemLimitedProfSel});
            // 
            // menuItemLimitedProfSel
            // 
            this.menuItemLimitedProfSel.Index = 0;
            resources.ApplyResources(this.menuItemLimitedProfSel, "menuItemLimitedProfSel");
            // 
            // BaseList
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.panelToolBarTop);
            this.Controls.Add(this.panelBot);
            this.Name = "BaseList";
            this.Activated += new System.EventHandler(this.BaseList_Activated);
            this.Closed += new System.EventHandler(this.BaseList_Closed);
            this.Load += new System.EventHandler(this.BaseList_Load);
            this.panelBot.ResumeLayout(false);
            this.panelToolBarTop.ResumeLayout(false);
            this.panelToolBarTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownDecimals)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Reports mbLoadisFinished; see that field for who sets it.
        /// </summary>
        public bool LoadingFinish
        {
            get { return mbLoadisFinished; }
        }
        /// <summary>
        /// Returns the same value as ListTyp; TestBoxValuesForSameVals reads it on other open list
        /// windows.
        /// </summary>
        public eListTypes ListTypeDefinitions
        {
            get { return mListType; }
        }
        public eListTypes ListTyp
        {
            get { return mListType; }
        }
        public ListProjekt TheProject
        {
            get { return mProject; }
        }
        /// <summary>
        /// The base returns null, so AllGridsEndEditing returns false unless an overriding form
        /// supplies its grids.
        /// </summary>
        public virtual C1FlexGrid[] MyGrids
        {
            get { return null; }
        }

        /// <summary>
        /// When true, leaving the tolerance or cut-off box, or changing the decimals, first asks
        /// the user with a Yes/No box; only a Yes answer resets it to false.
        /// </summary>
        public bool isChanged = false;

        #endregion
        /// <summary>
        /// Turns absolute widths into percentage strings of their total: the sum from GetSumValue
        /// is divided by 100 and each width is divided by that. Widths 1 and 3 give a sum of 4, a
        /// divisor of 0.04, and the strings 25% and 75%. A divisor of zero or less is replaced by 1
        /// so the division never uses zero. Returns null after logging any exception.
        /// </summary>
        public stringCollection TransferWidthValuesToPercent(doubleCollection columnsWidth)
        {
            try
            {
                stringCollection sColWidht = new stringCollection();
                double dSumVal = GetSumValue(columnsWidth) / 100.0F;
                if (dSumVal <= 0)
                {
                    dSumVal = 1.0;
                }
                foreach (doubleObj obj in columnsWidth)
                {
                    double d1 = obj.mVal / dSumVal;
                    // ToString uses the current culture, which can put a comma in the number; the
                    // next loop swaps it for a dot so the width string has a dot as its decimal
                    // mark.
                    sColWidht.Add(d1.ToString() + "%");
                }
                for (int n = 0; n < sColWidht.Count; n++)
                {
                    string sVal = sColWidht[n].Replace(",", ".");
                    if (sVal != null)
                    {
                        sColWidht[n] = sVal;
                    }
                }
                return sColWidht;
            }
            catch (Exception ex)
            {
                ListError.AddErrorToList(ex);
                return null;
            }
        }
        /// <summary>
        /// Adds the values to a start of 100 and takes the 100 off again only if the result is
        /// above 100. For widths 2 and 3 the running value is 105 and 5 is returned; an empty
        /// collection returns 100. On an exception the partial total is returned after logging.
        /// </summary>
        public double GetSumValue(doubleCollection dblCol)
        {
            double dRet = 100.0;
            try
            {
                foreach (doubleObj obj in dblCol)
                {
                    dRet += obj.mVal;
                }
                if(dRet > 100.0)
                    dRet -= 100.0;                

                return dRet;
            }
            catch (Exception ex)
            {
                ListError.AddErrorToList(ex);
                return dRet;
            }
        }
        /// <summary>
        /// Sets visibility and enabled state of the tolerance, cut-off and decimals controls, then
        /// loads their values. For list types outside threeDArea, carpenter, steels, roofLen,
        /// fittings, wallList and coverList all six controls are shown or hidden by val; for
        /// threeDArea, roofLen, fittings, wallList and coverList the tolerance and cut-off pairs
        /// are hidden; for carpenter and steels visibility is left as it was. Enabled always
        /// follows val for all six.
        /// </summary>
        protected void SetLabelsAndDoubleBoxesVisibleAndValues(bool val, double tol, double cutOff, int decimalCnt, eListTypes lType)
        {
            bool bV1, bV2, bV3, bV4;
            if (lType != eListTypes.threeDArea && lType != eListTypes.carpenter && lType != eListTypes.steels && lType != eListTypes.roofLen
                && lType != eListTypes.fittings && lType != eListTypes.wallList && lType != eListTypes.coverList)
            {
                this.lblCutOff.Visible = bV1 = this.lblTol.Visible = bV2 =
                this.lblDecimals.Visible = bV3 = dblBoxCutOff.Visible = bV4 = dblBoxTol.Visible =
                numUpDownDecimals.Visible = val;
            }
            else
            {

                if (lType == eListTypes.threeDArea || lType == eListTypes.roofLen || lType == eListTypes.fittings || lType == eListTypes.wallList ||
                    lType == eListTypes.coverList)
                {
                    this.lblCutOff.Visible = bV1 = this.lblTol.Visible = bV2 =
                    dblBoxCutOff.Visible = bV3 = dblBoxTol.Visible = false;
                }                
            }
            this.lblCutOff.Enabled = bV1 = this.lblTol.Enabled = bV2 =
                    this.lblDecimals.Enabled = bV3 = dblBoxCutOff.Enabled = bV4 =
                    dblBoxTol.Enabled = numUpDownDecimals.Enabled = val;

            // wallList and coverList also hide the decimals pair, so they show none of the six
            // controls.
            if(lType == eListTypes.wallList || lType == eListTypes.coverList)
            {
                this.lblDecimals.Visible = bV3 = numUpDownDecimals.Visible = false;
            }

            // Without project info the controls keep their old values and ProjectInfo is not
            // written.
            if (mProject == null || mProject.ProjectInfo == null)
                return;

            // The chained assignment stores tol both in the box and in ProjectInfo, so the box and
            // the project agree afterwards and TestBoxValuesForSameVals finds no change for it.
            this.dblBoxTol.dValue = mProject.ProjectInfo.mdCalcTol = tol;
            this.dblBoxCutOff.dValue = mProject.ProjectInfo.mdCalcAddLen = cutOff;
            // NumericUpDown rejects values outside its 1 to 5 range with an exception, which is
            // not caught here. A new value raises numUpDownDecimals_ValueChanged, which writes it
            // into ProjDefaults.DecimalPoints and refreshes the grid if the two differ.
            this.numUpDownDecimals.Value = decimalCnt;
            
        }
        /// <summary>
        /// Shows and enables, or hides and disables, only the decimals label and box. With project
        /// info present it also reloads the decimals from the project and always shows and enables
        /// the sums checkbox, whatever visible is.
        /// </summary>
        protected void SetNumUpDownVisible(bool visible)
        {
            try
            {
                lblDecimals.Visible = numUpDownDecimals.Visible = visible;
                lblDecimals.Enabled = numUpDownDecimals.Enabled = visible;
                if (mProject == null || mProject.ProjectInfo == null)
                    return;

                numUpDownDecimals.Value = mProject.ProjDefaults.DecimalPoints;
                checkBoxCreateSums.Visible = true;
                checkBoxCreateSums.Enabled = true;
            }
            catch (Exception ex)
            {
                ListError.AddErrorToList(ex);
            }
        }

        #region *** Notwendigkeit fuer das Drucken
        /// <summary>
        /// The order matters: mPrntDoc must be set before SetDocumentEvents, which returns early on
        /// null; the page events must be attached before StartDoc so that every page raises them;
        /// and they are detached after EndDoc so a later print of the same document doesn't call
        /// this form. RenderTableFromGrid is the derived form's hook and returns false in the base.
        /// Returns null for a null document or any exception.
        /// </summary>
        protected ListPrintPreview BaseCreatePreview(C1.C1PrintDocument.C1PrintDocument prntDoc)
        {
            try
            {
                if (prntDoc == null)
                    return null;

                mPrntDoc = prntDoc;
                SetDocumentEvents();
                // Needs mProject, so a form built without a project ends in the catch block and
                // returns null.
                mDefaultsObj = new ListPrintingDefaultsObject(mListType, mProject.ProjDefaults.XmlMan);
                mPrntDoc.StartDoc();
                RenderTableFromGrid(mPrntDoc);
                mPrntDoc.EndDoc();
                ResetDocumentEvents();
                return ShowSinglePrintPreview(mPrntDoc);
            }
            catch (Exception ex)
            {
                ListError.AddErrorToList(ex);
                return null;
            }
        }
        /// <summary>
        /// Renders the page header for the page just started. The project description goes on the
        /// first page always and on later pages only when DescriptionAllPages is set; for a page
        /// count of 0 no description is rendered.
        /// </summary>
        protected void DocumentStartsNewPage(C1PrintDocument sender)
        {
            try
            {
                if (sender == null)
                {
                    return;
                }
                int n = sender.PageCount;
                bool bGetDesc = (n == 1 || (n > 1 && mProject.ProjDefaults.DescriptionAllPages));
                RenderHeader(sender, bGetDesc);
            }
            catch (Exception ex)
            {
                ListError.AddErrorToList(ex);
            }
        }

        /// <summary>
        /// Renders two blocks: a one-column, full-width table with the window title in the
        /// list-name font, then the column caption table from CreateListColumnHeader. Returns false
        /// if the caption table couldn't be built, though the title block is already in the
        /// document by then.
        /// </summary>
        protected bool BaseRenderListColumnHeader(C1PrintDocument prntDoc)
        {

            try
            {
                RenderTable tblHead = new RenderTable(prntDoc);
                tblHead.Columns.AddSome(1);
                tblHead.Columns[0].WidthStr = ("100%");
                tblHead.Body.Rows.AddSome(1);
                if (!mProject.ProjDefaults.ShowGridLines)
                    ListPrintPreview.SetBordersAndLines(tblHead);

                tblHead.StyleTableCell.Padding.Top = 0;
                TableRow row = tblHead.Body.Rows[0];

                row.Cell(0).StyleTableCell.Font = ListDefaults.mFontListName;
                row.Cell(0).StyleTableCell.TextAlignVert = AlignVertEnum.Top;
                row.Cell(0).RenderText.Text = this.Text;
                prntDoc.RenderBlock(tblHead);

                RenderTable tblColCaptions = CreateListColumnHeader(prntDoc);
                if (tblColCaptions != null)
                {
                    tblColCaptions.StyleTableCell.Padding.Top = 0;
                    prntDoc.RenderBlock(tblColCaptions);
                    return true;
                }                
                return false;
            }
            catch (Exception ex)
            {
                return ListError.AddErrorToList(ex);
            }
        }

        /// <summary>
        /// Reduces the grid to a single cell showing the NotAvailable text and leaves it read-only
        /// with the column sized to the text. It returns false on the normal path so that callers
        /// can return its result as their own failure; a null grid is logged through ListError.
        /// </summary>
        protected bool DeaktivateGridWithDefaultRow(C1FlexGrid grid)
        {
            try
            {
                if (grid == null)
                    return ListError.AddErrorToList("No object referenz");

                grid.AllowEditing = true;
                grid.Clear();
                grid.Cols.Count = 1;
                grid.Rows.Count = 1;
                grid.Rows[0][0] = mStrMan.FindStringByKey("NotAvailable");
                grid.AllowEditing = false;
                grid.AutoSizeCols();
                return false;
            }
            catch (Exception ex)
            {
                return ListError.AddErrorToList(ex);
            }
        }
        /// <summary>
        /// Now we size all columns and rows and will give a return value depending on the events outcome.
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="setRemarkCol">if true, the 'Remark' column of the form ListAsString will be set visible and could be edited by the user.</param>
        /// <returns></returns>
        protected bool AutoSizeAllGridColumns(C1FlexGrid grid, bool setRemarkCol)
        {
            try
            {
                if (setRemarkCol)
                {
                    grid.AllowEditing = true;
                    foreach (Column c in grid.Cols)
                    {
                        if (c.Name == null || c.Name.Length < 1 || c.Name != "Remark")
                        {
                            c.AllowEditing = false;
                        }
                        else
                        {
                            c.AllowEditing = true;
                        }
                    }
                }
                grid.AutoSizeCols();
                grid.AutoSizeRows();
                return true;
            }
            catch (Exception ex)
            {
                return ListError.AddErrorToList(ex);
            }
        }
        /// <summary>
        /// Closes any open cell editor first, then removes all contents and every row, fixed rows
        /// included, so the grid has to be formatted again before use.
        /// </summary>
        protected virtual bool ClearGrid(C1FlexGrid grid)
        {
            try
            {
                grid.FinishEditing(true);
                grid.Clear();
                grid.Rows.Count = 0;
                return true;
            }
            catch (Exception ex)
            {
                return ListError.AddErrorToList(ex);
            }
        }

        /// <summary>
        /// Erstellt nach dem 1.ten Record die Benutzerdaten in Gridheader und 2.ten Record
        /// </summary>
        /// <param name="grid">Das Grid das zugeordnet wird.</param>
        /// <returns></returns>
        protected virtual bool CreateMeasureUserDataColumnsAndMeasureRow(C1FlexGrid grid)
        {
            bool bRetVal = CreateMeasureUnitForEachColumn(grid);
            if (bRetVal == false)
                return DeaktivateGridWithDefaultRow(grid);

            if (grid.Rows.Fixed > 1)
            {
                Row row = grid.Rows[1];
                bRetVal = CreateMeasureRowTextsFromGridColumnUnits(grid, row);
            }
            
            if (bRetVal == false)
                return DeaktivateGridWithDefaultRow(grid);
            return bRetVal;
        }
        /// <summary>
        /// The null guard returns false through ShowDebugMessage, which shows nothing and always
        /// returns false; grid.Tag must be set, as FormatGridByListType expects the list type
        /// there.
        /// </summary>
        protected virtual bool CreateMeasureUnitForEachColumn(C1FlexGrid grid)
        {
            try
            {
                if(grid == null || grid.Tag == null || mProject == null || mProject.ProjDefaults == null ||
                    mProject.ProjDefaults.XmlMan == null)
                    return ShowDebugMessage("Important Member = NULL !!!!");

                ListGridManager.CreateUserDataForEachGridColumn(grid, mProject.ProjDefaults.XmlMan);
                return true;
            }
            catch (Exception ex)
            {
                return ListError.AddErrorToList(ex);
            }
        }
        /// <summary>
        /// Writes into the measure row the text for each column whose user data is exactly an
        /// eMeasureUnits value; other columns keep their text. The strings come from the project's
        /// string manager, so the row follows the project language.
        /// </summary>
        protected virtual bool CreateMeasureRowTextsFromGridColumnUnits(C1FlexGrid grid, Row measrRow)
        {
            try
            {
                if (grid == null || measrRow == null || mProject == null || mProject.StringMan == null)
                    return ShowDebugMessage("Important member = NULL");

                foreach (Column c in grid.Cols)
                {
                    if (c.UserData.GetType() == typeof(eMeasureUnits))
                    {
                        measrRow[c.Index] =
                            ListDefaults.BabylonStringFrom_eMeasureUnit(mProject.StringMan, (eMeasureUnits)(c.UserData));
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                return ListError.AddErrorToList(ex);
            }
        }
        /// <summary>
        /// First sets every toolbar button to the opposite of enabled, then sets the buttons whose
        /// image index appears in indizes to enabled. The match uses ImageIndex, not the button's
        /// position. With indizes {0, 2} and enabled true, only the buttons showing images 0 and 2
        /// stay enabled; duplicate indices have no extra effect.
        /// </summary>
        protected void SetIndividualToolbarBarButtonsEnabled(int[] indizes, bool enabled)
        {
            try
            {
                foreach (ToolBarButton tbBtn in toolBarSortAndInsert.Buttons)
                {
                    tbBtn.Enabled = !enabled;
                }
                foreach (ToolBarButton tbBtn in toolBarSortAndInsert.Buttons)
                {
                    foreach (int n in indizes)
                    {
                        if (tbBtn.ImageIndex == n)
                        {
                            tbBtn.Enabled = enabled;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ListError.AddErrorToList(ex);
            }
        }
        /// <summary>
        /// Base versions do nothing and report success.
        /// </summary>
        public virtual bool RefreshGrids()
        {
            return true;
        }
        public virtual bool RefreshOpti(string type, int num)
        {
            return true;
        }

        /// <summary>
        /// Derived classes use this basic RenderHeader function to render the header data in th header of the page layout.
        /// </summary>
        /// <param name="Doc">Parent document,the owner class.</param>
        /// <param name="bDesc">true will render the project data in the page header, false disables the rendering.</param>
        /// <returns></returns>
        public virtual bool RenderHeader(C1PrintDocument Doc, bool bDesc)
        {
            try
            {
                // Clearing the header first means a page that shows nothing keeps no content or
                // height from the page before.
                Doc.PageHeader.RenderObject = null;
                Doc.PageHeader.Height = 0;

                bool bLogo = Logo_Adress(Doc.PageCount, true);
                bool bAddr = Logo_Adress(Doc.PageCount, false);
                bool bGridLines = mProject.ProjDefaults.ShowGridLines;

                double dHeaderHgt = 0;
                RenderTable tblMain = new RenderTable(Doc);
                if (!bGridLines)
                    ListPrintPreview.SetBordersAndLines(tblMain);

                SizeF tmpSize = Doc.BodyAreaSize;
                double dBodyWid = tmpSize.Width;
                int iCol1 = 1;
                tblMain.Columns.AddSome(iCol1);
                tblMain.Columns[0].Width = (dBodyWid);

                int iRow1 = 2;
                if (!bLogo && !bAddr)
                    iRow1 = 1;

                tblMain.Body.Rows.AddSome(iRow1);

                RenderTable tblLogoAddr = new RenderTable(Doc);
                tblLogoAddr.AutoWidth = false;
                // With logo and address the row is split 66% and 33% of the body width; with only
                // one of them a single full-width column is used.
                if (bAddr & bLogo)
                {
                    int nCol = 2;
                    tblLogoAddr.Columns.AddSome(nCol);
                    tblLogoAddr.Columns[0].Width = (dBodyWid / 100.0 * 66.0);
                    tblLogoAddr.Columns[1].Width = (dBodyWid / 100.0 * 33.0);
                }
                else
                {
                    int nCol = 1;
                    tblLogoAddr.Columns.AddSome(nCol);
                    tblLogoAddr.Columns[0].Width = (dBodyWid);
                }
                int iRow = tblLogoAddr.Body.Rows.Add();
                TableRow row = tblLogoAddr.Body.Rows[iRow];

                if (bLogo)
                {
                    // The logo is placed only if the image path is non-empty and the file exists;
                    // otherwise cell 0 stays empty and adds no height.
                    if (mProject.ProjDefaults.ImagePath.Length > 0 && File.Exists(mProject.ProjDefaults.ImagePath))
                    {
                        RenderImage image = new RenderImage(Doc);
                        image.Image = System.Drawing.Image.FromFile(mProject.ProjDefaults.ImagePath);
                        row.Cell(0).StyleTableCell.ImageAlign.KeepAspectRatio = true;
                        row.Cell(0).StyleTableCell.ImageAlign.BestFit = true;
                        row.Cell(0).RenderObject = image;
                        dHeaderHgt += row.Height;
                    }
                }

                RenderTable tblAddr = new RenderTable(Doc);
                double dAddrHeight = 0;

                if (bAddr)
                {
                    int iCol = 1;
                    tblAddr.Columns.AddSome(iCol);
                    tblAddr.Columns[0].Width = (dBodyWid / 100.0 * 33.0);
                    tblAddr.StyleTableCell.Font = ListDefaults.mFontAddress;

                    stringCollection sColAdr = mProject.ProjDefaults.AddressList;
                    intCollection nColShow = mProject.ProjDefaults.ShowOnPrint;
                    if (sColAdr != null && nColShow != null)
                    {
                        // Rows are created only for entries flagged 1 in ShowOnPrint, and lines
                        // are filled in list order while skipping unflagged entries. With
                        // AddressList {A, B, C} and flags {1, 0, 1}, two rows get A and C. Only
                        // the first min(list count, flag count) entries are read, and the k check
                        // stops before the row capacity is passed.
                        int iShow = FindShowRows(nColShow);
                        tblAddr.Body.Rows.AddSome(iShow);
                        int iV = Math.Min(sColAdr.Count, nColShow.Count);
                        int k = 0;
                        for (int n = 0; n < iV; n++)
                        {
                            if (nColShow[n].mVal == 1)
                            {
                                if(k >= tblAddr.Body.Rows.Count)
                                    break;
                                TableRow addrRow = tblAddr.Body.Rows[k];
                                addrRow.Cell(0).RenderText.Text = sColAdr[n];
                                k++;
                                dAddrHeight += addrRow.Height;
                            }
                        }
                        // A trailing row with a single space is always added under the address
                        // lines, and its height is included in the address height.
                        iShow = tblAddr.Body.Rows.Add();
                        TableRow tRow = tblAddr.Body.Rows[iShow];
                        tRow.Cell(0).RenderText.Text = " ";
                        dAddrHeight += tRow.Height;
                    }
                }
                
                // The address height counts only when there is no logo; with a logo, the logo
                // row's height already stands for that shared row.
                if(bAddr && !bLogo)
                    dHeaderHgt += dAddrHeight;

                if (!bGridLines)
                {
                    ListPrintPreview.SetBordersAndLines(tblMain);
                    ListPrintPreview.SetBordersAndLines(tblLogoAddr);
                    ListPrintPreview.SetBordersAndLines(tblAddr);
                }
                if (bAddr)
                {
                    // The address table goes into column 1 beside the logo, or into column 0 when
                    // it has the row to itself.
                    int iC = 1;
                    if (!bLogo)
                        iC = 0;
                    tblLogoAddr.Body.Rows[iRow].Cell(iC).RenderObject = tblAddr;
                }

                RenderTable rowMaAda = new RenderTable(Doc);
                // The description table has three columns of 33% each. Its row count is 2 with no
                // contact person; with one, it is 2 plus one row per non-empty contact field, or 3
                // when all six fields are empty. A contact with only town and mail set gives 4
                // rows.
                if (bDesc)
                {
                    rowMaAda.Columns.AddSome(3);
                    TableColumn col = rowMaAda.Columns[0];
                    rowMaAda.Columns[1].Width = ((rowMaAda.Columns[2].Width = (dBodyWid / 100.0 * 33.0)));
                    col.Width = ((dBodyWid / 100.0 * 33.0));
                    if (mProject.ProjectInfo.ProjData.ContactPerson() != null)
                    {
                        rowMaAda.Body.Rows.AddSome(2);
                        DataBlock tmpAd = mProject.ProjectInfo.ProjData.ContactPerson();

                        if (tmpAd.msLand.Length > 0)
                        {
                            rowMaAda.Body.Rows.Add();
                        }
                        if (tmpAd.msOrt.Length > 0)
                        {
                            rowMaAda.Body.Rows.Add();
                        }
                        if (tmpAd.msStrasse.Length > 0)
                        {
                            rowMaAda.Body.Rows.Add();
                        }
                        if (tmpAd.msTelefonNr.Length > 0)
                        {
                            rowMaAda.Body.Rows.Add();
                        }
                        if (tmpAd.msFaxNr.Length > 0)
                        {
                            rowMaAda.Body.Rows.Add();
                        }
                        if (tmpAd.msMail.Length > 0)
                        {
                            rowMaAda.Body.Rows.Add();
                        }

                        if (
                        tmpAd.msLand.Length == 0 && tmpAd.msOrt.Length == 0 && tmpAd.msStrasse.Length == 0 &&
                        tmpAd.msTelefonNr.Length == 0 && tmpAd.msFaxNr.Length == 0 && tmpAd.msMail.Length == 0
                        )
                            rowMaAda.Body.Rows.AddSome(1);

                    }
                    else
                    {
                        rowMaAda.Body.Rows.AddSome(2);
                    }

                    rowMaAda.StyleTableCell.Font = ListDefaults.mFontDescription;
                    bool b = mProject.ProjDefaults.XmlMan.PrintDescription;
                    int n1 = 0;

                    foreach (TableRow tr in rowMaAda.Body.Rows)
                    {
                        int iCel = 0;
                        // ProjectInfoRow is asked for row n1 with today's short date and the
                        // PrintDescription flag, and its first three strings fill the three cells,
                        // so each returned collection must hold at least three entries.
                        stringCollection sColSort = mProject.ProjectInfo.ProjData.ProjectInfoRow(n1, DateTime.Now.ToShortDateString(), b);
                        n1++;
                        tr.Cell(iCel).RenderText.Text = sColSort[iCel];
                        tr.Cell(++iCel).RenderText.Text = sColSort[iCel];
                        tr.Cell(++iCel).RenderText.Text = sColSort[iCel];
                        dHeaderHgt += tr.Height;
                    }
                }

                if (!bGridLines)
                {
                    ListPrintPreview.SetBordersAndLines(rowMaAda);
                }

                //*** Seitennummer 
                RenderTable rowPageNo = new RenderTable(Doc);
                rowPageNo.Columns.AddSome(2);
                int pNoRow = rowPageNo.Body.Rows.Add();
                if (!bGridLines)
                {
                    ListPrintPreview.SetBordersAndLines(rowPageNo);
                }
                rowPageNo.Body.Width = dBodyWid;
                rowPageNo.StyleTableCell.Padding.Top = 0;
                rowPageNo.StyleTableCell.Padding.Bottom = 0;
                TableColumn c = rowPageNo.Columns[0];
                rowPageNo.Columns[1].Width = ((c.Width = (dBodyWid / 100.0 * 50.0)));
                TableRow tr1 = rowPageNo.Body.Rows[pNoRow];
                rowPageNo.StyleTableCell.Font = ListDefaults.mFontPage;
                tr1.Cell(0).RenderText.Text = mStrMan.FindStringByKey("Page") + ": ";
                tr1.Cell(0).StyleTableCell.TextAlignHorz = AlignHorzEnum.Center;
                // The bracketed tag must stay exactly as written; the print document substitutes
                // the current page number for it.
                tr1.Cell(1).RenderText.Text = "\t[@@PageNo@@]"; // nicht diese modifizieren                
                Doc.PageFooter.RenderObject = rowPageNo;
                Doc.PageFooter.Style.LineSpacing = 0;

                // With no logo, address or description, the header keeps height 0 and no content,
                // and only the footer set above is used.
                if (!bLogo && !bAddr && !bDesc)
                {
                    return true;
                }


                // iRow1 is 2 only when a logo or address is shown, so the second row takes the
                // description table; when bDesc is false that table has no columns or rows.
                if (iRow1 > 1)
                {
                    tblMain.Body.Rows[0].Cell(0).RenderObject = tblLogoAddr;
                    tblMain.Body.Rows[1].Cell(0).RenderObject = rowMaAda;
                }
                else
                {
                    tblMain.Body.Rows[0].Cell(0).RenderObject = rowMaAda;
                }

                Doc.PageHeader.Height = dHeaderHgt;

                Doc.PageHeader.RenderObject = tblMain;

                return true;
            }
            catch (Exception ex)
            {
                return ListError.AddErrorToList(ex);
            }
        }
        #endregion


        /// <summary>
        /// Base version is empty; overriding forms can act on the printing defaults object.
        /// </summary>
        internal virtual void SetRoofLenColumsVisibleWithGrid(ListPrintingDefaultsObject defObj)
        {

        }
        /// <summary>
        /// Base versions return false through ShowDebugMessage, so printing without an override
        /// renders no grid content.
        /// </summary>
        public virtual bool RenderListColumnHeader(C1PrintDocument prntDoc)
        {
            return ShowDebugMessage("No code in derived class ::::: RenderListColumnHeader");
        }
        /// <summary>
        /// Erzeugt aus der Flex-Grid ein RenderTable und fuegt dieses der Collecion an
        /// </summary>
        /// <param name="prntDoc">Das Doc in desem es gespeichert wird.</param>
        /// <returns>true or false</returns>
        protected virtual bool RenderTableFromGrid(C1PrintDocument prntDoc)
        {
            return ShowDebugMessage("No code in derived class, @ RenderTableFromGrid!!");
        }

        /// <summary>
        ///  visualize the window
        /// </summary>
        /// <param name="reloadTables">Should the tables and grids reloaded or not.</param>
        public virtual void ShowChild(bool reloadTables)
        {
            ShowDebugMessage("Code in derived class missing :::: ShowChild");
        }
        /// <summary>
        /// Base version answers that no grid is rendered.
        /// </summary>
        public virtual eRenderGrid IsGridToBeRendered(eRenderGrid gridType)
        {
            ShowDebugMessage("Code in derived class missing");
            return eRenderGrid.nothing;
        }
        /// <summary>
        /// Sets the window title and icon according to the list type.
        /// </summary>
        protected virtual void SetTitle()
        {
            SetTitle(0);
        }
        /// <summary>
        /// Picks the title text for mListType from the string manager, then sets the list icon from
        /// the resources embedded with ListMDI and registers a menu entry under that title. Every
        /// branch of the switch sets Text. roofParts and all share the carpenter title, roofArea,
        /// roofLen, betRafters and valleyRafters share the roof-part title, and other unlisted
        /// types fall back to the carpenter title.
        /// </summary>
        protected void SetTitle(int lstNum)
        {
            try
            {
                this.Text = mProject.StringMan.FindStringByKey("ListWin");
                switch (mListType)
                {
                    case eListTypes.carpenter:
                        this.Text = mStrMan.FindStringByKey("CarpntrLst");
                        break;
                    case eListTypes.roofParts:
                        this.Text = mStrMan.FindStringByKey("CarpntrLst");
                        break;
                    case eListTypes.sawList:
                        this.Text = mStrMan.FindStringByKey("sawList");
                        break;
                    case eListTypes.shifters:
                        this.Text = mStrMan.FindStringByKey("ShifterLst");
                        break;
                    case eListTypes.wallComp:
                        this.Text = mStrMan.FindStringByKey("WallComp");
                        break;
                    case eListTypes.steels:
                        this.Text = mStrMan.FindStringByKey("SteelParts");
                        break;
                    case eListTypes.hardware:
                        this.Text = mStrMan.FindStringByKey("HardwrLst");
                        break;
                    case eListTypes.massesHRB:
                        this.Text = mStrMan.FindStringByKey("FrameMass");
                        break;
                    case eListTypes.massesOther:
                        this.Text = mStrMan.FindStringByKey("MassLst");
                        break;
                    case eListTypes.fittings:
                        this.Text = mStrMan.FindStringByKey("Fittings");
                        break;
                    case eListTypes.all:
                        this.Text = mStrMan.FindStringByKey("CarpntrLst");
                        break;
                    case eListTypes.opti:
                        this.Text = mStrMan.FindStringByKey("Opti");
                        break;
                    case eListTypes.threeDArea:
                        this.Text = mStrMan.FindStringByKey("threeDArea");
                        break;
                    case eListTypes.roofTiles:
                        this.Text = mStrMan.FindStringByKey("roofTiles");
                        break;
                    case eListTypes.wallList:
                        this.Text = mStrMan.FindStringByKey("wallList");
                        break;
                    case eListTypes.coverList:
                        this.Text = mStrMan.FindStringByKey("coverList");
                        break;
                    default:
                        if (mListType == eListTypes.roofArea || mListType == eListTypes.roofLen ||
                            mListType == eListTypes.betRafters || mListType == eListTypes.valleyRafters)
                            this.Text = mStrMan.FindStringByKey("RoofPartLst");
                        else
                        {
                            if (mListType == eListTypes.areaList)
                                this.Text = mStrMan.FindStringByKey("areaList");
                            else
                                this.Text = mStrMan.FindStringByKey("CarpntrLst");
                        }
                        break;
                }                

                Icon icon = new Icon(typeof(ListMDI), "Images.ListIcon.ico");
                this.Icon = icon;
                // The title is the key for the parent's menu entry; BaseList_Activated and
                // BaseList_Closed look it up by Text, so changing Text after this call leaves an
                // entry they no longer match.
                AddMenuItem(this.Text);
            }
            catch (Exception ex)
            {
                ListError.AddErrorToList(ex);
            }
        }
        #region *** List Grid Formation ***
        /// <summary>
        /// Formats an empty grid for the list type stored in grid.Tag. It returns false, before
        /// changing the grid, when the tag is missing or not a list type, when the type is error,
        /// or when the caption and name lists are empty or of different lengths. The grid gets two
        /// rows, fixed rows and columns chosen by type, and one column per caption plus a leading
        /// column.
        /// </summary>
        protected virtual bool FormatGridByListType(ListDefaults defs, C1FlexGrid grid)
        {
            try
            {
                if (grid.Tag == null || grid.Tag.GetType() != typeof(eListTypes))
                    return false;

                eListTypes myType = (eListTypes)grid.Tag;
                if (myType == eListTypes.error)
                    return false;

                string[] oaName = null;
                stringCollection sColl = defs.ListCaptions(myType, ref oaName);
                if (sColl == null || sColl.Count < 1 || oaName == null || oaName.Length != sColl.Count)
                    return false;

                grid.AllowEditing = true;

                switch (myType)
                {
                    case eListTypes.carpenter:
                    case eListTypes.shifters:
                    case eListTypes.steels:
                    case eListTypes.threeDArea:
                    case eListTypes.roofTiles:
                    case eListTypes.wallComp:
                        grid.Cols.Fixed = 2;
                        break;
                    case eListTypes.wallList:
                    case eListTypes.coverList:
                        grid.Cols.Fixed = 1;
                        break;
                    // For fittings the number of fixed columns depends on the project's fitting
                    // flag: 1 when set, 0 otherwise.
                    case eListTypes.fittings:
                        if(mProject.ProjectInfo.mbFittingWith == true)
                            grid.Cols.Fixed = 1;
                        else
                            grid.Cols.Fixed = 0;
                        break;
                    default:
                        grid.Cols.Fixed = 1;
                        break;
                }

                // areaList keeps one fixed row; every other type has two fixed rows, the second of
                // which CreateMeasureUserDataColumnsAndMeasureRow fills with unit names.
                grid.Rows.Count = 2;
                if(myType == eListTypes.areaList)
                    grid.Rows.Fixed = 1;
                else
                    grid.Rows.Fixed = 2;
                // Column n takes name oaName[n-1], so column 0 has no caption of its own. For
                // walls, winsDoors and boards column 0 gets no name and is removed below; for
                // other types it is named Nil. Five captions give six columns, or five after the
                // removal.
                grid.Cols.Count = sColl.Count + 1;
                for (int n = 0; n < grid.Cols.Count; n++)
                {
                    if (n == 0 && myType != eListTypes.walls && myType != eListTypes.winsDoors && myType != eListTypes.boards)
                        grid.Cols[n].Name = "Nil";
                    else
                    {
                        if (n != 0)
                        {
                            grid.Cols[n].Name = oaName[n-1];
                            // The Picture column is hidden when the grid's type has its picture
                            // flag off; winsDoors, winsDoorsIn and winsDoorsOut share the
                            // window/door flag, and types without a flag keep the column visible.
                            if (myType == eListTypes.carpenter && mProject.ProjectInfo.showImageCarpenter == false)
                            {
                                if (grid.Cols[n].Name == "Picture")
                                    grid.Cols[n].Visible = false;
                            }
                            else
                            {
                                if (myType == eListTypes.areaList && mProject.ProjectInfo.showImageAreaList == false)
                                {
                                    if (grid.Cols[n].Name == "Picture")
                                        grid.Cols[n].Visible = false;
                                }
                                else
                                {
                                    if (myType == eListTypes.coverList && mProject.ProjectInfo.showImageCoverList == false)
                                    {
                                        if (grid.Cols[n].Name == "Picture")
                                            grid.Cols[n].Visible = false;
                                    }
                                    else
                                    {
                                        if (myType == eListTypes.roofArea && mProject.ProjectInfo.showImageRoofArea == false)
                                        {
                                            if (grid.Cols[n].Name == "Picture")
                                                grid.Cols[n].Visible = false;
                                        }
                                        else
                                        {
                                            if (myType == eListTypes.threeDArea && mProject.ProjectInfo.showImageTreeDArea == false)
                                            {
                                                if (grid.Cols[n].Name == "Picture")
                                                    grid.Cols[n].Visible = false;
                                            }
                                            else
                                            {
                                                if (myType == eListTypes.wallList && mProject.ProjectInfo.showImageWallList == false)
                                                {
                                                    if (grid.Cols[n].Name == "Picture")
                                                        grid.Cols[n].Visible = false;
                                                }
                                                else
                                                {
                                                    if (myType == eListTypes.winsDoors && mProject.ProjectInfo.showImageWinDoor == false)
                                                    {
                                                        if (grid.Cols[n].Name == "Picture")
                                                            grid.Cols[n].Visible = false;
                                                    }
                                                    else
                                                    {
                                                        if (myType == eListTypes.winsDoorsIn && mProject.ProjectInfo.showImageWinDoor == false)
                                                        {
                                                            if (grid.Cols[n].Name == "Picture")
                                                                grid.Cols[n].Visible = false;
                                                        }
                                                        else
                                                        {
                                                            if (myType == eListTypes.winsDoorsOut && mProject.ProjectInfo.showImageWinDoor == false)
                                                            {
                                                                if (grid.Cols[n].Name == "Picture")
                                                                    grid.Cols[n].Visible = false;
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }                                
                }
                bool bRemoveNil = false;
                foreach (C1.Win.C1FlexGrid.Column c in grid.Cols)
                {
                    if (c.Index == 0 && myType != eListTypes.winsDoors && myType != eListTypes.walls && myType != eListTypes.boards)
                    {
                        c.TextAlignFixed = TextAlignEnum.LeftCenter;
                        c.Caption = "";
                    }
                    else
                    {
                        if (c.Index > 0)
                        {
                            c.TextAlignFixed = TextAlignEnum.RightCenter;
                            // Names of one character or less are shown as they are; longer names
                            // are looked up as string keys, so each such column name needs an
                            // entry in the string manager.
                            if (c.Name.Length <= 1)
                                c.Caption = c.Name;
                            else
                                c.Caption = mStrMan.FindStringByKey(c.Name);
                        }
                        else
                        {
                            // Column 0 of walls, winsDoors and boards is skipped here and gets no
                            // format; it is removed after the loop because removing it during the
                            // foreach would change the collection being read.
                            bRemoveNil = true;
                            continue;
                        }
                    }
                    // Columns chosen by ListGridManager get a number format for the project's
                    // decimal count.
                    if (ListGridManager.ColumnGetsFormatMask(c))
                    {
                        c.Format = ListGridManager.FormatMask(mProject.ProjDefaults.DecimalPoints);
                    }
                }
                if (bRemoveNil)
                    grid.Cols.Remove(0);

                return true;
            }
            catch (Exception ex)
            {
                return ListError.AddErrorToList(ex);
            }
        }
        /// <summary>
        /// Base version only calls ShowDebugMessage, which shows nothing.
        /// </summary>
        protected virtual void GetDataTables()
        {
            ShowDebugMessage("Code in derived class missing  :: GetDataTables");
        }
        /// <summary>
        /// Appends a row after the existing rows and tags it with the storey/building-section/layer
        /// value in UserData, which other code can read to tell header rows apart. Editing is off
        /// unless isEditRow is true. Returns null after logging any exception.
        /// </summary>
        protected virtual Row AddHeaderRowToFlexGrid(C1FlexGrid grid, string t, eCreateTypes StoreyBuildSecLayer, bool isEditRow = false)
        {
            try
            {
                Row row = grid.Rows.Add();
                row.Caption = t;
                row.UserData = StoreyBuildSecLayer;
                row.AllowEditing = isEditRow;
                return row;
            }
            catch (Exception ex)
            {
                ListError.AddErrorToList(ex);
                return null;
            }
        }
        /// <summary>
        /// Like the other overload, but also writes additionalName into the column named Name, so
        /// the grid needs such a column; any exception is logged and null returned.
        /// </summary>
        protected virtual Row AddHeaderRowToFlexGrid(C1FlexGrid grid, string t, eCreateTypes StoreyBuildSecLayer, string additionalName, bool isEditRow)
        {
            try
            {
                Row row = grid.Rows.Add();
                row.Caption = t;
                row.UserData = StoreyBuildSecLayer;
                row.AllowEditing = isEditRow;
                row["Name"] = additionalName;
                return row;
            }
            catch (Exception ex)
            {
                ListError.AddErrorToList(ex);
                return null;
            }
        }
        #endregion
        /// <summary>
        /// Landscape is used for roofArea and roofLen lists or when the landscape setting is on,
        /// and portrait otherwise. The choice is written into the project's shared PrintDoc
        /// defaults before being copied to this document, so it also changes those defaults for
        /// later prints.
        /// </summary>
        protected virtual void SetDocumentEvents()
        {
            try
            {
                if (mPrntDoc == null || mProject == null || mProject.PrintDoc == null)
                    return;

                if (mListType == eListTypes.roofArea || mListType == eListTypes.roofLen || mProject.ProjDefaults.XmlMan.GetSetLandscape)
                    mProject.PrintDoc.DefaultPageSettings.Landscape = true;
                else
                    mProject.PrintDoc.DefaultPageSettings.Landscape = false;
                mPrntDoc.PageSettings = mProject.PrintDoc.DefaultPageSettings;

                mPrntDoc.NewPageSetup += new NewPageSetupEventHandler(mPrntDoc_NewPageSetup);
                mPrntDoc.NewPageStarted += new NewPageStartedEventHandler(mPrntDoc_NewPageStarted);
            }
            catch (Exception ex)
            {
                ListError.AddErrorToList(ex);
            }
        }
        /// <summary>
        /// Detaching works with new delegate instances because C# delegates compare equal when
        /// target and method match.
        /// </summary>
        protected virtual void ResetDocumentEvents()
        {
            try
            {
                if (mPrntDoc == null)
                    return;
                mPrntDoc.NewPageSetup -= new NewPageSetupEventHandler(mPrntDoc_NewPageSetup);
                mPrntDoc.NewPageStarted -= new NewPageStartedEventHandler(mPrntDoc_NewPageStarted);
            }
            catch (Exception ex)
            {
                ListError.AddErrorToList(ex);
            }
        }
        /// <summary>
        /// Needs the parent MDI window; without it no preview is created and null is returned. The
        /// preview opens maximized with the window title and the numeric list type.
        /// </summary>
        protected virtual ListPrintPreview ShowSinglePrintPreview(C1.C1PrintDocument.C1PrintDocument prntDoc)
        {
            try
            {
                if (prntDoc == null || mParentListMdi == null)
                {
                    return null;
                }
                ListPrintPreview ppv = new ListPrintPreview(mParentListMdi, this.Text, (int)mListType);
                ppv.WindowState = FormWindowState.Maximized;
                ppv.SetDocumentAndShowPreview(prntDoc);
                return ppv;
            }
            catch (Exception ex)
            {
                ListError.AddErrorToList(ex);
                return null;
            }
        }
        #region *** Generate List Column header for print context ***
        /// <summary>
        /// Builds a two-row caption table from the grid chosen by mCurrentlyRenderedGrid: row 0
        /// holds the column captions and row 1 the unit captions, underlined with a black line.
        /// Column widths come from the helper object and are scaled by
        /// FormatPrintingTableColumnsWidth. Returns null if the grid can't be read or the document
        /// is null.
        /// </summary>
        protected virtual RenderTable CreateListColumnHeader(C1PrintDocument prntDoc)
        {
            try
            {
                if (prntDoc == null)
                    return null;
                GridPrintingHelpObj helpObj = new GridPrintingHelpObj();
                if (helpObj.FillMyPrintingCollectionsFromGrid(GetMyFexGrid(mCurrentlyRenderedGrid),mProject.ProjDefaults.XmlMan) == false)
                    return null;

                doubleCollection dblColl = helpObj.mPrintColumnWidth;
                stringCollection sMeasCaption = helpObj.mPrintMeasureCaptions;
                stringCollection sCaption = helpObj.mPrintCaptions;

                RenderTable tblColl = new RenderTable(prntDoc);
                
                int n = 2;
                int m = dblColl.Count;

                if (FormatPrintingTableColumnsWidth(tblColl, dblColl, prntDoc.PrintableAreaSize.Width, mProject.ProjDefaults.ShowCompWith) == false)
                    return null;

                ListPrintPreview.SetFontPaddingAndBorders(tblColl, ListDefaults.mFontColCaption, mProject.ProjDefaults.ShowGridLines);
                
                tblColl.Body.Rows.AddSome(n);
                for (int r = 0; r < m; r++)
                {
                    // Body.Cell takes the row first, so c picks one of the two rows and r the
                    // column; the caption lists must have at least as many entries as the width
                    // list.
                    for (int c = 0; c < n; c++)
                    {
                        switch (c)
                        {
                            case 0:
                                tblColl.Body.Cell(c, r).RenderText.Text = sCaption[r];
                                break;
                            case 1:
                                tblColl.Body.Cell(c, r).RenderText.Text = sMeasCaption[r];
                                tblColl.Body.Cell(c, r).Style.Borders.Bottom = new LineDef(Color.Black, 1.0);
                                break;
                        }
                    }
                }
                return tblColl;
            }
            catch (Exception ex)
            {
                ListError.AddErrorToList(ex);
                return null;
            }
        }
        /// <summary>
        /// Creates an empty one-row data table with one column per width. When the widths add up to
        /// more than the printable width they are given as percentages of their total; if that
        /// conversion fails or returns a different count, absolute widths are used instead.
        /// </summary>
        protected virtual RenderTable CreateRenderTableForAnyRowData(C1PrintDocument prntDoc, doubleCollection colWidth)
        {
            try
            {
                if (prntDoc == null)
                    return null;
                RenderTable tblData = new RenderTable(prntDoc);
                int colCnt = colWidth.Count;
                tblData.Columns.AddSome(colCnt);
                tblData.Body.Rows.AddSome(1);
                if (!this.mProject.ProjDefaults.ShowGridLines)
                    ListPrintPreview.SetBordersAndLines(tblData);
                tblData.StyleTableCell.Font = ListDefaults.mFontData;
                tblData.StyleTableCell.Padding.Top = 0;
                double dVal = prntDoc.PrintableAreaSize.Width;
                stringCollection sRetColWidth = null;
                if (GetSumValue(colWidth) > dVal)                    
                {
                    sRetColWidth = TransferWidthValuesToPercent(colWidth);                    
                }
                if (sRetColWidth == null || sRetColWidth.Count != colWidth.Count)
                {
                    sRetColWidth = null;
                }
                for (int j = 0; j < colCnt; j++)
                {
                    TableColumn theColumn = tblData.Columns[j];
                    if (sRetColWidth == null)
                        theColumn.Width = colWidth[j].mVal;
                    else
                        theColumn.WidthStr = sRetColWidth[j];
                }
                return tblData;                
            }
            catch (Exception ex)
            {
                ListError.AddErrorToList(ex);
                return null;
            }
        }
        #endregion
        protected virtual void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #region *** Sortieren einer Datatable ***
        /// <summary>
        /// Converts the direction flag and sorts the rows between the two indices by the key
        /// columns in col, first key first.
        /// </summary>
        protected virtual void SortListByRange(C1FlexGrid grid, int rowIDX1, int rowIDX2, List<int> col, bool ascend)
        {
            try
            {
                SortFlags flg = SortFlags.Ascending;
                if (ascend == false)
                    flg = SortFlags.Descending;
                sortTest(grid, rowIDX1, rowIDX2, col, flg);
            }
            catch (Exception ex)
            {
                ListError.AddErrorToList(ex);
            }
        }
        /// <summary>
        /// Sorts the row range by the first key column, then walks the range and, for each run of
        /// rows with the same first-key text, sorts that run by the remaining keys, recursing once
        /// per key. Values are compared as text. The grid's sort is limited to the given cell
        /// range, so rows outside it don't move. A null first cell stops the secondary sorts.
        /// </summary>
        protected virtual void sortTest(C1FlexGrid grid, int rowIDX1, int rowIDX2, List<int> col, SortFlags flag)
        {
            try
            {
                CellRange cr = grid.GetCellRange(rowIDX1, col[0], rowIDX2, col[0]);
                grid.Sort(flag, cr);
                if (col.Count == 1)
                    return;

                object o = grid[rowIDX1, col[0]];
                if (o == null)
                    return;

                string sFirst = o.ToString();
                int iStart = rowIDX1;
                for (int i = rowIDX1; i <= rowIDX2; i++)
                {
                    string sSec = grid.Rows[i][col[0]].ToString();
                    if (sFirst != sSec || i == rowIDX2)
                    {
                        List<int> tmpList = new List<int>();
                        for (int j = 1; j < col.Count; j++)
                            tmpList.Add(col[j]);

                        // With first-key values A, A, B, B, B in rows 1 to 5: at row 3 the value
                        // changes, the run spans 2 rows, and rows 1 to 2 are sorted by the next
                        // key. At row 5, the last row, the value still equals B, so rows 3 to 5
                        // are sorted. Runs of one row are not sorted further.
                        if ((i) - (iStart) > 1 && sFirst != sSec)
                            sortTest(grid, iStart, ((i) - (1)), tmpList, flag);
                        else if (sFirst == sSec)
                            sortTest(grid, iStart, i, tmpList, flag);

                        iStart = i;
                        sFirst = sSec;
                    }
                }
            }
            catch (Exception ex)
            {
                ListError.AddErrorToList(ex);
            }
        }
        #endregion
        /// <summary>
        /// Sets the profile selection combo list in the optimization column of each data row.
        /// </summary>
        /// <param name="grid"></param>
        protected virtual int SetGridOptimizeCheckBoxes(C1FlexGrid grid)
        {
            try
            {
                int ret = -1;
                if (mProject == null || mProject.ProjDefaults == null ||
                    mProject.ProjDefaults.XmlMan == null)
                    return ret;

                Column col = grid.Cols["Opitmiztn"];
                if (col == null)
                    return ret;

                ret = col.Index;
                if (ret < 1)
                    return -1;

                string s = mStrMan.FindStringByKey("None") + mProject.ProjDefaults.XmlMan.GetAllProfileNames_As_C1_ComboString();
                CellStyle cs = null;
                // The style is reused if the grid already has it, so repeated calls only replace
                // its combo list.
                if(grid.Styles.Contains("OptiBox"))
                {
                    cs = grid.Styles["OptiBox"];
                }
                else
                    cs = grid.Styles.Add("OptiBox");

                cs.ComboList = s;
                string sProf = mProject.ProjDefaults.StandardProfileName;
                // Starts one row after the fixed rows, so the first data row is skipped. Only rows
                // whose UserData is a TagObject get the combo, which leaves header rows added with
                // eCreateTypes tags unchanged.
                for (int n = grid.Rows.Fixed + 1; n < grid.Rows.Count; n++)
                {
                    Row row = grid.Rows[n];
                    if (row.UserData != null && row.UserData is TagObject)
                    {
                        grid.SetCellStyle(row.Index, ret, cs);
                        grid.Cols[ret].AllowEditing = true;
                        row[ret] = sProf;
                    }
                }

                return ret;
            }
            catch (Exception ex)
            {
                ListError.AddErrorToList(ex);
                return -1;
            }
        }

        #region *** Events from Baselist ***
        /// <summary>
        /// refreshes the grid from the toleranz and add length factors and so on...
        /// </summary>
        public virtual void RefreshGridFromToleranz()
        {
            // Base version only calls ShowDebugMessage, which shows nothing.
            ShowDebugMessage("Code in derived class missing :: RefreshGridFromToleranz");
        }
        /// <summary>
        /// Base export hooks report an error result.
        /// </summary>
        public virtual eResult CreateEditorExport(EditorExport edit)
        {
            ShowDebugMessage("Code in derived class missing :: CreateEditorExport");
            return eResult.error;
        }
        public virtual eResult CreateExcelSheet(ExcelExport excel)
        {
            ShowDebugMessage("Code in derived class missing :: CreateExcelSheet");
            return eResult.error;
        }
        public virtual eResult CreateExcelSheetOptimex(ExcelExport excel)
        {
            ShowDebugMessage("Code in derived class missing :: CreateExcelSheetOptimex");
            return eResult.error;
        }
        /// <summary>
        /// The menu entry is keyed by the given text; the parent must be set, as it is not checked
        /// for null here.
        /// </summary>
        protected virtual void AddMenuItem(string ItemText)
        {
            mParentListMdi.AddMenuItem(ItemText);
        }
        /// <summary>
        /// Base version returns null, which makes CreateListColumnHeader return null unless
        /// overridden.
        /// </summary>
        protected virtual C1FlexGrid GetMyFexGrid(eListTypes renderGridTyp)
        {
            ShowDebugMessage("Code in derived class missing :: GetMyFexGrid");
            return null;
        }
        /// <summary>
        /// Ends editing on every grid from MyGrids and returns true; with no grids it returns
        /// false.
        /// </summary>
        public virtual bool AllGridsEndEditing()
        {
            C1FlexGrid[] myGrid = this.MyGrids;
            try
            {
                if (myGrid == null)
                    return false;

                foreach (C1FlexGrid grid in myGrid)
                {
                    grid.FinishEditing(false);
                }
                return true;
            }
            catch (Exception ex)
            {
                return ListError.AddErrorToList(ex);
            }
        }
        public virtual void ChildCheckMenuItem(string ItemText, bool check)
        {
            mParentListMdi.CheckMenuItem(ItemText, check);
        }
        /// <summary>
        /// Base versions return null or false; overriding forms supply previews and saving/loading.
        /// </summary>
        public virtual ListPrintPreview CreatePreview(C1PrintDocument prntDoc)
        {
            ShowDebugMessage("Code for CreatePreview in derived class missing");
            return null;
        }
        public virtual bool SaveProjectToDisc(ListSaveAndLoader lsal)
        {
            return ShowDebugMessage("Code for SaveProjectToDisc in derived class missing");
        }
        public virtual bool LoadProjectFromDisc(ListSaveAndLoader lsal)
        {
            return ShowDebugMessage("Code for LoadProjectFromDisc in derived class missing");
        }

        #region *** Eingabefeld vergleichen ob Aenderung aufgetreten ist ***
        /// <summary>
        /// Compares the settings for cutoff, toleranz and decimal points with the box and goes along with the mParentListMdi. 
        /// </summary>
        /// <returns> true or false if the settings have changed</returns>
        public virtual bool MustRefreshListFromTree()
        {
            try
            {
                if (this.lblCutOff.Enabled == false || this.lblTol.Enabled == false || dblBoxCutOff.Enabled == false || dblBoxTol.Enabled == false)
                    return false;

                bool bRet = false;
                for (int n = 0; n < 3; n++)
                {
                    if (bRet)
                    {
                        return true;
                    }
                    bRet = TestBoxValuesForSameVals(n);
                }
                return false;
            }
            catch (Exception ex)
            {
                return ListError.AddErrorToList(ex);
            }
        }
        /// <summary>
        /// Adds one column per width. When the widths add up to more than the printable width they
        /// become percentages from TransferWidthValuesToPercent; otherwise the absolute widths are
        /// used. Columns the table already had beyond the width list get the first width. Always
        /// returns true.
        /// </summary>
        protected virtual bool FormatPrintingTableColumnsWidth(RenderTable table,
            doubleCollection widthInch, double printableWid, bool compWith)
        {
            stringCollection sCols = null;
            double sumVal = this.GetSumValue(widthInch);
            if (sumVal > printableWid)
            {
                sCols = TransferWidthValuesToPercent(widthInch);                
            }

            table.Columns.AddSome(widthInch.Count);
            for (int n = 0; n < table.Columns.Count; n++)
            {
                if (n < widthInch.Count)
                {
                    if (sCols != null)
                        table.Columns[n].WidthStr = sCols[n];
                    else
                        table.Columns[n].Width = widthInch[n].mVal;
                }
                else
                {
                    table.Columns[n].Width = widthInch[0].mVal;
                }       
            }

            // With compWith on and spare width, the spare is divided evenly over all columns.
            // Printable 8 with widths 2, 2, 2 gives 2/3 extra each. Since sCols is only set when
            // the sum exceeds the printable width and diff is positive only when it falls short,
            // the absolute-width branch is the one taken.
            if (compWith == true)
            {
                double diff = (printableWid - sumVal)/(double)table.Columns.Count;
                if (diff > 0)
                {
                    for (int i = 0; i < table.Columns.Count; i++)
                    {
                        if (i < widthInch.Count)
                        {
                            if (sCols != null)
                            {
                                table.Columns[i].WidthStr = (double.Parse(sCols[i]) + diff).ToString();
                            }
                            else
                            {
                                TableColumn col = table.Columns[i];
                                col.Width = col.Width + diff;
                            }
                        }
                        else
                        {
                            TableColumn col = table.Columns[i];
                            col.Width = col.Width + diff;
                        }
                    }
                }
            }
            return true;
        }
        #endregion

        #endregion
        #region *** Einige kleinere private Methoden ***

        /// <summary>
        /// Counts the entries equal to 1; other values, 0 included, are not counted. Returns 0
        /// after logging any exception.
        /// </summary>
        private int FindShowRows(intCollection showRow)
        {
            try
            {
                int counter = 0;
                foreach (intObj val in showRow)
                {
                    if (val.mVal == 1)
                        counter++;
                }
                return counter;
            }
            catch (Exception ex)
            {
                ListError.AddErrorToList(ex);
                return 0;
            }
        }
        /// <summary>
        /// Stellt fest ob die Deklaration und der Logoname gezeigt werden soll. 
        /// </summary>
        /// <param name="pageCnt"> Aktuelle Seite in der Ausgabe.</param>
        /// <param name="logo">true if the logo shall be bound or false if the data otherwise.</param>
        /// <returns>true if the logo content shall be rendered or false if no rendering it.</returns>
        private bool Logo_Adress(int pageCnt, bool logo)
        {
            try
            {

                if (logo == true)
                {
                    if (!File.Exists(mProject.ProjDefaults.ImagePath))
                        return false;
                    if (!mProject.ProjDefaults.DoLogo)
                        return false;
                }
                else
                {
                    if (!mProject.ProjDefaults.AddressBlock)
                        return false;
                }

                if (pageCnt > 1 && mProject.ProjDefaults.LogoAllPages)
                {                    
                    return true;
                }
                else
                {
                    if (pageCnt == 1)
                        return true;
                }

                return false;
            }
            catch (Exception ex)
            {
                return ListError.AddErrorToList(ex);
            }
        }
        /// <summary>
        /// Compares one box with the project (0 tolerance, 1 cut-off, 2 decimals). When they differ
        /// it returns true and copies the box value into the project, so an immediate second call
        /// for the same box returns false unless something changed the values in between.
        /// </summary>
        private bool TestBoxValuesForSameVals(int eBox)
        {
            try
            {
                if (mProject == null || mProject.ProjectInfo == null)
                    return false;

                bool bRetVal = false;
                switch (eBox)
                {
                    case 0: // mdCalcTol:
                        if (dblBoxTol.IsNotEqual(mProject.ProjectInfo.mdCalcTol))
                        {
                            bRetVal = true;
                            mProject.ProjectInfo.mdCalcTol = dblBoxTol.dValue;
                        }
                        break;
                    case 1: // mdCalcAddLen:
                        if (dblBoxCutOff.IsNotEqual(mProject.ProjectInfo.mdCalcAddLen))
                        {
                            bRetVal = true;
                            mProject.ProjectInfo.mdCalcAddLen = dblBoxCutOff.dValue;
                        }
                        break;
                    case 2: // decimal points
                        if (mProject.ProjDefaults.DecimalPoints != (int)numUpDownDecimals.Value)
                        {
                            bRetVal = true;
                            mProject.ProjDefaults.DecimalPoints = (int)numUpDownDecimals.Value;
                        }
                        break;

                }
                if (bRetVal)
                {
                    foreach (Form f in mParentListMdi.MdiChildren)
                    {
                        if (f is OptiList)
                            break;

                        if (f is TheList)
                        {
                            TheList wall = (TheList)f;
                            if (wall.ListTypeDefinitions == eListTypes.sawList)
                                break;
                        }
                    }
                }
                return bRetVal;
            }
            catch (Exception ex)
            {
                return !ListError.AddErrorToList(ex);
            }
        }

        /// <summary>
        /// Ignores the message and always returns false, so every stub that returns its result
        /// reports failure.
        /// </summary>
        private bool ShowDebugMessage(string message)
        {
                return false;            
        }
        #endregion
        #region ---EVENT -- EVENT -- EVENT -- EVENT -- EVENT -- EVENT ---

        #region *** Events innerhalb dieser Klasse ***
        /// <summary>
        /// Without a parent nothing happens. A new list runs the On_LoadList hook; a list opened
        /// from a file loads through the parent's SaveLoader and then sets its title, except for
        /// opti lists, whose title is not set here.
        /// </summary>
        private void BaseList_Load(System.Object sender, System.EventArgs e)
        {
            if (mParentListMdi == null)
                return;

            if (mParentListMdi.IsOpenedByFile == false)
            {
                On_LoadList();
            }
            else
            {
                this.LoadProjectFromDisc(mParentListMdi.SaveLoader);
                if (mListType != eListTypes.opti)
                    this.SetTitle();
            }
        }

        /// <summary>
        /// Only a BaseList sender is handled; its title is used to check the matching menu entry in
        /// the parent.
        /// </summary>
        private void BaseList_Activated(object sender, EventArgs e)
        {
            if (sender == null)
                return;

            string sText = "";
            if (sender is BaseList)
            {
                sText = ((BaseList)sender).Text;
            }
            else
            {
                return;
            }
            this.ChildCheckMenuItem(sText, true);
        }
        /// <summary>
        /// Cutoff grid reflect.
        /// </summary>
        private void dblBoxCutOff_Leave(object sender, System.EventArgs e)
        {
            if (isChanged == true)
            {
                DialogResult dlgR = MessageBox.Show(mStrMan.FindStringByKey("ChangesGoBack"), mStrMan.FindStringByKey("Achtung"), MessageBoxButtons.YesNo);
                if (dlgR == DialogResult.Yes)
                {
                    this.dblBoxCutOff.Leave -= new System.EventHandler(this.dblBoxCutOff_Leave);
                    if (TestBoxValuesForSameVals(1))
                    {
                        RefreshGridFromToleranz();
                    }
                    // The second check finds a difference only if RefreshGridFromToleranz left the
                    // box and the project value different, and then refreshes once more.
                    if (TestBoxValuesForSameVals(1))
                    {
                        RefreshGridFromToleranz();
                    }
                    this.dblBoxCutOff.Leave += new System.EventHandler(this.dblBoxCutOff_Leave);
                    this.isChanged = false;
                }
                else
                {
                    this.dblBoxCutOff.Leave -= new System.EventHandler(this.dblBoxCutOff_Leave);

                    // Assigns the project value to itself and to the box, which restores the box
                    // while keeping the project unchanged.
                    this.dblBoxCutOff.dValue = mProject.ProjectInfo.mdCalcAddLen = mProject.ProjectInfo.mdCalcAddLen;

                    this.dblBoxCutOff.Leave += new System.EventHandler(this.dblBoxCutOff_Leave);
                }
            }
            else
            {
                this.dblBoxCutOff.Leave -= new System.EventHandler(this.dblBoxCutOff_Leave);
                if (TestBoxValuesForSameVals(1))
                {
                    RefreshGridFromToleranz();
                }
                if (TestBoxValuesForSameVals(1))
                {
                    RefreshGridFromToleranz();
                }
                this.dblBoxCutOff.Leave += new System.EventHandler(this.dblBoxCutOff_Leave);
            }
        }
        /// <summary>
        /// Toleranz grid reflect.
        /// </summary>
        private void dblBoxTol_Leave(object sender, System.EventArgs e)
        {
            if (isChanged == true)
            {
                DialogResult dlgR = MessageBox.Show(mStrMan.FindStringByKey("ChangesGoBack"), mStrMan.FindStringByKey("Achtung"), MessageBoxButtons.YesNo);
                if (dlgR == DialogResult.Yes)
                {
                    this.dblBoxTol.Leave -= new System.EventHandler(this.dblBoxTol_Leave);
                    if (TestBoxValuesForSameVals(0))
                    {
                        RefreshGridFromToleranz();
                    }
                    if (TestBoxValuesForSameVals(0))
                    {
                        RefreshGridFromToleranz();
                    }
                    this.dblBoxTol.Leave += new System.EventHandler(this.dblBoxTol_Leave);
                    this.isChanged = false;
                }
                else
                {
                    this.dblBoxTol.Leave -= new System.EventHandler(this.dblBoxTol_Leave);
                    this.dblBoxTol.dValue = mProject.ProjectInfo.mdCalcTol = mProject.ProjectInfo.mdCalcTol;
                    this.dblBoxTol.Leave += new System.EventHandler(this.dblBoxTol_Leave);
                }
            }
            else
            {
                this.dblBoxTol.Leave -= new System.EventHandler(this.dblBoxTol_Leave);
                if (TestBoxValuesForSameVals(0))
                {
                    RefreshGridFromToleranz();
                }
                if (TestBoxValuesForSameVals(0))
                {
                    RefreshGridFromToleranz();
                }
                this.dblBoxTol.Leave += new System.EventHandler(this.dblBoxTol_Leave);
            }
        }
        /// <summary>
        /// Sets the grid to display decimals with 0.001 or X.&lt;decimal&gt; in the end.
        /// </summary>
        private void numUpDownDecimals_ValueChanged(object sender, System.EventArgs e)
        {
            if (isChanged == true)
            {
                DialogResult dlgR = MessageBox.Show(mStrMan.FindStringByKey("ChangesGoBack"), mStrMan.FindStringByKey("Achtung"), MessageBoxButtons.YesNo);
                if (dlgR == DialogResult.Yes)
                {
                    this.numUpDownDecimals.ValueChanged -= new System.EventHandler(this.numUpDownDecimals_ValueChanged);
                    if (TestBoxValuesForSameVals(2))
                    {
                        RefreshGridFromToleranz();
                    }
                    this.numUpDownDecimals.ValueChanged += new System.EventHandler(this.numUpDownDecimals_ValueChanged);
                    this.isChanged = false;
                }
                else
                {
                    this.numUpDownDecimals.ValueChanged -= new System.EventHandler(this.numUpDownDecimals_ValueChanged);
                    numUpDownDecimals.Value = mProject.ProjDefaults.DecimalPoints;
                    this.numUpDownDecimals.ValueChanged += new System.EventHandler(this.numUpDownDecimals_ValueChanged);
                }
            }
            else
            {
                this.numUpDownDecimals.ValueChanged -= new System.EventHandler(this.numUpDownDecimals_ValueChanged);
                if (TestBoxValuesForSameVals(2))
                { 
                    RefreshGridFromToleranz();
                }
                this.numUpDownDecimals.ValueChanged += new System.EventHandler(this.numUpDownDecimals_ValueChanged);
            }
        }
        /// <summary>
        /// Passes the click to the On_SubTotalCheckedChanged hook; the base hook does nothing and
        /// returns true.
        /// </summary>
        private void checkBoxCreateSums_Click(object sender, System.EventArgs e)
        {
            On_SubTotalCheckedChanged(sender, e);
        }

        #endregion
        #region *** Abgeleitete Klasse reflect. ***

        protected virtual bool On_SubTotalCheckedChanged(object sender, System.EventArgs e)
        {
            ShowDebugMessage("Code for On_SubTotalCheckedChanged in derived class missing :: On_LoadList");
            return true;
        }

        /// <summary>
        /// Base page-event handlers do nothing; BaseCreatePreview attaches them during printing,
        /// and overriding forms render their page content there.
        /// </summary>
        protected virtual void mPrntDoc_NewPageSetup(C1PrintDocument sender, NewPageSetupEventArgs e)
        {
            ShowDebugMessage("Code for mPrntDoc_NewPageSetup in derived class missing");
        }
        protected virtual void mPrntDoc_NewPageStarted(C1PrintDocument sender, NewPageStartedEventArgs e)
        {
            ShowDebugMessage("Code for mPrntDoc_NewPageStarted in derived class missing");
        }
        /// <summary>
        /// Invoked if the user clicks in the close button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void BaseList_Closed(object sender, EventArgs e)
        {
            if (mParentListMdi == null)
                return;
            mParentListMdi.RemoveMenuItem(this.Text);
        }
        /// <summary>
        /// Base hooks do nothing; overriding forms handle the toolbar buttons and the initial load.
        /// </summary>
        protected virtual void toolBarSortAndInsert_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
        {
            ShowDebugMessage("Code for toolBarSortAndInsert_ButtonClick in derived class missing");
        }
        protected virtual void On_LoadList()
        {
            ShowDebugMessage("Code for On_LoadList in derived class missing :: On_LoadList");
        }


        #endregion
        #endregion
    } // End of Class
} // End of Namespace
