/*
 * Shows the list attributes of the selected box elements in a grid for editing, and writes them
 * back to the tree nodes of those boxes when the dialog is closed with OK. Each single-attribute
 * row keeps its record, a List<object> of name, short name, type, value, calculation base,
 * category and further entries, in its GridRow Tag. The grid shows localized text, while the
 * closing handler turns the displayed calculation base back into a key with
 * getCalculationBaseString. In group mode each row is an AttributeMacro whose attributes sit in a
 * nested panel, and only checked groups are applied, either set or summed with stored values
 * according to rbAdd. The List<AttributeMacro> constructor only returns the checked groups through
 * mAttribGroup, and the List<List<object>> constructor edits a caller's record list and also
 * refills it on closing. Deleting a row removes the attribute from every box node at once, and an
 * OK close writes every box, deletes each processed box element and refreshes the view.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using DevComponents.DotNetBar;
using DevComponents.Editors;
using DevComponents.DotNetBar.SuperGrid;
using MCppLink;
using BeaverDll.Common;

namespace Beaver.Forms.Edit
{
    /// <summary>
    /// Dialog form built on BeaverBaseForm; mMdiParent and mAttribGroup are inherited members,
    /// since the class is not partial and doesn't declare them.
    /// </summary>
    public class AttributesSetDlg : BeaverBaseForm
    {		
		#region Member
        /// <summary>
        /// Attribute catalog loaded by every constructor through
        /// AttributeCatalogDlg.DeserializeData; that result replaces the initializer's empty list.
        /// </summary>
        List<AttributeProducer> mProducer = new List<AttributeProducer>();
        /// <summary>
        /// Attribute groups shown in group mode; a group-mode constructor replaces a null catalog
        /// with an empty list, so Load can iterate it without a check.
        /// </summary>
        List<AttributeMacro> mListMacro = new List<AttributeMacro>();
        /// <summary>
        /// Group mode: the grid shows one checkable row per AttributeMacro instead of single
        /// attributes, and closing applies only the checked groups.
        /// </summary>
        private bool mIsMacro;
        /// <summary>
        /// When true, Load fills the grid from mSelAttribs instead of the current node, and closing
        /// puts the edited records back into mSelAttribs.
        /// </summary>
        public bool mIsFillList;
        /// <summary>
        /// Caller's record list in fill-list mode; the constructor stores the reference, so the
        /// Clear and Add calls in the closing handler change the caller's own list.
        /// </summary>
        public List<List<object>> mSelAttribs = new List<List<object>>();
        /// <summary>
        /// Set only by the List&lt;AttributeMacro&gt; constructor: closing then collects the
        /// checked groups into mAttribGroup and returns before any box or node is touched.
        /// </summary>
        private bool mToList = false;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Choose how checked groups meet existing values in group mode: rbAdd sums numeric values
        /// with the stored ones, rbOverWrite (the designer default) sets them without reading the
        /// stored value.
        /// </summary>
        private System.Windows.Forms.RadioButton rbOverWrite;
        private System.Windows.Forms.RadioButton rbAdd;
        private System.Windows.Forms.ContextMenuStrip conMenStrAttrib;
        private System.Windows.Forms.ToolStripMenuItem btnDellAttrib;
        /// <summary>
        /// When checked, attributes are stored under "category / short name", otherwise under
        /// "category / name"; its state is mirrored into mMdiParent.useShortNameAttrib.
        /// </summary>
        private System.Windows.Forms.CheckBox cboUseShortName;
        private System.Windows.Forms.ToolStripMenuItem attributHinzufügenToolStripMenuItem;
        /// <summary>
        /// Previews the file named by the last entry of the active row's record.
        /// </summary>
        private WebBrowser webBrowser1;
        private ButtonX btnView;
        private SplitContainer splitContainer1;
        private DevComponents.DotNetBar.ButtonX btnAdd;
        /// <summary>
        /// Primary grid columns by index: 0 name, 1 short name, 2 type, 3 value, 4 unit, 5
        /// calculation base; the closing handler reads cells 3 and 5 by these indices.
        /// </summary>
        private DevComponents.DotNetBar.SuperGrid.SuperGridControl sgcAttributeList;
		#endregion
		#region Constructor
        /// <summary>
        /// Single-attribute mode reading the list attributes of box slot 0; unlike the other
        /// constructors it also localizes the column headers. The base buttons are hidden after
        /// InitializeComponent, which sets them visible, so this order must stay.
        /// </summary>
        public AttributesSetDlg(MDIParent parent):base(parent)
        {
			InitializeComponent();
			sgcAttributeList.PrimaryGrid.Columns[0].HeaderText = mMdiParent.StrMan.FindStringByKey("Name");
            sgcAttributeList.PrimaryGrid.Columns[1].HeaderText = mMdiParent.StrMan.FindStringByKey("Kuerzel");
            sgcAttributeList.PrimaryGrid.Columns[2].HeaderText = mMdiParent.StrMan.FindStringByKey("Typ");
            sgcAttributeList.PrimaryGrid.Columns[3].HeaderText = mMdiParent.StrMan.FindStringByKey("ImpPL2Wert");
            sgcAttributeList.PrimaryGrid.Columns[4].HeaderText = "";
            sgcAttributeList.PrimaryGrid.Columns[5].HeaderText = mMdiParent.StrMan.FindStringByKey("Berechnungsgrundlage");
            this.buttonFromStandardVisible = false;
            this.buttonStandardVisible = false;
            mProducer = AttributeCatalogDlg.DeserializeData();
            // Column 5 edits through a combo box; its localized text is mapped back to a key by
            // getCalculationBaseString on closing.
            this.sgcAttributeList.PrimaryGrid.Columns[5].EditorType = typeof(MyCalculationBaseComboBox);
		}
		/// <summary>
		/// Group mode when isMacro is true, with the form title switched; otherwise it behaves like
		/// the first constructor but keeps the designer's column headers.
		/// </summary>
		public AttributesSetDlg(MDIParent parent, bool isMacro)
            : base(parent)
        {
            InitializeComponent();
            this.buttonFromStandardVisible = false;
            this.buttonStandardVisible = false;
            mProducer = AttributeCatalogDlg.DeserializeData();

            mIsMacro = isMacro;
            if (mIsMacro)
            {
                mListMacro = AttributeMakroCatalogDlg.DeserializeData();
                if (mListMacro == null)
                {
                    mListMacro = new List<AttributeMacro>();
                }
                this.Text = mMdiParent.StrMan.FindStringByKey("SetAttribGroup");
            }
            this.sgcAttributeList.PrimaryGrid.Columns[5].EditorType = typeof(MyCalculationBaseComboBox);
        }

        /// <summary>
        /// Group-selection mode: always group mode, with the caller's list kept as mAttribGroup so
        /// Load can pre-check matching groups and closing can refill that same list.
        /// </summary>
        public AttributesSetDlg(MDIParent parent, List<AttributeMacro> list)
            : base(parent)
        {
            InitializeComponent();
            this.buttonFromStandardVisible = false;
            this.buttonStandardVisible = false;
            mProducer = AttributeCatalogDlg.DeserializeData();
            mIsMacro = true;
            if (mIsMacro)
            {
                mListMacro = AttributeMakroCatalogDlg.DeserializeData();
                if (mListMacro == null)
                {
                    mListMacro = new List<AttributeMacro>();
                }
                this.Text = mMdiParent.StrMan.FindStringByKey("SetAttribGroup");
                this.mAttribGroup = list;
            }
            this.mToList = true;
            this.sgcAttributeList.PrimaryGrid.Columns[5].EditorType = typeof(MyCalculationBaseComboBox);
        }
        public AttributesSetDlg(MDIParent parent, List<List<object>> attrib)
            : base(parent)
        {
            this.InitializeComponent();
            this.buttonFromStandardVisible = false;
            this.buttonStandardVisible = false;
            this.mProducer = AttributeCatalogDlg.DeserializeData();
            this.mIsMacro = false;
            if (this.mIsMacro)
            {
                this.mListMacro = AttributeMakroCatalogDlg.DeserializeData();
                if (this.mListMacro == null)
                {
                    this.mListMacro = new List<AttributeMacro>();
                }
                this.Text = this.mMdiParent.StrMan.FindStringByKey("SetAttribGroup");
            }
            this.mToList = false;
            this.sgcAttributeList.PrimaryGrid.Columns[5].EditorType = typeof(MyCalculationBaseComboBox);
            this.mIsFillList = true;
            // Load builds one grid row per entry and tags it with the same inner list, so edits in
            // the closing handler change these lists in place.
            this.mSelAttribs = attrib;
        }
		#endregion
		#region Dialog EventHandling
		/// <summary>
		/// Fills the grid for the chosen mode. All exceptions are logged through Globals.AddError,
		/// so a malformed record stops the filling at that point but the dialog still opens.
		/// </summary>
		private void AttributesSetDlg_Load(object sender, System.EventArgs e)
		{
			try
			{
				// Setting Checked raises CheckedChanged, which writes the same value back to the
				// parent.
				this.cboUseShortName.Checked = this.mMdiParent.useShortNameAttrib;
                // Makes the node of box slot 0 current; the node-reading branch below lists only
                // that node's attributes.
                int subId = mMdiParent.view.GetBoxTreeID(0);
                mMdiParent.NcTree.NODE_SetAsCurrent(subId);
                if (!mIsMacro)
                {
                    if (this.mIsFillList)
                    {
                        for (int count = 0; count < this.mSelAttribs.Count(); count++)
                        {
                            List<object> attAttr = this.mSelAttribs[count];
                            string val = "";
                            string unit = "";
                            // Called for its unit only; val is discarded. Text and unknown types
                            // give a null editor and an empty unit.
                            System.Type editorType = this.getEditorType(attAttr[2].ToString(), ref val, ref unit);
                            string typeStr = attAttr[2].ToString();
                            // Only the seven known Units names are shown localized; any other type
                            // text is shown as stored, while the Tag keeps the raw value for the
                            // closing handler.
                            if ((attAttr[2].ToString() == Units.length.ToString()) || (attAttr[2].ToString() == Units.area.ToString()) || (attAttr[2].ToString() == Units.volume.ToString())
                            || (attAttr[2].ToString() == Units.piece.ToString()) || (attAttr[2].ToString() == Units.kilo.ToString()) || (attAttr[2].ToString() == Units.ton.ToString()) || (attAttr[2].ToString() == Units.text.ToString()))
                            {
                                typeStr = mMdiParent.StrMan.FindStringByKey(attAttr[2].ToString());
                            }
                            // Record layout used throughout: 0 name, 1 short name, 2 type, 3
                            // value, 4 calculation base (shown localized), 5 category. Cell 4 gets
                            // the unit, for example "cm" for length.
                            GridRow add = new GridRow(attAttr[0], attAttr[1], typeStr, attAttr[3], unit, mMdiParent.StrMan.FindStringByKey(attAttr[4].ToString()));
                            // Only the value cell gets a per-row editor: double input for
                            // measures, integer input for piece, the default for text.
                            add.Cells[3].EditorType = editorType;
                            // The Tag holds the record itself; closing writes values into this
                            // list and serializes it.
                            add.Tag = attAttr;
                            if (add != null)
                            {
                                this.sgcAttributeList.PrimaryGrid.Rows.Add(add);
                            }
                        }
                    }
                    else
                    {
                        for (int id = 0; id < mMdiParent.NcTree.NODE_AttribCnt(); id++)
                        {
                            AttributeW node = mMdiParent.NcTree.NODE_AttribGet(id);
                            // Only attributes flagged bForList are edited here; others on the node
                            // are not listed and not rewritten on closing.
                            if (node.bForList == true)
                            {
                                // cVal holds the record as ';'-joined text, the form
                                // getAttribNodeString writes, so "Beam;B;length;2.5;nothing;Cat"
                                // gives six string entries.
                                List<object> attAttr = this.getAttribObjFromString(node.cVal);
                                string val = "";
                                string unit = "";
                                System.Type editorType = this.getEditorType(attAttr[2].ToString(), ref val, ref unit);
   
                                string typeStr = attAttr[2].ToString();
                                if ((attAttr[2].ToString() == Units.length.ToString()) || (attAttr[2].ToString() == Units.area.ToString()) || (attAttr[2].ToString() == Units.volume.ToString())
                                || (attAttr[2].ToString() == Units.piece.ToString()) || (attAttr[2].ToString() == Units.kilo.ToString()) || (attAttr[2].ToString() == Units.ton.ToString()) || (attAttr[2].ToString() == Units.text.ToString()))
                                {
                                    typeStr = mMdiParent.StrMan.FindStringByKey(attAttr[2].ToString());
                                }
                                GridRow add = new GridRow(attAttr[0], attAttr[1], typeStr, attAttr[3], unit, mMdiParent.StrMan.FindStringByKey(attAttr[4].ToString()));
                                add.Cells[3].EditorType = editorType;
                                add.Tag = attAttr;
                                if (add != null)
                                {
                                    this.sgcAttributeList.PrimaryGrid.Rows.Add(add);
                                }
                            }                            
                        }
                    }                    
                }
                else
                {
                    // Group layout: the form grows 120 px wider and the six attribute columns give
                    // way to one checkable, expandable column; the context menu is removed, so its
                    // add and delete items are not offered.
                    this.Size = new System.Drawing.Size(this.Size.Width + 120, this.Size.Height);
                    sgcAttributeList.PrimaryGrid.Columns.Clear();
                    sgcAttributeList.PrimaryGrid.Columns.Add(new GridColumn(""));
                    this.sgcAttributeList.PrimaryGrid.Columns[0].SortDirection = SortDirection.None;
                    this.sgcAttributeList.PrimaryGrid.Columns[0].Width = sgcAttributeList.Width - 10;
                    sgcAttributeList.PrimaryGrid.Columns[0].AllowSelection = false;
                    sgcAttributeList.PrimaryGrid.ShowTreeButtons = true;
                    sgcAttributeList.PrimaryGrid.ShowCheckBox = true;
                    sgcAttributeList.PrimaryGrid.CheckBoxes = true;
                    sgcAttributeList.ContextMenuStrip = null;
                    for (int i = 0; i < mListMacro.Count; i++)
                    {
                        AttributeMacro ma = mListMacro[i];
                        // Parent row for one group; its Tag is the AttributeMacro, which the
                        // closing handler and the selection mode read back.
                        GridRow newGrid = new GridRow(ma.Name);
                        newGrid.Tag = ma;
                        newGrid.ShowCheckBox = true;
                        // Nested panel with the same six columns as the primary grid, so closing
                        // can read subRow[3] and subRow[5] by the same indices.
                        GridPanel panel = new GridPanel();
                        this.InitPanel(panel);
                        for (int count = 0; count < ma.mListAttribute.Count; count++)
                        {
                            List<object> attAttr = ma.mListAttribute[count];
                            string val = "";
                            string unit = "";
                            System.Type editorType = this.getEditorType(attAttr[2].ToString(), ref val, ref unit);
                            string typeStr = attAttr[2].ToString();
                            if ((attAttr[2].ToString() == Units.length.ToString()) || (attAttr[2].ToString() == Units.area.ToString()) || (attAttr[2].ToString() == Units.volume.ToString())
                            || (attAttr[2].ToString() == Units.piece.ToString()) || (attAttr[2].ToString() == Units.kilo.ToString()) || (attAttr[2].ToString() == Units.ton.ToString()) || (attAttr[2].ToString() == Units.text.ToString()))
                            {
                                typeStr = mMdiParent.StrMan.FindStringByKey(attAttr[2].ToString());
                            }
                            GridRow add = new GridRow(attAttr[0], attAttr[1], typeStr, attAttr[3], unit, mMdiParent.StrMan.FindStringByKey(attAttr[4].ToString()));
                            add.Cells[3].EditorType = editorType;
                            // The sub-row's Tag is the group's own record list, so closing changes
                            // the values of the loaded group catalog in place.
                            add.Tag = attAttr;
                            panel.Rows.Add(add);
                        }
                        newGrid.Rows.Add(panel);
                        newGrid.Tag = ma;
                        this.sgcAttributeList.PrimaryGrid.Rows.Add(newGrid);
                    }
                    // New single attributes can't be added in group mode.
                    btnAdd.Visible = false;
                    // Pre-checks the groups listed in mAttribGroup. The test is Contains on the
                    // string form of the first cell, a substring match rather than equality, so
                    // one short group name can check several rows.
                    for (int i = 0; i < sgcAttributeList.PrimaryGrid.Rows.Count; i++)
                    {
                        for (int j = 0; j < mAttribGroup.Count; j++)
                        {
                            if ((sgcAttributeList.PrimaryGrid.Rows[i] as GridRow).Cells[0].ToString().Contains(mAttribGroup[j].Name))
                            {
                                (sgcAttributeList.PrimaryGrid.Rows[i] as GridRow).Checked = true;
                            }
                        }
                    }
                }
            }
			catch(Exception pe)
			{
                BeaverDll.Common.Globals.AddError(pe);
            }
		}
        #endregion
        #region Control EventHandling
        /// <summary>
        /// Adds one attribute chosen from the catalog dialog. A row with the same name and the same
        /// short name is refused with a warning; an equal name alone is not a duplicate. Exceptions
        /// are swallowed without logging.
        /// </summary>
        private void but_Click(object sender, System.EventArgs e)
        {
            try
            {
                AttributeCatalogDlg dlg = new AttributeCatalogDlg(mMdiParent, true);
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    List<object> attAttr = dlg.mActiveAttribute;
                    GridRow rowExist = null;
                    for (int i = 0; i < this.sgcAttributeList.PrimaryGrid.Rows.Count; i++)
                    {
                        GridRow row = this.sgcAttributeList.PrimaryGrid.Rows[i] as GridRow;
                        // A null cell value compares as null and never matches, since the record's
                        // entries are turned into strings.
                        if ((row.Cells[0].Value?.ToString() == attAttr[0].ToString()) && (row.Cells[1].Value?.ToString() == attAttr[1].ToString()))
                        {
                            rowExist = this.sgcAttributeList.PrimaryGrid.Rows[i] as GridRow;
                            break;
                        }
                    }
                    if (rowExist == null)
                    {
                        string val = "";
                        string unit = "";
                        System.Type editorType = this.getEditorType(attAttr[2].ToString(), ref val, ref unit);
                        // Unlike Load, the type is always passed through the string table here,
                        // whatever its value.
                        GridRow add = new GridRow(attAttr[0], attAttr[1], mMdiParent.StrMan.FindStringByKey(attAttr[2].ToString()), attAttr[3], unit, mMdiParent.StrMan.FindStringByKey(attAttr[4].ToString()));
                        add.Cells[3].EditorType = editorType;
                        add.Tag = attAttr;
                        this.sgcAttributeList.PrimaryGrid.Rows.Add(add);
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show(mMdiParent.StrMan.FindStringByKey("ObjExist"), "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
            }
            catch (System.Exception)
            {
            }
        }
        /// <summary>
        /// Removes the selected attribute from the grid and, at once, from the node of every box
        /// element, so the removal stands even if the dialog is later cancelled.
        /// </summary>
        private void btnDellAttrib_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (sgcAttributeList.GetSelectedRows() == null)
                {
                    return;
                }
                GridRow row = null;
                try
                {
                    // The target is the first selected row, else the row of the first selected
                    // cell; if that lookup throws, for instance with nothing selected, the active
                    // element is used.
                    SelectedElementCollection rowS = sgcAttributeList.GetSelectedRows();
                    if (rowS.Count == 0)
                    {
                        SelectedElementCollection cellS = sgcAttributeList.GetSelectedCells();
                        GridCell cell = cellS[0] as GridCell;
                        row = cell.GridRow;
                    }
                    else
                    {
                        row = rowS[0] as GridRow;
                    }
                }
                catch (System.Exception)
                {
                    row = sgcAttributeList.ActiveElement as GridRow;
                }
                
                if (row == null)
                {
                    return;
                }
                // Group rows carry an AttributeMacro Tag, so this cast gives null for them and the
                // next line throws into the silent catch.
                List<object> attAttr = row.Tag as List<object>;
                // The category is the text before the first ';' in entry 5.
                string category = attAttr[5].ToString().Split(';')[0];
                for (int i = 0; i < mMdiParent.countBoxElements; i++)
                {
                    int id = mMdiParent.view.GetBoxTreeID(i);
                    mMdiParent.NcTree.NODE_SetAsCurrent(id);
                    // Both keys are deleted because the attribute may have been stored under
                    // either name, depending on cboUseShortName when it was written.
                    mMdiParent.NcTree.NODE_AttribDelete(category + " / " + attAttr[0]?.ToString());
                    mMdiParent.NcTree.NODE_AttribDelete(category + " / " + attAttr[1]?.ToString());
                }
                this.sgcAttributeList.PrimaryGrid.Rows.RemoveAt(row.Index);
                // Clears the preview of the removed row.
                this.webBrowser1.Navigate("about:blank");
            }
            catch (System.Exception)
            {
            }
        }
        /// <summary>
        /// Stored on the parent so the next dialog opens with the same naming choice.
        /// </summary>
        private void cboUseShortName_CheckedChanged(object sender, System.EventArgs e)
        {
            mMdiParent.useShortNameAttrib = cboUseShortName.Checked;
        }
        /// <summary>
        /// Joins a record with ';' and no trailing separator: ["Beam","B","length","2.5"] gives
        /// "Beam;B;length;2.5". A null entry adds nothing and an empty list gives "". An entry
        /// containing ';' reads back as extra entries in getAttribObjFromString.
        /// </summary>
        private string getAttribNodeString(List<object> obj)
        {
            string str = "";
            for (int i1 = 0; i1 < obj.Count; i1++)
            {
                str += obj[i1];
                if (i1 + 1 < obj.Count)
                {
                    str += ";";
                }
            }
            return str;
        }
        /// <summary>
        /// Inverse of getAttribNodeString: splits on ';' and keeps every part as a string, empty
        /// ones included; "" yields one empty entry, so numeric values come back as text.
        /// </summary>
        private List<object> getAttribObjFromString(string objStr)
        {
            List<object> list = new List<object>();
            string[] strArray = objStr.Split(';');
            for (int i = 0; i < strArray.Length; i++)
            {
                list.Add(strArray[i]);
            }
            return list;
        }
        /// <summary>
        /// Maps the localized text shown in the calculation-base column back to its key by
        /// comparing it with each key's string-table entry in turn. The first match wins, and any
        /// unknown text falls back to "nothing".
        /// </summary>
        private string getCalculationBaseString(string value)
        {
            if (value == mMdiParent.StrMan.FindStringByKey(eCalculationBase.nothing.ToString()))
            {
                return eCalculationBase.nothing.ToString();
            }
            if (value == mMdiParent.StrMan.FindStringByKey(eCalculationBase.volume.ToString()))
            {
                return eCalculationBase.volume.ToString();
            }
            if (value == mMdiParent.StrMan.FindStringByKey(eCalculationBase.length.ToString()))
            {
                return eCalculationBase.length.ToString();
            }
            if (value == mMdiParent.StrMan.FindStringByKey(eCalculationBase.area.ToString()))
            {
                return eCalculationBase.area.ToString();
            }
            // Besides the eCalculationBase members, five further fixed keys are recognized by
            // their string-table text.
            if (value == mMdiParent.StrMan.FindStringByKey("SOLID_CNC_KERVE"))
            {
                return "SOLID_CNC_KERVE";
            }
            if (value == mMdiParent.StrMan.FindStringByKey("SOLID_CNC_FIRSTBLATT"))
            {
                return "SOLID_CNC_FIRSTBLATT";
            }
            if (value == mMdiParent.StrMan.FindStringByKey("SOLID_CNC_HOBELN"))
            {
                return "SOLID_CNC_HOBELN";
            }            
            if (value == mMdiParent.StrMan.FindStringByKey("SOLID_CNC_BOHRUNG"))
            {
                return "SOLID_CNC_BOHRUNG";
            }
            if (value == mMdiParent.StrMan.FindStringByKey("SOLID_CNC_SW_ZAPFEN"))
            {
                return "SOLID_CNC_SW_ZAPFEN";
            }
            return eCalculationBase.nothing.ToString();
        }
        /// <summary>
        /// Sets up a group's nested panel: no checkboxes or tree lines, single selection, no
        /// sorting, and the primary grid's visual styles. Errors are logged and leave the panel
        /// partly set up.
        /// </summary>
        private void InitPanel(GridPanel panel)
        {
            try
            {
                panel.CheckBoxes = false;
                panel.ShowCheckBox = false;
                panel.ShowTreeButtons = false;
                panel.ShowTreeLines = false;
                panel.ShowRowGridIndex = false;
                panel.AllowRowHeaderResize = true;
                panel.ImmediateResize = true;
                panel.ColumnDragBehavior = ColumnDragBehavior.None;
                panel.MultiSelect = false;
                panel.Caption.Visible = false;
                panel.AutoGenerateColumns = false;
                panel.RowHeaderWidth = 5;
                panel.DefaultRowHeight = 0;
                panel.ColumnHeader.RowHeight = 20;
                panel.VirtualRowHeight = 0;
                panel.MinRowHeight = 5;
                panel.MaxRowHeight = 18;
                panel.TopLeftHeaderSelectBehavior = TopLeftHeaderSelectBehavior.NoSelection;
                panel.RowDragBehavior = RowDragBehavior.GroupMove;
                panel.DefaultVisualStyles = this.sgcAttributeList.PrimaryGrid.DefaultVisualStyles;
                // Columns are added in the primary grid's order, 0 name through 5 calculation
                // base; the closing handler relies on indices 3 and 5.
                GridColumn col1 = new GridColumn(mMdiParent.StrMan.FindStringByKey("Name"));
                col1.SortDirection = SortDirection.None;
                col1.SortIndicator = SortIndicator.None;
                col1.ColumnSortMode = ColumnSortMode.None;
                col1.AllowSelection = false;
                col1.Width = 150;
                //Add the columns to the grid
                panel.Columns.Add(col1);
                panel.Columns.Add(new GridColumn(mMdiParent.StrMan.FindStringByKey("Kuerzel")));
                panel.Columns[1].SortDirection = SortDirection.None;
                panel.Columns[1].SortIndicator = SortIndicator.None;
                panel.Columns[1].ColumnSortMode = ColumnSortMode.None;
                panel.Columns[1].AllowSelection = false;
                GridColumn gController = new GridColumn(mMdiParent.StrMan.FindStringByKey("Typ"));
                // The type column of group panels gets a combo editor, which the primary grid's
                // type column does not set.
                gController.EditorType = typeof(MyComboBox);
                panel.Columns.Add(gController);
                panel.Columns[2].SortDirection = SortDirection.None;
                panel.Columns[2].SortIndicator = SortIndicator.None;
                panel.Columns[2].ColumnSortMode = ColumnSortMode.None;
                panel.Columns[2].AllowSelection = false;
                panel.Columns.Add(new GridColumn(mMdiParent.StrMan.FindStringByKey("ImpPL2Wert")));
                panel.Columns[3].SortDirection = SortDirection.None;
                panel.Columns[3].SortIndicator = SortIndicator.None;
                panel.Columns[3].ColumnSortMode = ColumnSortMode.None;
                // Column 4 carries the unit and fills the remaining width.
                GridColumn col2 = new GridColumn("");
                col2.AllowSelection = false;
                col2.AutoSizeMode = ColumnAutoSizeMode.Fill;
                col2.SortDirection = SortDirection.None;
                col2.SortIndicator = SortIndicator.None;
                col2.AllowSelection = false;
                col2.Width = 20;
                panel.Columns.Add(col2);
                GridColumn gList = new GridColumn(mMdiParent.StrMan.FindStringByKey("Berechnungsgrundlage"));
                gList.SortDirection = SortDirection.None;
                gList.SortIndicator = SortIndicator.None;
                gList.ColumnSortMode = ColumnSortMode.None;
                gList.EditorType = typeof(MyCalculationBaseComboBox);
                gList.Width = 150;
                panel.Columns.Add(gList);

            }
            catch (System.Exception e)
            {
               BeaverDll.Common.Globals.AddError(e);
            }
        }
        /// <summary>
        /// Returns the editor type for a value cell, sets the unit text and normalizes the value.
        /// Measures get GridDoubleInputEditControl with units cm (length), m² (area), m³ (volume),
        /// km (kilo) and t (ton). piece gets GridIntegerInputEditControl and no unit. Text and any
        /// unknown type return null and leave value and unit as passed.
        /// </summary>
        private System.Type getEditorType(string typ, ref string value, ref string einheit)
        {
            System.Type editorType = null;
            switch (typ)
            {
                case "volume":
                case "length":
                case "area":
                case "piece":
                case "kilo":
                case "ton":
                    // An empty or unparsable value becomes "0.0"; a valid one is reformatted by
                    // double.Parse and ToString, which both use the current culture.
                    if (value == "")
                    {
                        value = "0.0";
                    }
                    else
                    {
                        try
                        {
                            value = double.Parse(value).ToString();
                        }
                        catch (System.Exception)
                        {
                            value = "0.0";
                        }
                    }
                    if (typ == "length")
                    {
                        einheit = "cm";
                        editorType = typeof(GridDoubleInputEditControl);
                        break;
                    }
                    else if (typ == "area")
                    {
                        einheit = "m²";
                        editorType = typeof(GridDoubleInputEditControl);
                        break;
                    }
                    else if (typ == "volume")
                    {
                        einheit = "m³";
                        editorType = typeof(GridDoubleInputEditControl);
                        break;
                    }
                    else if (typ == "kilo")
                    {
                        einheit = "km";
                        editorType = typeof(GridDoubleInputEditControl);
                        break;
                    }
                    else if (typ == "ton")
                    {
                        einheit = "t";
                        editorType = typeof(GridDoubleInputEditControl);
                        break;
                    }
                    // Reached only for piece, after the double step above, so an empty value is
                    // already "0.0", which int.Parse rejects, giving "0". Traced: "" becomes
                    // "0.0", then "0"; "3" stays "3"; "2.5" becomes "0".
                    if (typ == "piece")
                    {
                        editorType = typeof(GridIntegerInputEditControl);
                        try
                        {
                            if (value == "")
                            {
                                value = "0";
                            }
                            else
                            {
                                value = int.Parse(value).ToString();
                            }
                        }
                        catch (System.Exception)
                        {
                            value = "0";
                        }
                        break;
                    }
                    break;
                case "text":
                    editorType = null;
                    break;
            }
            return editorType;
        }
        /// <summary>
        /// Applies the dialog's contents only when it is closed with OK; any other result returns
        /// at once. Every exception is swallowed, so after a failure the boxes already written stay
        /// as they are and the dialog still closes.
        /// </summary>
        private void AttributesSetDlg_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                if (this.DialogResult != DialogResult.OK)
                {
                    return;
                }
                try
                {
                    // Ends editing of the last selected cell so a value still being typed is
                    // committed to the cell before it is read below.
                    DevComponents.DotNetBar.SuperGrid.SelectedElementCollection selElements = this.sgcAttributeList.GetSelectedCells();
                    if (selElements.Count > 0)
                    {
                        GridCell gridCell = selElements[selElements.Count - 1] as GridCell;
                        GridRow gridRow = gridCell.GridRow;
                        gridCell.EndEdit();
                    }
                }
                catch (System.Exception)
                {
                }

                // für Makro Attribute Liste
                if (mToList)
                {
                    // mAttribGroup is refilled in place from the checked group rows, in grid
                    // order, so the caller's list object receives the result.
                    mAttribGroup.Clear();
                    for (int k = 0; k < sgcAttributeList.PrimaryGrid.Rows.Count; k++)
                    {
                        GridRow row = sgcAttributeList.PrimaryGrid.Rows[k] as GridRow;
                        if (row != null)
                        {
                            if (row.Checked)
                            {
                                mAttribGroup.Add(row.Tag as AttributeMacro);
                            }
                        }
                    }
                    return;
                }
                // Walks the box slots from the highest index down to 0. The outer loop never
                // decrements i itself: it moves on only when, after DeleteBoxElement,
                // GetBoxTreeID(i) no longer returns a positive id, so the inner loop steps down.
                int i = this.mMdiParent.countBoxElements - 1;
                while (i >= 0)
                {
                    int id = this.mMdiParent.view.GetBoxTreeID(i);
                    // The inner loop skips box slots whose tree id is zero or negative, walking i
                    // downward; when no remaining slot is positive it ends with i at -1 and the
                    // id from that last probe.
                    while ((id = this.mMdiParent.view.GetBoxTreeID(i)) <= 0 && i >= 0)
                    {
                        i--;
                    }
                    // Clears mSelAttribs just before the box in slot 0 is written, so in fill-list
                    // mode it ends with that box's records only, in grid order. If slot 0 has no
                    // positive id, i passes 0 and ends at -1, and the list is not cleared.
                    if(i==0)
                    {
                        mSelAttribs.Clear();
                    }
                    if (id > 0)
                    {
                        // All attribute calls below act on the current node, so it is switched for
                        // each box.
                        this.mMdiParent.NcTree.NODE_SetAsCurrent(id);
                        for (int count = 0; count < sgcAttributeList.PrimaryGrid.Rows.Count; count++)
                        {
                            GridRow row = sgcAttributeList.PrimaryGrid.Rows[count] as GridRow;
                            if (!mIsMacro)
                            {
                                // The row's Tag record is updated in place: the value from cell 3
                                // and the calculation-base key from cell 5.
                                List<object> valueList = row.Tag as List<object>;
                                string category = valueList[5].ToString().Split(';')[0];

                                // Cell values come back as text, for example 2.5 becomes "2.5",
                                // and the record is serialized after this update.
                                valueList[3] = row[3].Value.ToString();
                                valueList[4] = getCalculationBaseString(row[5].Value.ToString());

                                // Records are added at slot 0 only; each is the same list object
                                // that tags the row, so the caller sees the updated values.
                                if (this.mIsFillList && i == 0)
                                {
                                    this.mSelAttribs.Add(valueList);
                                }

                                string obj = this.getAttribNodeString(valueList);
                                // Entry 2 must be the raw Units name kept in the Tag; Enum.Parse
                                // throws on a localized or unknown name.
                                Units typ = (Units)System.Enum.Parse(typeof(Units), valueList[2].ToString());
                                // Short naming: the entry under the long key is removed and the
                                // record is set under the short key, so toggling the checkbox
                                // moves attributes between the two keys. A failed lookup or delete
                                // is caught and the set still runs.
                                if (cboUseShortName.Checked)
                                {
                                    try
                                    {
                                        AttributeW attName2 = this.mMdiParent.NcTree.NODE_AttribGet(category + " / " + valueList[0]);
                                        if (valueList != null)
                                        {
                                            this.mMdiParent.NcTree.NODE_AttribDelete(attName2.cName);
                                        }
                                    }
                                    catch (Exception)
                                    {
                                    }
                                    this.mMdiParent.NcTree.NODE_AttribSet(category + " / " + valueList[1], obj, false, true, (int)typ);
                                }
                                else
                                {
                                    try
                                    {
                                        // Long naming mirrors the branch above: the short-key
                                        // entry is removed and the record is set under the long
                                        // key.
                                        AttributeW attName1 = this.mMdiParent.NcTree.NODE_AttribGet(category + " / " + valueList[1]);
                                        if (valueList != null)
                                        {
                                            this.mMdiParent.NcTree.NODE_AttribDelete(attName1.cName);
                                        }
                                    }
                                    catch (Exception)
                                    {
                                    }
                                    this.mMdiParent.NcTree.NODE_AttribSet(category + " / " + valueList[0], obj, false, true, (int)typ);
                                }
                            }
                            else
                            {
                                // Only checked groups are applied; unchecked group rows leave the
                                // boxes' attributes as they are.
                                if ((row as GridContainer).Checked)
                                {
                                    // A group row's first child is the panel built in Load.
                                    GridPanel panel = (row as GridContainer).Rows[0] as GridPanel;
                                    for (int j = 0; j < panel.Rows.Count; j++)
                                    {
                                        GridRow subRow = panel.Rows[j] as GridRow;
                                        List<object> valueList = subRow.Tag as List<object>;
                                        string category = valueList[5].ToString().Split(';')[0];

                                        valueList[3] = subRow[3].Value.ToString();
                                        valueList[4] = getCalculationBaseString(subRow[5].Value.ToString());

                                        string objStr = this.getAttribNodeString(valueList);
                                        // The type is found by matching entry 2 against each
                                        // unit's localized name; with no match it stays text.
                                        Units typ = Units.text;
                                        if (valueList[2].ToString() == mMdiParent.StrMan.FindStringByKey(Units.volume.ToString()))
                                        {
                                            typ = Units.volume;
                                        }
                                        else if (valueList[2].ToString() == mMdiParent.StrMan.FindStringByKey(Units.length.ToString()))
                                        {
                                            typ = Units.length;
                                        }
                                        else if (valueList[2].ToString() == mMdiParent.StrMan.FindStringByKey(Units.area.ToString()))
                                        {
                                            typ = Units.area;
                                        }
                                        else if (valueList[2].ToString() == mMdiParent.StrMan.FindStringByKey(Units.piece.ToString()))
                                        {
                                            typ = Units.piece;
                                        }
                                        else if (valueList[2].ToString() == mMdiParent.StrMan.FindStringByKey(Units.text.ToString()))
                                        {
                                            typ = Units.text;
                                        }
                                        else if (valueList[2].ToString() == mMdiParent.StrMan.FindStringByKey(Units.kilo.ToString()))
                                        {
                                            typ = Units.kilo;
                                        }
                                        else if (valueList[2].ToString() == mMdiParent.StrMan.FindStringByKey(Units.ton.ToString()))
                                        {
                                            typ = Units.ton;
                                        }
                                        // Add mode looks for the stored value under the short key
                                        // first, then the long key. Unless entry 4 is the string
                                        // "text", old and new values are summed: stored 2.5 plus
                                        // entered 1.5 gives 4. If either fails to parse, the
                                        // entered value is kept. The old entry is then deleted so
                                        // the set below writes the result under the current
                                        // naming.
                                        if (rbAdd.Checked)
                                        {
                                            // This lookup uses "category / name", the form in
                                            // which names are written.
                                            MCppLink.AttributeW attVal = this.mMdiParent.NcTree.NODE_AttribGet(category + " / " + valueList[1]);
                                            if (attVal == null)
                                            {
                                                attVal = this.mMdiParent.NcTree.NODE_AttribGet(category + " / " + valueList[0]);
                                            }
                                            if (attVal != null)
                                            {
                                                List<object> exist = this.getAttribObjFromString(attVal.cVal);
                                                try
                                                {
                                                    if (valueList[4].ToString() != "text")
                                                    {
                                                        // Entry 3 becomes a double here, which
                                                        // getAttribNodeString writes with its default
                                                        // ToString.
                                                        valueList[3] = double.Parse(exist[3].ToString()) + double.Parse(valueList[3].ToString());
                                                        objStr = this.getAttribNodeString(valueList);
                                                    }
                                                }
                                                catch (System.Exception)
                                                {
                                                }
                                                this.mMdiParent.NcTree.NODE_AttribDelete(attVal.cName);
                                            }
                                        }
                                        if (cboUseShortName.Checked)
                                        {
                                            this.mMdiParent.NcTree.NODE_AttribSet(category + " / " + valueList[1], objStr, false, true, (int)typ);
                                        }
                                        else
                                        {
                                            this.mMdiParent.NcTree.NODE_AttribSet(category + " / " + valueList[0], objStr, false, true, (int)typ);
                                        }

                                    }
                                }
                            }
                        }
                        // The box element is deleted only after its node has been written, and the
                        // loop's progress depends on this call.
                        this.mMdiParent.view.DeleteBoxElement(id);
                    }
                }
                // After all slots, the box list is cleared and the view refreshed.
                this.mMdiParent.view.ClearBoxes();
                this.mMdiParent.view.RefreshBoxes();
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Shows the preview for the active row: first blanks the browser, then loads the file
        /// named by the record's last entry if that file exists. Group rows, whose Tag is not a
        /// list, only blank it.
        /// </summary>
        private void sgcAttributeList_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (sgcAttributeList.ActiveRow == null)
                {
                    return;
                }
                this.webBrowser1.Navigate("about:blank");
                if ((sgcAttributeList.ActiveRow.Tag is List<object>) == false)
                {
                    return;
                }
                List<object> tag = sgcAttributeList.ActiveRow.Tag as List<object>;

                if (File.Exists(tag[tag.Count - 1].ToString()))
                {
                    this.webBrowser1.Url = new System.Uri(tag[tag.Count - 1].ToString());
                }
            }
            catch (System.Exception pe)
            {
                BeaverDll.Common.Globals.AddError(pe);
            }
        }

        /// <summary>
        /// Fits the loaded page to the browser with a CSS zoom taken from the smaller of the width
        /// and height ratios. For a 400x300 browser and an 800x400 page, wf is 0.5 and hf 0.75,
        /// giving "zoom:50%". Any exception, as on a page without a body, is swallowed.
        /// </summary>
        private void webBrowser_Navigated(object sender, System.Windows.Forms.WebBrowserNavigatedEventArgs e)
        {
            try
            {
                double wf = double.Parse( webBrowser1.Width.ToString()) / double.Parse(webBrowser1.Document.Body.ScrollRectangle.Width.ToString());
                double hf = double.Parse( webBrowser1.Height.ToString()) / double.Parse(webBrowser1.Document.Body.ScrollRectangle.Height.ToString());
                int ibody = 0;
                if (wf < hf)
                {
                    ibody = (int)(wf * 100);
                }
                else 
                {
                    ibody = (int)(hf * 100);
                }
                this.webBrowser1.Document.Body.Style = "zoom:" + ibody.ToString() + "%";
            }
            catch (System.Exception)
            {
            }
        }
        /// <summary>
        /// Opens entry 6 of the active record through Process.Start; no active row or a record too
        /// short ends in a logged exception.
        /// </summary>
        private void buttonX1_Click(object sender, EventArgs e)
        {
            try
            {
                List<object> tag = sgcAttributeList.ActiveRow.Tag as List<object>;
                System.Diagnostics.Process.Start(tag[6].ToString());
            }
            catch (Exception pe)
            {
                BeaverDll.Common.Globals.AddError(pe);
            }

        }
        #endregion

        /// <summary>
        /// The Delete key takes the same path as the context-menu item, including the immediate
        /// removal from all box nodes.
        /// </summary>
        private void sgcAttributeList_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Delete)
                {
                    btnDellAttrib_Click(null, null);
                }
            }
            catch (Exception pe)
            {
                BeaverDll.Common.Globals.AddError(pe);
            }
        }

        /// <summary>
        /// Reloads the preview so the fit-to-size zoom is recomputed for the new browser size.
        /// </summary>
        private void webBrowser1_SizeChanged(object sender, EventArgs e)
        {
            this.sgcAttributeList_Click(null, null);
        }

        #region Designer
        /// <summary>
        /// Disposes the designer's component container along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. It sets the base form's standard buttons visible and checks
        /// cboUseShortName; the constructors and Load then override these, so they must run after
        /// this call. Both the context-menu add item and btnAdd are wired to but_Click.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AttributesSetDlg));
            DevComponents.DotNetBar.SuperGrid.GridColumn gridColumn1 = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            DevComponents.DotNetBar.SuperGrid.GridColumn gridColumn2 = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            DevComponents.DotNetBar.SuperGrid.GridColumn gridColumn3 = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            DevComponents.DotNetBar.SuperGrid.GridColumn gridColumn4 = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            DevComponents.DotNetBar.SuperGrid.GridColumn gridColumn5 = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            DevComponents.DotNetBar.SuperGrid.GridColumn gridColumn6 = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.conMenStrAttrib = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.attributHinzufügenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.btnDellAttrib = new System.Windows.Forms.ToolStripMenuItem();
            this.cboUseShortName = new System.Windows.Forms.CheckBox();
            this.rbOverWrite = new System.Windows.Forms.RadioButton();
            this.rbAdd = new System.Windows.Forms.RadioButton();
            this.sgcAttributeList = new DevComponents.DotNetBar.SuperGrid.SuperGridControl();
            this.btnAdd = new DevComponents.DotNetBar.ButtonX();
            this.webBrowser1 = new System.Windows.Forms.WebBrowser();
            this.btnView = new DevComponents.DotNetBar.ButtonX();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.conMenStrAttrib.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // conMenStrAttrib
            // 
            this.conMenStrAttrib.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.attributHinzufügenToolStripMenuItem,
            this.btnDellAttrib});
            this.conMenStrAttrib.Name = "conMenStrAttrib";
            resources.ApplyResources(this.conMenStrAttrib, "conMenStrAttrib");
            // 
            // attributHinzufügenToolStripMenuItem
            // 
            this.attributHinzufügenToolStripMenuItem.Name = "attributHinzufügenToolStripMenuItem";
            resources.ApplyResources(this.attributHinzufügenToolStripMenuItem, "attributHinzufügenToolStripMenuItem");
            this.attributHinzufügenToolStripMenuItem.Click += new System.EventHandler(this.but_Click);
            // 
            // btnDellAttrib
            // 
            this.btnDellAttrib.Name = "btnDellAttrib";
            resources.ApplyResources(this.btnDellAttrib, "btnDellAttrib");
            this.btnDellAttrib.Click += new System.EventHandler(this.btnDellAttrib_Click);
            // 
            // cboUseShortName
            // 
            resources.ApplyResources(this.cboUseShortName, "cboUseShortName");
            this.cboUseShortName.Checked = true;
            this.cboUseShortName.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cboUseShortName.Name = "cboUseShortName";
            this.cboUseShortName.UseVisualStyleBackColor = true;
            this.cboUseShortName.CheckedChanged += new System.EventHandler(this.cboUseShortName_CheckedChanged);
            // 
            // rbOverWrite
            // 
            resources.ApplyResources(this.rbOverWrite, "rbOverWrite");
            this.rbOverWrite.Checked = true;
            this.rbOverWrite.Name = "rbOverWrite";
            this.rbOverWrite.TabStop = true;
            this.rbOverWrite.UseVisualStyleBackColor = true;
            // 
            // rbAdd
            // 
            resources.ApplyResources(this.rbAdd, "rbAdd");
            this.rbAdd.Name = "rbAdd";
            this.rbAdd.UseVisualStyleBackColor = true;
            // 
            // sgcAttributeList
            // 
            this.sgcAttributeList.ContextMenuStrip = this.conMenStrAttrib;
            resources.ApplyResources(this.sgcAttributeList, "sgcAttributeList");
            this.sgcAttributeList.FilterExprColors.SysFunction = System.Drawing.Color.DarkRed;
            this.sgcAttributeList.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            this.sgcAttributeList.Name = "sgcAttributeList";
            this.sgcAttributeList.PrimaryGrid.ColumnHeader.RowHeight = 20;
            gridColumn1.AllowSelection = false;
            gridColumn1.ColumnSortMode = DevComponents.DotNetBar.SuperGrid.ColumnSortMode.None;
            gridColumn1.DataType = null;
            gridColumn1.HeaderText = "Name";
            gridColumn1.Name = "";
            gridColumn2.AllowSelection = false;
            gridColumn2.ColumnSortMode = DevComponents.DotNetBar.SuperGrid.ColumnSortMode.None;
            gridColumn2.DataType = null;
            gridColumn2.HeaderText = "Kürzel";
            gridColumn2.Name = "";
            gridColumn3.AllowSelection = false;
            gridColumn3.ColumnSortMode = DevComponents.DotNetBar.SuperGrid.ColumnSortMode.None;
            gridColumn3.DataType = null;
            gridColumn3.HeaderText = "Typ";
            gridColumn3.Name = "";
            gridColumn4.ColumnSortMode = DevComponents.DotNetBar.SuperGrid.ColumnSortMode.None;
            gridColumn4.DataType = null;
            gridColumn4.HeaderText = "Wert";
            gridColumn4.Name = "";
            gridColumn5.AllowSelection = false;
            gridColumn5.ColumnSortMode = DevComponents.DotNetBar.SuperGrid.ColumnSortMode.None;
            gridColumn5.DataType = null;
            gridColumn5.FilterPopupMaxItems = 20;
            gridColumn5.Name = "";
            gridColumn5.Width = 20;
            gridColumn6.ColumnSortMode = DevComponents.DotNetBar.SuperGrid.ColumnSortMode.None;
            gridColumn6.DataType = null;
            gridColumn6.HeaderText = "Berechnungsgrundlage";
            gridColumn6.Name = "";
            gridColumn6.Width = 140;
            this.sgcAttributeList.PrimaryGrid.Columns.Add(gridColumn1);
            this.sgcAttributeList.PrimaryGrid.Columns.Add(gridColumn2);
            this.sgcAttributeList.PrimaryGrid.Columns.Add(gridColumn3);
            this.sgcAttributeList.PrimaryGrid.Columns.Add(gridColumn4);
            this.sgcAttributeList.PrimaryGrid.Columns.Add(gridColumn5);
            this.sgcAttributeList.PrimaryGrid.Columns.Add(gridColumn6);
            this.sgcAttributeList.PrimaryGrid.MaxRowHeight = 100;
            this.sgcAttributeList.PrimaryGrid.MultiSelect = false;
            this.sgcAttributeList.PrimaryGrid.RowHeaderWidth = 5;
            this.sgcAttributeList.PrimaryGrid.RowHighlightType = DevComponents.DotNetBar.SuperGrid.RowHighlightType.FullRow;
            this.sgcAttributeList.PrimaryGrid.ShowCheckBox = false;
            this.sgcAttributeList.Click += new System.EventHandler(this.sgcAttributeList_Click);
            this.sgcAttributeList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.sgcAttributeList_KeyDown);
            // 
            // btnAdd
            // 
            this.btnAdd.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnAdd.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.btnAdd, "btnAdd");
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnAdd.Click += new System.EventHandler(this.but_Click);
            // 
            // webBrowser1
            // 
            resources.ApplyResources(this.webBrowser1, "webBrowser1");
            this.webBrowser1.IsWebBrowserContextMenuEnabled = false;
            this.webBrowser1.Name = "webBrowser1";
            this.webBrowser1.WebBrowserShortcutsEnabled = false;
            this.webBrowser1.Navigated += new System.Windows.Forms.WebBrowserNavigatedEventHandler(this.webBrowser_Navigated);
            this.webBrowser1.SizeChanged += new System.EventHandler(this.webBrowser1_SizeChanged);
            // 
            // btnView
            // 
            this.btnView.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnView, "btnView");
            this.btnView.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnView.Name = "btnView";
            this.btnView.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnView.Click += new System.EventHandler(this.buttonX1_Click);
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.sgcAttributeList);
            this.splitContainer1.Panel2.Controls.Add(this.btnView);
            this.splitContainer1.Panel2.Controls.Add(this.webBrowser1);
            // 
            // AttributesSetDlg
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            this.buttonCancelVisible = true;
            this.buttonFromStandardVisible = true;
            this.buttonStandardVisible = true;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.cboUseShortName);
            this.Controls.Add(this.rbAdd);
            this.Controls.Add(this.rbOverWrite);
            this.DoubleBuffered = true;
            this.KeyPreview = false;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AttributesSetDlg";
            this.ShowIcon = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AttributesSetDlg_FormClosing);
            this.Load += new System.EventHandler(this.AttributesSetDlg_Load);
            this.Controls.SetChildIndex(this.rbOverWrite, 0);
            this.Controls.SetChildIndex(this.rbAdd, 0);
            this.Controls.SetChildIndex(this.cboUseShortName, 0);
            this.Controls.SetChildIndex(this.btnAdd, 0);
            this.Controls.SetChildIndex(this.splitContainer1, 0);
            this.conMenStrAttrib.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
