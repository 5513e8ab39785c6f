/*
 * Lets the user assign attribute groups from a catalog to five fixed component types and then
 * write those attributes onto matching nodes of the open project. Two XML-backed lists drive the
 * dialog: the group catalog, shown flat in sgMacro, and the per-type assignments in mListComp,
 * shown in sgCompTyp as a tree of type row, group row and a nested panel of attribute rows.
 * btnGive and btnDel change a grid row and the mListComp entry at the same position together, and
 * EndOK writes mListComp back to its XML file. btnCalc walks the checked type rows, fetches the
 * matching tree node IDs within the chosen scope, and sets each group attribute on each node,
 * adding numeric values to an attribute that already exists.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using MCppLink;
using BeaverDll.Common;
using System.Xml.Serialization;
using System.IO;

namespace Beaver.Forms.Edit
{
    /// <summary>
    /// Dialog, um Attributgruppen den Bauteiltypen zuzuordnen und im Projekt zu berechnen
    /// </summary>
    public partial class AttributeMacroSetOnProject : BeaverBaseForm
    {
        public AttributeMacroSetOnProject(MDIParent parent)
            : base(parent)
        {
            // The designer column captions are replaced right after InitializeComponent with
            // strings looked up through StrMan, so the headers follow the application's string
            // table.
            InitializeComponent();
            this.sgCompTyp.PrimaryGrid.Columns[0].HeaderText = parent.StrMan.FindStringByKey("Bauteiltyp");
            this.sgMacro.PrimaryGrid.Columns[0].HeaderText = parent.StrMan.FindStringByKey("AttributGruppe");

            // These two buttons are switched on in the designer, and the constructor hides them
            // again.
            buttonStandardVisible = false;
            buttonFromStandardVisible = false;
            // A null result from either load, which is what DeserializeData returns on any read
            // error, is replaced by an empty list, so later code never sees a null list.
            mListMacro = AttributeMakroCatalogDlg.DeserializeData();
            if (mListMacro == null) mListMacro = new List<AttributeMacro>();
            mListComp = DeserializeData();
            if (mListComp == null) mListComp = new List<AttributeComponent>();
        }

        /// <summary>
        /// Attribute groups from the catalog file, shown as the rows of sgMacro and replaced
        /// whenever the catalog dialog closes with OK.
        /// </summary>
        private List<AttributeMacro> mListMacro = new List<AttributeMacro>();
        /// <summary>
        /// Group assignments per component type. The list index equals the index of the matching
        /// top-level row in sgCompTyp, and SerializeData saves it to
        /// AttributeMacroGroupCatalog.xml.
        /// </summary>
        private List<AttributeComponent> mListComp = new List<AttributeComponent>();

        /// <summary>
        /// Attribute berechnung aktivieren
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCalc_Click(object sender, EventArgs e)
        {
            try
            {
                // Becomes true once any type row is checked, and that picks which message appears
                // at the end.
                bool isActive = false;
                for (int i = 0; i < sgCompTyp.PrimaryGrid.Rows.Count; i++)
                {
                    // Only the top-level type rows show check boxes, because the grid has
                    // CheckBoxes on and every group row is built with ShowCheckBox false.
                    if ((sgCompTyp.PrimaryGrid.Rows[i] as GridRow).Checked == true)
                    {
                        isActive = true;
                        int startID = 0;
                        // The scope is passed as the start node: 0 when rbAll is checked,
                        // otherwise the current storey or the current build section ID. If no
                        // radio button is checked, the value stays 0.
                        if (!rbAll.Checked)
                            if (rbaktStory.Checked)
                                startID = mMdiParent.mProject.CurrentStoreyID;
                            else if (rbStage.Checked)
                                startID = mMdiParent.mProject.CurrentBuildSectionID;
                        // The children of a type row are group rows, and each one has its
                        // AttributeMacro in its Tag, set by the Load handler or by btnGive.
                        GridRow row = sgCompTyp.PrimaryGrid.Rows[i] as GridRow;
                        if (row.Rows.Count > 0)
                            for (int j = 0; j < row.Rows.Count; j++)
                            {
                                AttributeMacro macIndex = (row.Rows[j] as GridRow).Tag as AttributeMacro;
                                longArrayW parts;
                                // The rafter row keeps an int in its Tag while the other type rows
                                // keep strings, so the Tag goes through ToString and int.Parse to
                                // handle both.
                                if (int.Parse((row.Tag).ToString()) == (int)DefCNC_Types.Rafter)
                                {
                                    // For rafters the query takes a type array, so nodes of both
                                    // Rafter and SparsIsolate are collected. Every other type is
                                    // queried with its single type value passed twice.
                                    longArrayW pType = new longArrayW();
                                    pType.Add((int)DefCNC_Types.Rafter);
                                    pType.Add((int)DefCNC_Types.SparsIsolate);
                                    parts = mMdiParent.NcTree.BOUGH_GetTreeIDArray(startID, pType);
                                }
                                else
                                    parts = mMdiParent.NcTree.BOUGH_GetTreeIDArray(startID, int.Parse((row.Tag).ToString()), int.Parse((row.Tag).ToString()));
                                for (int k = 0; k < parts.Count; k++)
                                {
                                    // Making the node current is required because the NODE_Attrib
                                    // calls below act on the current node.
                                    mMdiParent.NcTree.NODE_SetAsCurrent(parts.ItemVal(k));
                                    for (int l = 0; l < macIndex.mListAttribute.Count; l++)
                                    {
                                        // The list is copied, so when attr[3] is overwritten with
                                        // a summed value, the stored group in the catalog keeps
                                        // its original value.
                                        List<object> attr = new List<object>(macIndex.mListAttribute[l]);
                                        // Field 5 is a semicolon-separated string, and its first
                                        // part becomes the attribute group prefix of the node
                                        // attribute name, as in "Group / Name".
                                        string attribGroup = (attr[5].ToString()).Split(';')[0];
                                        // Joins all fields with semicolons. For example,
                                        // {"Long","Short","length","1.5","length","G;x"} becomes
                                        // "Long;Short;length;1.5;length;G;x".
                                        string attribString = getAttribNodeString(attr);
                                        // Field 2 must be a member name of Units. An unknown name
                                        // throws, and the outer catch absorbs it, which ends the
                                        // whole run with no message.
                                        Units unit = (Units)Enum.Parse(typeof(Units), attr[2].ToString());
                                        // The existing attribute is looked up first under the
                                        // short name (field 1) and then under the long name (field
                                        // 0), so it is found whichever naming was used when it was
                                        // written.
                                        MCppLink.AttributeW oldAttr = mMdiParent.NcTree.NODE_AttribGet(attribGroup + " / " + attr[1].ToString());
                                        if (oldAttr == null) oldAttr = mMdiParent.NcTree.NODE_AttribGet(attribGroup + " / " + attr[0].ToString());
                                        if (oldAttr != null)
                                        {
                                            // The stored value is split back on semicolons. Field
                                            // 5 may hold further semicolons, but it comes last, so
                                            // index 3 is still the value.
                                            var attr2 = getAttribObjFromString(oldAttr.cVal);
                                            try
                                            {
                                                // Unless field 4 is "text", the old and new values
                                                // are added: an existing "2.5" plus a group value
                                                // "1.5" gives 4.0, and the string is rebuilt. If
                                                // parsing fails, the new value is kept unchanged.
                                                if (attr[4].ToString() != "text")
                                                {
                                                    attr[3] = double.Parse(attr2[3].ToString()) + double.Parse(attr[3].ToString());
                                                    attribString = getAttribNodeString(attr);
                                                }
                                            }
                                            catch (Exception e2)
                                            {
                                            }
                                            // The old attribute is deleted before the set, so a
                                            // value stored under the other naming does not stay
                                            // next to the new one.
                                            mMdiParent.NcTree.NODE_AttribDelete(oldAttr.cName);
                                        }
                                        // The check box decides whether the attribute is written
                                        // under its short name or its long name.
                                        if (cboUseShortName.Checked)
                                            mMdiParent.NcTree.NODE_AttribSet(attribGroup + " / " + attr[1].ToString(), attribString, false, true, (int)unit);
                                        else
                                            mMdiParent.NcTree.NODE_AttribSet(attribGroup + " / " + attr[0].ToString(), attribString, false, true, (int)unit);
                                    }
                                }
                            }
                    }
                }
                // CalcEnd is reported when at least one type row was checked, and NowObj as an
                // error when none was.
                if (isActive)
                    MessageBox.Show(mMdiParent.StrMan.FindStringByKey("CalcEnd"), "", MessageBoxButtons.OK, MessageBoxIcon.Information);
                else
                    MessageBox.Show(mMdiParent.StrMan.FindStringByKey("NowObj"), "", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception e1)
            {

            }
        }

        /// <summary>
        /// Builds the semicolon-separated node value from the fields in order, with no separator
        /// after the last one. A null field adds nothing but still keeps its separator.
        /// </summary>
        private string getAttribNodeString(List<object> obj)
        {
            string attributeString = "";
            for (int i = 0; i < obj.Count; i++)
            {
                attributeString += obj[i]?.ToString();
                if (i + 1 < obj.Count) attributeString += ";";
            }
            return attributeString;
        }

        /// <summary>
        /// The reverse of getAttribNodeString: it splits on every semicolon and keeps the parts as
        /// strings. An empty input gives a list with one empty string.
        /// </summary>
        private List<object> getAttribObjFromString(string objStr)
        {
            List<object> list = new List<object>();
            string[] sPlits = objStr.Split(';');
            for (int i = 0; i < sPlits.Length; i++)
            {
                list.Add(sPlits[i]);
            }
            return list;
        }

        /// <summary>
        /// Maps a localized calculation-base label back to its key by comparing it with the StrMan
        /// translation of each known key. Any label that does not match falls back to "nothing".
        /// </summary>
        private string getCalculationBaseString(string value)
        {
            if (value == mMdiParent.StrMan.FindStringByKey(eCalculationBase.nothing.ToString()))
                return eCalculationBase.nothing.ToString();
            else if (value == mMdiParent.StrMan.FindStringByKey(eCalculationBase.volume.ToString()))
                return eCalculationBase.volume.ToString();
            else if (value == mMdiParent.StrMan.FindStringByKey(eCalculationBase.length.ToString()))
                return eCalculationBase.length.ToString();
            else if (value == mMdiParent.StrMan.FindStringByKey(eCalculationBase.area.ToString()))
                return eCalculationBase.area.ToString();
            else if (value == mMdiParent.StrMan.FindStringByKey("SOLID_CNC_KERVE"))
                return "SOLID_CNC_KERVE";
            else if (value == mMdiParent.StrMan.FindStringByKey("SOLID_CNC_FIRSTBLATT"))
                return "SOLID_CNC_FIRSTBLATT";
            else if (value == mMdiParent.StrMan.FindStringByKey("SOLID_CNC_HOBELN"))
                return "SOLID_CNC_HOBELN";
            else if (value == mMdiParent.StrMan.FindStringByKey("SOLID_CNC_BOHRUNG"))
                return "SOLID_CNC_BOHRUNG";
            else if (value == mMdiParent.StrMan.FindStringByKey("SOLID_CNC_SW_ZAPFEN"))
                return "SOLID_CNC_SW_ZAPFEN";
            return eCalculationBase.nothing.ToString();
        }
        /// <summary>
        /// Dialog laden
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AttributeMacroSetOnProject_Load(object sender, EventArgs e)
        {
            // The grid is cleared first, because this handler also runs again after the catalog
            // dialog to rebuild everything from the reloaded lists.
            this.sgCompTyp.PrimaryGrid.Rows.Clear();
            // Setting Checked raises CheckedChanged, which writes the same value back to the
            // parent, so the preference stays the same.
            cboUseShortName.Checked = mMdiParent.useShortNameAttrib;

            // The top-level rows are created in a fixed order, and that order is the index into
            // mListComp.
            GridRow rafter = new GridRow(SetString.mRafter);
            rafter.Tag = (int)DefCNC_Types.Rafter;
            this.sgCompTyp.PrimaryGrid.Rows.Add(rafter);
            GridRow grow;
            // The entries of mListComp are matched to the top-level rows by position: 0 rafter, 1
            // purlin, 2 joists, 3 cladding, 4 wall boarding. A shorter catalog is filled up with
            // empty entries, so the later types start empty. btnGive and btnDel rely on the same
            // order through the row index.
            while (mListComp.Count < 5) mListComp.Add(new AttributeComponent());
            // Each assigned group becomes a child row named after the group, with its attributes
            // added as a nested panel by addAttribute.
            if (mListComp.Count >= 1)
            {
                for (int j = 0; j < mListComp[0].mListMacro.Count; j++)
                {
                    grow = new GridRow((mListComp[0].mListMacro[j] as AttributeMacro).Name);
                    grow.Tag = mListComp[0].mListMacro[j];
                    grow.ShowCheckBox = false;
                    if (((mListComp[0].mListMacro[j] as AttributeMacro).mListAttribute).Count > 0)
                        for (int i = 0; i < ((mListComp[0].mListMacro[j] as AttributeMacro).mListAttribute).Count; i++)
                        {
                            this.addAttribute((mListComp[0].mListMacro[j] as AttributeMacro).mListAttribute[i], grow);
                        }
                    rafter.Rows.Add(grow);
                }
            }
            // From here on the type rows store their type value as a string in Tag. btnCalc parses
            // it back to an int.
            GridRow beam = new GridRow(mMdiParent.StrMan.FindStringByKey("Pfette"));
            beam.Tag = ((int)DefCNC_Types.Beam).ToString();
            this.sgCompTyp.PrimaryGrid.Rows.Add(beam);
            if (mListComp.Count >= 2)
            {
                for (int j = 0; j < mListComp[1].mListMacro.Count; j++)
                {
                    grow = new GridRow((mListComp[1].mListMacro[j] as AttributeMacro).Name);
                    grow.Tag = mListComp[1].mListMacro[j];
                    grow.ShowCheckBox = false;
                    if (((mListComp[1].mListMacro[j] as AttributeMacro).mListAttribute).Count > 0)
                        for (int i = 0; i < ((mListComp[1].mListMacro[j] as AttributeMacro).mListAttribute).Count; i++)
                        {
                            this.addAttribute((mListComp[1].mListMacro[j] as AttributeMacro).mListAttribute[i], grow);
                        }
                    beam.Rows.Add(grow);
                }
            }

            // The third type row. Its label key is "Joists" and its Tag holds the WholeHouse type
            // value.
            GridRow wholeHouse = new GridRow(mMdiParent.StrMan.FindStringByKey("Joists"));
            wholeHouse.Tag = ((int)DefCNC_Types.WholeHouse).ToString();
            this.sgCompTyp.PrimaryGrid.Rows.Add(wholeHouse);
            if (mListComp.Count >= 3)
            {
                for (int j = 0; j < mListComp[2].mListMacro.Count; j++)
                {
                    grow = new GridRow((mListComp[2].mListMacro[j] as AttributeMacro).Name);
                    grow.Tag = mListComp[2].mListMacro[j];
                    grow.ShowCheckBox = false;
                    if (((mListComp[2].mListMacro[j] as AttributeMacro).mListAttribute).Count > 0)
                        for (int i = 0; i < ((mListComp[2].mListMacro[j] as AttributeMacro).mListAttribute).Count; i++)
                        {
                            this.addAttribute((mListComp[2].mListMacro[j] as AttributeMacro).mListAttribute[i], grow);
                        }
                    wholeHouse.Rows.Add(grow);
                }
            }

            // The fourth type row. Its label key is "freeClad" and its Tag holds the
            // GableRoofCladding type value.
            GridRow gableRoofCladding = new GridRow(mMdiParent.StrMan.FindStringByKey("freeClad"));
            gableRoofCladding.Tag = ((int)DefCNC_Types.GableRoofCladding).ToString();
            this.sgCompTyp.PrimaryGrid.Rows.Add(gableRoofCladding);
            if (mListComp.Count >= 4)
            {
                for (int j = 0; j < mListComp[3].mListMacro.Count; j++)
                {
                    grow = new GridRow((mListComp[3].mListMacro[j] as AttributeMacro).Name);
                    grow.Tag = mListComp[3].mListMacro[j];
                    grow.ShowCheckBox = false;
                    if (((mListComp[3].mListMacro[j] as AttributeMacro).mListAttribute).Count > 0)
                        for (int i = 0; i < ((mListComp[3].mListMacro[j] as AttributeMacro).mListAttribute).Count; i++)
                        {
                            this.addAttribute((mListComp[3].mListMacro[j] as AttributeMacro).mListAttribute[i], grow);
                        }
                    gableRoofCladding.Rows.Add(grow);
                }
            }

            // The fifth type row. Its label key is "Wall-Boarding" and its Tag holds the NailPlate
            // type value.
            GridRow wall = new GridRow(mMdiParent.StrMan.FindStringByKey("Wall-Boarding"));
            wall.Tag = ((int)DefCNC_Types.NailPlate).ToString();
            this.sgCompTyp.PrimaryGrid.Rows.Add(wall);
            if (mListComp.Count >= 5)
            {
                for (int j = 0; j < mListComp[4].mListMacro.Count; j++)
                {
                    grow = new GridRow((mListComp[4].mListMacro[j] as AttributeMacro).Name);
                    grow.Tag = mListComp[4].mListMacro[j];
                    grow.ShowCheckBox = false;
                    if (((mListComp[4].mListMacro[j] as AttributeMacro).mListAttribute).Count > 0)
                        for (int i = 0; i < ((mListComp[4].mListMacro[j] as AttributeMacro).mListAttribute).Count; i++)
                        {
                            this.addAttribute((mListComp[4].mListMacro[j] as AttributeMacro).mListAttribute[i], grow);
                        }
                    wall.Rows.Add(grow);
                }
            }

            // The catalog grid gets one row per group with the same nested attribute panel, so a
            // group can be inspected before it is assigned.
            this.sgMacro.PrimaryGrid.Rows.Clear();
            for (int j = 0; j < mListMacro.Count; j++)
            {
                grow = new GridRow((mListMacro[j] as AttributeMacro).Name);
                grow.Tag = mListMacro[j];
                grow.ShowCheckBox = false;
                if (((mListMacro[j] as AttributeMacro).mListAttribute).Count > 0)
                    for (int i = 0; i < ((mListMacro[j] as AttributeMacro).mListAttribute).Count; i++)
                    {
                        this.addAttribute((mListMacro[j] as AttributeMacro).mListAttribute[i], grow);
                    }
                this.sgMacro.PrimaryGrid.Rows.Add(grow);
            }
            // An empty catalog disables sgMacro, so btnGive has no active row to take a group
            // from.
            if (mListMacro.Count > 0)
                this.sgMacro.Enabled = true;
            else 
                this.sgMacro.Enabled = false;
            // Without an active child window there is no project to calculate on, so the scope,
            // naming and calculation controls are disabled, while the assignment controls stay
            // usable.
            if (mMdiParent.ActiveChild == null)
            {
                rbAll.Enabled = false;
                rbaktStory.Enabled = false;
                rbStage.Enabled = false;
                cboUseShortName.Enabled = false;
                btnCalc.Enabled = false;
            }
        }
        /// <summary>
        /// SuperGrid Panel initialisieren
        /// </summary>
        /// <param name="panel"></param>
        private void InitPanel(GridPanel panel)
        {
            try
            {
                // Sets up a nested attribute panel without check boxes, tree lines or row headers,
                // with row heights limited to 5 through 18.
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
                panel.RowHeaderWidth = 0;
                panel.DefaultRowHeight = 0;
                panel.ColumnHeader.RowHeight = 20;
                panel.VirtualRowHeight = 0;
                panel.MinRowHeight = 5;
                panel.MaxRowHeight = 18;
                panel.TopLeftHeaderSelectBehavior = TopLeftHeaderSelectBehavior.Default;
                panel.RowDragBehavior = RowDragBehavior.Default | RowDragBehavior.NotifyRowDragComplete;
                panel.ColumnHeaderClickBehavior = ColumnHeaderClickBehavior.Default;
                // The nested panel shares the visual styles of the sgCompTyp primary grid, so
                // hover and selection colours match the outer rows.
                panel.DefaultVisualStyles = sgCompTyp.PrimaryGrid.DefaultVisualStyles;
            }
            catch (Exception ex)
            {
            }
        }
        /// <summary>
        /// Neu Attribut 
        /// </summary>
        /// <param name="attr"></param>
        /// <param name="aktRow"></param>
        private void addAttribute(List<object> attr, GridRow aktRow)
        {
            try
            {
                string attObj = "";
                string untObj = "";
                Type celType = null;
                string calType = eCalculationBase.nothing.ToString();
                GridPanel aktPanel = new GridPanel();
                // With no target row given, the active row of sgMacro is used.
                if (aktRow == null) aktRow = sgMacro.ActiveRow as GridRow;
                //Attribut hinzufügen
                if (aktRow.Rows.Count == 0)
                {
                    // The first attribute of a row creates the four-column panel (attribute,
                    // value, unit, calculation base). Later calls reuse the panel found as the
                    // row's first child.
                    this.InitPanel(aktPanel);
                    aktPanel.Columns.Add(new GridColumn(mMdiParent.StrMan.FindStringByKey("Attribut")));
                    aktPanel.Columns[0].SortDirection = SortDirection.None;
                    aktPanel.Columns[0].SortIndicator = SortIndicator.None;

                    aktPanel.Columns.Add(new GridColumn(mMdiParent.StrMan.FindStringByKey("ImpPL2Wert")));
                    aktPanel.Columns[1].SortDirection = SortDirection.None;
                    aktPanel.Columns[1].SortIndicator = SortIndicator.None;
                    aktPanel.Columns[1].ColumnSortMode = ColumnSortMode.None;

                    aktPanel.Columns.Add(new GridColumn(""));
                    aktPanel.Columns[2].AutoSizeMode = ColumnAutoSizeMode.Fill;
                    aktPanel.Columns[2].SortDirection = SortDirection.None;
                    aktPanel.Columns[2].SortIndicator = SortIndicator.None;

                    aktPanel.Columns.Add(new GridColumn(mMdiParent.StrMan.FindStringByKey("Berechnungsgrundlage")));
                    aktPanel.Columns[3].SortDirection = SortDirection.None;
                    aktPanel.Columns[3].SortIndicator = SortIndicator.None;
                    aktPanel.Columns[3].ColumnSortMode = ColumnSortMode.None;
                    aktPanel.Columns[3].EditorType = typeof(MyCalculationBaseComboBox);
                }
                else aktPanel = aktRow.Rows[0] as GridPanel;

                //Einheitenauswahl
                switch (attr[2].ToString())
                {
                    // The unit in field 2 picks the unit label and the value editor: area, volume
                    // and length get a double editor with m², m³ or cm, piece gets an integer
                    // editor with no label, and text or any unknown unit gets no editor.
                    case "area":
                        attObj = "0.0";
                        untObj = "m²";
                        celType = typeof(GridDoubleInputEditControl);
                        break;
                    case "volume":
                        attObj = "0.0";
                        untObj = "m³";
                        celType = typeof(GridDoubleInputEditControl);
                        break;
                    case "piece":
                        celType = typeof(GridIntegerInputEditControl);
                        attObj = "0";
                        break;
                    case "text":
                        celType = null;
                        break;
                    case "length":
                        attObj = "0.0";
                        untObj = "cm";
                        celType = typeof(GridDoubleInputEditControl);
                        break;
                }
                //0.Attribut, 1.Wert, 2.Einheit, 3.Berechnungsgrundlage
                attObj = attr[3].ToString();
                // The default value from the switch is always overwritten by field 3, so the
                // switch only decides the unit label and the editor.
                calType = attr[4].ToString();
                // The displayed row shows the short name (field 1), the value, the unit label and
                // the localized calculation base from field 4.
                GridRow grow = new GridRow(new List<object>(new object[] { attr[1], attObj, untObj, mMdiParent.StrMan.FindStringByKey(calType) }));
                if (celType != null)
                    grow.Cells[1].EditorType = celType;
                // The attribute row keeps the attribute's field list in its Tag, which is how
                // btnGive tells attribute rows apart from group rows.
                grow.Tag = attr;
                aktPanel.Rows.Add(grow);
                // The panel is attached only on the first call, so every later call finds it at
                // Rows[0].
                if (aktRow.Rows.Count == 0)
                    aktRow.Rows.Add(aktPanel);
            }
            catch (Exception e)
            { }
        }
        /// <summary>
        /// Attributgruppe dem Bauteiltyp zuweisen
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnGive_Click(object sender, EventArgs e)
        {
            try
            {
                //Attributgruppe hinzufügen
                if (sgMacro.ActiveRow != null && sgMacro.ActiveRow.Tag != null)
                {
                    // An attribute row carries a field list in its Tag instead of an
                    // AttributeMacro, so the group is taken from the row that owns the panel.
                    AttributeMacro macro = sgMacro.ActiveRow.Tag as AttributeMacro;
                    if (macro == null)
                        macro = (((sgMacro.ActiveRow as GridRow).Parent as GridPanel).Parent as GridRow).Tag as AttributeMacro;
                    if (macro != null)
                    {
                        // A fresh row is built for sgCompTyp. The same AttributeMacro instance
                        // goes into mListComp, so the saved assignment holds the group as it was
                        // loaded from the catalog.
                        GridRow row = new GridRow(macro.Name);
                        row.Tag = macro;
                        row.ShowCheckBox = false;
                        if (macro.mListAttribute.Count > 0)
                            for (int i = 0; i < macro.mListAttribute.Count; i++)
                            {
                                this.addAttribute(macro.mListAttribute[i], row);
                            }
                        // The target type row is found from the active row of sgCompTyp at any
                        // level. An active attribute row climbs through panel and group row to the
                        // type row. If no row is active, the resulting exception is caught and
                        // nothing is assigned.
                        if ((sgCompTyp.ActiveRow as GridRow).Parent is GridPanel && ((sgCompTyp.ActiveRow as GridRow).Parent as GridPanel).Parent is GridRow)
                        {
                            // A group whose name already appears under the target type row is not
                            // added again. NodeExits also shows the message.
                            if (this.NodeExits(((((sgCompTyp.ActiveRow as GridRow).Parent as GridPanel).Parent as GridRow).Parent as GridRow), macro.Name)) return;
                            (((((sgCompTyp.ActiveRow as GridRow).Parent as GridPanel).Parent as GridRow).Parent as GridRow).Rows).Add(row);
                            // The type row's Index selects the mListComp entry, which keeps the
                            // file list in step with the grid.
                            mListComp[((((sgCompTyp.ActiveRow as GridRow).Parent as GridPanel).Parent as GridRow).Parent as GridRow).Index].mListMacro.Add(macro);
                            (((sgCompTyp.ActiveRow as GridRow).Parent as GridPanel).Parent as GridRow).SetActive();
                        }
                        else if ((sgCompTyp.ActiveRow as GridRow).Tag is AttributeMacro)
                        {
                            // An active group row means the group goes to that row's parent type
                            // row.
                            if (this.NodeExits((sgCompTyp.ActiveRow as GridRow).Parent as GridRow, macro.Name)) return;
                            ((sgCompTyp.ActiveRow as GridRow).Parent as GridRow).Rows.Add(row);
                            // The parent type row's position picks the same mListComp entry that
                            // the Load handler filled from that index.
                            mListComp[((sgCompTyp.ActiveRow as GridRow).Parent as GridRow).Index].mListMacro.Add(macro);
                            ((sgCompTyp.ActiveRow as GridRow).Parent as GridRow).SetActive();
                        }
                        else if ((sgCompTyp.ActiveRow as GridRow).Tag != "")
                        {
                            // Otherwise the active row is taken as a type row itself.
                            if (this.NodeExits(sgCompTyp.ActiveRow as GridRow, macro.Name)) return;
                            sgCompTyp.ActiveRow.Rows.Add(row);
                            // Index here is the type row's position among the top-level rows,
                            // which the Load handler ties to mListComp.
                            mListComp[sgCompTyp.ActiveRow.Index].mListMacro.Add(macro);
                        }
                    }
                }
            }
            catch (Exception e1)
            { }
        }

        private bool NodeExits(GridRow parent,string name)
        {
            try
            {
                // A null parent counts as "exists", so callers skip the add.
                if (parent == null) return true;
                for (int i = 0; i < parent.Rows.Count; i++)
                {
                    GridRow row = parent.Rows[i] as GridRow;
                    // The comparison is an exact, case-sensitive match against the first cell of
                    // each child, which holds the group name.
                    if (name == (row as GridRow).Cells[0].Value.ToString())
                    {
                        MessageBox.Show(mMdiParent.StrMan.FindStringByKey("NameExist"), "", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return true;
                    }
                }
                return false;
            }
            catch (Exception e)
            {
                // Any exception is logged and also reported as "exists", so a failed check never
                // adds a duplicate.
                Globals.AddError(e);
            }
            return true;
        }
        /// <summary>
        /// Selection löschen
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDel_Click(object sender, EventArgs e)
        {
            try
            {
                // Removes one group assignment. An active attribute row is first replaced by the
                // group row that owns its panel.
                GridRow row = sgCompTyp.ActiveRow as GridRow;
                // An attribute row's Parent is its GridPanel, and that panel's Parent is the group
                // row.
                if (row.Parent is GridPanel)
                {
                    row = (row.Parent as GridPanel).Parent as GridRow;
                }

                // The selection is cleared, and the parent is made active before removal, so the
                // row being removed is neither selected nor active.
                row.IsSelected = false;
                // Both indexes are read before anything is removed. A group row's Index inside its
                // type row matches its position in that type's mListMacro, because both were
                // appended together.
                int index = row.Index;
                GridRow parent = row.Parent as GridRow;
                // If the active row is a type row, its Parent is not a GridRow, the dereference
                // throws, the catch absorbs it, and nothing is removed.
                int compindex = parent.Index;
                (row.Parent as GridRow).SetActive();
                // The list entry and the grid row are removed at the same index, so the grid and
                // mListComp stay aligned.
                mListComp[compindex].mListMacro.RemoveAt(index);
                parent.Rows.RemoveAt(index);
            }
            catch (Exception e1) { }
        }
        /// <summary>
        /// Die Reihe ist aktiviert
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void sgMacro_SelectionChanged(object sender, GridEventArgs e)
        {
            try
            {
                GridContainer row = sgMacro.ActiveRow;
            }
            catch (Exception e1) { }
        }
        /// <summary>
        /// Die Reihe ist aktiviert
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void sgCompTyp_SelectionChanged(object sender, GridEventArgs e)
        {
            try
            {
                if (sgCompTyp.ActiveRow != null)
                {
                    // Only rows whose Tag is not an AttributeMacro pass: type rows, and attribute
                    // rows with their field lists.
                    if (sgCompTyp.ActiveRow.Tag != null && !(sgCompTyp.ActiveRow.Tag is AttributeMacro))
                    {
                        sgCompTyp.Enabled = true;
                        sgMacro_SelectionChanged(null, null);
                    }
                }
            }
            catch (Exception e1)
            { }
        }
        /// <summary>
        /// Die Zelle ist aktiviert
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void sgCompTyp_CellActivated(object sender, GridCellActivatedEventArgs e)
        {
            // Activating a cell runs the same logic as a selection change.
            this.sgCompTyp_SelectionChanged(null, null);
        }
        /// <summary>
        /// Die Zelle ist aktiviert
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void sgMacro_CellActivated(object sender, GridCellActivatedEventArgs e)
        {
            // Activating a cell in the group catalog runs the selection handler for sgMacro.
            this.sgMacro_SelectionChanged(null, null);
        }

        protected override bool EndOK()
        {
            // The assignment list is written to the XML file before the base OK handling, so
            // changes from btnGive and btnDel reach the file only when the dialog is confirmed.
            SerializeData();
            return base.EndOK();
        }

        /// <summary>
        /// Datei, welche die Attributegruppen enthält, deserialisieren
        /// </summary>
        /// <returns>List von Attributegruppen</returns>
        public static List<AttributeComponent> DeserializeData()
        {
            // Static, so it can read the assignment file without a dialog instance.
            FileStream fstream = null;
            try
            {
                XmlSerializer sz = new XmlSerializer(typeof(List<AttributeComponent>));
                // The file is opened from the standard path under XmlFiles. A missing file throws
                // and leads to null.
                fstream = new FileStream(Globals.mStandardPath + @"XmlFiles\AttributeMacroGroupCatalog.xml", FileMode.Open);
                // A successful read returns from here, and the finally block still closes the
                // stream.
                return (List<AttributeComponent>)sz.Deserialize(fstream);
            }
            catch (Exception e)
            {
            }
            finally
            {
                // The stream is closed whether the read succeeded or failed.
                if (fstream != null)
                    fstream.Close();
            }
            // Every failure ends here with null, which callers replace by an empty list.
            return null;
        }

        /// <summary>
        /// Attributegruppen werden in xml-Datei serialisiert
        /// </summary>
        /// <returns>Erfolg</returns>
        protected bool SerializeData()
        {
            // Saves the whole of mListComp to the assignment file and reports whether that worked.
            StreamWriter sWriter = null;
            try
            {
                XmlSerializer sz1 = new XmlSerializer(typeof(List<AttributeComponent>));
                // The false argument makes the writer overwrite the file instead of appending to
                // it.
                sWriter = new StreamWriter(Globals.mStandardPath + @"XmlFiles\AttributeMacroGroupCatalog.xml", false);
                // The list is written in its current order, and that order is the type-row
                // position the Load handler relies on.
                sz1.Serialize(sWriter, mListComp);
                return true;
            }
            catch (Exception e)
            {
                // Errors are logged and the method returns false. The file may be partly written.
                Globals.AddError(e);
            }
            finally
            {
                if (sWriter != null)
                    sWriter.Close();
            }
            // Reached only after an exception.
            return false;
        }
        /// <summary>
        /// Attributegruppenkatalog öffnen
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAttributeCatalog_Click(object sender, EventArgs e)
        {
            // The catalog dialog may change the group catalog, so both lists are reloaded from
            // disk only after it returns OK.
            AttributeMakroCatalogDlg dlg = new AttributeMakroCatalogDlg(mMdiParent);
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // Reloading replaces mListComp with the file contents, so any assignment made in
                // this dialog since the last save is dropped.
                mListMacro = AttributeMakroCatalogDlg.DeserializeData();
                if (mListMacro == null) mListMacro = new List<AttributeMacro>();
                mListComp = DeserializeData();
                if (mListComp == null) mListComp = new List<AttributeComponent>();
                // The Load handler is called directly to rebuild both grids from the reloaded
                // lists.
                AttributeMacroSetOnProject_Load(null, null);
            }
        }
        /// <summary>
        /// benutze Kurzname als attribut Name oder nicht
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cboUseShortName_CheckedChanged(object sender, EventArgs e)
        {
            // The choice is stored on the parent, so the next instance of this dialog starts with
            // it in its Load handler.
            mMdiParent.useShortNameAttrib = this.cboUseShortName.Checked;
        }

        private void AttributeMacroSetOnProject_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is off, so Escape closes the dialog only when the form itself, not a
            // child control, receives the key.
            if (e.KeyCode == Keys.Escape)
                Close();
        }
        /// <summary>
        /// Tabelle kann nicht bearbeiten
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void sgMacro_BeginEdit(object sender, GridEditEventArgs e)
        {
            (e as CancelEventArgs).Cancel = true;
        }
        /// <summary>
        /// Tabelle kann nicht bearbeiten
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void sgCompTyp_BeginEdit(object sender, GridEditEventArgs e)
        {
            (e as CancelEventArgs).Cancel = true;
        }
    }
}
