/*
 * Edits a three-level catalogue of producers, groups and attributes in a SuperGrid tree and saves
 * it as XML, or, in picker mode, lets the user choose one attribute. mProducer is read by the
 * constructor, mirrored into grid rows by the Load handler and written back by EndOK. Grid row
 * indices must equal list indices, since every edit, add, delete and move handler maps a row to
 * the model by index. Producer rows carry Tag 0, group rows Tag 1, and attribute rows carry their
 * model list itself. Renames and type changes are also pushed into the macro list, which is saved
 * alongside, and a side panel previews a file whose path sits in an attribute's seventh field.
 */
namespace Beaver.Forms.Edit
{
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using BeaverDll.Common;
using static BeaverDll.Common.Globals;
using System.Xml.Serialization;
using System.IO;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.AdvTree;
using MCppLink;
using System.Drawing;
using DevComponents.DotNetBar.SuperGrid.Style;
using DevComponents.Editors;

/// <summary>
/// Each attribute is a List&lt;object&gt; whose fields are, in order: name, Kuerzel, type key,
/// value, calculation base key, "producer;group" origin, and an optional preview file path at index
/// 6.
/// </summary>
public class AttributeCatalogDlg : BeaverBaseForm
{
    /// <summary>
    /// Cell text captured in BeginEdit. EndEdit uses it as the old name when renaming macro origins
    /// and as the value to restore on a duplicate, then resets it to "".
    /// </summary>
    string mValue = "";
    /// <summary>
    /// Set by RowMoving when a drag is accepted and read by RowMoved, so RowMoved depends on
    /// RowMoving having run for the same drag.
    /// </summary>
    int mDestIndexPar;
    int mSrcIndexPar;
    int mDestIndexNode;
    int mSrcIndexNode;
    /// <summary>
    /// True in picker mode: selecting an attribute row enables the accept button and stores that
    /// row's list in mActiveAttribute.
    /// </summary>
    bool mGetAttribute;
    /// <summary>
    /// Catalogue model; its order must match the grid's producer rows.
    /// </summary>
    public List<AttributeProducer> mProducer = new List<AttributeProducer>();
    /// <summary>
    /// Attribute list picked in picker mode; it is the same list object as the row's Tag, not a
    /// copy.
    /// </summary>
    public List<object> mActiveAttribute = new List<object>();
    /// <summary>
    /// Macro entries use the same field layout as attributes and are updated by rename and type
    /// edits. It stays null when the second constructor is used, and every use is guarded by a null
    /// check.
    /// </summary>
    List<AttributeMacro> mListMacro;
    GridCell cell;             // Zelle, die das Context Menu anfordert

    #region Construktors

    /// <summary>
    /// Editing constructor: builds the menus, loads the catalogue, and loads the macro catalogue so
    /// that renames can be pushed into it.
    /// </summary>
    public AttributeCatalogDlg(MDIParent parent) : base(parent)
    {
        InitializeComponent();

        dgvProducer.PrimaryGrid.Columns[0].HeaderText = parent.StrMan.FindStringByKey("Manufactor");

        SetAttribItems();

        // Hides the base form's standard buttons, which the designer code turns on.
        buttonFromStandardVisible = false;
        buttonStandardVisible = false;
        // DeserializeData returns null when the file is missing or unreadable; an empty catalogue
        // is used in that case.
        mProducer = DeserializeData() ?? new List<AttributeProducer>();

        // RowClick is also wired to dgvProducer_SelectionChanged in InitializeComponent, so a
        // click runs both handlers.
        dgvProducer.RowClick += new EventHandler<GridRowClickEventArgs>(dgvProducer_RowClickIndexChanged);

        // A missing macro file yields an empty list rather than null, so macro propagation and
        // saving stay active in editing mode.
        mListMacro = AttributeMakroCatalogDlg.DeserializeData();
        if (mListMacro == null)
            mListMacro = new List<AttributeMacro>();
    }

    /// <summary>
    /// Picker constructor. When getAttribute is true the context menu is removed, so the catalogue
    /// cannot be restructured while picking. mListMacro is not loaded here.
    /// </summary>
    public AttributeCatalogDlg(MDIParent parent, bool getAttribute) : base(parent)
    {
        InitializeComponent();

        dgvProducer.PrimaryGrid.Columns[0].HeaderText = parent.StrMan.FindStringByKey("Manufactor");

        SetAttribItems();
        buttonFromStandardVisible = false;
        buttonStandardVisible = false;
        mProducer = DeserializeData() ?? new List<AttributeProducer>();

        // The OK button is relabelled and starts disabled; selection handlers enable it only while
        // an attribute row is active.
        SetOKButtonText = mMdiParent.StrMan.FindStringByKey("addBig");
        this.mGetAttribute = getAttribute;
        buttonAcceptEnable = false;
        if (getAttribute)
        {
            dgvProducer.ContextMenuStrip = null;
        }
        dgvProducer.RowClick += new EventHandler<GridRowClickEventArgs>(dgvProducer_RowClickIndexChanged);
    }

    #endregion

    #region DataGridView Events

    // Load DataGridView with data from catalog
    private void AttributeCatalogDlg_Load(object sender, EventArgs e)
    {
        // Rebuilds the tree from mProducer, also upgrading old attribute lists in place, so a
        // later save writes the upgraded layout.
        try
        {
            // Clearing first keeps grid index i equal to mProducer index i.
            dgvProducer.PrimaryGrid.Rows.Clear();
            for (int i = 0; i < mProducer.Count; i++)
            {
                AttributeProducer producerZeiger = mProducer[i];
                GridRow producerRow = new GridRow(producerZeiger.Name);
                producerRow.ShowCheckBox = false;
                // Tag 0 marks a producer row; EndEdit, the context menu and the add and delete
                // handlers branch on it.
                producerRow.Tag = 0;


                for (int j = 0; j < producerZeiger.mListGroup.Count; j++)
                {
                    AttributeGroup groupZeiger = producerZeiger.mListGroup[j];
                    GridRow groupRow = new GridRow(groupZeiger.Name);
                    groupRow.ShowCheckBox = false;
                    // Tag 1 marks a group row.
                    groupRow.Tag = 1;
                    // A group without attributes gets no panel here; tsmiAdd_Click creates the
                    // panel when the first attribute is added.
                    if (groupZeiger.mAttributeList.Count > 0)
                    {
                        GridPanel panel = new GridPanel();
                        InitPanel(panel);

                        for (int k = 0; k < groupZeiger.mAttributeList.Count; k++)
                        {
                            // wenn alte Attribut Catalog Liste
                            if (groupZeiger.mAttributeList[k].Count < 6)
                            {
                                // Old entries have fewer than six fields, and their field 3 is
                                // taken to be the origin. For example, [name, abbr, type, origin]
                                // becomes [name, abbr, type, origin, "", ""] after padding, and
                                // then [name, abbr, type, "", "", origin] after the move.
                                while (groupZeiger.mAttributeList[k].Count < 6)
                                    groupZeiger.mAttributeList[k].Add("");

                                groupZeiger.mAttributeList[k][5] = groupZeiger.mAttributeList[k][3];
                                groupZeiger.mAttributeList[k][3] = "";
                            }
                            // An empty calculation base is stored as the nothing key so the menu
                            // check marks and the lookup in getCalculationBaseString have a key to
                            // match.
                            if (groupZeiger.mAttributeList[k][4] == "")
                                groupZeiger.mAttributeList[k][4] = eCalculationBase.nothing.ToString();

                            string typ = groupZeiger.mAttributeList[k][2].ToString();
                            string value = groupZeiger.mAttributeList[k][3].ToString();
                            string einheit = "";
                            // Both arguments are ref. value comes back normalised, for example
                            // "2.50" as "2.5" for area, and einheit gets the display unit.
                            Type edTyp = getEditorType(typ, ref value, ref einheit);

                            // Grid columns are name, Kuerzel, localized type, value, unit and
                            // localized calculation base. The unit column has no model field, so
                            // grid column 5 maps to list index 4.
                            GridRow attribRow = new GridRow(groupZeiger.mAttributeList[k][0],
                                                            groupZeiger.mAttributeList[k][1],
                                                            mMdiParent.StrMan.FindStringByKey(groupZeiger.mAttributeList[k][2].ToString()),
                                                            value,
                                                            einheit,
                                                            mMdiParent.StrMan.FindStringByKey(groupZeiger.mAttributeList[k][4].ToString()));
                                                            

                            // Fills an empty origin with "producer;group" so rename handlers can
                            // rewrite it later.
                            if (groupZeiger.mAttributeList[k].Count == 3)
                                groupZeiger.mAttributeList[k].Add(producerZeiger.Name + ";" + groupZeiger.Name);
                            else
                                if (groupZeiger.mAttributeList[k][5] == "")
                                    groupZeiger.mAttributeList[k][5] = producerZeiger.Name + ";" + groupZeiger.Name;

                            if (edTyp != null)
                                attribRow.Cells[3].EditorType = edTyp;
                            // Writes the normalised value back, so unparsable numeric values are
                            // stored as "0.0" or "0".
                            groupZeiger.mAttributeList[k][3] = value;

                            // Tag holds the model list itself, so writes through the Tag also
                            // change mProducer.
                            attribRow.Tag = groupZeiger.mAttributeList[k];

                            // Only in picker mode are attribute rows made selectable.
                            if (mGetAttribute)
                                attribRow.AllowSelection = true;

                            // Rows are appended in list order, keeping panel row index k equal to
                            // attribute index k.
                            panel.Rows.Add(attribRow);
                        }
                        groupRow.Rows.Add(panel);
                    }
                    producerRow.Rows.Add(groupRow);
                }
                dgvProducer.PrimaryGrid.Rows.Add(producerRow);
            }
        }
        catch (Exception ex) { Globals.AddError(ex); }
    }

    // Before name change save old name
    void dgvProducer_BeginEdit(object sender, GridEditEventArgs e)
    {
        // Stores the cell text before editing so EndEdit can detect duplicates, restore the text
        // and find old references.
        mValue = e.GridCell.Value.ToString();
    }

    // Update Cell Content after edit
    void dgvProducer_EndEdit(object sender, GridEditEventArgs e)
    {
        try
        {
            // Handles four row kinds: untagged rows, attribute rows (Tag is the list), producers
            // (Tag 0) and groups (Tag 1). Each resolves model indices by climbing from row to
            // panel, from panel to group row, and from group row to producer row.
            GridCell dgvAktCell = dgvProducer.EditorCell;
            if (dgvAktCell == null) return;
            bool existsName = false;


            GridRow row = dgvAktCell.GridRow;
            if (row == null) return;

            // Untagged rows are treated as attributes and addressed through their panel's indices;
            // the duplicate check here also compares against the row's own entry.
            if (row.Tag == null)	// Attribut Name oder Kuerzel oder Einheit
            {
                GridPanel panel = row.Parent as GridPanel;
                int indexPanel = panel.Index;
                GridRow groupRow = (panel.Parent as GridRow);
                int indexGroup = groupRow.Index;
                int indexProducer = (groupRow.Parent as GridRow).Index;

                // Name, Kuerzel
                if (dgvAktCell.ColumnIndex == 0 || dgvAktCell.ColumnIndex == 1)
                {
                    for (int i = 0; i < mProducer[indexProducer].mListGroup[indexGroup].mAttributeList.Count; i++)
                    {
                        if (mProducer[indexProducer].mListGroup[indexGroup].mAttributeList[i][dgvAktCell.ColumnIndex] == dgvAktCell.Value.ToString())
                        {
                            existsName = true;
                            break;
                        }
                    }
                }
                if (!existsName)
                    mProducer[indexProducer].mListGroup[indexGroup].mAttributeList[row.Index][dgvAktCell.ColumnIndex] = dgvAktCell.Value.ToString();
                else
                    if (dgvAktCell.Value != mValue)
                {
                    MessageBox.Show(mMdiParent.StrMan.FindStringByKey("NameExists"));
                    dgvAktCell.Value = mValue;
                }

            }
            else
                if (row.Tag is List<object>)	// Attribut Name oder Kuerzel oder Einheit
            {
                GridPanel panel = row.Parent as GridPanel;
                int indexPanel = panel.Index;
                GridRow groupRow = (panel.Parent as GridRow);
                int indexGroup = groupRow.Index;
                int indexProducer = (groupRow.Parent as GridRow).Index;
                // Grid column 5 is the calculation base, which lives at list index 4 because the
                // unit column has no model field.
                int columnIndex = dgvAktCell.ColumnIndex;
                if (columnIndex == 5)
                    columnIndex--;

                // Name, Kuerzel
                if (dgvAktCell.ColumnIndex == 0 || dgvAktCell.ColumnIndex == 1)
                {
                    // Name and Kuerzel must be unique within one group; the row itself is skipped
                    // so that an unchanged value is not counted as a duplicate.
                    for (int i = 0; i < mProducer[indexProducer].mListGroup[indexGroup].mAttributeList.Count; i++)
                    {
                        if (i != row.Index && mProducer[indexProducer].mListGroup[indexGroup].mAttributeList[i][columnIndex].ToString() == dgvAktCell.Value.ToString())
                        {
                            existsName = true;
                            break;
                        }
                    }
                }
                if (!existsName)
                {
                    // Only name, Kuerzel and type (indices 0–2) are propagated into macros.
                    if (columnIndex < 3 && mListMacro != null)
                    {

                        for (int i = 0; i < mListMacro.Count; i++)
                        {
                            for (int j = 0; j < mListMacro[i].mListAttribute.Count; j++)
                            {
                                // Macro entries are matched against the attribute's stored value
                                // before it is overwritten below, so this loop must run first.
                                // Only the first matching entry in each macro is changed.
                                if (mListMacro[i].mListAttribute[j][columnIndex].ToString().Equals(mProducer[indexProducer].mListGroup[indexGroup].mAttributeList[row.Index][columnIndex].ToString()))
                                {
                                    // For the type column the macro receives the internal key, not
                                    // the localized text the user picked.
                                    mListMacro[i].mListAttribute[j][columnIndex] = columnIndex == 2 ? getUnitString(dgvAktCell.Value.ToString()) : dgvAktCell.Value.ToString();
                                    break;
                                }
                            }
                        }
                    }
                    // For columns 2 and 5 this stores display text first; the branches after the
                    // row-kind checks replace it with the internal key.
                    mProducer[indexProducer].mListGroup[indexGroup].mAttributeList[row.Index][columnIndex] = dgvAktCell.Value.ToString();
                }
                else
                    if (dgvAktCell.Value != mValue)
                {
                    MessageBox.Show(mMdiParent.StrMan.FindStringByKey("NameExists"));
                    dgvAktCell.Value = mValue;
                }

                // After a type change, the editor of the value cell is swapped to match the new
                // type.
                if (dgvAktCell.ColumnIndex == 2) // Typ wurde geändert
                {
                    string einheit = row.Cells[4].ToString();
                    string value = "";
                    string typ = getUnitString(dgvAktCell.Value.ToString());
                    Type edTyp = getEditorType(typ, ref einheit, ref value);
                    if (edTyp != null)
                    {
                        row.Cells[3].EditorType = edTyp;
                        row.Cells[4].Value = value;
                    }
                }

            }
            else if (int.Parse(row.Tag.ToString()) == 0)	// Producer
            {
                // The new producer name is compared with every producer's name.
                for (int i = 0; i < mProducer.Count; i++)
                {
                    if (mProducer[i].Name == dgvAktCell.Value.ToString())
                    {
                        existsName = true;
                        break;
                    }
                }
                if (!existsName)
                {
                    mProducer[row.Index].Name = dgvAktCell.Value.ToString();


                    // Every attribute's origin field is rebuilt from the new producer name and its
                    // group name.
                    for (int i = 0; i < mProducer[row.Index].mListGroup.Count(); i++)
                    {
                        AttributeGroup group = mProducer[row.Index].mListGroup[i];
                        for (int j = 0; j < group.mAttributeList.Count; j++)
                        {
                            group.mAttributeList[j][5] = mProducer[row.Index].Name + ";" + group.Name;
                        }
                    }

                    if (mListMacro != null)
                    {
                        for (int i = 0; i < mListMacro.Count; i++)
                        {
                            for (int j = 0; j < mListMacro[i].mListAttribute.Count; j++)
                            {
                                // Macro origins are stored as "producer;group"; entries whose
                                // producer part equals the old name (mValue) are rewritten and
                                // keep their group part.
                                if (mListMacro[i].mListAttribute[j][5].ToString().Split(';')[0].Equals(mValue))
                                {
                                    string[] listValue = mListMacro[i].mListAttribute[j][5].ToString().Split(';');
                                    mListMacro[i].mListAttribute[j][5] = dgvAktCell.Value.ToString() + ";" + (listValue.Length > 1 ? listValue[1] : "");
                                }
                            }
                        }
                    }
                }
                else
                    if (dgvAktCell.Value != mValue)
                {
                    MessageBox.Show(mMdiParent.StrMan.FindStringByKey("NameExists2"));
                    dgvAktCell.Value = mValue;
                }
            }
            else if (int.Parse(row.Tag.ToString()) == 1)	// Group
            {
                // Group names must be unique only within their producer.
                int indexProducer = (row.Parent as GridRow).Index;
                for (int i = 0; i < mProducer[indexProducer].mListGroup.Count; i++)
                {
                    if (mProducer[indexProducer].mListGroup[i].Name == dgvAktCell.Value.ToString())
                    {
                        existsName = true;
                        break;
                    }
                }
                if (!existsName)
                {
                    mProducer[indexProducer].mListGroup[row.Index].Name = dgvAktCell.Value.ToString();

                    if (mListMacro != null)
                    {
                        for (int i = 0; i < mListMacro.Count; i++)
                        {
                            for (int j = 0; j < mListMacro[i].mListAttribute.Count; j++)
                            {
                                // Matches the group part of each macro origin against the old
                                // group name.
                                if (mListMacro[i].mListAttribute[j][5].ToString().Split(';')[1].Equals(mValue))
                                {
                                    string[] listValue = mListMacro[i].mListAttribute[j][5].ToString().Split(';');
                                    mListMacro[i].mListAttribute[j][5] = listValue[0] + ";" + dgvAktCell.Value.ToString();
                                }
                            }
                        }
                    }

                    // Rewrites the origin field of each attribute in the renamed group.
                    AttributeGroup group = mProducer[indexProducer].mListGroup[row.Index];
                    for (int i = 0; i < group.mAttributeList.Count; i++)
                    {
                        group.mAttributeList[i][5] = mProducer[indexProducer].Name + ";" + group.Name;
                    }
                }
                else
                    if (dgvAktCell.Value != mValue)
                {
                    MessageBox.Show(mMdiParent.StrMan.FindStringByKey("NameExists2"));
                    dgvAktCell.Value = mValue;
                }
            }

            // Runs after the row-kind branch, so the type field ends up holding the key from
            // getUnitString; for example, the localized text for area becomes "area".
            if (dgvAktCell.ColumnIndex == 2)	// Einheit ändern
            {
                GridPanel panel = row.Parent as GridPanel;
                int indexPanel = panel.Index;
                GridRow groupRow = (panel.Parent as GridRow);
                int indexGroup = groupRow.Index;
                int indexProducer = (groupRow.Parent as GridRow).Index;

                string einheit = getUnitString(dgvAktCell.Value.ToString());
                mProducer[indexProducer].mListGroup[indexGroup].mAttributeList[row.Index][dgvAktCell.ColumnIndex] = einheit;
            }
            else
                if (dgvAktCell.ColumnIndex == 5)	// Berechnungsgrundlage ändern
            {
                // Calculation base edits are stored at list index 4 as the key from
                // getCalculationBaseString.
                GridPanel panel = row.Parent as GridPanel;
                int indexPanel = panel.Index;
                GridRow groupRow = (panel.Parent as GridRow);
                int indexGroup = groupRow.Index;
                int indexProducer = (groupRow.Parent as GridRow).Index;

                string berechnungsBasis = getCalculationBaseString(dgvAktCell.Value.ToString());
                mProducer[indexProducer].mListGroup[indexGroup].mAttributeList[row.Index][dgvAktCell.ColumnIndex - 1] = berechnungsBasis;
            }

            // Clears the captured value so a later edit starts without an old value.
            mValue = "";
        }
        catch (Exception ex) { Globals.AddError(ex); }
    }

    /// <summary>
    /// A drag is accepted only when the source and destination containers carry the same numeric
    /// Tag. Panels never get a Tag in this code, so drags into attribute panels are cancelled.
    /// </summary>
    void dgvProducer_RowMoving(object sender, GridRowMovingEventArgs e)
    {
        try
        {
            if (e.DestContainer.Tag == null ||
                (int.Parse(e.DestContainer.Tag.ToString()) != int.Parse(e.SrcContainer.Tag.ToString())))
            {
                e.Cancel = true;
            }
            else
            {
                // Container indices are read as producer positions and row indices as group
                // positions by RowMoved.
                mDestIndexPar = e.DestContainer.Index;
                mSrcIndexPar = e.SrcContainer.Index;
                mDestIndexNode = e.DestIndex;
                mSrcIndexNode = e.SrcIndex;
            }
        }
        catch (Exception ex) { Globals.AddError(ex); }
    }

    void dgvProducer_RowMoved(object sender, GridRowMovedEventArgs e)
    {
        try
        {
            // Moves the group in the model: the clone is taken, the original removed, then
            // inserted at the destination, matching what the grid did.
            AttributeGroup group = mProducer[mSrcIndexPar].mListGroup[mSrcIndexNode].Clone();
            mProducer[mSrcIndexPar].mListGroup.RemoveAt(mSrcIndexNode);
            mProducer[mDestIndexPar].mListGroup.Insert(mDestIndexNode, group);
        }
        catch (Exception ex) { Globals.AddError(ex); }
    }

    /// <summary>
    /// Refreshes the preview and buttons for the active row. It is also called with null arguments
    /// from webBrowser1_SizeChanged to reload the preview.
    /// </summary>
    void dgvProducer_SelectionChanged(object sender, GridEventArgs e)
    {
        try
        {
            // Blanks the preview and disables delete and open first; they are re-enabled only when
            // a stored file exists.
            webBrowser1.Navigate("about:blank");
            btnDel.Enabled = false;
            btnOpenObj.Enabled = false;
            // In picker mode, attribute rows enable accept and become mActiveAttribute; other rows
            // disable accept.
            if ((dgvProducer.ActiveRow != null) && mGetAttribute)
            {
                if (dgvProducer.ActiveRow.Tag is List<object>)
                {
                    buttonAcceptEnable = true;
                    mActiveAttribute = dgvProducer.ActiveRow.Tag as List<object>;
                }
                else
                {
                    buttonAcceptEnable = false;
                }
                List<object> dataSet = dgvProducer.ActiveRow.Tag as List<object>;

                // Field 6 holds an optional preview path; a stored path whose file is missing
                // produces an error message instead of a preview.
                if (dataSet.Count > 6 && dataSet[6].ToString().Length > 0)
                {
                    if (System.IO.File.Exists(dataSet[6].ToString()))
                    {
                        this.webBrowser1.Url = new System.Uri(dataSet[6].ToString());
                        btnDel.Enabled = true;
                        btnOpenObj.Enabled = true;
                    }
                    else
                        System.Windows.Forms.MessageBox.Show(mStrMan.FindStringByKey("Err-MSG-Pfad"), "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else if (dgvProducer.ActiveRow.Tag is List<object>)
            {
                // In editing mode, choosing a preview file is allowed only for attribute rows.
                btnBrowsPic.Enabled = true;

                List<object> dataSet = dgvProducer.ActiveRow.Tag as List<object>;

                if (dataSet.Count > 6 && dataSet[6].ToString().Length > 0)
                {
                    if (System.IO.File.Exists(dataSet[6].ToString()))
                    {
                        this.webBrowser1.Url = new System.Uri(dataSet[6].ToString());
                        btnDel.Enabled = true;
                        btnOpenObj.Enabled = true;
                    }
                    else
                        System.Windows.Forms.MessageBox.Show(mStrMan.FindStringByKey("Err-MSG-Pfad"), "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
                btnBrowsPic.Enabled = false;
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// Same accept-button logic as the selection handler, but without touching the preview.
    /// </summary>
    void dgvProducer_RowClickIndexChanged(object sender, GridRowClickEventArgs e)
    {
        try
        {
            if ((dgvProducer.ActiveRow != null) && mGetAttribute)
            {
                if (dgvProducer.ActiveRow.Tag is List<object>)
                {
                    buttonAcceptEnable = true;
                    mActiveAttribute = dgvProducer.ActiveRow.Tag as List<object>;
                }
                else
                {
                    buttonAcceptEnable = false;
                }
            }
        }
        catch (Exception)
        {
        }
    }

    #endregion

    #region Context-Menu for DataGridView

    /// <summary>
    /// Uses the remembered cell or the active cell; with neither, the menu does not open.
    /// </summary>
    private void ConMenuStrip_Opening(object sender, System.ComponentModel.CancelEventArgs e)
    {
        if (cell == null)
            cell = dgvProducer.ActiveCell;
        if (cell == null)
            e.Cancel = true;
    }

    private void ConMenuStrip_Opened(object sender, EventArgs e)
    {
        try
        {
            // Falls back to the active cell, and hides the menu if there is still none.
            if (cell == null)
                cell = dgvProducer.ActiveCell;
            if (cell == null)
            {
                ConMenuStrip.Visible = false;
                return;
            }
            GridRow row = dgvProducer.ActiveRow as GridRow;
            // Re-targets the cell to the active row in the same column when values differ, or to
            // column 0 when the column is beyond the row's cells.
            if (row.Cells.Count > cell.ColumnIndex && row.Cells[cell.ColumnIndex].Value != cell.Value)
                cell = row.Cells[cell.ColumnIndex];
            else
                if ((row.Cells.Count < cell.ColumnIndex))
                cell = row.Cells[0];

            if (cell == null)
            {
                ConMenuStrip.Visible = false;
                return;
            }

            // Any open edit is cancelled before a structural command can change the rows.
            if (dgvProducer.EditorCell != null)
                dgvProducer.EditorCell.CancelEdit();

            GridRow dgvRow = cell.GridRow;

            // enable all menues
            tsmiAttrib.Visible = true;
            // Every item is made visible first, and the row-kind branches below then hide what
            // does not apply.
            tsmiAddAttrib.Visible = true;
            tsmiDelAttrib.Visible = true;
            tsmiGroup.Visible = true;
            tsmiAddGroup.Visible = true;
            tsmiDelGroup.Visible = true;
            tsmiProducer.Visible = true;
            tsmiAddProducer.Visible = true;
            tsmiDelProducer.Visible = true;
            MenuItemAttribTyp.Visible = true;
            MenuItemCalculationBase.Visible = true;

            // For untagged rows the menu is hidden.
            if (dgvRow.Tag == null)			// Attribut erweitert von oben
            {
                ConMenuStrip.Visible = false;
            }
            else
                if (dgvRow.Tag is List<object>)	// Attribut
            {
                List<object> attribList = dgvRow.Tag as List<object>;

                // Checks the type item whose Tag, an enum value compared through ToString, equals
                // the stored type key.
                for (int i = 0; i < MenuItemAttribTyp.DropDownItems.Count; i++)
                {
                    if (attribList[2].ToString() == MenuItemAttribTyp.DropDownItems[i].Tag.ToString())
                        (MenuItemAttribTyp.DropDownItems[i] as ToolStripMenuItem).Checked = true;
                    else
                        (MenuItemAttribTyp.DropDownItems[i] as ToolStripMenuItem).Checked = false;
                }
                // Checks the calculation base item whose Tag text equals the stored key, covering
                // both enum and string tags.
                for (int i = 0; i < MenuItemCalculationBase.DropDownItems.Count; i++)
                {
                    if (attribList[4].ToString() == MenuItemCalculationBase.DropDownItems[i].Tag.ToString())
                        (MenuItemCalculationBase.DropDownItems[i] as ToolStripMenuItem).Checked = true;
                    else
                        (MenuItemCalculationBase.DropDownItems[i] as ToolStripMenuItem).Checked = false;
                }

                tsmiDelAttrib.Visible = true;
                tsmiDelProducer.Visible = false;
                tsmiDelGroup.Visible = false;
            }
            else
                if (int.Parse(dgvRow.Tag.ToString()) == 1)	// Group
            {
                // Group rows offer add and delete for groups but no attribute deletion or
                // attribute settings.
                tsmiDelAttrib.Visible = false;
                tsmiDelProducer.Visible = false;
                MenuItemAttribTyp.Visible = false;
                MenuItemCalculationBase.Visible = false;

                tsmiDelGroup.Visible = true;
            }
            else
                if (int.Parse(dgvRow.Tag.ToString()) == 0)	// Producer
            {
                // Producer rows hide the whole attribute submenu.
                tsmiAttrib.Visible = false;
                tsmiDelGroup.Visible = false;

                tsmiDelProducer.Visible = true;
            }
        }
        catch (Exception ex) { Globals.AddError(ex); }
    }

    // Add value to Producer, Group or Attribut
    private void tsmiAdd_Click(object sender, EventArgs e)
    {
        // The sender's Tag selects the level to add: "0" producer, "1" group, "2" attribute. Model
        // and grid are appended in the same order so their indices stay aligned.
        try
        {
            ToolStripMenuItem tsmiSender = sender as ToolStripMenuItem;
            if (tsmiSender == null) return;

            // Add producer
            if (tsmiSender.Tag.ToString() == "0") // Add Producer
            {
                // A new producer gets the localized default name; it is not checked for duplicates
                // here.
                mProducer.Add(new AttributeProducer(mMdiParent.StrMan.FindStringByKey("Manufactor")));

                GridRow producerRow = new GridRow(mMdiParent.StrMan.FindStringByKey("Manufactor"));
                producerRow.ShowCheckBox = false;
                producerRow.Tag = 0;
                dgvProducer.PrimaryGrid.Rows.Add(producerRow);
            }
            else
                // Add Group
                if (tsmiSender.Tag.ToString() == "1")
            {
                // A group is always added to a producer, which is found from the active row
                // whether that is a producer, group or attribute row.
                GridRow treeRow = dgvProducer.ActiveCell.GridRow;
                if (treeRow == null) return;
                GridRow groupRow = new GridRow(mMdiParent.StrMan.FindStringByKey("Gruppe"));
                groupRow.ShowCheckBox = false;
                groupRow.Tag = 1;

                if (treeRow.Tag.ToString() == "0") // Producer
                {
                    mProducer[treeRow.Index].mListGroup.Add(new AttributeGroup(mMdiParent.StrMan.FindStringByKey("Gruppe")));

                    (dgvProducer.PrimaryGrid.Rows[treeRow.Index] as GridRow).Rows.Add(groupRow);
                    (dgvProducer.PrimaryGrid.Rows[treeRow.Index] as GridRow).Expanded = true;
                }
                else
                    if (treeRow.Tag.ToString() == "1") // Gruppe
                {
                    GridRow producerRow = treeRow.Parent as GridRow;
                    mProducer[producerRow.Index].mListGroup.Add(new AttributeGroup(mMdiParent.StrMan.FindStringByKey("Gruppe")));

                    (dgvProducer.PrimaryGrid.Rows[producerRow.Index] as GridRow).Rows.Add(groupRow);
                    (dgvProducer.PrimaryGrid.Rows[producerRow.Index] as GridRow).Expanded = true;
                }
                else // > 1					// Attribut
                {
                    // An attribute row sits in a panel, under a group row, under a producer row.
                    GridRow producerRow = ((treeRow.Parent as GridPanel).Parent as GridRow).Parent as GridRow;	// -> GridPanel -> GridRow -> GridRow
                    mProducer[producerRow.Index].mListGroup.Add(new AttributeGroup(mMdiParent.StrMan.FindStringByKey("Gruppe")));

                    (dgvProducer.PrimaryGrid.Rows[producerRow.Index] as GridRow).Rows.Add(groupRow);
                    (dgvProducer.PrimaryGrid.Rows[producerRow.Index] as GridRow).Expanded = true;
                }
            }
            else
                // Add Attribute
                if (tsmiSender.Tag.ToString() == "2")
            {
                // From an attribute row the handler climbs to its group row; from a group row it
                // uses that row directly.
                GridRow row = dgvProducer.ActiveCell.GridRow;
                if (row == null) return;
                if ((row.Tag.ToString() != "1") && (row.Tag.ToString() != "0"))// Attribut
                    row = (row.Parent as GridPanel).Parent as GridRow;

                // groupIndex holds the producer row's index, and row.Index the group's index
                // within it.
                int groupIndex = (row.Parent as GridRow).Index;

                // A new attribute starts as type area with value "0". The calculation base is
                // stored as the "nothing" key, the same as Load stores.
                List<object> myList = new List<object>
                {
                    mMdiParent.StrMan.FindStringByKey("Attribut"), mMdiParent.StrMan.FindStringByKey("Kuerzel"), Units.area.ToString(), "0", eCalculationBase.nothing.ToString(), mProducer[groupIndex].Name + ";" + mProducer[groupIndex].mListGroup[row.Index].Name
                };

                // The new list is stored in the model and also used as the row Tag, so both refer
                // to one object.
                mProducer[groupIndex].mListGroup[row.Index].mAttributeList.Add(myList);

                GridRow dgvRow = (dgvProducer.PrimaryGrid.Rows[groupIndex] as GridRow).Rows[row.Index] as GridRow;
                // The first attribute of a group creates the group's panel.
                if (dgvRow.Rows.Count == 0)
                {
                    GridPanel panel = new GridPanel();
                    InitPanel(panel);
                    dgvRow.Rows.Add(panel);
                }

                GridPanel dgvPanel = dgvRow.Rows[0] as GridPanel;
                dgvRow.Expanded = true;

                string typ = myList[2].ToString();
                string value = myList[3].ToString();
                string einheit = "";
                Type edTyp = getEditorType(typ, ref value, ref einheit);

                GridRow attribRow = new GridRow(myList[0],
                                                myList[1],
                                                mMdiParent.StrMan.FindStringByKey(myList[2].ToString()),
                                                value,
                                                einheit,
                                                mMdiParent.StrMan.FindStringByKey(myList[4].ToString()));

                // Sharing the list keeps later type and calculation-base edits in step with the
                // model.
                attribRow.Tag = myList;
                dgvPanel.Rows.Add(attribRow);
            }
        }
        catch (Exception ex) { Globals.AddError(ex); }
    }

    /// <summary>
    /// The sender's Tag picks the level to delete, and the target is resolved upward from the
    /// active row. Each deletion removes the model and grid entries at the same index.
    /// </summary>
    private void tsmiDell_Click(object sender, EventArgs e)
    {
        try
        {
            ToolStripMenuItem tsmiSender = sender as ToolStripMenuItem;
            if (tsmiSender == null) return;

            // Does nothing when no cell is active.
            GridCell cell = dgvProducer.ActiveCell;
            if (cell == null) return;
            GridRow row = cell.GridRow;

            // Producer
            if (tsmiSender.Tag.ToString() == "0")
            {
                // Deleting a producer from any of its rows removes the producer and everything
                // below it.
                if (row.Tag.ToString() == "0")	// Producer
                {
                    mProducer.RemoveAt(row.Index);
                    dgvProducer.PrimaryGrid.Rows.RemoveAt(row.Index);
                }
                else
                    if (row.Tag.ToString() == "1")	// 1. Gruppe
                {
                    GridRow producerRow = row.Parent as GridRow;
                    mProducer.RemoveAt(producerRow.Index);
                    dgvProducer.PrimaryGrid.Rows.RemoveAt(producerRow.Index);
                }
                else // (row.Tag.ToString() == "2")	// Attribut
                {
                    // Climbs from the attribute row to its panel, then its group row, then its
                    // producer row.
                    GridRow producerRow = ((row.Parent as GridPanel).Parent as GridRow).Parent as GridRow;	// -> GridPanel -> GridRow
                    mProducer.RemoveAt(producerRow.Index);
                    dgvProducer.PrimaryGrid.Rows.RemoveAt(producerRow.Index);	// inklusive Panel
                }
            }
            else
                // Group
                if (tsmiSender.Tag.ToString() == "1")
            {
                if (row.Tag.ToString() == "1")	// Gruppe
                {
                    GridRow producerRow = row.Parent as GridRow;
                    int producerIndex = producerRow.Index;
                    // Removes the group from its producer's list and the matching child row.
                    mProducer[producerIndex].mListGroup.RemoveAt(row.Index);
                    producerRow.Rows.RemoveAt(row.Index);
                }
                else // (row.Tag.ToString() == "2")	// Attribut
                {
                    // From an attribute row, row becomes the group row and oldGroupRow its
                    // producer row.
                    row = ((row.Parent as GridPanel).Parent as GridRow);

                    GridRow oldGroupRow = row.Parent as GridRow;
                    int indexProducer = oldGroupRow.Index;
                    mProducer[indexProducer].mListGroup.RemoveAt(row.Index);
                    oldGroupRow.Rows.RemoveAt(row.Index);
                }
            }
            else
                // Attribute
                if (tsmiSender.Tag.ToString() == "2")
            {
                GridPanel panel = row.Parent as GridPanel;
                int indexPanel = panel.Index;
                GridRow groupRow = (panel.Parent as GridRow);
                int indexGroup = groupRow.Index;
                int indexProducer = (groupRow.Parent as GridRow).Index;

                // Removes the attribute at its panel index, which equals its list index.
                mProducer[indexProducer].mListGroup[indexGroup].mAttributeList.RemoveAt(row.Index);
                panel.Rows.RemoveAt(row.Index);
            }
        }
        catch (Exception ex) { Globals.AddError(ex); }
    }

    /// <summary>
    /// Applies the chosen type: stores the item's tag as the key, shows localized text,
    /// re-normalises the value and swaps the editor.
    /// </summary>
    private void AttribTyp_Click(object sender, EventArgs e)
    {
        ToolStripMenuItem tsmiSender = sender as ToolStripMenuItem;

        GridRow row = dgvProducer.ActiveCell.GridRow;
        List<object> attribList = row.Tag as List<object>;

        // The menu Tag is a Units value, so ToString gives the same key stored by Load and
        // tsmiAdd_Click.
        attribList[2] = tsmiSender.Tag.ToString();
        row.Tag = attribList;

        row.Cells[2] = new GridCell(mMdiParent.StrMan.FindStringByKey(attribList[2].ToString()));
        for (int i = 0; i < MenuItemAttribTyp.DropDownItems.Count; i++)
        {
            if (sender.ToString() == MenuItemAttribTyp.DropDownItems[i].Tag.ToString())
                (MenuItemAttribTyp.DropDownItems[i] as ToolStripMenuItem).Checked = true;
            else
                (MenuItemAttribTyp.DropDownItems[i] as ToolStripMenuItem).Checked = false;
        }

        // The current value goes through getEditorType; for example, choosing piece for "2.5"
        // yields "0", since int.Parse rejects it.
        string value = row.Cells[3].Value.ToString();
        string einheit = "";
        Type edTyp = getEditorType(attribList[2].ToString(), ref value, ref einheit);
        if (edTyp != null)
        {
            row.Cells[3].EditorType = edTyp;
            row.Cells[4].Value = einheit;
        }

        GridPanel panel = row.Parent as GridPanel;
        int indexPanel = panel.Index;
        GridRow groupRow = (panel.Parent as GridRow);
        int indexGroup = groupRow.Index;
        int indexProducer = (groupRow.Parent as GridRow).Index;

        // Writes the key into the model at the row's indices; for rows built here this is the same
        // list as attribList.
        mProducer[indexProducer].mListGroup[indexGroup].mAttributeList[row.Index][2] = attribList[2];
    }

    /// <summary>
    /// Same flow as AttribTyp_Click for the calculation base, stored at list index 4 and shown in
    /// grid column 5.
    /// </summary>
    private void CalculationBase_Click(object sender, EventArgs e)
    {
        ToolStripMenuItem tsmiSender = sender as ToolStripMenuItem;

        GridRow row = dgvProducer.ActiveCell.GridRow;
        List<object> attribList = row.Tag as List<object>;

        attribList[4] = tsmiSender.Tag.ToString();
        row.Tag = attribList;

        // Replaces the cell so the localized text is shown.
        row.Cells[5] = new GridCell(mMdiParent.StrMan.FindStringByKey(attribList[4].ToString()));
        for (int i = 0; i < MenuItemCalculationBase.DropDownItems.Count; i++)
        {
            if (sender.ToString() == MenuItemCalculationBase.DropDownItems[i].Tag.ToString())
                (MenuItemCalculationBase.DropDownItems[i] as ToolStripMenuItem).Checked = true;
            else
                (MenuItemCalculationBase.DropDownItems[i] as ToolStripMenuItem).Checked = false;
        }

        GridPanel panel = row.Parent as GridPanel;
        int indexPanel = panel.Index;
        GridRow groupRow = (panel.Parent as GridRow);
        int indexGroup = groupRow.Index;
        int indexProducer = (groupRow.Parent as GridRow).Index;

        // Keeps the model entry in step with the row Tag.
        mProducer[indexProducer].mListGroup[indexGroup].mAttributeList[row.Index][4] = attribList[4];
    }

    #endregion

    #region private functions

    /// <summary>
    /// Configures an attribute panel with six fixed, unsortable columns; their order defines the
    /// column indices used by EndEdit and the menu handlers.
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

            // Row header and height limits keep attribute rows compact.
            panel.RowHeaderWidth = 5;
            panel.DefaultRowHeight = 0;
            panel.ColumnHeader.RowHeight = 20;
            panel.VirtualRowHeight = 0;
            panel.MinRowHeight = 5;
            panel.MaxRowHeight = 18;

            panel.TopLeftHeaderSelectBehavior = TopLeftHeaderSelectBehavior.NoSelection;
            // GroupMove lets rows be dragged within the grid; RowMoving decides which moves are
            // allowed.
            panel.RowDragBehavior = RowDragBehavior.GroupMove;

            // Panels share the primary grid's visual styles so nested rows look the same.
            panel.DefaultVisualStyles = dgvProducer.PrimaryGrid.DefaultVisualStyles;

            panel.Columns.Add(new GridColumn(mMdiParent.StrMan.FindStringByKey("Name")) { SortDirection = DevComponents.DotNetBar.SuperGrid.SortDirection.None, SortIndicator = DevComponents.DotNetBar.SuperGrid.SortIndicator.None, ColumnSortMode = DevComponents.DotNetBar.SuperGrid.ColumnSortMode.None, Width = 150 });
            panel.Columns.Add(new GridColumn(mMdiParent.StrMan.FindStringByKey("Kuerzel")));
            panel.Columns[1].SortDirection = DevComponents.DotNetBar.SuperGrid.SortDirection.None;
            panel.Columns[1].SortIndicator = DevComponents.DotNetBar.SuperGrid.SortIndicator.None;
            panel.Columns[1].ColumnSortMode = DevComponents.DotNetBar.SuperGrid.ColumnSortMode.None;
            // The type column uses a combo editor whose text EndEdit turns back into a key with
            // getUnitString.
            panel.Columns.Add(new GridColumn(mMdiParent.StrMan.FindStringByKey("Typ")) { EditorType = typeof(MyComboBox) });
            panel.Columns[2].SortDirection = DevComponents.DotNetBar.SuperGrid.SortDirection.None;
            panel.Columns[2].SortIndicator = DevComponents.DotNetBar.SuperGrid.SortIndicator.None;
            panel.Columns[2].ColumnSortMode = DevComponents.DotNetBar.SuperGrid.ColumnSortMode.None;
            panel.Columns.Add(new GridColumn(mMdiParent.StrMan.FindStringByKey("ImpPL2Wert")));
            panel.Columns[3].SortDirection = DevComponents.DotNetBar.SuperGrid.SortDirection.None;
            panel.Columns[3].SortIndicator = DevComponents.DotNetBar.SuperGrid.SortIndicator.None;
            panel.Columns[3].ColumnSortMode = DevComponents.DotNetBar.SuperGrid.ColumnSortMode.None;
            // Unit column: display only and not selectable; it fills the remaining width.
            panel.Columns.Add(new GridColumn("") { AllowSelection=false ,AutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill, SortDirection = DevComponents.DotNetBar.SuperGrid.SortDirection.None, SortIndicator = DevComponents.DotNetBar.SuperGrid.SortIndicator.None, Width = 20 });
            // The calculation base column uses its own combo editor; EndEdit maps its text with
            // getCalculationBaseString.
            panel.Columns.Add(new GridColumn(mMdiParent.StrMan.FindStringByKey("Berechnungsgrundlage")) { SortDirection = DevComponents.DotNetBar.SuperGrid.SortDirection.None, SortIndicator = DevComponents.DotNetBar.SuperGrid.SortIndicator.None, ColumnSortMode = DevComponents.DotNetBar.SuperGrid.ColumnSortMode.None, EditorType = typeof(MyCalculationBaseComboBox), Width = 150 });
        }
        catch (Exception ex) { Globals.AddError(ex); }
    }

    /// <summary>
    /// Builds the type and calculation-base submenus. Each item's Tag holds the key that is stored
    /// in attribute fields 2 and 4 and compared when the menu opens.
    /// </summary>
    private void SetAttribItems()
    {
        // The type order is text, piece, area, volume, length, kilo, ton, and the indices used for
        // the Tags below assume this order.
        MenuItemAttribTyp.DropDownItems.Add(mMdiParent.StrMan.FindStringByKey(Units.text.ToString()), null, AttribTyp_Click);
        MenuItemAttribTyp.DropDownItems[0].Tag = Units.text;
        MenuItemAttribTyp.DropDownItems.Add(mMdiParent.StrMan.FindStringByKey(Units.piece.ToString()), null, AttribTyp_Click);
        MenuItemAttribTyp.DropDownItems[1].Tag = Units.piece;
        MenuItemAttribTyp.DropDownItems.Add(mMdiParent.StrMan.FindStringByKey(Units.area.ToString()), null, AttribTyp_Click);
        MenuItemAttribTyp.DropDownItems[2].Tag = Units.area;
        MenuItemAttribTyp.DropDownItems.Add(mMdiParent.StrMan.FindStringByKey(Units.volume.ToString()), null, AttribTyp_Click);
        MenuItemAttribTyp.DropDownItems[3].Tag = Units.volume;
        MenuItemAttribTyp.DropDownItems.Add(mMdiParent.StrMan.FindStringByKey(Units.length.ToString()), null, AttribTyp_Click);
        MenuItemAttribTyp.DropDownItems[4].Tag = Units.length;
        MenuItemAttribTyp.DropDownItems.Add(mMdiParent.StrMan.FindStringByKey(Units.kilo.ToString()), null, AttribTyp_Click);
        MenuItemAttribTyp.DropDownItems[5].Tag = Units.kilo;
        MenuItemAttribTyp.DropDownItems.Add(mMdiParent.StrMan.FindStringByKey(Units.ton.ToString()), null, AttribTyp_Click);
        MenuItemAttribTyp.DropDownItems[6].Tag = Units.ton;


        MenuItemCalculationBase.DropDownItems.Add(mMdiParent.StrMan.FindStringByKey(eCalculationBase.nothing.ToString()), null, CalculationBase_Click);
        MenuItemCalculationBase.DropDownItems[0].Tag = eCalculationBase.nothing;
        MenuItemCalculationBase.DropDownItems.Add(mMdiParent.StrMan.FindStringByKey(eCalculationBase.area.ToString()), null, CalculationBase_Click);
        MenuItemCalculationBase.DropDownItems[1].Tag = eCalculationBase.area;
        MenuItemCalculationBase.DropDownItems.Add(mMdiParent.StrMan.FindStringByKey(eCalculationBase.length.ToString()), null, CalculationBase_Click);
        MenuItemCalculationBase.DropDownItems[2].Tag = eCalculationBase.length;
        MenuItemCalculationBase.DropDownItems.Add(mMdiParent.StrMan.FindStringByKey(eCalculationBase.volume.ToString()), null, CalculationBase_Click);
        MenuItemCalculationBase.DropDownItems[3].Tag = eCalculationBase.volume;


        // The CNC bases use plain string tags; getCalculationBaseString maps the same keys.
        MenuItemCalculationBase.DropDownItems.AddRange(new ToolStripMenuItem[]
        {
         new ToolStripMenuItem(mMdiParent.StrMan.FindStringByKey("SOLID_CNC_KERVE"), null, CalculationBase_Click
                            ) { Tag= "SOLID_CNC_KERVE"},
         new ToolStripMenuItem(mMdiParent.StrMan.FindStringByKey("SOLID_CNC_FIRSTBLATT"), null, CalculationBase_Click
                            ) { Tag="SOLID_CNC_FIRSTBLATT"},
        new ToolStripMenuItem(mMdiParent.StrMan.FindStringByKey("SOLID_CNC_HOBELN"), null, CalculationBase_Click
                            ) { Tag="SOLID_CNC_HOBELN"},
         new ToolStripMenuItem(mMdiParent.StrMan.FindStringByKey("SOLID_CNC_BOHRUNG"), null, CalculationBase_Click
                            ) { Tag="SOLID_CNC_BOHRUNG"},
          new ToolStripMenuItem(mMdiParent.StrMan.FindStringByKey("SOLID_CNC_SW_ZAPFEN"), null, CalculationBase_Click
                            ) { Tag="SOLID_CNC_SW_ZAPFEN"}
        });
    }

    // Type for Cell
    private Type getEditorType(string typ, ref string value, ref string einheit)
    {
        // Returns the editor for a type and normalises the value by ref. Numeric types parse the
        // value as double with the current culture, and an empty or unparsable value becomes
        // "0.0". Text and unknown types return null and leave value unchanged.
        Type ret = null;
        switch (typ)
        {
            case "volume":
            case "length":
            case "area":
            case "piece":
            case "kilo":
            case "ton":
                // Empty numeric values start as "0.0".
                if (value == "")
                    value = "0.0";
                else
                {
                    try
                    {
                        // A round trip through double strips formatting; for example, "3.10"
                        // becomes "3.1".
                        value = double.Parse(value).ToString();
                    }
                    catch (Exception)
                    {
                        value = "0.0";
                    }
                }
                // Sets the unit shown in grid column 4 for each double-based type.
                if (typ == "length")
                {
                    einheit = "cm";
                    ret = typeof(GridDoubleInputEditControl);
                }
                else
                    if (typ == "area")
                {
                    einheit = "m²";
                    ret = typeof(GridDoubleInputEditControl);
                }
                else
                    if (typ == "volume")
                {
                    einheit = "m³";
                    ret = typeof(GridDoubleInputEditControl);
                }
                else
                    if (typ == "kilo")
                {
                    einheit = "km";
                    ret = typeof(GridDoubleInputEditControl);
                }
                else
                    if (typ == "ton")
                {
                    einheit = "t";
                    ret = typeof(GridDoubleInputEditControl);
                }
                else
                    if (typ == "piece")
                {
                    // piece uses an integer editor and parses the already normalised value again;
                    // "4" stays "4", while "0.0" or "2.5" fails and becomes "0".
                    ret = typeof(GridIntegerInputEditControl);
                    if (value == "")
                        value = "0";
                    else
                    {
                        try
                        {
                            value = int.Parse(value).ToString();
                        }
                        catch (Exception)
                        {
                            value = "0";
                        }
                    }
                }
                break;
            // Text attributes keep the default cell editor.
            case "text": ret = null; break;
        }

        return ret;
    }

    // Get internal type string for box content
    private string getUnitString(string value)
    {
        // Maps localized type text back to its key by comparing against each translation. Text
        // that matches none falls back to piece.
        if (value == mMdiParent.StrMan.FindStringByKey(Units.text.ToString()))
            return Units.text.ToString();
        else
            if (value == mMdiParent.StrMan.FindStringByKey(Units.piece.ToString()))
            return Units.piece.ToString();
        else
            if (value == mMdiParent.StrMan.FindStringByKey(Units.area.ToString()))
            return Units.area.ToString();
        else
            if (value == mMdiParent.StrMan.FindStringByKey(Units.volume.ToString()))
            return Units.volume.ToString();
        else
            if (value == mMdiParent.StrMan.FindStringByKey(Units.length.ToString()))
            return Units.length.ToString();
        else
            if (value == mMdiParent.StrMan.FindStringByKey(Units.kilo.ToString()))
            return Units.kilo.ToString();
        else
            if (value == mMdiParent.StrMan.FindStringByKey(Units.ton.ToString()))
            return Units.ton.ToString();
        else
            return Units.piece.ToString();
    }

    //CALCULATION BASE
    private string getCalculationBaseString(string value)
    {
        // Reverse lookup for calculation bases; text that matches none gives the nothing key.
        if (value == mMdiParent.StrMan.FindStringByKey(eCalculationBase.nothing.ToString()))
            return eCalculationBase.nothing.ToString();
        else
            if (value == mMdiParent.StrMan.FindStringByKey(eCalculationBase.volume.ToString()))
            return eCalculationBase.volume.ToString();
        else
            if (value == mMdiParent.StrMan.FindStringByKey(eCalculationBase.length.ToString()))
            return eCalculationBase.length.ToString();
        else
            if (value == mMdiParent.StrMan.FindStringByKey(eCalculationBase.area.ToString()))
            return eCalculationBase.area.ToString();
        else
            if (value == mMdiParent.StrMan.FindStringByKey("SOLID_CNC_KERVE"))
            return "SOLID_CNC_KERVE";
        else
            if (value == mMdiParent.StrMan.FindStringByKey("SOLID_CNC_FIRSTBLATT"))
            return "SOLID_CNC_FIRSTBLATT";
        else
            if (value == mMdiParent.StrMan.FindStringByKey("SOLID_CNC_HOBELN"))
            return "SOLID_CNC_HOBELN";
        else
            if (value == mMdiParent.StrMan.FindStringByKey("SOLID_CNC_BOHRUNG"))
            return "SOLID_CNC_BOHRUNG";
        else
            if (value == mMdiParent.StrMan.FindStringByKey("SOLID_CNC_SW_ZAPFEN"))
            return "SOLID_CNC_SW_ZAPFEN";
        else
            return eCalculationBase.nothing.ToString();
    }

    /// <summary>
    /// Escape closes the form, but only if key events reach the form.
    /// </summary>
    private void AttributeCatalogDlg_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Escape)
            this.Close();
    }

    #endregion

    #region Serializing Data

    // Save data after close dilaog
    protected override bool EndOK()
    {
        // Saves the catalogue first; if that fails, the method returns false and the macros and
        // DialogResult are left untouched.
        try
        {
            if (!SerializeData())
                return false;
            // Macros are saved only when they were loaded, which happens only with the first
            // constructor.
            if (mListMacro != null)
            {
                AttributeMakroCatalogDlg.SerializeData(mListMacro);
            }
            DialogResult = DialogResult.OK;
            return true;
        }
        catch (Exception ex) { Globals.AddError(ex); }
        return false;
    }

    // Save Data in xml file
    protected bool SerializeData()
    {
        // Writes mProducer to the catalogue XML under mStandardPath and returns false after
        // logging any exception.
        StreamWriter writer = null;
        try
        {
            XmlSerializer serializer = new XmlSerializer(typeof(List<AttributeProducer>));
            // append is false, so the file is overwritten in full.
            writer = new StreamWriter(mStandardPath + "XmlFiles\\AttributeCatalog.xml", false);
            serializer.Serialize(writer, mProducer);
            return true;
        }
        catch (Exception ex) { Globals.AddError(ex); }
        finally
        {
            // Closing in finally releases the file even when serialisation throws.
            if (writer != null)
                writer.Close();
        }
        return false;
    }

    // Open Data from xml file
    public static List<AttributeProducer> DeserializeData()
    {
        // Reads the catalogue XML; any failure, including a missing file, returns null, which
        // callers replace with an empty list.
        FileStream stream = null;
        try
        {
            XmlSerializer serializer = new XmlSerializer(typeof(List<AttributeProducer>));
            // FileMode.Open requires the file to exist already.
            stream = new FileStream(mStandardPath + "XmlFiles\\AttributeCatalog.xml", FileMode.Open);
            return serializer.Deserialize(stream) as List<AttributeProducer>;
        }
        catch (Exception)
        {
		}
		finally
		{
			if (stream != null)
				stream.Close();
		}
		// Reached only after an exception.
		return null;
	}

    #endregion

    #region Web Browser Events

    // Open File Browser to select image or other files for preview
    private void btnBrows_Click(object sender, EventArgs e)
	{
		try
		{

			// Lets the user pick an image or PDF, shows it in the preview, and stores its path in
			// field 6 of the active attribute.
			OpenFileDialog dlg = new OpenFileDialog();
			// Filter has two entries: common image formats and PDF.
			dlg.Filter = "Image Files(*.BMP;*.JPG;*.GIF;*.PNG;*.JPEG;*.WMF)|*.BMP;*.JPG;*.GIF;*.PNG;*.JPEG;*.WMF|PDF Files(*.PDF)|*.PDF";

			if (dlg.ShowDialog() == DialogResult.OK)
			{
				string s = dlg.FileName;

				webBrowser1.Url = new System.Uri(s);
				btnDel.Enabled = true;
				btnOpenObj.Enabled = true;
				// Needs an attribute row to be active; otherwise the exception is swallowed after
				// the preview has already changed.
				List<object> attribList = dgvProducer.ActiveRow.Tag as List<object>;

				// Overwrites an existing path, or appends it when the list has exactly six fields.
				if (attribList.Count > 6)
					attribList[6] = s;
				else
					attribList.Add(s);
			}
		}
		catch (Exception) { }
	}

	/// <summary>
	/// Zooms the loaded page so it fits the browser. For example, a 400×300 view with 800×400
	/// content gives ratios 0.5 and 0.75, and the smaller one yields a zoom of 50%.
	/// </summary>
	private void webBrowser_Navigated(object sender, WebBrowserNavigatedEventArgs e)
	{
		try
		{
			// Width and height ratios of the visible area to the document's scroll size.
			double scaleWidth = double.Parse((webBrowser1.Width).ToString()) / double.Parse((webBrowser1.Document.Body.ScrollRectangle.Width).ToString());
			double scaleHeight = double.Parse((webBrowser1.Height).ToString()) / double.Parse((webBrowser1.Document.Body.ScrollRectangle.Height).ToString());


			int scale = 0;

			// The smaller ratio is used so both dimensions fit.
			if (scaleWidth < scaleHeight)
				scale = (int)(scaleWidth * 100);
			else
				scale = (int)(scaleHeight * 100);
			// Applies the zoom as an inline CSS style on the body.
			webBrowser1.Document.Body.Style = "zoom:" + scale.ToString() + "%";
		}
		catch (Exception) { }
	}

	/// <summary>
	/// Clears the stored preview path by setting field 6 to "" instead of removing it, so the list
	/// keeps its length.
	/// </summary>
	private void btnDel_Click(object sender, EventArgs e)
	{
		try
		{
			if (dgvProducer.ActiveRow != null)
			{
				List<object> attribList = dgvProducer.ActiveRow.Tag as List<object>;

				// Acts only when a non-empty path is stored.
				if (attribList.Count > 6 && attribList[6].ToString().Length > 0)
				{
					attribList[6] = "";
					this.webBrowser1.Navigate("about:blank");
					btnDel.Enabled = false;
					btnOpenObj.Enabled = false;
				}
			}
		}
		catch (Exception) { }
	}

	/// <summary>
	/// Hands the stored path to Process.Start; failures are swallowed.
	/// </summary>
	private void btnOpenObj_Click(object sender, EventArgs e)
	{
		try
		{
			List<object> attribList = dgvProducer.ActiveRow.Tag as List<object>;

			// An empty stored path also reaches Process.Start, which throws, and the exception is
			// swallowed.
			if (attribList.Count > 6)
				System.Diagnostics.Process.Start(attribList[6].ToString());
		}
		catch (Exception) { }
	}

	/// <summary>
	/// Re-running the selection handler reloads the preview, and its Navigated event recomputes the
	/// zoom for the new size.
	/// </summary>
	private void webBrowser1_SizeChanged(object sender, EventArgs e)
	{
		dgvProducer_SelectionChanged(null, null);
	}

	#endregion

    #region Windows Form Designer generated code

    private System.ComponentModel.IContainer components;
    /// <summary>
    /// Tree grid holding producer rows, their group rows, and a panel of attribute rows under each
    /// group.
    /// </summary>
    private SuperGridControl dgvProducer;
    /// <summary>
    /// Context menu for adding and deleting producers, groups and attributes and for setting an
    /// attribute's type and calculation base.
    /// </summary>
    private ContextMenuStrip ConMenuStrip;
    private ToolStripMenuItem tsmiProducer;
    private ToolStripMenuItem tsmiAddProducer;
    private ToolStripMenuItem tsmiDelProducer;
    private ToolStripMenuItem tsmiGroup;
    private ToolStripMenuItem tsmiAddGroup;
    private ToolStripMenuItem tsmiDelGroup;
    private ToolStripMenuItem tsmiAttrib;
    private ToolStripMenuItem tsmiAddAttrib;
    private ToolStripMenuItem tsmiDelAttrib;
    private ToolStripMenuItem MenuItemAttribTyp;
    private ToolStripMenuItem MenuItemCalculationBase;
    private ButtonX btnBrowsPic;
    private WebBrowser webBrowser1;
    private ButtonX btnDel;
    private ButtonX btnOpenObj;
    private SplitContainer splitContainer1;

    /// <summary>
    /// Disposes the designer container along with the form.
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
    /// Creates the controls and wires the grid events, including RowClick to the selection handler.
    /// It gives the add and delete menu items Tags "0", "1" and "2", which tsmiAdd_Click and
    /// tsmiDell_Click use to choose the level.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        GridColumn gridColumn1 = new GridColumn();
        DevComponents.DotNetBar.SuperGrid.Style.Background background1 = new DevComponents.DotNetBar.SuperGrid.Style.Background();
        DevComponents.DotNetBar.SuperGrid.Style.Background background2 = new DevComponents.DotNetBar.SuperGrid.Style.Background();
        DevComponents.DotNetBar.SuperGrid.Style.Background background3 = new DevComponents.DotNetBar.SuperGrid.Style.Background();
        DevComponents.DotNetBar.SuperGrid.Style.Background background4 = new DevComponents.DotNetBar.SuperGrid.Style.Background();
        DevComponents.DotNetBar.SuperGrid.Style.Background background5 = new DevComponents.DotNetBar.SuperGrid.Style.Background();
        DevComponents.DotNetBar.SuperGrid.Style.Background background6 = new DevComponents.DotNetBar.SuperGrid.Style.Background();
        DevComponents.DotNetBar.SuperGrid.Style.Background background7 = new DevComponents.DotNetBar.SuperGrid.Style.Background();
        DevComponents.DotNetBar.SuperGrid.Style.Background background8 = new DevComponents.DotNetBar.SuperGrid.Style.Background();
        DevComponents.DotNetBar.SuperGrid.Style.Background background9 = new DevComponents.DotNetBar.SuperGrid.Style.Background();
        DevComponents.DotNetBar.SuperGrid.Style.Background background10 = new DevComponents.DotNetBar.SuperGrid.Style.Background();
        DevComponents.DotNetBar.SuperGrid.Style.Background background11 = new DevComponents.DotNetBar.SuperGrid.Style.Background();
        DevComponents.DotNetBar.SuperGrid.Style.Background background12 = new DevComponents.DotNetBar.SuperGrid.Style.Background();
        DevComponents.DotNetBar.SuperGrid.Style.Background background13 = new DevComponents.DotNetBar.SuperGrid.Style.Background();
        DevComponents.DotNetBar.SuperGrid.Style.Background background14 = new DevComponents.DotNetBar.SuperGrid.Style.Background();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AttributeCatalogDlg));
        this.dgvProducer = new SuperGridControl();
        this.ConMenuStrip = new ContextMenuStrip(this.components);
        this.tsmiProducer = new ToolStripMenuItem();
        this.tsmiAddProducer = new ToolStripMenuItem();
        this.tsmiDelProducer = new ToolStripMenuItem();
        this.tsmiGroup = new ToolStripMenuItem();
        this.tsmiAddGroup = new ToolStripMenuItem();
        this.tsmiDelGroup = new ToolStripMenuItem();
        this.tsmiAttrib = new ToolStripMenuItem();
        this.tsmiAddAttrib = new ToolStripMenuItem();
        this.tsmiDelAttrib = new ToolStripMenuItem();
        this.MenuItemAttribTyp = new ToolStripMenuItem();
        this.MenuItemCalculationBase = new ToolStripMenuItem();
        this.btnBrowsPic = new ButtonX();
        this.webBrowser1 = new WebBrowser();
        this.btnDel = new ButtonX();
        this.btnOpenObj = new ButtonX();
        this.splitContainer1 = new SplitContainer();
        this.ConMenuStrip.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
        this.splitContainer1.Panel1.SuspendLayout();
        this.splitContainer1.Panel2.SuspendLayout();
        this.splitContainer1.SuspendLayout();
        this.SuspendLayout();
        // 
        // dgvProducer
        // 
        this.dgvProducer.AllowDrop = true;
        this.dgvProducer.ContextMenuStrip = this.ConMenuStrip;
        this.dgvProducer.Cursor = Cursors.Arrow;
        resources.ApplyResources(this.dgvProducer, "dgvProducer");
        this.dgvProducer.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
        this.dgvProducer.Name = "dgvProducer";
        this.dgvProducer.PrimaryGrid.Caption.Visible = false;
        this.dgvProducer.PrimaryGrid.ColumnAutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.AllCellsExceptHeader;
        this.dgvProducer.PrimaryGrid.ColumnHeader.RowHeight = 20;
        gridColumn1.DataType = null;
        gridColumn1.DisplayIndex = 0;
        gridColumn1.HeaderText = "Hersteller";
        gridColumn1.InfoImageAlignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter;
        gridColumn1.Name = "";
        gridColumn1.Width = 650;
        this.dgvProducer.PrimaryGrid.Columns.Add(gridColumn1);
        this.dgvProducer.PrimaryGrid.DefaultRowHeight = 0;
        background1.Color1 = Color.Silver;
        background1.Color2 = Color.Silver;
        this.dgvProducer.PrimaryGrid.DefaultVisualStyles.AlternateColumnCellStyles.MouseOver.Background = background1;
        background2.Color1 = Color.Gainsboro;
        background2.Color2 = Color.Gainsboro;
        this.dgvProducer.PrimaryGrid.DefaultVisualStyles.AlternateColumnCellStyles.Selected.Background = background2;
        background3.Color1 = Color.Silver;
        background3.Color2 = Color.Silver;
        this.dgvProducer.PrimaryGrid.DefaultVisualStyles.AlternateColumnCellStyles.SelectedMouseOver.Background = background3;
        background4.Color1 = Color.Gainsboro;
        background4.Color2 = Color.Gainsboro;
        this.dgvProducer.PrimaryGrid.DefaultVisualStyles.AlternateRowCellStyles.MouseOver.Background = background4;
        background5.Color1 = Color.Silver;
        background5.Color2 = Color.Silver;
        this.dgvProducer.PrimaryGrid.DefaultVisualStyles.AlternateRowCellStyles.Selected.Background = background5;
        background6.Color1 = Color.Silver;
        background6.Color2 = Color.Silver;
        this.dgvProducer.PrimaryGrid.DefaultVisualStyles.AlternateRowCellStyles.SelectedMouseOver.Background = background6;
        background7.Color1 = Color.Silver;
        background7.Color2 = Color.Silver;
        this.dgvProducer.PrimaryGrid.DefaultVisualStyles.CaptionStyles.MouseOver.Background = background7;
        background8.Color1 = Color.Gainsboro;
        background8.Color2 = Color.Gainsboro;
        this.dgvProducer.PrimaryGrid.DefaultVisualStyles.CaptionStyles.Selected.Background = background8;
        background9.Color1 = Color.Silver;
        background9.Color2 = Color.Silver;
        this.dgvProducer.PrimaryGrid.DefaultVisualStyles.CellStyles.MouseOver.Background = background9;
        background10.Color1 = Color.Gainsboro;
        background10.Color2 = Color.Gainsboro;
        this.dgvProducer.PrimaryGrid.DefaultVisualStyles.CellStyles.Selected.Background = background10;
        background11.Color1 = Color.Silver;
        background11.Color2 = Color.Silver;
        this.dgvProducer.PrimaryGrid.DefaultVisualStyles.CellStyles.SelectedMouseOver.Background = background11;
        background12.Color1 = Color.Gainsboro;
        background12.Color2 = Color.Gainsboro;
        this.dgvProducer.PrimaryGrid.DefaultVisualStyles.RowStyles.MouseOver.Background = background12;
        background13.Color1 = Color.Gainsboro;
        background13.Color2 = Color.Gainsboro;
        this.dgvProducer.PrimaryGrid.DefaultVisualStyles.RowStyles.Selected.Background = background13;
        background14.Color1 = Color.Silver;
        background14.Color2 = Color.Silver;
        this.dgvProducer.PrimaryGrid.DefaultVisualStyles.RowStyles.SelectedMouseOver.Background = background14;
        this.dgvProducer.PrimaryGrid.GroupHeaderHeight = 0;
        this.dgvProducer.PrimaryGrid.MultiSelect = false;
        this.dgvProducer.PrimaryGrid.RowDragBehavior = RowDragBehavior.GroupMove;
        this.dgvProducer.PrimaryGrid.RowHeaderWidth = 5;
        this.dgvProducer.PrimaryGrid.ShowTreeButtons = true;
        this.dgvProducer.PrimaryGrid.ShowTreeLines = true;
        this.dgvProducer.PrimaryGrid.Title.RowHeaderVisibility = DevComponents.DotNetBar.SuperGrid.RowHeaderVisibility.PanelControlled;
        this.dgvProducer.PrimaryGrid.TopLeftHeaderSelectBehavior = TopLeftHeaderSelectBehavior.NoSelection;
        this.dgvProducer.PrimaryGrid.VirtualRowHeight = 0;
        this.dgvProducer.BeginEdit += new EventHandler<GridEditEventArgs>(this.dgvProducer_BeginEdit);
        this.dgvProducer.EndEdit += new EventHandler<GridEditEventArgs>(this.dgvProducer_EndEdit);
        this.dgvProducer.RowClick += new EventHandler<GridRowClickEventArgs>(this.dgvProducer_SelectionChanged);
        this.dgvProducer.RowMoved += new EventHandler<GridRowMovedEventArgs>(this.dgvProducer_RowMoved);
        this.dgvProducer.RowMoving += new EventHandler<GridRowMovingEventArgs>(this.dgvProducer_RowMoving);
        this.dgvProducer.SelectionChanged += new EventHandler<GridEventArgs>(this.dgvProducer_SelectionChanged);
        // 
        // ConMenuStrip
        // 
        this.ConMenuStrip.Items.AddRange(new ToolStripItem[] {
        this.tsmiProducer,
        this.tsmiGroup,
        this.tsmiAttrib});
        this.ConMenuStrip.Name = "contextMenuStrip1";
        resources.ApplyResources(this.ConMenuStrip, "ConMenuStrip");
        this.ConMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.ConMenuStrip_Opening);
        this.ConMenuStrip.Opened += new EventHandler(this.ConMenuStrip_Opened);
        // 
        // tsmiProducer
        // 
        this.tsmiProducer.DropDownItems.AddRange(new ToolStripItem[] {
        this.tsmiAddProducer,
        this.tsmiDelProducer});
        this.tsmiProducer.Name = "tsmiProducer";
        resources.ApplyResources(this.tsmiProducer, "tsmiProducer");
        // 
        // tsmiAddProducer
        // 
        this.tsmiAddProducer.Name = "tsmiAddProducer";
        resources.ApplyResources(this.tsmiAddProducer, "tsmiAddProducer");
        this.tsmiAddProducer.Tag = "0";
        this.tsmiAddProducer.Click += new EventHandler(this.tsmiAdd_Click);
        // 
        // tsmiDelProducer
        // 
        this.tsmiDelProducer.Name = "tsmiDelProducer";
        resources.ApplyResources(this.tsmiDelProducer, "tsmiDelProducer");
        this.tsmiDelProducer.Tag = "0";
        this.tsmiDelProducer.Click += new EventHandler(this.tsmiDell_Click);
        // 
        // tsmiGroup
        // 
        this.tsmiGroup.DropDownItems.AddRange(new ToolStripItem[] {
        this.tsmiAddGroup,
        this.tsmiDelGroup});
        this.tsmiGroup.Name = "tsmiGroup";
        resources.ApplyResources(this.tsmiGroup, "tsmiGroup");
        // 
        // tsmiAddGroup
        // 
        this.tsmiAddGroup.Name = "tsmiAddGroup";
        resources.ApplyResources(this.tsmiAddGroup, "tsmiAddGroup");
        this.tsmiAddGroup.Tag = "1";
        this.tsmiAddGroup.Click += new EventHandler(this.tsmiAdd_Click);
        // 
        // tsmiDelGroup
        // 
        this.tsmiDelGroup.Name = "tsmiDelGroup";
        resources.ApplyResources(this.tsmiDelGroup, "tsmiDelGroup");
        this.tsmiDelGroup.Tag = "1";
        this.tsmiDelGroup.Click += new EventHandler(this.tsmiDell_Click);
        // 
        // tsmiAttrib
        // 
        this.tsmiAttrib.DropDownItems.AddRange(new ToolStripItem[] {
        this.tsmiAddAttrib,
        this.tsmiDelAttrib,
        this.MenuItemAttribTyp,
        this.MenuItemCalculationBase});
        this.tsmiAttrib.Name = "tsmiAttrib";
        resources.ApplyResources(this.tsmiAttrib, "tsmiAttrib");
        // 
        // tsmiAddAttrib
        // 
        this.tsmiAddAttrib.Name = "tsmiAddAttrib";
        resources.ApplyResources(this.tsmiAddAttrib, "tsmiAddAttrib");
        this.tsmiAddAttrib.Tag = "2";
        this.tsmiAddAttrib.Click += new EventHandler(this.tsmiAdd_Click);
        // 
        // tsmiDelAttrib
        // 
        this.tsmiDelAttrib.Name = "tsmiDelAttrib";
        resources.ApplyResources(this.tsmiDelAttrib, "tsmiDelAttrib");
        this.tsmiDelAttrib.Tag = "2";
        this.tsmiDelAttrib.Click += new EventHandler(this.tsmiDell_Click);
        // 
        // MenuItemAttribTyp
        // 
        this.MenuItemAttribTyp.Name = "MenuItemAttribTyp";
        resources.ApplyResources(this.MenuItemAttribTyp, "MenuItemAttribTyp");
        // 
        // MenuItemCalculationBase
        // 
        this.MenuItemCalculationBase.Name = "MenuItemCalculationBase";
        resources.ApplyResources(this.MenuItemCalculationBase, "MenuItemCalculationBase");
        // 
        // btnBrowsPic
        // 
        this.btnBrowsPic.AccessibleRole = AccessibleRole.PushButton;
        resources.ApplyResources(this.btnBrowsPic, "btnBrowsPic");
        this.btnBrowsPic.ColorTable = eButtonColor.BlueWithBackground;
        this.btnBrowsPic.Name = "btnBrowsPic";
        this.btnBrowsPic.Style = eDotNetBarStyle.StyleManagerControlled;
        this.btnBrowsPic.Click += new EventHandler(this.btnBrows_Click);
        // 
        // webBrowser1
        // 
        resources.ApplyResources(this.webBrowser1, "webBrowser1");
        this.webBrowser1.IsWebBrowserContextMenuEnabled = false;
        this.webBrowser1.Name = "webBrowser1";
        this.webBrowser1.Navigated += new WebBrowserNavigatedEventHandler(this.webBrowser_Navigated);
        this.webBrowser1.SizeChanged += new EventHandler(this.webBrowser1_SizeChanged);
        // 
        // btnDel
        // 
        this.btnDel.AccessibleRole = AccessibleRole.PushButton;
        resources.ApplyResources(this.btnDel, "btnDel");
        this.btnDel.ColorTable = eButtonColor.BlueWithBackground;
        this.btnDel.Name = "btnDel";
        this.btnDel.Style = eDotNetBarStyle.StyleManagerControlled;
        this.btnDel.Click += new EventHandler(this.btnDel_Click);
        // 
        // btnOpenObj
        // 
        this.btnOpenObj.AccessibleRole = AccessibleRole.PushButton;
        resources.ApplyResources(this.btnOpenObj, "btnOpenObj");
        this.btnOpenObj.ColorTable = eButtonColor.BlueWithBackground;
        this.btnOpenObj.Name = "btnOpenObj";
        this.btnOpenObj.Style = eDotNetBarStyle.StyleManagerControlled;
        this.btnOpenObj.Click += new EventHandler(this.btnOpenObj_Click);
        // 
        // splitContainer1
        // 
        resources.ApplyResources(this.splitContainer1, "splitContainer1");
        this.splitContainer1.Name = "splitContainer1";
        this.splitContainer1.Panel1.Controls.Add(this.dgvProducer);
        this.splitContainer1.Panel2.Controls.Add(this.btnBrowsPic);
        this.splitContainer1.Panel2.Controls.Add(this.webBrowser1);
        this.splitContainer1.Panel2.Controls.Add(this.btnDel);
        this.splitContainer1.Panel2.Controls.Add(this.btnOpenObj);
        // 
        // AttributeCatalogDlg
        // 
        this.buttonCancelVisible = true;
        this.buttonFromStandardVisible = true;
        this.buttonStandardVisible = true;
        resources.ApplyResources(this, "$this");
        this.Controls.Add(this.splitContainer1);
        this.DoubleBuffered = true;
        this.KeyPreview = false;
        this.Name = "AttributeCatalogDlg";
        this.ShowIcon = false;
        this.Load += new EventHandler(this.AttributeCatalogDlg_Load);
        this.KeyDown += new KeyEventHandler(this.AttributeCatalogDlg_KeyDown);
        this.Controls.SetChildIndex(this.splitContainer1, 0);
        this.ConMenuStrip.ResumeLayout(false);
        this.splitContainer1.Panel1.ResumeLayout(false);
        this.splitContainer1.Panel2.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
        this.splitContainer1.ResumeLayout(false);
        this.ResumeLayout(false);
    }

    #endregion
}
}
