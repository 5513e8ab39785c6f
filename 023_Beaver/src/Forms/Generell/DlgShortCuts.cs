/*
 * Lets the user view, assign and remove keyboard shortcuts for the main window's menu commands. On
 * load it mirrors the parent's menu bar into a tree: one branch per top-level menu, and each leaf
 * shows its current shortcut in a second cell. Two combo boxes hold the shortcut values. cbo lists
 * every eShortcut value, while cboShortCut lists only the values that are not in the fixed list,
 * and entries already in use are painted red. Assigning or deleting a shortcut changes the menu
 * item, swaps it for a clone at the same position in its parent and updates the tree, the text
 * boxes and the parent's shortcut lists. Key presses in cboShortCut are turned into a shortcut
 * text and matched against the free entries.
 */
using BeaverDll.Common;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using DevComponents.Editors;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ColumnHeader = DevComponents.AdvTree.ColumnHeader;

namespace Beaver.Forms.Generell
{
    /// <summary>
    /// Shortcutmanager
    /// </summary>
    public partial class DlgShortCuts : BeaverBaseForm
    {
        private KeysConverter cvt = new KeysConverter();
        private KeyEventArgs aktKey = null;
        private List<string> abc = new List<string>() { "A", "B", "C", "D", "E", "F", "G", "H", "I", "J", "K", "L", "M", "N", "O", "P", "Q", "R", "S", "T", "U", "V", "W", "X", "Y", "Z" };

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="parent">Mainform</param>
        public DlgShortCuts(MDIParent parent)
            : base(parent)
        {
            try
            {
                InitializeComponent();

                this.buttonCancelVisible = false;
                buttonFromStandardVisible = false;
                buttonStandardVisible = false;
                // cbo holds every enum value, so its index is not the same as cboShortCut's index;
                // the two are kept in step through the ComboItem Tag instead.
                cbo.DataSource = System.Enum.GetValues(typeof(eShortcut));

                for (int i = 0; i < cbo.Items.Count; i++)
                {
                    // A negative result means the value is not fixed, so only those values can be
                    // chosen; the display text swaps the key names for their localized strings,
                    // the same way tree cells are built, so text comparisons between them match.
                    if (mMdiParent.mListFixShortCuts.isShortCutInList(cbo.Items[i].ToString()) < 0)
                    {
                        ComboItem cii = new ComboItem(cbo.Items[i].ToString().Replace("Ctrl", mMdiParent.StrMan.FindStringByKey("Ctrl")).Replace("Alt", mMdiParent.StrMan.FindStringByKey("Alt")).Replace("Shift", mMdiParent.StrMan.FindStringByKey("Shift")));
                        cii.Tag = (eShortcut)cbo.Items[i];
                        cboShortCut.Items.Add(cii);
                    }
                }
                // Index 0 is treated as "no choice" throughout the dialog; this assumes at least
                // one non-fixed value exists, otherwise the setter throws and the error is logged.
                cboShortCut.SelectedIndex = 0;
                cbo.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Aufbau Menubaum
        /// </summary>
        /// <param name="sender">nicht verwendet</param>
        /// <param name="e">nicht verwendet</param>
        private void DlgShortCuts_Load(object sender, EventArgs e)
        {
            try
            {
                // Clears nodes from an earlier load so the tree is rebuilt from the current menu
                // bar.
                this.advMenueTree.Nodes[0].Nodes.Clear();

                for (int i = 0; i < mMdiParent.menuBar.Items.Count; i++)
                {
                    // Items named btnReturn get no branch in the tree.
                    if (mMdiParent.menuBar.Items[i].Name == "btnReturn") continue;
                    Node nn = new Node(mMdiParent.menuBar.Items[i].Text.Replace("&", ""));
                    nn.NodesColumnsHeaderVisible = false;
                    // The second column holds the shortcut text; leaves carry it in Cells[1].
                    nn.NodesColumns.Add(new ColumnHeader(""));
                    nn.NodesColumns.Add(new ColumnHeader(""));
                    nn.NodesColumns[1].MinimumWidth = 50;
                    nn.NodesColumns[0].Width.AutoSize = true;
                    nn.NodesColumns[1].Width.AutoSize = true;
                    nn.NodesColumns[0].SortingEnabled = false;
                    nn.NodesColumns[1].SortingEnabled = false;

                    try
                    {
                        // If a top-level item is not a ButtonItem, or building its branch throws,
                        // that menu is skipped and gets no branch.
                        LoadAdvTree(nn, (ButtonItem)mMdiParent.menuBar.Items[i]);
                    }
                    catch (Exception)
                    {
                        continue;
                    }

                    this.advMenueTree.Nodes[0].Nodes.Add(nn);
                    this.advMenueTree.Nodes[0].ExpandAll();
                }
                this.advMenueTree.Nodes[0].Expand();
                // Throws when no menu was added; the outer catch logs it.
                this.advMenueTree.Nodes[0].Nodes[0].Expand();
                // Called with null arguments to reset the detail panel to its empty, disabled
                // state.
                this.advMenueTree_SelectedIndexChanged(null, null);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Aufbau Baum
        /// </summary>
        private void LoadAdvTree(Node n, ButtonItem subItem)
        {
            try
            {
                for (int i = 0; i < subItem.SubItems.Count; i++)
                {
                    // Hidden menu entries get no node, so their shortcuts cannot be edited here.
                    if (subItem.SubItems[i].Visible)
                    {
                        Node nn = new Node(subItem.SubItems[i].Text.Replace("&", ""));
                        nn.Name = subItem.SubItems[i].Name;
                        // The menu image is scaled to a new 16x16 bitmap for the node icon.
                        if (((ButtonItem)subItem.SubItems[i]).Image != null) nn.Image = new Bitmap(((ButtonItem)subItem.SubItems[i]).Image, new Size(16, 16));
                        // The Tag links the node to its menu item; the delete and assign handlers
                        // read and replace it.
                        nn.Tag = subItem.SubItems[i];
                        // Items with sub-items become branches and get only one cell, so
                        // treeVisible's two-cell check treats them as branches, not leaves.
                        if (subItem.SubItems[i].SubItems.Count > 0)
                        {
                            nn.NodesColumnsHeaderVisible = false;
                            nn.NodesColumns.Add(new ColumnHeader(""));
                            nn.NodesColumns.Add(new ColumnHeader(""));
                            nn.NodesColumns[1].MinimumWidth = 50;
                            nn.NodesColumns[0].Width.AutoSize = true;
                            nn.NodesColumns[1].Width.AutoSize = true;
                            nn.NodesColumns[0].SortingEnabled = false;
                            nn.NodesColumns[1].SortingEnabled = false;

                            LoadAdvTree(nn, (ButtonItem)subItem.SubItems[i]);
                        }
                        else if (subItem.SubItems[i].Shortcuts.Count > 0)
                        {
                            // Only the first shortcut of an item is shown and edited.
                            nn.Cells.Add(new Cell(subItem.SubItems[i].Shortcuts[0].ToString().Replace("Ctrl", mMdiParent.StrMan.FindStringByKey("Ctrl")).Replace("Alt", mMdiParent.StrMan.FindStringByKey("Alt")).Replace("Shift", mMdiParent.StrMan.FindStringByKey("Shift"))));

                            int idx = cboShortCutIndexOf(nn.Cells[1].Text);
                            // Red marks a combination that is already bound to a menu item; the
                            // key-up and set handlers refuse red entries.
                            if (idx > -1)
                            {
                                ((ComboItem)cboShortCut.Items[idx]).ForeColor = Color.Red;
                            }
                        }
                        else
                        {
                            nn.Cells.Add(new Cell(""));
                        }

                        if (nn.Cells.Count == 2 && nn.Cells[1].Text != "")
                        {
                            int ikey = 0;
                            // A cell whose text parses as a number is read as a raw Keys value and
                            // replaced by its key name with localized modifiers, for example a
                            // number that maps to Keys.F5 is shown as "F5".
                            if (Int32.TryParse(nn.Cells[1].Text, out ikey))
                            {
                                Keys k = (Keys)ikey;
                                string sKey = k.ToString();
                                nn.Cells[1].Text = sKey.Replace("Ctrl", mMdiParent.StrMan.FindStringByKey("Ctrl")).Replace("Alt", mMdiParent.StrMan.FindStringByKey("Alt")).Replace("Shift", mMdiParent.StrMan.FindStringByKey("Shift"));
                            }
                        }

                        n.Nodes.Add(nn);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception ends the walk over the rest of this parent's sub-items; nodes
                // added before it stay in the tree.
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Lookuptable für ComboBox
        /// </summary>
        private int cboShortCutIndexOf(string text)
        {
            // Linear search by exact display text, so a match needs the same localized modifier
            // strings in the same order; returns -1 when nothing matches.
            for (int i = 0; i < this.cboShortCut.Items.Count; i++)
            {
                if (((ComboItem)cboShortCut.Items[i]).Text == text) return i;
            }
            return -1;
        }

        private void advMenueTree_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Every control is reset first, so a branch or an empty selection leaves the panel
                // blank and disabled.
                this.lbFunktion.Text = "";
                this.tbShortcut.Text = "";
                this.tbGetShortCut.Text = "";
                this.btnDel.Enabled = false;
                this.btnSetShortCut.Enabled = false;
                this.tbGetShortCut.Enabled = false;
                this.cboShortCut.Enabled = false;
                cboShortCut.SelectedIndex = 0;
                cbo.SelectedIndex = 0;
                lbInfo.Text = "";

                if (this.advMenueTree.SelectedNode != null && this.advMenueTree.SelectedNode.Nodes.Count == 0)
                {
                    this.lbFunktion.Text = this.advMenueTree.SelectedNode.Text;
                    if (this.advMenueTree.SelectedNode.Cells.Count > 1)
                    {
                        this.tbShortcut.Text = this.advMenueTree.SelectedNode.Cells[1].Text;
                    }
                    Node n = this.advMenueTree.SelectedNode;
                    // Walks up to the node named "root" and prefixes each ancestor, for example
                    // "File -> Save" for a leaf two levels down.
                    while (n.Parent.Name != "root")
                    {
                        this.lbFunktion.Text = n.Parent.Text + " -> " + this.lbFunktion.Text;
                        n = n.Parent;
                    }
                    if (this.tbShortcut.Text != "")
                    {
                        // Delete is offered only when the leaf already has a shortcut.
                        this.btnDel.Enabled = true;
                    }
                    this.cboShortCut.Enabled = true;
                    this.tbGetShortCut.Enabled = true;
                    this.btnSetShortCut.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Schortcut löschen
        /// </summary>
        private void btnDel_Click(object sender, EventArgs e)
        {
            try
            {
                ButtonItem subItem = this.advMenueTree.SelectedNode.Tag as ButtonItem;

                // Fixed shortcuts cannot be removed; when the item has no shortcut, Shortcuts[0]
                // throws and the catch logs it.
                if (this.mMdiParent.isShortCutInFixList(subItem.Shortcuts[0]))
                {
                    return;
                }
                if (this.advMenueTree.SelectedNode != null && this.advMenueTree.SelectedNode.Nodes.Count == 0)
                {
                    int idx = cboShortCutIndexOf(this.tbShortcut.Text);
                    if (idx > -1)
                    {
                        ((ComboItem)cboShortCut.Items[idx]).ForeColor = Color.Black;
                    }

                    this.advMenueTree.SelectedNode.Cells[1].Text = "";
                    this.tbShortcut.Text = "";

                    // Removes the old shortcut from the parent's list using the value that is
                    // still on the item, so this must run before Shortcuts.Clear.
                    this.mMdiParent.delShortCutFromList(subItem.Shortcuts[0]);

                    subItem.Shortcuts.Clear();
                    this.btnDel.Enabled = false;
                    // The changed item is replaced by a clone at the same index of its parent's
                    // sub-items. The node's Tag then points to the clone, so later clicks act on
                    // the item that is now in the menu.
                    ButtonItem kli = (ButtonItem)subItem.Clone();
                    BaseItem p = subItem.Parent;
                    int i = p.SubItems.IndexOf(subItem.Name);
                    p.SubItems.RemoveAt(i);
                    p.SubItems.Insert(i, kli);
                    this.advMenueTree.SelectedNode.Tag = kli;
                }

                if (this.tbGetShortCut.Text != "")
                {
                    this.btnSetShortCut.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// neuen Shortcut zuweisen
        /// </summary>
        private void btnSetShortCut_Click(object sender, EventArgs e)
        {
            try
            {
                // Returns unless a ButtonX raised the event, so calls with a null sender do
                // nothing.
                if (!(sender is DevComponents.DotNetBar.ButtonX)) return;

                ComboItem ci = (ComboItem)cboShortCut.SelectedItem;
                if (ci == null) return;

                ButtonItem curItem = this.advMenueTree.SelectedNode != null ? this.advMenueTree.SelectedNode.Tag as ButtonItem : null;
                // An item whose current shortcut is fixed cannot be reassigned.
                if (curItem != null && curItem.Shortcuts.Count > 0 && this.mMdiParent.isShortCutInFixList(curItem.Shortcuts[0])) return;

                eShortcut sk = (eShortcut)ci.Tag;
                // The value comes from cboShortCut when it is past the placeholder index 0, and
                // otherwise from cbo, whose enum value is then looked up in cboShortCut by its
                // localized text.
                if (cboShortCut.SelectedIndex > 0)
                {
                    bool b = true;
                    // A value already in the parent's list is refused with the message under the
                    // key "Tastenkombination".
                    if (this.mMdiParent.isShortCutInList(sk))
                    {
                        b = false;
                    }
                    if (!b)
                    {
                        lbInfo.Text = mMdiParent.StrMan.FindStringByKey("Tastenkombination");
                        return;
                    }

                    (cboShortCut.SelectedItem as ComboItem).ForeColor = Color.Red;
                }
                else if (cboShortCut.SelectedIndex <= 0)
                {
                    if (cbo.SelectedIndex > 0)
                    {
                        sk = (eShortcut)cbo.SelectedItem;
                        int idx = cboShortCutIndexOf(sk.ToString().Replace("Ctrl", mMdiParent.StrMan.FindStringByKey("Ctrl")).Replace("Alt", mMdiParent.StrMan.FindStringByKey("Alt")).Replace("Shift", mMdiParent.StrMan.FindStringByKey("Shift")));
                        // Rejected when the value is not among the free entries, maps to the
                        // placeholder index 0, or is already in use.
                        if (idx <= 0 || this.mMdiParent.isShortCutInList(sk))
                        {
                            lbInfo.Text = mMdiParent.StrMan.FindStringByKey("Tastenkombination");
                            return;
                        }
                        cboShortCut.SelectedIndex = idx;
                        ((ComboItem)cboShortCut.Items[idx]).ForeColor = Color.Red;
                    }
                    else return;
                }

                lbInfo.Text = "";

                // An existing shortcut is removed first through the delete handler, which also
                // frees its combo entry.
                if (this.tbShortcut.Text != "")
                {
                    this.btnDel_Click(null, null);
                }

                if (this.advMenueTree.SelectedNode != null && this.advMenueTree.SelectedNode.Nodes.Count == 0)
                {
                    ButtonItem subItem = this.advMenueTree.SelectedNode.Tag as ButtonItem;
                    // Same clear, add, clone and reinsert order as in delete, so the menu holds
                    // the clone with the new shortcut and the node's Tag follows it.
                    subItem.Shortcuts.Clear();
                    subItem.Shortcuts.Add(sk);
                    ButtonItem kli = (ButtonItem)subItem.Clone();
                    BaseItem p = subItem.Parent;
                    int i = p.SubItems.IndexOf(subItem.Name);
                    p.SubItems.RemoveAt(i);
                    p.SubItems.Insert(i, kli);
                    this.advMenueTree.SelectedNode.Cells[1].Text = cboShortCut.Text;
                    this.tbShortcut.Text = this.advMenueTree.SelectedNode.Cells[1].Text;
                    // cboShortCut.Text is read before the index is reset to 0 at the end;
                    // otherwise the cells would receive the placeholder text.
                    this.tbGetShortCut.Text = cboShortCut.Text;
                    this.btnDel.Enabled = true;
                    this.advMenueTree.SelectedNode.Tag = kli;

                    // Records the assignment under the clone's name and the enum name of the
                    // value.
                    mMdiParent.mListMyShortCuts.List.Add(new MyShortCut(kli.Name, sk.ToString()));
                    cboShortCut.SelectedIndex = 0;
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// End mit OK
        /// </summary>
        protected override bool EndOK()
        {
            // Confirming only closes the dialog with OK; every change was already applied to the
            // menu and the lists when it was made.
            this.DialogResult = DialogResult.OK;
            return true;
        }

        /// <summary>
        /// Checkbox Change
        /// </summary>
        private void cbShowOnlyShortCuts_CheckedChanged(object sender, EventArgs e)
        {
            if (cbShowOnlyShortCuts.Checked)
            {
                // Unchecked shows the whole tree again; checked hides leaves without a shortcut.
                treeVisible(this.advMenueTree.Nodes[0], false);
            }
            else
            {
                treeVisible(this.advMenueTree.Nodes[0], true);
            }

        }

        /// <summary>
        /// Anzeige im Baum
        /// </summary>
        /// <param name="n">aktuelle Node</param>
        /// <param name="showAll">vollen Baum anzeigen</param>
        private bool treeVisible(Node n, bool showAll)
        {
            try
            {
                // Only nodes with two cells are leaves here; an empty second cell hides them when
                // showAll is false.
                if (n.Cells.Count == 2)
                {
                    if (n.Cells[1].Text == "" && !showAll)
                    {
                        n.Visible = false;
                    }
                    else
                    {
                        n.Visible = true;
                    }
                }
                // Leaves report their own visibility to the caller.
                if (!n.HasChildNodes) return n.Visible;

                bool b = false;
                // Every child is visited, even after a visible one is found, so all of them get
                // their visibility set. For example, a menu with one leaf bound to Ctrl+S and one
                // without stays visible when filtering, because one child is visible.
                for (int i = 0; i < n.Nodes.Count; i++)
                {
                    if (treeVisible(n.Nodes[i], showAll)) b = true;
                }
                // A branch is visible only when at least one child is visible, so menus with no
                // bound entries disappear when filtering.
                if (!b)
                {
                    n.Visible = false;
                }
                else
                {
                    n.Visible = true;
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return n.Visible;
        }

        /// <summary>
        /// Handle keyup
        /// </summary>
        private void cboShortCut_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                // Shortcuts are captured only while a leaf is selected; lone modifier keys are
                // ignored until the main key is released.
                if (this.advMenueTree.SelectedNode == null || this.advMenueTree.SelectedNode.Nodes.Count > 0) return;
                if (e.KeyCode.ToString() == "Menu") return;
                if (e.KeyCode.ToString() == "ShiftKey") return;
                if (e.KeyCode.ToString() == "AltKey") return;
                if (e.KeyCode.ToString() == "ControlKey") return;

                tbGetShortCut.Text = "";

                // Modifiers are added in the order Ctrl, Shift, Alt and then the key name, with
                // the same localized strings as the combo entries, so the exact comparison below
                // can match.
                if (e.Control) tbGetShortCut.Text += mMdiParent.StrMan.FindStringByKey("Ctrl");
                if (e.Shift) tbGetShortCut.Text += mMdiParent.StrMan.FindStringByKey("Shift");
                if (e.Alt) tbGetShortCut.Text += mMdiParent.StrMan.FindStringByKey("Alt");
                tbGetShortCut.Text += e.KeyCode.ToString();

                // A bare single-character key such as "A", or text longer than 15 characters, is
                // rejected and the combo goes back to the placeholder.
                if (this.tbGetShortCut.Text.Length == 1 || this.tbGetShortCut.Text.Length > 15)
                {
                    this.tbGetShortCut.Text = "";
                    this.cboShortCut.SelectedIndex = 0;
                    e.SuppressKeyPress = false;
                    return;
                }

                if (this.cboShortCut.SelectedItem == null)
                {
                    this.cboShortCut.SelectedIndex = 0;
                }

                // Walks forward through prefix matches until an item's text equals the typed
                // combination exactly. FindString wraps to the top of the list, so after a full
                // pass without an exact match the selection is cleared and the loop ends.
                int steps = 0;
                while (((ComboItem)this.cboShortCut.SelectedItem).Text != this.tbGetShortCut.Text)
                {
                    this.cboShortCut.SelectedIndex = this.cboShortCut.FindString(this.tbGetShortCut.Text, this.cboShortCut.SelectedIndex);
                    if (this.cboShortCut.SelectedItem == null) break;
                    if (++steps > this.cboShortCut.Items.Count)
                    {
                        this.cboShortCut.SelectedIndex = -1;
                        break;
                    }
                }

                // No exact match, or only the placeholder at index 0, shows the message under the
                // key "TastExist".
                if (this.cboShortCut.SelectedIndex <= 0)
                {
                    cboShortCut.SelectedIndex = 0;
                    e.SuppressKeyPress = false;

                    lbInfo.Text = mMdiParent.StrMan.FindStringByKey("TastExist");
                    return;
                }
                else if (((ComboItem)cboShortCut.SelectedItem).ForeColor == Color.Red)
                {
                    tbGetShortCut.Text = "";
                    this.cboShortCut.SelectedIndex = -1;
                    lbInfo.Text = mMdiParent.StrMan.FindStringByKey("Tastenkombination");
                    return;
                }

                lbInfo.Text = "";

                // cbo holds every combination and cboShortCut only the free ones, so cbo is kept
                // in step by the combination itself, not by the index.
                cbo.SelectedItem = ((ComboItem)cboShortCut.SelectedItem).Tag;
                if (cboShortCut.SelectedIndex == -1) tbGetShortCut.Text = "";
                if (tbGetShortCut.Text != "")
                {
                    // The assign button is enabled once a valid free combination has been
                    // captured.
                    this.btnSetShortCut.Enabled = true;
                }

            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
    }
}
