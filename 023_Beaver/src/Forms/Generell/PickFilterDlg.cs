/*
 * Shows a checkbox tree in a SuperGrid and returns the type numbers the user picks in PickFilter
 * after the dialog closes with OK. The tree is copied from the checkbox and group controls of a
 * new DisplaySelectionDlg, with one top-level row for each category flag that is on. On load,
 * loadRows mirrors each source tab into nested panels and keeps only entries that the project
 * filter lists and the model cache holds tessellated objects for. checkElems then pre-checks the
 * rows whose tags appear in the caller's element list. Checking a row checks its subtree and its
 * ancestors, and on close fillPickFilter gathers the tags of checked rows.
 */
namespace Beaver.Forms.Generell
{
    using BeaverDll.Common;
    using BeaverDll.Forms;
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Controls;
    using DevComponents.DotNetBar.SuperGrid;
    using DevComponents.DotNetBar.SuperGrid.Style;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    public class PickFilterDlg : BeaverBaseForm
    {
        /// <summary>
        /// These category flags are read only in PickFilterDlg_Load, where each one decides whether
        /// its top-level row and subtree are built.
        /// </summary>
        private bool bConnections;
        private bool bHelpLines;
        private bool bLayerBC;
        private bool bRoofSurfaces;
        private bool bStructure;
        private bool bWalls;
        private IContainer components;
        /// <summary>
        /// This is the result. FormClosing replaces it with a new empty collection on every close
        /// and fills it only for DialogResult.OK, so after a cancel it stays empty.
        /// </summary>
        public BeaverDll.Common.intCollection PickFilter;
        /// <summary>
        /// Holds type numbers to pre-check, and null means none. checkElems removes each number it
        /// matches to a row, so after load only unmatched numbers remain, and FormClosing appends
        /// those to PickFilter on OK.
        /// </summary>
        private BeaverDll.Common.intCollection mElemToCheck;
        private MDIParent mMdiParent;
        private DevComponents.DotNetBar.SuperGrid.SuperGridControl sgPickFilter;

        /// <summary>
        /// Takes every category flag and no pre-check list. Because mElemToCheck stays null, Load
        /// skips checkElems and closing adds no extra numbers.
        /// </summary>
        public PickFilterDlg(MDIParent mMdi, bool showHelpLines, bool showStructure, bool showRoofSurfaces, bool showWalls, bool showLayerBC, bool showConnections)
        {
            this.InitializeComponent();
            // Both base-form standard buttons are hidden.
            base.buttonFromStandardVisible = false;
            base.buttonStandardVisible = false;
            this.mMdiParent = mMdi;
            this.bHelpLines = showHelpLines;
            this.bStructure = showStructure;
            this.bRoofSurfaces = showRoofSurfaces;
            this.bWalls = showWalls;
            this.bLayerBC = showLayerBC;
            this.bConnections = showConnections;
            this.PickFilter = new BeaverDll.Common.intCollection();
            this.mElemToCheck = null;
        }

        /// <summary>
        /// All flags default to true. The elemToCheck collection is stored as a reference, not
        /// copied, so the caller's collection loses entries as checkElems matches rows.
        /// </summary>
        public PickFilterDlg(MDIParent mMdi, BeaverDll.Common.intCollection elemToCheck, bool showHelpLines = true, bool showStructure = true, bool showRoofSurfaces = true, bool showWalls = true, bool showLayerBC = true, bool showConnections = true)
        {
            this.InitializeComponent();
            base.buttonFromStandardVisible = false;
            base.buttonStandardVisible = false;
            this.mMdiParent = mMdi;
            this.bHelpLines = showHelpLines;
            this.bStructure = showStructure;
            this.bRoofSurfaces = showRoofSurfaces;
            this.bWalls = showWalls;
            this.bLayerBC = showLayerBC;
            this.bConnections = showConnections;
            this.PickFilter = new BeaverDll.Common.intCollection();
            this.mElemToCheck = elemToCheck;
        }

        /// <summary>
        /// Walks the grid depth-first. Panels and rows with children recurse, and only leaf rows
        /// compare their tag with mElemToCheck. A match is checked by calling
        /// sgPickFilter_CellValueChanged directly with a made-up event whose new value is true, so
        /// the row, its subtree and its ancestors are checked just as if the user had clicked it.
        /// </summary>
        private void checkElems(DevComponents.DotNetBar.SuperGrid.GridElement gridElem)
        {
            if (gridElem is DevComponents.DotNetBar.SuperGrid.GridPanel)
            {
                foreach (DevComponents.DotNetBar.SuperGrid.GridElement element in ((DevComponents.DotNetBar.SuperGrid.GridPanel) gridElem).Rows)
                {
                    this.checkElems(element);
                }
            }
            else if (gridElem is DevComponents.DotNetBar.SuperGrid.GridRow)
            {
                DevComponents.DotNetBar.SuperGrid.GridRow row = (DevComponents.DotNetBar.SuperGrid.GridRow) gridElem;
                if (row.Rows.Count == 0)
                {
                    // For a list tag, every number found is removed, but rowChecked lets the row
                    // be checked only once. For example, tag {7, 9} against mElemToCheck {9, 7,
                    // 12} removes both numbers, fires one check and leaves 12 for FormClosing.
                    if (row.Tag is List<int>)
                    {
                        bool rowChecked = false;
                        foreach (int typeNumber in (List<int>) row.Tag)
                        {
                            if (this.mElemToCheck.FindVal(typeNumber) >= 0)
                            {
                                // FindVal is called again to get the position for RemoveAt. Only
                                // one occurrence is removed per match, so a number listed twice
                                // keeps a copy unless another row with the same tag consumes it.
                                this.mElemToCheck.RemoveAt(this.mElemToCheck.FindVal(typeNumber));
                                if (!rowChecked)
                                {
                                    this.sgPickFilter_CellValueChanged(null, new DevComponents.DotNetBar.SuperGrid.GridCellValueChangedEventArgs(row.Parent as DevComponents.DotNetBar.SuperGrid.GridPanel, row.Cells[0], row.Cells[0].Value, true));
                                    rowChecked = true;
                                }
                            }
                        }
                    }
                    else if (this.mElemToCheck.FindVal(int.Parse(row.Tag.ToString())) >= 0)
                    {
                        // A scalar tag is parsed through ToString. A tag that is not a number
                        // throws here, and that exception reaches the catch in PickFilterDlg_Load,
                        // which ends the remaining pre-checks.
                        this.mElemToCheck.RemoveAt(this.mElemToCheck.FindVal(int.Parse(row.Tag.ToString())));
                        this.sgPickFilter_CellValueChanged(null, new DevComponents.DotNetBar.SuperGrid.GridCellValueChangedEventArgs(row.Parent as DevComponents.DotNetBar.SuperGrid.GridPanel, row.Cells[0], row.Cells[0].Value, true));
                        return;
                    }
                }
                else
                {
                    foreach (DevComponents.DotNetBar.SuperGrid.GridElement element in row.Rows)
                    {
                        this.checkElems(element);
                    }
                }
            }
        }

        /// <summary>
        /// Gives parRow and its whole subtree the same checkbox value. Rows built by loadRows hold
        /// a panel rather than rows directly, so the panel branch does the recursion, calling
        /// checkRows for each of the panel's rows. Direct child rows are only set and are not
        /// descended into.
        /// </summary>
        private void checkRows(DevComponents.DotNetBar.SuperGrid.GridRow parRow, bool elemChecked)
        {
            try
            {
                parRow.Cells[0].Value = elemChecked;
                for (int i = 0; i < parRow.Rows.Count; i++)
                {
                    if (parRow.Rows[i] is DevComponents.DotNetBar.SuperGrid.GridRow)
                    {
                        (parRow.Rows[i] as DevComponents.DotNetBar.SuperGrid.GridRow).Cells[0].Value = elemChecked;
                    }
                    else if (parRow.Rows[i] is DevComponents.DotNetBar.SuperGrid.GridPanel)
                    {
                        DevComponents.DotNetBar.SuperGrid.GridPanel panel = parRow.Rows[i] as DevComponents.DotNetBar.SuperGrid.GridPanel;
                        for (int j = 0; j < panel.Rows.Count; j++)
                        {
                            // If a panel entry is not a GridRow, `as` yields null, and the
                            // recursive call throws inside its own try. That call logs the error,
                            // and the loop here goes on with the next entry.
                            this.checkRows(panel.Rows[j] as DevComponents.DotNetBar.SuperGrid.GridRow, elemChecked);
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                Globals.AddError(exception);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Collects tags into PickFilter, but only descends through checked rows, so an unchecked
        /// row drops its whole subtree. A null cell value counts as unchecked. A row with children
        /// adds nothing itself and contributes only through its checked descendants.
        /// </summary>
        private void fillPickFilter(DevComponents.DotNetBar.SuperGrid.GridElement gridElem)
        {
            if (gridElem is DevComponents.DotNetBar.SuperGrid.GridPanel)
            {
                foreach (object childRow in ((DevComponents.DotNetBar.SuperGrid.GridPanel) gridElem).Rows)
                {
                    this.fillPickFilter((DevComponents.DotNetBar.SuperGrid.GridElement) childRow);
                }
            }
            else if (gridElem is DevComponents.DotNetBar.SuperGrid.GridRow)
            {
                DevComponents.DotNetBar.SuperGrid.GridRow row = (DevComponents.DotNetBar.SuperGrid.GridRow) gridElem;
                if ((row.Cells[0].Value != null) && bool.Parse(row.Cells[0].Value.ToString()))
                {
                    if (row.Rows.Count == 0)
                    {
                        // A list tag adds all of its numbers. The same number may be added again
                        // if another checked row also carries it.
                        if (row.Tag is List<int>)
                        {
                            foreach (int typeNumber in (List<int>) row.Tag)
                            {
                                this.PickFilter.Add(typeNumber);
                            }
                        }
                        else
                        {
                            this.PickFilter.Add(int.Parse(row.Tag.ToString()));
                        }
                    }
                    else
                    {
                        foreach (object childRow in row.Rows)
                        {
                            this.fillPickFilter((DevComponents.DotNetBar.SuperGrid.GridElement) childRow);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets up the designer-built grid. Column 0 is a 50-pixel checkbox editor and column 1 is
        /// the label text, which is the same layout loadRows gives every nested panel. The handlers
        /// wired here are what run the dialog's Load, CellValueChanged and FormClosing logic.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager manager = new ComponentResourceManager(typeof(PickFilterDlg));
            DevComponents.DotNetBar.SuperGrid.GridColumn column = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            DevComponents.DotNetBar.SuperGrid.GridColumn column2 = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            DevComponents.DotNetBar.SuperGrid.Style.Padding padding = new DevComponents.DotNetBar.SuperGrid.Style.Padding();
            DevComponents.DotNetBar.SuperGrid.Style.Padding padding2 = new DevComponents.DotNetBar.SuperGrid.Style.Padding();
            this.sgPickFilter = new DevComponents.DotNetBar.SuperGrid.SuperGridControl();
            base.SuspendLayout();
            manager.ApplyResources(this.sgPickFilter, "sgPickFilter");
            this.sgPickFilter.FilterExprColors.SysFunction = Color.DarkRed;
            this.sgPickFilter.LicenseKey = "YOUR-SUPERGRID-LICENSE-KEY";
            this.sgPickFilter.Name = "sgPickFilter";
            this.sgPickFilter.PrimaryGrid.AllowRowHeaderResize = true;
            this.sgPickFilter.PrimaryGrid.AllowRowResize = true;
            column.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter;
            column.ColumnSortMode = DevComponents.DotNetBar.SuperGrid.ColumnSortMode.None;
            column.DataType = null;
            column.EditorType = typeof(DevComponents.DotNetBar.SuperGrid.GridCheckBoxXEditControl);
            column.HeaderStyles.Default.ImageAlignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.BottomRight;
            column.HeaderStyles.Default.ImageOverlay = DevComponents.DotNetBar.SuperGrid.Style.ImageOverlay.Image;
            column.HeaderText = " ";
            column.Name = "ComboBoxEx";
            column.Width = 50;
            column2.CellStyles.Default.Font = new Font("Segoe UI", 9.75f, FontStyle.Italic, GraphicsUnit.Point, 0);
            padding.Left = 4;
            column2.CellStyles.Default.Margin = padding;
            column2.ColumnSortMode = DevComponents.DotNetBar.SuperGrid.ColumnSortMode.Multiple;
            column2.DataType = null;
            column2.HeaderText = "Filter";
            column2.Name = "TextBoxX";
            column2.Width = 400;
            this.sgPickFilter.PrimaryGrid.Columns.Add(column);
            this.sgPickFilter.PrimaryGrid.Columns.Add(column2);
            this.sgPickFilter.PrimaryGrid.DefaultRowHeight = 0x19;
            padding2.Top = 6;
            this.sgPickFilter.PrimaryGrid.DefaultVisualStyles.ColumnHeaderStyles.Default.ImagePadding = padding2;
            this.sgPickFilter.PrimaryGrid.Title.RowHeaderVisibility = DevComponents.DotNetBar.SuperGrid.RowHeaderVisibility.Never;
            this.sgPickFilter.PrimaryGrid.UseAlternateColumnStyle = true;
            this.sgPickFilter.ShowCustomFilterHelp = false;
            this.sgPickFilter.CellValueChanged += new EventHandler<GridCellValueChangedEventArgs>(this.sgPickFilter_CellValueChanged);
            manager.ApplyResources(this, "$this");
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.sgPickFilter);
            this.DoubleBuffered = true;
            base.KeyPreview = true;
            base.MaximizeBox = false;
            base.Name = "PickFilterDlg";
            base.ShowIcon = false;
            base.SizeGripStyle = SizeGripStyle.Show;
            base.FormClosing += new FormClosingEventHandler(this.PickFilterDlg_FormClosing);
            base.Load += new EventHandler(this.PickFilterDlg_Load);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Adds one child panel under parRow mirroring contColl. Each CheckBoxX becomes a leaf row
        /// if it passes the filter checks, and each GroupPanel becomes a group row filled by
        /// recursion. Errors are logged and not rethrown, so a failure leaves whatever rows were
        /// built so far.
        /// </summary>
        private void loadRows(DevComponents.DotNetBar.SuperGrid.GridRow parRow, Control.ControlCollection contColl)
        {
            try
            {
                DevComponents.DotNetBar.SuperGrid.GridPanel panel = new DevComponents.DotNetBar.SuperGrid.GridPanel();
                parRow.Rows.Add(panel);
                panel.Columns.Add(new DevComponents.DotNetBar.SuperGrid.GridColumn(""));
                panel.Columns[0].CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter;
                panel.Columns[0].ColumnSortMode = DevComponents.DotNetBar.SuperGrid.ColumnSortMode.None;
                panel.Columns[0].DataType = null;
                panel.Columns[0].EditorType = typeof(DevComponents.DotNetBar.SuperGrid.GridCheckBoxXEditControl);
                panel.Columns[0].HeaderStyles.Default.ImageAlignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.BottomRight;
                panel.Columns[0].HeaderStyles.Default.ImageOverlay = DevComponents.DotNetBar.SuperGrid.Style.ImageOverlay.Image;
                panel.Columns[0].HeaderText = " ";
                panel.Columns[0].Width = 50;
                panel.Columns.Add(new DevComponents.DotNetBar.SuperGrid.GridColumn("Filter"));
                panel.Columns[1].Width = 200;
                panel.ShowTreeLines = true;
                panel.ShowTreeButtons = true;
                // The panel takes the category tag, and group rows copy it at the same point, so
                // every nested level parses the same category number in the checks below.
                panel.Tag = parRow.Tag;
                for (int i = 0; i < contColl.Count; i++)
                {
                    if (contColl[i] is CheckBoxX)
                    {
                        CheckBoxX ex = contColl[i] as CheckBoxX;
                        // Select-all and select-none checkboxes are recognised by their localized
                        // text and are never copied into the tree.
                        if ((ex.Text != this.mMdiParent.StrMan.FindStringByKey("all")) && (ex.Text != this.mMdiParent.StrMan.FindStringByKey("nothing1")))
                        {
                            bool addRow = false;
                            try
                            {
                                List<int> list = null;
                                if (ex.Tag is List<int>)
                                {
                                    list = ex.Tag as List<int>;
                                }
                                else
                                {
                                    // A scalar tag becomes a one-element list. A null or
                                    // non-numeric tag throws here and takes the catch path below.
                                    list = new List<int> { int.Parse(ex.Tag.ToString()) };
                                }
                                if (list != null)
                                {
                                    foreach (int typeNumber in list)
                                    {
                                        // The row is kept when any number passes. In the first
                                        // test, a number the filter lists under this category but
                                        // with no tessellated objects skips the category-specific
                                        // tests below. For example, with category 3 and number 40,
                                        // Find(3, 40) is false, so the code tries Find(5, 40), and
                                        // if the cache holds objects for 40 the row is added.
                                        if (this.mMdiParent.project.mFilter.Find(int.Parse(parRow.Tag.ToString()), typeNumber))
                                        {
                                            if (this.mMdiParent.D3DModelCache.FindTesselObjs(true, new BeaverDll.Common.intCollection(new int[] { typeNumber })).Count <= 0)
                                            {
                                                continue;
                                            }
                                            addRow = true;
                                            break;
                                        }
                                        // Category 3 also accepts numbers that filter 5 lists, and
                                        // category 6 below accepts those that filter 4 lists, each
                                        // one only when the cache has tessellated objects for the
                                        // number.
                                        if ((3 == int.Parse(parRow.Tag.ToString())) && (this.mMdiParent.project.mFilter.Find(5, typeNumber) && (this.mMdiParent.D3DModelCache.FindTesselObjs(true, new BeaverDll.Common.intCollection(new int[] { typeNumber })).Count > 0)))
                                        {
                                            addRow = true;
                                            break;
                                        }
                                        if ((6 == int.Parse(parRow.Tag.ToString())) && (this.mMdiParent.project.mFilter.Find(4, typeNumber) && (this.mMdiParent.D3DModelCache.FindTesselObjs(true, new BeaverDll.Common.intCollection(new int[] { typeNumber })).Count > 0)))
                                        {
                                            addRow = true;
                                            break;
                                        }
                                        // Category 2 also accepts numbers held in display filter
                                        // item 2's mEntrys, again only when the model cache has
                                        // objects for them.
                                        if (((2 == int.Parse(parRow.Tag.ToString())) && (this.mMdiParent.project.mFilter.GetDisplayFilterItem(2).mEntrys.Contains(typeNumber) && (this.mMdiParent.D3DModelCache.FindTesselObjs(true, new BeaverDll.Common.intCollection(new int[] { typeNumber })).Count > 0))))
                                        {
                                            addRow = true;
                                            break;
                                        }
                                    }
                                }
                            }
                            catch (Exception)
                            {
                                // This path is reached when parsing parRow.Tag fails on a null
                                // tag, as happens under the connections row. Such a checkbox is
                                // kept by default and dropped only when its tag number equals an
                                // entry in mProject.mGenLevels.
                                if ((parRow.Tag == null) && (ex.Tag != null))
                                {
                                    addRow = true;
                                    foreach (int genLevel in this.mMdiParent.mProject.mGenLevels)
                                    {
                                        if (genLevel == int.Parse(ex.Tag.ToString()))
                                        {
                                            addRow = false;
                                            break;
                                        }
                                    }
                                }
                            }
                            if (addRow)
                            {
                                // The leaf row gets an empty checkbox cell and a read-only label,
                                // and it copies the checkbox's tag so that fillPickFilter and
                                // checkElems read the same numbers.
                                DevComponents.DotNetBar.SuperGrid.GridRow row = new DevComponents.DotNetBar.SuperGrid.GridRow();
                                panel.Rows.Add(row);
                                row.Cells.Add(new DevComponents.DotNetBar.SuperGrid.GridCell());
                                row.Cells.Add(new DevComponents.DotNetBar.SuperGrid.GridCell(ex.Text));
                                row.Cells[1].ReadOnly = true;
                                row.Tag = ex.Tag;
                            }
                        }
                    }
                    else if (contColl[i] is GroupPanel)
                    {
                        GroupPanel groupPanel = contColl[i] as GroupPanel;
                        // The group row inherits the category tag, and it is removed again if its
                        // recursive panel ends up empty and was dropped.
                        DevComponents.DotNetBar.SuperGrid.GridRow groupRow = new DevComponents.DotNetBar.SuperGrid.GridRow();
                        panel.Rows.Add(groupRow);
                        groupRow.Cells.Add(new DevComponents.DotNetBar.SuperGrid.GridCell());
                        groupRow.Cells.Add(new DevComponents.DotNetBar.SuperGrid.GridCell(groupPanel.Text));
                        groupRow.Cells[1].ReadOnly = true;
                        groupRow.Tag = parRow.Tag;
                        this.loadRows(groupRow, groupPanel.Controls);
                        if (groupRow.Rows.Count <= 0)
                        {
                            panel.Rows.Remove(groupRow);
                        }
                    }
                }
                // An empty panel is removed so its row has no children, which lets callers drop
                // that row. Surviving panels are sorted by label, ascending.
                if (panel.Rows.Count <= 0)
                {
                    parRow.Rows.Remove(panel);
                }
                else
                {
                    panel.AddSort(panel.Columns[1], DevComponents.DotNetBar.SuperGrid.SortDirection.Ascending);
                }
            }
            catch (Exception exception)
            {
                Globals.AddError(exception);
            }
        }

        /// <summary>
        /// The collection is reset before the OK check, so any earlier contents never survive a
        /// close.
        /// </summary>
        private void PickFilterDlg_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.PickFilter = new BeaverDll.Common.intCollection();
            if (base.DialogResult == DialogResult.OK)
            {
                foreach (DevComponents.DotNetBar.SuperGrid.GridElement element in this.sgPickFilter.PrimaryGrid.Rows)
                {
                    this.fillPickFilter(element);
                }
                // Pre-check numbers that matched no row are still passed through, so the caller
                // gets them back on OK even though they were never shown.
                if (this.mElemToCheck != null)
                {
                    foreach (intObj unmatchedType in this.mElemToCheck)
                    {
                        this.PickFilter.Add(unmatchedType.mVal);
                    }
                }
            }
        }

        /// <summary>
        /// Creates a DisplaySelectionDlg only to read its control tree. Each category looks up a
        /// named tab and takes element [0]. If a tab is missing, that lookup throws, and the catch
        /// logs it and skips all later categories. The top-level order below is fixed, and only
        /// nested panels are sorted.
        /// </summary>
        private void PickFilterDlg_Load(object sender, EventArgs e)
        {
            try
            {
                this.sgPickFilter.PrimaryGrid.ShowTreeLines = true;
                this.sgPickFilter.PrimaryGrid.ShowTreeButtons = true;
                DisplaySelectionDlg dlg = new DisplaySelectionDlg(this.mMdiParent);
                if (this.bHelpLines)
                {
                    DevComponents.DotNetBar.SuperGrid.GridRow parRow = new DevComponents.DotNetBar.SuperGrid.GridRow();
                    this.sgPickFilter.PrimaryGrid.Rows.Add(parRow);
                    parRow.Cells.Add(new DevComponents.DotNetBar.SuperGrid.GridCell());
                    parRow.Cells.Add(new DevComponents.DotNetBar.SuperGrid.GridCell(this.mMdiParent.StrMan.FindStringByKey("Hilfslinien") + " / " + this.mMdiParent.StrMan.FindStringByKey("RoofEdges")));
                    parRow.Cells[1].ReadOnly = true;
                    // Tag 2 is the category that loadRows tests against display filter item 2.
                    parRow.Tag = 2;
                    this.loadRows(parRow, dlg.Controls[0].Controls.Find("tabControlOther", false)[0].Controls);
                    if (parRow.Rows.Count == 0)
                    {
                        this.sgPickFilter.PrimaryGrid.Rows.Remove(parRow);
                    }
                }
                if (this.bStructure)
                {
                    DevComponents.DotNetBar.SuperGrid.GridRow structureRow = new DevComponents.DotNetBar.SuperGrid.GridRow();
                    this.sgPickFilter.PrimaryGrid.Rows.Add(structureRow);
                    structureRow.Cells.Add(new DevComponents.DotNetBar.SuperGrid.GridCell());
                    structureRow.Cells.Add(new DevComponents.DotNetBar.SuperGrid.GridCell(this.mMdiParent.StrMan.FindStringByKey("Holzkonstruktion")));
                    structureRow.Cells[1].ReadOnly = true;
                    // Top-level tags are numeric categories that loadRows parses and passes to
                    // mFilter.Find.
                    structureRow.Tag = 0;
                    this.loadRows(structureRow, dlg.Controls[0].Controls.Find("tabCont1", false)[0].Controls);
                    if (structureRow.Rows.Count == 0)
                    {
                        this.sgPickFilter.PrimaryGrid.Rows.Remove(structureRow);
                    }
                }
                if (this.bRoofSurfaces)
                {
                    DevComponents.DotNetBar.SuperGrid.GridRow roofSurfaceRow = new DevComponents.DotNetBar.SuperGrid.GridRow();
                    this.sgPickFilter.PrimaryGrid.Rows.Add(roofSurfaceRow);
                    roofSurfaceRow.Cells.Add(new DevComponents.DotNetBar.SuperGrid.GridCell());
                    roofSurfaceRow.Cells.Add(new DevComponents.DotNetBar.SuperGrid.GridCell(this.mMdiParent.StrMan.FindStringByKey("Dach-Tle")));
                    roofSurfaceRow.Cells[1].ReadOnly = true;
                    roofSurfaceRow.Tag = 1;
                    this.loadRows(roofSurfaceRow, dlg.Controls[0].Controls.Find("tabControlSurfaces", false)[0].Controls);
                    if (roofSurfaceRow.Rows.Count == 0)
                    {
                        this.sgPickFilter.PrimaryGrid.Rows.Remove(roofSurfaceRow);
                    }
                }
                if (this.bWalls)
                {
                    DevComponents.DotNetBar.SuperGrid.GridRow wallRow = new DevComponents.DotNetBar.SuperGrid.GridRow();
                    this.sgPickFilter.PrimaryGrid.Rows.Add(wallRow);
                    wallRow.Cells.Add(new DevComponents.DotNetBar.SuperGrid.GridCell());
                    wallRow.Cells.Add(new DevComponents.DotNetBar.SuperGrid.GridCell(this.mMdiParent.StrMan.FindStringByKey("WandDeckenschichten")));
                    wallRow.Cells[1].ReadOnly = true;
                    wallRow.Tag = 3;
                    this.loadRows(wallRow, dlg.Controls[0].Controls.Find("tabControlWall", false)[0].Controls);
                    if (wallRow.Rows.Count == 0)
                    {
                        this.sgPickFilter.PrimaryGrid.Rows.Remove(wallRow);
                    }
                }
                if (this.bLayerBC)
                {
                    DevComponents.DotNetBar.SuperGrid.GridRow ceilingRow = new DevComponents.DotNetBar.SuperGrid.GridRow();
                    this.sgPickFilter.PrimaryGrid.Rows.Add(ceilingRow);
                    ceilingRow.Cells.Add(new DevComponents.DotNetBar.SuperGrid.GridCell());
                    ceilingRow.Cells.Add(new DevComponents.DotNetBar.SuperGrid.GridCell(this.mMdiParent.StrMan.FindStringByKey("Balkendecke")));
                    ceilingRow.Cells[1].ReadOnly = true;
                    ceilingRow.Tag = 6;
                    this.loadRows(ceilingRow, dlg.Controls[0].Controls.Find("tabControlCeiling", false)[0].Controls);
                    if (ceilingRow.Rows.Count == 0)
                    {
                        this.sgPickFilter.PrimaryGrid.Rows.Remove(ceilingRow);
                    }
                }
                if (this.bConnections)
                {
                    DevComponents.DotNetBar.SuperGrid.GridRow connectionRow = new DevComponents.DotNetBar.SuperGrid.GridRow();
                    this.sgPickFilter.PrimaryGrid.Rows.Add(connectionRow);
                    connectionRow.Cells.Add(new DevComponents.DotNetBar.SuperGrid.GridCell());
                    connectionRow.Cells.Add(new DevComponents.DotNetBar.SuperGrid.GridCell(this.mMdiParent.StrMan.FindStringByKey("Verbindungen")));
                    connectionRow.Cells[1].ReadOnly = true;
                    // No tag is set here, so parsing it in loadRows fails for each checkbox, and
                    // inclusion falls to the mGenLevels test in the catch.
                    this.loadRows(connectionRow, dlg.Controls[0].Controls.Find("tabControlJoint", false)[0].Controls);
                    if (connectionRow.Rows.Count == 0)
                    {
                        this.sgPickFilter.PrimaryGrid.Rows.Remove(connectionRow);
                    }
                }
                // Pre-checking runs only after every category is built, so a number can match a
                // row in any category.
                if (this.mElemToCheck != null)
                {
                    foreach (DevComponents.DotNetBar.SuperGrid.GridElement element in this.sgPickFilter.PrimaryGrid.Rows)
                    {
                        this.checkElems(element);
                    }
                }
            }
            catch (Exception exception)
            {
                Globals.AddError(exception);
            }
        }

        /// <summary>
        /// Applies a checkbox change to the subtree through checkRows. When the new value is true,
        /// it also checks every ancestor row. Unchecking leaves the ancestors as they are. sender
        /// is not used, which lets checkElems pass null.
        /// </summary>
        private void sgPickFilter_CellValueChanged(object sender, GridCellValueChangedEventArgs e)
        {
            try
            {
                DevComponents.DotNetBar.SuperGrid.GridRow parRow = e.GridCell.Parent as DevComponents.DotNetBar.SuperGrid.GridRow;
                // A NewValue that is not a bool throws on the cast and is logged by the catch
                // below.
                this.checkRows(parRow, (bool) e.NewValue);
                if ((bool) e.NewValue)
                {
                    // Detaching the handler keeps the ancestor updates from running checkRows on
                    // each ancestor, which would check every sibling beneath it. It is attached
                    // again after the loop.
                    this.sgPickFilter.CellValueChanged -= new EventHandler<GridCellValueChangedEventArgs>(this.sgPickFilter_CellValueChanged);
                    // The parent chain alternates between panels and rows, and only GridRow
                    // entries have a checkbox cell to set.
                    for (DevComponents.DotNetBar.SuperGrid.GridElement parent = parRow.Parent; parent != null; parent = parent.Parent)
                    {
                        if (parent is DevComponents.DotNetBar.SuperGrid.GridRow)
                        {
                            (parent as DevComponents.DotNetBar.SuperGrid.GridRow).Cells[0].Value = true;
                        }
                    }
                    this.sgPickFilter.CellValueChanged += new EventHandler<GridCellValueChangedEventArgs>(this.sgPickFilter_CellValueChanged);
                }
            }
            catch (Exception exception)
            {
                Globals.AddError(exception);
            }
        }
    }
}
