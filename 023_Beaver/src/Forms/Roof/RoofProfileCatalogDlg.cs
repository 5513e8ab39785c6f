/*
 * Shows stored roof profiles in a two-branch tree and either saves the edited catalog or hands
 * back one chosen profile. The branches are nRoof for main profiles and nWalm for hip profiles.
 * With an MDIParent, new profiles are cloned from the project's default main and hip styles and OK
 * writes the whole tree back through RoofProfiles.WriteXml. Without a parent, the constructors
 * build their own default styles, remove the context menu and start with OK disabled. OK then
 * either saves the tree (after Save As set saveRoofStyle) or returns the selected style in
 * aktRoofPartial. The Load handler fills the tree from RoofProfiles.ReadFromXml and stores each
 * Roof in its node's Tag. The add, delete and rename handlers then change nodes and Roof names in
 * place until OK rebuilds the catalog from the tree.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using DevComponents.AdvTree;

using BeaverDll;
using BeaverDll.Common;
using MCppRoof;
using System.Linq;

namespace Beaver.Forms.Roof
{
    /// <summary>
    /// Dialog helps to load or save roofprofiles.
    /// </summary>
    public class RoofProfileCatalogDlg : Office2007Form
    {
        DevComponents.AdvTree.AdvTree advTree1;
        DevComponents.AdvTree.Node nRoof;
        DevComponents.AdvTree.NodeConnector nodeConnector1;
        DevComponents.DotNetBar.ElementStyle elementStyle1;
        DevComponents.AdvTree.ColumnHeader columnHeader1;
        System.ComponentModel.IContainer components;
        DevComponents.AdvTree.Node nWalm;
        private ContextMenuStrip cmsMenu;
        private ToolStripMenuItem tsmiAdd;
        private ToolStripMenuItem tsmiDell;
        private ButtonX btnOk;
        private ButtonX btnAbort;

        /// <summary>
        /// Catalog read in the Load handler and used for duplicate-name checks; btnOk_Click
        /// replaces it with a fresh instance built from the tree before writing.
        /// </summary>
        private RoofProfiles mProfiles;

        private ToolStripMenuItem tsmiChange;
        private ButtonX btnSaveAs;
        public BeaverRes.StringManager mStrMan;
        /// <summary>
        /// Result of selection mode: the style of the leaf accepted by btnOk_Click, or null when
        /// the choice was rejected.
        /// </summary>
        public MCppRoof.RoofStyleW aktRoofPartial;

        /// <summary>
        /// Style passed to the second constructor; btnSaveAs_Click stores this same object as a new
        /// catalog entry.
        /// </summary>
        public MCppRoof.RoofStyleW newRoofPartial;

        /// <summary>
        /// Template cloned by tsmiAdd_Click for every new profile added under the main branch.
        /// </summary>
        private MCppRoof.RoofStyleW mRoofPartialMain;

        /// <summary>
        /// Template cloned by tsmiAdd_Click for every new profile added under the hip branch.
        /// </summary>
        private MCppRoof.RoofStyleW mRoofPartialHip;

        private MDIParent mMdiParent;

        /// <summary>
        /// Set to false by btnOk_Click when it rejects a selection, and reset to true by the
        /// FormClosing handler.
        /// </summary>
        private bool close = true;

        /// <summary>
        /// Branch filter from the second constructor: 2 selects the hip branch, any other value the
        /// main branch; the first constructor leaves it at -1.
        /// </summary>
        private int mType = -1;

        /// <summary>
        /// Set by btnSaveAs_Click so that a parentless OK writes the catalog instead of returning a
        /// selection.
        /// </summary>
        public bool saveRoofStyle;
        /// <summary>
        /// Catalog-editing constructor: hides Save As, which also makes cmsMenu_Opening use its
        /// normal leaf/branch rules.
        /// </summary>
        public RoofProfileCatalogDlg(MDIParent parent)
        {
            InitializeComponent();
            btnSaveAs.Visible = false;
            this.mMdiParent = parent;
            if (this.mMdiParent != null)
            {
                this.mStrMan = this.mMdiParent.StrMan;
            }
            else
            {
                // Without a parent a standalone string manager supplies the message texts.
                this.mStrMan = new BeaverRes.StringManager();
            }
            this.mProfiles = new RoofProfiles(this.mStrMan);
            if (this.mMdiParent != null)
            {
                this.mRoofPartialMain = mMdiParent.mProject.defaultValues.mRoofPartialMain;
                this.mRoofPartialHip = mMdiParent.mProject.defaultValues.mRoofPartialHip;
                // Double-click renaming is only wired when a parent exists.
                advTree1.NodeDoubleClick += new DevComponents.AdvTree.TreeNodeMouseEventHandler(advTree1_NodeDoubleClick);
            }
            else
            {
                // Without a parent there is no Add, Change or Delete menu, and OK waits until
                // advTree1_SelectedIndexChanged sees an enabled leaf.
                btnOk.Enabled = false;
                advTree1.ContextMenuStrip = null;
                // Builds a default main style from two rays with one crease on each section; it is
                // replaced by the "Main" section of RoofPartials.ini when that section can be
                // read.
                EqRay rey = new EqRay(true, 0.0, 100.0, 0.0, 0.0, 0.0, 0.0);
                EqRay rey2 = new EqRay(true, 1000.0, 0.0, 0.0, 1000.0, 100.0, 0.0);
                mRoofPartialMain = new RoofStyleW();
                RoofPartialBaseW roofBase = mRoofPartialMain.NewPartialRoofMain(EqRay.Convert(rey), EqRay.Convert(rey2));
                roofBase.GetRoofSectionLeft().NewCrease();
                roofBase.GetRoofSectionRight().NewCrease();
                if (mRoofPartialMain.ReadIniFromFile(Globals.mStandardPath + "RoofAss\\RoofPartials.ini", "Main"))
                {
                    mRoofPartialMain.CreateFromIni();
                }
                // Default hip style from one ray with a crease on its left section, replaced from
                // the "Hip" ini section when that read succeeds.
                this.mRoofPartialHip = new MCppRoof.RoofStyleW();
                rey = new EqRay(true, 0.0, 500.0, 0.0, 0.0, 0.0, 0.0);
                mRoofPartialHip.NewPartialRoofHip(EqRay.Convert(rey)).GetRoofSectionLeft().NewCrease();
                if (mRoofPartialHip.ReadIniFromFile(Globals.mProgramPath + "RoofAss\\RoofPartials.ini", "Hip"))
                {
                    mRoofPartialHip.CreateFromIni();
                }
            }
            // Both templates get their type names and wall creation switched on, whichever way
            // they were obtained.
            this.mRoofPartialMain.SetRoofTypName("Main");
            this.mRoofPartialHip.SetRoofTypName("Hip");
            this.mRoofPartialMain.WallInfo().CreateWall = true;
            this.mRoofPartialHip.WallInfo().CreateWall = true;
        }
        /// <summary>
        /// Selection/Save As constructor: a non-null roofStyle becomes the style Save As stores,
        /// and Type disables one branch so only the other can be picked. For example, Type 2
        /// disables nRoof and leaves only the hip profiles selectable.
        /// </summary>
        public RoofProfileCatalogDlg(MDIParent parent, RoofStyleW roofStyle, int Type)
        {
            InitializeComponent();
            if (roofStyle != null)
            {
                this.newRoofPartial = roofStyle;
            }
            this.mType = Type;
            // Disabling the header is copied to every leaf in the Load handler, so the disabled
            // branch's profiles can't enable OK in parentless mode.
            if (Type == 2)
            {
                nRoof.Enabled = false;
            }
            else
            {
                nWalm.Enabled = false;
            }
            this.mMdiParent = parent;
            if (this.mMdiParent != null)
            {
                this.mStrMan = this.mMdiParent.StrMan;
            }
            else
            {
                this.mStrMan = new BeaverRes.StringManager();
            }
            this.mProfiles = new RoofProfiles(this.mStrMan);
            if (this.mMdiParent != null)
            {
                this.mRoofPartialMain = mMdiParent.mProject.defaultValues.mRoofPartialMain;
                this.mRoofPartialHip = mMdiParent.mProject.defaultValues.mRoofPartialHip;
                advTree1.NodeDoubleClick += new DevComponents.AdvTree.TreeNodeMouseEventHandler(advTree1_NodeDoubleClick);
            }
            else
            {
                btnOk.Enabled = false;
                advTree1.ContextMenuStrip = null;
                EqRay rey = new EqRay(true, 0.0, 100.0, 0.0, 0.0, 0.0, 0.0);
                EqRay rey2 = new EqRay(true, 1000.0, 0.0, 0.0, 1000.0, 100.0, 0.0);
                mRoofPartialMain = new RoofStyleW();
                RoofPartialBaseW roofBase = mRoofPartialMain.NewPartialRoofMain(EqRay.Convert(rey), EqRay.Convert(rey2));
                roofBase.GetRoofSectionLeft().NewCrease();
                roofBase.GetRoofSectionRight().NewCrease();
                if (mRoofPartialMain.ReadIniFromFile(Globals.mStandardPath + "RoofAss\\RoofPartials.ini", "Main"))
                {
                    mRoofPartialMain.CreateFromIni();
                }
                this.mRoofPartialHip = new MCppRoof.RoofStyleW();
                rey = new EqRay(true, 0.0, 500.0, 0.0, 0.0, 0.0, 0.0);
                mRoofPartialHip.NewPartialRoofHip(EqRay.Convert(rey)).GetRoofSectionLeft().NewCrease();
                if (mRoofPartialHip.ReadIniFromFile(Globals.mProgramPath + "\\RoofAss\\RoofPartials.ini", "Hip"))
                {
                    mRoofPartialHip.CreateFromIni();
                }
            }
            this.mRoofPartialMain.SetRoofTypName("Main");
            this.mRoofPartialHip.SetRoofTypName("Hip");
            this.mRoofPartialMain.WallInfo().CreateWall = true;
            this.mRoofPartialHip.WallInfo().CreateWall = true;
        }
        /// <summary>
        /// Abort is a non-None result, so a modal dialog closes with neither saving nor a
        /// selection.
        /// </summary>
        private void btnAbort_Click(object sender, EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.Abort;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                // Without a parent, OK either saves after Save As or validates and returns the
                // selected profile.
                if (mMdiParent == null)
                {
                    if (this.saveRoofStyle)
                    {
                        this.mProfiles = new RoofProfiles(this.mStrMan);
                        // Rebuilds both lists in tree order: Nodes[0] is the main branch and
                        // Nodes[1] the hip branch, and each entry is built from the node text and
                        // the Roof in its Tag.
                        for (int i = 0; i < this.advTree1.Nodes[0].Nodes.Count; i++)
                        {
                            this.mProfiles.mRoof.Add(new Roof(this.advTree1.Nodes[0].Nodes[i].Text, (Roof)this.advTree1.Nodes[0].Nodes[i].Tag, this.mStrMan));
                        }
                        for (int i = 0; i < this.advTree1.Nodes[1].Nodes.Count; i++)
                        {
                            this.mProfiles.mWalm.Add(new Roof(this.advTree1.Nodes[1].Nodes[i].Text, (Roof)this.advTree1.Nodes[1].Nodes[i].Tag, this.mStrMan));
                        }
                        this.mProfiles.WriteXml();
                    }
                    else
                    {
                        // Type is the branch index of the selected leaf's parent: 0 for main, 1
                        // for hip.
                        int Type = this.advTree1.SelectedNode.Parent.Index;
                        // Accepts when the branch index equals mType, or is one below it. With
                        // mType 2 a hip leaf (index 1) passes, since 1 + 1 = 2, while a main leaf
                        // (index 0) is rejected.
                        if (Type == this.mType || Type + 1 == this.mType)
                        {
                            // A branch header has NodesIndent above zero, so selecting it yields
                            // no profile and the user is told to pick one.
                            if (this.advTree1.SelectedNode.NodesIndent > 0)
                            {
                                this.aktRoofPartial = null;
                                MessageBox.Show(this.mStrMan.FindStringByKey("ProfilMustLoad"));
                                this.close = false;
                                return;
                            }
                            else
                            {
                                this.aktRoofPartial = ((Roof)this.advTree1.SelectedNode.Tag).mStyle;
                            }
                        }
                        else
                        {
                            this.aktRoofPartial = null;
                            MessageBox.Show(this.mStrMan.FindStringByKey("WrongProfilLoad"));
                            this.close = false;
                            return;
                        }
                    }
                }
                else
                {
                    // With a parent, OK always saves the whole tree in the same order as the
                    // parentless save path.
                    this.mProfiles = new RoofProfiles(this.mStrMan);
                    for (int i = 0; i < this.advTree1.Nodes[0].Nodes.Count; i++)
                    {
                        this.mProfiles.mRoof.Add(new Roof(this.advTree1.Nodes[0].Nodes[i].Text, (Roof)this.advTree1.Nodes[0].Nodes[i].Tag, this.mStrMan));
                    }
                    for (int i = 0; i < this.advTree1.Nodes[1].Nodes.Count; i++)
                    {
                        this.mProfiles.mWalm.Add(new Roof(this.advTree1.Nodes[1].Nodes[i].Text, (Roof)this.advTree1.Nodes[1].Nodes[i].Tag, this.mStrMan));
                    }
                    this.mProfiles.WriteXml();
                }
                DialogResult = System.Windows.Forms.DialogResult.OK;
            }
            catch (Exception exc)
            {

                // Any failure is logged and reported as DialogResult.No rather than OK.
                Globals.AddError(exc);
                DialogResult = System.Windows.Forms.DialogResult.No;
            }
        }

        private void tsmiAdd_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.advTree1.SelectedNode == null)
                {
                    return;
                }
                // A leaf (indent 0 or less) moves the selection to its parent, so the new profile
                // lands in the same branch.
                if (this.advTree1.SelectedNode.NodesIndent <= 0)
                {
                    this.advTree1.SelectedNode = this.advTree1.SelectedNode.Parent;
                }
                if (this.advTree1.SelectedNode.NodesIndent > 0)
                {
                    DevComponents.AdvTree.Node newNode = new DevComponents.AdvTree.Node("Profil");
                    newNode.Name = "Profil";
                    newNode.DragDropEnabled = false;
                    // Picks the first unused name: if "Profil" and "Profil1" exist, the loop tries
                    // Profil1 and then settles on "Profil2".
                    int count = 1;
                    while (this.advTree1.SelectedNode.Nodes.Find(newNode.Name, true).Count() > 0)
                    {
                        newNode.Text = "Profil" + count;
                        newNode.Name = newNode.Text;
                        count++;
                    }
                    // The header's indent picks the template: 1 clones the main style, 2 clones
                    // the hip style, so the stored profile never shares the project default
                    // object.
                    if (this.advTree1.SelectedNode.NodesIndent == 1)
                    {
                        newNode.Tag = new Roof(newNode.Name, MCppRoof.RoofStyleW.Clone(this.mRoofPartialMain), this.mStrMan);
                    }
                    else if (this.advTree1.SelectedNode.NodesIndent == 2)
                    {
                        newNode.Tag = new Roof(newNode.Name, MCppRoof.RoofStyleW.Clone(this.mRoofPartialHip), this.mStrMan);

                    }
                    this.advTree1.SelectedNode.Nodes.Add(newNode);
                    this.advTree1.SelectedNode = newNode;
                    // Opens the style editor for the new profile at once, then starts renaming its
                    // node.
                    tsmiChange_Click(null, null);
                    newNode.BeginEdit();
                }
            }
            catch (Exception exc)
            {
                Globals.AddError(exc);
            }
        }

        private void RoofProfileCatalogDlg_Load(object sender, EventArgs e)
        {
            try
            {
                // ReadFromXml appends to the lists created by the constructor.
                this.mProfiles.ReadFromXml();
                if (this.mProfiles == null)
                {
                    this.mProfiles = new RoofProfiles(this.mStrMan);
                }
                for (int i = 0; i < this.mProfiles.mRoof.Count; i++)
                {
                    Node newNode = new Node();
                    newNode.Name = this.mProfiles.mRoof[i].Name;
                    newNode.Text = this.mProfiles.mRoof[i].Name;
                    newNode.Tag = this.mProfiles.mRoof[i];
                    // Leaves inherit the enabled state of their branch, which the second
                    // constructor may have switched off.
                    newNode.Enabled = this.nRoof.Enabled;
                    // Indent 0 is how every handler tells a profile leaf from a branch header.
                    newNode.NodesIndent = 0;
                    nRoof.Nodes.Add(newNode);
                }
                for (int i = 0; i < this.mProfiles.mWalm.Count; i++)
                {
                    Node newNode = new Node();
                    newNode.Name = this.mProfiles.mWalm[i].Name;
                    newNode.Text = this.mProfiles.mWalm[i].Name;
                    newNode.Tag = this.mProfiles.mWalm[i];
                    newNode.Enabled = this.nWalm.Enabled;
                    newNode.NodesIndent = 0;
                    nWalm.Nodes.Add(newNode);

                }
            }
            catch (Exception exc)
            {
                Globals.AddError(exc);
            }
        }

        private void tsmiDell_Click(object sender, EventArgs e)
        {
            try
            {
                // Only leaves are removed; branch headers stay so Nodes[0] and Nodes[1] keep their
                // meaning.
                if (this.advTree1.SelectedNode != null && this.advTree1.SelectedNode.NodesIndent == 0)
                {
                    this.advTree1.SelectedNode.Parent.Nodes.RemoveAt(this.advTree1.SelectedNode.Index);
                }
                // Deleting a profile lets Save As be used again after it was disabled by a
                // previous save.
                this.btnSaveAs.Enabled = true;
            }
            catch (Exception exc)
            {
                Globals.AddError(exc);
            }
        }

        private void cmsMenu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // In Save As mode, Items[0] (Add) and Items[1] (Change) are hidden, leaving Delete.
            if (btnSaveAs.Visible)
            {
                cmsMenu.Items[0].Visible = false;
                cmsMenu.Items[1].Visible = false;
                return;
            }
            if (this.advTree1.SelectedNode == null)
            {
                // No selection means the menu isn't shown at all.
                e.Cancel = true;
            }
            else if (this.advTree1.SelectedNode.NodesIndent > 0)
            {
                // A branch header offers only Add, since there is no style to change or node to
                // delete.
                this.tsmiAdd.Visible = true;
                this.tsmiChange.Visible = false;
                this.tsmiDell.Visible = false;
            }
            else if (this.advTree1.SelectedNode.NodesIndent <= 0)
            {
                this.tsmiAdd.Visible = true;
                this.tsmiChange.Visible = true;
                this.tsmiDell.Visible = true;
            }
        }

        private void tsmiChange_Click(object sender, EventArgs e)
        {
            try
            {
                // Reads the project's input length and angle units and their decimal counts from
                // mMdiParent, so this handler needs a parent; without one the lookup throws and
                // the error is only logged.
                int lLengthIn = (int)this.mMdiParent.mProject.defaultValues.mSelectLengthUnitDlg.mLengthUnitIn;
                int lLengthDec = this.mMdiParent.mProject.defaultValues.mSelectLengthUnitDlg.mDecimalsIn;
                int lAngleIn = (int)this.mMdiParent.mProject.defaultValues.mSelectLengthUnitDlg.mAngleUnitIn;
                int lAngleDec = this.mMdiParent.mProject.defaultValues.mSelectLengthUnitDlg.mDecimalsAngIn;
                MCppRoof.RoofStyleW style = ((Roof)this.advTree1.SelectedNode.Tag).mStyle;
                Beaver.Common.Roof.RoofPartialBase.SetRoofAssButton(style, false, false, false, false, false, false);
                // The editor is opened on partial roof 0 of the selected profile's style, changing
                // that Roof's style in place.
                RoofPartialBaseW pRoofbase = ((Roof)this.advTree1.SelectedNode.Tag).mStyle.GetPartialRoof(0);
                ProjectData.InitTheBattenCallBackComplete();
                pRoofbase.ShowDialog(lLengthIn, lLengthDec, lAngleIn, lAngleDec);
            }
            catch (Exception exc)
            {
                Globals.AddError(exc);
            }
        }

        /// <summary>
        /// Wired only when a parent exists; starts renaming a leaf, while headers are ignored.
        /// </summary>
        private void advTree1_NodeDoubleClick(object sender, DevComponents.AdvTree.TreeNodeMouseEventArgs e)
        {
            try
            {
                if (this.advTree1.SelectedNode != null && this.advTree1.SelectedNode.NodesIndent <= 0)
                {
                    this.advTree1.SelectedNode.BeginEdit();
                }
            }
            catch (Exception exc)
            {
                Globals.AddError(exc);
            }
        }

        /// <summary>
        /// Same rename rule, attached to each node created by btnSaveAs_Click.
        /// </summary>
        private void NodeDoubleClick(object sender, EventArgs e)
        {
            try
            {
                if (this.advTree1.SelectedNode != null && this.advTree1.SelectedNode.NodesIndent <= 0)
                {
                    this.advTree1.SelectedNode.BeginEdit();
                }
            }
            catch (Exception exc)
            {
                Globals.AddError(exc);
            }
        }

        private void advTree1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only parentless mode ties OK to the selection: enabled leaves enable it, and
            // headers, disabled leaves or no selection disable it.
            if (mMdiParent == null)
            {
                if (advTree1.SelectedNode == null || !advTree1.SelectedNode.Enabled)
                {
                    btnOk.Enabled = false;
                }
                else if (this.advTree1.SelectedNode.NodesIndent <= 0)
                {
                    btnOk.Enabled = true;
                }
                else
                {
                    btnOk.Enabled = false;
                }
            }
        }

        private void RoofProfileCatalogDlg_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Clears the flag set by a rejected OK so the next close attempt starts fresh.
            if (!this.close)
            {
                e.Cancel = false;
                this.close = true;
            }
        }

        private void btnSaveAs_Click(object sender, EventArgs e)
        {
            try
            {
                this.saveRoofStyle = true;
                Node node = null;
                // mType 2 saves into the hip branch; any other value, including the first
                // constructor's -1, uses the main branch.
                if (mType == 2)
                {
                    node = this.nWalm;
                }
                else
                {
                    node = this.nRoof;
                }
                DevComponents.AdvTree.Node newNode = new DevComponents.AdvTree.Node("Profil");
                newNode.Name = "Profil";
                newNode.DragDropEnabled = false;
                newNode.Editable = true;
                newNode.NodeDoubleClick += new EventHandler(NodeDoubleClick);
                newNode.ContextMenu = cmsMenu;
                int count = 1;
                // Same naming rule as Add: the first unused name of "Profil", "Profil1",
                // "Profil2", and so on.
                while (node.Nodes.Find(newNode.Name, true).Count() > 0)
                {
                    newNode.Text = "Profil" + count;
                    newNode.Name = newNode.Text;
                    count++;
                }
                // The new entry wraps newRoofPartial itself rather than a clone; it may be null
                // when the constructor got none.
                newNode.Tag = new Roof(newNode.Name, this.newRoofPartial, this.mStrMan);
                node.Nodes.Add(newNode);
                this.advTree1.SelectedNode = newNode;
                newNode.BeginEdit();
                // Only one Save As per dialog until a delete re-enables it, and OK is enabled to
                // write the result.
                btnOk.Enabled = true;
                btnSaveAs.Enabled = false;
            }
            catch (Exception exc)
            {
                Globals.AddError(exc);
            }
        }

        private void RoofProfileCatalogDlg_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape closes the form without setting a DialogResult itself.
            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
        }

        private void advTree1_AfterCellEdit(object sender, DevComponents.AdvTree.CellEditEventArgs e)
        {
            try
            {
                DevComponents.AdvTree.Node node = this.advTree1.SelectedNode;
                if (node == null)
                {
                    return;
                }
                // Acts only when the text really changed and the node carries a Roof, so header
                // renames are left alone.
                if (e.NewText != node.Text)
                {
                    if (node.Tag == null)
                        return;
                    // Duplicates are checked against the catalog read at load time, not against
                    // nodes added since. For example, renaming to an existing main profile's name
                    // cancels the edit.
                    if (node.Parent.Index == 0)
                    {
                        if (this.mProfiles.ListContainRoof(e.NewText))
                        {
                            MessageBox.Show(this.mStrMan.FindStringByKey("NameExists2"));
                            e.Cancel = true;
                            return;
                        }
                    }
                    else if (node.Parent.Index == 1)
                    {
                        if (this.mProfiles.ListContainWalm(e.NewText))
                        {
                            // For hip names the message is shown only with a parent, but the edit
                            // is cancelled either way.
                            if (this.mMdiParent != null)
                            {
                                MessageBox.Show(this.mStrMan.FindStringByKey("NameExists2"));
                            }
                            e.Cancel = true;
                            return;
                        }
                    }
                    (node.Tag as Roof).Name = e.NewText;
                }
            }
            catch (Exception exc)
            {
                Globals.AddError(exc);
            }
        }

        #region Vom Windows Form Designer generierter Code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container, which owns cmsMenu.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Designer layout: nRoof is created with NodesIndent 1 and nWalm with NodesIndent 2, which
        /// tsmiAdd_Click uses to pick a template. The menu holds Add, Change and Delete in that
        /// order, matching the indices used in cmsMenu_Opening. Abort is also the form's cancel
        /// button.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RoofProfileCatalogDlg));
            this.advTree1 = new DevComponents.AdvTree.AdvTree();
            this.columnHeader1 = new DevComponents.AdvTree.ColumnHeader();
            this.cmsMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiAdd = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiChange = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiDell = new System.Windows.Forms.ToolStripMenuItem();
            this.nRoof = new DevComponents.AdvTree.Node();
            this.nWalm = new DevComponents.AdvTree.Node();
            this.nodeConnector1 = new DevComponents.AdvTree.NodeConnector();
            this.elementStyle1 = new DevComponents.DotNetBar.ElementStyle();
            this.btnOk = new DevComponents.DotNetBar.ButtonX();
            this.btnAbort = new DevComponents.DotNetBar.ButtonX();
            this.btnSaveAs = new DevComponents.DotNetBar.ButtonX();
            ((System.ComponentModel.ISupportInitialize)(this.advTree1)).BeginInit();
            this.cmsMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // advTree1
            // 
            this.advTree1.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            this.advTree1.AllowDrop = true;
            resources.ApplyResources(this.advTree1, "advTree1");
            this.advTree1.BackColor = System.Drawing.SystemColors.Window;
            // 
            // 
            // 
            this.advTree1.BackgroundStyle.Class = "TreeBorderKey";
            this.advTree1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.advTree1.Columns.Add(this.columnHeader1);
            this.advTree1.ContextMenuStrip = this.cmsMenu;
            this.advTree1.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.advTree1.Name = "advTree1";
            this.advTree1.Nodes.AddRange(new DevComponents.AdvTree.Node[] {
            this.nRoof,
            this.nWalm});
            this.advTree1.NodesConnector = this.nodeConnector1;
            this.advTree1.NodeStyle = this.elementStyle1;
            this.advTree1.PathSeparator = ";";
            this.advTree1.Styles.Add(this.elementStyle1);
            this.advTree1.AfterCellEdit += new DevComponents.AdvTree.CellEditEventHandler(this.advTree1_AfterCellEdit);
            this.advTree1.SelectedIndexChanged += new System.EventHandler(this.advTree1_SelectedIndexChanged);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Name = "columnHeader1";
            this.columnHeader1.StretchToFill = true;
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            this.columnHeader1.Width.Absolute = 140;
            // 
            // cmsMenu
            // 
            this.cmsMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiAdd,
            this.tsmiChange,
            this.tsmiDell});
            this.cmsMenu.Name = "cmsMenu";
            resources.ApplyResources(this.cmsMenu, "cmsMenu");
            this.cmsMenu.Opening += new System.ComponentModel.CancelEventHandler(this.cmsMenu_Opening);
            // 
            // tsmiAdd
            // 
            this.tsmiAdd.Name = "tsmiAdd";
            resources.ApplyResources(this.tsmiAdd, "tsmiAdd");
            this.tsmiAdd.Click += new System.EventHandler(this.tsmiAdd_Click);
            // 
            // tsmiChange
            // 
            this.tsmiChange.Name = "tsmiChange";
            resources.ApplyResources(this.tsmiChange, "tsmiChange");
            this.tsmiChange.Click += new System.EventHandler(this.tsmiChange_Click);
            // 
            // tsmiDell
            // 
            this.tsmiDell.Name = "tsmiDell";
            resources.ApplyResources(this.tsmiDell, "tsmiDell");
            this.tsmiDell.Click += new System.EventHandler(this.tsmiDell_Click);
            // 
            // nRoof
            // 
            this.nRoof.DragDropEnabled = false;
            this.nRoof.Expanded = true;
            this.nRoof.Name = "nRoof";
            this.nRoof.NodesIndent = 1;
            resources.ApplyResources(this.nRoof, "nRoof");
            // 
            // nWalm
            // 
            this.nWalm.DragDropEnabled = false;
            this.nWalm.Name = "nWalm";
            this.nWalm.NodesIndent = 2;
            resources.ApplyResources(this.nWalm, "nWalm");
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
            // btnOk
            // 
            this.btnOk.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnOk.Name = "btnOk";
            this.btnOk.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnAbort
            // 
            this.btnAbort.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnAbort, "btnAbort");
            this.btnAbort.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnAbort.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnAbort.Name = "btnAbort";
            this.btnAbort.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.btnAbort.Click += new System.EventHandler(this.btnAbort_Click);
            // 
            // btnSaveAs
            // 
            this.btnSaveAs.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnSaveAs, "btnSaveAs");
            this.btnSaveAs.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnSaveAs.Name = "btnSaveAs";
            this.btnSaveAs.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.btnSaveAs.Click += new System.EventHandler(this.btnSaveAs_Click);
            // 
            // RoofProfileCatalogDlg
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnAbort;
            this.Controls.Add(this.btnSaveAs);
            this.Controls.Add(this.btnAbort);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.advTree1);
            this.DoubleBuffered = true;
            this.Name = "RoofProfileCatalogDlg";
            this.ShowIcon = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.RoofProfileCatalogDlg_FormClosing);
            this.Load += new System.EventHandler(this.RoofProfileCatalogDlg_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.RoofProfileCatalogDlg_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.advTree1)).EndInit();
            this.cmsMenu.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }

}
