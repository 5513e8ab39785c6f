/*
 * Edits the configuration of automatic measure chains in a tree view and stores it as two XML
 * files per tab: one for the chain flags and the distance, one for the chain names. The
 * constructor builds a template node for the tab's measure type with InitializeNodeComponents.
 * AutoMeasureConfigurationDlg_Load then deserializes the saved data, and
 * BuildTreeViewMeasureChains adds one deep copy of the template per saved chain, restoring its
 * checkbox states. On OK, FormIsClosing calls SaveData, which rebuilds the data from the tree
 * through InitMeasureLists and either hands it to the calling command or writes the XML files.
 * Without a command, switching tabs saves the old tab, clears the tree and repeats the
 * template-and-load sequence.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using Beaver.Commands.Measure;
using BeaverDll.Common;
using BeaverRes;
using DoubleEdit;

namespace Beaver.Forms.Generell
{
    /// <summary>
    /// Dialog zur Konfiguration der automatisch ablaufenden Vermassung.
    /// </summary>
    public class AutoMeasureConfigurationDlg : BeaverBaseForm
    {
        /// <summary>
        /// Beinhaltet die in der Resourcenliste stehenden Texte der Buttons und Elemente in
        /// der gerade eingestellten Sprache.
        /// </summary>
        private StringManager mStrMan;

        /// <summary>
        /// Referenz auf das Command, das uns aufgerufen hat.
        /// </summary>
        private CmdAutoMeasureBase mCmdAM;

        /// <summary>
        /// Beinhaltet Besondere Eigenschaft, Node-Beschreibung 
        /// und Zustand der Aktiviertheit der einzelnen Bemaßungsketten.
        /// </summary>
        private MeasureChainData mDatas;

        /// <summary>
        /// Beinhaltet die libellierung der einzelnen Bemaßungsketten.
        /// </summary>
        private MeasureChainName mNames;

        /// <summary>
        /// Referenz auf Node, von der alle anderen Nodes kopiert werden.
        /// </summary>
        private Node mNodeCom;

        /// <summary>
        /// Letzte gültige Breite des Dialogs.
        /// </summary>
        private int mWidth;

        /// <summary>
        /// Initialisiert die benötigten Komponenten des Dialogs.
        /// </summary>
        public AutoMeasureConfigurationDlg(CmdAutoMeasureBase cmdAM)
        {
            // Must run first, because every later step uses the tree, the tab strip and the
            // distance box created here.
            InitializeComponent();
            // Es sollen keine Buttons angezeigt auser der OK- und Cancel-Button.
            this.buttonStandardVisible = false;
            this.buttonFromStandardVisible = false;

            // The string manager must exist before InitializeNodeComponents and the column
            // captions, since both look up their texts through it.
            this.mStrMan = new StringManager();
            // Without a command the dialog opens on the first tab (tabRoof, the designer default),
            // so the template type is the one ConvertIndex returns for tab 0.
            if (cmdAM == null)
                InitializeNodeComponents(80400);
            else
            {
                // Assigned before SelectedTabIndex is changed, so tabStrip_SelectedTabChanged sees
                // a command and returns early instead of saving and reloading.
                this.mCmdAM = cmdAM;
                // With a command the tab is fixed to the command's type, so the user cannot switch
                // to another tab's configuration.
                this.tabStrip.Enabled = false;
                // The command's mType is used directly as the tab index, and ConvertIndex maps it
                // to the template type (1 gives the wall tab and 41010).
                this.tabStrip.SelectedTabIndex = cmdAM.mType;
                InitializeNodeComponents(ConvertIndex(cmdAM.mType));
            }
            // The four column captions are replaced by localized texts after the designer
            // resources have been applied; their order matches the cell indexes 0 to 3 of each
            // child node.
            this.tvMeasureChains.Columns[0].Text = mStrMan.FindStringByKey("list");
            this.tvMeasureChains.Columns[1].Text = mStrMan.FindStringByKey("links");
            this.tvMeasureChains.Columns[2].Text = mStrMan.FindStringByKey("axial");
            this.tvMeasureChains.Columns[3].Text = mStrMan.FindStringByKey("rechts");
            // Called last, so the template node and the columns are ready before the saved chains
            // are turned into tree nodes.
            this.AutoMeasureConfigurationDlg_Load();
        }

        /// <summary>
        /// Generiert die Node, von der alle anderen Nodes kopiert werden.
        /// </summary>
        private void InitializeNodeComponents(int type)
        {
            // The template holds one checkbox row per chain; each chain in the tree is a deep copy
            // of it, so changes here affect all chains added afterwards.
            this.mNodeCom = new Node();
            this.mNodeCom.CheckBoxStyle = eCheckBoxStyle.CheckBox;
            this.mNodeCom.CheckBoxVisible = true;

            // Every type starts with two child rows; type 80400 appends two more further down.
            this.mNodeCom.Nodes.Add(new Node());
            this.mNodeCom.Nodes.Add(new Node());

            switch (type)
            {
                case 10008:
                case 80400:
                    // Only the two starting children get cells here; the children added later for
                    // 80400 keep their single text cell.
                    foreach (Node node in this.mNodeCom.Nodes)
                    {
                        // Adds three cells to the existing text cell, so each row has four cells
                        // matching the four columns.
                        for (int i = 1; i != 4; i++)
                        {
                            node.Cells.Add(new Cell());
                        }
                        // Cell 1 (the left column) is checked by default.
                        node.Cells[1].Checked = true;
                    }
                    if (type == 80400)
                    {
                        // These two rows are added after the cell loop, so they have one cell
                        // each; InitMeasureLists handles such rows separately.
                        this.mNodeCom.Nodes.Add(new Node());
                        this.mNodeCom.Nodes.Add(new Node());
                        this.mNodeCom.Nodes[0].Text = mStrMan.FindStringByKey("Sparren");
                        this.mNodeCom.Nodes[1].Text = mStrMan.FindStringByKey("Collars");
                        this.mNodeCom.Nodes[2].Text = mStrMan.FindStringByKey("RoofEdges");
                        this.mNodeCom.Nodes[3].Text = mStrMan.FindStringByKey("PurlinIPs");
                    }
                    else
                    {
                        this.mNodeCom.Nodes[0].Text = mStrMan.FindStringByKey("Sparren");
                        this.mNodeCom.Nodes[1].Text = mStrMan.FindStringByKey("Waende");
                    }
                    break;

                case 41010:
                    // For 41010 the rows get no extra cells, so each has only its text cell.
                    this.mNodeCom.Nodes[0].Text = mStrMan.FindStringByKey("Windows/Doors");
                    this.mNodeCom.Nodes[1].Text = mStrMan.FindStringByKey("WallEdges");
                    break;

                // An unknown type, such as the -1 from ConvertIndex, leaves the two rows without
                // text and without extra cells.
                default:
                    break;
            }

            // Einstellen optischer Merkmale der Nodes.
            for (int i = 0; i != this.mNodeCom.Nodes.Count; i++)
            {
                // Runs over the children present now, so it also covers the two rows appended for
                // 80400.
                foreach (Cell cell in this.mNodeCom.Nodes[i].Cells)
                {
                    cell.CheckBoxStyle = eCheckBoxStyle.CheckBox;
                    cell.CheckBoxVisible = true;
                }
            }

            // The first row of every new chain starts checked.
            this.mNodeCom.Nodes[0].Checked = true;
        }

        /// <summary>
        /// Konvertiert den Index des MeasureTypes in den Index des Tabs
        /// </summary>
        /// <param name="typeIndex">MeasureType</param>
        /// <returns>Index des Tabs</returns>
        private int ConvertIndex(int typeIndex)
        {
            // Maps the tab index (0 roof, 1 wall, 2 purlin in tab order) to the measure type used
            // by InitializeNodeComponents.
            switch (typeIndex)
            {
                case 0:
                    return 80400;
                case 1:
                    return 41010;
                case 2:
                    return 10008;
                default:
                    return -1;
            }

        }

        /// <summary>
        /// Generiert die Nodes mit gespeicherten Daten die im TreeView die
        /// Bemaßungsketten darstellen.
        /// </summary>
        private void BuildTreeViewMeasureChains()
        {
            try
            {
                // Adds one node per saved int entry; mDatas must already have been deserialized by
                // AutoMeasureConfigurationDlg_Load.
                for (int i = 0; i != this.mDatas.mMeasureDataList.Count; i++)
                {
                    // Slot 0 holds the null-reference flag, which decides which of the two chain
                    // kinds is created.
                    Node node = AddMeasureChainNode(this.mDatas[i, 0]);

                    // Slot 1 holds whether the chain itself is checked.
                    node.Checked = this.mDatas[i, 1];
                    foreach (Node child in node.Nodes)
                    {
                        for (int j = 0; j != child.Cells.Count; j++)
                        {
                            // Each child takes four slots starting at slot 2; for example, child 1
                            // cell 2 reads slot 1*4+2+2 = 8. The same layout is written by
                            // InitMeasureLists.
                            child.Cells[j].Checked = this.mDatas[i, child.Index * 4 + j + 2];
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure stops the rebuild and is only logged, so the tree keeps the chains
                // added up to that point.
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Ausfüllt die <paramref name="datas"/> und <paramref name="names"/> mit den Daten 
        /// und Namen aus den Nodes.
        /// </summary>
        private void InitMeasureLists(ref MeasureChainData datas, ref MeasureChainName names)
        {
            try
            {
                // The lists are created fresh, so the result reflects only what the tree currently
                // shows.
                datas.mMeasureDataList = new List<int>();
                names.mMeasureNameList = new List<string>();
                foreach (Node node in this.tvMeasureChains.Nodes)
                {
                    names.mMeasureNameList.Add(node.Text);
                    // Each chain gets one int entry set to 0, which the two-argument indexer then
                    // fills through its slot numbers.
                    datas.mMeasureDataList.Add(0);

                    // Beinhaltet, ob es sich hierbei um eine Nullreferenzbemaßungskette handelt.
                    datas[node.Index, 0] = node.Name == "1";

                    // Initialisiert Wert für die aktuelle Bemaßungskette.
                    datas[node.Index, 1] = node.Checked;

                    foreach (Node child in node.Nodes)
                    {
                        for (int j = 0; j != child.Cells.Count; j++)
                        {
                            // Beinhaltet Checkbox-Werte für jede Bemaßungskette.
                            datas[node.Index, child.Index * 4 + j + 2] = child.Cells[j].Checked;
                        }
                        // A row with only its text cell gets the slot of cell 2 set to true; for
                        // example, child 2 sets slot 2*4+4 = 12, the axial column.
                        if (child.Cells.Count == 1)
                        {
                            datas[node.Index, child.Index * 4 + 4] = true;
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                // An exception here leaves the lists partly filled, and SaveData still goes on to
                // use them.
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Generiert einen neue Bemaßungskette und fügt diese TreeView hinzu.
        /// </summary>
        /// <param name="isNullRef">Ist es eine Nullreferenzbemaßungsklette?</param>
        /// <returns>Generierter Node</returns>
        private Node AddMeasureChainNode(bool isNullRef)
        {
            try
            {
                // A deep copy gives each chain its own children and cells, so checking a box in
                // one chain does not change the template or other chains.
                Node node = this.mNodeCom.DeepCopy();

                // Legens eine der zwei möglich standard Typen der Bemaßungsketten als Namen fest,
                // so kann er später nicht mehr geändert werden.
                if (isNullRef)
                {
                    // Marks the chain as null-reference through Name, which InitMeasureLists reads
                    // back; the display text can be renamed by the user, but Name cannot.
                    node.Name = "1";
                    node.Text = this.mStrMan.FindStringByKey("MeasureChain0");
                }
                else
                    node.Text = this.mStrMan.FindStringByKey("MeasureChain");

                this.tvMeasureChains.Nodes.Add(node);

                return node;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                // Callers must handle null; BuildTreeViewMeasureChains reads properties of the
                // result right away, and that exception is caught by its own handler.
                return null;
            }
        }

        /// <summary>
        /// Lädt die Daten <see cref="MeasureChainData"/> sowie die Namen 
        /// <see cref="MeasureChainName"/> aus der XML-Datei.
        /// </summary>
        private void AutoMeasureConfigurationDlg_Load()
        {
            MeasureChainData datas;
            MeasureChainName names;
            FileStream fs = null;

            try
            {
                // Holt sich die Daten.
                XmlSerializer dataSerializer = new XmlSerializer(typeof(MeasureChainData));
                // The file path depends on the selected tab, so the tab must be set before this
                // method is called.
                fs = new FileStream(MeasureChainData.GetXmlFilePath(this.tabStrip.SelectedTabIndex)
                    , FileMode.Open);
                datas = (MeasureChainData)dataSerializer.Deserialize(fs);
                // Closed here so the variable can be reused for the names file; the finally block
                // closes only the stream it holds last.
                fs.Close();

                // Holt sich die Namen.
                XmlSerializer nameSerializer = new XmlSerializer(typeof(MeasureChainName));
                fs = new FileStream(MeasureChainName.GetXmlFilePath(this.tabStrip.SelectedTabIndex)
                    , FileMode.Open);
                names = (MeasureChainName)nameSerializer.Deserialize(fs);

                // Fields are assigned only after both files have been read, so a failure on either
                // file leaves them as they were and skips the rebuild.
                this.mDatas = datas;
                this.mNames = names;
                this.BuildTreeViewMeasureChains();
                // The distance is restored only when both files load.
                this.dbDist.dValue = datas.mDistance;
            }
            catch (Exception ex)
            {
                // A missing or unreadable file is only logged, and the tree stays empty for this
                // tab.
                Globals.AddError(ex);
            }
            finally
            {
                if (fs != null)
                    fs.Close();
            }
        }

        /// <summary>
        /// Speichert die Daten sowie die Namen in die XML-Datei.
        /// </summary>
        private void SaveData(int arg)
        {
            StreamWriter sw = null;

            try
            {
                // New objects are filled from the tree, so saving never depends on what was
                // loaded.
                MeasureChainData datas = new MeasureChainData();
                MeasureChainName names = new MeasureChainName();
                this.InitMeasureLists(ref datas, ref names);
                datas.mDistance = this.dbDist.dValue;

                // When a command is present and its step is not 1, the data goes straight to the
                // command, which recomputes its measure points, and no file is written.
                if (this.mCmdAM != null && this.mCmdAM.step != 1)
                {
                    this.mCmdAM.mMeasureChainData = datas;
                    this.mCmdAM.GetMeasurePoints(false);
                }
                else
                {
                    // Speichert die Daten.
                    XmlSerializer dataSerializer = new XmlSerializer(typeof(MeasureChainData));
                    // The false argument overwrites the file rather than appending to it; arg
                    // selects the tab's file, which can differ from the current tab during a tab
                    // switch.
                    sw = new StreamWriter(MeasureChainData.GetXmlFilePath(arg), false);
                    dataSerializer.Serialize(sw, datas);
                    sw.Close();

                    // Speichert die Namen.
                    XmlSerializer nameSerialzer = new XmlSerializer(typeof(MeasureChainName));
                    sw = new StreamWriter(MeasureChainName.GetXmlFilePath(arg), false);
                    nameSerialzer.Serialize(sw, names);
                }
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
        }

        #region Überladene Methoden

        protected override void FormIsClosing()
        {
            base.FormIsClosing();

            // Saving happens only when the dialog was confirmed; cancelling discards the tree's
            // edits for the current tab.
            if (this.isOK)
                this.SaveData(this.tabStrip.SelectedTabIndex);
        }

        #endregion

        #region Eventhandler

        /// <summary>
        /// Reaktion auf <see cref="EventArgs"> beim Drücken des Buttons "btnInsertMC". Eine neue
        /// Bremaßungskette wird generiert.
        /// </summary>
        private void btnInsertMC_Click(object sender, EventArgs e)
        {
            this.AddMeasureChainNode(false);
        }

        /// <summary>
        /// Reaktion auf <see cref="EventArgs"> beim Drücken des Buttons "btnInsertNullRefMC". Eine
        /// neue Bremaßungskette wird generiert.
        /// </summary>
        private void btnInsertNullRefMC_Click(object sender, EventArgs e)
        {
            this.AddMeasureChainNode(true);
        }

        /// <summary>
        /// Entfernt beim Drücken der Entf-Taste den ausgewählten Knoten.
        /// </summary>
        private void tvMeasureChains_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                // Only nodes that are not at level 2 are removed when Delete is pressed.
                if (this.tvMeasureChains.SelectedNode != null &&
                    this.tvMeasureChains.SelectedNode.Level != 2)
                    this.tvMeasureChains.Nodes.Remove(this.tvMeasureChains.SelectedNode);
            }
        }

        /// <summary>
        /// Reaktion auf <see cref="MouseEventArgs"> beim Klicken mit der rechten Maustaste auf
        /// TreeView. Contextmenü wird angezeigt.
        /// </summary>
        private void tvMeasureChains_MouseUp(object sender, MouseEventArgs e)
        {
            if (this.tvMeasureChains.SelectedNode == null)
                return;

            if (e.Button == MouseButtons.Right)
            {
                // Rename and Delete in the context menu are offered only for chain nodes at level
                // 0, not for their rows.
                if (this.tvMeasureChains.SelectedNode.Level != 0)
                {
                    this.contextMenuStripTreeView.Items[0].Enabled = false;
                    this.contextMenuStripTreeView.Items[1].Enabled = false;
                }
                else
                {
                    this.contextMenuStripTreeView.Items[0].Enabled = true;
                    this.contextMenuStripTreeView.Items[1].Enabled = true;
                }
            }
            else
            {
                // With any other button, cell editing is turned on only when a chain node is
                // selected, so only chain names can be edited in place.
                if (this.tvMeasureChains.SelectedNode.Level != 0)
                    this.tvMeasureChains.CellEdit = false;
                else
                    this.tvMeasureChains.CellEdit = true;
            }
        }

        /// <summary>
        /// Event wird ausgelöst, wenn im Contextmenü "Umbenennen" gewählt wird - Sorgt dafür das
        /// die Bemaßungskette umbenannt werden kann.
        /// </summary>
        private void umbenennenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // A null SelectedNode throws here; the catch block logs it.
                if (this.tvMeasureChains.SelectedNode.Level == 0)
                {
                    this.tvMeasureChains.CellEdit = true;
                    this.tvMeasureChains.SelectedNode.BeginEdit();
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Event wird ausgelöst, wenn im Contextmenü "Löschen" gewählt wird - Sorgt dafür das
        /// die Bemaßungskette gelöscht werden kann.
        /// </summary>
        private void löschenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Removes the node from the top-level collection, which holds the chains.
            this.tvMeasureChains.Nodes.Remove(this.tvMeasureChains.SelectedNode);
        }

        /// <summary>
        /// Bei der Änderung der Breite des Dialogs wird die Breite der Spalte im Treeview mit 
        /// angepasst, somit wirkt es von außen so als wäre die erste Spalte immer im Treeview.
        /// </summary>
        private void AutoMeasureConfigurationDlg_Resize(object sender, EventArgs e)
        {
            // Adds the width change since mWidth to both the tree and its first column; for
            // example, mWidth 400 and width 420 make both 20 pixels wider, while the checkbox
            // columns keep 38.
            this.tvMeasureChains.Width += this.Size.Width - this.mWidth;
            this.tvMeasureChains.Columns[0].Width.Absolute += this.Size.Width - this.mWidth;
        }

        /// <summary>
        /// Wird aufgerufen sobald die Anpassung der Size beginnt. Beinhaltet die Breite bevor
        /// die Size angepasst wurde.
        /// </summary>
        private void AutoMeasureConfigurationDlg_ResizeBegin(object sender, EventArgs e)
        {
            // Records the width at the start of a resize, as the base for the Resize handler.
            this.mWidth = this.Size.Width;
        }

        /// <summary>
        /// Wird aufgerufen sobald die Anpassung der Size fertig ist. Beinhaltet die Breite
        /// nachdem die Size angepasst wurde.
        /// </summary>
        private void AutoMeasureConfigurationDlg_ResizeEnd(object sender, EventArgs e)
        {
            // Stores the final width as the base for the next resize.
            this.mWidth = this.Size.Width;
        }

        /// <summary>
        /// Persists the previously shown tab and reloads the tree for the newly selected tab.
        /// </summary>
        private void tabStrip_SelectedTabChanged(object sender, TabStripTabChangedEventArgs e)
        {
            // With a command the tab strip is disabled, and setting the tab in the constructor
            // must not save or reload.
            if (this.mCmdAM != null)
                return;

            // Speichert zuletzt angezeigten Tab
            this.SaveData(this.tabStrip.Tabs.IndexOf(e.OldTab));
            // The tree is cleared before the rebuild; otherwise the new tab's chains would be
            // appended after the old ones.
            this.tvMeasureChains.Nodes.Clear();

            // Startet neu
            this.InitializeNodeComponents(this.ConvertIndex(this.tabStrip.SelectedTabIndex));
            // Loads from the files of the new tab, which SelectedTabIndex already points to.
            this.AutoMeasureConfigurationDlg_Load();
        }
        #endregion

        #region Vom Windows Form Designer generierter Code

        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private IContainer components = null;

        private System.Windows.Forms.ContextMenuStrip contextMenuStripTreeView;
        private System.Windows.Forms.ToolStripMenuItem umbenennenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem löschenToolStripMenuItem;
        /// <summary>
        /// Top-level nodes are chains and their children are checkbox rows; the four columns set
        /// here match the four cells per row.
        /// </summary>
        private DevComponents.AdvTree.AdvTree tvMeasureChains;
        private DevComponents.AdvTree.NodeConnector nodeConnector1;
        private DevComponents.DotNetBar.ElementStyle elementStyle1;
        private ButtonX btnInsertMC;
        private ButtonX btnInsertNullRefMC;
        private LabelX labelX3;
        /// <summary>
        /// Holds the distance that SaveData writes to mDistance and
        /// AutoMeasureConfigurationDlg_Load restores.
        /// </summary>
        protected DoubleBox dbDist;
        private DevComponents.AdvTree.ColumnHeader columnTree;
        private DevComponents.AdvTree.ColumnHeader columnLeft;
        private DevComponents.AdvTree.ColumnHeader columnMiddle;
        private DevComponents.AdvTree.ColumnHeader columnRight;
        /// <summary>
        /// The selected tab index picks both the template type (through ConvertIndex) and the XML
        /// files to read and write.
        /// </summary>
        private TabStrip tabStrip;
        private TabItem tabRoof;
        private TabItem tabWall;
        private GroupPanel groupPanel1;
        private ExpandablePanel expandablePanel1;
        private TabItem tabPurlin;

        /// <summary>
        /// Die verwendeten Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; the dialog's own fields own no
            // disposable resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AutoMeasureConfigurationDlg));
            contextMenuStripTreeView = new System.Windows.Forms.ContextMenuStrip(components);
            umbenennenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            löschenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            btnInsertNullRefMC = new ButtonX();
            btnInsertMC = new ButtonX();
            tvMeasureChains = new AdvTree();
            columnTree = new DevComponents.AdvTree.ColumnHeader();
            columnLeft = new DevComponents.AdvTree.ColumnHeader();
            columnMiddle = new DevComponents.AdvTree.ColumnHeader();
            columnRight = new DevComponents.AdvTree.ColumnHeader();
            nodeConnector1 = new NodeConnector();
            elementStyle1 = new ElementStyle();
            labelX3 = new LabelX();
            dbDist = new DoubleBox();
            tabStrip = new TabStrip();
            tabPurlin = new TabItem(components);
            tabRoof = new TabItem(components);
            tabWall = new TabItem(components);
            groupPanel1 = new GroupPanel();
            expandablePanel1 = new ExpandablePanel();
            contextMenuStripTreeView.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)tvMeasureChains).BeginInit();
            groupPanel1.SuspendLayout();
            expandablePanel1.SuspendLayout();
            SuspendLayout();
            // 
            // contextMenuStripTreeView
            // 
            contextMenuStripTreeView.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            umbenennenToolStripMenuItem,
            löschenToolStripMenuItem});
            contextMenuStripTreeView.Name = "contextMenuStripTreeView";
            resources.ApplyResources(contextMenuStripTreeView, "contextMenuStripTreeView");
            // 
            // umbenennenToolStripMenuItem
            // 
            umbenennenToolStripMenuItem.Name = "umbenennenToolStripMenuItem";
            resources.ApplyResources(umbenennenToolStripMenuItem, "umbenennenToolStripMenuItem");
            umbenennenToolStripMenuItem.Click += new System.EventHandler(umbenennenToolStripMenuItem_Click);
            // 
            // löschenToolStripMenuItem
            // 
            löschenToolStripMenuItem.Name = "löschenToolStripMenuItem";
            resources.ApplyResources(löschenToolStripMenuItem, "löschenToolStripMenuItem");
            löschenToolStripMenuItem.Click += new System.EventHandler(löschenToolStripMenuItem_Click);
            // 
            // btnInsertNullRefMC
            // 
            btnInsertNullRefMC.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            btnInsertNullRefMC.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            resources.ApplyResources(btnInsertNullRefMC, "btnInsertNullRefMC");
            btnInsertNullRefMC.Name = "btnInsertNullRefMC";
            btnInsertNullRefMC.Click += new System.EventHandler(btnInsertNullRefMC_Click);
            // 
            // btnInsertMC
            // 
            btnInsertMC.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            btnInsertMC.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            resources.ApplyResources(btnInsertMC, "btnInsertMC");
            btnInsertMC.Name = "btnInsertMC";
            btnInsertMC.Click += new System.EventHandler(btnInsertMC_Click);
            // 
            // tvMeasureChains
            // 
            tvMeasureChains.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            tvMeasureChains.AllowDrop = true;
            tvMeasureChains.BackColor = System.Drawing.SystemColors.Window;
            // 
            // 
            // 
            tvMeasureChains.BackgroundStyle.Class = "TreeBorderKey";
            tvMeasureChains.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            tvMeasureChains.Columns.Add(columnTree);
            tvMeasureChains.Columns.Add(columnLeft);
            tvMeasureChains.Columns.Add(columnMiddle);
            tvMeasureChains.Columns.Add(columnRight);
            tvMeasureChains.ContextMenuStrip = contextMenuStripTreeView;
            resources.ApplyResources(tvMeasureChains, "tvMeasureChains");
            tvMeasureChains.DragDropEnabled = false;
            tvMeasureChains.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            tvMeasureChains.Name = "tvMeasureChains";
            tvMeasureChains.NodesConnector = nodeConnector1;
            tvMeasureChains.NodeStyle = elementStyle1;
            tvMeasureChains.PathSeparator = ";";
            tvMeasureChains.Styles.Add(elementStyle1);
            tvMeasureChains.KeyUp += new System.Windows.Forms.KeyEventHandler(tvMeasureChains_KeyUp);
            tvMeasureChains.MouseUp += new System.Windows.Forms.MouseEventHandler(tvMeasureChains_MouseUp);
            // 
            // columnTree
            // 
            columnTree.Name = "columnTree";
            columnTree.SortingEnabled = false;
            resources.ApplyResources(columnTree, "columnTree");
            columnTree.Width.Absolute = 180;
            // 
            // columnLeft
            // 
            columnLeft.Name = "columnLeft";
            columnLeft.SortingEnabled = false;
            resources.ApplyResources(columnLeft, "columnLeft");
            columnLeft.Width.Absolute = 38;
            // 
            // columnMiddle
            // 
            columnMiddle.Name = "columnMiddle";
            columnMiddle.SortingEnabled = false;
            resources.ApplyResources(columnMiddle, "columnMiddle");
            columnMiddle.Width.Absolute = 38;
            // 
            // columnRight
            // 
            columnRight.Name = "columnRight";
            columnRight.SortingEnabled = false;
            resources.ApplyResources(columnRight, "columnRight");
            columnRight.Width.Absolute = 38;
            // 
            // nodeConnector1
            // 
            nodeConnector1.LineColor = System.Drawing.SystemColors.ControlText;
            // 
            // elementStyle1
            // 
            elementStyle1.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            elementStyle1.Name = "elementStyle1";
            elementStyle1.TextColor = System.Drawing.SystemColors.ControlText;
            // 
            // labelX3
            // 
            labelX3.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(labelX3, "labelX3");
            labelX3.Name = "labelX3";
            labelX3.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // dbDist
            // 
            dbDist.CreateMeasureText = true;
            dbDist.decimalPlaces = 0;
            dbDist.dValue = 0D;
            dbDist.ForeColor = System.Drawing.SystemColors.WindowText;
            resources.ApplyResources(dbDist, "dbDist");
            dbDist.MeasureTyp = DoubleEdit.eMeasureTyp.svlist;
            dbDist.Name = "dbDist";
            // 
            // tabStrip
            // 
            tabStrip.AutoSelectAttachedControl = true;
            tabStrip.CanReorderTabs = false;
            tabStrip.CloseButtonVisible = false;
            tabStrip.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(tabStrip, "tabStrip");
            tabStrip.Name = "tabStrip";
            tabStrip.SelectedTab = tabRoof;
            tabStrip.SelectedTabFont = new Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            tabStrip.Style = DevComponents.DotNetBar.eTabStripStyle.VS2005;
            tabStrip.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
            tabStrip.Tabs.Add(tabRoof);
            tabStrip.Tabs.Add(tabWall);
            tabStrip.Tabs.Add(tabPurlin);
            tabStrip.SelectedTabChanged += tabStrip_SelectedTabChanged;
            // 
            // tabPurlin
            // 
            tabPurlin.Name = "tabPurlin";
            resources.ApplyResources(tabPurlin, "tabPurlin");
            // 
            // tabRoof
            // 
            tabRoof.Name = "tabRoof";
            resources.ApplyResources(tabRoof, "tabRoof");
            // 
            // tabWall
            // 
            tabWall.Name = "tabWall";
            resources.ApplyResources(tabWall, "tabWall");
            // 
            // groupPanel1
            // 
            groupPanel1.CanvasColor = System.Drawing.SystemColors.Control;
            groupPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            groupPanel1.Controls.Add(expandablePanel1);
            groupPanel1.Controls.Add(tvMeasureChains);
            resources.ApplyResources(groupPanel1, "groupPanel1");
            groupPanel1.DrawTitleBox = false;
            groupPanel1.Name = "groupPanel1";
            // 
            // 
            // 
            groupPanel1.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            groupPanel1.Style.BackColorGradientAngle = 90;
            groupPanel1.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            groupPanel1.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            groupPanel1.Style.BorderBottomWidth = 1;
            groupPanel1.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            groupPanel1.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            groupPanel1.Style.BorderLeftWidth = 1;
            groupPanel1.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            groupPanel1.Style.BorderRightWidth = 1;
            groupPanel1.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            groupPanel1.Style.BorderTopWidth = 1;
            groupPanel1.Style.CornerDiameter = 4;
            groupPanel1.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            groupPanel1.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            groupPanel1.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            groupPanel1.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            groupPanel1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            groupPanel1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // expandablePanel1
            // 
            expandablePanel1.CanvasColor = System.Drawing.SystemColors.Control;
            expandablePanel1.CollapseDirection = DevComponents.DotNetBar.eCollapseDirection.TopToBottom;
            expandablePanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            expandablePanel1.Controls.Add(btnInsertNullRefMC);
            expandablePanel1.Controls.Add(dbDist);
            expandablePanel1.Controls.Add(btnInsertMC);
            expandablePanel1.Controls.Add(labelX3);
            resources.ApplyResources(expandablePanel1, "expandablePanel1");
            expandablePanel1.ExpandButtonVisible = false;
            expandablePanel1.Name = "expandablePanel1";
            // 
            // 
            // 
            expandablePanel1.Style.Alignment = System.Drawing.StringAlignment.Center;
            expandablePanel1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            expandablePanel1.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            expandablePanel1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            expandablePanel1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            expandablePanel1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            expandablePanel1.Style.GradientAngle = 90;
            expandablePanel1.TitleHeight = 20;
            expandablePanel1.TitleStyle.Alignment = System.Drawing.StringAlignment.Center;
            expandablePanel1.TitleStyle.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            expandablePanel1.TitleStyle.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            expandablePanel1.TitleStyle.Border = DevComponents.DotNetBar.eBorderType.RaisedInner;
            expandablePanel1.TitleStyle.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            expandablePanel1.TitleStyle.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            expandablePanel1.TitleStyle.GradientAngle = 90;
            // 
            // AutoMeasureConfigurationDlg
            // 
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            buttonCancelVisible = true;
            buttonFromStandardVisible = true;
            buttonStandardVisible = true;
            resources.ApplyResources(this, "$this");
            Controls.Add(groupPanel1);
            Controls.Add(tabStrip);
            DoubleBuffered = true;
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "AutoMeasureConfigurationDlg";
            ResizeBegin += new System.EventHandler(AutoMeasureConfigurationDlg_ResizeBegin);
            ResizeEnd += new System.EventHandler(AutoMeasureConfigurationDlg_ResizeEnd);
            Resize += new System.EventHandler(AutoMeasureConfigurationDlg_Resize);
            Controls.SetChildIndex(tabStrip, 0);
            Controls.SetChildIndex(groupPanel1, 0);
            contextMenuStripTreeView.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)tvMeasureChains).EndInit();
            groupPanel1.ResumeLayout(false);
            expandablePanel1.ResumeLayout(false);
            expandablePanel1.PerformLayout();
            ResumeLayout(false);
        }

        #endregion //vom Windows Form-Designer generierter Code

        #endregion
    }
}
