/*
 * Builds a checkbox tree of the attributes and settings of one model node, so the user can pick
 * which of them to copy. The constructor stores the node id and prepares type-name lookups. The
 * Load handler makes that node current in the parent's NcTree, reads its machine number, layer
 * number and attribute list, and adds rows whose groups depend on the machine number. The tree's
 * AfterCheck handler passes a tick down to child rows and up to the parent row. The All and
 * Nothing buttons tick or clear every row in one pass.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MCppLink;
using System.Linq;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using BeaverDll.Common;


namespace Beaver.Forms.Edit
{
    /// <summary>
    /// Dialog based on BeaverBaseForm. It reads everything through mMdiParent's NcTree and StrMan,
    /// and it leaves the checked rows in the public atAttributes tree.
    /// </summary>
    public class CopyAttributesDlg : BeaverBaseForm
    {

        /// <summary>
        /// Five lookups, one per component type (none, plate, roundArch, steel, timber). Load asks
        /// each in turn to turn a machine number into a type label.
        /// </summary>
        private ComboBoxSuggestionProvider mSuggester1;
        private ComboBoxSuggestionProvider mSuggester2;
        private ComboBoxSuggestionProvider mSuggester3;
        private ComboBoxSuggestionProvider mSuggester4;
        private ComboBoxSuggestionProvider mSuggester5;
        /// <summary>
        /// Combo box created only so the five lookups have something to attach to. It is never
        /// added to Controls, so it does not appear on the form.
        /// </summary>
        private DevComponents.DotNetBar.Controls.ComboBoxEx comboCompType;

        /// <summary>
        /// Id of the node whose attributes are listed. It stays -1 until the constructor stores the
        /// caller's id, and Load may move it to a single client node.
        /// </summary>
        private int mSourceID = -1;

        /// <summary>
        /// The base constructor receives parent, which the code later reads as mMdiParent for
        /// StrMan and NcTree.
        /// </summary>
        public CopyAttributesDlg(MDIParent parent, int sourceID)
            : base(parent)
        {
            // InitializeComponent sets buttonFromStandardVisible to true, so the visibility
            // settings below must come after this call or they would be overwritten.
            InitializeComponent();
            mSourceID = sourceID;

            // The combo must exist before the lookups are built, because each of them is given
            // this instance.
            comboCompType = new DevComponents.DotNetBar.Controls.ComboBoxEx();

            // The lookups are built in the same order in which Load queries them, and the first
            // non-empty answer wins.
            mSuggester1 = InsertComponentDlg.CreateBeamTypComboBox(this.mMdiParent.StrMan, this.comboCompType, Commands.eComponentTyp.none);
			mSuggester2 = InsertComponentDlg.CreateBeamTypComboBox(this.mMdiParent.StrMan, this.comboCompType, Commands.eComponentTyp.plate);
			mSuggester3 = InsertComponentDlg.CreateBeamTypComboBox(this.mMdiParent.StrMan, this.comboCompType, Commands.eComponentTyp.roundArch);
			mSuggester4 = InsertComponentDlg.CreateBeamTypComboBox(this.mMdiParent.StrMan, this.comboCompType, Commands.eComponentTyp.steel);
			mSuggester5 = InsertComponentDlg.CreateBeamTypComboBox(this.mMdiParent.StrMan, this.comboCompType, Commands.eComponentTyp.timber);

            // Hides both standard buttons for this dialog. Without these two lines the values from
            // InitializeComponent would keep them visible.
            this.AsStandardButton.Visible = false;
            buttonFromStandardVisible = false;
        }

        /// <summary>
        /// Runs once when the form loads. It fills atAttributes in a fixed order: the listed
        /// attributes, the Name and type rows, a Dimension group, a group specific to the machine
        /// number, the layer row, the material row and finally the free attributes. Every NODE_
        /// call acts on the node made current here.
        /// </summary>
        private void CopyAttributesDlg_Load(object sender, System.EventArgs e)
        {
            // Whitelist of attribute names that may appear as top-level rows when they are neither
            // list attributes nor material rows.
            List<string> nameMats = new List<string>();
            nameMats.Add("Name");
            nameMats.Add("Material");
            nameMats.Add("FrameMat");
            nameMats.Add("VisuMat");
            nameMats.Add("cladLen");
            // Every later NODE_Get call reads the current node, so the source must be made current
            // first.
            this.mMdiParent.NcTree.NODE_SetAsCurrent(mSourceID);
            int machineNumer;
            int layerNumer;

            // For machine number 41010 the dialog switches to a client node in the id range 40000
            // to 40009, but only when exactly one such client exists. With zero clients or with
            // two or more, the original node stays the source.
            if (this.mMdiParent.NcTree.NODE_GetMachineNumber() == 41010)
            {
                longArrayW clientIds = this.mMdiParent.NcTree.NODE_GetClientIDs(mSourceID, 40000, 40009);
                if (clientIds.Count == 1)
                {
                    // mSourceID is overwritten, so cbAll_CheckedChanged later works on the client
                    // node as well. The client is made current again so the reads below refer to
                    // it.
                    mSourceID = clientIds.ItemVal(0);
                    this.mMdiParent.NcTree.NODE_SetAsCurrent(mSourceID);
                }
            }

            // These are read after the possible switch, so machine and layer numbers come from the
            // node that is finally used.
            machineNumer = this.mMdiParent.NcTree.NODE_GetMachineNumber();
            layerNumer = this.mMdiParent.NcTree.NODE_GetLayerNumber();
            lbTyp.Text = this.mMdiParent.NcTree.NODE_GetName();

            // Read before the loop. Only the machine numbers 30002 and 30003 use it, and only when
            // the attribute exists.
            AttributeW typ = this.mMdiParent.NcTree.NODE_AttribGet("TypName");
            // Collects attributes flagged bForList. It is added at the very end, and only if at
            // least one child was added.
            Node nodeFreeAttributes = new Node(this.mMdiParent.StrMan.FindStringByKey("FreeAttributes"));
            nodeFreeAttributes.CheckBoxVisible = true;
            AttributeW attrMat = null;
            Node nodeMat = null;
            // Starts with empty Text, so the check near the end adds a material row only if the
            // loop stored a Material or FrameMat attribute here.
            Node nodeOld = new Node();
            // Loops over the current node's attributes by index and skips null entries. Each
            // attribute becomes a row whose Tag holds the AttributeW itself, unlike the string
            // tags of the fixed rows.
            for (int i = 0; i < this.mMdiParent.NcTree.NODE_AttribCnt(); i++)
            {
                attrMat = this.mMdiParent.NcTree.NODE_AttribGet(i);
                if (attrMat != null)
                {
                    nodeMat = new Node();
                    // Chooses the row label. Name shows the node name followed by the lower-cased
                    // "Name" string. Material and FrameMat both get the "Material" label, and
                    // VisuMat is skipped before any row is made. For cladLen the label is the
                    // "Rohlaenge" text up to its first '['. Any other attribute uses its raw name.
                    if (attrMat.cName == "Name")
                        nodeMat.Text = this.mMdiParent.NcTree.NODE_GetName() + this.mMdiParent.StrMan.FindStringByKey("Name").ToLower();
                    else if (attrMat.cName == "FrameMat")
                        nodeMat.Text = this.mMdiParent.StrMan.FindStringByKey("Material");
                    else if (attrMat.cName == "Material")
                        nodeMat.Text = this.mMdiParent.StrMan.FindStringByKey("Material");
                    else if (attrMat.cName == "VisuMat")
                        continue;
                    else if (attrMat.cName == "cladLen")
                        nodeMat.Text = this.mMdiParent.StrMan.FindStringByKey("Rohlaenge").Split('[')[0];
                    else
                        nodeMat.Text = attrMat.cName;
                    // A second cell holds the value, so Cells[0] is the label and Cells[1] is the
                    // value.
                    nodeMat.Cells.Add(new Cell(attrMat.cVal));
                    nodeMat.CheckBoxVisible = true;
                    nodeMat.Tag = attrMat;
                    // List attributes always go under the free-attributes group, and their label
                    // is replaced by the raw attribute name, whatever the branch above chose.
                    if (attrMat.bForList)
                    {
                        nodeMat.Cells[0].Text = attrMat.cName;
                        nodeMat.Cells[1].Text = attrMat.cVal;
                        nodeFreeAttributes.Nodes.Add(nodeMat);
                    }
                    else if (nodeMat.Text == this.mMdiParent.StrMan.FindStringByKey("Material"))
                    {
                        // Material and FrameMat rows carry the Material label and land here. Only
                        // the last one met is kept, so with both present, the one later in the
                        // list wins.
                        nodeOld = nodeMat;
                    }
                    else 
                    {
                        // Of the whitelist, only Name and cladLen can reach this branch, because
                        // Material and FrameMat were labelled as material above and VisuMat was
                        // skipped.
                        if (nameMats.Contains(attrMat.cName))
                            atAttributes.Nodes.Add(nodeMat);
                    }
                }
            }

            // Machine numbers other than 30002, 30003, 44000, 44001 and 80400 get a general Name
            // row and, when a label is found, a component-type row.
            if (machineNumer != 30003 && machineNumer != 30002 && machineNumer != 44000 && machineNumer != 44001 && machineNumer != 80400)
            {
                Node nodeTyp = new Node(this.mMdiParent.StrMan.FindStringByKey("Name"));
                // The machine number is written to Tag here, but the assignment below replaces it,
                // so the row ends up tagged "0".
                nodeTyp.Tag = machineNumer;

                nodeTyp.Cells.Add(new Cell(this.lbTyp.Text));
                nodeTyp.CheckBoxVisible = true;
                nodeTyp.Tag = "0";

                // FindStringByKey can return an empty label. Each fixed row in this method is
                // added only when its label is non-empty, except the Ausweitung row.
                if (nodeTyp.Text != "")
                    atAttributes.Nodes.Add(nodeTyp);

                Node nodeComponentTyp = new Node(this.mMdiParent.StrMan.FindStringByKey("Bauteil-Typ"));

                // Asks the lookups in order none, plate, roundArch, steel, timber and stops at the
                // first non-empty label. Example: if only the steel lookup knows this number, the
                // first three calls return empty and the fourth supplies the value.
                string value = mSuggester1.GetValueByKey(machineNumer);
                if (value == string.Empty)
                    value = mSuggester2.GetValueByKey(machineNumer);
                if (value == string.Empty)
                    value = mSuggester3.GetValueByKey(machineNumer);
                if (value == string.Empty)
                    value = mSuggester4.GetValueByKey(machineNumer);
                if (value == string.Empty)
                    value = mSuggester5.GetValueByKey(machineNumer);

                // No row is made when none of the five lookups knows the machine number.
                if (value != string.Empty)
                {
                    Cell cell = new Cell(this.lbTyp.Text + ", " + value);
                    // The cell keeps the machine number as its Tag, and the row itself is tagged
                    // "1".
                    cell.Tag = machineNumer;
                    nodeComponentTyp.Cells.Add(cell);
                    nodeComponentTyp.CheckBoxVisible = true;
                    nodeComponentTyp.Tag = "1";

                    if (nodeComponentTyp.Text != "")
                        atAttributes.Nodes.Add(nodeComponentTyp);
                }
            }
            // Builds the Dimension row. For 44000, 80206 and 44001 it is a single row with an
            // empty value and no children. For the default case see below.
            switch (machineNumer)
            {
                case 44000:
                case 80206:
                case 44001:
                    Node nodeBraceDim = new Node(this.mMdiParent.StrMan.FindStringByKey("Dimension"));
                    nodeBraceDim.Cells.Add(new Cell(""));
                    nodeBraceDim.CheckBoxVisible = true;
                    nodeBraceDim.Tag = "2";

                    if (nodeBraceDim.Text != "")
                        atAttributes.Nodes.Add(nodeBraceDim); 
                
                    break;

                default:
                    // In the default case, machine numbers 30002, 30003, 80400 and 40000 to 40009
                    // get no Dimension row here. Window-type nodes get their own Dimension group
                    // further down.
                    if (machineNumer != 30003 && machineNumer != 30002 && machineNumer != 80400 && !(machineNumer >= 40000 && machineNumer <= 40009))
                    {
                        Node nodeDim = new Node(this.mMdiParent.StrMan.FindStringByKey("Dimension"));
                        nodeDim.Cells.Add(new Cell(this.mMdiParent.StrMan.FindStringByKey("Breite") + ", " + this.mMdiParent.StrMan.FindStringByKey("Hoehe")));
                        nodeDim.CheckBoxVisible = true;
                        nodeDim.Tag = "2";

                        Node nodeDimDtail;
                        // Machine number 10502 skips the first child, so its Dimension group holds
                        // only the Hoehe row, tagged "2".
                        switch (machineNumer)
                        {
                            case 10502:
                                break;
                            default:
                                if (machineNumer == 40007 || machineNumer == 40008)
                                    nodeDimDtail = new Node(this.mMdiParent.StrMan.FindStringByKey("thick"));
                                else
                                    nodeDimDtail = new Node(this.mMdiParent.StrMan.FindStringByKey("Breite"));
                                nodeDimDtail.Cells.Add(new Cell(""));
                                nodeDimDtail.CheckBoxVisible = true;
                                nodeDimDtail.Tag = "1";
                                nodeDim.Nodes.Add(nodeDimDtail);
                                break;
                        }

                        if (machineNumer != 40007 && machineNumer != 40008)
                        {
                            nodeDimDtail = new Node(this.mMdiParent.StrMan.FindStringByKey("Hoehe"));
                            nodeDimDtail.Cells.Add(new Cell(""));
                            nodeDimDtail.CheckBoxVisible = true;
                            nodeDimDtail.Tag = "2";
                            nodeDim.Nodes.Add(nodeDimDtail);
                            nodeDim.ExpandAll();
                        }
                        nodeDim.ExpandAll();

                        if (nodeDim.Text != "")
                        atAttributes.Nodes.Add(nodeDim);  
                    }
                    break;
            }

            // Window-type group for machine numbers 30002 and 30003. Top-level tags run from "0_1"
            // to "8", and these values overlap with the tags of other groups.
            if (machineNumer == 30003 || machineNumer == 30002)
            {
                if (typ != null)
                {
                    // Tagged "0_1" instead of "0", so this type-name row can be told apart from
                    // the general Name row, and it shows the TypName value instead of the label
                    // text.
                    Node nodeTyp = new Node(this.mMdiParent.StrMan.FindStringByKey("Name"));
                    nodeTyp.Tag = machineNumer;

                    nodeTyp.Cells.Add(new Cell(typ.cVal));
                    nodeTyp.CheckBoxVisible = true;
                    nodeTyp.Tag = "0_1";

                    if (nodeTyp.Text != "")
                        atAttributes.Nodes.Add(nodeTyp);
                }

                // Fixed rows in this group show localized summary text in their value cell, and
                // their children hold empty values.
                Node nodeWing = new Node(this.mMdiParent.StrMan.FindStringByKey("Flügel"));
                nodeWing.Cells.Add(new Cell(this.mMdiParent.StrMan.FindStringByKey("WindowWing")));
                nodeWing.CheckBoxVisible = true;
                nodeWing.Tag = "3";

                if (nodeWing.Text != "")
                    atAttributes.Nodes.Add(nodeWing);

                Node nodeAttic = new Node(this.mMdiParent.StrMan.FindStringByKey("Rahmen"));
                nodeAttic.Cells.Add(new Cell(this.mMdiParent.StrMan.FindStringByKey("Fensterbank") + ", " + this.mMdiParent.StrMan.FindStringByKey("Laibung") + ", " +
                                             this.mMdiParent.StrMan.FindStringByKey("Rahmen") + ",..."));
                nodeAttic.CheckBoxVisible = true;
                nodeAttic.Tag = "4";

                // Children of the frame row are tagged "1" to "3", and "4" is added only for
                // 30003. Two of the labels are literal text instead of FindStringByKey lookups.
                Node nodeWithleCasing = new Node(this.mMdiParent.StrMan.FindStringByKey("Rahmen"));
                nodeWithleCasing.Cells.Add(new Cell(""));
                nodeWithleCasing.CheckBoxVisible = true;
                nodeWithleCasing.Tag = "1";
                nodeAttic.Nodes.Add(nodeWithleCasing);

                nodeWithleCasing = new Node("Fensterbank");
                nodeWithleCasing.Cells.Add(new Cell(""));
                nodeWithleCasing.CheckBoxVisible = true;
                nodeWithleCasing.Tag = "2";
                nodeAttic.Nodes.Add(nodeWithleCasing);

                nodeWithleCasing = new Node("Laibung");
                nodeWithleCasing.Cells.Add(new Cell(""));
                nodeWithleCasing.CheckBoxVisible = true;
                nodeWithleCasing.Tag = "3";
                nodeAttic.Nodes.Add(nodeWithleCasing);

                if (machineNumer == 30003)
                {
                    nodeWithleCasing = new Node("Türblatt");
                    nodeWithleCasing.Cells.Add(new Cell(""));
                    nodeWithleCasing.CheckBoxVisible = true;
                    nodeWithleCasing.Tag = "4";
                    nodeAttic.Nodes.Add(nodeWithleCasing);
                }

                if (nodeAttic.Text != "")
                    atAttributes.Nodes.Add(nodeAttic);

                // The window Dimension group, tagged "5", lists Hoehe first (child "1") and Breite
                // second (child "2"). That is the reverse of the default Dimension group's order.
                Node nodeDim = new Node(this.mMdiParent.StrMan.FindStringByKey("Dimension"));
                nodeDim.Cells.Add(new Cell(this.mMdiParent.StrMan.FindStringByKey("Hoehe") + ", " + this.mMdiParent.StrMan.FindStringByKey("Breite") + " (" + this.mMdiParent.StrMan.FindStringByKey("Fenster") + ")"));
                nodeDim.CheckBoxVisible = true;
                nodeDim.Tag = "5";

                nodeWithleCasing = new Node(this.mMdiParent.StrMan.FindStringByKey("Hoehe"));
                nodeWithleCasing.Cells.Add(new Cell(""));
                nodeWithleCasing.CheckBoxVisible = true;
                nodeWithleCasing.Tag = "1";
                nodeDim.Nodes.Add(nodeWithleCasing);

                nodeWithleCasing = new Node(this.mMdiParent.StrMan.FindStringByKey("Breite"));
                nodeWithleCasing.Cells.Add(new Cell(""));
                nodeWithleCasing.CheckBoxVisible = true;
                nodeWithleCasing.Tag = "2";
                nodeDim.Nodes.Add(nodeWithleCasing);

                nodeDim.ExpandAll();

                if (nodeDim.Text != "")
                    atAttributes.Nodes.Add(nodeDim);

                // The Position group's children are radio-style. When the group is ticked,
                // atAttributes_AfterCheck ticks only the first one, Bruestungshoehe.
                Node nodePos = new Node(this.mMdiParent.StrMan.FindStringByKey("Position"));
                nodePos.Cells.Add(new Cell(""));
                nodePos.CheckBoxVisible = true;
                nodePos.Tag = "6";

                if (nodeDim.Text != "")
                atAttributes.Nodes.Add(nodePos);

                Node nodeSillHeight = new Node(this.mMdiParent.StrMan.FindStringByKey("Bruestungshoehe"));
                nodeSillHeight.Cells.Add(new Cell(""));
                nodeSillHeight.CheckBoxVisible = true;
                nodeSillHeight.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
                nodeSillHeight.Tag = "1";
                nodePos.Nodes.Add(nodeSillHeight);

                Node nodeSoldierHeight = new Node(this.mMdiParent.StrMan.FindStringByKey("Sturzhoehe"));
                nodeSoldierHeight.Cells.Add(new Cell(""));
                nodeSoldierHeight.CheckBoxVisible = true;
                nodeSoldierHeight.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
                nodeSoldierHeight.Tag = "2";
                nodePos.Nodes.Add(nodeSoldierHeight);

                nodePos.ExpandAll();

                // The summary text joins six localized labels with commas and a few empty slots.
                // Each label also becomes a child tagged "1" to "6" below.
                Node nodeExchange = new Node(this.mMdiParent.StrMan.FindStringByKey("Auswechslung"));
                nodeExchange.Cells.Add(new Cell(this.mMdiParent.StrMan.FindStringByKey("Parapet") + ", " + this.mMdiParent.StrMan.FindStringByKey("Lintel") + ", , " +
                                                                   this.mMdiParent.StrMan.FindStringByKey("LintelStandig") + ", , " + this.mMdiParent.StrMan.FindStringByKey("FillerPost") + ", " +
                                                                   this.mMdiParent.StrMan.FindStringByKey("SideColumns") + ", , " + this.mMdiParent.StrMan.FindStringByKey("SideStandParapet")));
                nodeExchange.CheckBoxVisible = true;
                nodeExchange.Tag = "7";

                nodeWithleCasing = new Node(this.mMdiParent.StrMan.FindStringByKey("Parapet"));
                nodeWithleCasing.Cells.Add(new Cell(""));
                nodeWithleCasing.CheckBoxVisible = true;
                nodeWithleCasing.Tag = "1";
                nodeExchange.Nodes.Add(nodeWithleCasing);

                nodeWithleCasing = new Node(this.mMdiParent.StrMan.FindStringByKey("Lintel"));
                nodeWithleCasing.Cells.Add(new Cell(""));
                nodeWithleCasing.CheckBoxVisible = true;
                nodeWithleCasing.Tag = "2";
                nodeExchange.Nodes.Add(nodeWithleCasing);

                nodeWithleCasing = new Node(this.mMdiParent.StrMan.FindStringByKey("LintelStandig"));
                nodeWithleCasing.Cells.Add(new Cell(""));
                nodeWithleCasing.CheckBoxVisible = true;
                nodeWithleCasing.Tag = "3";
                nodeExchange.Nodes.Add(nodeWithleCasing);

                nodeWithleCasing = new Node(this.mMdiParent.StrMan.FindStringByKey("FillerPost"));
                nodeWithleCasing.Cells.Add(new Cell(""));
                nodeWithleCasing.CheckBoxVisible = true;
                nodeWithleCasing.Tag = "4";
                nodeExchange.Nodes.Add(nodeWithleCasing);

                nodeWithleCasing = new Node(this.mMdiParent.StrMan.FindStringByKey("SideColumns"));
                nodeWithleCasing.Cells.Add(new Cell(""));
                nodeWithleCasing.CheckBoxVisible = true;
                nodeWithleCasing.Tag = "5";
                nodeExchange.Nodes.Add(nodeWithleCasing);

                nodeWithleCasing = new Node(this.mMdiParent.StrMan.FindStringByKey("SideStandParapet"));
                nodeWithleCasing.Cells.Add(new Cell(""));
                nodeWithleCasing.CheckBoxVisible = true;
                nodeWithleCasing.Tag = "6";
                nodeExchange.Nodes.Add(nodeWithleCasing);

                if (nodeExchange.Text != "")
                    atAttributes.Nodes.Add(nodeExchange);


                // Unlike the other fixed rows, this one is added without checking for an empty
                // label.
                Node nodeExtension = new Node(this.mMdiParent.StrMan.FindStringByKey("Ausweitung"));
                nodeExtension.Cells.Add(new Cell(""));
                nodeExtension.CheckBoxVisible = true;
                nodeExtension.Tag = "8";
                atAttributes.Nodes.Add(nodeExtension);
            }

            else if (machineNumer == 44000 || machineNumer == 80206)
            {
                // Group for machine numbers 44000 and 80206. Together with the Dimension row
                // tagged "2", it uses the tags "3" to "8".
                Node nodersterneAbstand = new Node(this.mMdiParent.StrMan.FindStringByKey("Abst-Latte"));
                nodersterneAbstand.Cells.Add(new Cell(""));
                nodersterneAbstand.CheckBoxVisible = true;
                nodersterneAbstand.Tag = "3";

                if (nodersterneAbstand.Text != "")
                    atAttributes.Nodes.Add(nodersterneAbstand);

                // ExpandAll is called before any children are added, so whether the group opens
                // depends on the tree control.
                Node nodePosWall = new Node(this.mMdiParent.StrMan.FindStringByKey("Position"));
                nodePosWall.Cells.Add(new Cell(""));
                nodePosWall.CheckBoxVisible = true;
                nodePosWall.Tag = "4";
                nodePosWall.ExpandAll();

                Node nodePosWallNodes = new Node(this.mMdiParent.StrMan.FindStringByKey("Grundmass"));
                nodePosWallNodes.Cells.Add(new Cell(""));
                nodePosWallNodes.CheckBoxVisible = true;
                // The three Position children are radio-style and tagged from "0" to "2". A tick
                // on the group selects Grundmass, the first of them.
                nodePosWallNodes.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
                nodePosWallNodes.Tag = "0";
                nodePosWall.Nodes.Add(nodePosWallNodes);

                nodePosWallNodes = new Node(this.mMdiParent.StrMan.FindStringByKey("Durchgangshoehe"));
                nodePosWallNodes.Cells.Add(new Cell(""));
                nodePosWallNodes.CheckBoxVisible = true;
                nodePosWallNodes.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
                nodePosWallNodes.Tag = "1";
                nodePosWall.Nodes.Add(nodePosWallNodes);

                nodePosWallNodes = new Node(this.mMdiParent.StrMan.FindStringByKey("Bruestungshoehe"));
                nodePosWallNodes.Cells.Add(new Cell(""));
                nodePosWallNodes.CheckBoxVisible = true;
                nodePosWallNodes.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
                nodePosWallNodes.Tag = "2";
                nodePosWall.Nodes.Add(nodePosWallNodes);

                if (nodePosWall.Text != "")
                    atAttributes.Nodes.Add(nodePosWall);

                Node nodeTenon = new Node(this.mMdiParent.StrMan.FindStringByKey("Zapfenverbinder"));
                nodeTenon.Cells.Add(new Cell(""));
                nodeTenon.CheckBoxVisible = true;
                nodeTenon.Tag = "5";

                if (nodeTenon.Text != "")
                    atAttributes.Nodes.Add(nodeTenon);

                Node nodeTrimmer = new Node(this.mMdiParent.StrMan.FindStringByKey("Trimmer"));
                nodeTrimmer.Cells.Add(new Cell(""));
                nodeTrimmer.CheckBoxVisible = true;
                nodeTrimmer.Tag = "6";

                if (nodeTrimmer.Text != "")
                    atAttributes.Nodes.Add(nodeTrimmer);

                Node nodeWood = new Node(this.mMdiParent.StrMan.FindStringByKey("Fuellholz"));
                nodeWood.Cells.Add(new Cell(""));
                nodeWood.CheckBoxVisible = true;
                nodeWood.Tag = "7";

                if (nodeWood.Text != "")
                    atAttributes.Nodes.Add(nodeWood);

                Node nodeMakro = new Node(this.mMdiParent.StrMan.FindStringByKey("Makro"));
                nodeMakro.Cells.Add(new Cell(""));
                nodeMakro.CheckBoxVisible = true;
                nodeMakro.Tag = "8";

                if (nodeMakro.Text != "")
                    atAttributes.Nodes.Add(nodeMakro);
            }

            else if (machineNumer == 44001)
            {
                // Group for machine number 44001, with tags "5" to "9". Each label joins two
                // localized strings with a space.
                Node nodeTenon = new Node(this.mMdiParent.StrMan.FindStringByKey("Zapfenverbinder"));
                nodeTenon.Cells.Add(new Cell(""));
                nodeTenon.CheckBoxVisible = true;
                nodeTenon.Tag = "5";

                if (nodeTenon.Text != "")
                    atAttributes.Nodes.Add(nodeTenon); 

                // Tag "6" here pairs "Trimmer" with "Sparrenlage", while 44000 uses "6" for a
                // plain "Trimmer" row. The same tag does not mean the same row across machine
                // groups.
                Node nodeTrimmerTotalSunk = new Node(this.mMdiParent.StrMan.FindStringByKey("Trimmer") + " " + this.mMdiParent.StrMan.FindStringByKey("Sparrenlage"));
                nodeTrimmerTotalSunk.Cells.Add(new Cell(""));
                nodeTrimmerTotalSunk.CheckBoxVisible = true;
                nodeTrimmerTotalSunk.Tag = "6";

                if (nodeTrimmerTotalSunk.Text != "")
                    atAttributes.Nodes.Add(nodeTrimmerTotalSunk); 

                Node nodeTrimmerHeaderSunk = new Node(this.mMdiParent.StrMan.FindStringByKey("Trimmer") + " " + this.mMdiParent.StrMan.FindStringByKey("Zangenlage"));
                nodeTrimmerHeaderSunk.Cells.Add(new Cell(""));
                nodeTrimmerHeaderSunk.CheckBoxVisible = true;
                nodeTrimmerHeaderSunk.Tag = "7";

                if (nodeTrimmerHeaderSunk.Text != "")
                    atAttributes.Nodes.Add(nodeTrimmerHeaderSunk); 

                Node nodePurlinSunk = new Node(this.mMdiParent.StrMan.FindStringByKey("Fuellholz") + " " + this.mMdiParent.StrMan.FindStringByKey("Sparrenlage"));
                nodePurlinSunk.Cells.Add(new Cell(""));
                nodePurlinSunk.CheckBoxVisible = true;
                nodePurlinSunk.Tag = "8";

                if (nodePurlinSunk.Text != "")
                    atAttributes.Nodes.Add(nodePurlinSunk);

                Node nodePurlinHeaderSunk = new Node(this.mMdiParent.StrMan.FindStringByKey("Fuellholz") + " " + this.mMdiParent.StrMan.FindStringByKey("Zangenlage"));
                nodePurlinHeaderSunk.Cells.Add(new Cell(""));
                nodePurlinHeaderSunk.CheckBoxVisible = true;
                nodePurlinHeaderSunk.Tag = "9";

                if (nodePurlinHeaderSunk.Text != "")
                    atAttributes.Nodes.Add(nodePurlinHeaderSunk); 
            }

            else if (machineNumer == 80400)  // roof
            {
                // Group for machine number 80400, with tags "3" to "6". All its rows are flat,
                // with empty values.
                Node nodeBrick = new Node(this.mMdiParent.StrMan.FindStringByKey("Ziegel"));
                nodeBrick.Cells.Add(new Cell(""));
                nodeBrick.CheckBoxVisible = true;
                nodeBrick.Tag = "3";

                if (nodeBrick.Text != "")
                    atAttributes.Nodes.Add(nodeBrick);

                Node nodeBrickRows = new Node(this.mMdiParent.StrMan.FindStringByKey("RoofLayDef"));
                nodeBrickRows.Cells.Add(new Cell(""));
                nodeBrickRows.CheckBoxVisible = true;
                nodeBrickRows.Tag = "4";

                if (nodeBrickRows.Text != "")
                    atAttributes.Nodes.Add(nodeBrickRows);

                Node nodeBattenDefinition = new Node(this.mMdiParent.StrMan.FindStringByKey("Lattungsparameter"));
                nodeBattenDefinition.Cells.Add(new Cell(""));
                nodeBattenDefinition.CheckBoxVisible = true;
                nodeBattenDefinition.Tag = "5";

                if (nodeBattenDefinition.Text != "")
                    atAttributes.Nodes.Add(nodeBattenDefinition);

                Node nodeEaveHeader = new Node(this.mMdiParent.StrMan.FindStringByKey("Traufbohle"));
                nodeEaveHeader.Cells.Add(new Cell(""));
                nodeEaveHeader.CheckBoxVisible = true;
                nodeEaveHeader.Tag = "6";

                if (nodeEaveHeader.Text != "")
                    atAttributes.Nodes.Add(nodeEaveHeader);
            }

            // A layer row, tagged "20" and showing the number, is added only for positive layer
            // numbers, so zero or a negative number gives no row.
            if (layerNumer > 0)
            {
                Node nodeLayer = new Node(this.mMdiParent.StrMan.FindStringByKey("Layer"));
                nodeLayer.Cells.Add(new Cell(layerNumer.ToString()));
                nodeLayer.CheckBoxVisible = true;
                nodeLayer.Tag = "20";

                if (nodeLayer.Text != "")
                    atAttributes.Nodes.Add(nodeLayer);
            }

            // Added after the type-specific rows, so the material row appears near the bottom,
            // just above the free attributes.
            if (nodeOld.Text != "")
                this.atAttributes.Nodes.Add(nodeOld);

            if (nodeFreeAttributes.Nodes.Count > 0)
                this.atAttributes.Nodes.Add(nodeFreeAttributes);
        }

        /// <summary>
        /// Maps the layer machine numbers 40001 to 40004 and 40006 to 40008 to localized layer
        /// names. Any other number, including 40005, gives an empty string.
        /// </summary>
        private string getStringFromLayerMachineNum(int idx)
        {
            switch (idx)
            {
                case 40001:
                    return this.mMdiParent.StrMan.FindStringByKey("Staunderschicht");
                case 40002:
                    return this.mMdiParent.StrMan.FindStringByKey("Plattenschicht");
                case 40003:
                    return this.mMdiParent.StrMan.FindStringByKey("Blockbohlenwandschicht");
                case 40004:
                    return this.mMdiParent.StrMan.FindStringByKey("Schalungs-Schicht");
                case 40006:
                    return this.mMdiParent.StrMan.FindStringByKey("Latten-Schicht");
                case 40007:
                    return this.mMdiParent.StrMan.FindStringByKey("Massiv-Schicht");
                case 40008:
                    return this.mMdiParent.StrMan.FindStringByKey("Holzmassiv");
                default:
                    return "";
            }
        }

        /// <summary>
        /// Keeps parent and child ticks in step after the user ticks a row. Exceptions are
        /// swallowed, so a failure here leaves the ticks as far as they got.
        /// </summary>
        private void atAttributes_AfterCheck(object sender, AdvTreeCellEventArgs e)
        {
            try
            {
                // Only a tick by the user is handled here; the ticks this handler and the buttons
                // set in code are not passed on again.
                if (e.Action == eTreeAction.Code)
                    return;
                // The event reports a cell, so the row is that cell's parent node. Without a cell
                // there is nothing to update.
                Node node = e.Cell != null ? e.Cell.Parent : null;
                if (node == null)
                    return;
                // Checkbox children follow the parent's state. The loop stops at the first
                // radio-style child, because radio children are handled as a group.
                if (node.Nodes.Count > 0)
                {
                    for (int i = 0; i < node.Nodes.Count; i++)
                    {
                        // Example: ticking the window Position row ticks Bruestungshoehe and
                        // stops, so Sturzhoehe stays as it was.
                        if (node.Nodes[i].CheckBoxStyle == DevComponents.DotNetBar.eCheckBoxStyle.RadioButton)
                        {
                            node.Nodes[i].Checked = node.Checked;
                            // When the row is ticked, only the first radio child is set. When it
                            // is unticked, this radio child and every later child are cleared.
                            if (node.Checked)
                                break;
                            else
                            {
                                // Starts again at the same index i, so the radio child just set is
                                // cleared a second time together with those after it.
                                for (; i < node.Nodes.Count; i++)
                                {
                                    node.Nodes[i].Checked = node.Checked;
                                }
                            }
                            break;
                        }
                        else
                            node.Nodes[i].Checked = node.Checked;
                    }
                }
                // Ticking or unticking a child row always ticks its parent. Only the direct parent
                // is ticked, not ancestors above it.
                if (node.Parent != null)
                    node.Parent.Checked = true;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Click handler for btnAll, despite the name. It ticks every top-level row and its
        /// children.
        /// </summary>
        private void cbAll_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Reads the machine number from the stored source id, which Load may have changed
                // to a client node.
                this.mMdiParent.NcTree.NODE_SetAsCurrent(mSourceID);
                int machineNumer = this.mMdiParent.NcTree.NODE_GetMachineNumber();

                for (int i = 0; i < this.atAttributes.Nodes.Count; i++)
                {
                    try
                    {
                        // For machine number 44001, rows whose Tag equals "3" or "4" are left
                        // unticked.
                        if (machineNumer == 44001)
                        {
                            if (this.atAttributes.Nodes[i].Tag == "3" || this.atAttributes.Nodes[i].Tag == "4")
                                continue;
                        }

                        // The state is set only when it differs. Changes made in code come back to
                        // atAttributes_AfterCheck with action Code and return there.
                        if (!this.atAttributes.Nodes[i].Checked)
                            this.atAttributes.Nodes[i].Checked = true;
                        // Checkbox children are all ticked, but in a radio group only the first
                        // child is ticked. A row with no children makes Nodes[0] throw, and the
                        // inner catch moves on to the next row.
                        if (this.atAttributes.Nodes[i].Nodes.Count > 0 && this.atAttributes.Nodes[i].Nodes[0].CheckBoxStyle == DevComponents.DotNetBar.eCheckBoxStyle.CheckBox)
                        {
                            for (int j = 0; j < this.atAttributes.Nodes[i].Nodes.Count; j++)
                            {
                                this.atAttributes.Nodes[i].Nodes[j].Checked = true;
                            }
                        }
                        else
                            this.atAttributes.Nodes[i].Nodes[0].Checked = true;
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Click handler for btnNothing, despite the name. It clears every top-level row and its
        /// direct children. Deeper levels are not visited, though the rows built in Load have at
        /// most one level of children.
        /// </summary>
        private void cbNothing_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                for (int i = 0; i < this.atAttributes.Nodes.Count; i++)
                {
                    try
                    {
                        // Clears the row and then its children one by one. Each row has its own
                        // try, so a failure on one row does not stop the rest.
                        if (this.atAttributes.Nodes[i].Checked)
                            this.atAttributes.Nodes[i].Checked = false;
                        if (this.atAttributes.Nodes[i].Nodes.Count > 0)
                        {
                            for (int j = 0; j < this.atAttributes.Nodes[i].Nodes.Count; j++)
                            {
                                this.atAttributes.Nodes[i].Nodes[j].Checked = false;
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Releases the designer components container when disposing, then lets the base form
        /// release the rest.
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
        /// Creates the tree with Attribut and Value columns, the type label and the two buttons. It
        /// wires AfterCheck and the button clicks to the handlers above and takes texts and layout
        /// from the form's resources.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CopyAttributesDlg));
            this.atAttributes = new DevComponents.AdvTree.AdvTree();
            this.Attribut = new DevComponents.AdvTree.ColumnHeader();
            this.Value = new DevComponents.AdvTree.ColumnHeader();
            this.nodeConnector1 = new DevComponents.AdvTree.NodeConnector();
            this.elementStyle1 = new DevComponents.DotNetBar.ElementStyle();
            this.lbTyp = new System.Windows.Forms.Label();
            this.btnAll = new DevComponents.DotNetBar.ButtonX();
            this.btnNothing = new DevComponents.DotNetBar.ButtonX();
            ((System.ComponentModel.ISupportInitialize)(this.atAttributes)).BeginInit();
            this.SuspendLayout();
            // 
            // atAttributes
            // 
            this.atAttributes.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            this.atAttributes.AllowDrop = true;
            resources.ApplyResources(this.atAttributes, "atAttributes");
            this.atAttributes.BackColor = System.Drawing.SystemColors.Window;
            // 
            // 
            // 
            this.atAttributes.BackgroundStyle.Class = "TreeBorderKey";
            this.atAttributes.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.atAttributes.Columns.Add(this.Attribut);
            this.atAttributes.Columns.Add(this.Value);
            this.atAttributes.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.atAttributes.Name = "atAttributes";
            this.atAttributes.NodesConnector = this.nodeConnector1;
            this.atAttributes.NodeStyle = this.elementStyle1;
            this.atAttributes.PathSeparator = ";";
            this.atAttributes.Styles.Add(this.elementStyle1);
            this.atAttributes.AfterCheck += new DevComponents.AdvTree.AdvTreeCellEventHandler(this.atAttributes_AfterCheck);
            // 
            // Attribut
            // 
            this.Attribut.Name = "Attribut";
            this.Attribut.SortingEnabled = false;
            resources.ApplyResources(this.Attribut, "Attribut");
            this.Attribut.Width.Absolute = 150;
            // 
            // Value
            // 
            this.Value.Name = "Value";
            this.Value.SortingEnabled = false;
            this.Value.StretchToFill = true;
            resources.ApplyResources(this.Value, "Value");
            this.Value.Width.Absolute = 150;
            // 
            // nodeConnector1
            // 
            this.nodeConnector1.LineColor = System.Drawing.SystemColors.ControlText;
            // 
            // elementStyle1
            // 
            this.elementStyle1.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.elementStyle1.Name = "elementStyle1";
            this.elementStyle1.TextColor = System.Drawing.SystemColors.ControlText;
            // 
            // lbTyp
            // 
            resources.ApplyResources(this.lbTyp, "lbTyp");
            this.lbTyp.Name = "lbTyp";
            // 
            // btnAll
            // 
            this.btnAll.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnAll.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            resources.ApplyResources(this.btnAll, "btnAll");
            this.btnAll.Name = "btnAll";
            this.btnAll.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnAll.Click += new System.EventHandler(this.cbAll_CheckedChanged);
            // 
            // btnNothing
            // 
            this.btnNothing.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnNothing.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            resources.ApplyResources(this.btnNothing, "btnNothing");
            this.btnNothing.Name = "btnNothing";
            this.btnNothing.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnNothing.Click += new System.EventHandler(this.cbNothing_CheckedChanged);
            // 
            // CopyAttributesDlg
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.buttonCancelVisible = true;
            this.buttonFromStandardVisible = true;
            this.buttonStandardVisible = true;
            this.Controls.Add(this.btnNothing);
            this.Controls.Add(this.btnAll);
            this.Controls.Add(this.lbTyp);
            this.Controls.Add(this.atAttributes);
            this.DoubleBuffered = true;
            this.Name = "CopyAttributesDlg";
            this.ShowIcon = false;
            this.Load += new System.EventHandler(this.CopyAttributesDlg_Load);
            this.Controls.SetChildIndex(this.atAttributes, 0);
            this.Controls.SetChildIndex(this.lbTyp, 0);
            this.Controls.SetChildIndex(this.btnAll, 0);
            this.Controls.SetChildIndex(this.btnNothing, 0);
            ((System.ComponentModel.ISupportInitialize)(this.atAttributes)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Public, so code outside the dialog can read which rows the user ticked after it closes.
        /// </summary>
        public AdvTree atAttributes;
        DevComponents.AdvTree.ColumnHeader Attribut;
        DevComponents.AdvTree.ColumnHeader Value;
        NodeConnector nodeConnector1;
        ElementStyle elementStyle1;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lbTyp;
        private ButtonX btnAll;
        private ButtonX btnNothing;
        
    }
}
