/*
 * Runs an interactive mirror command: the user selects components, 60003 nodes or groups, picks a
 * plane and enters a displacement in a dialog. The selection is then reflected, and it either
 * replaces the source nodes or is inserted as copies. The selection mode is fixed by mSelType:
 * below zero only machine number 60003 can be picked, zero means components together with the
 * 60003 nodes reached through their joints, and above zero means groups. For the preview and for
 * the final run, CreateNcTreeBuffer copies the selected boxes into the buffer tree mTree and
 * Mirror reflects that copy. SetStepThree then moves the result into the model tree through
 * ReplaceComponents, InsertComponents or InsertGroup and records undo. mStep tracks the flow: 1
 * selects, 2 picks the plane, and -1 means the displacement dialog is open. MirrorComponentsNEM
 * and DoMirrorNEM reflect one node of a tree supplied by the caller about a plane derived from
 * that node, apart from this dialog flow.
 */
namespace Beaver.Commands.Generell
{
    #region Using Directives

    using Beaver.Buttons;
    using Beaver.Commands.Edit;
    using Beaver.Common;
    using Beaver.Forms;
    using Beaver.Undo;
    using BeaverDll;
    using BeaverDll.Common;
    using BeaverDll.View3D;
    using BeaverDll.View3D.XModel;
    using MCppLink;
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;

    #endregion Using Directives

    /// <summary>
    /// The base class drives this command through the SetStep and OnCmdComeBack overrides. The
    /// fields below are shared between the preview in RefreshPreview1 and the final step in
    /// SetStepThree, which uses the buffer built by the last preview.
    /// </summary>
    public class CmdMirror : CmdEditComponentBase
    {
        #region Private fields

        /// <summary>
        /// Buffer holding copies of the selected boughs, each under its own logical client of root
        /// 0 that carries the source parent's matrix. All reflection is applied to this copy. Until
        /// MoveIDs is called, its nodes keep the model tree's IDs, which is why ReplaceComponents
        /// and Mirror can address them by those IDs.
        /// </summary>
        NCTreeStructW mTree;
        /// <summary>
        /// Model tree IDs of the selected boxes outside the 80601 to 80697 filter range. The
        /// constructor that takes a longCollectionW stores them negated.
        /// </summary>
        List<int> mComIDs;
        /// <summary>
        /// IDs that get a placement-only reflection: selected boxes whose filter number lies in
        /// 80601 to 80697 and, in mode zero, the 60003 nodes found through joints. The list may
        /// contain repeats until Mirror removes them.
        /// </summary>
        List<int> mExtIDs;
        /// <summary>
        /// Every selected box's tree ID in box order, matching the order of the logical clients
        /// created in mTree. The insert methods rely on that order to pair a buffer copy with its
        /// source node.
        /// </summary>
        List<int> mBufIDs;
        /// <summary>
        /// Selection mode: below zero only machine number 60003 is pickable, zero picks components
        /// through an exclusion filter, and above zero selects groups.
        /// </summary>
        int mSelType;
        /// <summary>
        /// Plane picked in step 2, taken from the last box's ident point scaled by 100.
        /// </summary>
        EqPlane mMirrorPlane;
        /// <summary>
        /// Offset of the mirror plane along its normal, kept at 100 times the value shown in the
        /// dialog; a dialog value of 0.25 is stored as 25.
        /// </summary>
        double mDisplacement = 0;

        #endregion Private fields

        #region Constructors

        public CmdMirror(MDIParent parent, int iSelType): base(parent)
        {
            mSelType = iSelType;
            mTextFunction = mMdiParent.StrMan.FindStringByKey("Mirror");
            mTextStep2 = mMdiParent.StrMan.sel.Ebene_Sel;
            // SetStepOne is entered right away, so the selection filters are in place before the
            // first click.
            SetStepOne();
        }

        /// <summary>
        /// Seeds mTree and mComIDs directly instead of going through selection. mSelType stays 0
        /// and no step is started.
        /// </summary>
        public CmdMirror(MDIParent parent, NCTreeStructW tree, longCollectionW comIDs)
            : base(parent)
        {
            mTree          = tree;
            mComIDs        = new List<int>();

            for (int k = comIDs.GetCount(), j = 0; j != k; j++)
            {
                // Each ID is negated on the way in, while every other path stores model IDs
                // unchanged.
                mComIDs.Add(-comIDs.GetItem(j));
            }
        }

        /// <summary>
        /// Command via Menu, Buttons, Keyboard command
        /// </summary>
        public CmdMirror(MDIParent parent): base(parent)
        {
            // Only sets the status bar texts; mSelType stays 0 and SetStepOne is not called here.
            mMdiParent.SetStatusBarText_Function(mMdiParent.StrMan.FindStringByKey("Mirror"));
            mMdiParent.SetStatusBarText_ToDo(mMdiParent.StrMan.FindStringByKey("Sel-How-Version"));
        }

        /// <summary>
        /// Leaves every field unset; DoMirrorNEM supplies the tree before any mirroring.
        /// </summary>
        public CmdMirror()
        {
        }

        #endregion Constructors

        #region Public functions

        /// <summary>
        /// Puts the command back into selection. It also runs after a right click in step 2 and
        /// after the dialog closes, so it resets mStep from -1 back to 1.
        /// </summary>
        public override void SetStepOne()
        {
            try
            {
                mStep = 1;

                // Modes up to zero select single boxes through HowSelect with a filter, while
                // groups use a separate selection command.
                if (mSelType <= 0)
                {
                    mTextStep1 = mMdiParent.StrMan.sel.BauT_Ausw;
                    intCollection coll = new intCollection();

                    // Below zero, a pick filter lets only machine number 60003 through.
                    if (mSelType < 0)
                    {
                        coll.Add(60003);
                        mMdiParent.currentHowBtns = new HowSelect(this, eSelectDialogTypes.multy, eBoxTypes.Polywall, false);
                        mMdiParent.D3DModelCache.mParameter.mPickFilter = coll;
                    }
                    else
                    {
                        //Wand, Polywand, Wandbaugruppe, Sparren, Erker, Gaube, Anbau, Flaeche, Teilflaeche, Balken, Decke, Sparrenmodul, Sparrenstuetze
                        coll.Add(41010);
                        coll.Add(60003);
                        coll.Add(70013);
                        coll.Add(70003);
                        // Loop ends are exclusive: this loop adds 80400 to 80464, and the
                        // following loops add 40001 to 40007, 90001 to 90005 and 81001 to 81057.
                        for (int i = 80400; i != 80465; i++)
                           coll.Add(i);
                        for (int i = 40001; i != 40008; i++)
                           coll.Add(i);
                        for (int i = 90001; i != 90006; i++)
                           coll.Add(i);
                        for (int i = 81001; i != 81058; i++)
                           coll.Add(i);
                        mMdiParent.currentHowBtns = new HowSelect(this, eSelectDialogTypes.multy, eBoxTypes.Polywall, false);
                        // Here the list is an exclusion filter, the opposite of the pick filter
                        // used below zero. SetStepTwo clears both.
                        mMdiParent.D3DModelCache.mParameter.mUnPickFilter = coll;
                    }
                }
                else
                {
                    mTextStep1 = mMdiParent.StrMan.sel.Grupp_Sel;
                    // The first group selection becomes HowCommandStart, and later ones are queued
                    // on the command list.
                    if (HowCommandStart == null)
                        HowCommandStart = new CmdHowSelectGroup(this);
                    else
                        mMdiParent.commandList.Add(new CmdHowSelectGroup(this));
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Moves from selection to plane picking only when the base class accepts the selection.
        /// The method reports true on every path, including after a logged exception.
        /// </summary>
        public override bool SetStepTwo()
        {
            try
            {
                if (base.SetStepTwo())
                {
                    // Both filters are dropped so the plane pick is not restricted by the
                    // component filters.
                    mMdiParent.D3DModelCache.mParameter.mPickFilter = null;
                    mMdiParent.D3DModelCache.mParameter.mUnPickFilter = null;
                    // OnCmdComeBack later reads the picked plane from the last entry of
                    // boxCollection.
                    mMdiParent.currentHowBtns = new HowSelectPlane(this, 1);
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return true;
        }

        /// <summary>
        /// Applies the buffer from the last preview to the model tree. Yes keeps the source nodes
        /// and adds copies, No replaces or moves them, and Cancel changes nothing.
        /// </summary>
        public override void SetStepThree()
        {
            try
            {
                DialogResult res = MessageBox.Show(mMdiParent.StrMan.FindStringByKey("makeCopy"), "", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

                if (res != DialogResult.Cancel)
                {
                    if (res == DialogResult.No)
                    {
                        // No below zero: the 60003 variant of InsertComponents gets a Delete undo
                        // object, which makes it remove each source node that it places again.
                        if (mSelType < 0)
                            InsertComponents(new UndoNcTreeObj(mMdiParent.NcTree, eUndoTyp.Delete));
                        else
                            ReplaceComponents();
                        // A full solid refresh follows the replacement.
                        mMdiParent.view.RefreshSolidModel(true);
                    }
                    else
                    {
                        // Yes: copies are added. Below zero uses boring placement without
                        // deleting, zero inserts component copies, and groups go through
                        // InsertGroup; only below zero forces a full refresh.
                        if (mSelType < 0)
                            InsertComponents(null);
                        else if (mSelType == 0)
                            InsertComponents();
                        else
                            InsertGroup();
                        mMdiParent.view.RefreshSolidModel(mSelType < 0);
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Called when a sub-command returns. A right click steps back, and any other return
        /// advances: from step 1 to plane picking, and from step 2 to reading the plane, showing
        /// the preview and opening the displacement dialog.
        /// </summary>
        public override void OnCmdComeBack(ChildViewBase sender, CmdMdiBase cmdArgs)
        {
            // mStep is -1 while the dialog is open, so returns are ignored until Params_FormClosed
            // calls SetStepOne.
            if (mStep < 0)
            {
                return;
            }
            else if (cmdArgs.isMouseButtonRigth)
            {
                // A right click in step 1 leads to 0. With nothing selected the command ends;
                // otherwise the boxes are cleared and picking restarts in step 1 with one-click
                // selection.
                if (--mStep == 0)
                {
                    if (mMdiParent.D3DModelCache.boxCollection.Count == 0)
                    {
                        mMdiParent.ResetRaltaliaSurface();
                        return;
                    }
                    mStep = 1;
                    mMdiParent.view.ClearBoxes();
                    mMdiParent.view.RefreshBoxes();
                    mMdiParent.mCommands.Add(new CmdHowSelectOnClick(this, eBoxTypes.Polywall));
                }
                else
                {
                    // Right click in step 2: a box beyond the first mSelectedCnt1 entries is
                    // removed before selection resumes.
                    if (Counter > mSelectedCnt1)
                    {
                        mMdiParent.D3DModelCache.boxCollection.RemoveAt(mSelectedCnt1);
                        mMdiParent.view.RefreshBoxes();
                    }
                    SetStepOne();
                }
                return;
            }
            else
            {
                if (mStep == 1)
                {
                    SetStepTwo();
                    return;
                }
                else
                {
                    // -1 blocks further returns while the dialog is open.
                    mStep = -1;
                    // The plane comes from the most recently added box and is scaled by 100, the
                    // same factor used for mDisplacement.
                    mMirrorPlane = (mMdiParent.D3DModelCache.boxCollection[mMdiParent.D3DModelCache.boxCollection.Count - 1].mIdentPoint) * 100;

                    // RefreshPreview1 multiplies by 100 again, so dividing here leaves
                    // mDisplacement unchanged. The dialog starts with the previous displacement,
                    // which is 0 on first use.
                    RefreshPreview1(mDisplacement / 100);
                    Form frm = new AuxLineParaDlg(this, mDisplacement, mMdiParent.StrMan.FindStringByKey("Dis-Mirror"), true);

                    // The toolbar and the Escape key stay locked until Params_FormClosed restores
                    // them.
                    mMdiParent.SetWhatBarEnable(false, true);
                    mMdiParent.mIsChildviewEscapeKeyAllowed = false;
                    frm.FormClosed += Params_FormClosed;
                    frm.TopMost     = true;
                    // The dialog is modeless; the command continues in Params_FormClosed.
                    frm.Show(mMdiParent.ActiveChild);
                }
            }
        }

        /// <summary>
        /// Rebuilds and reflects the whole buffer on each call, so the preview never builds on
        /// earlier reflections. For example, dis 0.5 sets mDisplacement to 50, and Mirror moves the
        /// plane by -50.
        /// </summary>
        public override void RefreshPreview1(double dis)
        {
            mDisplacement = dis * 100;
            Mirror();
            D3DSolidModel mcache = new D3DSolidModel();

            // The preview is built from the buffer tree, so the model tree is untouched until
            // SetStepThree.
            mcache.CreateFromNCTreeStruct(mTree, 0, false);
            // Running objects are replaced, not appended.
            mMdiParent.D3DModelCache.runningCollection.Clear();

            foreach (MBaseObj obj in mcache.objCollection)
                mMdiParent.D3DModelCache.runningCollection.Add(obj);

            mMdiParent.view.RefreshRunnings();
        }

        #endregion Public functions

        #region Methods

        /// <summary>
        /// Fills a fresh mTree and all three ID lists from boxCollection in box order. Each
        /// selected bough is copied under a new logical client of root 0 whose matrix is that of
        /// the source node's parent. The insert methods later walk this client order by index.
        /// </summary>
        void CreateNcTreeBuffer()
        {
            try
            {
                mTree       = new NCTreeStructW(true);
                mComIDs     = new List<int>();
                mExtIDs     = new List<int>();
                mBufIDs     = new List<int>();

                foreach (MBaseObj obj in mMdiParent.D3DModelCache.boxCollection)
                {
                    // The scan stops at the first Decke box, so boxes after it are not buffered.
                    if (obj.mBoxTyp == eBoxTypes.Decke) break;

                    // Filter numbers 80601 to 80697 get placement-only handling through mExtIDs;
                    // all others go to mComIDs, and every box goes to mBufIDs.
                    if (obj.mFilterNumber > 80600 && obj.mFilterNumber < 80698)
                    {
                        mExtIDs.Add(obj.mTreeID);
                    }
                    else mComIDs.Add(obj.mTreeID);

                    mBufIDs.Add(obj.mTreeID);
                    // Making the parent current first lets NODE_GetMatrix(-1) return the parent's
                    // matrix for the wrapper client.
                    mMdiParent.NcTree.NODE_SetCurrent(
                        mMdiParent.NcTree.NODE_GetParentID(obj.mTreeID, 1));
                    mTree.BOUGH_InsertNode(
                        mTree.NODE_CreateLogicalClient(0, "", mMdiParent.NcTree.NODE_GetMatrix(-1)), true, mMdiParent.NcTree, obj.mTreeID);

                    if (mSelType == 0)
                    {
                        // For components, fittings linked through joints are collected as well. If
                        // no joint node has machine number 60003, nothing is added.
                        longArrayW ari = mMdiParent.NcTree.BOUGH_GetTreeIDArray(obj.mTreeID, 400, 402);
                        // Each node in the 400 to 402 range below the component may lead to a
                        // joint. The same 60003 node can be reached from several components, and
                        // Mirror later removes those repeats.
                        for (int n = 0; n != ari.Count; n++)
                        {
                            int m = ari.ItemVal(n);

                            if (mMdiParent.NcTree.JOINT_SetAsCurrent(mMdiParent.NcTree.NODE_GetJointID(m)))
                            {
                                int ar = mMdiParent.NcTree.JOINT_GetCntNodes();

                                // m is reused as the result marker, with -1 meaning no match.
                                m = -1;
                                for (int s = 0; s != ar; s++)
                                {
                                    int t = mMdiParent.NcTree.JOINT_GetNodeID(s);
                                    if (mMdiParent.NcTree.NODE_GetMachineNumber(t) == 60003) { m = t; break; }
                                }
                                if (m != -1)
                                {
                                    mExtIDs.Add(m);
                                }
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
        /// Runs for No in modes zero and above. Each model bough is swapped for the buffer bough
        /// with the same ID, which requires that mTree has not been renumbered. The unreflected
        /// copy is kept for undo only when both the replace and the solid computation succeed.
        /// </summary>
        void ReplaceComponents()
        {
            try
            {
                NCTreeStructW tree;
                int n;
                UndoNcTreeObj undoObj = new UndoNcTreeObj(mMdiParent.NcTree, eUndoTyp.Replace);

                // Placement-only IDs are replaced as well, after the components.
                mBufIDs.AddRange(mExtIDs);

                foreach (int s in mBufIDs)
                {
                    tree = new NCTreeStructW(false);
                    // This snapshot of the unreflected bough for undo must be taken before
                    // BOUGH_Replace overwrites it.
                    tree.BOUGH_InsertNode(0, true, mMdiParent.NcTree, s);

                    if (mMdiParent.NcTree.BOUGH_Replace(s, mTree, s) && mMdiParent.NcTree.SOLID_Compute(s))
                    {
                        n = mMdiParent.NcTree.SOLID_CollectionCreate(s);
                        // SOLID_CollectionCreate returns how many solids were built, and each is
                        // fetched by index for the view.
                        for (int a = 0; a != n; a++)
                        {
                            mMdiParent.view.AddTesselObjToReplaceList(
                                MBaseObj.CreateFromSolid(mMdiParent.NcTree, a));
                        }
                        undoObj.AddPartialTree(tree, s, s);
                    }
                }
                // Roof numbering is recut only after all replacements are done.
                foreach (int s in mBufIDs)
                    mMdiParent.project.RoofNumbersAutoCut(s);

                // The undo entry is pushed only while the undo object is not disposed.
                if (!undoObj.disposed) mMdiParent.AddUndo(undoObj);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Yes in mode zero: inserts each reflected buffer copy beside its source node and records
        /// a Place undo.
        /// </summary>
        void InsertComponents()
        {
            try
            {
                int k = 0;
                int i, n, cnt;
                UndoNcTreeObj undoObj = new UndoNcTreeObj(mMdiParent.NcTree, eUndoTyp.Place);

                // After this renumbering the buffer IDs no longer match the model IDs, so copies
                // are found by position: client k of root 0 wraps the copy for the k-th entry of
                // mBufIDs.
                mTree.MoveIDs(2, mMdiParent.NcTree.GetLastID());
                mTree.NODE_SetCurrent(0);

                cnt = mBufIDs.Count;

                // 60003 nodes not already in mBufIDs are appended, so that their wrappers, which
                // Mirror adds last, are reached by the same index walk.
                if (mExtIDs != null)
                {
                    foreach(int s in mExtIDs)
                    {
                        if(!mBufIDs.Contains(s))
                            mBufIDs.Add(s);
                    }
                }
                foreach (int s in mBufIDs)
                {
                    i = mTree.NODE_ClientGetID(mTree.NODE_ClientGetID(k++), 0);
                    // Every inserted copy, the fittings added afterwards included, is recorded
                    // for undo.
                    undoObj.AddPartialTree(null, i, i);

                    // The copy goes under the source node's parent, so the source and the copy
                    // become siblings.
                    mMdiParent.NcTree.BOUGH_InsertNode(
                        mMdiParent.NcTree.NODE_GetParentID(s, 1), true, mTree, i);
                    mMdiParent.NcTree.SOLID_Compute(i);
                    n = mMdiParent.NcTree.SOLID_CollectionCreate(i);
                    // Each solid built for the copy is added to the view by index.
                    for (int j = 0; j != n; j++)
                    {
                        mMdiParent.view.AddTesselObj(
                            MBaseObj.CreateFromSolid(mMdiParent.NcTree, j));
                    }
                }
                if (!undoObj.disposed) mMdiParent.AddUndo(undoObj);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Below zero: places each selected 60003 node again as a free boring along its reflected
        /// axis. The model is searched for nodes that this axis crosses; an entry with no hits is
        /// left untouched. undoObjD is non-null for No, and then the source node is deleted before
        /// the new boring is placed.
        /// </summary>
        public void InsertComponents(UndoNcTreeObj undoObjD)
        {
            try
            {
                NCTreeStructW tree;
                UndoNcTreeObj undoObjD1 = new UndoNcTreeObj(mMdiParent.NcTree, eUndoTyp.Replace);
                UndoNcTreeObj undoObjI = new UndoNcTreeObj(mMdiParent.NcTree, eUndoTyp.Place);
                UndoBaseObj undoObj = new UndoBaseObj();
                FreeBoringsParam param;
                EqRay ray;
                XYZW p1 = new XYZW();
                XYZW p2 = new XYZW();
                int[] ari;
                int boringNodeID = 0;
                TreeCNCFreeBorings boringTree = new TreeCNCFreeBorings(mMdiParent, mMdiParent.NcTree);
                NcCollisionCollectionW neu;
                FreeBoringIntersection intersect0 = null;
                FreeBoringIntersection intersect1 = null;

                // mTree still carries model IDs here, because this path never calls MoveIDs.
                foreach (int id in mBufIDs)
                {
                    mTree.NODE_SetAsCurrent(id);
                    // The boring parameters come from the node's DrillParam attribute, decoded by
                    // the plugin manager.
                    param   = (FreeBoringsParam)mMdiParent.PlugInMan.GetObjectFromDataString(
                                mTree.NODE_AttribGet("DrillParam", -1));
                    // The axis is read from the node's last client, which already carries the
                    // reflected placement.
                    mTree.NODE_ClientSetAsCurrent(
                            mTree.NODE_ClientGetCnt() - 1);
                    mTree.NODE_GetAxisPoints(p1, p2);

                    neu = new NcCollisionCollectionW();
                    // Searches the whole model tree from node 0 along p1 to p2 with tolerance
                    // 1e-3.
                    neu.CollisionDetectionWithLine(
                        mMdiParent.NcTree, 0, p1, p2, 1e-3);

                    if (neu.GetCount() != 0)
                    {
                        ari = new int[neu.GetCount()];
                        for (int i = 0; i != ari.Length; i++)
                        {
                            // Each hit node is snapshotted before drilling, so the Replace undo
                            // can restore it.
                            ari[i] = neu.Item(i).lNodeID1;
                            tree = new NCTreeStructW(false);
                            tree.BOUGH_InsertNode(0, true, mMdiParent.NcTree, ari[i]);
                            undoObjD1.AddPartialTree(tree, ari[i], 0);
                        }
                        // Deletion happens only when the axis hits something, so with No a source
                        // node without hits stays in place.
                        if (undoObjD != null)
                        {
                            tree = new NCTreeStructW(false);
                            tree.BOUGH_InsertNode(0, true, mMdiParent.NcTree, id);
                            undoObjD.AddPartialTree(tree, id,
                                mMdiParent.NcTree.NODE_GetParentID(id, 1));
                            mMdiParent.view.DeleteBoughObjects(id);
                            mMdiParent.NcTree.BOUGH_Delete(id);
                        }
                        ray = new EqRay(true,
                                p1.GetX(), p1.GetY(), p1.GetZ(),
                                p2.GetX(), p2.GetY(), p2.GetZ());
                        // PlaceBoringAlongAxis returns the nodes created along the ray. They are
                        // grouped under a new joint of type 50008, named with the string for key
                        // Bohr-Frei.
                        intCollection c1 = boringTree.PlaceBoringAlongAxis(ari, param,
                            ray, ref intersect0, ref intersect1);
                        int grp_NodeID = mMdiParent.NcTree.JOINT_Create(mMdiParent.StrMan.FindStringByKey("Bohr-Frei"), 50008);

                        foreach (intObj n1 in c1)
                            mMdiParent.NcTree.JOINT_Add(n1.mVal);

                        // The boring component is attached to the first hit node and to the joint,
                        // and the two intersections filled by the previous call are passed on.
                        boringNodeID = boringTree.PlaceBoringComponent(
                                            ray, param,
                                            ari[0], intersect0, intersect1,
                                            grp_NodeID, ref boringNodeID);
                        foreach (int s in ari)
                        {
                            if (mMdiParent.NcTree.SOLID_Compute(s))
                            {
                                mMdiParent.NcTree.SOLID_CollectionCreate(s);
                                // Only the solid at index 0 of each hit node is added to the
                                // replace list.
                                mMdiParent.view.AddTesselObjToReplaceList(MBaseObj.CreateFromSolid(mMdiParent.NcTree, 0));
                            }
                        }
                        if (mMdiParent.NcTree.SOLID_Compute(boringNodeID))
                        {
                            int m = mMdiParent.NcTree.SOLID_CollectionCreate(boringNodeID);
                            for (int i = 0; i != m; i++)
                                mMdiParent.view.AddTesselObj(MBaseObj.CreateFromSolid(mMdiParent.NcTree, i));
                            undoObjI.AddPartialTree(null, boringNodeID, boringNodeID);
                        }
                    }
                }
                // The parts go into one UndoBaseObj, so a single undo reverts replaced hits,
                // placed borings and deleted source nodes together.
                if (!undoObjD1.disposed) undoObj.AddPartial(undoObjD1);
                if (!undoObjI.disposed) undoObj.AddPartial(undoObjI);
                if (undoObjD != null && !undoObjD.disposed) undoObj.AddPartial(undoObjD);
                if (!undoObj.disposed) mMdiParent.AddUndo(undoObj);

            }
            catch (Exception Ex)
            {
                Globals.AddError(Ex);
            }
        }

        /// <summary>
        /// Yes in group mode: renumbers the walls in the buffer, then inserts each group copy under
        /// the parent of its source node.
        /// </summary>
        void InsertGroup()
        {
            try
            {
                int i, wallNb, j = -1;
                UndoNcTreeObj undoObj = new UndoNcTreeObj(mMdiParent.NcTree, eUndoTyp.Place);
                // Machine number 41010 nodes below node 2 of the buffer, read before MoveIDs while
                // their IDs still match the model tree.
                longArrayW ari = mTree.BOUGH_GetTreeIDArray(2, 41010, 41010);

                if (ari.Count != 0)
                {
                    // Numbering continues after the highest wall number under the 80002 ancestor
                    // of the first wall. For example, a last number of 7 and two walls give WandNr
                    // 8 and 9, and a wall named W3 becomes W8.
                    wallNb = TreeCNC.GetLastWallNumber(mMdiParent.NcTree, mMdiParent.NcTree.NODE_FindParent(ari.ItemVal(0), 80002));
                    for (int k = 0; k != ari.Count; k++)
                    {
                        mTree.NODE_SetAsCurrent(ari.ItemVal(k));
                        mTree.NODE_AttribSet("WandNr", (++wallNb).ToString(), true);
                        string str = mTree.NODE_GetName();
                        // Only the name's final character is replaced by the new number.
                        str = str.Remove(str.Length - 1);
                        mTree.NODE_SetName(str + wallNb.ToString());
                    }
                }
                // From here on, copies are found by position as client k of root 0, not by ID.
                mTree.MoveIDs(2, mMdiParent.NcTree.GetLastID());

                for (int k = 0; k != mBufIDs.Count; k++)
                {
                    i = mTree.NODE_ClientGetID(mTree.NODE_ClientGetID(0, k), 0);
                    // The parent comes from mComIDs[k], so the k-th buffer client must belong to
                    // the k-th entry of mComIDs.
                    j = mMdiParent.NcTree.NODE_GetParentID(mComIDs[k], 1);

                    mMdiParent.NcTree.BOUGH_InsertNode(j, true, mTree, i);

                    if (mMdiParent.NcTree.SOLID_Compute(i))
                    {
                        // wallNb and j are reused here as the solid count and the loop index.
                        wallNb = mMdiParent.NcTree.SOLID_CollectionCreate(i);
                        for (j = 0; j != wallNb; j++)
                            mMdiParent.view.AddTesselObj(MBaseObj.CreateFromSolid(mMdiParent.NcTree, j));
                        undoObj.AddPartialTree(null, i, i);
                    }
                }
                if (!undoObj.disposed) mMdiParent.AddUndo(undoObj);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Builds a frame whose third axis is e3 and whose origin is e3 times the dot product of e3
        /// and p; for a unit e3 that origin is the point of the plane closest to the global origin.
        /// Example: e3 (0,0,1) and p (5,3,2) give e1 (1,0,0) and origin (0,0,2).
        /// </summary>
        Matrix43 ComputeTransformMatrix(VecXYZ e3, VecXYZ p)
        {
            try
            {
                VecXYZ e1 = new VecXYZ();
                VecXYZ e2;
                double d;

                // Length of the horizontal part of e3; at or below 1e-5, e3 is treated as vertical
                // and e1 falls back to the x axis.
                d = Math.Sqrt(e3.X * e3.X + e3.Y * e3.Y);

                if (d > 1e-5)
                {
                    // e1 is horizontal and perpendicular to e3; for example, e3 (1,0,0) gives e1
                    // (0,1,0).
                    e1.X =-e3.Y / d;
                    e1.Y = e3.X / d;
                }
                else
                {
                    e1.X = 1;
                    e1.Y = 0;
                }
                // The product e3 * e1 supplies the second axis.
                e2 = e3 * e1;

                d = VecXYZ.Dot(e3, p);

                return new Matrix43(
                        e1.X,   e1.Y,   e1.Z,
                        e2.X,   e2.Y,   e2.Z,
                        e3.X,   e3.Y,   e3.Z,
                        e3.X * d,  e3.Y * d,  e3.Z * d
                );
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return null;
            }
        }

        /// <summary>
        /// Rebuilds the buffer, then reflects it according to mSelType. The plane is mMirrorPlane
        /// moved parallel by -mDisplacement, so a mDisplacement of 50 moves it by -50 along its
        /// normal.
        /// </summary>
        void Mirror()
        {
            try
            {
                CreateNcTreeBuffer();

                EqPlane plane = EqPlane.CloneParallel(
                                    mMirrorPlane, -mDisplacement);
                if (mSelType < 0)
                {
                    // Below zero, every selected node gets its placement reflected without any
                    // change to its geometry.
                    MirrorExtComponents(mComIDs, plane);
                }
                else if (mSelType == 0)
                {
                    // Mode zero: components are reflected recursively together with their
                    // geometry, then each linked 60003 node is copied once into the buffer and
                    // reflected by placement.
                    foreach(int id in mComIDs)
                        Mirror(id, plane);
                    if (mExtIDs.Count != 0)
                    {
                        int k = 0;
                        // Copies each entry and removes its later repeats: 5,7,5,9,7 becomes
                        // 5,7,9, with three copies made. mExtIDs ends up holding each ID once, in
                        // first-seen order.
                        while (k != mExtIDs.Count)
                        {
                            int id = mExtIDs[k];
                            int l;

                            // As in CreateNcTreeBuffer, the wrapper takes the parent's matrix.
                            mMdiParent.NcTree.NODE_SetCurrent(
                                mMdiParent.NcTree.NODE_GetParentID(id, 1));
                            mTree.BOUGH_InsertNode(
                                mTree.NODE_CreateLogicalClient(0, "", mMdiParent.NcTree.NODE_GetMatrix(-1)), true, mMdiParent.NcTree, id);
                            k++;

                            for (l = k; l != mExtIDs.Count; )
                            {
                                if (id == mExtIDs[l])
                                    mExtIDs.RemoveAt(l);
                                else
                                    l++;
                            }
                        }
                        MirrorExtComponents(mExtIDs, plane);
                    }
                }
                else
                {
                    // Group mode: every box except Decke boxes is reflected recursively.
                    foreach (MBaseObj obj in mMdiParent.D3DModelCache.boxCollection)
                    {
                        if (obj.mBoxTyp != eBoxTypes.Decke)
                            Mirror(obj.mTreeID, plane);
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Reflects nodeID in the buffer and recurses into its clients. A logical node passes E on
        /// unchanged. A real component is reflected by MirrorComponent, and its clients are then
        /// mirrored about a plane through the component itself, normal to its local x axis in its
        /// reflected placement.
        /// </summary>
        void Mirror(int nodeID, EqPlane E)
        {
            Matrix43W   M;
            PolygonW    pg;
            double      d;
            XYZW        p1, p2;
            longArrayW  ari;

            mTree.NODE_SetAsCurrent(nodeID);
            ari = mTree.BOUGH_GetClientIDs(-1);

            if (!mTree.NODE_IsLogical(-1))
            {
                pg      = MirrorComponent(nodeID, mTree.NODE_GetMachineNumber(), E);
                // Without clients there is nothing left to recurse into.
                if (ari == null) return;

                mTree.NODE_SetCurrent(nodeID);
                M = mTree.NODE_GetMatrix(-1);

                if (pg != null)
                {
                    d = mTree.SOLID_MovementGetX(-1);
                    // The plane's position along local x is the stored x movement, or the middle
                    // of the polygon's x range when that is 0. Example: Xmin 0, Xmax 40 and no
                    // movement give d 20, so with origin (100,0,0) and x axis (1,0,0) the plane
                    // passes through x 120.
                    if (d == 0)         d = 0.5 * (pg.Get_Xmax() + pg.Get_Xmin());

                    E = new EqPlane(M.Get41() + d * M.Get11(),
                                    M.Get42() + d * M.Get12(),
                                    M.Get43() + d * M.Get13(),
                                    M.Get11(), M.Get12(), M.Get13());
                }
                else
                {
                    // Without a polygon, the midpoint of the axis end points fixes the plane.
                    p1 = new XYZW();
                    p2 = new XYZW();
                    mTree.NODE_GetAxisPoints(p1, p2);

                    E = new EqPlane(
                        0.5 * (p1.GetX() + p2.GetX()),
                        0.5 * (p1.GetY() + p2.GetY()),
                        0.5 * (p1.GetZ() + p2.GetZ()),
                        M.Get11(), M.Get12(), M.Get13());
                }
            }

            if (ari != null)
            {
                for (int m = 0; m != ari.Count; m++)
                {
                    Mirror(ari.ItemVal(m), E);
                }
            }
        }

        /// <summary>
        /// Reflects placement only: the rotation comes from the reflected frame and the translation
        /// from the reflected origin.
        /// </summary>
        void MirrorExtComponents(List<int> comIDs, EqPlane E)
        {
            try
            {
                Matrix43    M = new Matrix43(
                            1-2*E.N.X*E.N.X, -2*E.N.X*E.N.Y,   -2*E.N.X*E.N.Z,
                            -2*E.N.X*E.N.Y,  1-2*E.N.Y*E.N.Y, -2*E.N.Y*E.N.Z,
                            -2*E.N.X*E.N.Z,  -2*E.N.Y*E.N.Z,  1-2*E.N.Z*E.N.Z,
                            0,          0,          0);
                Matrix43    X, X1;
                VecXYZ      V;
                double      d;

                foreach (int id in comIDs)
                {
                    mTree.NODE_SetAsCurrent(id);

                    VecXYZW v0 = mTree.NODE_GetCurrentMatrix().GetOrigin();

                    X1  = new Matrix43(
                                mTree.NODE_GetMatrix(mTree.NODE_GetParentID()));
                    // Parent matrix times reflection times inverse current matrix gives the
                    // reflected node in parent coordinates.
                    X   = X1 * M * new Matrix43(mTree.NODE_GetCurrentMatrixInv());
                    // A reflection has determinant -1 and cannot be written as rotations. Negating
                    // the second column makes it a proper rotation, and the angles are converted
                    // to degrees.
                    V   = VecXYZ.ComputeRotations(new VecXYZ(), new VecXYZ(
                                X.M11, X.M21, X.M31),
                                new VecXYZ(-X.M12, -X.M22, -X.M32))
                                * 180 / Math.PI;
                    // The call with true stores the rotation angles; the later call with false
                    // stores the translation.
                    mTree.NODE_MovementSet(-1, true, false, V.X, V.Y, V.Z);

                    V       = new VecXYZ(v0);
                    // d is twice the signed distance to the plane, and subtracting n times d
                    // mirrors the point. Example: n (1,0,0), P (10,0,0) and origin (14,3,0) give d
                    // 8 and (6,3,0).
                    d       = 2 * (VecXYZ.Dot(E.N, V) - VecXYZ.Dot(E.N, E.P));
                    // The mirrored point is mapped into parent coordinates before it is stored.
                    V       = Matrix43.Invert(X1).MultPoint(new VecXYZ(
                                    V.X - E.N.X * d, V.Y - E.N.Y * d, V.Z - E.N.Z * d));

                    mTree.NODE_MovementSet(-1, false, false, V.X, V.Y, V.Z);
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Applies the same placement reflection to the node that is current on entry, using the
        /// reflection matrix supplied by the caller. MirrorComponent calls it while Mirror has made
        /// the component current.
        /// </summary>
        void MirrorExtComponent(int comID, EqPlane E, Matrix43 M_)
        {
            try
            {
                Matrix43    M = new Matrix43(mTree.NODE_GetCurrentMatrix());
                Matrix43    X, X1;
                VecXYZ      V;
                double      d;

                VecXYZW v0 = mTree.NODE_GetCurrentMatrix().GetOrigin();

                X1  = new Matrix43(
                            mTree.NODE_GetMatrix(mTree.NODE_GetParentID()));
                X   = X1 * M_ * new Matrix43(mTree.NODE_GetCurrentMatrixInv());
                V   = VecXYZ.ComputeRotations(new VecXYZ(), new VecXYZ(
                            X.M11, X.M21, X.M31),
                            new VecXYZ(X.M12, X.M22, X.M32))
                            * 180 / Math.PI;

                mTree.NODE_MovementSet(-1, true, false, V.X, V.Y, V.Z);

                V       = new VecXYZ(v0);
                d       = 2 * (VecXYZ.Dot(E.N, V) - VecXYZ.Dot(E.N, E.P));
                V       = Matrix43.Invert(X1).MultPoint(new VecXYZ(
                              V.X - E.N.X * d, V.Y - E.N.Y * d, V.Z - E.N.Z * d));

                mTree.NODE_MovementSet(-1, false, false, V.X, V.Y, V.Z);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Reflects the current node, which Mirror has set to comID. The listed machine numbers and
        /// face objects only get their placement reflected and return null. Other nodes get their
        /// outline flipped along local x, their placement reflected, and their sub-nodes' x offsets
        /// and side parameters flipped; the outline is returned so Mirror can place the clients'
        /// plane.
        /// </summary>
        PolygonW MirrorComponent(int comID, int typeNum, EqPlane E)
        {
            try
            {
                Matrix43 M = new Matrix43(
                            1 - 2 * E.N.X * E.N.X, -2 * E.N.X * E.N.Y, -2 * E.N.X * E.N.Z,
                            -2 * E.N.X * E.N.Y, 1 - 2 * E.N.Y * E.N.Y, -2 * E.N.Y * E.N.Z,
                            -2 * E.N.X * E.N.Z, -2 * E.N.Y * E.N.Z, 1 - 2 * E.N.Z * E.N.Z,
                            0, 0, 0);

                switch (typeNum)
                {
                    case 60003:
                    case 70015:
                    case 70003:
                    case 70013:
                    case 70031:
                    case 80501:
                        MirrorExtComponent(comID, E, M);
                        return null;
                    default:
                        if (mTree.NODE_IsFaceObj(-1))
                        {
                            MirrorExtComponent(comID, E, M);
                            mTree.NODE_MirrorFaceObj(-1);
                            return null;
                        }
                        break;
                }
                PolygonW    py2;
                Matrix43    M1, M2;
                XYZW        p1;
                VecXYZ      V;
                double      d, xMax;
                MovementW   mvr1;
                ParameterW  par1, par3;
                longArrayW  ari;

                // Type 80413 flips each surface point's x as 100 - x, so 30 becomes 70. The rest
                // of the method then works on the parent, and py2 stays null.
                if (typeNum == 80413)
                {
                    MCppLink.PolygonArrayW ppy = mTree.TETRA_GetSurfaces();

                    for (int i = 0; i != ppy.Count; i++)
                    {
                        py2 = ppy.Item(i);
                        for (int j = 0; j != py2.Count; j++)
                            py2.Item(j).X = 100 - py2.Item(j).X;
                    }
                    py2 = null;
                    mTree.TETRA_SetSurfaces(-1, ppy);
                    mTree.NODE_ClientParentAsCurrent();
                }
                else py2 = mTree.PLATE_GetSolidPolygon(-1);

                p1      = null;
                xMax     = 0;

                if (py2 != null)
                {
                    // For 10502, 10506 and 40007 the axis point is the reference and xMax stays 0,
                    // so points flip as -x.
                    bool flag = typeNum == 10502 || typeNum == 10506 || typeNum == 40007;

                    if (flag)
                        p1 = mTree.NODE_GetAxisPoint(-1, true, false, false);
                    else
                    {
                        M2      = new Matrix43(mTree.NODE_GetCurrentMatrix());
                        // Otherwise xMax is Xmax plus Xmin, so xMax - x maps the range onto
                        // itself: with Xmin 0 and Xmax 40, x 10 becomes 30. p1 is the point at
                        // that x along the local x axis.
                        xMax     = py2.Get_Xmax()+ py2.Get_Xmin();
                        p1      = new XYZW(
                                         M2.M41 + xMax * M2.M11,
                                         M2.M42 + xMax * M2.M12,
                                         M2.M43 + xMax * M2.M13);
                    }

                    for (int i = 0; i != py2.Count; i++)
                    {
                        py2.Item(i).X = xMax - py2.Item(i).X;
                    }

                    if (!flag)
                    {
                        PolygonW kk = new PolygonW();
                        // Flipping reverses the winding, so the points are read backwards for one
                        // full turn starting at FindStartIndex. Four points and start 1 give the
                        // order 1, 0, 3, 2.
                        int jjStart = py2.FindStartIndex() - py2.Count;
                        for (int jj = jjStart + py2.Count; jj != jjStart; jj--)
                        {
                            if (jj < 0)
                                kk.Add(py2.Item(jj + py2.Count));
                            else
                                kk.Add(py2.Item(jj));
                        }
                        kk.SetSideTypeHRB();
                        mTree.PLATE_SetPolygon(-1, kk);
                    }
                    else
                    {
                        // Here the Z values are swapped end to end, and the winding is set with
                        // SetSenseOfRotation.
                        for (int i = 0, j = py2.Count - 1; i < j; i++, j--)
                        {
                            d = py2.Item(i).Z;
                            py2.Item(i).Z = py2.Item(j).Z;
                            py2.Item(j).Z = d;
                        }
                        py2.SetSenseOfRotation(true);
                        mTree.PLATE_SetPolygon(-1, py2);
                    }
                }
                else p1  = mTree.NODE_GetAxisPoint(-1, true, false, false);

                // Same placement reflection as in MirrorExtComponents, but the first column is
                // negated to get a proper rotation.
                M2  = new Matrix43(
                            mTree.NODE_GetMatrix(mTree.NODE_GetParentID()));
                M1  = M2 * M
                        * new Matrix43(mTree.NODE_GetCurrentMatrixInv());
                V   = VecXYZ.ComputeRotations(new VecXYZ(), new VecXYZ(
                            -M1.M11, -M1.M21, -M1.M31),
                            new VecXYZ( M1.M12,  M1.M22,  M1.M32))
                            * 180 / Math.PI;
                mTree.NODE_MovementSet(-1, true, false, V.X, V.Y, V.Z);

                V = new VecXYZ(
                            p1.GetX(), p1.GetY(), p1.GetZ());
                // p1 is mirrored across the plane and stored in parent coordinates as the new
                // origin.
                d = 2 * (VecXYZ.Dot(E.N, V) - VecXYZ.Dot(E.N, E.P));
                V = Matrix43.Invert(M2).MultPoint(new VecXYZ(
                            V.X - E.N.X * d, V.Y - E.N.Y * d, V.Z - E.N.Z * d));

                mTree.NODE_MovementSet(-1, false, false, V.X, V.Y, V.Z);

                // For every sub-node, the first movement's x is flipped about the component's axis
                // point x: xMax 500 and x 120 give 380. A node without a movement is placed at
                // xMax.
                ari = mTree.BOUGH_GetTreeIDArray(comID, -1, -1);
                if (ari.Count != 0)
                {
                    xMax = mTree.NODE_GetAxisPoint(-1, true, true, true).GetX();

                    for (int i = 0; i != ari.Count; i++)
                    {
                        mTree.NODE_SetAsCurrent(ari.ItemVal(i));

                        mvr1 = mTree.NODE_MovementGet(0);
                        if (mvr1 != null)
                        {
                            mTree.NODE_MovementSet(-1, false, false,
                            xMax - mvr1.dValX, mvr1.dValY, mvr1.dValZ);
                        }
                        else
                        {
                            mTree.NODE_MovementSet(-1, false, false, xMax, 0, 0);
                        }

                        // With RL present, RL becomes 1 - RL and WK is negated; Lage then becomes
                        // 1 - Lage, except for machine number 700, which negates Wi instead.
                        // Without RL, machine number 308 negates Nei, Wi and DWi, and every node
                        // then negates Wi if it exists.
                        par1 = mTree.NODE_ParameterGet("RL");

                        if (par1 != null)
                        {
                            mTree.NODE_ParameterSet("RL", 1 - par1.dVal);
                            par3 = mTree.NODE_ParameterGet("WK");
                            if (par3 != null)
                                mTree.NODE_ParameterSet("WK", -par3.dVal);
                        }
                        else if (mTree.NODE_GetMachineNumber() == 308)
                        {
                            mTree.NODE_ParameterSet("Nei", -mTree.NODE_ParameterGet("Nei").dVal);
                            mTree.NODE_ParameterSet("Wi" , -mTree.NODE_ParameterGet("Wi").dVal);
                            mTree.NODE_ParameterSet("DWi", -mTree.NODE_ParameterGet("DWi").dVal);
                        }

                        if (par1 == null || mTree.NODE_GetMachineNumber() == 700)
                        {
                            par1 = mTree.NODE_ParameterGet("Wi");
                            if(par1 != null)
                                mTree.NODE_ParameterSet("Wi", -par1.dVal);
                        }
                        else
                        {
                            par1 = mTree.NODE_ParameterGet("Lage");
                            if (par1 != null)
                                mTree.NODE_ParameterSet("Lage", 1 - par1.dVal);
                        }
                        // Ber is negated in every case.
                        par1 = mTree.NODE_ParameterGet("Ber");
                        if (par1 != null)
                            mTree.NODE_ParameterSet("Ber", -par1.dVal);
                    }
                }
                else
                {
                    xMax = mTree.NODE_GetAxisPoint(-1, true, true, true).GetX();
                }

                // Nodes returned for the 5000, 0 query get the same x flip of their first
                // movement, using the xMax computed above.
                ari = mTree.BOUGH_GetTreeIDArray(comID, 5000, 0);

                for (int i = 0; i != ari.Count; i++)
                {
                    mTree.NODE_SetAsCurrent(ari.ItemVal(i));
                    mvr1 = mTree.NODE_MovementGet(0);
                    if (mvr1 != null)
                    {
                        mTree.NODE_MovementSet(-1, false, false,
                        xMax - mvr1.dValX, mvr1.dValY, mvr1.dValZ);
                    }
                    else
                    {
                        mTree.NODE_MovementSet(-1, false, false, xMax, 0, 0);
                    }
                }
                // A null result, for type 80413 and for nodes without a solid polygon, makes
                // Mirror use the axis midpoint for the clients' plane.
                return py2;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return null;
            }
        }

        /// <summary>
        /// Ends the dialog stage. The result is applied only when confirmed; in every case the
        /// preview and boxes are cleared and selection starts again.
        /// </summary>
        void Params_FormClosed(object sender, FormClosedEventArgs e)
        {
            AuxLineParaDlg dlg = (AuxLineParaDlg)sender;

            try
            {
                if (dlg.isOK) SetStepThree();

                mMdiParent.view.ClearRunningObjs();
                mMdiParent.view.ClearBoxes();
                mMdiParent.view.RefreshBoxes();
                SetStepOne();
            }
            finally
            {
                // The finally block restores the toolbar and Escape even if clearing the view
                // throws.
                dlg.Dispose();
                mMdiParent.SetWhatBarEnable(true, true);
                mMdiParent.mIsChildviewEscapeKeyAllowed = true;
            }
        }

        /// <summary>
        /// In mode zero, F3 opens the filter dialog and replaces the pick filter with its result;
        /// other modes ignore keys.
        /// </summary>
        public override void OnContainerKeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (mSelType != 0) return;

            if (e.KeyCode == System.Windows.Forms.Keys.F3)
            {
                mMdiParent.D3DModelCache.mParameter.mPickFilter = GetPickFilterFromDlg(mMdiParent.D3DModelCache.mParameter.mPickFilter, true,
                                                                              true, true, true, true, true);
            }
        }

        /// <summary>
        /// Reflects one node of mTree about the plane that FormularCut derives from it for the top
        /// view. Its movements are rewritten as strings: a rotation entry of type 2 and a
        /// translation entry of type 1. Children in 40000 to 40009 and in 0 to 4999 then get their
        /// x offsets flipped about the parent's axis point x.
        /// </summary>
        public void MirrorComponentsNEM(int comID)
        {
            try
            {
                mTree.NODE_SetAsCurrent(comID);


                Matrix43 M, M1;
                VecXYZ V;
                double d;

                XYZW P = mTree.NODE_GetAxisPoint(-1, false, false, false);
                longArrayW ari;

                EqPlane plane = (new FormularCut(mTree, comID, ePageTypes.Drauf)).GetPlaneYZ(0);
                Matrix43 M0 = new Matrix43(
                        1 - 2 * plane.N.X * plane.N.X, -2 * plane.N.X * plane.N.Y, -2 * plane.N.X * plane.N.Z,
                        -2 * plane.N.X * plane.N.Y, 1 - 2 * plane.N.Y * plane.N.Y, -2 * plane.N.Y * plane.N.Z,
                        -2 * plane.N.X * plane.N.Z, -2 * plane.N.Y * plane.N.Z, 1 - 2 * plane.N.Z * plane.N.Z,
                        0, 0, 0);


                M1 = new Matrix43(mTree.NODE_GetMatrix(mTree.NODE_GetParentID()));
                // Parent matrix, reflection and inverse node matrix give the reflected orientation
                // in parent coordinates, with the first column negated for a proper rotation.
                M = M1 * M0 * Matrix43.Invert(new Matrix43(mTree.NODE_GetMatrix(comID)));
                V = VecXYZ.ComputeRotations(new VecXYZ(), new VecXYZ(
                            -M.M11, -M.M21, -M.M31),
                            new VecXYZ(M.M12, M.M22, M.M32))
                            / Math.PI * 180;

                // All movements are cleared first, so the rotation entry comes before the
                // translation entry.
                mTree.NODE_MovementsClear();
                mTree.NODE_MovementAdd(2, V.X.ToString(), V.Y.ToString(), V.Z.ToString());
                // The axis point moves into the plane frame, where the plane normal is z, so
                // negating z mirrors it; local (3,4,6) becomes (3,4,-6). The point then returns to
                // world coordinates and on to parent coordinates.
                M = ComputeTransformMatrix(plane.N, plane.P);
                V = Matrix43.Invert(M).MultPoint(new VecXYZ(P.GetX(), P.GetY(), P.GetZ()));
                V.Z = V.Z * -1;
                V = Matrix43.Invert(M1).MultPoint(M.MultPoint(V));
                mTree.NODE_MovementAdd(1, V.X.ToString(), V.Y.ToString(), V.Z.ToString());

                ari = mTree.BOUGH_GetTreeIDArray(comID, 40000, 40009);
                if (ari.Count != 0)
                {
                    MovementW mvr1, mvr2;

                    // For children in 40000 to 40009, a type 1 first movement and any second
                    // movement get x replaced by P.x minus x minus the node's first parameter: P.x
                    // 600, x 100 and parameter 50 give 450. Other first movements are added back
                    // unchanged as type 2, and the second movement is always added back as type 1.
                    for (int i = 0; i < ari.Count; i++)
                    {
                        int id = ari.ItemVal(i);

                        mTree.NODE_SetAsCurrent(id);
                        mvr1 = mTree.NODE_MovementGet(0);
                        mvr2 = mTree.NODE_MovementGet(1);
                        // P is read while the parent is current, then the child is made current
                        // again.
                        mTree.NODE_ClientParentAsCurrent();
                        P = mTree.NODE_GetAxisPoint(-1, true, true, true);

                        mTree.NODE_SetAsCurrent(id);
                        mTree.NODE_MovementsClear();
                        if (mvr1 != null)
                        {
                            if (mvr1.lTyp == 1)
                            {
                                d = P.GetX() - mvr1.dValX - mTree.NODE_ParameterGet(0).dVal;
                                mTree.NODE_MovementAdd(1, d.ToString(), mvr1.cValY, mvr1.cValZ);
                            }
                            else
                            {
                                mTree.NODE_MovementAdd(2, mvr1.cValX, mvr1.cValY, mvr1.cValZ);
                            }
                        }
                        if (mvr2 != null)
                        {
                            d = P.GetX() - mvr2.dValX - mTree.NODE_ParameterGet(0).dVal;
                            mTree.NODE_MovementAdd(1, d.ToString(), mvr2.cValY, mvr2.cValZ);
                        }
                    }
                }

                ari = mTree.BOUGH_GetTreeIDArray(comID, 0, 4999);
                if (ari.Count != 0)
                {
                    MovementW mvr1;
                    ParameterW par1;

                    // For children in 0 to 4999, x becomes P.x minus x, or P.x when there is no
                    // movement. RL and Lage become 1 minus their value, and Ber is negated.
                    for (int i = 0; i < ari.Count; i++)
                    {
                        int id = ari.ItemVal(i);

                        mTree.NODE_SetAsCurrent(id);
                        mvr1 = mTree.NODE_MovementGet(0);
                        mTree.NODE_ClientParentAsCurrent();
                        P = mTree.NODE_GetAxisPoint(-1, true, true, true);

                        mTree.NODE_SetAsCurrent(id);
                        mTree.NODE_MovementsClear();
                        if (mvr1 != null)
                        {
                            d = P.GetX() - mvr1.dValX;
                            mTree.NODE_MovementAdd(1, d.ToString(), mvr1.cValY, mvr1.cValZ);
                        }
                        else
                        {
                            d = P.GetX();
                            mTree.NODE_MovementAdd(1, d.ToString(), "0", "0");
                        }

                        par1 = mTree.NODE_ParameterGet("RL");
                        if (par1 != null)
                        {
                            mTree.NODE_ParameterSet("RL", 1 - par1.dVal);
                        }
                        par1 = mTree.NODE_ParameterGet("Lage");
                        if (par1 != null)
                        {
                            mTree.NODE_ParameterSet("Lage", 1 - par1.dVal);
                        }
                        par1 = mTree.NODE_ParameterGet("Ber");
                        if (par1 != null)
                        {
                            mTree.NODE_ParameterSet("Ber", -par1.dVal);
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                Globals.AddError(Ex);
            }
        }

        /// <summary>
        /// Entry point for callers outside the dialog flow: mTree refers to the given tree from now
        /// on, and the node is reflected in that tree.
        /// </summary>
        public void DoMirrorNEM(NCTreeStructW tree, int id)
        {
            mTree = tree;
            MirrorComponentsNEM(id);
        }

        #endregion Methods
    }
}
