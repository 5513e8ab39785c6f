/*
 * Lets the user group building components into named layer packets and then move the matching
 * model objects onto layers named after those packets. The right-hand tree lists fixed component
 * kinds, and each kind carries a list of numbers that is used as a filter. The left-hand tree
 * holds the packets, which are loaded from LayerPackets.xml when the dialog is built, edited with
 * the Add and Delete buttons and the context menu, and written back to the file on OK. The Set
 * button takes every checked packet and calls setLayer for each target node in the chosen scope;
 * setLayer in turn uses CreatePacketLayer and SetLayernumberForBough. The two trees stay linked by
 * each component row's InfoText "group;row", which gives the position of its source row in the
 * component tree.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using Beaver.Forms.Generell;
using System.IO;
using System.Xml.Serialization;
using BeaverDll.Common;
using MCppLink;

namespace Beaver.Forms.Generell
{
    /// <summary>
    /// Dialog that edits layer packets and applies them to the open model; it relies on mMdiParent
    /// for the node tree, the project, the string table and the main layer combo box.
    /// </summary>
    public class CreateLayerPacketsDlg : BeaverBaseForm
    {
        private IContainer components;
        /// <summary>
        /// Left tree: the top-level rows are packets with check boxes, and their children are
        /// component rows copied from sGComp.
        /// </summary>
        private SuperGridControl sGLayer;
        /// <summary>
        /// Right tree: six category rows, each holding leaf rows that carry a Tag with the filter
        /// numbers and an InfoText "group;row".
        /// </summary>
        private SuperGridControl sGComp;
        private ButtonX btnDell;
        private ButtonX btnAdd;
        private GroupPanel groupPanel1;
        private RadioButton rbAll;
        private RadioButton rbaktStory;
        private RadioButton rbStage;
        private ButtonX btnSetLayer;
        private GroupPanel groupPanel2;
        private ContextMenuStrip cmsLayer;
        private ToolStripMenuItem neuenLayerHinzufügenToolStripMenuItem;
        private ToolStripMenuItem layerLöschenToolStripMenuItem;

        /// <summary>
        /// Working list of packets. The constructor fills it from XML, the Load handler reads it to
        /// build sGLayer, and EndOK rebuilds it from sGLayer before saving.
        /// </summary>
        List<LayerPackets> mLayerPackets = new List<LayerPackets>();
        /// <summary>
        /// Collects every object ID that setLayer assigns a layer to, across all Set clicks while
        /// the dialog is open.
        /// </summary>
        List<int> mCompIds = new List<int>();

        public CreateLayerPacketsDlg(MDIParent parent)
            : base(parent)
        {
            try
            {
                InitializeComponent();

                // The base form's standard buttons are hidden for this dialog.
                buttonFromStandardVisible = false;
                buttonStandardVisible = false;

                // Without an active child view, the scope options and the Set button stay
                // disabled, because CreatePacketLayer casts ActiveChild to a view and registers
                // the new layer with it.
                if (parent.ActiveChild == null)
                {
                    rbAll.Enabled = false;
                    rbaktStory.Enabled = false;
                    rbStage.Enabled = false;
                    btnSetLayer.Enabled = false;
                }

                // Loaded here, before the Load event runs, so that CreateLayerPacketsDlg_Load can
                // build the packet tree from the file's contents.
                DeserializeLayer();

                //Bauteile für den GRID 
                ((GridRow)((GridContainer)sGComp.PrimaryGrid).Rows[0]).Cells[0].Value = parent.StrMan.FindStringByKey("RoofCompos");
                ((GridRow)((GridContainer)((GridRow)((GridContainer)sGComp.PrimaryGrid).Rows[0])).Rows[0]).Cells[0].Value = parent.StrMan.FindStringByKey("Sparren");
                ((GridRow)((GridContainer)((GridRow)((GridContainer)sGComp.PrimaryGrid).Rows[0])).Rows[1]).Cells[0].Value = parent.StrMan.FindStringByKey("Pfetten");
                ((GridRow)((GridContainer)((GridRow)((GridContainer)sGComp.PrimaryGrid).Rows[0])).Rows[2]).Cells[0].Value = parent.StrMan.FindStringByKey("Collars");
                ((GridRow)((GridContainer)((GridRow)((GridContainer)sGComp.PrimaryGrid).Rows[0])).Rows[3]).Cells[0].Value = parent.StrMan.FindStringByKey("Grat-Kehlsp");
                ((GridRow)((GridContainer)((GridRow)((GridContainer)sGComp.PrimaryGrid).Rows[0])).Rows[4]).Cells[0].Value = parent.StrMan.FindStringByKey("Knagge");
                ((GridRow)((GridContainer)((GridRow)((GridContainer)sGComp.PrimaryGrid).Rows[0])).Rows[5]).Cells[0].Value = parent.StrMan.FindStringByKey("Board-Groove");
                ((GridRow)((GridContainer)((GridRow)((GridContainer)sGComp.PrimaryGrid).Rows[0])).Rows[6]).Cells[0].Value = parent.StrMan.FindStringByKey("Timber_Sight_Rafter");
                ((GridRow)((GridContainer)((GridRow)((GridContainer)sGComp.PrimaryGrid).Rows[0])).Rows[7]).Cells[0].Value = parent.StrMan.FindStringByKey("Sight_Angle_Valley_Rafter");
                ((GridRow)((GridContainer)((GridRow)((GridContainer)sGComp.PrimaryGrid).Rows[0])).Rows[8]).Cells[0].Value = parent.StrMan.FindStringByKey("Kehlbohle");
                ((GridRow)((GridContainer)((GridRow)((GridContainer)sGComp.PrimaryGrid).Rows[0])).Rows[9]).Cells[0].Value = parent.StrMan.FindStringByKey("DoublingRafters");

                ((GridRow)((GridContainer)sGComp.PrimaryGrid).Rows[1]).Cells[0].Value = parent.StrMan.FindStringByKey("Dachhaut");
                ((GridRow)((GridContainer)((GridRow)((GridContainer)sGComp.PrimaryGrid).Rows[1])).Rows[0]).Cells[0].Value = parent.StrMan.FindStringByKey("Lattung");
                ((GridRow)((GridContainer)((GridRow)((GridContainer)sGComp.PrimaryGrid).Rows[1])).Rows[1]).Cells[0].Value = parent.StrMan.FindStringByKey("SightCladdingFront");
                ((GridRow)((GridContainer)((GridRow)((GridContainer)sGComp.PrimaryGrid).Rows[1])).Rows[2]).Cells[0].Value = parent.StrMan.FindStringByKey("SightCladdingBack");
                ((GridRow)((GridContainer)((GridRow)((GridContainer)sGComp.PrimaryGrid).Rows[1])).Rows[3]).Cells[0].Value = parent.StrMan.FindStringByKey("Battens");
                ((GridRow)((GridContainer)((GridRow)((GridContainer)sGComp.PrimaryGrid).Rows[1])).Rows[4]).Cells[0].Value = parent.StrMan.FindStringByKey("Traufbohle");

                ((GridRow)((GridContainer)sGComp.PrimaryGrid).Rows[2]).Cells[0].Value = parent.StrMan.FindStringByKey("HRBCompos");
                ((GridRow)((GridContainer)((GridRow)((GridContainer)sGComp.PrimaryGrid).Rows[2])).Rows[0]).Cells[0].Value = parent.StrMan.FindStringByKey("Stems");
                ((GridRow)((GridContainer)((GridRow)((GridContainer)sGComp.PrimaryGrid).Rows[2])).Rows[1]).Cells[0].Value = parent.StrMan.FindStringByKey("ThresholdsRähme");
                ((GridRow)((GridContainer)((GridRow)((GridContainer)sGComp.PrimaryGrid).Rows[2])).Rows[2]).Cells[0].Value = parent.StrMan.FindStringByKey("Plates");
                ((GridRow)((GridContainer)((GridRow)((GridContainer)sGComp.PrimaryGrid).Rows[2])).Rows[3]).Cells[0].Value = parent.StrMan.FindStringByKey("WallBattens");
                ((GridRow)((GridContainer)((GridRow)((GridContainer)sGComp.PrimaryGrid).Rows[2])).Rows[4]).Cells[0].Value = parent.StrMan.FindStringByKey("Logs");
                ((GridRow)((GridContainer)((GridRow)((GridContainer)sGComp.PrimaryGrid).Rows[2])).Rows[5]).Cells[0].Value = parent.StrMan.FindStringByKey("Wall-Boarding");

                ((GridRow)((GridContainer)sGComp.PrimaryGrid).Rows[3]).Cells[0].Value = parent.StrMan.FindStringByKey("Other");
                ((GridRow)((GridContainer)((GridRow)((GridContainer)sGComp.PrimaryGrid).Rows[3])).Rows[0]).Cells[0].Value = parent.StrMan.FindStringByKey("BundWood");
                ((GridRow)((GridContainer)((GridRow)((GridContainer)sGComp.PrimaryGrid).Rows[3])).Rows[1]).Cells[0].Value = parent.StrMan.FindStringByKey("Balkenlage");
                ((GridRow)((GridContainer)((GridRow)((GridContainer)sGComp.PrimaryGrid).Rows[3])).Rows[2]).Cells[0].Value = parent.StrMan.FindStringByKey("Roundarch");
                ((GridRow)((GridContainer)((GridRow)((GridContainer)sGComp.PrimaryGrid).Rows[3])).Rows[3]).Cells[0].Value = parent.StrMan.FindStringByKey("sonst-BauT");
                ((GridRow)((GridContainer)((GridRow)((GridContainer)sGComp.PrimaryGrid).Rows[3])).Rows[4]).Cells[0].Value = parent.StrMan.FindStringByKey("freePlate");
                ((GridRow)((GridContainer)((GridRow)((GridContainer)sGComp.PrimaryGrid).Rows[3])).Rows[5]).Cells[0].Value = parent.StrMan.FindStringByKey("freeClad");
                ((GridRow)((GridContainer)((GridRow)((GridContainer)sGComp.PrimaryGrid).Rows[3])).Rows[6]).Cells[0].Value = parent.StrMan.FindStringByKey("Holztraeger");

                ((GridRow)((GridContainer)sGComp.PrimaryGrid).Rows[4]).Cells[0].Value = parent.StrMan.FindStringByKey("Steel-Compos");
                ((GridRow)((GridContainer)((GridRow)((GridContainer)sGComp.PrimaryGrid).Rows[4])).Rows[0]).Cells[0].Value = parent.StrMan.FindStringByKey("Steel-girder");
                ((GridRow)((GridContainer)((GridRow)((GridContainer)sGComp.PrimaryGrid).Rows[4])).Rows[1]).Cells[0].Value = parent.StrMan.FindStringByKey("Slid-Batten");
                ((GridRow)((GridContainer)((GridRow)((GridContainer)sGComp.PrimaryGrid).Rows[4])).Rows[2]).Cells[0].Value = parent.StrMan.FindStringByKey("BalkVer");
                ((GridRow)((GridContainer)((GridRow)((GridContainer)sGComp.PrimaryGrid).Rows[4])).Rows[3]).Cells[0].Value = parent.StrMan.FindStringByKey("StahlVer");

                ((GridRow)((GridContainer)sGComp.PrimaryGrid).Rows[5]).Cells[0].Value = parent.StrMan.FindStringByKey("Stair");
                ((GridRow)((GridContainer)((GridRow)((GridContainer)sGComp.PrimaryGrid).Rows[5])).Rows[0]).Cells[0].Value = parent.StrMan.FindStringByKey("Wangen");
                ((GridRow)((GridContainer)((GridRow)((GridContainer)sGComp.PrimaryGrid).Rows[5])).Rows[1]).Cells[0].Value = parent.StrMan.FindStringByKey("Stufen");
                ((GridRow)((GridContainer)((GridRow)((GridContainer)sGComp.PrimaryGrid).Rows[5])).Rows[2]).Cells[0].Value = parent.StrMan.FindStringByKey("Setzstufen");
                ((GridRow)((GridContainer)((GridRow)((GridContainer)sGComp.PrimaryGrid).Rows[5])).Rows[3]).Cells[0].Value = parent.StrMan.FindStringByKey("Sprossen");
                ((GridRow)((GridContainer)((GridRow)((GridContainer)sGComp.PrimaryGrid).Rows[5])).Rows[4]).Cells[0].Value = parent.StrMan.FindStringByKey("Post");
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Writes mLayerPackets to XmlFiles\LayerPackets.xml under the standard path and overwrites
        /// any earlier file. Errors are logged through Globals.AddError, and the writer is closed
        /// in every case.
        /// </summary>
        private void SerializeLayer()
        {
            StreamWriter mStreamWriter = null;
            try
            {
                // The serializer type must match the one DeserializeLayer uses, or the file could
                // not be read back.
                XmlSerializer x = new XmlSerializer(typeof(List<LayerPackets>));
                mStreamWriter = new StreamWriter(Globals.mStandardPath + "XmlFiles\\LayerPackets.xml", false);
                x.Serialize(mStreamWriter, mLayerPackets);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            finally
            {
                if (mStreamWriter != null)
                {
                    mStreamWriter.Close();
                }
            }
        }

        /// <summary>
        /// Replaces mLayerPackets with the contents of LayerPackets.xml if the file exists. A
        /// missing or unreadable file leaves the list as it was, normally the empty list from the
        /// field initializer, and read errors are logged.
        /// </summary>
        private void DeserializeLayer()
        {
            FileStream mFileStream = null;
            try
            {
                if (File.Exists(Globals.mStandardPath + "XmlFiles\\LayerPackets.xml"))
                {
                    XmlSerializer xmlSerializer = new XmlSerializer(typeof(List<LayerPackets>));
                    mFileStream = new FileStream(Globals.mStandardPath + "\\XmlFiles\\LayerPackets.xml", FileMode.Open);
                    mLayerPackets = (List<LayerPackets>)xmlSerializer.Deserialize(mFileStream);
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            finally
            {
                if (mFileStream != null)
                {
                    mFileStream.Close();
                }
            }
        }

        /// <summary>
        /// Rebuilds mLayerPackets from the left tree. Each top-level row becomes a packet, and each
        /// of its child rows becomes a Comp built from the cell text, the Tag string and the
        /// InfoText. Packets without any child rows are dropped, so they are not saved.
        /// </summary>
        private void LoadLayerPacktesFromTree()
        {
            mLayerPackets = new List<LayerPackets>();
            for (int i = 0; i < sGLayer.PrimaryGrid.Rows.Count; i++)
            {
                GridRow superGridBaseRow = (GridRow)sGLayer.PrimaryGrid.Rows[i];
                LayerPackets layerPackets = new LayerPackets();
                layerPackets.mName = superGridBaseRow.Cells[0].Value.ToString();
                List<Comp> mComponents = new List<Comp>();
                for (int j = 0; j < ((GridContainer)superGridBaseRow).Rows.Count; j++)
                {
                    GridRow compRow = (GridRow)((GridContainer)superGridBaseRow).Rows[j];
                    mComponents.Add(
                        new Comp(compRow.Cells[0].Value.ToString(), compRow.Tag.ToString(), compRow.InfoText));
                }
                layerPackets.mComponents = mComponents;
                if (mComponents.Count > 0)
                {
                    mLayerPackets.Add(layerPackets);
                }
            }
        }

        /// <summary>
        /// Rebuilds sGLayer from mLayerPackets, giving each component row its Tag and InfoText.
        /// Unlike the Load handler, it does not hide the matching rows in sGComp.
        /// </summary>
        private void LoadTreeFromLayerPackets()
        {
            sGLayer.PrimaryGrid.Rows.Clear();
            for (int i = 0; i < mLayerPackets.Count; i++)
            {
                GridRow gridRowSchablone = new GridRow(mLayerPackets[i].mName);
                for (int j = 0; j < mLayerPackets[i].mComponents.Count; j++)
                {
                    GridRow gridRow = new GridRow(mLayerPackets[i].mComponents[j].mName);
                    gridRow.Tag = mLayerPackets[i].mComponents[j].mMNum;
                    gridRow.InfoText = mLayerPackets[i].mComponents[j].mNodeIDs;
                    ((GridContainer)gridRow).ShowCheckBox = false;
                    gridRowSchablone.Rows.Add(gridRow);
                }
                sGLayer.PrimaryGrid.Rows.Add(gridRowSchablone);
            }
        }

        // OK press
        protected override bool EndOK()
        {
            // The tree must be copied into the list first, because SerializeLayer writes only
            // mLayerPackets.
            LoadLayerPacktesFromTree();
            SerializeLayer();
            return base.EndOK();
        }

        /// <summary>
        /// Builds the left tree from the packets read in the constructor. Each packet becomes a row
        /// with an unchecked check box, and each saved component becomes a child row with no check
        /// box. The matching row in sGComp is hidden, so it cannot be added a second time.
        /// </summary>
        private void CreateLayerPacketsDlg_Load(object sender, EventArgs e)
        {
            try
            {
                for (int i = 0; i < mLayerPackets.Count; i++)
                {
                    LayerPackets layerPackets = mLayerPackets[i];
                    GridRow gridRowSchablone = new GridRow(layerPackets.mName);
                    ((GridContainer)gridRowSchablone).Checked = false;
                    ((GridContainer)gridRowSchablone).ShowCheckBox = true;
                    gridRowSchablone.Cells.Add(new GridCell(layerPackets.mName));
                    for (int j = 0; j < layerPackets.mComponents.Count; j++)
                    {
                        Comp mComponents = layerPackets.mComponents[j];
                        // mNodeIDs has the form "group;row". For example, "2;4" means sGComp
                        // top-level row 2, child row 4.
                        string[] mCompInfo = mComponents.mNodeIDs.Split(new char[] { ';' });

                        GridRow gridRowTree = (GridRow)((GridContainer)((GridRow)((GridContainer)sGComp.PrimaryGrid).Rows[int.Parse(mCompInfo[0])])).Rows[int.Parse(mCompInfo[1])];

                        // Component leaf rows in sGComp always have an InfoText from the designer,
                        // so every leaf found this way is hidden.
                        if (gridRowTree.InfoText != null)
                        {
                            gridRowTree.Visible = false;
                            gridRowTree.IsSelected = false;
                        }

                        GridRow gridRow = new GridRow(mComponents.mName);
                        ((GridContainer)gridRow).Checked = false;
                        ((GridContainer)gridRow).ShowCheckBox = false;
                        gridRow.Tag = mComponents.mMNum;
                        gridRow.InfoText = mComponents.mNodeIDs;
                        GridCell gridCell = new GridCell();
                        gridCell.Value = mComponents.mName;
                        gridRow.Cells.Add(gridCell);
                        ((GridContainer)gridRow).Expanded = true;
                        ((GridContainer)gridRowSchablone).Rows.Add(gridRow);
                    }
                    sGLayer.PrimaryGrid.Rows.Add(gridRowSchablone);
                }
            }
            catch (Exception exception)
            {
                Globals.AddError(exception);
            }
        }

        // Add new layerschablone
        private void neuenLayerHinzufügenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Adds a packet row with the localized default name and then renames it so that it
            // differs from the earlier rows that contain that name.
            GridRow gridRow = new GridRow(mMdiParent.StrMan.FindStringByKey("Layerschablone"));

            sGLayer.PrimaryGrid.Rows.Add(gridRow);

            int index = 0;
            // Counts the rows whose name contains the default name; the new row, at the end, is
            // included. From the second match on, the new row is renamed to default plus the count
            // so far, so the last rename wins. For example, with existing rows "Layerschablone"
            // and "Layerschablone1", the matches are 0 (left as is), 1 (rename to "…1"), and then
            // the new row itself (rename to "…2").
            for (int i = 0; i < sGLayer.PrimaryGrid.Rows.Count; i++)
            {
                if (((GridRow)sGLayer.PrimaryGrid.Rows[i]).Cells[0].Value.ToString().Contains(mMdiParent.StrMan.FindStringByKey("Layerschablone")))
                {
                    if (index != 0)
                    {
                        gridRow.Cells[0].Value = mMdiParent.StrMan.FindStringByKey("Layerschablone") + index;
                    }
                    index++;
                }
            }
        }

        // Opening context menu layer
        private void cmsLayer_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Only one of the two items is enabled: Delete when a row is active and selected, and
            // Add only when no row is.
            if (sGLayer.PrimaryGrid.ActiveRow == null || sGLayer.PrimaryGrid.SelectedRowCount <= 0)
            {
                layerLöschenToolStripMenuItem.Enabled = false;
                neuenLayerHinzufügenToolStripMenuItem.Enabled = true;
            }
            else
            {
                layerLöschenToolStripMenuItem.Enabled = true;
                neuenLayerHinzufügenToolStripMenuItem.Enabled = false;
            }
        }

        // del complete layer
        private void layerLöschenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ((GridContainer)((GridElement)sGLayer.PrimaryGrid.ActiveRow).Parent).Rows.RemoveAt(sGLayer.PrimaryGrid.ActiveRow.Index);
        }

        // add comp to layer
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                // Acts only on a leaf row of sGComp, meaning a row whose parent is a category row
                // without an InfoText. Clicking a category row has no effect.
                GridRow gParRowTree = ((GridElement)sGComp.PrimaryGrid.ActiveRow).Parent as GridRow;
                if (gParRowTree != null && gParRowTree.InfoText == null)
                {
                    // The copy keeps the Tag with the filter numbers and the InfoText with the
                    // position. btnSetLayer needs the Tag, and btnDell needs the InfoText to find
                    // the source row again.
                    GridRow gridRowTree = sGComp.PrimaryGrid.ActiveRow as GridRow;
                    GridRow gridRowNew = new GridRow();
                    gridRowNew.Tag = gridRowTree.Tag;
                    ((GridContainer)gridRowNew).ShowCheckBox = false;
                    gridRowNew.InfoText = gridRowTree.InfoText;

                    GridCell gridCell = new GridCell();
                    gridCell.Value = gridRowTree.Cells[0].Value;
                    gridRowNew.Cells.Add(gridCell);
                    ((GridContainer)gridRowNew).Expanded = true;

                    // The copy goes under whatever row is active in sGLayer. The button is
                    // disabled while a component row is active there, so the target is normally a
                    // packet row.
                    sGLayer.PrimaryGrid.ActiveRow.Rows.Add(gridRowNew);

                    // Hiding the source row stops the same component from being added to more than
                    // one packet.
                    gridRowTree.Visible = false;
                    ((GridRow)((GridRow)((GridContainer)sGComp.PrimaryGrid).Rows[gParRowTree.Index]).Rows[gridRowTree.Index]).IsSelected = true;
                }
            }
            catch (Exception exception)
            {
                Globals.AddError(exception);
            }
        }

        // dell comp to layer
        private void btnDell_Click(object sender, EventArgs e)
        {
            try
            {
                // Only component rows have a Tag set, so delete does nothing for a packet row.
                GridRow gridRowNew = sGLayer.PrimaryGrid.ActiveRow as GridRow;
                if (gridRowNew.Tag != null)
                {
                    GridRow gParRowNew = ((GridElement)gridRowNew).Parent as GridRow;

                    // The InfoText "group;row" locates the hidden source row in sGComp, which is
                    // then shown again and made active.
                    string[] strInfo = gridRowNew.InfoText.Split(new char[] { ';' });
                    GridRow gridRowTree = (GridRow)((GridContainer)((GridRow)((GridContainer)sGComp.PrimaryGrid).Rows[int.Parse(strInfo[0])])).Rows[int.Parse(strInfo[1])];

                    ((GridElement)gridRowTree).Visible = true;
                    ((GridContainer)gridRowTree).IsSelected = true;
                    ((GridContainer)gridRowTree).SetActive();

                    // After the removal, the active row moves to the row that now holds the
                    // removed row's index. If there is none, it moves to the row before it, and if
                    // that is absent too, to the parent packet row. For example, removing child 1
                    // of 3 activates the new child 1, and removing the only child activates the
                    // packet.
                    gParRowNew.Rows.RemoveAt(gridRowNew.Index);
                    if (((GridContainer)((GridRow)((GridContainer)sGLayer.PrimaryGrid).Rows[gParRowNew.Index])).Rows.Count > gridRowNew.Index)
                    {
                        ((GridRow)((GridContainer)((GridRow)((GridContainer)sGLayer.PrimaryGrid).Rows[gParRowNew.Index])).Rows[gridRowNew.Index]).SetActive();
                    }
                    else if (gridRowNew.Index != 0)
                    {
                        ((GridRow)((GridContainer)((GridRow)((GridContainer)sGLayer.PrimaryGrid).Rows[gParRowNew.Index])).Rows[gridRowNew.Index - 1]).SetActive();
                    }
                    else
                    {
                        ((GridRow)((GridContainer)sGLayer.PrimaryGrid).Rows[gParRowNew.Index]).SetActive();
                    }
                }
                // Refreshes both button states, because the active rows in both trees have just
                // changed.
                sGLayer_RowActivated(null, null);
                sGComp_RowActivated(null, null);
            }
            catch (Exception exception)
            {
                Globals.AddError(exception);
            }
        }

        // einschränken des addbuttons
        private void sGComp_RowActivated(object sender, GridRowActivatedEventArgs e)
        {
            try
            {
                // Add is enabled only when a leaf row of sGComp is active. It is disabled again if
                // the active row in sGLayer is a component row and not a packet row.
                if ((sGComp.PrimaryGrid.ActiveRow as GridRow).InfoText == null)
                {
                    btnAdd.Enabled = false;
                }
                else
                {
                    btnAdd.Enabled = true;
                }
                if (sGLayer.PrimaryGrid.ActiveRow != null)
                {
                    if ((sGLayer.PrimaryGrid.ActiveRow as GridRow).InfoText != null)
                    {
                        btnAdd.Enabled = false;
                    }
                }
            }
            catch (Exception exception)
            {
                Globals.AddError(exception);
            }
        }

        // einschränken des delbuttons
        private void sGLayer_RowActivated(object sender, GridRowActivatedEventArgs e)
        {
            try
            {
                if (sGLayer.PrimaryGrid.ActiveRow == null)
                {
                    return;
                }

                // A packet row is active here: Delete is disabled and the Add state is
                // recalculated from sGComp. A component row enables Delete and disables Add.
                if ((sGLayer.PrimaryGrid.ActiveRow as GridRow).InfoText == null)
                {
                    btnDell.Enabled = false;
                    sGComp_RowActivated(null, null);
                }
                else
                {
                    btnDell.Enabled = true;
                    btnAdd.Enabled = false;
                }
            }
            catch (Exception exception)
            {
                Globals.AddError(exception);
            }
        }

        // einschränken der buttons neue row tree wird gewählt
        private void sGComp_SelectionChanged(object sender, GridEventArgs e)
        {
            // Every selection change and click in either tree goes through the matching
            // RowActivated handler, so the button states stay in step with the grids.
            sGComp_RowActivated(null, null);
        }

        // einschränken der buttons neue row layer wird gewählt
        private void sGLayer_SelectionChanged(object sender, GridEventArgs e)
        {
            sGLayer_RowActivated(null, null);
        }

        private void sGComp_Click(object sender, EventArgs e)
        {
            sGComp_RowActivated(null, null);
        }

        private void sGLayer_Click(object sender, EventArgs e)
        {
            sGLayer_RowActivated(null, null);
        }

        /// <summary>
        /// Applies each checked packet in scope. For each packet it builds one filter from the Tag
        /// numbers of all its component rows, picks the target nodes by the chosen radio button and
        /// calls setLayer on each. At the end it reports whether every call succeeded. Exceptions
        /// are dropped without a message.
        /// </summary>
        private void btnSetLayer_Click(object sender, EventArgs e)
        {
            try
            {
                int parID = 0;
                string storLayPräfix = "";
                bool hasLayer = false;
                bool allSet = true;
                List<string> containLayers = new List<string>();
                longArrayW mFilter = new longArrayW();

                for (int i = 0; i < sGLayer.PrimaryGrid.Rows.Count; i++)
                {
                    GridRow GPLayer = (GridRow)sGLayer.PrimaryGrid.Rows[i];
                    if (GPLayer.Checked)
                    {
                        hasLayer = true;
                        storLayPräfix = GPLayer.Cells[0].Value.ToString();
                        // A new filter is made for each packet, so one packet's numbers never leak
                        // into the next packet.
                        mFilter = new longArrayW();

                        for (int j = 0; j < GPLayer.Rows.Count; j++)
                        {
                            // Tags are lists separated by ';' with spaces around the numbers. For
                            // example, "10001 ; 10006 ; 10007" adds 10001, 10006 and 10007 to the
                            // filter.
                            string[] numString = ((GridRow)GPLayer.Rows[j]).Tag.ToString().Split(new char[] { ';' });
                            for (int k = 0; k < numString.Length; k++)
                            {
                                mFilter.Add(int.Parse(numString[k].Trim()));
                            }
                        }

                        if (rbAll.Checked)
                        {
                            // First scope option: walks every node returned for parID 0 with the
                            // first pair of numbers, and then every child returned with the second
                            // pair. setLayer is called for each child.
                            longCollectionW projectArr = mMdiParent.NcTree.BOUGH_GetTreeIDs(parID, 80001, 80001);
                            for (int i11 = 0; i11 < projectArr.GetCount(); i11++)
                            {
                                longCollectionW storyArr = mMdiParent.NcTree.BOUGH_GetTreeIDs(projectArr.GetItem(i11), 80002, 80002);
                                for (int i12 = 0; i12 < storyArr.GetCount(); i12++)
                                {
                                    if (setLayer(storyArr.GetItem(i12), storLayPräfix, mFilter))
                                    {
                                        // The packet name is added once for each successful call,
                                        // so it can appear more than once in the report.
                                        containLayers.Add(storLayPräfix);
                                    }
                                    else
                                    {
                                        // A single call that finds nothing or fails marks the
                                        // whole run as incomplete. This covers the case where a
                                        // target holds no matching objects.
                                        allSet = false;
                                    }
                                }
                            }
                        }
                        else if (rbaktStory.Checked)
                        {
                            // Second scope option: only those clients of the current storey ID
                            // whose machine number is 80002 are passed to setLayer.
                            parID = mMdiParent.project.CurrentStoreyID;
                            longArrayW stageArr = mMdiParent.NcTree.BOUGH_GetClientIDs(parID);
                            for (int i13 = 0; i13 < stageArr.Count; i13++)
                            {
                                if (mMdiParent.NcTree.NODE_GetMachineNumber(stageArr.ItemVal(i13)) == 80002)
                                {
                                    if (setLayer(stageArr.ItemVal(i13), storLayPräfix, mFilter))
                                    {
                                        containLayers.Add(storLayPräfix);
                                    }
                                    else
                                    {
                                        allSet = false;
                                    }
                                }
                            }
                        }
                        else if (rbStage.Checked)
                        {
                            // Third scope option: setLayer runs once, on the current build section
                            // ID.
                            parID = mMdiParent.project.CurrentBuildSectionID;
                            if (setLayer(parID, storLayPräfix, mFilter))
                            {
                                containLayers.Add(storLayPräfix);
                            }
                            else
                            {
                                allSet = false;
                            }
                        }
                    }
                }

                // With no packet checked, an error message is shown. If every call succeeded, a
                // short confirmation is shown. Otherwise the message lists each packet name that
                // was applied somewhere.
                if (hasLayer)
                {
                    if (allSet)
                    {
                        MessageBox.Show(mMdiParent.StrMan.FindStringByKey("LayerAdd"));
                    }
                    else
                    {
                        string contLayStringInfo = mMdiParent.StrMan.FindStringByKey("NotAllLayer") + " \r\n" + mMdiParent.StrMan.FindStringByKey("InfoLayerCreated");
                        foreach (string layStr in containLayers)
                        {
                            contLayStringInfo += "\r\n - " + layStr;
                        }
                        MessageBox.Show(
                            contLayStringInfo, mMdiParent.StrMan.FindStringByKey("AllLayerFinished"));
                    }
                }
                else
                {
                    MessageBox.Show(mMdiParent.StrMan.FindStringByKey("Error") + ": " + mMdiParent.StrMan.FindStringByKey("Layer-Sel"));
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Assigns every object under parID that matches the filter to the layer named
        /// storLayPräfix. The layer is created only if at least one object matches. The name is
        /// added to the main window's layer combo box if it is not already there. Returns true on
        /// success and false when nothing matched or an exception occurred.
        /// </summary>
        bool setLayer(int parID, string storLayPräfix, longArrayW filter)
        {
            try
            {
                longArrayW objectIDs = mMdiParent.NcTree.BOUGH_GetTreeIDArray(parID, filter);
                if (objectIDs.Count <= 0)
                {
                    return false;
                }

                // Returns the number of an existing layer with this name, or the number of a newly
                // created one.
                int layerIndex = CreatePacketLayer(storLayPräfix);

                for (int i = 0; i < objectIDs.Count; i++)
                {
                    mMdiParent.NcTree.NODE_SetAsCurrent(objectIDs.ItemVal(i));
                    mCompIds.Add(objectIDs.ItemVal(i));
                    // Each matched object is passed on together with its whole subtree, so the
                    // layer number reaches every descendant node as well.
                    SetLayernumberForBough(mMdiParent.NcTree, (short)layerIndex, objectIDs.ItemVal(i), storLayPräfix);
                }

                if (!mMdiParent.comboBoxLayer.Items.Contains(storLayPräfix))
                {
                    mMdiParent.comboBoxLayer.Items.Add(storLayPräfix);
                }

                return true;
            }
            catch (Exception)
            {

            }
            return false;
        }

        /// <summary>
        /// Walks the IDs that BOUGH_GetTreeIDs returns for objID. Each node that can be made
        /// current gets the layer number and the "Bem" attribute set to the layer name. Its cached
        /// 3D object, if there is one, gets the same layer number. Nodes that cannot be made
        /// current are skipped, and errors are logged.
        /// </summary>
        void SetLayernumberForBough(NCTreeStructW tree, short layerIndex, int objID, string layerName)
        {
            try
            {
                longCollectionW ids = tree.BOUGH_GetTreeIDs(objID);

                if (ids != null)
                {
                    int iCount = ids.GetCount();

                    for (int i = 0; i < iCount; i++)
                    {
                        int objId = ids.GetItem(i);

                        if (tree.NODE_SetAsCurrent(objId))
                        {
                            tree.NODE_SetLayerNumber(layerIndex);
                            tree.NODE_AttribSet("Bem", layerName, true);

                            // Updating the cached tessellated object keeps the 3D view's layer
                            // number the same as the node's number.
                            BeaverDll.View3D.XModel.MBaseObj XModelObj = mMdiParent.D3DModelCache.FindTesselObj(objId);
                            if (XModelObj != null)
                            {
                                XModelObj.mLayerNumber = layerIndex;
                            }
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Returns the "Nr" attribute of the layer node named name under the layers node, creating
        /// that node first if it does not exist. A new node is numbered one higher than the "Nr" of
        /// the client read at index count-1. Returns -1 when a node cannot be made current or when
        /// an exception occurs.
        /// </summary>
        int CreatePacketLayer(string name)
        {
            try
            {
                if (name.Length < 0)
                {
                    return -1;
                }

                int nUseNumber;
                int projID = 0;

                int storLayID = mMdiParent.project.GoToLayers();
                if (!mMdiParent.NcTree.NODE_SetAsCurrent(projID))
                {
                    return -1;
                }

                // Lists the existing layer nodes so they can be searched by name, and their count
                // is later used to number a new one.
                longArrayW LayerIDs = mMdiParent.NcTree.BOUGH_GetTreeIDArray(storLayID, -1, 0);

                for (int index = 0; index != LayerIDs.Count; index++)
                {
                    // The name comparison uses string.CompareTo, so the first node whose name
                    // compares equal is reused and its "Nr" is returned.
                    if (mMdiParent.NcTree.NODE_SetAsCurrent(LayerIDs.ItemVal(index)) && mMdiParent.NcTree.NODE_GetName().CompareTo(name) == 0)
                    {
                        return int.Parse((mMdiParent.NcTree.NODE_AttribGet("Nr")).cVal);
                    }
                }

                if (!mMdiParent.NcTree.NODE_SetAsCurrent(storLayID))
                {
                    return -1;
                }

                projID = mMdiParent.NcTree.NODE_CreateLogicalClient(name);

                // Worked example: with 3 existing layers, nUseNumber is 4 and the client at index
                // 2 is read. If its "Nr" is 7, the new number is 8; if it has no "Nr", the number
                // becomes 3. With no layers, the index asked for is -1, and a missing "Nr" gives
                // 0.
                nUseNumber = LayerIDs.Count + 1;

                if ((nUseNumber) > 0)
                {
                    mMdiParent.NcTree.NODE_ClientSetAsCurrent(nUseNumber - 2);

                    AttributeW curAttibNr = mMdiParent.NcTree.NODE_AttribGet("Nr");

                    if (curAttibNr != null)
                    {
                        nUseNumber = int.Parse(curAttibNr.cVal) + 1;
                    }
                    else
                    {
                        nUseNumber--;
                    }
                }
                else
                {
                    nUseNumber = 0;
                }

                // The new node is made current again before "Nr" is stored, because reading the
                // client moved the current node.
                mMdiParent.NcTree.NODE_SetAsCurrent(projID);
                mMdiParent.NcTree.NODE_AttribSet("Nr", nUseNumber.ToString(), false);

                // Registers the new node with the active child view's layer collection. When that
                // view currently shows layers, the new number is also added to its visible list.
                if (projID > 0)
                {
                    ChildViewBase childView = (ChildViewBase)((MDIParent)mMdiParent).ActiveChild;
                    childView.mLayerColl.AddInfo(projID, childView.mLayerVis);
                    if (childView.mLayerVis)
                    {
                        childView.mVisibleLayers.Add(nUseNumber);
                    }
                }
                return nUseNumber;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return -1;
            }
        }

        /// <summary>
        /// Releases the designer components and then lets the base form dispose.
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
        /// Builds both trees and the controls. sGLayer has check boxes, and its context menu adds
        /// and deletes packets. In sGComp, only leaf rows get a Tag holding the filter numbers and
        /// an InfoText "group;row" that matches their position; category rows get neither, and the
        /// Add, Delete and Load logic depends on this. The captions set here are replaced by
        /// localized text in the constructor, by position.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            GridColumn columnLayer = new GridColumn();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CreateLayerPacketsDlg));
            GridColumn columnComp = new GridColumn();
            GridRow rowRoofCompos = new GridRow();
            GridCell cellRoofCompos = new GridCell();
            GridRow rowRafter = new GridRow();
            GridCell cellRafter = new GridCell();
            GridRow rowPurlin = new GridRow();
            GridCell cellPurlin = new GridCell();
            GridRow rowCollar = new GridRow();
            GridCell cellCollar = new GridCell();
            GridRow rowHipValley = new GridRow();
            GridCell cellHipValley = new GridCell();
            GridRow rowCleat = new GridRow();
            GridCell cellCleat = new GridCell();
            GridRow rowBoardGroove = new GridRow();
            GridCell cellBoardGroove = new GridCell();
            GridRow rowSightRafter = new GridRow();
            GridCell cellSightRafter = new GridCell();
            GridRow rowSightHipValley = new GridRow();
            GridCell cellSightHipValley = new GridCell();
            GridRow rowValleyBoard = new GridRow();
            GridCell cellValleyBoard = new GridCell();
            GridRow rowDoublingRafter = new GridRow();
            GridCell cellDoublingRafter = new GridCell();
            GridRow rowRoofSkin = new GridRow();
            GridCell cellRoofSkin = new GridCell();
            GridRow rowBattens = new GridRow();
            GridCell cellBattens = new GridCell();
            GridRow rowCladdingFront = new GridRow();
            GridCell cellCladdingFront = new GridCell();
            GridRow rowCladdingBack = new GridRow();
            GridCell cellCladdingBack = new GridCell();
            GridRow rowCounterBattens = new GridRow();
            GridCell cellCounterBattens = new GridCell();
            GridRow rowEavesBoard = new GridRow();
            GridCell cellEavesBoard = new GridCell();
            GridRow rowHrbCompos = new GridRow();
            GridCell cellHrbCompos = new GridCell();
            GridRow rowStems = new GridRow();
            GridCell cellStems = new GridCell();
            GridRow rowThresholds = new GridRow();
            GridCell cellThresholds = new GridCell();
            GridRow rowPlates = new GridRow();
            GridCell cellPlates = new GridCell();
            GridRow rowWallBattens = new GridRow();
            GridCell cellWallBattens = new GridCell();
            GridRow rowLogs = new GridRow();
            GridCell cellLogs = new GridCell();
            GridRow rowWallBoarding = new GridRow();
            GridCell cellWallBoarding = new GridCell();
            GridRow rowOther = new GridRow();
            GridCell cellOther = new GridCell();
            GridRow rowBundWood = new GridRow();
            GridCell cellBundWood = new GridCell();
            GridRow rowBeamLayer = new GridRow();
            GridCell cellBeamLayer = new GridCell();
            GridRow rowRoundArch = new GridRow();
            GridCell cellRoundArch = new GridCell();
            GridRow rowOtherComp = new GridRow();
            GridCell cellOtherComp = new GridCell();
            GridRow rowFreePlate = new GridRow();
            GridCell cellFreePlate = new GridCell();
            GridRow rowFreeCladding = new GridRow();
            GridCell cellFreeCladding = new GridCell();
            GridRow rowTimberGirder = new GridRow();
            GridCell cellTimberGirder = new GridCell();
            GridRow rowSteelCompos = new GridRow();
            GridCell cellSteelCompos = new GridCell();
            GridRow rowSteelGirder = new GridRow();
            GridCell cellSteelGirder = new GridCell();
            GridRow rowSlideBatten = new GridRow();
            GridCell cellSlideBatten = new GridCell();
            GridRow rowBeamConnector = new GridRow();
            GridCell cellBeamConnector = new GridCell();
            GridRow rowSteelConnector = new GridRow();
            GridCell cellSteelConnector = new GridCell();
            GridRow rowStair = new GridRow();
            GridCell cellStair = new GridCell();
            GridRow rowStringers = new GridRow();
            GridCell cellStringers = new GridCell();
            GridRow rowSteps = new GridRow();
            GridCell cellSteps = new GridCell();
            GridRow rowRisers = new GridRow();
            GridCell cellRisers = new GridCell();
            GridRow rowRungs = new GridRow();
            GridCell cellRungs = new GridCell();
            GridRow rowPosts = new GridRow();
            GridCell cellPosts = new GridCell();
            this.sGLayer = new SuperGridControl();
            this.cmsLayer = new ContextMenuStrip(this.components);
            this.neuenLayerHinzufügenToolStripMenuItem = new ToolStripMenuItem();
            this.layerLöschenToolStripMenuItem = new ToolStripMenuItem();
            this.sGComp = new SuperGridControl();
            this.btnDell = new ButtonX();
            this.btnAdd = new ButtonX();
            this.groupPanel1 = new GroupPanel();
            this.rbAll = new RadioButton();
            this.rbaktStory = new RadioButton();
            this.rbStage = new RadioButton();
            this.btnSetLayer = new ButtonX();
            this.groupPanel2 = new GroupPanel();
            this.cmsLayer.SuspendLayout();
            this.groupPanel1.SuspendLayout();
            this.groupPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // sGLayer
            // 
            this.sGLayer.ContextMenuStrip = this.cmsLayer;
            this.sGLayer.FilterExprColors.SysFunction = Color.DarkRed;
            this.sGLayer.LicenseKey = "00000000-0000-0000-0000-000000000000";
            resources.ApplyResources(this.sGLayer, "sGLayer");
            this.sGLayer.Name = "sGLayer";
            this.sGLayer.PrimaryGrid.Caption.Visible = false;
            this.sGLayer.PrimaryGrid.CheckBoxes = true;
            this.sGLayer.PrimaryGrid.ColumnHeader.AllowSelection = false;
            this.sGLayer.PrimaryGrid.ColumnHeader.RowHeight = 15;
            this.sGLayer.PrimaryGrid.ColumnHeaderClickBehavior = ColumnHeaderClickBehavior.None;
            columnLayer.ColumnSortMode = ColumnSortMode.None;
            columnLayer.DataType = null;
            columnLayer.Name = "";
            columnLayer.ResizeMode = ColumnResizeMode.None;
            columnLayer.SortIndicator = SortIndicator.None;
            columnLayer.Width = 360;
            this.sGLayer.PrimaryGrid.Columns.Add(columnLayer);
            this.sGLayer.PrimaryGrid.DefaultRowHeight = 18;
            this.sGLayer.PrimaryGrid.Footer.Visible = false;
            this.sGLayer.PrimaryGrid.Header.Visible = false;
            this.sGLayer.PrimaryGrid.MultiSelect = false;
            this.sGLayer.PrimaryGrid.RowDragBehavior = RowDragBehavior.GroupMove;
            this.sGLayer.PrimaryGrid.RowHeaderWidth = 0;
            this.sGLayer.PrimaryGrid.SelectionGranularity = SelectionGranularity.Row;
            this.sGLayer.PrimaryGrid.ShowCellInfo = false;
            this.sGLayer.PrimaryGrid.ShowRowHeaders = false;
            this.sGLayer.PrimaryGrid.ShowRowInfo = false;
            this.sGLayer.PrimaryGrid.ShowTreeButtons = true;
            this.sGLayer.PrimaryGrid.ShowTreeLines = true;
            this.sGLayer.PrimaryGrid.TopLeftHeaderSelectBehavior = TopLeftHeaderSelectBehavior.NoSelection;
            this.sGLayer.PrimaryGrid.VirtualRowHeight = 20;
            this.sGLayer.RowActivated += new EventHandler<GridRowActivatedEventArgs>(this.sGLayer_RowActivated);
            this.sGLayer.SelectionChanged += new EventHandler<GridEventArgs>(this.sGLayer_SelectionChanged);
            this.sGLayer.Click += new EventHandler(this.sGLayer_Click);
            // 
            // cmsLayer
            // 
            this.cmsLayer.Items.AddRange(new ToolStripItem[] {
            this.neuenLayerHinzufügenToolStripMenuItem,
            this.layerLöschenToolStripMenuItem});
            this.cmsLayer.Name = "cmsLayer";
            resources.ApplyResources(this.cmsLayer, "cmsLayer");
            this.cmsLayer.Opening += new CancelEventHandler(this.cmsLayer_Opening);
            // 
            // neuenLayerHinzufügenToolStripMenuItem
            // 
            this.neuenLayerHinzufügenToolStripMenuItem.Name = "neuenLayerHinzufügenToolStripMenuItem";
            resources.ApplyResources(this.neuenLayerHinzufügenToolStripMenuItem, "neuenLayerHinzufügenToolStripMenuItem");
            this.neuenLayerHinzufügenToolStripMenuItem.Click += new EventHandler(this.neuenLayerHinzufügenToolStripMenuItem_Click);
            // 
            // layerLöschenToolStripMenuItem
            // 
            this.layerLöschenToolStripMenuItem.Name = "layerLöschenToolStripMenuItem";
            resources.ApplyResources(this.layerLöschenToolStripMenuItem, "layerLöschenToolStripMenuItem");
            this.layerLöschenToolStripMenuItem.Click += new EventHandler(this.layerLöschenToolStripMenuItem_Click);
            // 
            // sGComp
            // 
            this.sGComp.FilterExprColors.SysFunction = Color.DarkRed;
            this.sGComp.LicenseKey = "00000000-0000-0000-0000-000000000000";
            resources.ApplyResources(this.sGComp, "sGComp");
            this.sGComp.Name = "sGComp";
            this.sGComp.PrimaryGrid.CheckBoxSize = new Size(10, 10);
            this.sGComp.PrimaryGrid.ColumnHeader.AllowSelection = false;
            this.sGComp.PrimaryGrid.ColumnHeader.RowHeight = 15;
            this.sGComp.PrimaryGrid.ColumnHeaderClickBehavior = ColumnHeaderClickBehavior.None;
            columnComp.DataType = null;
            columnComp.Name = "";
            columnComp.SortIndicator = SortIndicator.None;
            columnComp.Width = 360;
            this.sGComp.PrimaryGrid.Columns.Add(columnComp);
            this.sGComp.PrimaryGrid.DefaultRowHeight = 18;
            this.sGComp.PrimaryGrid.Footer.Visible = false;
            this.sGComp.PrimaryGrid.Header.Visible = false;
            this.sGComp.PrimaryGrid.MultiSelect = false;
            this.sGComp.PrimaryGrid.RowDragBehavior = RowDragBehavior.GroupMove;
            this.sGComp.PrimaryGrid.RowHeaderWidth = 0;
            cellRoofCompos.Value = "Dachbauteile";
            rowRoofCompos.Cells.Add(cellRoofCompos);
            rowRoofCompos.Expanded = true;
            cellRafter.Tag = "10001 ; 10006 ; 10007";
            cellRafter.Value = "Sparren";
            rowRafter.Cells.Add(cellRafter);
            rowRafter.InfoText = "0;0";
            rowRafter.Tag = "10001 ; 10006 ; 10007";
            cellPurlin.Tag = "10008";
            cellPurlin.Value = "Pfetten";
            rowPurlin.Cells.Add(cellPurlin);
            rowPurlin.InfoText = "0;1";
            rowPurlin.Tag = "10008";
            cellCollar.Tag = "10010 ; 10024 ; 10025";
            cellCollar.Value = "Zangen";
            rowCollar.Cells.Add(cellCollar);
            rowCollar.InfoText = "0;2";
            rowCollar.Tag = "10010 ; 10024 ; 10025";
            cellHipValley.Tag = "10019 ; 10020";
            cellHipValley.Value = "Grat-/Kehlsparren";
            rowHipValley.Cells.Add(cellHipValley);
            rowHipValley.InfoText = "0;3";
            rowHipValley.Tag = "10019 ; 10020";
            cellCleat.Tag = "10009";
            cellCleat.Value = "Knaggen";
            rowCleat.Cells.Add(cellCleat);
            rowCleat.InfoText = "0;4";
            rowCleat.Tag = "10009";
            cellBoardGroove.Tag = "10030";
            cellBoardGroove.Value = "Stellbretter";
            rowBoardGroove.Cells.Add(cellBoardGroove);
            rowBoardGroove.InfoText = "0;5";
            rowBoardGroove.Tag = "10030";
            cellSightRafter.Tag = "10031 ; 10032 ; 10033 ; 10034";
            cellSightRafter.Value = "Sichtsparren";
            rowSightRafter.Cells.Add(cellSightRafter);
            rowSightRafter.InfoText = "0;6";
            rowSightRafter.Tag = "10031 ; 10032 ; 10033 ; 10034";
            cellSightHipValley.Tag = "10035 ; 10036";
            cellSightHipValley.Value = "Sichtgrat-/Sichtkehlsparren";
            rowSightHipValley.Cells.Add(cellSightHipValley);
            rowSightHipValley.InfoText = "0;7";
            rowSightHipValley.Tag = "10035 ; 10036";
            cellValleyBoard.Tag = "10112";
            cellValleyBoard.Value = "Kehlbohlen";
            rowValleyBoard.Cells.Add(cellValleyBoard);
            rowValleyBoard.InfoText = "0;8";
            rowValleyBoard.Tag = "10112";
            cellDoublingRafter.Tag = "10111";
            cellDoublingRafter.Value = "Sparrenaufdoppler";
            rowDoublingRafter.Cells.Add(cellDoublingRafter);
            rowDoublingRafter.InfoText = "0;9";
            rowDoublingRafter.Tag = "10111";
            rowRoofCompos.Rows.Add(rowRafter);
            rowRoofCompos.Rows.Add(rowPurlin);
            rowRoofCompos.Rows.Add(rowCollar);
            rowRoofCompos.Rows.Add(rowHipValley);
            rowRoofCompos.Rows.Add(rowCleat);
            rowRoofCompos.Rows.Add(rowBoardGroove);
            rowRoofCompos.Rows.Add(rowSightRafter);
            rowRoofCompos.Rows.Add(rowSightHipValley);
            rowRoofCompos.Rows.Add(rowValleyBoard);
            rowRoofCompos.Rows.Add(rowDoublingRafter);
            cellRoofSkin.Value = "Dachhaut";
            rowRoofSkin.Cells.Add(cellRoofSkin);
            rowRoofSkin.Expanded = true;
            cellBattens.Tag = "10203";
            cellBattens.Value = "Lattung";
            rowBattens.Cells.Add(cellBattens);
            rowBattens.InfoText = "1;0";
            rowBattens.Tag = "10203";
            cellCladdingFront.Tag = "10204";
            cellCladdingFront.Value = "Sichtschalungsbrett Vordach";
            rowCladdingFront.Cells.Add(cellCladdingFront);
            rowCladdingFront.InfoText = "1;1";
            rowCladdingFront.Tag = "10204";
            cellCladdingBack.Tag = "10205";
            cellCladdingBack.Value = "Sichtschalungsbrett Innen";
            rowCladdingBack.Cells.Add(cellCladdingBack);
            rowCladdingBack.InfoText = "1;2";
            rowCladdingBack.Tag = "10205";
            cellCounterBattens.Tag = "10208";
            cellCounterBattens.Value = "Konterlattung";
            rowCounterBattens.Cells.Add(cellCounterBattens);
            rowCounterBattens.InfoText = "1;3";
            rowCounterBattens.Tag = "10208";
            cellEavesBoard.Tag = "10021";
            cellEavesBoard.Value = "Traufbohlen";
            rowEavesBoard.Cells.Add(cellEavesBoard);
            rowEavesBoard.InfoText = "1;4";
            rowEavesBoard.Tag = "10021";
            rowRoofSkin.Rows.Add(rowBattens);
            rowRoofSkin.Rows.Add(rowCladdingFront);
            rowRoofSkin.Rows.Add(rowCladdingBack);
            rowRoofSkin.Rows.Add(rowCounterBattens);
            rowRoofSkin.Rows.Add(rowEavesBoard);
            cellHrbCompos.Value = "HRB-Bauteile";
            rowHrbCompos.Cells.Add(cellHrbCompos);
            cellStems.Tag = "10121 ; 10124 ; 10125 ; 10130 ; 10131";
            cellStems.Value = "Stiele";
            rowStems.Cells.Add(cellStems);
            rowStems.InfoText = "2;0";
            rowStems.Tag = "10121 ; 10124 ; 10125 ; 10130 ; 10131";
            cellThresholds.Tag = "10122 ; 10123";
            cellThresholds.Value = "Schwellen und Rähme";
            rowThresholds.Cells.Add(cellThresholds);
            rowThresholds.InfoText = "2;1";
            rowThresholds.Tag = "10122 ; 10123";
            cellPlates.Tag = "10129";
            cellPlates.Value = "Platten";
            rowPlates.Cells.Add(cellPlates);
            rowPlates.InfoText = "2;2";
            rowPlates.Tag = "10129";
            cellWallBattens.Tag = "10126";
            cellWallBattens.Value = "Wandlattung";
            rowWallBattens.Cells.Add(cellWallBattens);
            rowWallBattens.InfoText = "2;3";
            rowWallBattens.Tag = "10126";
            cellLogs.Tag = "10002 ; 10003";
            cellLogs.Value = "Blockbohlen";
            rowLogs.Cells.Add(cellLogs);
            rowLogs.InfoText = "2;4";
            rowLogs.Tag = "10002 ; 10003";
            cellWallBoarding.Tag = "10127";
            cellWallBoarding.Value = "Wandschalung";
            rowWallBoarding.Cells.Add(cellWallBoarding);
            rowWallBoarding.InfoText = "2;5";
            rowWallBoarding.Tag = "10127";
            rowHrbCompos.Rows.Add(rowStems);
            rowHrbCompos.Rows.Add(rowThresholds);
            rowHrbCompos.Rows.Add(rowPlates);
            rowHrbCompos.Rows.Add(rowWallBattens);
            rowHrbCompos.Rows.Add(rowLogs);
            rowHrbCompos.Rows.Add(rowWallBoarding);
            cellOther.Value = "Sonstiges";
            rowOther.Cells.Add(cellOther);
            cellBundWood.Tag = "10001 ; 10040";
            cellBundWood.Value = "Bundholz";
            rowBundWood.Cells.Add(cellBundWood);
            rowBundWood.InfoText = "3;0";
            rowBundWood.Tag = "10001 ; 10040";
            cellBeamLayer.Tag = "10004";
            cellBeamLayer.Value = "Balkenlagen";
            rowBeamLayer.Cells.Add(cellBeamLayer);
            rowBeamLayer.InfoText = "3;1";
            rowBeamLayer.Tag = "10004";
            cellRoundArch.Tag = "10207";
            cellRoundArch.Value = "Rundbögen";
            rowRoundArch.Cells.Add(cellRoundArch);
            rowRoundArch.InfoText = "3;2";
            rowRoundArch.Tag = "10207";
            cellOtherComp.Tag = "10198";
            cellOtherComp.Value = "sonstiges Bauteil";
            rowOtherComp.Cells.Add(cellOtherComp);
            rowOtherComp.InfoText = "3;3";
            rowOtherComp.Tag = "10198";
            cellFreePlate.Tag = "10503";
            cellFreePlate.Value = "Freie Platte";
            rowFreePlate.Cells.Add(cellFreePlate);
            rowFreePlate.InfoText = "3;4";
            rowFreePlate.Tag = "10503";
            cellFreeCladding.Tag = "10209";
            cellFreeCladding.Value = "Freie Schalung";
            rowFreeCladding.Cells.Add(cellFreeCladding);
            rowFreeCladding.InfoText = "3;5";
            rowFreeCladding.Tag = "10209";
            cellTimberGirder.Tag = "10212";
            cellTimberGirder.Value = "Holzträger";
            rowTimberGirder.Cells.Add(cellTimberGirder);
            rowTimberGirder.InfoText = "3;6";
            rowTimberGirder.Tag = "10212";
            rowOther.Rows.Add(rowBundWood);
            rowOther.Rows.Add(rowBeamLayer);
            rowOther.Rows.Add(rowRoundArch);
            rowOther.Rows.Add(rowOtherComp);
            rowOther.Rows.Add(rowFreePlate);
            rowOther.Rows.Add(rowFreeCladding);
            rowOther.Rows.Add(rowTimberGirder);
            cellSteelCompos.Value = "Stahlbauteile";
            rowSteelCompos.Cells.Add(cellSteelCompos);
            cellSteelGirder.Tag = "10201 ; 10206";
            cellSteelGirder.Value = "Stahlträger";
            rowSteelGirder.Cells.Add(cellSteelGirder);
            rowSteelGirder.InfoText = "4;0";
            rowSteelGirder.Tag = "10201 ; 10206";
            cellSlideBatten.Tag = "60004";
            cellSlideBatten.Value = "Gleitleisten";
            rowSlideBatten.Cells.Add(cellSlideBatten);
            rowSlideBatten.InfoText = "4;1";
            rowSlideBatten.Tag = "60004";
            cellBeamConnector.Tag = "70006 ; 10202";
            cellBeamConnector.Value = "Balkenverbinder";
            rowBeamConnector.Cells.Add(cellBeamConnector);
            rowBeamConnector.InfoText = "4;2";
            rowBeamConnector.Tag = "70006 ; 10202";
            cellSteelConnector.Tag = "80604 ; 80699";
            cellSteelConnector.Value = "Stahlverbinder";
            rowSteelConnector.Cells.Add(cellSteelConnector);
            rowSteelConnector.InfoText = "4;3";
            rowSteelConnector.Tag = "80604 ; 80699";
            rowSteelCompos.Rows.Add(rowSteelGirder);
            rowSteelCompos.Rows.Add(rowSlideBatten);
            rowSteelCompos.Rows.Add(rowBeamConnector);
            rowSteelCompos.Rows.Add(rowSteelConnector);
            cellStair.Value = "Treppe";
            rowStair.Cells.Add(cellStair);
            cellStringers.Tag = "10514 ; 10515 ; 10511";
            cellStringers.Value = "Wangen";
            rowStringers.Cells.Add(cellStringers);
            rowStringers.InfoText = "5;0";
            rowStringers.Tag = "10514 ; 10515 ; 10511";
            cellSteps.Tag = "10512";
            cellSteps.Value = "Stufen";
            rowSteps.Cells.Add(cellSteps);
            rowSteps.InfoText = "5;1";
            rowSteps.Tag = "10512";
            cellRisers.Tag = "10513";
            cellRisers.Value = "Setzstufen";
            rowRisers.Cells.Add(cellRisers);
            rowRisers.InfoText = "5;2";
            rowRisers.Tag = "10513";
            cellRungs.Tag = "10211";
            cellRungs.Value = "Sprossen";
            rowRungs.Cells.Add(cellRungs);
            rowRungs.InfoText = "5;3";
            rowRungs.Tag = "10211";
            cellPosts.Value = "Pfosten";
            rowPosts.Cells.Add(cellPosts);
            rowPosts.InfoText = "5;4";
            rowPosts.Tag = "10210";
            rowStair.Rows.Add(rowStringers);
            rowStair.Rows.Add(rowSteps);
            rowStair.Rows.Add(rowRisers);
            rowStair.Rows.Add(rowRungs);
            rowStair.Rows.Add(rowPosts);
            this.sGComp.PrimaryGrid.Rows.Add(rowRoofCompos);
            this.sGComp.PrimaryGrid.Rows.Add(rowRoofSkin);
            this.sGComp.PrimaryGrid.Rows.Add(rowHrbCompos);
            this.sGComp.PrimaryGrid.Rows.Add(rowOther);
            this.sGComp.PrimaryGrid.Rows.Add(rowSteelCompos);
            this.sGComp.PrimaryGrid.Rows.Add(rowStair);
            this.sGComp.PrimaryGrid.SelectionGranularity = SelectionGranularity.Row;
            this.sGComp.PrimaryGrid.ShowCellInfo = false;
            this.sGComp.PrimaryGrid.ShowRowHeaders = false;
            this.sGComp.PrimaryGrid.ShowRowInfo = false;
            this.sGComp.PrimaryGrid.ShowTreeButtons = true;
            this.sGComp.PrimaryGrid.ShowTreeLines = true;
            this.sGComp.PrimaryGrid.TopLeftHeaderSelectBehavior = TopLeftHeaderSelectBehavior.NoSelection;
            this.sGComp.PrimaryGrid.VirtualRowHeight = 20;
            this.sGComp.RowActivated += new EventHandler<GridRowActivatedEventArgs>(this.sGComp_RowActivated);
            this.sGComp.SelectionChanged += new EventHandler<GridEventArgs>(this.sGComp_SelectionChanged);
            this.sGComp.Click += new EventHandler(this.sGComp_Click);
            // 
            // btnDell
            // 
            this.btnDell.AccessibleRole = AccessibleRole.PushButton;
            this.btnDell.ColorTable = eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.btnDell, "btnDell");
            this.btnDell.Name = "btnDell";
            this.btnDell.Style = eDotNetBarStyle.StyleManagerControlled;
            this.btnDell.Click += new EventHandler(this.btnDell_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.AccessibleRole = AccessibleRole.PushButton;
            this.btnAdd.ColorTable = eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.btnAdd, "btnAdd");
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Style = eDotNetBarStyle.StyleManagerControlled;
            this.btnAdd.Click += new EventHandler(this.btnAdd_Click);
            // 
            // groupPanel1
            // 
            resources.ApplyResources(this.groupPanel1, "groupPanel1");
            this.groupPanel1.CanvasColor = SystemColors.Control;
            this.groupPanel1.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.groupPanel1.Controls.Add(this.rbAll);
            this.groupPanel1.Controls.Add(this.rbaktStory);
            this.groupPanel1.Controls.Add(this.rbStage);
            this.groupPanel1.Controls.Add(this.btnSetLayer);
            this.groupPanel1.Controls.Add(this.sGLayer);
            this.groupPanel1.Name = "groupPanel1";
            this.groupPanel1.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
            this.groupPanel1.Style.BackColorGradientAngle = 90;
            this.groupPanel1.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
            this.groupPanel1.Style.BorderBottom = eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderBottomWidth = 1;
            this.groupPanel1.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
            this.groupPanel1.Style.BorderLeft = eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderLeftWidth = 1;
            this.groupPanel1.Style.BorderRight = eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderRightWidth = 1;
            this.groupPanel1.Style.BorderTop = eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderTopWidth = 1;
            this.groupPanel1.Style.CornerDiameter = 4;
            this.groupPanel1.Style.CornerType = eCornerType.Rounded;
            this.groupPanel1.Style.TextAlignment = eStyleTextAlignment.Center;
            this.groupPanel1.Style.TextColorSchemePart = eColorSchemePart.PanelText;
            this.groupPanel1.Style.TextLineAlignment = eStyleTextAlignment.Near;
            this.groupPanel1.StyleMouseDown.CornerType = eCornerType.Square;
            this.groupPanel1.StyleMouseOver.CornerType = eCornerType.Square;
            // 
            // rbAll
            // 
            resources.ApplyResources(this.rbAll, "rbAll");
            this.rbAll.BackColor = Color.Transparent;
            this.rbAll.Checked = true;
            this.rbAll.Name = "rbAll";
            this.rbAll.TabStop = true;
            this.rbAll.UseVisualStyleBackColor = false;
            // 
            // rbaktStory
            // 
            resources.ApplyResources(this.rbaktStory, "rbaktStory");
            this.rbaktStory.BackColor = Color.Transparent;
            this.rbaktStory.Name = "rbaktStory";
            this.rbaktStory.UseVisualStyleBackColor = false;
            // 
            // rbStage
            // 
            resources.ApplyResources(this.rbStage, "rbStage");
            this.rbStage.BackColor = Color.Transparent;
            this.rbStage.Name = "rbStage";
            this.rbStage.UseVisualStyleBackColor = false;
            // 
            // btnSetLayer
            // 
            this.btnSetLayer.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(this.btnSetLayer, "btnSetLayer");
            this.btnSetLayer.ColorTable = eButtonColor.OrangeWithBackground;
            this.btnSetLayer.Name = "btnSetLayer";
            this.btnSetLayer.Style = eDotNetBarStyle.StyleManagerControlled;
            this.btnSetLayer.Click += new EventHandler(this.btnSetLayer_Click);
            // 
            // groupPanel2
            // 
            resources.ApplyResources(this.groupPanel2, "groupPanel2");
            this.groupPanel2.CanvasColor = SystemColors.Control;
            this.groupPanel2.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.groupPanel2.Controls.Add(this.sGComp);
            this.groupPanel2.Name = "groupPanel2";
            this.groupPanel2.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
            this.groupPanel2.Style.BackColorGradientAngle = 90;
            this.groupPanel2.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
            this.groupPanel2.Style.BorderBottom = eStyleBorderType.Solid;
            this.groupPanel2.Style.BorderBottomWidth = 1;
            this.groupPanel2.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
            this.groupPanel2.Style.BorderLeft = eStyleBorderType.Solid;
            this.groupPanel2.Style.BorderLeftWidth = 1;
            this.groupPanel2.Style.BorderRight = eStyleBorderType.Solid;
            this.groupPanel2.Style.BorderRightWidth = 1;
            this.groupPanel2.Style.BorderTop = eStyleBorderType.Solid;
            this.groupPanel2.Style.BorderTopWidth = 1;
            this.groupPanel2.Style.CornerDiameter = 4;
            this.groupPanel2.Style.CornerType = eCornerType.Rounded;
            this.groupPanel2.Style.TextAlignment = eStyleTextAlignment.Center;
            this.groupPanel2.Style.TextColorSchemePart = eColorSchemePart.PanelText;
            this.groupPanel2.Style.TextLineAlignment = eStyleTextAlignment.Near;
            this.groupPanel2.StyleMouseDown.CornerType = eCornerType.Square;
            this.groupPanel2.StyleMouseOver.CornerType = eCornerType.Square;
            // 
            // CreateLayerPacketsDlg
            // 
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.buttonCancelVisible = true;
            this.buttonFromStandardVisible = true;
            this.buttonStandardVisible = true;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.groupPanel2);
            this.Controls.Add(this.groupPanel1);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.btnDell);
            this.DoubleBuffered = true;
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CreateLayerPacketsDlg";
            this.ShowIcon = false;
            this.Load += new EventHandler(this.CreateLayerPacketsDlg_Load);
            this.Controls.SetChildIndex(this.btnDell, 0);
            this.Controls.SetChildIndex(this.btnAdd, 0);
            this.Controls.SetChildIndex(this.groupPanel1, 0);
            this.Controls.SetChildIndex(this.groupPanel2, 0);
            this.cmsLayer.ResumeLayout(false);
            this.groupPanel1.ResumeLayout(false);
            this.groupPanel1.PerformLayout();
            this.groupPanel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
