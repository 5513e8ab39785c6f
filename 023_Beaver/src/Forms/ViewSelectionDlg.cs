/*
 * Builds a borderless, topmost popup that lists the views the user can switch to for one machine
 * number, and places it against the right toolbar of the MDI parent. The constructors store the
 * machine number, the 2D view type and the parent, then InitDlg gathers the Window menu captions
 * that sit above the first group separator. It checks sound availability in a first pass and fills
 * the list in a second pass through the add method that matches the machine number. Every add
 * method except AddPlansToList lists open MDI children of one kind and removes their captions from
 * the shared name list, so the closed-view lookup that follows only sees names not yet shown. A
 * click stores the matching Window menu ButtonItem in selWindow and closes with OK; Escape or
 * Space cancel.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using DevComponents.DotNetBar;
using System.Windows.Forms;
using Beaver.Common;

namespace Beaver.Forms
{
    public class ViewSelectionDlg : Office2007Form
    {
        /// <summary>
        /// Parent window that supplies the Window menu, the MDI children, the closed-view list, the
        /// node tree, the string manager and the sound checks.
        /// </summary>
        MDIParent mdi;

        /// <summary>
        /// Machine number that selects the sound checks and the add method in InitDlg, and the
        /// branch in createNewView; the saved-view lookups compare tree nodes against it.
        /// </summary>
        int machine;
        /// <summary>
        /// Only add2DViewsToList and createNewView read this; it filters open and closed 2D views
        /// by their view type.
        /// </summary>
        BeaverDll.eViewTypes vType2D;
        /// <summary>
        /// Window menu entry chosen by a click, or null after Return or after a click whose text
        /// matches no menu entry.
        /// </summary>
        public ButtonItem selWindow;
        private LabelX labelX1;
        private ItemPanel itemPanelViews;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Same as the four-argument constructor with withNewView set to true, so the NewView entry
        /// can be offered.
        /// </summary>
        internal ViewSelectionDlg(BeaverDll.eViewTypes viewTyp, int machine, MDIParent mdi)
        {
            InitializeComponent();

            this.machine = machine;
            this.vType2D = viewTyp;
            this.mdi = mdi;

            InitDlg(true);
        }

        /// <summary>
        /// With withNewView false the NewView entry is never added, whatever the sound checks
        /// return.
        /// </summary>
        internal ViewSelectionDlg(BeaverDll.eViewTypes viewTyp, int machine, MDIParent mdi, bool withNewView)
        {
            InitializeComponent();

            this.machine = machine;
            this.vType2D = viewTyp;
            this.mdi = mdi;

            InitDlg(withNewView);
        }

        /// <summary>
        /// Any exception is logged by the catch below and leaves the dialog showing only the items
        /// added before the failure.
        /// </summary>
        private void InitDlg(bool withNewView)
        {
            try
            {
                // positioning
                Point pt = mdi.PointToScreen(new Point(-(mdi.project.defaultValues.ButtonSize.Width+mdi.rightToolbar.Width),0));
                // Start X lies button width plus toolbar width left of the parent's client origin,
                // then shifts by parent width minus dialog width; e.g. parent 1000, dialog 200,
                // button 30, toolbar 40 gives X = origin + 730, so the right edge sits at origin +
                // 930.
                pt.X += mdi.Width - Width;
                // Top edge lines up with the top of the right toolbar in screen coordinates.
                pt.Y = mdi.rightToolbar.PointToScreen(new Point(0,0)).Y;
                Location = pt;


                // Captions of the open windows as the Window menu lists them; the add methods
                // remove captions they show directly, and the rest go to the closed-view lookup.
                List<string> viewNames = new List<string>();
                int i = 0;
                // The loop stops only at an entry with BeginGroup set, so the menu must contain
                // one after the view entries.
                while (!mdi.WindowMenu.SubItems[i].BeginGroup)
                {
                    viewNames.Add(mdi.WindowMenu.SubItems[i].Text);
                    i++;
                }

                // Starts true and can only be cleared; its value after pass 0 decides whether
                // NewView is offered.
                bool bAvailable = true;
                // Pass 0 runs only the sound checks and may add NewView, so that entry ends up at
                // the top; pass 1 adds the existing views below it.
                for (int i2 = 0;i2 < 2;i2++)
                {
                    switch (machine)
                    {
                        case 82002:
                            if (i2 > 0)
                            {
                                add3DViewsToList(viewNames);
                            }
                            // The flag is cleared only when none of the listed sound ids is
                            // available; a single available id keeps NewView possible.
                            if (!mdi.mSounder.IsSoundAvailable(7000) &&
                                !mdi.mSounder.IsSoundAvailable(7001) &&
                                !mdi.mSounder.IsSoundAvailable(7002) &&
                                !mdi.mSounder.IsSoundAvailable(7020) &&
                                !mdi.mSounder.IsSoundAvailable(7003) &&
                                !mdi.mSounder.IsSoundAvailable(7004) &&
                                !mdi.mSounder.IsSoundAvailable(7005) &&
                                !mdi.mSounder.IsSoundAvailable(7006) &&
                                !mdi.mSounder.IsSoundAvailable(7021))
                            {
                                bAvailable = false;
                            }
                            break;
                        case 82001:
                            if (i2 > 0)
                            {
                                add2DViewsToList(viewNames);
                            }
                            if (!mdi.mSounder.IsSoundAvailable(7000) &&
                                !mdi.mSounder.IsSoundAvailable(7001) &&
                                !mdi.mSounder.IsSoundAvailable(7002) &&
                                !mdi.mSounder.IsSoundAvailable(7021) &&
                                !mdi.mSounder.IsSoundAvailable(7003) &&
                                !mdi.mSounder.IsSoundAvailable(7004) &&
                                !mdi.mSounder.IsSoundAvailable(7005) &&
                                !mdi.mSounder.IsSoundAvailable(7006))
                            {
                                bAvailable = false;
                            }
                            break;
                        case 82007:
                            if (i2 > 0)
                            {
                                addPerspectivesToList(viewNames);
                            }
                            if (!mdi.mSounder.IsSoundAvailable(7000) &&
                                !mdi.mSounder.IsSoundAvailable(7001) &&
                                !mdi.mSounder.IsSoundAvailable(7005) &&
                                !mdi.mSounder.IsSoundAvailable(7006) &&
                                !mdi.mSounder.IsSoundAvailable(7013))
                            {
                                bAvailable = false;
                            }
                            break;
                        case 82006:
                            if (i2 > 0)
                            {
                                addRoofViewsToList(viewNames);
                            }
                            if (!mdi.mSounder.IsSoundAvailable(7000) &&
                                !mdi.mSounder.IsSoundAvailable(7001) &&
                                !mdi.mSounder.IsSoundAvailable(7002) &&
                                !mdi.mSounder.IsSoundAvailable(7003) &&
                                !mdi.mSounder.IsSoundAvailable(7004))
                            {
                                bAvailable = false;
                            }
                            break;
                        case 82003:
                            if (i2 > 0)
                            {
                                addSingleViewsToList(viewNames);
                            }
                            if (!mdi.mSounder.IsSoundAvailable(7000) &&
                                !mdi.mSounder.IsSoundAvailable(7001) &&
                                !mdi.mSounder.IsSoundAvailable(7002) &&
                                !mdi.mSounder.IsSoundAvailable(7003) &&
                                !mdi.mSounder.IsSoundAvailable(7004))
                            {
                                bAvailable = false;
                            }
                            break;
                        case 82004:
                            if (i2 > 0)
                            {
                                addSectionalViewsToList(viewNames);
                            }
                            if (!mdi.mSounder.IsSoundAvailable(7000) &&
                                !mdi.mSounder.IsSoundAvailable(7001) &&
                                !mdi.mSounder.IsSoundAvailable(7004) &&
                                !mdi.mSounder.IsSoundAvailable(7005) &&
                                !mdi.mSounder.IsSoundAvailable(7006) &&
                                !mdi.mSounder.IsSoundAvailable(7013))
                            {
                                bAvailable = false;
                            }
                            break;
                        case 82011:
                            if (i2 > 0)
                            {
                                addCeilingViewsToList(viewNames);
                            }
                            if (!mdi.mSounder.IsSoundAvailable(7000) &&
                                !mdi.mSounder.IsSoundAvailable(7001))
                            {
                                bAvailable = false;
                            }
                            break;
                        case 82005:
                            if (i2 > 0)
                            {
                                addWallViewsToList(viewNames);
                            }
                            if (!mdi.mSounder.IsSoundAvailable(7000) &&
                                !mdi.mSounder.IsSoundAvailable(7001))
                            {
                                bAvailable = false;
                            }
                            break;
                        case 82013:
                            if (i2 > 0)
                            {
                                addDormerViewsToList(viewNames);
                            }
                            if (!mdi.mSounder.IsSoundAvailable(7000))
                            {
                                bAvailable = false;
                            }
                            break;
                        case 82008:
                            if (i2 > 0)
                            {
                                AddPlansToList(viewNames);
                            }
                            if (!mdi.mSounder.IsSoundAvailable(7000) &&
                                !mdi.mSounder.IsSoundAvailable(7018) &&
                                !mdi.mSounder.IsSoundAvailable(7001))
                            {
                                bAvailable = false;
                            }
                            break;
                        // These three machine numbers share one plan listing and one set of sound
                        // checks.
                        case 82009:
                        case 82010:
                        case 82012:
                            if (i2 > 0)
                            {
                                AddPlansToList(viewNames);
                            }
                            if (!mdi.mSounder.IsSoundAvailable(7000) &&
                                !mdi.mSounder.IsSoundAvailable(7018) &&
                                !mdi.mSounder.IsSoundAvailable(7001) &&
                                !mdi.mSounder.IsSoundAvailable(7019))
                            {
                                bAvailable = false;
                            }
                            break;
                    }
                    // A machine number that matches no case leaves bAvailable true, so the list
                    // can still hold NewView alone.
                    if (bAvailable && withNewView && i2 == 0)
                    {
                        // bCrap holds only for four machine numbers while the active child is one
                        // of four view types; e.g. machine 82005 with a ChildWallView2D active
                        // gives true, and NewView is left out.
                        bool bCrap = machine == 82005 || machine == 82003 || machine == 82006 || machine == 82011;
                        bCrap = bCrap && (mdi.ActiveChild is ChildSingleCompDrawing2D ||
                                          mdi.ActiveChild is ChildWallView2D ||
                                          mdi.ActiveChild is ChildCeilingView2D ||
                                          mdi.ActiveChild is Beaver.SectionDrawing2D.ChildRoofSectionDrawing2D);
                        if (!bCrap)
                        {
                            // The caption comes from the string manager under the key "NewView",
                            // so it follows the loaded language.
                            itemPanelViews.AddItem(mdi.StrMan.FindStringByKey("NewView"));
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // Errors are recorded globally instead of being shown; the dialog still opens with
                // the items added so far.
                BeaverDll.Common.Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Lists open ceiling views, then passes the remaining captions to the closed-view lookup
        /// under the ceiling machine number.
        /// </summary>
        private void addCeilingViewsToList(List<string> viewNames)
        {
            for (int i = 0; i < mdi.MdiChildren.Length; i++)
            {
                if (mdi.MdiChildren[i] is ChildCeilingView2D)
                {
                    itemPanelViews.AddItem(mdi.MdiChildren[i].Text);
                    viewNames.Remove(mdi.MdiChildren[i].Text);
                }
            }
            addSavedViewsToList(82011, viewNames);
        }

        private void addWallViewsToList(List<string> viewNames)
        {
            for (int i = 0; i < mdi.MdiChildren.Length; i++)
            {
                // Ceiling views are skipped here, so they are listed only under their own machine
                // number.
                if (mdi.MdiChildren[i] is ChildWallView2D && !(mdi.MdiChildren[i] is ChildCeilingView2D))
                {
                    itemPanelViews.AddItem(mdi.MdiChildren[i].Text);
                    viewNames.Remove(mdi.MdiChildren[i].Text);
                }
            }
            addSavedViewsToList(82005, viewNames);
        }

        private void addDormerViewsToList(List<string> viewNames)
        {
            for (int i = 0; i < mdi.MdiChildren.Length; i++)
            {
                // Wall and ceiling views are skipped, so a dormer list holds only dormer views
                // that are neither.
                if (mdi.MdiChildren[i] is ChildDormerView2D && !(mdi.MdiChildren[i] is ChildWallView2D) && !(mdi.MdiChildren[i] is ChildCeilingView2D))
                {
                    itemPanelViews.AddItem(mdi.MdiChildren[i].Text);
                    viewNames.Remove(mdi.MdiChildren[i].Text);
                }
            }
            addSavedViewsToList(82013, viewNames);
        }

        private void addSectionalViewsToList(List<string> viewNames)
        {
            for (int i = 0; i < mdi.MdiChildren.Length; i++)
            {
                if (mdi.MdiChildren[i] is ChildSectionalDrawing)
                {
                    itemPanelViews.AddItem(mdi.MdiChildren[i].Text);
                    viewNames.Remove(mdi.MdiChildren[i].Text);
                }
            }
            addSavedViewsToList(82004, viewNames);
        }

        private void addSingleViewsToList(List<string> viewNames)
        {
            for (int i = 0; i < mdi.MdiChildren.Length; i++)
            {
                if (mdi.MdiChildren[i] is ChildSingleCompDrawing2D)
                {
                    itemPanelViews.AddItem(mdi.MdiChildren[i].Text);
                    viewNames.Remove(mdi.MdiChildren[i].Text);
                }
            }
            addSavedViewsToList(82003, viewNames);
        }
        private void addRoofViewsToList(List<string> viewNames)
        {
            for (int i = 0; i < mdi.MdiChildren.Length; i++)
            {
                if (mdi.MdiChildren[i] is Beaver.SectionDrawing2D.ChildRoofSectionDrawing2D)
                {
                    itemPanelViews.AddItem(mdi.MdiChildren[i].Text);
                    viewNames.Remove(mdi.MdiChildren[i].Text);
                }
            }
            addSavedViewsToList(82006, viewNames);
        }

        /// <summary>
        /// Unlike the other add methods, both the open and the closed 2D views are filtered by
        /// vType2D as well as by kind and machine.
        /// </summary>
        private void add2DViewsToList(List<string> viewNames)
        {
            for (int i = 0; i < mdi.MdiChildren.Length; i++)
            {
                if (mdi.MdiChildren[i] is ChildView2D)
                {
                    if (((ChildView2D)mdi.MdiChildren[i]).mVisualAngles.viewTyp == vType2D)
                    {
                        itemPanelViews.AddItem(mdi.MdiChildren[i].Text);
                        viewNames.Remove(mdi.MdiChildren[i].Text);
                    }
                }
            }
            // try to find it in list closed views
            for (int i = 0; i < viewNames.Count; i++)
            {
                int pos = mdi.comData.mClosedViewList.Find(viewNames[i]);
                // The node must be made current before NODE_GetMachineNumber reads it; if
                // SetAsCurrent fails, the short-circuit skips that name.
                if (mdi.NcTree.NODE_SetAsCurrent(pos) && mdi.NcTree.NODE_GetMachineNumber() == machine)
                {
                    // The stored view type is parsed from the node attribute; text that is not an
                    // integer throws, and InitDlg's catch stops the filling.
                    if (Int32.Parse(mdi.NcTree.NODE_AttribGet("VisualAngles.viewTyp").cVal) == (int) vType2D)
                    {
                        itemPanelViews.AddItem(viewNames[i]);
                    }
                }
            }
        }
        private void add3DViewsToList(List<string> viewNames)
        {
            for (int i = 0; i < mdi.MdiChildren.Length; i++)
            {
                if (mdi.MdiChildren[i] is ChildView3D)
                {
                    itemPanelViews.AddItem(mdi.MdiChildren[i].Text);
                    viewNames.Remove(mdi.MdiChildren[i].Text);
                }
            }

            // try to find it in list closed views
            addSavedViewsToList(82002, viewNames);
        }
        private void addPerspectivesToList(List<string> viewNames)
        {
            for (int i = 0; i < mdi.MdiChildren.Length; i++)
            {
                if (mdi.MdiChildren[i] is ChildPerspectiveDrawing)
                {
                    itemPanelViews.AddItem(mdi.MdiChildren[i].Text);
                    viewNames.Remove(mdi.MdiChildren[i].Text);
                }
            }
            addSavedViewsToList(82007, viewNames);
        }

        private void AddPlansToList(List<string> viewNames)
        {
            foreach (System.Windows.Forms.Form child in mdi.MdiChildren)
            {
                // Every MDI child is cast to ChildViewBase, so a child of any other type throws
                // into InitDlg's catch.
                if (((ChildViewBase)child).viewInfo.machineNumber == machine)
                {
                    itemPanelViews.AddItem(child.Text);
                }
            }

            // try to find it in list closed views
            foreach (ClosedViewList.ClosedView view in mdi.comData.mClosedViewList.theViews)
            {
                // Closed views are matched by their id directly, not by caption, so this method
                // does not use viewNames.
                if (mdi.NcTree.NODE_GetMachineNumber(view.mID) == machine)
                {
                    itemPanelViews.AddItem(view.mText);
                }
            }
        }
        /// <summary>
        /// Only captions left in viewNames are looked up, so a view already listed as an open
        /// window is not added a second time.
        /// </summary>
        private void addSavedViewsToList(int sMachine, List<string> viewNames)
        {
            // try to find it in list closed views
            for (int i = 0; i < viewNames.Count; i++)
            {
                int pos = mdi.comData.mClosedViewList.Find(viewNames[i]);
                // A name counts only when the closed-view list locates it, the node at that
                // position becomes current, and its machine number equals sMachine.
                if (mdi.NcTree.NODE_SetAsCurrent(pos) && mdi.NcTree.NODE_GetMachineNumber() == sMachine)
                {
                    itemPanelViews.AddItem(viewNames[i]);
                }
            }

        }

        private void itemPanelViews_ItemAdded(object sender, EventArgs e)
        {
            // Grows the form by 25 pixels for each added item until its height reaches the panel's
            // maximum; e.g. maximum 300 and height 290 gives 315, and later items add nothing.
            if (Height < itemPanelViews.MaximumSize.Height)
            {
                Height += 25;
            }
        }

        private void itemPanelViews_KeyDown(object sender, KeyEventArgs e)
        {
            // Space closes the dialog like Escape, with Cancel as the result.
            if (e.KeyCode == Keys.Escape || e.KeyCode == Keys.Space)
            {
                DialogResult = DialogResult.Cancel;
                Close();
            }
            else if (e.KeyCode == Keys.Return)
            {
                // Return confirms with OK but clears selWindow, so no particular window is
                // reported as chosen.
                selWindow = null;
                DialogResult = DialogResult.OK;
                Close();
            }
        }
        /// <summary>
        /// Keys pressed while the label has focus follow the same rules as keys on the list.
        /// </summary>
        private void labelX1_KeyDown(object sender, KeyEventArgs e)
        {
            itemPanelViews_KeyDown(sender, e);
        }
        /// <summary>
        /// KeyPreview is set, so form-level keys arrive here; base.OnKeyDown is not called, so the
        /// form's own KeyDown event is not raised.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            itemPanelViews_KeyDown(null, e);
        }

        /// <summary>
        /// Opens a fresh view through the parent for three machine numbers; any other number does
        /// nothing, and errors are logged.
        /// </summary>
        private void createNewView()
        {
            try
            {
                switch (machine)
                {
                    case 82002:
                        mdi.menuNewView_Click(null, null);
                        break;
                    case 82001:
                        mdi.view.Open2DView(vType2D, 0);
                        break;
                    case 82007:
                        mdi.menuItemPerspective_Click(null, null);
                        break;
                }
            }
            catch (Exception e)
            {
                BeaverDll.Common.Globals.AddError(e);
            }

        }

        private void itemPanelViews_ItemClick(object sender, EventArgs e)
        {
            // A click with nothing selected leaves the dialog open.
            if (itemPanelViews.SelectedItems.Count < 1)
            {
                return;
            }
            for (int i = 0; i < mdi.WindowMenu.SubItems.Count; i++)
            {
                // Captions are compared exactly, and the first menu entry with that text wins if
                // two share it.
                if (mdi.WindowMenu.SubItems[i].Text == itemPanelViews.SelectedItems[0].Text)
                {
                    DialogResult = DialogResult.OK;
                    Close();
                    selWindow = (ButtonItem)mdi.WindowMenu.SubItems[i];
                    return;
                }
            }
            // No menu entry has the selected text, for example a closed view or NewView, so the
            // dialog closes with OK and a null selWindow.
            DialogResult = DialogResult.OK;
            selWindow = null;
            Close();

        }
        /// <summary>
        /// Die verwendeten Ressourcen bereinigen.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code
        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ViewSelectionDlg));
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.itemPanelViews = new DevComponents.DotNetBar.ItemPanel();
            this.SuspendLayout();
            // 
            // labelX1
            // 
            this.labelX1.AntiAlias = false;
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX1, "labelX1");
            this.labelX1.Name = "labelX1";
            this.labelX1.TextAlignment = System.Drawing.StringAlignment.Center;
            this.labelX1.WordWrap = true;
            this.labelX1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.labelX1_KeyDown);
            // 
            // itemPanelViews
            // 
            resources.ApplyResources(this.itemPanelViews, "itemPanelViews");
            this.itemPanelViews.BackgroundStyle.BackColor = System.Drawing.Color.White;
            this.itemPanelViews.BackgroundStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.itemPanelViews.BackgroundStyle.BorderBottomWidth = 1;
            this.itemPanelViews.BackgroundStyle.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
            this.itemPanelViews.BackgroundStyle.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.itemPanelViews.BackgroundStyle.BorderLeftWidth = 1;
            this.itemPanelViews.BackgroundStyle.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.itemPanelViews.BackgroundStyle.BorderRightWidth = 1;
            this.itemPanelViews.BackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.itemPanelViews.BackgroundStyle.BorderTopWidth = 1;
            this.itemPanelViews.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemPanelViews.BackgroundStyle.PaddingBottom = 1;
            this.itemPanelViews.BackgroundStyle.PaddingLeft = 1;
            this.itemPanelViews.BackgroundStyle.PaddingRight = 1;
            this.itemPanelViews.BackgroundStyle.PaddingTop = 1;
            this.itemPanelViews.ContainerControlProcessDialogKey = true;
            this.itemPanelViews.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemPanelViews.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.itemPanelViews.Name = "itemPanelViews";
            this.itemPanelViews.ItemClick += new System.EventHandler(this.itemPanelViews_ItemClick);
            this.itemPanelViews.ItemAdded += new System.EventHandler(this.itemPanelViews_ItemAdded);
            this.itemPanelViews.KeyDown += new System.Windows.Forms.KeyEventHandler(this.itemPanelViews_KeyDown);
            // 
            // ViewSelectionDlg
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.itemPanelViews);
            this.Controls.Add(this.labelX1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ViewSelectionDlg";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.TopMost = true;
            this.ResumeLayout(false);

        }
        #endregion

    }
}
