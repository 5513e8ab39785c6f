/*
 * Lists parts that carry a CNC_Text attribute and removes that attribute from the parts the user
 * ticks. On load the form walks the NC tree in three levels: outer nodes, their inner group nodes,
 * and each group's area objects. It adds one checkbox per qualifying part and stores the part ID
 * as the checkbox name. Ticking or unticking items marks the matching parts in the view through
 * SetBoxElement, and the view's boxes are cleared and redrawn after each change. On OK each ticked
 * ID is made the current tree node, its attribute is deleted, and the marks are cleared.
 */
namespace Beaver.Forms
{
    using BeaverDll.Common;
    using MCppLink;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class DeleteCNCTextDlg : BeaverBaseForm
    {
        private IContainer components;
        /// <summary>
        /// Holds only top-level ItemContainers. Header containers hold one label, and group
        /// containers hold a label followed by part checkboxes. EndOK relies on this shape.
        /// </summary>
        private DevComponents.DotNetBar.ItemPanel ipElements;
        /// <summary>
        /// Master toggle that ticks or clears every part checkbox at once.
        /// </summary>
        private DevComponents.DotNetBar.Controls.CheckBoxX cbAllNothing;
        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.CheckBoxItem checkBoxItem2;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbShowAll;

        public DeleteCNCTextDlg(MDIParent mdi) : base(mdi)
        {
            this.InitializeComponent();
            // These run after InitializeComponent, so they override the designer's values for the
            // standard-button pair. The view's boxes are cleared so that no marks are shown when
            // the dialog opens.
            base.buttonFromStandardVisible = false;
            base.AsStandardButton.Visible = false;
            mdi.view.ClearBoxes();
            mdi.view.RefreshBoxes();
        }

        /// <summary>
        /// Raised by each part checkbox. Unticking one part also unticks the master box. Its
        /// handler is detached around that assignment, because otherwise
        /// cbAllNothing_CheckedChanged would run and untick every other part. The marks are then
        /// rebuilt from the state of all checkboxes.
        /// </summary>
        private void cb_CheckedChanged(object sender, EventArgs e)
        {
            DevComponents.DotNetBar.CheckBoxItem item = sender as DevComponents.DotNetBar.CheckBoxItem;
            if (item == null)
            {
                return;
            }
            if (!item.Checked)
            {
                this.cbAllNothing.CheckedChanged -= new EventHandler(this.cbAllNothing_CheckedChanged);
                this.cbAllNothing.Checked = false;
                this.cbAllNothing.CheckedChanged += new EventHandler(this.cbAllNothing_CheckedChanged);
            }
            this.RefeshItemsBoxes();
        }

        /// <summary>
        /// Applies the master box state to every part checkbox through CheckItems. The view's boxes
        /// are cleared first and redrawn once at the end.
        /// </summary>
        private void cbAllNothing_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                base.mMdiParent.view.ClearBoxes();
                foreach (DevComponents.DotNetBar.BaseItem item in this.ipElements.Items)
                {
                    this.CheckItems(item, this.cbAllNothing.Checked);
                }
                base.mMdiParent.view.RefreshBoxes();
            }
            catch (Exception exception)
            {
                Globals.AddError(exception);
            }
        }

        private void cbShowAll_CheckedChanged(object sender, EventArgs e)
        {
            this.DeleteCNCTextDlg_Load(null, null);
        }

        /// <summary>
        /// Walks an item tree depth-first. A checkbox gets the given state, and its part, found by
        /// parsing the checkbox name as an integer, is marked or unmarked in the view. Any other
        /// item recurses into its SubItems, and null does nothing. Errors are logged inside each
        /// call, so the calling loop still reaches the sibling items.
        /// </summary>
        private void CheckItems(DevComponents.DotNetBar.BaseItem cont, bool check)
        {
            try
            {
                if (cont == null)
                {
                }
                else if (cont is DevComponents.DotNetBar.CheckBoxItem)
                {
                    DevComponents.DotNetBar.CheckBoxItem item = (DevComponents.DotNetBar.CheckBoxItem) cont;
                    item.Checked = check;
                    if (check)
                    {
                        base.mMdiParent.view.SetBoxElement(int.Parse(item.Name));
                    }
                    else
                    {
                        base.mMdiParent.view.DeleteBoxElement(int.Parse(item.Name));
                    }
                }
                else
                {
                    foreach (DevComponents.DotNetBar.BaseItem subItem in cont.SubItems)
                    {
                        this.CheckItems(subItem, check);
                    }
                }
            }
            catch (Exception exception)
            {
                Globals.AddError(exception);
            }
        }

        /// <summary>
        /// Casts every top-level item to ItemContainer, which works because DeleteCNCTextDlg_Load
        /// adds only containers there. Checkboxes are searched for one level down only. Returns
        /// true after the deletions and a confirmation message. Returns false after logging an
        /// exception, and any deletions already made stay done.
        /// </summary>
        protected override bool EndOK()
        {
            try
            {
                foreach (DevComponents.DotNetBar.ItemContainer container in this.ipElements.Items)
                {
                    for (int i = 0; i < container.SubItems.Count; i++)
                    {
                        if (container.SubItems[i] is DevComponents.DotNetBar.CheckBoxItem)
                        {
                            DevComponents.DotNetBar.CheckBoxItem item = container.SubItems[i] as DevComponents.DotNetBar.CheckBoxItem;
                            if (item.Checked)
                            {
                                // The attribute call acts on the current node, so the part ID must
                                // be made current first.
                                base.mMdiParent.NcTree.NODE_SetAsCurrent(int.Parse(item.Name));
                                base.mMdiParent.NcTree.NODE_AttribDelete("CNC_Text");
                            }
                        }
                    }
                }
                base.mMdiParent.view.ClearBoxes();
                base.mMdiParent.view.RefreshBoxes();
                MessageBox.Show(base.mMdiParent.StrMan.FindStringByKey("TextDeleted"));
                return true;
            }
            catch (Exception exception)
            {
                Globals.AddError(exception);
            }
            return false;
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DeleteCNCTextDlg));
            this.ipElements = new DevComponents.DotNetBar.ItemPanel();
            this.cbAllNothing = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.checkBoxItem2 = new DevComponents.DotNetBar.CheckBoxItem();
            this.cbShowAll = new DevComponents.DotNetBar.Controls.CheckBoxX();
            base.SuspendLayout();
            resources.ApplyResources(this.ipElements, "ipElements");
            this.ipElements.BackgroundStyle.Class = "ItemPanel";
            this.ipElements.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ipElements.ContainerControlProcessDialogKey = true;
            this.ipElements.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.ipElements.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.ipElements.Name = "ipElements";
            this.cbAllNothing.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.cbAllNothing, "cbAllNothing");
            this.cbAllNothing.Name = "cbAllNothing";
            this.cbAllNothing.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbAllNothing.CheckedChanged += new EventHandler(this.cbAllNothing_CheckedChanged);
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX1, "labelX1");
            this.labelX1.Name = "labelX1";
            this.checkBoxItem2.GlobalItem = false;
            this.checkBoxItem2.Name = "checkBoxItem2";
            this.cbShowAll.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.cbShowAll, "cbShowAll");
            this.cbShowAll.Name = "cbShowAll";
            this.cbShowAll.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbShowAll.CheckedChanged += new EventHandler(this.cbShowAll_CheckedChanged);
            resources.ApplyResources(this, "$this");
            base.AutoScaleMode = AutoScaleMode.Font;
            base.buttonCancelVisible = true;
            base.buttonFromStandardVisible = true;
            base.buttonStandardVisible = true;
            base.Controls.Add(this.cbShowAll);
            base.Controls.Add(this.labelX1);
            base.Controls.Add(this.cbAllNothing);
            base.Controls.Add(this.ipElements);
            this.DoubleBuffered = true;
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "DeleteCNCTextDlg";
            base.ShowIcon = false;
            base.Load += new EventHandler(this.DeleteCNCTextDlg_Load);
            base.Controls.SetChildIndex(this.ipElements, 0);
            base.Controls.SetChildIndex(this.cbAllNothing, 0);
            base.Controls.SetChildIndex(this.labelX1, 0);
            base.Controls.SetChildIndex(this.cbShowAll, 0);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Rebuilds all marks from the current checkbox states: clears every box, re-marks the
        /// ticked parts through SetItemBoxes, then redraws the view.
        /// </summary>
        private void RefeshItemsBoxes()
        {
            try
            {
                base.mMdiParent.view.ClearBoxes();
                foreach (DevComponents.DotNetBar.BaseItem item in this.ipElements.Items)
                {
                    this.SetItemBoxes(item);
                }
                base.mMdiParent.view.RefreshBoxes();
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
        /// Also called from cbShowAll_CheckedChanged, so Items is cleared first to avoid
        /// duplicates, and any earlier ticks are lost. Outer IDs come from a tree query starting at
        /// node 0 with the first filter array. Inner IDs come from a query under each outer ID with
        /// the second filter array.
        /// </summary>
        private void DeleteCNCTextDlg_Load(object sender, EventArgs e)
        {
            this.ipElements.Items.Clear();
            longArrayW input = new longArrayW();
            input.Add(0x13881);
            longArrayW innerNumbers = new longArrayW();
            innerNumbers.Add(0x13882);
            foreach (int outerID in base.mMdiParent.NcTree.BOUGH_GetTreeIDArray(0, input).mArray)
            {
                longArrayW innerIDs = base.mMdiParent.NcTree.BOUGH_GetTreeIDArray(outerID, innerNumbers);
                // Outer nodes with no inner IDs get no entry at all.
                if (innerIDs.Count != 0)
                {
                    // The header container is built now but only added to the panel together with
                    // its first non-empty group. An outer node whose groups all end up empty
                    // therefore leaves no header.
                    bool headerAdded = false;
                    // NODE_GetName reads the current node, so each name lookup follows the
                    // matching NODE_SetAsCurrent.
                    base.mMdiParent.NcTree.NODE_SetAsCurrent(outerID);
                    DevComponents.DotNetBar.ItemContainer ic = new DevComponents.DotNetBar.ItemContainer();
                    ic.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
                    ic.BackgroundStyle.BackColor = Color.FromArgb(160, 160, 160);
                    ic.Stretch = true;
                    DevComponents.DotNetBar.LabelItem item = new DevComponents.DotNetBar.LabelItem();
                    item.Text = base.mMdiParent.NcTree.NODE_GetName();
                    item.Stretch = true;
                    ic.SubItems.Add(item);
                    // This local shadows the ipElements field. It holds the group container being
                    // filled, while this.ipElements is the panel itself.
                    DevComponents.DotNetBar.ItemContainer ipElements = null;
                    foreach (int innerID in innerIDs.mArray)
                    {
                        base.mMdiParent.NcTree.NODE_SetAsCurrent(innerID);
                        // Inner nodes with a client count of zero are skipped.
                        if (base.mMdiParent.NcTree.NODE_ClientGetCnt() != 0)
                        {
                            ipElements = new DevComponents.DotNetBar.ItemContainer();
                            ipElements.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
                            ipElements.BackgroundStyle.BackColor = Color.LightGray;
                            ipElements.Stretch = true;
                            DevComponents.DotNetBar.LabelItem groupLabel = new DevComponents.DotNetBar.LabelItem();
                            groupLabel.Text = base.mMdiParent.NcTree.NODE_GetName();
                            groupLabel.Stretch = true;
                            ipElements.SubItems.Add(groupLabel);
                            foreach (int partID in base.mMdiParent.NcTree.BOUGH_GetTreeIDArrayOfAreaObjs(innerID, false).mArray)
                            {
                                base.mMdiParent.NcTree.NODE_SetAsCurrent(partID);
                                // With cbShowAll unticked, a part is left out if it has no cached
                                // tessellated object or its object is not active to view.
                                if (!this.cbShowAll.Checked)
                                {
                                    BeaverDll.View3D.XModel.MBaseObj tesselObj = base.mMdiParent.D3DModelCache.FindTesselObj(partID);
                                    if ((tesselObj == null) || !tesselObj.mIsActiveToView)
                                    {
                                        continue;
                                    }
                                }
                                // Only parts that carry the attribute get a checkbox.
                                AttributeW ww = base.mMdiParent.NcTree.NODE_AttribGet("CNC_Text");
                                if (ww != null)
                                {
                                    DevComponents.DotNetBar.CheckBoxItem partCheckBox = new DevComponents.DotNetBar.CheckBoxItem();
                                    // The decimal ID stored in Name is what CheckItems,
                                    // SetItemBoxes and EndOK parse back.
                                    partCheckBox.Name = partID.ToString();
                                    // The label is the part name plus the first ';'-separated
                                    // field of the attribute value. For example, part name P with
                                    // value "A;B" gives "P - A".
                                    partCheckBox.Text = base.mMdiParent.NcTree.NODE_GetName() + " - " + ww.cVal.Split(new char[] { ';' })[0];
                                    partCheckBox.Tag = partID;
                                    partCheckBox.Stretch = true;
                                    partCheckBox.CheckedChanged += new DevComponents.DotNetBar.CheckBoxChangeEventHandler(this.cb_CheckedChanged);
                                    ipElements.SubItems.Add(partCheckBox);
                                }
                            }
                            // A count of 1 means only the group label was added, so the group is
                            // dropped. A count of two or more means at least one checkbox is
                            // present.
                            if (ipElements.SubItems.Count <= 1)
                            {
                                ipElements = null;
                            }
                            else
                            {
                                if (!headerAdded)
                                {
                                    this.ipElements.Items.Add(ic);
                                    headerAdded = true;
                                }
                                this.ipElements.Items.Add(ipElements);
                            }
                        }
                    }
                }
            }
            // Nothing matched: the form is hidden, the user is told, and the form is closed.
            if (this.ipElements.Items.Count == 0)
            {
                base.Visible = false;
                MessageBox.Show(base.mMdiParent.StrMan.FindStringByKey("TextNotFound"));
                base.Close();
            }
            this.ipElements.Refresh();
        }

        /// <summary>
        /// Performs the same walk as CheckItems, but reads each checkbox's state instead of setting
        /// it.
        /// </summary>
        private void SetItemBoxes(DevComponents.DotNetBar.BaseItem cont)
        {
            try
            {
                if (cont == null)
                {
                }
                else if (cont is DevComponents.DotNetBar.CheckBoxItem)
                {
                    DevComponents.DotNetBar.CheckBoxItem item = (DevComponents.DotNetBar.CheckBoxItem) cont;
                    if (item.Checked)
                    {
                        base.mMdiParent.view.SetBoxElement(int.Parse(item.Name));
                    }
                    else
                    {
                        base.mMdiParent.view.DeleteBoxElement(int.Parse(item.Name));
                    }
                }
                else
                {
                    foreach (DevComponents.DotNetBar.BaseItem subItem in cont.SubItems)
                    {
                        this.SetItemBoxes(subItem);
                    }
                }
            }
            catch (Exception exception)
            {
                Globals.AddError(exception);
            }
        }
    }
}
