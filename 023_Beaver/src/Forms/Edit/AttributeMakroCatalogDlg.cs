/*
 * Edits a catalog of attribute macros and saves it as XML. Each macro is a named group holding
 * attributes picked from a producer attribute catalog. The constructor reads the producer catalog
 * and the macro list. Load then builds two grids: the left one lists the macros, each with one
 * nested four-column panel of attributes, and the right one is a tree of producer, group and
 * attribute rows. Grid rows and mListMacro stay in step by index, so macro row i matches
 * mListMacro[i] and row j of its panel matches mListAttribute[j]. Every add, delete and edit
 * therefore changes both sides, and EndOK writes the list back to the file.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Xml.Serialization;
using System.Drawing;
using DevComponents.DotNetBar.SuperGrid;

using BeaverDll.Common;

namespace Beaver.Forms.Edit
{
    /// <summary>
    /// Dialog with the macro grid on the left, the read-only producer catalog on the right, and
    /// buttons to copy a catalog attribute into the selected macro or remove one from it.
    /// </summary>
    public class AttributeMakroCatalogDlg : BeaverBaseForm
    {
        /// <summary>
        /// Macros in the same order as the top-level rows of supGridMacro; the row index is used
        /// directly as the list index, so the two must never be reordered apart.
        /// </summary>
        public List<AttributeMacro> mListMacro;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripMacro;
        private System.Windows.Forms.ToolStripMenuItem makroHinzufügenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem gruppeLöschenToolStripMenuItem;
        private DevComponents.DotNetBar.ButtonX btnGiveAttr;
        private DevComponents.DotNetBar.ButtonX btnDelAttr;
        private DevComponents.DotNetBar.SuperGrid.SuperGridControl supGridMacro;
        private DevComponents.DotNetBar.ButtonX btnCatalog;
        private DevComponents.DotNetBar.SuperGrid.SuperGridControl supGAttribute;
        /// <summary>
        /// Producer catalog loaded through AttributeCatalogDlg and shown as a three-level tree in
        /// supGAttribute.
        /// </summary>
        private List<AttributeProducer> mProducer = new List<AttributeProducer>();
        /// <summary>
        /// Cleared after every edit in the macro grid; no other code here reads it.
        /// </summary>
        private string mStrValue = "";

        public AttributeMakroCatalogDlg(MDIParent parent)
            : base(parent)
        {
            InitializeComponent();
            // The designer gives this column a fixed header text, so it is replaced by the
            // localized string once the controls exist.
            this.supGAttribute.PrimaryGrid.Columns[0].HeaderText = parent.StrMan.FindStringByKey("Manufactor");

            // InitializeComponent sets both of these to true, so they have to be switched off
            // after it runs.
            this.buttonStandardVisible = false;
            this.buttonFromStandardVisible = false;

            mProducer = AttributeCatalogDlg.DeserializeData();
            // DeserializeData returns null when the file is missing or unreadable, and the dialog
            // then starts with an empty list.
            mListMacro = AttributeMakroCatalogDlg.DeserializeData();
            if (this.mListMacro == null)
            {
                this.mListMacro = new List<AttributeMacro>();
            }
        }

        /// <summary>
        /// Rebuilds the macro grid from mListMacro and then the catalog tree; any exception is
        /// swallowed, leaving whatever rows were built before it.
        /// </summary>
        private void AttributeMakroCatalogDlg_Load(object sender, EventArgs e)
        {
            try
            {
                this.supGridMacro.PrimaryGrid.Rows.Clear();
                GridRow aktRow;
                for (int i = 0; i < this.mListMacro.Count; i++)
                {
                    aktRow = new GridRow(this.mListMacro[i].Name);
                    // Tag 0 marks a macro row; the context menu, the delete button and EndEdit all
                    // test for it.
                    aktRow.Tag = 0;

                    if (this.mListMacro[i].mListAttribute.Count > 0)
                    {
                        for (int j = 0; j < this.mListMacro[i].mListAttribute.Count; j++)
                        {
                            // The row is passed in and is not yet in the grid, so addAttribute
                            // adds only display rows and does not append the attribute to
                            // mListMacro a second time.
                            this.addAttribute(this.mListMacro[i].mListAttribute[j], aktRow);
                        }
                    }
                    this.supGridMacro.PrimaryGrid.Rows.Add(aktRow);
                }
                this.loadSuperGrid();
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Rebuilds the catalog tree from mProducer with three levels: producers tagged 0, groups
        /// tagged 1, and attribute rows whose Tag is the attribute list itself.
        /// </summary>
        private void loadSuperGrid() 
        {
            this.supGAttribute.PrimaryGrid.Rows.Clear();
            GridRow producerRow;
            GridRow groupRow;
            GridRow attributeRow;
            AttributeProducer mProducer2;
            for (int i = 0; i < this.mProducer.Count; i++)
            {
                mProducer2 = (AttributeProducer)this.mProducer[i];
                producerRow = new GridRow(mProducer2.Name);
                producerRow.Tag = 0;
                for (int j = 0; j < mProducer2.mListGroup.Count; j++)
                {
                    AttributeGroup mGroup = (AttributeGroup)mProducer2.mListGroup[j];
                    groupRow = new GridRow(mGroup.Name);
                    groupRow.Tag = 1;
                    for (int k = 0; k < mGroup.mAttributeList.Count; k++)
                    {
                        // Only item 1 of the attribute list, its name, is shown in the single
                        // catalog column.
                        attributeRow = new GridRow(new List<object>() { mGroup.mAttributeList[k][1] });
                        if (mGroup.mAttributeList[k].Count < 4)
                            mGroup.mAttributeList[k].Add(mProducer2.Name + ";" + mGroup.Name);

                        // The Tag is the same list object held in the producer catalog, so a macro
                        // that copies it shares that instance.
                        attributeRow.Tag = mGroup.mAttributeList[k];
                        groupRow.Rows.Add(attributeRow);
                    }
                    producerRow.Rows.Add(groupRow);
                }
                this.supGAttribute.PrimaryGrid.Rows.Add(producerRow);
            }
        }

        /// <summary>
        /// Reads the macro list from XmlFiles\AttributeMacroCatalog.xml under
        /// Globals.mStandardPath. Any failure, such as a missing file or invalid XML, ends in the
        /// empty catch and returns null, and the stream is closed in every case.
        /// </summary>
        public static List<AttributeMacro> DeserializeData()
        {
            FileStream fs = null;
            try
            {
                XmlSerializer ser = new XmlSerializer(typeof(List<AttributeMacro>));
                fs = new FileStream(Globals.mStandardPath + @"XmlFiles\AttributeMacroCatalog.xml", FileMode.Open);
                return (List<AttributeMacro>)ser.Deserialize(fs);
            }
            catch (Exception ex)
            {
            }
            finally
            {
                if (fs != null)
                    fs.Close();
            }
            return null;
        }

        /// <summary>
        /// Overwrites the macro file with this dialog's mListMacro. Errors go to Globals.AddError,
        /// and the result is false on every path.
        /// </summary>
        protected bool SerializeData()
        {
            StreamWriter sw = null;
            try
            {
                XmlSerializer ser = new XmlSerializer(typeof(List<AttributeMacro>));
                sw = new StreamWriter(Globals.mStandardPath + @"XmlFiles\AttributeMacroCatalog.xml", false);
                ser.Serialize(sw, this.mListMacro);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            finally
            {
                if (sw != null)
                    sw.Close();
            }
            return false;
        }

        /// <summary>
        /// Static form of SerializeData that writes a given list to the same file; errors are
        /// reported the same way.
        /// </summary>
        public static bool SerializeData(List<AttributeMacro> list)
        {
            StreamWriter sw = null;
            try
            {
                XmlSerializer ser = new XmlSerializer(typeof(List<AttributeMacro>));
                sw = new StreamWriter(Globals.mStandardPath + @"XmlFiles\AttributeMacroCatalog.xml", false);
                ser.Serialize(sw, list);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            finally
            {
                if (sw != null)
                    sw.Close();
            }
            return false;
        }

        /// <summary>
        /// Sets up a nested attribute panel. Its four columns are name, value, unit and calculation
        /// base, in the order addAttribute fills its rows, and only the value and calculation-base
        /// columns are given no selection restriction.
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
                // die Größe beim Maus ziehen wird verändert
                panel.ImmediateResize = true;
                panel.ColumnDragBehavior = ColumnDragBehavior.None;
                panel.MultiSelect = false;
                panel.Caption.Visible = false;

                panel.AutoGenerateColumns = false;
                panel.RowHeaderWidth = 0;
                panel.DefaultRowHeight = 0;
                panel.ColumnHeader.RowHeight = 20;
                panel.VirtualRowHeight = 0;
                panel.MinRowHeight = 5;
                panel.MaxRowHeight = 18;

                panel.DefaultVisualStyles.CellStyles.Default.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular);
                panel.DefaultVisualStyles.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter;

                panel.DefaultVisualStyles.ColumnHeaderStyles.Default.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular);
                panel.DefaultVisualStyles.ColumnHeaderStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft;

                panel.TopLeftHeaderSelectBehavior = TopLeftHeaderSelectBehavior.NoSelection;
                panel.RowDragBehavior = RowDragBehavior.SingleSource;
                // The macro grid's style object is assigned after the font and alignment settings
                // above.
                panel.DefaultVisualStyles = this.supGridMacro.PrimaryGrid.DefaultVisualStyles;

                panel.Columns.Add(new GridColumn(this.mMdiParent.StrMan.FindStringByKey("Attribut")));
                panel.Columns[0].AllowSelection = false;
                panel.Columns[0].SortDirection = SortDirection.None;
                panel.Columns[0].SortIndicator = SortIndicator.None;
                
                panel.Columns.Add(new GridColumn(this.mMdiParent.StrMan.FindStringByKey("ImpPL2Wert")));
                panel.Columns[1].SortDirection = SortDirection.None;
                panel.Columns[1].SortIndicator = SortIndicator.None;
                panel.Columns[1].ColumnSortMode = ColumnSortMode.None;

                panel.Columns.Add(new GridColumn(""));
                panel.Columns[2].AllowSelection = false;
                panel.Columns[2].AutoSizeMode = ColumnAutoSizeMode.Fill;
                panel.Columns[2].SortDirection = SortDirection.None;
                panel.Columns[2].SortIndicator = SortIndicator.None;
                
                panel.Columns.Add(new GridColumn(this.mMdiParent.StrMan.FindStringByKey("Berechnungsgrundlage")));                
                panel.Columns[3].SortDirection = SortDirection.None;
                panel.Columns[3].SortIndicator = SortIndicator.None;
                panel.Columns[3].ColumnSortMode = ColumnSortMode.None;
                // The calculation-base cell edits through a combo box; EndEdit maps its localized
                // text back to a key.
                panel.Columns[3].EditorType = typeof(MyCalculationBaseComboBox);
                
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Appends a macro named with the localized "Gruppe" text to both the grid and mListMacro
        /// at once, so the new row's index matches the new list entry.
        /// </summary>
        private void makroHinzufügenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                GridRow neuGroup = new GridRow(this.mMdiParent.StrMan.FindStringByKey("Gruppe"));
                neuGroup.Tag = 0;

                this.supGridMacro.PrimaryGrid.Rows.Add(neuGroup);
                // Several macros can share the same name; nothing here checks for duplicates.
                this.mListMacro.Add(new AttributeMacro(this.mMdiParent.StrMan.FindStringByKey("Gruppe")));                
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Saves before closing with OK; a save error is only logged and does not stop the dialog
        /// from closing.
        /// </summary>
        protected override bool EndOK()
        {
            this.SerializeData();
            this.DialogResult = DialogResult.OK;
            return base.EndOK();
        }

        private void gruppeLöschenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Only macro rows carry Tag 0 in this grid, so nested attribute rows are never
                // removed here.
                if (this.supGridMacro.PrimaryGrid.ActiveRow.Tag.ToString() == "0")
                {                    
                    // The list entry is removed first while ActiveRow still points at the row, so
                    // both removals use the same index.
                    this.mListMacro.RemoveAt(this.supGridMacro.PrimaryGrid.ActiveRow.Index);
                    this.supGridMacro.PrimaryGrid.Rows.RemoveAt(this.supGridMacro.PrimaryGrid.ActiveRow.Index);
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// The delete item is shown only when the right-clicked row is a macro row. With no active
        /// row its visibility stays as it was last set.
        /// </summary>
        private void contextMenuStripMacro_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                if (this.supGridMacro.PrimaryGrid.ActiveRow != null)
                {
                    if (this.supGridMacro.PrimaryGrid.ActiveRow.Tag != null && this.supGridMacro.PrimaryGrid.ActiveRow.Tag.ToString() == "0")                    
                    {
                        this.gruppeLöschenToolStripMenuItem.Visible = true;
                    }
                    else
                    {
                        this.gruppeLöschenToolStripMenuItem.Visible = false;
                    }

                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Copies the selected catalog attribute into the macro that holds the current selection in
        /// the macro grid; group and producer rows have no list Tag, so the cast yields null.
        /// </summary>
        private void btnGive_Click(object sender, EventArgs e)
        {
            try
            {                
                if (this.supGAttribute.ActiveRow != null && this.supGAttribute.ActiveRow.Tag != null)
                {
                    List<object> attr = this.supGAttribute.ActiveRow.Tag as List<object>;
                    this.addAttribute(attr, null);
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Adds an attribute row to a macro's nested panel. With aktRow null (the button case) the
        /// target is the macro grid's active row or, if that row sits in a nested panel, its parent
        /// macro, and the attribute is also appended to mListMacro. With a row given (the load
        /// case) only the display row is built. Item 1 is the name, item 2 the unit kind, item 3
        /// the value, and items 4 and 5 the calculation data.
        /// </summary>
        private void addAttribute(List<object> attr, GridRow aktRow) 
        {
            try
            {
                string arg = attr[3].ToString();
                string str3 = "";
                Type editorType = null;
                bool isAttributeNew = aktRow == null;
                GridPanel panel = new GridPanel();
                if (aktRow == null) 
                {
                    aktRow = this.supGridMacro.ActiveRow as GridRow;
                }
                // If the active row is an attribute inside a nested panel, this climbs to the
                // macro row that owns the panel, so the attribute goes into that macro.
                if (aktRow.Parent is GridPanel)
                {
                    GridPanel activPanel = aktRow.Parent as GridPanel;
                    if (activPanel.Parent != null)
                    {
                        aktRow = activPanel.Parent as GridRow;
                    }
                }
                // A macro holds at most one nested panel, at Rows[0]; a fresh one is set up here
                // and attached at the end only if the macro still has none.
                if (aktRow.Rows.Count == 0)
                {
                    InitPanel(panel);
                }
                else
                {
                    panel = aktRow.Rows[0] as GridPanel;
                }

                switch (attr[2].ToString())
                {
                    case "volume":
                    case "length":
                    case "area":
                    case "piece":
                    case "kilo":
                    case "ton":
                    {

                        // Every numeric kind shows "0.0" for an empty value before the unit is
                        // chosen.
                        if (arg == "")
                        {
                            arg = "0.0";
                        }
                        // Unit kinds map to a display unit and an editor: length to "cm", area to
                        // "m²", volume to "m³", kilo to "km", ton to "t" with a double editor, and
                        // piece to an integer editor with no unit.
                        if (attr[2].ToString() == "length")
                        {
                            str3 = "cm";
                            editorType = typeof(DevComponents.DotNetBar.SuperGrid.GridDoubleInputEditControl);
                        }
                        else if (attr[2].ToString() == "area")
                        {
                            str3 = "m²";
                            editorType = typeof(DevComponents.DotNetBar.SuperGrid.GridDoubleInputEditControl);
                        }
                        else if (attr[2].ToString() == "volume")
                        {
                            str3 = "m³";
                            editorType = typeof(DevComponents.DotNetBar.SuperGrid.GridDoubleInputEditControl);
                        }
                        else if (attr[2].ToString() == "kilo")
                        {
                            str3 = "km";
                            editorType = typeof(DevComponents.DotNetBar.SuperGrid.GridDoubleInputEditControl);
                        }
                        else if (attr[2].ToString() == "ton")
                        {
                            str3 = "t";
                            editorType = typeof(DevComponents.DotNetBar.SuperGrid.GridDoubleInputEditControl);
                        }
                        else if (attr[2].ToString() == "piece")
                        {
                            editorType = typeof(DevComponents.DotNetBar.SuperGrid.GridIntegerInputEditControl);
                            if (arg == "")
                            {
                                arg = "0";
                            }
                        }
                        break;
                    }
                    // Text values, and any kind not listed, keep the default cell editor and no
                    // unit.
                    case "text":
                    {
                        editorType = null;
                        break;
                    }
                }

                string attrCalculation = "";
                try
                {                    
                    // A numeric item 4 of zero or more is taken as the value and item 5 names the
                    // calculation base. For example, item 4 "12.5" and item 5 "volume" give value
                    // 12.5 with the localized "volume" text. A negative number is itself looked up
                    // as the base key.
                    if (double.Parse(attr[4].ToString()) < 0)
                    {                        
                        attrCalculation = this.mMdiParent.StrMan.FindStringByKey(attr[4].ToString());
                    }
                    else 
                    {
                        attrCalculation = this.mMdiParent.StrMan.FindStringByKey(attr[5].ToString());
                        arg = attr[4].ToString();
                    }                    
                    

                }
                catch (Exception ex) 
                {
                    // A non-numeric item 4, such as "nothing" or "area", fails to parse and is
                    // used directly as the calculation-base key.
                    attrCalculation = this.mMdiParent.StrMan.FindStringByKey(attr[4].ToString());
                }

                // Cell order must match the columns built in InitPanel: name, value, unit,
                // calculation base.
                GridRow attribut = new GridRow(new List<object>() { attr[1], arg, str3, attrCalculation });
                if (editorType != (Type)null)
                {
                    attribut.Cells[1].EditorType = editorType;
                }
                // The row keeps the same list object as the macro entry, so edits written into
                // mListMacro in EndEdit also change this Tag.
                attribut.Tag = attr;
                bool flag2 = false;
                // Duplicates are detected by comparing displayed names in column 0 only, so two
                // catalog attributes with the same name cannot both be in one macro.
                for (int i = 0; i < panel.Rows.Count; i++)
                {
                    if (((panel.Rows[i] as GridRow).Cells[0].Value).ToString() == attr[1].ToString())
                    {
                        flag2 = true;
                        break;
                    }
                }
                if (!flag2)
                {
                    panel.Rows.Add(attribut);
                    if (isAttributeNew)
                    {
                        this.mListMacro[aktRow.Index].mListAttribute.Add(attr);
                    }
                }
                else
                {
                    // A duplicate is neither shown nor stored, and a message is shown instead.
                    MessageBox.Show(this.mMdiParent.StrMan.FindStringByKey("ObjExist"), "", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }

                if (aktRow.Rows.Count == 0)
                {
                    aktRow.Rows.Add(panel);
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Deletes the active attribute row from its nested panel and the matching mListAttribute
        /// entry, using the row index within the panel and the parent macro row's index.
        /// </summary>
        private void btnDel_Click(object sender, EventArgs e)
        {
            try
            {
                GridRow activRow = this.supGridMacro.ActiveRow as GridRow;
                int attrIndex = activRow.Index;
                GridPanel activPanel = activRow.Parent as GridPanel;
                if (activPanel != null)
                {
                    GridRow activGroup = activPanel.Parent as GridRow;
                    int groupIndex = activGroup.Index;
                    this.mListMacro[groupIndex].mListAttribute.RemoveAt(attrIndex);
                    activPanel.Rows.RemoveAt(attrIndex);
                    // The nested panel is removed from the macro once its last attribute is gone,
                    // so addAttribute later sees no rows and builds a fresh panel.
                    if (activPanel.Rows.Count > 0)
                        activPanel.InitialActiveRow = RelativeRow.NextRow;
                    else
                        activGroup.Rows.RemoveAt(0);
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// The copy button is enabled only for catalog rows whose Tag is an attribute list.
        /// Producer and group rows have integer tags, so the button is disabled for them.
        /// </summary>
        private void supGAttribute_SelectionChanged(object sender, GridEventArgs e)
        {
            try
            {
                if (this.supGAttribute.ActiveRow != null)
                {
                    if (this.supGAttribute.ActiveRow.Tag is List<object>)
                    {
                        this.btnGiveAttr.Enabled = true;
                    }
                    else
                    {
                        this.btnGiveAttr.Enabled = false;
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Cancelling every edit keeps the catalog tree read-only.
        /// </summary>
        private void supGAttribute_BeginEdit(object sender, GridEditEventArgs e)
        {
            e.Cancel = true;
        }

        /// <summary>
        /// Writes a finished cell edit back to mListMacro. A tagged active row is a macro whose
        /// name is updated. Otherwise the active row is a nested panel, and the edited attribute is
        /// found through the panel's parent row and the panel's own active row.
        /// </summary>
        private void supGridMacro_EndEdit(object sender, GridEditEventArgs e)
        {
            try
            {
                if (this.supGridMacro.PrimaryGrid.ActiveRow != null)
                {
                    if (this.supGridMacro.PrimaryGrid.ActiveRow.Tag != null)
                    {
                        this.mListMacro[this.supGridMacro.PrimaryGrid.ActiveRow.Index].Name = this.supGridMacro.PrimaryGrid.ActiveRow.SuperGrid.ActiveCell.Value.ToString();
                    }
                    else if (this.supGridMacro.PrimaryGrid.ActiveRow is GridPanel && (this.supGridMacro.PrimaryGrid.ActiveRow as GridPanel).ActiveRow != null)
                    {
                        int groupIndex = (this.supGridMacro.PrimaryGrid.ActiveRow.Parent as GridRow).Index;
                        int attrIndex = ((this.supGridMacro.PrimaryGrid.ActiveRow as GridPanel).ActiveRow as GridRow).Index;

                        // Pads the attribute list to six items so items 3 to 5 can be written; a
                        // list already longer than six would never reach the count and keep
                        // growing.
                        while (this.mListMacro[groupIndex].mListAttribute[attrIndex].Count != 6)
                        {
                            this.mListMacro[groupIndex].mListAttribute[attrIndex].Add("");
                        }

                        if (this.mListMacro[groupIndex].mListAttribute[attrIndex][4] == "")
                        {
                            // An empty calculation item is given the key "nothing", which
                            // addAttribute treats as a non-numeric base key.
                            this.mListMacro[groupIndex].mListAttribute[attrIndex][4] = "nothing";                            
                        }

                        if (e.GridCell.ColumnIndex == 1) 
                        {                            
                            // Column 1 is the value column; its new value replaces item 3.
                            this.mListMacro[groupIndex].mListAttribute[attrIndex][3] = e.GridCell.Value;
                        }
                        if (e.GridCell.ColumnIndex == 3)
                        {                           
                            string result = ""; 
                            // Column 3 shows localized text, so each known key is localized and
                            // compared with the cell value to find the key to store. Text matching
                            // none of them stores an empty string.
                            if (e.GridCell.Value.ToString() == this.mMdiParent.StrMan.FindStringByKey(eCalculationBase.nothing.ToString()))
                            {
                                result = eCalculationBase.nothing.ToString();
                            }
                            else if (e.GridCell.Value.ToString() == this.mMdiParent.StrMan.FindStringByKey(eCalculationBase.volume.ToString()))
                            {
                                result = eCalculationBase.volume.ToString();
                            }
                            else if (e.GridCell.Value.ToString() == this.mMdiParent.StrMan.FindStringByKey(eCalculationBase.length.ToString()))
                            {
                                result = eCalculationBase.length.ToString();
                            }
                            else if (e.GridCell.Value.ToString() == this.mMdiParent.StrMan.FindStringByKey(eCalculationBase.area.ToString()))
                            {
                                result = eCalculationBase.area.ToString();
                            }
                            else if (e.GridCell.Value.ToString() == this.mMdiParent.StrMan.FindStringByKey("SOLID_CNC_KERVE"))
                            {
                                result = "SOLID_CNC_KERVE";
                            }
                            else if (e.GridCell.Value.ToString() == this.mMdiParent.StrMan.FindStringByKey("SOLID_CNC_FIRSTBLATT"))
                            {
                                result = "SOLID_CNC_FIRSTBLATT";
                            }
                            else if (e.GridCell.Value.ToString() == this.mMdiParent.StrMan.FindStringByKey("SOLID_CNC_HOBELN"))
                            {
                                result = "SOLID_CNC_HOBELN";
                            }
                            else if (e.GridCell.Value.ToString() == this.mMdiParent.StrMan.FindStringByKey("SOLID_CNC_BOHRUNG"))
                            {
                                result = "SOLID_CNC_BOHRUNG";
                            }
                            else if (e.GridCell.Value.ToString() == this.mMdiParent.StrMan.FindStringByKey("SOLID_CNC_SW_ZAPFEN"))
                            {
                                result = "SOLID_CNC_SW_ZAPFEN";
                            }
                            
                            this.mListMacro[groupIndex].mListAttribute[attrIndex][4] = result;
                        }
                    }
                }
                this.mStrValue = "";
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Sets the delete button for the macro grid's selection: disabled on a macro row or a
        /// nested panel, enabled on an attribute row.
        /// </summary>
        private void supGridMacro_SelectionChanged(object sender, GridEventArgs e)
        {
            try
            {
                if (this.supGridMacro.ActiveRow != null)
                {                    
                    if (this.supGridMacro.ActiveRow.Tag != null && this.supGridMacro.ActiveRow.Tag.ToString() == "0")
                    {
                        this.btnDelAttr.Enabled = false;
                        // Re-checks the copy button against the current catalog selection; the
                        // handler reads only the grid, not its arguments.
                        this.supGAttribute_SelectionChanged(null, null);
                    }
                    else if (this.supGridMacro.ActiveRow is GridPanel)
                    {
                        this.btnDelAttr.Enabled = false;
                    }
                    else
                    {
                        this.btnDelAttr.Enabled = true;
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Cell activation and switching the active nested grid run the same button update as a
        /// selection change.
        /// </summary>
        private void supGridMacro_CellActivated(object sender, GridCellActivatedEventArgs e)
        {
            this.supGridMacro_SelectionChanged(null, null);
        }

        private void supGridMacro_ActiveGridChanged(object sender, GridActiveGridChangedEventArgs e)
        {
            this.supGridMacro_SelectionChanged(null, null);
        }

        /// <summary>
        /// Opens the producer catalog editor. After OK it reloads the catalog and rebuilds the
        /// right tree; attributes already copied into macros are left unchanged.
        /// </summary>
        private void btnCatalog_Click(object sender, EventArgs e)
        {
            AttributeCatalogDlg catalogDlg = new AttributeCatalogDlg(this.mMdiParent);
            if (catalogDlg.ShowDialog() == DialogResult.OK)
            {                
                this.mProducer = AttributeCatalogDlg.DeserializeData();
                this.loadSuperGrid();
            }
        }

        /// <summary>
        /// Cancels any cell edit still open in the macro grid as soon as the pointer moves onto the
        /// catalog grid.
        /// </summary>
        private void supGAttribute_MouseEnter(object sender, EventArgs e)
        {
            if(this.supGridMacro.EditorCell != null)
                this.supGridMacro.EditorCell.CancelEdit();
        }

        /// <summary>
        /// Escape closes the dialog without calling EndOK, so changes since the last save are not
        /// written.
        /// </summary>
        private void AttributeMakroCatalogDlg_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
                this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-generated setup of the context menu, the three buttons and the two grids, with
        /// their styles and event handlers; the form's standard-button flags set here are changed
        /// afterwards by the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AttributeMakroCatalogDlg));
            DevComponents.DotNetBar.SuperGrid.GridColumn macroColumn = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            DevComponents.DotNetBar.SuperGrid.Style.Background macroCellMouseOver = new DevComponents.DotNetBar.SuperGrid.Style.Background();
            DevComponents.DotNetBar.SuperGrid.Style.Background macroCellSelected = new DevComponents.DotNetBar.SuperGrid.Style.Background();
            DevComponents.DotNetBar.SuperGrid.Style.Background macroCellSelectedMouseOver = new DevComponents.DotNetBar.SuperGrid.Style.Background();
            DevComponents.DotNetBar.SuperGrid.Style.Background macroRowMouseOver = new DevComponents.DotNetBar.SuperGrid.Style.Background();
            DevComponents.DotNetBar.SuperGrid.Style.Background macroRowSelected = new DevComponents.DotNetBar.SuperGrid.Style.Background();
            DevComponents.DotNetBar.SuperGrid.Style.Background macroRowSelectedMouseOver = new DevComponents.DotNetBar.SuperGrid.Style.Background();
            DevComponents.DotNetBar.SuperGrid.GridColumn attributeColumn = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            DevComponents.DotNetBar.SuperGrid.Style.Background attributeCellMouseOver = new DevComponents.DotNetBar.SuperGrid.Style.Background();
            DevComponents.DotNetBar.SuperGrid.Style.Background attributeCellSelected = new DevComponents.DotNetBar.SuperGrid.Style.Background();
            DevComponents.DotNetBar.SuperGrid.Style.Background attributeCellSelectedMouseOver = new DevComponents.DotNetBar.SuperGrid.Style.Background();
            DevComponents.DotNetBar.SuperGrid.Style.Background attributeRowMouseOver = new DevComponents.DotNetBar.SuperGrid.Style.Background();
            DevComponents.DotNetBar.SuperGrid.Style.Background attributeRowSelected = new DevComponents.DotNetBar.SuperGrid.Style.Background();
            DevComponents.DotNetBar.SuperGrid.Style.Background attributeRowSelectedMouseOver = new DevComponents.DotNetBar.SuperGrid.Style.Background();
            this.contextMenuStripMacro = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.makroHinzufügenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.gruppeLöschenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.btnGiveAttr = new DevComponents.DotNetBar.ButtonX();
            this.btnDelAttr = new DevComponents.DotNetBar.ButtonX();
            this.supGridMacro = new DevComponents.DotNetBar.SuperGrid.SuperGridControl();
            this.btnCatalog = new DevComponents.DotNetBar.ButtonX();
            this.supGAttribute = new DevComponents.DotNetBar.SuperGrid.SuperGridControl();
            this.contextMenuStripMacro.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuStripMacro
            // 
            this.contextMenuStripMacro.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.makroHinzufügenToolStripMenuItem,
            this.gruppeLöschenToolStripMenuItem});
            this.contextMenuStripMacro.Name = "contextMenuStripMacro";
            resources.ApplyResources(this.contextMenuStripMacro, "contextMenuStripMacro");
            this.contextMenuStripMacro.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStripMacro_Opening);
            // 
            // makroHinzufügenToolStripMenuItem
            // 
            this.makroHinzufügenToolStripMenuItem.Name = "makroHinzufügenToolStripMenuItem";
            resources.ApplyResources(this.makroHinzufügenToolStripMenuItem, "makroHinzufügenToolStripMenuItem");
            this.makroHinzufügenToolStripMenuItem.Click += new System.EventHandler(this.makroHinzufügenToolStripMenuItem_Click);
            // 
            // gruppeLöschenToolStripMenuItem
            // 
            this.gruppeLöschenToolStripMenuItem.Name = "gruppeLöschenToolStripMenuItem";
            resources.ApplyResources(this.gruppeLöschenToolStripMenuItem, "gruppeLöschenToolStripMenuItem");
            this.gruppeLöschenToolStripMenuItem.Click += new System.EventHandler(this.gruppeLöschenToolStripMenuItem_Click);
            // 
            // btnGiveAttr
            // 
            this.btnGiveAttr.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnGiveAttr.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.btnGiveAttr, "btnGiveAttr");
            this.btnGiveAttr.Name = "btnGiveAttr";
            this.btnGiveAttr.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnGiveAttr.Click += new System.EventHandler(this.btnGive_Click);
            // 
            // btnDelAttr
            // 
            this.btnDelAttr.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnDelAttr.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.btnDelAttr, "btnDelAttr");
            this.btnDelAttr.Name = "btnDelAttr";
            this.btnDelAttr.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnDelAttr.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // supGridMacro
            // 
            this.supGridMacro.ContextMenuStrip = this.contextMenuStripMacro;
            this.supGridMacro.Cursor = System.Windows.Forms.Cursors.Arrow;
            resources.ApplyResources(this.supGridMacro, "supGridMacro");
            this.supGridMacro.LicenseKey = "YOUR-SUPERGRID-LICENSE-KEY";
            this.supGridMacro.Name = "supGridMacro";
            this.supGridMacro.PrimaryGrid.Caption.Visible = false;
            this.supGridMacro.PrimaryGrid.ColumnAutoSizeMode = ColumnAutoSizeMode.AllCells;
            this.supGridMacro.PrimaryGrid.ColumnHeader.RowHeight = 20;
            macroColumn.ColumnSortMode = ColumnSortMode.None;
            macroColumn.DataType = null;
            macroColumn.Name = "";
            macroColumn.ResizeMode = ColumnResizeMode.None;
            macroColumn.SortIndicator = SortIndicator.None;
            this.supGridMacro.PrimaryGrid.Columns.Add(macroColumn);
            this.supGridMacro.PrimaryGrid.DefaultRowHeight = 0;
            macroCellMouseOver.Color1 = System.Drawing.Color.Silver;
            macroCellMouseOver.Color2 = System.Drawing.Color.Silver;
            this.supGridMacro.PrimaryGrid.DefaultVisualStyles.CellStyles.MouseOver.Background = macroCellMouseOver;
            macroCellSelected.Color1 = System.Drawing.Color.Gainsboro;
            macroCellSelected.Color2 = System.Drawing.Color.Gainsboro;
            this.supGridMacro.PrimaryGrid.DefaultVisualStyles.CellStyles.Selected.Background = macroCellSelected;
            macroCellSelectedMouseOver.Color1 = System.Drawing.Color.Silver;
            macroCellSelectedMouseOver.Color2 = System.Drawing.Color.Silver;
            this.supGridMacro.PrimaryGrid.DefaultVisualStyles.CellStyles.SelectedMouseOver.Background = macroCellSelectedMouseOver;
            macroRowMouseOver.Color1 = System.Drawing.Color.Silver;
            macroRowMouseOver.Color2 = System.Drawing.Color.Silver;
            this.supGridMacro.PrimaryGrid.DefaultVisualStyles.RowStyles.MouseOver.Background = macroRowMouseOver;
            macroRowSelected.Color1 = System.Drawing.Color.Gainsboro;
            macroRowSelected.Color2 = System.Drawing.Color.Gainsboro;
            this.supGridMacro.PrimaryGrid.DefaultVisualStyles.RowStyles.Selected.Background = macroRowSelected;
            macroRowSelectedMouseOver.Color1 = System.Drawing.Color.Silver;
            macroRowSelectedMouseOver.Color2 = System.Drawing.Color.Silver;
            this.supGridMacro.PrimaryGrid.DefaultVisualStyles.RowStyles.SelectedMouseOver.Background = macroRowSelectedMouseOver;
            this.supGridMacro.PrimaryGrid.GroupHeaderHeight = 0;
            this.supGridMacro.PrimaryGrid.MultiSelect = false;
            this.supGridMacro.PrimaryGrid.RowDragBehavior = RowDragBehavior.SingleSource;
            this.supGridMacro.PrimaryGrid.RowHeaderWidth = 0;
            this.supGridMacro.PrimaryGrid.ShowTreeButtons = true;
            this.supGridMacro.PrimaryGrid.ShowTreeLines = true;
            this.supGridMacro.PrimaryGrid.Title.RowHeaderVisibility = RowHeaderVisibility.Never;
            this.supGridMacro.PrimaryGrid.TopLeftHeaderSelectBehavior = TopLeftHeaderSelectBehavior.NoSelection;
            this.supGridMacro.PrimaryGrid.VirtualRowHeight = 0;
            this.supGridMacro.ActiveGridChanged += new System.EventHandler<GridActiveGridChangedEventArgs>(this.supGridMacro_ActiveGridChanged);
            this.supGridMacro.CellActivated += new System.EventHandler<GridCellActivatedEventArgs>(this.supGridMacro_CellActivated);
            this.supGridMacro.EndEdit += new System.EventHandler<GridEditEventArgs>(this.supGridMacro_EndEdit);
            this.supGridMacro.RowClick += new System.EventHandler<GridRowClickEventArgs>(this.supGridMacro_SelectionChanged);
            this.supGridMacro.SelectionChanged += new System.EventHandler<GridEventArgs>(this.supGridMacro_SelectionChanged);
            // 
            // btnCatalog
            // 
            this.btnCatalog.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnCatalog.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.btnCatalog, "btnCatalog");
            this.btnCatalog.Name = "btnCatalog";
            this.btnCatalog.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnCatalog.Click += new System.EventHandler(this.btnCatalog_Click);
            // 
            // supGAttribute
            // 
            this.supGAttribute.Cursor = System.Windows.Forms.Cursors.Arrow;
            resources.ApplyResources(this.supGAttribute, "supGAttribute");
            this.supGAttribute.LicenseKey = "YOUR-SUPERGRID-LICENSE-KEY";
            this.supGAttribute.Name = "supGAttribute";
            this.supGAttribute.PrimaryGrid.Caption.Visible = false;
            this.supGAttribute.PrimaryGrid.ColumnAutoSizeMode = ColumnAutoSizeMode.AllCells;
            this.supGAttribute.PrimaryGrid.ColumnHeader.RowHeight = 20;
            attributeColumn.DataType = null;
            attributeColumn.HeaderText = "Hersteller";
            attributeColumn.Name = "";
            attributeColumn.ResizeMode = ColumnResizeMode.None;
            attributeColumn.SortIndicator = SortIndicator.None;
            this.supGAttribute.PrimaryGrid.Columns.Add(attributeColumn);
            this.supGAttribute.PrimaryGrid.DefaultRowHeight = 0;
            attributeCellMouseOver.Color1 = System.Drawing.Color.Silver;
            attributeCellMouseOver.Color2 = System.Drawing.Color.Silver;
            this.supGAttribute.PrimaryGrid.DefaultVisualStyles.CellStyles.MouseOver.Background = attributeCellMouseOver;
            attributeCellSelected.Color1 = System.Drawing.Color.Gainsboro;
            attributeCellSelected.Color2 = System.Drawing.Color.Gainsboro;
            this.supGAttribute.PrimaryGrid.DefaultVisualStyles.CellStyles.Selected.Background = attributeCellSelected;
            attributeCellSelectedMouseOver.Color1 = System.Drawing.Color.Silver;
            attributeCellSelectedMouseOver.Color2 = System.Drawing.Color.Silver;
            this.supGAttribute.PrimaryGrid.DefaultVisualStyles.CellStyles.SelectedMouseOver.Background = attributeCellSelectedMouseOver;
            attributeRowMouseOver.Color1 = System.Drawing.Color.Silver;
            attributeRowMouseOver.Color2 = System.Drawing.Color.Silver;
            this.supGAttribute.PrimaryGrid.DefaultVisualStyles.RowStyles.MouseOver.Background = attributeRowMouseOver;
            attributeRowSelected.Color1 = System.Drawing.Color.Gainsboro;
            attributeRowSelected.Color2 = System.Drawing.Color.Gainsboro;
            this.supGAttribute.PrimaryGrid.DefaultVisualStyles.RowStyles.Selected.Background = attributeRowSelected;
            attributeRowSelectedMouseOver.Color1 = System.Drawing.Color.Silver;
            attributeRowSelectedMouseOver.Color2 = System.Drawing.Color.Silver;
            this.supGAttribute.PrimaryGrid.DefaultVisualStyles.RowStyles.SelectedMouseOver.Background = attributeRowSelectedMouseOver;
            this.supGAttribute.PrimaryGrid.GroupHeaderHeight = 0;
            this.supGAttribute.PrimaryGrid.MultiSelect = false;
            this.supGAttribute.PrimaryGrid.RowDragBehavior = RowDragBehavior.SingleSource;
            this.supGAttribute.PrimaryGrid.RowHeaderWidth = 0;
            this.supGAttribute.PrimaryGrid.ShowTreeButtons = true;
            this.supGAttribute.PrimaryGrid.ShowTreeLines = true;
            this.supGAttribute.PrimaryGrid.Title.RowHeaderVisibility = RowHeaderVisibility.Never;
            this.supGAttribute.PrimaryGrid.TopLeftHeaderSelectBehavior = TopLeftHeaderSelectBehavior.NoSelection;
            this.supGAttribute.PrimaryGrid.VirtualRowHeight = 0;
            this.supGAttribute.BeginEdit += new System.EventHandler<GridEditEventArgs>(this.supGAttribute_BeginEdit);
            this.supGAttribute.RowClick += new System.EventHandler<GridRowClickEventArgs>(this.supGAttribute_SelectionChanged);
            this.supGAttribute.SelectionChanged += new System.EventHandler<GridEventArgs>(this.supGAttribute_SelectionChanged);
            this.supGAttribute.MouseEnter += new System.EventHandler(this.supGAttribute_MouseEnter);
            // 
            // AttributeMakroCatalogDlg
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.buttonCancelVisible = true;
            this.buttonFromStandardVisible = true;
            this.buttonStandardVisible = true;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.supGAttribute);
            this.Controls.Add(this.btnCatalog);
            this.Controls.Add(this.supGridMacro);
            this.Controls.Add(this.btnDelAttr);
            this.Controls.Add(this.btnGiveAttr);
            this.DoubleBuffered = true;
            this.KeyPreview = false;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AttributeMakroCatalogDlg";
            this.ShowIcon = false;
            this.Load += new System.EventHandler(this.AttributeMakroCatalogDlg_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.AttributeMakroCatalogDlg_KeyDown);
            this.Controls.SetChildIndex(this.btnGiveAttr, 0);
            this.Controls.SetChildIndex(this.btnDelAttr, 0);
            this.Controls.SetChildIndex(this.supGridMacro, 0);
            this.Controls.SetChildIndex(this.btnCatalog, 0);
            this.Controls.SetChildIndex(this.supGAttribute, 0);
            this.contextMenuStripMacro.ResumeLayout(false);
            this.ResumeLayout(false);
        }

    }
}
