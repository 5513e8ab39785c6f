/*
 * Splits one wall node of the NC tree into two walls at a cut plane, as a two-step interactive
 * command: the user picks a wall, then a point whose box element gives the plane, which a dialog
 * may shift in parallel. SeparateWall builds both halves in a separate buffer tree: first the wall
 * shells, the split layers and the apertures, then either corner studs or the copied and sawn
 * timbers, and last the plug sockets. Everything placed in the second wall is moved back by the
 * length of the first half. Only then is the original wall replaced in the tree, with the removed
 * and inserted subtrees recorded for undo and the 3D objects rebuilt. mWallID, mCutPlane and mTf
 * carry state from step 1 to step 2, and SetMembersBack clears it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using MCppLink;
using BeaverDll;
using BeaverDll.Common;
using VelveRix;
using BeaverDll.View3D.XModel;
using SeldeNia.CommonHRB;
using SeldeNia.HRBForms.Generell;
using SeldeNia.DraviVio;

namespace SeldeNia.HrbCommands.Edit
{
    /// <summary>
    /// Command state machine: mCmdStep 1 waits for a wall pick and 2 waits for a point on a
    /// surface; subclasses override the step methods and reuse SeparateWall.
    /// </summary>
    internal class CmdSeparateWall : CommandBase
    {
        /// <summary>
        /// Created in step 1 over the current tree; QueryAddition uses it to read the wall's end
        /// points for the offset check.
        /// </summary>
        protected TimberFinderFromTree mTf;
        /// <summary>
        /// Tree ID of the wall being split, resolved from the picked ID in step 1; -1 after a
        /// reset.
        /// </summary>
        protected int mWallID;
        /// <summary>
        /// First taken from the picked box, possibly moved in parallel by QueryAddition, then
        /// rebuilt in SeparateWall through the axis hit point and perpendicular to the wall axis.
        /// </summary>
        protected EqPlane mCutPlane;

        protected VelveRix.IPluginHost mRaltaliaRef;
        /// <summary>
        /// Staging tree in which both new walls and all their copied children are assembled; its
        /// nodes reach the main tree only at the end of SeparateWall.
        /// </summary>
        private NCTreeStructW mBufferTree;
        private SawMillCNC mSaw;


        /// <summary>
        /// Starts at step 1 with the wall pick filter active; the two step texts come from the
        /// plugin's resource strings.
        /// </summary>
        internal CmdSeparateWall(Plugin parentPlug, string commandText) : base(parentPlug)
        {
            mCommandText = commandText;
            mStepText1 = mPlugInHRB.GetStringFromResMan("SelectWall");
            mStepText2 = mPlugInHRB.GetStringFromResMan("SelectPlane");
            mCmdStep = 1;
            mRaltaliaRef = mPlugInHRB.Raltalia;

            SetHRBPickFilter();
        }

        /// <summary>
        /// Dispatches a click to the current step; any other step value goes through
        /// SetStepsBack(40).
        /// </summary>
        internal override void OnClick_Window(object sender, EventArgs e)
        {
            switch (mCmdStep)
            {
                case 1:
                    SetFirstStep();
                    break;

                case 2:
                    SetSecondStep();
                    break;

                default:
                    SetStepsBack(40);
                    break;
            }
        }

        /// <summary>
        /// Live preview: step 1 highlights the wall under the cursor, step 2 draws an XY box at the
        /// hit point; with no valid hit the previews are cleared before the refresh.
        /// </summary>
        internal override void OnMouseMove_Window(object sender, MouseEventArgs e)
        {
            try
            {
                PickParameter pp;
                switch (mCmdStep)
                {
                    case 1:
                        pp = mRaltaliaRef.currentPickedObj;
                        // IDs of 0 or less count as no hit.
                        if (pp != null && pp.mCurrentTreeID > 0)
                        {
                            HighligthTheWall(pp, ref mWallID);
                            return;
                        }
                        mRaltaliaRef.ClearBoxesFromPlugin();
                        mRaltaliaRef.ClearRunningsFromPlugin();
                        break;

                    case 2:
                        // Old boxes are cleared first, so only the box at the current hit point
                        // remains.
                        mRaltaliaRef.ClearBoxesFromPlugin();
                        mRaltaliaRef.ClearRunningsFromPlugin();
                        pp = mRaltaliaRef.currentPickedObj;
                        if (pp != null && pp.mCurrentTreeID > 0)
                        {
                            if (pp.mCurInterPoint != null)
                            {
                                HighlightComponent(eBoxTypes.BOX_XY, pp.mCurInterPoint.P, pp.mCurrentTreeID);
                                mRaltaliaRef.RefreshBoxesFromPlugin();
                                return;
                            }
                        }
                        break;

                    default:
                        break;
                }
                mRaltaliaRef.RefreshBoxesFromPlugin();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Resolves the picked ID to its wall and moves to step 2; each failed check returns with
        /// mCmdStep still 1, so the user can simply pick again.
        /// </summary>
        internal override void SetFirstStep()
        {
            try
            {
                // Without a tree there is nothing to split, so the command steps back.
                if (mRaltaliaRef.getNCTreeStruct == null)
                {
                    SetStepsBack(1);
                    return;
                }

                //timber finder over native ncStructure
                mTf = new TimberFinderFromTree(mRaltaliaRef.getNCTreeStruct, mPlugInHRB);

                PickParameter pm = mRaltaliaRef.currentPickedObj;
                if (pm == null)
                    return;

                mWallID = pm.mCurrentTreeID;
                if (mWallID < 0)
                    return;

                // mWallID is passed by ref, so from here on the ID used is whatever this call
                // leaves in it; a false result keeps the command in step 1.
                if (!mTf.FindHRBWallFromPickedID(ref mWallID))
                    return;

                mCmdStep = 2;
                // Clearing both filters and switching to POINT_ON lets the second pick hit any
                // surface point, which step 2 reads as mCurInterPoint.
                mRaltaliaRef.ViewModell.mParameter.mPickFilter = null;
                mRaltaliaRef.ViewModell.mParameter.mUnPickFilter = null;
                mRaltaliaRef.ViewModell.mParameter.mPickTyp = ePickTypes.POINT_ON;
                ShowCommandAndStatus();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Turns the picked point into a cut plane, lets QueryAddition adjust it and splits the
        /// wall. The finally block clears the previews and resets the members whether the split
        /// ran, was cancelled or threw, so the next click starts again at step 1.
        /// </summary>
        internal override void SetSecondStep()
        {
            try
            {
                PickParameter pm = mRaltaliaRef.currentPickedObj;
                if (pm != null && pm.mCurrentTreeID != -1)
                {
                    if (pm.mCurInterPoint != null)
                    {
                        // The box element built at the hit point supplies mIdentPoint, from which
                        // the cut plane is taken.
                        MBaseObj mbo = mRaltaliaRef.ViewModell.FindTesselObj(pm.mCurrentTreeID);
                        MBaseObj obj = mbo.CreateBoxElement(eBoxTypes.BOX_XY, pm.mCurInterPoint.P, mPlugInHRB.Raltalia.getBorderThickness);

                        mCutPlane = obj.mIdentPoint * 100;

                        // A cancelled dialog or an offset that leaves the wall ends the command
                        // here without touching the tree.
                        if (!QueryAddition())
                            return;

                        SeparateWall();
                        SetMembersBack();
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            finally
            {
                mRaltaliaRef.ClearBoxesFromPlugin();
                mRaltaliaRef.ClearRunningsFromPlugin();
                mRaltaliaRef.RefreshBoxesFromPlugin();
                SetMembersBack();
            }
        }

        /// <summary>
        /// Asks for a parallel offset of the cut plane. Returns true to go on, with mCutPlane
        /// unchanged for a zero offset or moved otherwise. Returns false on cancel, when a plane
        /// misses the wall segment, or on an exception.
        /// </summary>
        private bool QueryAddition()
        {
            try
            {
                if (mCutPlane == null)
                    return false;
                NCTreeStructW tree = mRaltaliaRef.getNCTreeStruct;
                if (!tree.NODE_SetAsCurrent(mWallID))
                    return false;

                using (AdditionDlg addDlg = new AdditionDlg(mPlugInHRB))
                {
                    addDlg.ShowDialog();
                    if (addDlg.DialogResult != DialogResult.OK)
                        return false;
                    // A zero offset skips the geometric checks and keeps the plane as picked.
                    if (StaticHelperMethods.IsEqualOne(0.0d, addDlg.Value))
                        return true;
                    // Both the picked and the shifted plane must meet the wall's end-point segment
                    // within 0.001; an offset that moves the intersection past an end, say to 4100
                    // on a 4000 long wall, is rejected.
                    EqRay w = mTf.GetWallPoints(mWallID, tree);
                    VecXYZ p1Cut = w.InterSection(mCutPlane);
                    if (p1Cut == null)
                        return false;
                    if (!w.IsPointOn(p1Cut, 0.001))
                        return false;
                    EqPlane newCut = EqPlane.CloneParallel(mCutPlane, addDlg.Value);
                    VecXYZ p2Cut = w.InterSection(newCut);
                    if (!w.IsPointOn(p2Cut, 0.001))
                        return false;

                    // The shifted plane is taken over only after both checks pass.
                    mCutPlane = newCut;
                }
                return true;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return false;
        }

        /// <summary>
        /// Performs the split in mBufferTree and then swaps the result into the tree: the first new
        /// wall takes over the original node through BOUGH_Replace, and the second is inserted
        /// under the same parent. Exceptions are logged, not rethrown.
        /// </summary>
        protected void SeparateWall()
        {
            try
            {
                if (mWallID < 0 || mCutPlane == null)
                    return;

                NCTreeStructW tree = mRaltaliaRef.getNCTreeStruct;
                mSaw = new SawMillCNC(tree);

                if (!tree.NODE_SetAsCurrent(mWallID))
                    return;

                double wallHeigth = 0;
                double wallWidth = 0;
                double wallThickness = 0;

                // FormularCut reads the wall axis and box sizes; sizeZ becomes the height and
                // sizeY the width of both new walls.
                FormularCut fc = new FormularCut(tree, mWallID);
                EqRay wallAxis = fc.GetAxis();
                wallHeigth = fc.sizeZ;
                wallWidth = fc.sizeY;
                wallThickness = fc.sizeX;

                VecXYZ p1Cut = wallAxis.InterSection(mCutPlane);
                if (p1Cut == null)
                    return;
                // The cut has to fall on the wall axis itself, within 0.001; a plane that misses
                // it leaves the wall as it is.
                if (!wallAxis.IsPointOn(p1Cut, 0.001))
                    return;

                // Rebuilding the plane through the axis hit point and along the axis direction
                // makes the cut square to the wall, even if the picked plane was tilted.
                mCutPlane = new EqPlane(p1Cut, VecXYZ.Normalize(wallAxis.Dir));

                // The current node is the wall, set just above, so this is the wall's parent; the
                // second wall is inserted under it at the end.
                int parentID = tree.NODE_GetParentID();

                string endName = TreeHelper.GetAttString(tree, mWallID, "WandNr");

                string dummy = tree.NODE_GetName();
                // The node name is the prefix followed by the value of WandNr. Removing the WandNr
                // suffix leaves the prefix, which is then reused for both new walls. A name that
                // does not end with WandNr is kept whole.
                if (dummy.EndsWith(endName, StringComparison.Ordinal))
                    dummy = dummy.Substring(0, dummy.Length - endName.Length);

                //Number von der letzten
                int lastEndNumber = TreeHelper.GetLastWallNumber(tree, mWallID);

                // The axis origin, the far end and the cut point are mapped with the inverse of
                // the parent's matrix. Dir is then recomputed from the mapped end points instead
                // of being mapped as a point.
                Matrix43W mWallToParent = tree.NODE_GetMatrix(parentID);
                Matrix43 mInvWallToParent = new Matrix43(Matrix43.InvertW(mWallToParent));

                VecXYZ p2CutInParent = mInvWallToParent.MultPoint(wallAxis.NewP2);
                wallAxis.Org = mInvWallToParent.MultPoint(wallAxis.Org);
                wallAxis.Dir = p2CutInParent - wallAxis.Org;

                p1Cut = mInvWallToParent.MultPoint(p1Cut);

                {
                    // The second wall gets the number after the last one; e.g. a wall named W12
                    // with WandNr 12 and a last number of 15 gives new walls W12 and W16.
                    lastEndNumber++;

                    // A new buffer tree for each split, created from the main tree's last ID.
                    mBufferTree = new NCTreeStructW(tree.GetLastID());
                    // The first wall runs from the axis origin to the cut and keeps the original
                    // name; its attributes are copied with -1, while the second wall's attributes
                    // are copied with its new number.
                    int w1ID = mSaw.CreateWallWithoutLayer(mBufferTree, 0, dummy + endName, wallAxis.Org, p1Cut, wallWidth, wallHeigth);
                    mSaw.CopyAttributesFromWall(mBufferTree, w1ID, mWallID, -1);

                    int w2ID = mSaw.CreateWallWithoutLayer(mBufferTree, 0, dummy + lastEndNumber.ToString(), p1Cut, wallAxis.NewP2, wallWidth, wallHeigth);
                    mSaw.CopyAttributesFromWall(mBufferTree, w2ID, mWallID, lastEndNumber);

                    //Wand Schlitzen
                    double dx = wallAxis.Org.GetDistanceTo(p1Cut);
                    // dx is the length of the first wall along the axis and the x offset removed
                    // from everything placed in the second wall; e.g. a cut at 2000 on a 5000 wall
                    // gives dx 2000, and an item at x 3500 ends up at 1500.
                    mSaw.InsertAndSeparateWallLayers(mBufferTree, w1ID, w2ID, dx, mWallID, mCutPlane, false);

                    mSaw.InsertApertures(mBufferTree, w1ID, w2ID, dx, mWallID);

                    // The default answer is No. Yes inserts corner studs instead of copying
                    // timbers. No rebuilds the cut plane from the parent-frame cut point and axis,
                    // which is the frame InsertTimberInLayer maps timber axes into, and then
                    // copies the layer timbers.
                    if (DialogResult.Yes == MessageBoxEx.Show(mPlugInHRB.GetStringFromResMan("DeletePartition"), mPlugInHRB.GetStringFromResMan("PartitionExisting"),
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2))
                    {
                        mSaw.InsertCornerStuds(mBufferTree, w1ID, w2ID, dx, mWallID, mPlugInHRB);
                    }
                    else
                    {
                        mCutPlane = new EqPlane(p1Cut, VecXYZ.Normalize(wallAxis.Dir));
                        InsertLayerTimbers(w1ID, w2ID, dx, wallAxis, mInvWallToParent);
                    }

                    // Sockets are read from under mWallID in the tree, so this has to run before
                    // BOUGH_Replace overwrites that node.
                    InsertPlugSockets(w1ID, w2ID, dx, wallAxis, mInvWallToParent);
                    // Undo records the old wall subtree as deleted and the new second wall as
                    // inserted, then closes the entry under the command text.
                    IUndoRedo iUndo = mRaltaliaRef.newUndoObj;
                    iUndo.CreateUndoObject(tree, eInterfaceUndoTyp.actionDeleteObjekt);
                    iUndo.CreateUndoObject(tree, eInterfaceUndoTyp.actionInsertObjekt);
                    mRaltaliaRef.DeleteTesselObjFromTree(mWallID);

                    // The original wall subtree is copied into its own tree before the replace,
                    // because after BOUGH_Replace it is no longer there to copy.
                    NCTreeStructW dummyTree = new NCTreeStructW(false);
                    dummyTree.BOUGH_InsertNode(0, true, tree, mWallID);
                    // The first new wall takes over the node at mWallID, which is why the tessel
                    // object is rebuilt for mWallID afterwards.
                    tree.BOUGH_Replace(mWallID, mBufferTree, w1ID);
                    iUndo.AddUndoPartialObj(dummyTree, eInterfaceUndoTyp.actionDeleteObjekt, mWallID, mWallID);

                    // w3ID is the second wall's ID in the main tree, distinct from w2ID in the
                    // buffer, and is used for undo and display.
                    int w3ID = tree.BOUGH_InsertNode(parentID, false, mBufferTree, w2ID, true);
                    dummyTree = new NCTreeStructW(false);
                    dummyTree.BOUGH_InsertNode(0, true, tree, w3ID);
                    iUndo.AddUndoPartialObj(dummyTree, eInterfaceUndoTyp.actionInsertObjekt, w3ID, w3ID);


                    iUndo.AddUndoToBaseObj(mCommandText);
                    mRaltaliaRef.CreateTesselObjForTree(mWallID);
                    mRaltaliaRef.ViewModell.AddTesselObjToReplaceList(new MBaseObj(w3ID));
                    mRaltaliaRef.CreateTesselObjForTree(w3ID);
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Distributes the original wall's socket nodes (machine number 80232) between the new
        /// walls by the x in field 5 of their semicolon-separated Plug attribute. Sockets before
        /// deltaX are copied unchanged into a Sockets group of wall 1. The rest go into a group of
        /// wall 2, with field 5 and each client's movement reduced by deltaX. A group is created
        /// only when the first socket that needs it appears.
        /// </summary>
        private void InsertPlugSockets(int wallID1, int wallID2, double deltaX, EqRay wallAxis, Matrix43 parentInvMat)
        {
            try
            {
                NCTreeStructW tree = mRaltaliaRef.getNCTreeStruct;
                longArrayW socketIDs = tree.BOUGH_GetTreeIDArray(mWallID, 80232, 80232);

                int socketID1 = -1;
                int socketID2 = -1;
                for (int i = 0; i < socketIDs.Count; i++)
                {
                    tree.NODE_SetCurrent(socketIDs.ItemVal(i));
                    AttributeW at = tree.NODE_AttribGet("Plug");

                    // A socket without a Plug attribute is copied into neither wall.
                    if (at == null)
                        continue;
                    string[] parts = at.cVal.Split(';');
                    // A Plug value with fewer than six fields throws here; the catch logs it, and
                    // the remaining sockets are not processed.
                    double x = StaticHelperMethods.GetDoubleOfString(parts[5]);

                    if (x < deltaX)
                    {
                        if (socketID1 == -1)
                        {
                            socketID1 = mBufferTree.NODE_CreateLogicalClient(wallID1, "Sockets", null);
                            mBufferTree.NODE_SetCurrent(socketID1);
                            mBufferTree.NODE_SetMachineNumber(80231);
                        }
                        mBufferTree.BOUGH_InsertNode(socketID1, false, tree, socketIDs.ItemVal(i));
                    }
                    else
                    {
                        if (socketID2 == -1)
                        {
                            socketID2 = mBufferTree.NODE_CreateLogicalClient(wallID2, "Sockets", null);
                            mBufferTree.NODE_SetCurrent(socketID2);
                            mBufferTree.NODE_SetMachineNumber(80231);
                        }
                        int sID = mBufferTree.BOUGH_InsertNode(socketID2, false, tree, socketIDs.ItemVal(i));
                        mBufferTree.NODE_SetCurrent(sID);
                        at = mBufferTree.NODE_AttribGet("Plug");
                        // The attribute is re-read from the copy and field 5 is reduced, e.g. x
                        // 3500 with deltaX 2000 becomes 1500; the loop joins the fields with the
                        // same separator again.
                        parts = at.cVal.Split(';');
                        parts[5] = (x - deltaX).ToString();
                        string soc = parts[0];
                        for (int k = 1; k < parts.Length; k++)
                            soc += ";" + parts[k];
                        mBufferTree.NODE_AttribSet("Plug", soc, false);

                        //correct Socket location
                        int cnt = mBufferTree.NODE_ClientGetCnt();
                        for (int k = 0; k < cnt; k++)
                        {
                            // Client index k is relative to the socket, so the socket is made
                            // current again before each client is selected.
                            mBufferTree.NODE_SetCurrent(sID);
                            mBufferTree.NODE_ClientSetCurrent(k);
                            XYZW movement = mBufferTree.NODE_MovementGet(mBufferTree.NODE_GetCurrentID(), false);

                            // A client without a movement gets one that shifts x by -deltaX alone.
                            if (movement != null)
                                mBufferTree.NODE_MovementSet(mBufferTree.NODE_GetCurrentID(), false, false,
                                    movement.GetX() - deltaX,
                                    movement.GetY(),
                                    movement.GetZ());
                            else
                                mBufferTree.NODE_MovementSet(mBufferTree.NODE_GetCurrentID(), false, false,
                                    -deltaX,
                                    0.0d,
                                    0.0d);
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
        /// Copies the timbers of every layer (machine numbers 40000 to 40009) of the original wall
        /// into the layers of both new walls. Layers are matched by index i, so the three arrays
        /// are expected to list the same layers in the same order. Errors are rethrown, so
        /// SeparateWall's catch ends the split before the replace and undo steps run.
        /// </summary>
        private void InsertLayerTimbers(int wallID1, int wallID2, double deltaX, EqRay wallAxis, Matrix43 parentInvMat)
        {
            try
            {
                NCTreeStructW tree = mRaltaliaRef.getNCTreeStruct;
                longArrayW treeIDs = tree.BOUGH_GetTreeIDArray(mWallID, 40000, 40009);
                longArrayW bufferIDs1 = mBufferTree.BOUGH_GetTreeIDArray(wallID1, 40000, 40009);
                longArrayW bufferIDs2 = mBufferTree.BOUGH_GetTreeIDArray(wallID2, 40000, 40009);

                // Aperture counts present in each new wall, later used to drop references to
                // apertures that ended up in the other wall.
                List<int> aperCnt1 = GetAperCnts(wallID1);
                List<int> aperCnt2 = GetAperCnts(wallID2);
                //alle Ebenen
                for (int i = 0; i < treeIDs.Count; i++)
                {
                    int id = treeIDs.ItemVal(i);
                    tree.NODE_SetCurrent(id);
                    XYZW shift = tree.NODE_MovementGet(id, false);
                    // The layer's own x shift is added back when a piece is moved into the second
                    // wall.
                    double shiftX = (shift != null) ? shift.GetX() : 0.0d;
                    int cntCl = tree.NODE_ClientGetCnt();
                    //alle Hoelzer
                    for (int cl = 0; cl < cntCl; cl++)
                    {
                        // The layer is made current again before reading client cl, because the
                        // previous pass moved the current node.
                        tree.NODE_SetCurrent(id);
                        int clID = tree.NODE_ClientGetID(cl);

                        tree.NODE_SetAsCurrent(clID);
                        switch (tree.NODE_GetMachineNumber(clID))
                        {
                            case 10131:
                            case 10124:
                            case 10125:
                            case 10130:
                                // Clients with these machine numbers are copied into neither wall.
                                continue;

                            case 80215://auto
                            case 80216:
                                //Einzel Hoelzer auslesen UND in MakroEbene einbinden
                                string lyName = tree.NODE_GetMachineNumber(clID) == 80215 ? "Auto" : "Manu";
                                int lyID1 = mBufferTree.NODE_CreateLogicalClient(bufferIDs1.ItemVal(i), lyName, null);
                                mBufferTree.NODE_SetMachineNumber(lyID1, tree.NODE_GetMachineNumber(clID));
                                int lyID2 = mBufferTree.NODE_CreateLogicalClient(bufferIDs2.ItemVal(i), lyName, null);
                                mBufferTree.NODE_SetMachineNumber(lyID2, tree.NODE_GetMachineNumber(clID));

                                // Counted on clID, which NODE_SetAsCurrent made current above.
                                int manCnt = tree.NODE_ClientGetCnt();
                                for (int man = 0; man < manCnt; man++)
                                {
                                    // clID is made current again because InsertTimberInLayer moves
                                    // the current node.
                                    tree.NODE_SetCurrent(clID);
                                    InsertTimberInLayer(lyID1, lyID2, deltaX, shiftX,
                                        tree.NODE_ClientGetID(man), wallAxis, parentInvMat, aperCnt1, aperCnt2);
                                }
                                continue;

                            default:
                                InsertTimberInLayer(bufferIDs1.ItemVal(i), bufferIDs2.ItemVal(i), deltaX, shiftX, clID, wallAxis, parentInvMat, aperCnt1, aperCnt2);
                                continue;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                throw;
            }
        }

        /// <summary>
        /// Splits or assigns one timber. If its axis, mapped into the parent frame, meets mCutPlane
        /// within 0.01, the timber goes into both walls and each copy gets a saw cut on the plane.
        /// Otherwise its position along the wall decides which wall gets it, and a timber with
        /// machine number 10129 that straddles the cut is shortened into two pieces. A copy in wall
        /// 2 moves by -deltaX + moveLayerX; e.g. movement x 2500, deltaX 2000 and layer shift 100
        /// give 600.
        /// </summary>
        private void InsertTimberInLayer(int parent1, int parent2, double deltaX, double moveLayerX,
            int timID, EqRay wallAxis, Matrix43 parentInvMat, List<int> aperCnt1, List<int> aperCnt2)
        {
            try
            {
                NCTreeStructW tree = mRaltaliaRef.getNCTreeStruct;
                FormularCut fc = new FormularCut(tree, timID);
                EqRay timAxis = fc.GetAxis();
                VecXYZ org = parentInvMat.MultPoint(timAxis.Org);
                VecXYZ cDir = parentInvMat.MultPoint(timAxis.NewP2);
                timAxis = new EqRay(org, cDir);

                VecXYZ timCut = timAxis.InterSection(mCutPlane);
                if (timCut != null)
                    if (!timAxis.IsPointOn(timCut, 0.01))
                        timCut = null;

                // The plane through the timber origin, with the cut normal, exists only for a
                // timber that does not cross the cut, and it locates that timber along the wall.
                EqPlane parallelPlane = (timCut == null) ? new EqPlane(timAxis.Org, mCutPlane.N) : null;

                if (parallelPlane == null)
                {
                    // Projecting both ends onto the wall axis shows which end is nearer the wall
                    // origin. In both branches the wall-1 copy is sawn with the far end point and
                    // the wall-2 copy with the near one; only the order of insertion differs.
                    VecXYZ SigmaCut = EqRay.SounderPoint(wallAxis, timAxis.Org);
                    VecXYZ shiftCut = EqRay.SounderPoint(wallAxis, timAxis.NewP2);

                    int newTimID = -1;
                    if (wallAxis.GetDistanceToOrg(SigmaCut) < wallAxis.GetDistanceToOrg(shiftCut))//Cut head position is below
                    {
                        mBufferTree.BOUGH_InsertNode(parent1, true, tree, timID);
                        cDir = timAxis.NewP2;
                        mBufferTree.CNC_PlaceSaw(timID,
                            new EqRayW(cDir.X, cDir.Y, cDir.Z, 0, 0, 0), EqPlane.Convert(mCutPlane), new EqPlaneW(), 0, false);

                        newTimID = mBufferTree.BOUGH_InsertNode(parent2, false, tree, timID);
                        XYZW movement = mBufferTree.NODE_MovementGet(newTimID, false);
                        if (movement != null)
                            mBufferTree.NODE_MovementSet(newTimID, false, false, movement.GetX() - deltaX + moveLayerX, movement.GetY(), movement.GetZ());
                        else
                            mBufferTree.NODE_MovementSet(newTimID, false, false, -deltaX + moveLayerX, 0.0d, 0.0d);
                        // The solid is recomputed after the move and before the saw is placed on
                        // it.
                        mBufferTree.SOLID_Compute(newTimID);
                        mBufferTree.CNC_PlaceSaw(newTimID,
                            new EqRayW(timAxis.Org.X, timAxis.Org.Y, timAxis.Org.Z, 0, 0, 0), EqPlane.Convert(mCutPlane), new EqPlaneW(), 0, false);
                    }
                    else//Cut head position is up
                    {
                        newTimID = mBufferTree.BOUGH_InsertNode(parent2, false, tree, timID);
                        XYZW movement = mBufferTree.NODE_MovementGet(newTimID, false);
                        if (movement != null)
                            mBufferTree.NODE_MovementSet(newTimID, false, false, movement.GetX() - deltaX + moveLayerX, movement.GetY(), movement.GetZ());
                        else
                            mBufferTree.NODE_MovementSet(newTimID, false, false, -deltaX + moveLayerX, 0.0d, 0.0d);
                        mBufferTree.SOLID_Compute(newTimID);

                        cDir = timAxis.NewP2;
                        mBufferTree.CNC_PlaceSaw(newTimID,
                            new EqRayW(cDir.X, cDir.Y, cDir.Z, 0, 0, 0), EqPlane.Convert(mCutPlane), new EqPlaneW(), 0, false);

                        mBufferTree.BOUGH_InsertNode(parent1, true, tree, timID);
                        mBufferTree.CNC_PlaceSaw(timID,
                            new EqRayW(timAxis.Org.X, timAxis.Org.Y, timAxis.Org.Z, 0, 0, 0), EqPlane.Convert(mCutPlane), new EqPlaneW(), 0, false);
                    }

                    // Each piece keeps AboveAper and UnderAper only when they name an aperture
                    // count of its own wall.
                    CheckUnderAboveAperAttribs(timID, aperCnt1);
                    CheckUnderAboveAperAttribs(newTimID, aperCnt2);
                }
                else
                {
                    // No intersection means the timber is copied into neither wall.
                    timCut = wallAxis.InterSection(parallelPlane);
                    if (timCut == null)
                        return; //error

                    // XY distance from the wall origin, compared with deltaX to choose the wall.
                    double wallCutX = wallAxis.Org.GetDistanceToXY(timCut);

                    if (tree.NODE_GetMachineNumber(timID) == 10129) //mTimber is a horizontal Rebate
                    {
                        // The extent along the wall is sizeZ, centred on wallCutX; e.g. wallCutX
                        // 1900, sizeZ 400 and deltaX 2000 give 1700 to 2100, so wall 1 keeps HZ
                        // 300, and wall 2 gets HZ 100 with a shift of -2000 + 300 plus the layer
                        // shift.
                        double horMinX = wallCutX - fc.sizeZ * 0.5;
                        double horMaxX = wallCutX + fc.sizeZ * 0.5;
                        if (horMaxX > deltaX && horMinX < deltaX)
                        {
                            double halfCut1 = deltaX - horMinX;
                            mBufferTree.BOUGH_InsertNode(parent1, true, tree, timID);
                            mBufferTree.NODE_SetAsCurrent(timID);
                            mBufferTree.NODE_ParameterSet("HZ", halfCut1);

                            // Holes in each piece are kept only for apertures of that piece's
                            // wall.
                            CheckAperHolesInTimber(timID, aperCnt1);

                            int newTimID = mBufferTree.BOUGH_InsertNode(parent2, false, tree, timID);
                            XYZW movement = mBufferTree.NODE_MovementGet(newTimID, false);
                            if (movement != null)
                                mBufferTree.NODE_MovementSet(newTimID, false, false, movement.GetX() - deltaX + halfCut1 + moveLayerX, movement.GetY(), movement.GetZ());
                            else
                                mBufferTree.NODE_MovementSet(newTimID, false, false, -deltaX + halfCut1 + moveLayerX, 0.0d, 0.0d);
                            mBufferTree.NODE_SetAsCurrent(newTimID);
                            mBufferTree.NODE_ParameterSet("HZ", fc.sizeZ - halfCut1);

                            CheckAperHolesInTimber(newTimID, aperCnt2);

                            return;
                        }
                    }

                    // A timber located exactly at deltaX goes to wall 2.
                    if (wallCutX < deltaX)
                        mBufferTree.BOUGH_InsertNode(parent1, true, tree, timID);
                    else
                    {
                        int newTimID = mBufferTree.BOUGH_InsertNode(parent2, true, tree, timID);
                        XYZW movement = mBufferTree.NODE_MovementGet(newTimID, false);
                        if (movement != null)
                            mBufferTree.NODE_MovementSet(newTimID, false, false, movement.GetX() - deltaX + moveLayerX, movement.GetY(), movement.GetZ());
                        else
                            mBufferTree.NODE_MovementSet(newTimID, false, false, -deltaX + moveLayerX, 0.0d, 0.0d);
                    }
                }

            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                throw;
            }
        }

        /// <summary>
        /// Removes AboveAper and UnderAper from a buffer timber when they hold an aperture count
        /// that is not in aperCnts; a value of -1 is treated as no attribute.
        /// </summary>
        private void CheckUnderAboveAperAttribs(int timID, List<int> aperCnts)
        {
            int val = TreeHelper.GetAttLong(mBufferTree, timID, "AboveAper");
            if (val != -1 && !aperCnts.Contains(val))
            {
                mBufferTree.NODE_SetCurrent(timID);
                mBufferTree.NODE_AttribDelete("AboveAper");
            }
            val = TreeHelper.GetAttLong(mBufferTree, timID, "UnderAper");
            if (val != -1 && !aperCnts.Contains(val))
            {
                mBufferTree.NODE_SetCurrent(timID);
                mBufferTree.NODE_AttribDelete("UnderAper");
            }

        }

        /// <summary>
        /// Deletes the hole nodes (machine number 4000) of a buffer timber whose AperCount is not
        /// in aperCnts; the ID array is fetched once, before any deletion.
        /// </summary>
        private void CheckAperHolesInTimber(int timID, List<int> aperCnts)
        {
            try
            {
                longArrayW holeIDs = mBufferTree.BOUGH_GetTreeIDArray(timID, 4000, 4000);
                for (int i = 0; i < holeIDs.Count; i++)
                {
                    int aCnt = TreeHelper.GetAttLong(mBufferTree, holeIDs.ItemVal(i), "AperCount");
                    if (!aperCnts.Contains(aCnt))
                    {
                        //hole wird entfernt in das timber
                        mBufferTree.BOUGH_Delete(holeIDs.ItemVal(i));
                    }
                }
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Reports whether the wall above timID (machine number 41010) has a client with the given
        /// AperCount under its first 80230 group; it returns false when there is no such wall or
        /// group, or on an exception.
        /// </summary>
        private bool IsAperInWall(int timID, int aperCount)
        {
            try
            {
                int wallID = mBufferTree.NODE_FindParent(timID, 41010);
                if (wallID == -1)
                    return false;

                longArrayW aperIDs = mBufferTree.BOUGH_GetTreeIDArray(wallID, 80230, 80230);
                if (aperIDs == null || aperIDs.Count == 0)
                    return false;
                mBufferTree.NODE_SetCurrent(aperIDs.ItemVal(0));
                int cnt = mBufferTree.NODE_ClientGetCnt();
                for (int i = 0; i < cnt; i++)
                {
                    mBufferTree.NODE_SetCurrent(aperIDs.ItemVal(0));
                    int aID = mBufferTree.NODE_ClientGetID(i);
                    int val = TreeHelper.GetAttLong(mBufferTree, aID, "AperCount");
                    if (aperCount == val)
                        return true;
                }

            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return false;
        }


        /// <summary>
        /// Collects the AperCount of each client of the first 80230 group under a buffer wall. The
        /// list is empty when there is no group or on an exception, and then the attribute and hole
        /// checks remove every aperture reference for that wall.
        /// </summary>
        private List<int> GetAperCnts(int wallID)
        {
            List<int> cnts = new List<int>();
            try
            {
                longArrayW apers = mBufferTree.BOUGH_GetTreeIDArray(wallID, 80230, 80230);
                if (apers == null || apers.Count == 0)
                    return cnts;
                mBufferTree.NODE_SetCurrent(apers.ItemVal(0));
                int apersCnt = mBufferTree.NODE_ClientGetCnt();
                for (int i = 0; i < apersCnt; i++)
                {
                    // The group is made current again on each pass because client IDs are read
                    // relative to the current node.
                    mBufferTree.NODE_SetCurrent(apers.ItemVal(0));
                    cnts.Add(TreeHelper.GetAttLong(mBufferTree, mBufferTree.NODE_ClientGetID(i), "AperCount"));
                }
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
            }
            return cnts;
        }

        /// <summary>
        /// Returns the command to its initial pick state: no plane, wall ID -1, wall pick filter
        /// on, step 1.
        /// </summary>
        protected void SetMembersBack()
        {
            mCutPlane = null;
            mWallID = -1;
            SetHRBPickFilter();
            mCmdStep = 1;
            ShowCommandAndStatus();
        }
    }
}
