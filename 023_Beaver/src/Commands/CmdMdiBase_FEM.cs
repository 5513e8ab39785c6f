/*
 * Builds 2D drawing views and runs the collision and floor-plate commands for the MDI parent.
 * CmdAllWallView either opens a wall view for every wall under a tree node, or shows a modeless
 * chooser whose FormClosed handler builds the chosen wall, single-component and roof-section views
 * behind one shared progress bar. The command bars stay disabled from the moment the chooser opens
 * until that handler's finally block runs. CmdMdiBaseCollection is the command stack: it pairs
 * each added command with its how-step object and resets pick parameters and the view on Clear.
 * The collision classes fill and filter the model cache's collision list, and CmdCreateFloorPlate
 * turns selected fillings plus a picked height into a floor outline.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using BeaverDll;
using BeaverDll.Common;
using BeaverDll.View3D.XModel;
using BeaverDll.View3D;

namespace Beaver.Commands
{
    /// <summary>
    /// Command that opens 2D views in bulk, either directly from the tree or through a selection
    /// dialog; it has no interactive steps of its own.
    /// </summary>
    public class CmdAllWallView : CmdMdiBase
    {
        /// <summary>
        /// With allWalls true, views are built at once for every wall found from tree root 0;
        /// otherwise the chooser dialog is opened and the views are built later in dlg_FormClosed.
        /// </summary>
        public CmdAllWallView(MDIParent parent, bool allWalls)
            : base(parent) 
        {
            // Without a parent window there is nothing to attach views to, so the command stays
            // inert.
            if (mMdiParent == null)
                return;

            if (allWalls)
                InitAllWallViews(0);
            else
                InitWallChooser();
        }

        /// <summary>
        /// Builds a view for each wall below the given tree node, without showing the chooser.
        /// </summary>
        public CmdAllWallView(MDIParent parent, int parentID)
            : base(parent)
        {
            if (mMdiParent == null)
                return;

            InitAllWallViews(parentID);
        }

        /// <summary>
        /// Fetches the IDs of all wall nodes under parentID and opens one wall view per ID. A
        /// single ChildViewName is shared so that consecutive views are named and numbered by the
        /// same helper. Errors are logged, not rethrown, and the progress dialog is closed in
        /// finally whether the loop completes or not.
        /// </summary>
        void InitAllWallViews(int parentID)
        {
            Forms.Generell.ProgressBarDlg prog = null;
            try
            {
                MCppLink.NCTreeStructW f = mMdiParent.NcTree;
                if (f == null) return;

                // The type range is wall..wall, so only wall nodes are returned, not their
                // children of other types.
                MCppLink.longArrayW a = f.BOUGH_GetTreeIDArray(parentID,(int)eTreeCNC.wall, (int)eTreeCNC.wall);
                if (a == null) return;

                Intern.Views.ChildViewName VieWName = new Intern.Views.ChildViewName(mMdiParent, false);

                int count = a.Count;
                prog = new Forms.Generell.ProgressBarDlg();
                // Sizes the bar for the whole wall count before the loop; with 4 walls each call
                // advances it by 250 of 1000.
                int step = InitProgBarAndStep(count, prog);
                for (int i = 0; i < count; i++)
                {
                    IncrementProgressBar(step, prog);
                    InitWallView(a.ItemVal(i), VieWName);
                }
            }
            catch (Exception e)
            {
                BeaverDll.Common.Globals.AddError(e);
            }
            finally
            {
                if (prog != null)
                    prog.Close();
            }
        }

        /// <summary>
        /// Collects the IDs that already have a view and hands them to the chooser together with
        /// the tree. The dialog is modeless, so this method returns at once and all work continues
        /// in dlg_FormClosed.
        /// </summary>
        void InitWallChooser()
        {
            try
            {
                MCppLink.NCTreeStructW f = mMdiParent.NcTree;
                if (f == null) return;

                // Each list merges open children, exported views and views stored in the tree, so
                // an ID can appear more than once.
                List<int> wallIDs = GetWallViewIDs();
                List<int> singleCompIDs = GetSingleCompViewIDs();
                List<int> roofSecIDs = GetRoofSectionDrawViewIDs();
                // Commands and the what-bar are disabled here and re-enabled only in the finally
                // block of dlg_FormClosed; that handler must stay attached, or the UI remains
                // locked.
                mMdiParent.SetWhatBarEnable(false, true);
                mMdiParent.SetCommandsEnable(false);
                Forms.ChildViews.AutoCreateViewsDlg dlg = new Forms.ChildViews.AutoCreateViewsDlg(f, wallIDs, singleCompIDs, roofSecIDs, Mdi);
                dlg.FormClosed += new FormClosedEventHandler(dlg_FormClosed);
                dlg.Show();
            }
            catch (Exception e)
            {
                BeaverDll.Common.Globals.AddError(e);
            }
        }

        /// <summary>
        /// Runs when the chooser closes and creates the selected views in three passes (walls,
        /// single components, roof sections). The return on Cancel still passes through finally, so
        /// the model cache boxes are cleared and the commands are re-enabled in every case.
        /// </summary>
        void dlg_FormClosed(object sender, FormClosedEventArgs e)
        {
            Forms.Generell.ProgressBarDlg prog = null;
            try
            {
                Forms.ChildViews.AutoCreateViewsDlg dlg = sender as Forms.ChildViews.AutoCreateViewsDlg;
                if (dlg == null || dlg.DialogResult == System.Windows.Forms.DialogResult.Cancel) return;

                // The total over all three lists sizes one progress bar shared by the passes; for
                // example 2 walls plus 3 components gives count 5 and step 200.
                int count = 0;
                if (dlg.mCreateIds != null) count += dlg.mCreateIds.Count;
                if (dlg.mCreateSingleIds != null) count += dlg.mCreateSingleIds.Count;
                if (dlg.mCreateRoofSecIds != null) count += dlg.mCreateRoofSecIds.Count;

                List<int> ids = dlg.mCreateIds;
                // Holds only until the first pass that creates the progress dialog, which replaces
                // it with the computed step.
                int step = 10;
                if (ids != null && ids.Count >= 1)
                {
                    Intern.Views.ChildViewName VieWName = new Intern.Views.ChildViewName(mMdiParent, false);

                    prog = new Forms.Generell.ProgressBarDlg();
                    step = InitProgBarAndStep(count, prog);
                    foreach (int id in ids)
                    {
                        IncrementProgressBar(step, prog);
                        InitWallView(id, VieWName);
                    }
                }

                List<int> singleIDs = dlg.mCreateSingleIds;
                if (singleIDs != null && singleIDs.Count >= 1)
                {
                    // The dialog is created here only when no walls were chosen; otherwise the bar
                    // from the wall pass keeps running so the progress stays continuous.
                    if (prog == null)
                    {
                        prog = new Forms.Generell.ProgressBarDlg();
                        step = InitProgBarAndStep(count, prog);
                    }
                    prog.SetLabelText(mMdiParent.StrMan.FindStringByKey("CreateCompView"));
                    foreach (int treeID in singleIDs)
                    {
                        IncrementProgressBar(step, prog);
                        // The piece count comes from GetCntPiecesFromCNC, which moves the tree's
                        // current node; the last argument is true only when the angle input unit
                        // is grad.
                        ChildSingleCompDrawing2D drw = new ChildSingleCompDrawing2D(treeID, GetCntPiecesFromCNC(treeID), null, mMdiParent.mProject.defaultValues.mSelectLengthUnitDlg.mAngleUnitIn == DoubleEdit.eAngleUnit.grad);
                        drw.printManager = mMdiParent.project.PrinterDefaults;

                        mMdiParent.IncreaseWindowMenuItemCount();
                        drw.SetViewInfo(null, (int)eTreeCNC.singleCompView, mMdiParent.StrMan.FindStringByKey("Bautl-Zei"));
                        Mdi.AddChild(drw, true);
                        // The caption suffix is read from the current node, so the node has to be
                        // set to treeID right before NODE_GetName.
                        mMdiParent.NcTree.NODE_SetCurrent(treeID);
                        drw.Text += mMdiParent.NcTree.NODE_GetName();
                        drw.viewInfo.viewCaption += ": " + mMdiParent.NcTree.NODE_GetName();
                        Mdi.ShowDialogInMenu(drw.Text);
                        Mdi.ChangeName();

                    }
                }

                List<int> roofSecIDs = dlg.mCreateRoofSecIds;
                if (roofSecIDs != null && roofSecIDs.Count >= 1)
                {
                    if (prog == null)
                    {
                        prog = new Forms.Generell.ProgressBarDlg();
                        step = InitProgBarAndStep(count, prog);
                    }
                    prog.SetLabelText(mMdiParent.StrMan.FindStringByKey("CreateProfilZeichnung"));
                    // A separate naming helper is used for roof sections, with its view type and
                    // component ID set on each pass before SetWindowName runs.
                    Intern.Views.ChildViewName VieWName = new Intern.Views.ChildViewName(mMdiParent, false);
                    foreach (int id in roofSecIDs)
                    {
                        IncrementProgressBar(step, prog);
                        SectionDrawing2D.ChildRoofSectionDrawing2D child  = new SectionDrawing2D.ChildRoofSectionDrawing2D(id, BeaverDll.eViewTypes.D2, null, mMdiParent.NcTree);
                        VieWName.ViewTyp = BeaverDll.eViewTypes.D2;
                        VieWName.miCompoID = id;
                        VieWName.mD3DModel = child.mD3DModel;
                        child.printManager = mMdiParent.project.PrinterDefaults;
                        VieWName.SetWindowName(child.printManager, true, true);
                        // The window number from IncreaseWindowMenuItemCount prefixes the caption,
                        // giving for example "7 : " followed by the view name.
                        child.Text = mMdiParent.IncreaseWindowMenuItemCount().ToString() + " : " + VieWName.WindowName;
                        child.mViewNumber= VieWName.ViewNumber;
                        child.SetViewInfo(null, (int)eTreeCNC.roofSectionView, VieWName.WindowName);
                        mMdiParent.AddChild(child, true);
                        mMdiParent.ShowDialogInMenu(child.Text);
                        mMdiParent.ChangeName();
                        // The shared name is cleared after each child so the next pass starts from
                        // an empty name.
                        VieWName.WindowName = "";
                    }
                }
            }
            catch (Exception e1)
            {
                BeaverDll.Common.Globals.AddError(e1);
            }
            finally
            {
                if (prog != null)
                    prog.Close();

                // The selection boxes are cleared after creating views, and the solid model is
                // refreshed only if a child window is active to show it.
                mMdiParent.D3DModelCache.boxCollection.Clear();
                if(mMdiParent.ActiveChild != null)
                    mMdiParent.view.UpdateSolidModel();

                mMdiParent.SetWhatBarEnable(true, true);
                mMdiParent.SetCommandsEnable(true);
            }
        }

        /// <summary>
        /// Returns how many parts share this part's CNC_Pos attribute, or 0 when the node can't be
        /// made current, has a negative position, is the only one with that position, or an error
        /// occurs. For example, three parts with CNC_Pos 12 return 3, and a part with a unique
        /// position returns 0. The method leaves the tree's current node at the last node it
        /// visited.
        /// </summary>
        private int GetCntPiecesFromCNC(int id)
        {
            try
            {
                if (!mMdiParent.NcTree.NODE_SetAsCurrent(id))
                    return 0;

                int bestNr = Common.TreeCNC.GetAttibuteLong(mMdiParent.NcTree, "CNC_Pos");

                if (bestNr < 0)
                    return 0;

                // Starts at 1 to count the part itself, since the loop below skips its own ID.
                int iRes = 1;

                // Scans every node from root 0 in the part..cutConturPlane type range and compares
                // positions.
                MCppLink.longArrayW arrid = mMdiParent.NcTree.BOUGH_GetTreeIDArray(0, (int)eTreeCNC.part, (int)eTreeCNC.cutConturPlane);
                if (arrid == null || arrid.Count < 1)
                    return 0;

                int count = arrid.Count;
                for (int i = 0; i < count; i++)
                {
                    int id1 = arrid.ItemVal(i);
                    if (id1 == id)
                        continue;

                    mMdiParent.NcTree.NODE_SetAsCurrent(id1);
                    int bestNr1 = Common.TreeCNC.GetAttibuteLong(mMdiParent.NcTree, "CNC_Pos");
                    if (bestNr1 == bestNr) iRes++;
                }

                if (iRes > 1)
                    return iRes;
            }
            catch (Exception e)
            {
                BeaverDll.Common.Globals.AddError(e);
            }

            return 0;
        }

        /// <summary>
        /// Opens one 2D wall view for wallID, using the project default for the inside or outside
        /// viewing side, and registers it in the MDI window and the window menu.
        /// </summary>
        void InitWallView(int wallID, Intern.Views.ChildViewName ViewName)
        {
            ChildWallView2D child = new ChildWallView2D(wallID, mMdiParent.project.defaultValues.mWallViewInside, false, false);

            ViewName.SetWallViewData(wallID, Mdi.project.defaultValues.mWallViewInside);
            child.printManager = mMdiParent.project.PrinterDefaults;
            // Builds the window name from the wall data set just above, so SetWallViewData has to
            // be called first.
            ViewName.SetWindowName(null, false, false);
            child.Text = mMdiParent.IncreaseWindowMenuItemCount().ToString() + " : " + ViewName.WindowName;
            child.mViewNumber = ViewName.ViewNumber;
            child.SetViewInfo(null, (int)eTreeCNC.wallView, ViewName.WindowName);
            mMdiParent.ShowDialogInMenu(child.Text);
            // Limits the view's valid IDs to this one wall.
            child.mValidIDs = new MCppLink.longCollectionW(0);
            child.mValidIDs.Add(wallID);
            mMdiParent.AddChild(child, true);
            // Cleared so the shared name helper does not carry this wall's name into the next
            // call.
            ViewName.WindowName = "";
        }

        /// <summary>
        /// Gathers the wall IDs that already have a wall view, from open MDI children, exported
        /// views and the wall-view nodes stored below the project's views node. Duplicates are
        /// kept, and the tree scan leaves a different node current.
        /// </summary>
        List<int> GetWallViewIDs()
        {
            List<int> ret = new List<int>();

            foreach (System.Windows.Forms.Form frm in (Mdi as System.Windows.Forms.Form).MdiChildren)
            {
                ChildWallView2D child = frm as ChildWallView2D;
                if (child == null)
                    continue;

                ret.Add(child.activeWallID);
            }

            foreach (ChildViewBase view in Mdi.ExportedViews)
            {
                ChildWallView2D child = view as ChildWallView2D;
                if (child == null)
                    continue;

                ret.Add(child.activeWallID);
            }

            int id = Mdi.project.GoToViews();
            MCppLink.longArrayW ids = Mdi.NcTree.BOUGH_GetTreeIDArray(id, (int)eTreeCNC.wallView, (int)eTreeCNC.wallView);
            if (ids != null && ids.Count > 0)
            {
                for (int i = 0; i < ids.Count; i++)
                {
                    if (Mdi.NcTree.NODE_SetAsCurrent(ids.ItemVal(i)))
                    {
                        MCppLink.AttributeW attr = Mdi.NcTree.NODE_AttribGet("WallID");
                        if (attr != null)
                            ret.Add(int.Parse(attr.cVal));
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Same three-source scan as GetWallViewIDs, for single-component drawings, keyed by
        /// mTreeID for open views and by the PartID attribute for stored views.
        /// </summary>
        List<int> GetSingleCompViewIDs()
        {
            List<int> ret = new List<int>();

            foreach (System.Windows.Forms.Form frm in (Mdi as System.Windows.Forms.Form).MdiChildren)
            {
                ChildSingleCompDrawing2D child = frm as ChildSingleCompDrawing2D;
                if (child == null)
                    continue;

                ret.Add(child.mTreeID);
            }

            foreach (ChildViewBase view in Mdi.ExportedViews)
            {
                ChildSingleCompDrawing2D child = view as ChildSingleCompDrawing2D;
                if (child == null)
                    continue;

                ret.Add(child.mTreeID);
            }

            int id = Mdi.project.GoToViews();
            MCppLink.longArrayW ids = Mdi.NcTree.BOUGH_GetTreeIDArray(id, (int)eTreeCNC.singleCompView, (int)eTreeCNC.singleCompView);
            if (ids != null && ids.Count > 0)
            {
                for (int i = 0; i < ids.Count; i++)
                {
                    if (Mdi.NcTree.NODE_SetAsCurrent(ids.ItemVal(i)))
                    {
                        MCppLink.AttributeW attr = Mdi.NcTree.NODE_AttribGet("PartID");
                        if (attr != null)
                            ret.Add(int.Parse(attr.cVal));
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Same three-source scan for roof section drawings, keyed by mRoofPartialID for open views
        /// and by the RoofSectionID attribute for stored views.
        /// </summary>
        List<int> GetRoofSectionDrawViewIDs()
        {
            List<int> ret = new List<int>();

            foreach (System.Windows.Forms.Form frm in (Mdi as System.Windows.Forms.Form).MdiChildren)
            {
                SectionDrawing2D.ChildRoofSectionDrawing2D child = frm as SectionDrawing2D.ChildRoofSectionDrawing2D;
                if (child == null)
                    continue;

                ret.Add(child.mRoofPartialID);
            }

            foreach (ChildViewBase view in Mdi.ExportedViews)
            {
                SectionDrawing2D.ChildRoofSectionDrawing2D child = view as SectionDrawing2D.ChildRoofSectionDrawing2D;
                if (child == null)
                    continue;

                ret.Add(child.mRoofPartialID);
            }

            int id = Mdi.project.GoToViews();
            MCppLink.longArrayW ids = Mdi.NcTree.BOUGH_GetTreeIDArray(id, (int)eTreeCNC.roofSectionView, (int)eTreeCNC.roofSectionView);
            if (ids != null && ids.Count > 0)
            {
                for (int i = 0; i < ids.Count; i++)
                {
                    if (Mdi.NcTree.NODE_SetAsCurrent(ids.ItemVal(i)))
                    {
                        MCppLink.AttributeW attr = Mdi.NcTree.NODE_AttribGet("RoofSectionID");
                        if (attr != null)
                            ret.Add(int.Parse(attr.cVal));
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Shows the progress dialog on top and returns the bar increment per item on a 0..1000
        /// scale. The label is always set to the wall-view text; callers set another label
        /// afterwards when needed.
        /// </summary>
        int InitProgBarAndStep(int cntSteps, Forms.Generell.ProgressBarDlg prog)
        {
            // Prevents division by zero when nothing is to be created.
            if (cntSteps == 0) cntSteps = 1;
            prog.SetLabelText(mMdiParent.StrMan.FindStringByKey("CreateWallViews"));

            prog.progBar.Maximum = 1000;
            // The division is done in integers before the result is stored in a double, so 1000 /
            // 3 gives 333 and three steps end at 999.
            double step = prog.progBar.Maximum / cntSteps;

            prog.TopMost = true;
            prog.Show();

            return (int)step;
        }

        /// <summary>
        /// Advances the bar by one item's step and repaints it at once, since the creation loops
        /// run on the UI thread and no messages are pumped between items.
        /// </summary>
        void IncrementProgressBar(int step, Forms.Generell.ProgressBarDlg prog)
        {
            // A bar that is exactly full is wound back to 0 so further items still show movement;
            // ProgressBar.Increment clamps values at Maximum.
            if (prog.progBar.Value == prog.progBar.Maximum)
                prog.progBar.Value = 0;

            prog.progBar.Increment(step);
            prog.Refresh();
        }
    }

    /// <summary>
    /// Untyped ArrayList that serves as the active command stack, with typed wrappers. Adding a
    /// command also adds its HowCommandStart object, so the stack can hold both commands and their
    /// how-step companions.
    /// </summary>
    public class CmdMdiBaseCollection : System.Collections.ArrayList
    {
        public virtual void Insert(int i, CmdMdiBase cmdObj)
        {
            base.Insert(i, cmdObj);
        }

        public virtual void Add(CmdMdiBase cmdObj)
        {
            // Only the first command on an empty stack switches the context menu flag off, and
            // CmdSelectionAndInfo is exempt; Clear sets the flag back to true.
            if ((Count == 0) && (!(cmdObj is CmdSelectionAndInfo)))
                MDIParent.WithContextMenu = false;  // it must be set, elso CmdMdiBase.ClearBoxes deletes selection

            base.Add(cmdObj);
            if (cmdObj.HowCommandStart != null)
                base.Add(cmdObj.HowCommandStart);

            // The command is notified only after it and its how-step object are both on the stack.
            cmdObj.OnSendAddCommand(cmdObj);
        }

        public virtual int IndexOf(CmdMdiBase cmdObj)
        {
            return base.IndexOf(cmdObj);
        }

        public virtual bool Contains(CmdMdiBase cmdObj)
        {
            return base.Contains(cmdObj);
        }

        public virtual void Remove(CmdMdiBase cmdObj)
        {
            if (cmdObj != null)
                base.Remove(cmdObj);
        }

        /// <summary>
        /// The getter casts and throws for an element that is not a CmdMdiBase.
        /// </summary>
        new public CmdMdiBase this[int i]
        {
            get
            {
                return (CmdMdiBase)base[i];
            }

            set
            {
                // On an empty list a placeholder is added first so that index 0 can be assigned;
                // any other index on an empty list still throws.
                if (base.Count == 0)
                    base.Add(new object());
                base[i] = value;
            }
        }

        /// <summary>
        /// Resets the shared pick parameters through the MDI parent of the first entry, notifies
        /// every entry, empties the list and, when the context menu flag is off, clears running
        /// objects and boxes from the view. The flag ends up true even when the list was already
        /// empty.
        /// </summary>
        override public void Clear()
        {
            if (Count != 0)
            {
                MDIParent mdi = this[0].Mdi;

                // The pick state is restored to single, unfiltered picking so the next command
                // starts from a neutral selection mode.
                mdi.D3DModelCache.mParameter.mbMultyAllowed = false;
                mdi.D3DModelCache.mParameter.mPickFilter = null;
                mdi.D3DModelCache.mParameter.mUnPickFilter = null;
                mdi.D3DModelCache.mParameter.mPickTyp = BeaverDll.ePickTypes.single;

                // Each entry is told to clear before the list is emptied, so the entries are still
                // reachable during their own cleanup.
                foreach (object def in this)
                {
                    ((CmdMdiBase)def).OnSendClearCommands();
                }

                base.Clear();

                // When the flag is on, boxes and running objects stay in the view; when it is off,
                // the view is cleared only if either collection holds something, which avoids a
                // needless refresh.
                if (!MDIParent.WithContextMenu)
                {
                    if ((mdi.D3DModelCache.boxCollection.Count != 0) || (mdi.D3DModelCache.runningCollection.Count != 0))
                    {
                        mdi.view.ClearRunningObjs();
                        mdi.view.ClearBoxes();
                        mdi.view.RefreshBoxes();
                    }
                }
            }

            MDIParent.WithContextMenu = true;
        }
    }

    /// <summary>
    /// Command that disables picking and shows the collision buttons; the collision work itself is
    /// done by the static helpers and by CmdHowCollisionDetect.
    /// </summary>
    public class CmdCollisionDectection : CmdMdiBase
    {
        /// <summary>
        /// Toggle shared by all instances and windows: false means the next ShowOnlyCollObjects
        /// call hides non-colliding objects, true means it restores the full model.
        /// </summary>
        static bool visible;

        public CmdCollisionDectection(MDIParent parent)
            : base(parent)
        {
            if (mMdiParent == null)
                return;

            // The toolbars are reset unless the copy what-bar is already showing.
            if (!(mMdiParent.currentWhatbar is Whatbars.CopyWhatBarContent))
                mMdiParent.resetToolbars();

            mStep = 1;
            mTextFunction = mMdiParent.StrMan.tTip.Kollision;
            mTextStep1 = "";
            SetStepOne();
        }

        private void SetStepOne()
        {
            if (mMdiParent == null)
                return;

            mStep = 1;
            ShowCurrendStatus();
            // Picking is switched off while the collision buttons are shown; GoBack switches it
            // back to running.
            mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.modus_Null;
            mMdiParent.currentHowBtns = new Beaver.Buttons.HowCollision(this);
        }

        /// <summary>
        /// Clears the old collision markers, runs collision detection on the whole tree with the
        /// project tolerance, and adds one marker per pair to the model cache. It returns the pair
        /// count reported by the collection, which includes any null entries that were skipped, and
        /// returns 0 after logging an error.
        /// </summary>
        public static int ShowCollisions(MDIParent MDI)
        {
            try
            {
                MDI.view.ClearCollisionsObjs();
                MCppLink.NcCollisionCollectionW coll = new MCppLink.NcCollisionCollectionW();
                coll.CollisionDetection(MDI.NcTree, null, MDI.mProject.defaultValues.mdTolCollision);

                SolidCollisionObj colObj;
                MCppLink.NcCollisionPairW pair;

                int count = coll.GetCount();
                for (int i = 0; i != count; i++)
                {
                    pair = coll.Item(i);
                    if (pair != null)
                    {
                        // Intersection coordinates are divided by 100 before building the marker,
                        // so a reported 250 becomes 2.5 in the view's coordinates.
                        colObj = new SolidCollisionObj(new VecXYZ(pair.dInterPointX / 100.0, pair.dInterPointY / 100.0, pair.dInterPointZ / 100.0),
                                                       pair.lNodeID1, pair.lNodeID2);
                        if (colObj != null)
                            MDI.project.D3DModelCache.collisionObjCollection.Add(colObj); 
                    }
                }
                return count;
            }
            catch (Exception e1)
            {
                BeaverDll.Common.Globals.AddError(e1);
                return 0;
            }
        }

        /// <summary>
        /// Each call flips between two states. The first hides every object not involved in a
        /// collision by queuing a replacement entry marked inactive for it; the next call rebuilds
        /// the full solid model. The flag flips only when no exception occurs.
        /// </summary>
        public static void ShowOnlyCollObjects(MDIParent mdi)
        {
            try
            {
                if (!visible)
                {
                    MObjCollection collA = new MObjCollection();
                    foreach (SolidCollisionObj o in mdi.D3DModelCache.collisionObjCollection)
                    {
                        // Both objects of each colliding pair are kept, looked up by the node IDs
                        // stored in the marker.
                        MBaseObj oa = mdi.D3DModelCache.objCollection.FindAboutTreeID(o.mNodeID1);
                        MBaseObj ob = mdi.D3DModelCache.objCollection.FindAboutTreeID(o.mNodeID2);

                        collA.Add(oa);
                        collA.Add(ob);
                    }

                    foreach (MBaseObj o in mdi.D3DModelCache.objCollection)
                    {
                        if (!collA.Contains(o))
                        {
                            // A fresh object with only the tree ID and the inactive flag is queued
                            // as a replacement, so the original cache entry itself is not modified
                            // here.
                            MBaseObj oa = new MBaseObj(o.mTreeID);
                            oa.mIsActiveToView = false;
                            mdi.D3DModelCache.AddTesselObjToReplaceList(oa);
                        }
                    }

                    mdi.view.RefreshBoxes();
                    mdi.view.RefreshSolidModel(false);
                }
                else
                    mdi.view.UpdateSolidModel(true);

                visible = !visible;
            }
            catch (Exception e)
            {
                BeaverDll.Common.Globals.AddError(e);
            }
        }
   
        /// <summary>
        /// Restores running picking, removes collision markers and boxes from the view, then steps
        /// back one command in the given child view.
        /// </summary>
        private void GoBack()
        {
            mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.running;

            mMdiParent.view.ClearCollisionsObjs();
            mMdiParent.view.ClearBoxes();
            mMdiParent.view.RefreshBoxes();

            mMdiParent.SetOneCommandBack(mChildView);
        }
        /// <summary>
        /// Only a right click that is not part of a drag leaves the command; the sender is stored
        /// first so GoBack can pass it on.
        /// </summary>
        public override void OnCmdComeBack(ChildViewBase sender, CmdMdiBase cmdArgs)
        {
            try
            {
                mChildView = sender;
                if (!sender.IsBeingDragged && cmdArgs.isMouseButtonRigth)
                    GoBack();
            }
            catch (Exception e1)
            {
                BeaverDll.Common.Globals.AddError(e1);
            }
        }
    }

    /// <summary>
    /// Floor plate command with three phases: select filling boxes, pick a height point, then build
    /// a closed outline from the intersections of the fillings' planes with the horizontal plane at
    /// that height and hand it to the inherited plate creation.
    /// </summary>
    public class CmdCreateFloorPlate : CmdCreatePlate
    {
        /// <summary>
        /// Planes of the selected fillings, filled in SetStep2 and used in SetStep3, scaled by 100.
        /// </summary>
        List<EqPlane> mPlanes = new List<EqPlane>();

        public CmdCreateFloorPlate(MDIParent parent) : base(parent)
        {
            mTextFunction = ((DevComponents.DotNetBar.ButtonItem)mMdiParent.mnuCreatePlate_Pla).Text;
            mTextStep1 = mMdiParent.StrMan.com.Flae_Click;

            SetStep1();
        }

        /// <summary>
        /// Restarts the selection of fillings. Openings, floors, walls and scenes are excluded from
        /// picking, so only other node types can be selected one at a time.
        /// </summary>
        protected override void SetStep1()
        {
            // A non-null how-step means a selection already took place, so its boxes and running
            // objects are cleared; on the first call from the constructor nothing is cleared.
            if (mHowCommandStart != null)
            {
                mMdiParent.view.ClearRunningObjs();
                mMdiParent.view.ClearBoxes();
                mMdiParent.view.RefreshBoxes();
            }

            mStep = 1;
            HowCommandStart = new CmdHowSelectOnClick(this, eBoxTypes.fillingWithoutArc, -1, true);
            mMdiParent.D3DModelCache.mParameter.mUnPickFilter = new BeaverDll.Common.intCollection();
            mMdiParent.D3DModelCache.mParameter.mUnPickFilter.Add((int)eTreeCNC.opening);
            mMdiParent.D3DModelCache.mParameter.mUnPickFilter.Add((int)eTreeCNC.floor);
            mMdiParent.D3DModelCache.mParameter.mUnPickFilter.Add((int)eTreeCNC.wall);
            mMdiParent.D3DModelCache.mParameter.mUnPickFilter.Add((int)eTreeCNC.scene);
            mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.single;
        }

        /// <summary>
        /// Records one plane per selected box that has an identification plane, in selection order,
        /// then clears the boxes and asks for the height point.
        /// </summary>
        void SetStep2()
        {
            mPlanes.Clear();
            foreach (MBaseObj filling in mMdiParent.D3DModelCache.boxCollection)
            {
                if (filling.mIdentPoint != null)
                {
                    // The plane is scaled by 100 to match the scaling applied to the picked point
                    // in SetStep3.
                    mPlanes.Add(filling.mIdentPoint * 100.0);
                }
            }

            mMdiParent.view.ClearBoxes();
            mMdiParent.view.RefreshBoxes();

            mStep = 2;
            HowCommandStart = new CmdHowSelectPoint(this, false, mMdiParent.StrMan.genRL.Hoehe);
        }

        void SetStep3()
        {
            // Horizontal plane (normal 0,0,1) through the picked height point, scaled by 100 like
            // the collected planes.
            EqPlane selPlane = new EqPlane(mSelPoint1.X * 100.0, mSelPoint1.Y * 100.0, mSelPoint1.Z * 100.0, 0, 0, 1);
            // cunstruct floor plane
            VecXY vec;
            List<EqRay> rayCollection = new List<EqRay>();
            foreach (EqPlane plane in mPlanes)
            {
                // Each collected plane is cut with the horizontal plane, giving one line per wall
                // plane at floor height.
                rayCollection.Add(EqPlane.GetInterRay(plane, selPlane));  
            }

            // get the raycunstruct floor points
            if (rayCollection.Count == 0)
            {
                SetStep1();
                return;
            }
            // Copying the last ray to the front closes the polygon: for planes A, B, C the list
            // becomes C, A, B, C and the pairs (C,A), (A,B), (B,C) give three corner points.
            rayCollection.Insert(0, rayCollection[rayCollection.Count - 1]);
            mPoints = new List<MCppLink.PolyPointW>();
            // Runs once per plane, and the list holds one extra ray, so index i + 1 stays in
            // range. With no planes collected, selection restarts before the Insert above.
            for (int i = 0; i != mPlanes.Count; i++)
            {
                // The rays are intersected as 2D lines in XY; parallel neighbours return null and
                // add no corner.
                vec = VecXY.Intersection_Line_Line(rayCollection[i].Org, rayCollection[i].NewP2, rayCollection[i + 1].Org, rayCollection[i + 1].NewP2);

                if (vec != null)
                    mPoints.Add(new MCppLink.PolyPointW(vec.X, vec.Y, 0));
            }

            // At least three corners are needed for a plate; otherwise selection starts over.
            if (mPoints.Count < 3)
            {
                SetStep1();
                return;
            }

            // The matrix lifts the outline from Z = 0 to the height of the picked plane, and
            // mMatrixInv below moves it back down by the same amount.
            mMatrix = new MCppLink.Matrix43W(1, 0, 0,
                                          0, 1, 0,
                                          0, 0, 1,
                                          0.0, 0.0, selPlane.P.Z);

            mMatrixInv = new MCppLink.Matrix43W(1, 0, 0,
                                          0, 1, 0,
                                          0, 0, 1,
                                          0.0, 0.0, -selPlane.P.Z);

            // Zero thickness and a horizontal reference plane at the picked height; mbShowDlg
            // false is set right before the plate is finished in code.
            mdThick = 0.0;
            mRefPlane = new EqPlane(0.0, 0.0, mSelPoint1.Z, 0, 0, 1);
            mbShowDlg = false;

            mTextStep5 = mMdiParent.StrMan.FindStringByKey("StartPtAxisX");
            mTextStep6 = mMdiParent.StrMan.FindStringByKey("EndPtAxisX");
            mTextStep7 = mMdiParent.StrMan.keeCom.CLICK_Best;

            // Finishes the plate with the points and matrices set above, without further clicks.
            mnuFinish_Click(this, null);
        }

        /// <summary>
        /// A right click steps back: in step 1 it ends the command if nothing is selected and
        /// otherwise restarts the selection, in step 2 it returns to step 1, and in any other step
        /// it returns to step 2. A left click advances from step 1 to step 2, and from any other
        /// step it builds the plate.
        /// </summary>
        public override void OnCmdComeBack(ChildViewBase sender, CmdMdiBase cmdArgs)
        {
            if (cmdArgs.isMouseButtonRigth)
            {
                if (mStep == 1)
                {
                    if (mMdiParent.D3DModelCache.boxCollection.Count == 0)
                    {
                        mMdiParent.CommandsClear(true);
                        return;
                    }

                    SetStep1();
                }
                else if (mStep == 2)
                    SetStep1();
                else
                    SetStep2();  // step 3
            }
            else
            {
                if (mStep == 1)
                    SetStep2();
                else
                    SetStep3();
            }
        }

        /// <summary>
        /// Overridden with an empty body, so key-up events do nothing in this command.
        /// </summary>
        public override void OnContainerKeyUp(object sender, KeyEventArgs e)
        {
        }
    }

    /// <summary>
    /// How-step object that performs one collision action as soon as it is constructed, chosen by
    /// eTyp.
    /// </summary>
    public class CmdHowCollisionDetect : CmdHowBase
    {
        public enum eTyp { start, create, delete, showCurrent, displayOnlyCollision };
        eTyp mTyp;

        public CmdHowCollisionDetect(CmdMdiBase parentCmd, eTyp typ)
            : base(parentCmd) 
        {
            mTyp = typ;
            mTextFunction = parentCmd.textOfFunction;
            // The action runs in the constructor, so creating the object is enough to trigger it.
            CollisionDectection();
        }

        /// <summary>
        /// Dispatches on mTyp: create runs detection and reports the count in a message box, delete
        /// removes the markers, displayOnlyCollision toggles the isolated display, and both start
        /// and showCurrent fall through to filtering the current markers. Errors are logged.
        /// </summary>
        private bool CollisionDectection()
        {
            try
            {
                if (mMdiParent == null)
                    return false;

                MDIParent mdi = Mdi;

                if (mTyp == eTyp.create)
                {
                    mMdiParent.SetStatusBarText_ToDo(mMdiParent.StrMan.genRL.Kollis_Prf);
                    // The window is refreshed so the status text shows before the detection call
                    // blocks.
                    mMdiParent.Refresh();

                    int iRet = CmdCollisionDectection.ShowCollisions(mdi);
                    // The message box appears only when at least one pair is reported; the status
                    // reads done in either case.
                    if (iRet > 0)
                    {
                        mdi.view.RefreshBoxes();

                        string mess = mMdiParent.StrMan.genRL.Kollis_Anzahl;
                        string capt = mMdiParent.StrMan.tTip.Kollision;
                        DevComponents.DotNetBar.MessageBoxEx.Show(mess + iRet.ToString(), capt);
                    }

                    mMdiParent.SetStatusBarText_ToDo(mMdiParent.StrMan.genRL.Fertig);
                }
                else if (mTyp == eTyp.delete)
                {
                    mdi.view.ClearCollisionsObjs();
                    mdi.view.RefreshBoxes();

                    mMdiParent.SetStatusBarText_ToDo(mMdiParent.StrMan.genRL.Kollis_Aus);
                }
                else if (mTyp == eTyp.displayOnlyCollision)
                {
                    CmdCollisionDectection.ShowOnlyCollObjects(mdi);
                    mMdiParent.SetStatusBarText_ToDo(mMdiParent.StrMan.genRL.Fertig);
                }
                else // show current
                {
                    if (mMdiParent.D3DModelCache.collisionObjCollection.Count != 0)
                    {
                        mMdiParent.SetStatusBarText_ToDo(mMdiParent.StrMan.FindStringByKey("checkVisCollis"));
                        mMdiParent.Refresh();

                        ShowCurrentCollisionObjects();
                    }

                    mMdiParent.SetStatusBarText_ToDo(mMdiParent.StrMan.genRL.Fertig);
                }
            }
            catch (Exception e)
            {
                BeaverDll.Common.Globals.AddError(e);
            }
            return true;
        }

        /// <summary>
        /// Keeps only the collision markers whose two nodes are both among the objects currently
        /// active in the view, and drops the rest. For example, a marker between nodes 5 and 9
        /// survives only if both 5 and 9 are visible.
        /// </summary>
        private void ShowCurrentCollisionObjects()
        {
            try
            {
                MObjCollection newObjects = new MObjCollection();
                bool a, b;
                foreach (SolidCollisionObj s in mMdiParent.D3DModelCache.collisionObjCollection)
                {
                    a = b = false;
                    foreach (MBaseObj o in mMdiParent.D3DModelCache.objCollection)
                    {
                        if (!o.mIsActiveToView)
                            continue;

                        // Flags a and b record which of the pair's two nodes has been seen; the
                        // scan stops at the first object that completes the pair, so each marker
                        // is added at most once.
                        if (!a && (o.mTreeID == s.mNodeID1))
                            a = true;
                        if (!b && (o.mTreeID == s.mNodeID2))
                            b = true;
                        if ((a == true) && (b == true))
                        {
                            newObjects.Add(s);
                            break;
                        }
                    }
                }

                // The cache collection is replaced in place, so other holders of this collection
                // see the filtered list.
                mMdiParent.D3DModelCache.collisionObjCollection.Clear();
                mMdiParent.D3DModelCache.collisionObjCollection.AddRange(newObjects);

                mMdiParent.view.RefreshBoxes();
            }
            catch (Exception e1)
            {
                BeaverDll.Common.Globals.AddError(e1);
            }
        }

        /// <summary>
        /// A right click outside a drag restores single picking and steps back one command. The
        /// cast throws if the sender is not a ChildViewBase; a null sender returns early.
        /// </summary>
        public override void OnContainerClick(object sender, EventArgs e)
        {
            MDIParent mdi = Mdi;

            mChildView = (ChildViewBase)sender;
            if (mChildView == null) return;
            if (!mChildView.IsBeingDragged && mMouseButtonRigth)
            {
                mdi.D3DModelCache.mParameter.mPickTyp = ePickTypes.single;
                mdi.SetOneCommandBack(mChildView);
                return;
            }
        }

        /// <summary>
        /// Shows the function text and, only when the current step has a non-empty text, the step
        /// text followed by mTextStepExt.
        /// </summary>
        public override void ShowCurrendStatus()
        {
            mMdiParent.SetStatusBarText_Function(mTextFunction);

            string bef = getStepText(mStep);
            if (bef.Length > 0)
                mMdiParent.SetStatusBarText_ToDo(bef + mTextStepExt);
        }
    }

    /// <summary>
    /// Command base whose add notification is forwarded only when a parent window exists.
    /// </summary>
    public class CmdMdiBaseWithCancel : CmdMdiBase
    {
        /// <summary>
        /// The parameterless constructor below leaves the parent unset, in which case
        /// OnSendAddCommand does nothing.
        /// </summary>
        internal CmdMdiBaseWithCancel(MDIParent parent) : base(parent)  {}
        public CmdMdiBaseWithCancel() : base()  {}

        public override void OnSendAddCommand(CmdMdiBase newCommand)
        {
            if (mMdiParent == null)
                return;

            base.OnSendAddCommand(newCommand);
        }
    }
}
