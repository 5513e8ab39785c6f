/*
 * Interactive command that trims one edge of a picked roof plate polygon, or the half of that edge
 * nearest the cursor, so the edge meets a picked target plane, and then writes the trimmed outline
 * back into the tree with undo. SetStep1 resets the per-pick state and the pick filter. Mouse
 * moves draw the chosen edge in red during step 1 and highlight the target during step 2. Clicks
 * advance the steps: pick the plate, pick the target (TrimSurfacePolygon builds mPoly2 and shows
 * it as a preview), then confirm (ReplaceRoofSurface commits it). A right-click steps back.
 * TrimSurfacePolygon must run before ReplaceRoofSurface, because the commit starts from a clone of
 * mPoly2 and the edge state in mIndex and mbNext.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Beaver.Undo;
using BeaverDll;
using BeaverDll.Common;
using MCppLink;
using Beaver.Common;
using Beaver.Commands.Generell;
using BeaverDll.View3D.XModel;
using Beaver.Common.Roof;
using BeaverDll.View3D;

namespace Beaver.Commands.Roofs
{
	/// <summary>
	/// Inherits its pick state from CmdTrimPlatePolygon (mPoly, mPoly2, mIndex, mMatrix, mTree,
	/// mComID, mCurrentTreeID), and every step reads and overwrites that state in turn.
	/// </summary>
	public class CmdTrimRoofSurface : CmdTrimPlatePolygon
	{
		/// <summary>
		/// mStep counts through these values; when a right-click takes it below eStep1 to 0, the
		/// command calls ResetRaltaliaSurface.
		/// </summary>
		private const int eStep1 = 1, eStep2 = 2, eStep3 = 3;
		/// <summary>
		/// Fixed at construction; when true, a midpoint is inserted and only one half of the picked
		/// edge is moved.
		/// </summary>
		private bool mbSubEdge;
		/// <summary>
		/// Set when TrimSurfacePolygon advanced mIndex to the second half of a split edge, so that
		/// a right-click can undo that increment.
		/// </summary>
		private bool mbNext;
		/// <summary>
		/// Edge preview built during step-1 mouse moves; TrimSurfacePolygon later reads its Org to
		/// choose which half of a split edge moves.
		/// </summary>
		private EqRay mEdge;
		/// <summary>
		/// The first entry comes from the source plate in step 1; a plate target in step 2 adds a
		/// second entry, which a right-click removes again.
		/// </summary>
		private longArrayW mRoofIDs = new longArrayW();

        public CmdTrimRoofSurface(MDIParent parent, bool bSubEdge) : base(parent)
		{
            mbSubEdge = bSubEdge;
            // The toolbar item chosen for the function title depends on the sub-edge mode; the
            // three step prompts do not.
            if (mbSubEdge)
		        mTextFunction = mMdiParent.howToolbar.Items[mMdiParent.StrMan.FindStringByKey("TrimRoofSubEdge")].Text;
		    else
		        mTextFunction = mMdiParent.howToolbar.Items[mMdiParent.StrMan.FindStringByKey("TrimRoofEdge")].Text;
		    mTextStep1 = mMdiParent.StrMan.sel.Kante_Sel;
		    mTextStep2 = mMdiParent.StrMan.sel.Ziel_Eben_Sel;
		    mTextStep3 = mMdiParent.StrMan.genRL.Ausw_Best;
		    ShowCurrendStatus();
		}

        /// <summary>
        /// Resets all state that belongs to one trim, so it runs after each commit or cancel and
        /// when a right-click returns to step 1.
        /// </summary>
        protected override void SetStep1()
		{
            mStep = eStep1;
            // -1 marks that no edge or item has been chosen yet.
            mIndex = -1;
            mItem = -1;
            mbNext = false;
            mRoofIDs.ClearArrayList();
            ShowCurrendStatus();
            mMdiParent.view.ClearBoxes();
            mMdiParent.view.ClearRunningObjs();
            mMdiParent.view.RefreshBoxes();
            // A fresh collection limits step-1 picks to filter numbers 80400 through 80449,
            // because the loop stops before 80450.
            mMdiParent.D3DModelCache.mParameter.mPickFilter = new intCollection();
            for (int i = 80400; i != 80450; i++)
                mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(i);
		}
		
        /// <summary>
        /// A right-click goes back one step and a left-click performs the action of the current
        /// step; any exception is passed to Globals.AddError, so a click never escapes with an
        /// error.
        /// </summary>
        public override void OnContainerClick(object sender, EventArgs e)
		{
            try
            {
                if (mMouseButtonRigth)
                {
                    // The step is decremented before the switch: from step 1 the command resets,
                    // from step 2 it restarts at step 1, and from step 3 it returns to step 2 with
                    // the target undone.
                    switch (--mStep)
                    {
                        case 0: mMdiParent.ResetRaltaliaSurface();
                            break;

                        case eStep1: SetStep1();
                            break;

                        case eStep2: // Korrektur
                            // A plate target in step 2 left two ids here; removing index 1 keeps
                            // only the source roof.
                            if (mRoofIDs.Count == 2)
                                mRoofIDs.mArray.RemoveAt(1);
                            // The index is restored so that the next TrimSurfacePolygon starts
                            // again from the originally picked edge.
                            if (mbNext)
                            {
                                mIndex--;
                                mbNext = false;
                            }
                            mMdiParent.view.ClearBoxes();
                            mMdiParent.view.RefreshBoxes();
                            ShowCurrendStatus();
                            break;
                    }
                    return;
                }
                switch (mStep)
                {
                    case eStep1 :
                            if (mCurrentTreeID < 0)
                                return;
                            mCurrentTreeID = mMdiParent.NcTree.NODE_FindParent(mCurrentTreeID, 80399, 80465);
                            // The command advances only when the base loads a non-null mPoly for
                            // the picked node.
                            InitPlateComponents(true);
                            if (mPoly != null)
                            {
                                mStep = eStep2;
                                ShowCurrendStatus();
                                mRoofIDs.Add(mMdiParent.NcTree.NODE_FindParent(mCurrentTreeID, 80101, 80102));
                                // The step-2 filter keeps the plate range and adds 40001 through
                                // 40008 as well as 70001, so other kinds of target can also be
                                // picked.
                                mMdiParent.D3DModelCache.mParameter.mPickFilter.Clear();
                                for (int i = 80400; i != 80450; i++)
                                    mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(i);
                                for (int i = 40001; i != 40009; i++) // Surface Form
                                    mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(i);
                                mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(70001);
                            }
				        break;
    			        
				    case eStep2: 
				        // A target must already be highlighted by the mouse move; its
				        // mFilterNumber decides below whether the target is a plate.
				        if (mMdiParent.D3DModelCache.boxCollection.Count == 0)
                            return;
                        int id = mMdiParent.D3DModelCache.boxCollection[0].mFilterNumber;
                        // tarId -1 takes the plane from the highlighted box and draws a preview;
                        // if neither neighbouring side meets that plane, the command stays in step
                        // 2.
                        if (!TrimSurfacePolygon(-1, mbSubEdge, false))
                            return;
                        // A plate target is recognised by the same 80400 through 80449 range used
                        // for step-1 picks.
                        bool bPlate = id > 80399 && id < 80450;
                        if (bPlate)
                            mRoofIDs.Add(mMdiParent.NcTree.NODE_FindParent(mCurrentTreeID, 80101, 80102));
                   		// A full-edge trim against a plate asks at once whether to conflate:
                   		// Cancel discards the trim, Yes conflates and also asks about the
                   		// reference line, No replaces only the source. In every case the command
                   		// restarts at step 1.
                   		if (!mbSubEdge && bPlate)
                   		{
                            DialogResult res = MessageBox.Show(mMdiParent.StrMan.FindStringByKey("ClipRoofSurface"), "", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                            if (res != DialogResult.Cancel)
                            {
                                if (res == DialogResult.Yes)
                                {
                                    res = MessageBox.Show(mMdiParent.StrMan.FindStringByKey("Refline-Use"), "", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                                    ReplaceRoofSurface(mMdiParent.NcTree, false, true, res == DialogResult.Yes, true, null);
                                }
                                else
                                    ReplaceRoofSurface(mMdiParent.NcTree, false, false, false, true, null);
                                mMdiParent.view.RefreshSolidModel(false);
                            }
                   		    SetStep1();
                   		    return;
                   		}
                        // Any other target waits for a confirming click in step 3.
                        mStep = eStep3;
                        ShowCurrendStatus();
				        break;
    			        
				    case eStep3 : 
				        // The confirming click commits mPoly2 without conflating and then redraws
				        // the solid model.
				        ReplaceRoofSurface(mMdiParent.NcTree, false, false, false, true, null);
                        mMdiParent.view.RefreshSolidModel(false);
				        SetStep1();
				        break;
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        public override void OnContainerMouseMove(object sender, MouseEventArgs e)
		{
            // After step 2 the preview drawn by TrimSurfacePolygon must stay on screen, so mouse
            // moves are ignored.
            if (mStep > eStep2)
                return;
            try
            {
                // The base handling runs first, and the fields read below (mCurrentTreeID,
                // mCurrentModelEdge, mCurrentInterPoint) are used as it leaves them.
                base.OnContainerMouseMove(sender, e);
                if (mStep == eStep1)
                {
                    mMdiParent.view.ClearRunningObjs();
                    if ((mCurrentTreeID != -1) && (mCurrentModelEdge != null))
                    {
                        mEdge = new EqRay(false, mCurrentModelEdge.Org, mCurrentModelEdge.Dir);
                        if (mbSubEdge)
                        {
    				        // Sub-edge preview: the ray is shortened to run from its nearer end to
    				        // the cursor point. Example: for an edge of length 4 with the cursor 1
    				        // from Org, Dir is scaled by 1/4 and the red segment has length 1.
    				        if (mEdge.Org.GetDistanceTo(mCurrentInterPoint.P) < mEdge.NewP2.GetDistanceTo(mCurrentInterPoint.P))
				                mEdge.Dir *= mEdge.Org.GetDistanceTo(mCurrentInterPoint.P) / mEdge.Dir.Length();
				            else
				            {
				                // When NewP2 is the nearer end, the origin moves to NewP2 and the
				                // negative factor reverses Dir, so the segment runs back toward
				                // the cursor.
				                mEdge.Org = mEdge.NewP2;
				                mEdge.Dir *= -mEdge.Org.GetDistanceTo(mCurrentInterPoint.P) / mEdge.Dir.Length();
				            }
				        }
				        mMdiParent.D3DModelCache.runningCollection.Add(new Line3DObj(mEdge, Color.Red));
				    }
				    mMdiParent.view.RefreshRunnings();
				    return;
				}
				// In step 2 only the element under the cursor is boxed, and never the source node
				// mComID itself.
				mMdiParent.view.ClearBoxes();
                if (mCurrentTreeID != -1)
                {
                    if (mCurrentTreeID != mComID)
                        mMdiParent.view.SetBoxElement(eBoxTypes.eBoxElement, mCurrentInterPoint.P, mCurrentTreeID);
                }
                mMdiParent.view.RefreshBoxes();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
		}

		/// <summary>
		/// Builds mPoly2 from mPoly with edge mIndex..mIndex+1 moved onto plane rp. Point mIndex
		/// becomes the hit of the ray through points mIndex-1 and mIndex, and point mIndex+1
		/// becomes the hit of the ray through points mIndex+2 and mIndex+1. The rays are built in
		/// tree coordinates with m, and the hits are brought back with mMatrix. Returns false only
		/// when neither ray yields a hit.
		/// </summary>
		private bool TrimSurfacePolygon(int tarId, bool bSubEdge, bool bQuantity)
		{
	        mPoly2 = mPoly.Clone();
	        // Example: with p2=(0,0) and p3=(1000,0), the point (500,0) is inserted after p2; for
	        // the closing edge, whose p3 is point 0, it is appended at the end instead.
	        if (bSubEdge)
	        {
		        PolyPointW p2 = mPoly.Item(mIndex);
		        PolyPointW p3;
		        if (mIndex + 1 == mPoly.Count)
		        {
			        p3 = mPoly.Item(0);
                    mPoly2.Add(new PolyPointW((p2.X + p3.X) / 2, (p2.Y + p3.Y) / 2, 0));
		        }
		        else
		        {
			        p3 = mPoly.Item(mIndex + 1);
                    mPoly2.Insert(mIndex + 1, new PolyPointW((p2.X + p3.X) / 2, (p2.Y + p3.Y) / 2, 0));
                }
		        // When the scaled edge origin lies closer to p3, the half to move is the second
		        // one, so mIndex advances to the midpoint and mbNext records that.
		        VecXYZ pt = mMatrix.MultPoint(mEdge.Org * 100);
		        if (pt.GetDistanceTo(p3.X, p3.Y, 0) < pt.GetDistanceTo(p2.X, p2.Y, 0))
		        {
		            mIndex++;
		            mbNext = true;
		        }
	        }
	        VecXYZ pt1, pt2;
            EqPlane rp;
	        // The plane of a target node takes its origin from the fourth row and its normal from
	        // the third row of that node's matrix.
	        if (tarId > 0)
	        {
				Matrix43W mtx = mMdiParent.NcTree.NODE_GetMatrix(tarId);
                rp = new EqPlane(mtx.Get41(), mtx.Get42(), mtx.Get43(),
                        mtx.Get31(), mtx.Get32(), mtx.Get33());
	        }
            else
                rp = mMdiParent.D3DModelCache.boxCollection[0].mIdentPoint * 100;
    		// bQuantity selects the matrix of the main NcTree instead of mTree, because the
    		// quantity loops set their nodes current in that tree.
    		Matrix43 m = new Matrix43(bQuantity ? mMdiParent.NcTree.NODE_GetCurrentMatrix() : mTree.NODE_GetCurrentMatrix());
    		EqRay Ray = new EqRay(m.MultPoint(mPoly2.Item(mIndex - 1)), m.MultPoint(mPoly2.Item(mIndex)));
    		pt1 = mMatrix.MultPoint(VecXYZ.IntersectionLinePlane(Ray, rp));
            // If the first ray gives no hit, point mIndex keeps its old position.
            if (pt1 != null)
    		{
                mPoly2.Item(mIndex).X = pt1.X;
                mPoly2.Item(mIndex).Y = pt1.Y;
    		}
    		Ray = new EqRay(m.MultPoint(mPoly2.Item(mIndex + 2)), m.MultPoint(mPoly2.Item(mIndex + 1)));
            pt2 = mMatrix.MultPoint(VecXYZ.IntersectionLinePlane(Ray, rp));
            // If neither ray hits the plane, the edge cannot move, so the caller leaves its step
            // unchanged.
            if (pt1 == null && pt2 == null)
                return false;
            if (pt1 == null)
                pt1 = new VecXYZ(mPoly2.Item(mIndex));
            if (pt2 == null)
                pt2 = new VecXYZ(mPoly2.Item(mIndex + 2));
            else
            {
            mPoly2.Item(mIndex + 1).X = pt2.X;
            mPoly2.Item(mIndex + 1).Y = pt2.Y;
    		}
            mPoly2.CheckPointAligning(false);

    		// Only the interactive call with tarId below zero writes mPoly2 into mTree, recomputes
    		// the solid and adds it as a component box for the preview.
    		if (tarId < 0)
    		{
	            mTree.PLATE_SetPolygon(-1, mPoly2);
				mTree.SOLID_Compute(2);
	            mTree.SOLID_CollectionCreate(2);
	            mMdiParent.view.ClearRunningObjs();
	            MBaseObj obj = MBaseObj.CreateFromSolid(mTree, 0);
	            obj.mBoxTyp = eBoxTypes.eBoxComponent;
	            mMdiParent.D3DModelCache.boxCollection.Add(obj);
                mMdiParent.view.RefreshBoxes();
            }
	        return true;
		}
		
        /// <summary>
        /// Commits the trim. It snapshots every roof in mRoofIDs for undo, optionally subtracts the
        /// trimmed outline from the target plate (bConflate), stores the outline on mComID, and
        /// with bEdges rebuilds its EDGES children and renumbers them from the roof edge joints.
        /// </summary>
        private void ReplaceRoofSurface(NCTreeStructW tree, bool bQuantity, bool bConflate, bool bOnRefLine, bool bEdges, UndoNcTreeObj undoObjR)
        {
	        undoObjR = new UndoNcTreeObj(tree, eUndoTyp.Replace);
	        NCTreeStructW treeN;
    		// The clone is taken before conflation transforms or clips mPoly2, so the source plate
    		// always receives the outline as TrimSurfacePolygon left it.
    		PolygonW poly = mPoly2.Clone();
	        int conflatedID = -1, edgeID = -1;
    		
    		// mRoofIDs goes through TreeRoof.GetConflatedRoofIDs before the loop, so the undo
    		// snapshots cover whatever ids it holds afterwards.
    		TreeRoof.GetConflatedRoofIDs(tree, null, mRoofIDs);
	        for (int i = 0; i != mRoofIDs.Count; i++)
	        {
		        // Each roof is copied into its own tree and registered with the undo object before
		        // anything changes.
		        treeN = new NCTreeStructW(false);
		        treeN.BOUGH_InsertNode(0, true, tree, mRoofIDs.ItemVal(i));
				undoObjR.AddPartialTree(treeN, mRoofIDs.ItemVal(i), mRoofIDs.ItemVal(i));
	        }
	        if (bConflate)
	        {
		        conflatedID = mCurrentTreeID;
				mMdiParent.view.DeleteBoughObjects(conflatedID);
		        if (bQuantity && tree.NODE_GetMachineNumber() != 80461)
                    TrimSurfacePolygon(conflatedID, false, true);
                // Both polygons are brought into tree coordinates so that the boolean difference
                // compares them in one frame.
                mPoly2.Trans(mTree.NODE_GetCurrentMatrix());
                mPoly2.Flag = 0;
                tree.NODE_SetAsCurrent(conflatedID);
                PolygonW conflatedPoly = tree.PLATE_GetPolygon(-1);
                Matrix43W conflatedMtx = tree.NODE_GetCurrentMatrix();
                conflatedPoly.Trans(conflatedMtx);
                PolygonArrayW result;
                PolygonArrayW clip = new PolygonArrayW(1);
                // Builds a large rectangle on the negative-y side of the reference line. Example:
                // for o=(0,0), x=(1,0), y=(0,1) it spans (-10000,0), (-10000,-10000),
                // (10000,-10000), (10000,0). The difference is kept only when it yields exactly
                // one polygon.
                if (bOnRefLine)
                {
                    Matrix43 refLineMtx = new Matrix43(tree.NODE_GetMatrix(tree.NODE_FindParent(mComID, 80121)));
                    VecXYZ o = refLineMtx.NewOrigin;
                    VecXYZ x = refLineMtx[0, -1];
                    VecXYZ y = refLineMtx[1, -1];
                    VecXYZ pt0 = o - x * 10000;
                    VecXYZ pt1 = pt0 - y * 10000;
                    VecXYZ pt2 = pt1 + x * 2 * 10000;
                    VecXYZ pt3 = o + x * 2 * 10000;
                    PolygonW poly1 = new PolygonW(4);
                    poly1.Add(new PolyPointW(pt0.X, pt0.Y, 0));
                    poly1.Add(new PolyPointW(pt1.X, pt1.Y, 0));
                    poly1.Add(new PolyPointW(pt2.X, pt2.Y, 0));
                    poly1.Add(new PolyPointW(pt3.X, pt3.Y, 0));
                    clip.Add(poly1);
                    result = PolygonW.BoolDifference(mPoly2, clip, false, 1);
                    if (result.Count == 1)
                        mPoly2 = result.Item(0);
                }
                clip.Clear();
                clip.Add(mPoly2);
                // Subtracting the trimmed source from the target leaves the target pieces that
                // remain.
                result = PolygonW.BoolDifference(conflatedPoly, clip, false, 1);
                // Each point's Z is recomputed from the target plane n·p = d. Example: for
                // n=(0,0,1) and a matrix origin at z=300, d=300, so every point gets Z=300.
                VecXYZ n = new VecXYZ(conflatedMtx.Get31(), conflatedMtx.Get32(), conflatedMtx.Get33());
                double d = VecXYZ.Dot(n, new VecXYZ(conflatedMtx.Get41(), conflatedMtx.Get42(), conflatedMtx.Get43()));
                int flag = conflatedPoly.Flag;
                for (int i = 0; i != result.Count; i++)
                {
                    conflatedPoly = result.Item(i);
                    conflatedPoly.CheckPointAligning(false);
                    for (int j = 0; j != conflatedPoly.Count; j++)
                    {
                        conflatedPoly.Item(j).Z = (d - n.X * conflatedPoly.Item(j).X
                            - n.Y * conflatedPoly.Item(j).Y) / n.Z;
                    }
                    // The pieces go back into the target's local coordinates and get the target's
                    // original Flag.
                    conflatedPoly.Trans(tree.NODE_GetCurrentMatrixInv());
                    conflatedPoly.Flag = flag;
                }
                // The returned edge id is matched again below when the edge joints are applied.
                edgeID = CmdConflateRoofSurface.ReplaceRoofSurface(mMdiParent, tree, result, conflatedID, bEdges);
	        }
	        mMdiParent.view.DeleteBoughObjects(mComID);
	        // Every point Typ is set to -1 before the outline is stored on mComID.
	        for (int i = 0; i != poly.Count; i++)
	            poly.Item(i).Typ = -1;
	        tree.NODE_SetCurrent(mComID);
	        tree.PLATE_SetPolygon(-1, poly);
	        if (bEdges)
	        {
				// The EDGES bough is emptied and refilled with one blue auxiliary line per polygon
				// side, each given machine number 80300.
				int edgsID = tree.NODE_ClientFind("EDGES");
				tree.BOUGH_Delete(edgsID, false, false);
				tree.NODE_SetCurrent(edgsID);
				tree.NODE_SelectComponent("AUXILIARY_LINE");
				tree.SetPlacingTyp(true);
		        for (int i = 0; i != poly.Count; i++)
		        {
					tree.NODE_PlaceComponent("", new XYZW(poly.Item(i).X, poly.Item(i).Y, 0),
	    					new XYZW(poly.Item(i + 1).X, poly.Item(i + 1).Y, 0), 0, 0, 0);
	            	tree.NODE_ClientSetCurrent(i);
			        tree.NODE_SetMachineNumber(80300);
			        TreeCNC.SetComponentColor(tree, -1, Color.Blue, 0);
		        }
		        // Only the surfaces of the source, the target or the returned edge node are
		        // updated. Under the last client, each child with machine number 80300 takes the
		        // name and number of item k in turn, and children other than 80300 or 80301 also
		        // use up an item. Example: children 80300, other, 80300 take items 0 and 2.
		        foreach (RoofSurface rp in FromRoofAss.SetRoofEdgeJoints(tree, (int)eStyleProp.eAttach, true, mRoofIDs, false))
		        {
		            if (rp.TreeID == mComID || rp.TreeID == conflatedID || rp.TreeID == edgeID)
		            {
		                tree.NODE_SetCurrent(rp.TreeID);
			            tree.PLATE_SetTypes(-1, rp);
			            tree.NODE_ClientSetCurrentAsParent(tree.NODE_ClientGetCnt() - 1);
		        		int cnt = tree.NODE_ClientGetCnt(), k = 0;
		            	int m;
				        for (int i = 0; i != cnt; i++)
				        {
				        	tree.NODE_ClientSetCurrent(i);
							m = tree.NODE_GetMachineNumber();
							if (m == 80300)
							{
					        	tree.NODE_SetName(RoofSurface.GetRoofEdgesName(rp.Item(k).MACHINE));
	    			        	tree.NODE_SetMachineNumber(rp.Item(k++).MACHINE);
	    			        }
	    			        else if (m != 80301)
	    			        	k++;
				        }
		            }
		        }
	        }
	        // The undo entry is added unless it has been disposed, and the source node is then
	        // redrawn.
	        if (!undoObjR.disposed)
	        	mMdiParent.AddUndo(undoObjR);
        	mMdiParent.view.CreateBoughObjects87(mComID);
	    }
	
        /// <summary>
        /// Repeats the trim on each node under mComID's parent within bounds 80459 and 80465,
        /// pairing it with the node of the same machine number under the target's parent. It
        /// returns early when either list is empty.
        /// </summary>
        private void ReplaceQuantitySurfaces(NCTreeStructW tree, bool bConflate, bool bOnRefLine, UndoNcTreeObj undoObj)
		{
			longArrayW worktops = tree.BOUGH_GetTreeIDArray(tree.NODE_GetParentID(mComID, 1), 80459, 80465);
			if (worktops.Count == 0)
				return;
			longArrayW refWorktops = tree.BOUGH_GetTreeIDArray(tree.NODE_GetParentID(mCurrentTreeID, 1), 80459, 80465);
			if (refWorktops.Count == 0)
				return;
			List<int> refMNos = new List<int>(refWorktops.Count);
	        for (int i = 0; i != refWorktops.Count; i++)
	            refMNos.Add(tree.NODE_GetMachineNumber(refWorktops.ItemVal(i)));
			// The loop overwrites mPoly, mIndex, mComID and mMatrix, so the original polygon and
			// index are kept for conflation to restore.
			PolygonW tmpRefPoly = mPoly;
			EqRay R = new EqRay(new VecXY(mPoly.Item(mIndex)), new VecXY(mPoly.Item(mIndex + 1)));
			// Without the reference line, PrepareSubPolygon replaces mPoly with four points and
			// sets mIndex to 1.
			if (!bOnRefLine)
				PrepareSubPolygon();
			int tmpIndex = mIndex;
			for (int i = 0; i != worktops.Count; i++)
			{
				tree.NODE_SetAsCurrent(worktops.ItemVal(i));
				int j = refMNos.IndexOf(tree.NODE_GetMachineNumber());
				if (j >= 0)
				{
				    mCurrentTreeID = refWorktops.ItemVal(j);
				    mComID = tree.NODE_GetCurrentID();
					mPoly = tree.PLATE_GetPolygon(mComID);
					mMatrix = new Matrix43(tree.NODE_GetCurrentMatrixInv());
					if (ComputeEdgeIndex(R))
				    	if (TrimSurfacePolygon(mCurrentTreeID, false, true))
				    	{
				    	    if (bConflate)
				    	    {
					    		mIndex = tmpIndex;
					    		mPoly = tmpRefPoly;
				    	    }
				    		// The edge rebuild runs only when the paired reference node has
				    		// machine number 80461.
				    		ReplaceRoofSurface(mMdiParent.NcTree, true, bConflate, bOnRefLine, refMNos[j] == 80461, undoObj);
				    	}
				}
			}
		}
		
        /// <summary>
        /// Variant without conflation. Reference nodes are paired only when the picked box has
        /// filter number 80400; otherwise mCurrentTreeID is -1, so every trim takes its plane from
        /// the box.
        /// </summary>
        private void ReplaceQuantitySurfaces(NCTreeStructW tree, UndoNcTreeObj undoObj)
		{
			longArrayW worktops = tree.BOUGH_GetTreeIDArray(tree.NODE_GetParentID(mComID, 1), 
						80459, 80465);
			if (worktops.Count == 0)
				return;
			longArrayW refWorktops = null;
			if (mMdiParent.D3DModelCache.boxCollection[0].mFilterNumber == 80400)
				refWorktops = tree.BOUGH_GetTreeIDArray(tree.NODE_GetParentID(mCurrentTreeID, 1), 
							80459, 80465);
			List<int> refMNos = null;
			if (refWorktops != null && refWorktops.Count != 0)
			{
				refMNos = new List<int>(refWorktops.Count);
		        for (int i = 0; i != refWorktops.Count; i++)
		            refMNos.Add(tree.NODE_GetMachineNumber(refWorktops.ItemVal(i)));
		    }
			else
				mCurrentTreeID = -1;
			EqRay R;
			VecXY refDir;
			// In both branches R spans the originally picked edge of mPoly, which lacks the
			// inserted midpoint; refDir is the mPoly2 point at the split.
			if (mbSubEdge && mbNext)
			{
				R = new EqRay(new VecXY(mPoly.Item(mIndex - 1)), new VecXY(mPoly.Item(mIndex)));
				refDir = new VecXY(mPoly2.Item(mIndex));
			}
			else
			{
				R = new EqRay(new VecXY(mPoly.Item(mIndex)), new VecXY(mPoly.Item(mIndex + 1)));
				refDir = new VecXY(mPoly2.Item(mIndex + 1));
			}
			VecXY dir = new VecXY(R.Dir);
			dir.Normalize();
			bool bSubEdgeApply = false;
			double d;
			int j;
			for (int i = 0; i != worktops.Count; i++)
			{
				tree.NODE_SetAsCurrent(worktops.ItemVal(i));
		        if (refMNos != null)
		        {
					j = refMNos.IndexOf(tree.NODE_GetMachineNumber());
					if (j < 0)
			        	continue;
				    mCurrentTreeID = refWorktops.ItemVal(j);
				}
			    mComID = tree.NODE_GetCurrentID();
				mPoly = tree.PLATE_GetPolygon(mComID);
				mMatrix = new Matrix43(tree.NODE_GetCurrentMatrixInv());
				if (ComputeEdgeIndex(R))
			    {
			       	if (mbSubEdge)
			       	{
						// d is the distance of refDir along the edge from its start point.
						// Example: for a side of length 1000, d=400 applies the sub-edge trim,
						// while d=1200 does not.
						d = VecXY.Dot(dir, new VecXY(refDir.X - mPoly.Item(mIndex).X, 
									refDir.Y - mPoly.Item(mIndex).Y));
						bSubEdgeApply = ((d > 0) && (d < mPoly.GetSideLength(mIndex)));
						if (!bSubEdgeApply)
						{
							// Without the sub-edge trim, a node is skipped when its edge start
							// point, taken to tree coordinates and scaled by 0.01, lies on the
							// negative side of the picked plane.
							EqPlane rp = mMdiParent.D3DModelCache.boxCollection[0].mIdentPoint;
							if (VecXYZ.Dot(VecXYZ.convert(tree.NODE_GetCurrentMatrix().MultPoint(
										mPoly.Item(mIndex).X, mPoly.Item(mIndex).Y, 0), 0.01) - rp.P, rp.N) < 0)
				        		continue;
				        }
				    }
				    if (TrimSurfacePolygon(mCurrentTreeID, bSubEdgeApply, true))
				    	ReplaceRoofSurface(mMdiParent.NcTree, true, false, false, 
				    	tree.NODE_GetMachineNumber() == 80461, undoObj);
				}
			}
		}
		
        /// <summary>
        /// Sets mIndex to the side of mPoly that is parallel to R, tested by a dot product with the
        /// side's orthogonal vector below 0.00001, and whose offset from R.Org is smallest and
        /// below 100. Example: for parallel sides at 30 and 250, the side at 30 wins; if none is
        /// below 100, it returns false.
        /// </summary>
        private bool ComputeEdgeIndex(EqRay R)
		{
			VecXYZW refDir;
			double d, ldmin = 100;
			mIndex = -1;
			for (int i = 0; i != mPoly.Count; i++)
			{
				refDir = mPoly.GetSideVectorOrtho(i, true);
			    if (Math.Abs(refDir.X * R.Dir.X + refDir.Y * R.Dir.Y) < 0.00001)
		        {
		        	d = Math.Abs(refDir.X * (R.Org.X - mPoly.Item(i).X) + refDir.Y * (R.Org.Y - mPoly.Item(i).Y));
		        	if (d < ldmin)
		        	{
		        		ldmin = d;
		        		mIndex = i;
		        	}
		        }
			}
			return (mIndex != -1);
		}

		/// <summary>
		/// Replaces mPoly with four points and sets mIndex to 1. Example for the first branch: for
		/// p0=(0,100) and p1=(0,50) the points are the previous point, (0,100), (0,0) and (500,0),
		/// so edge 1 runs through the picked edge at double its length.
		/// </summary>
		private void PrepareSubPolygon()
		{
			PolyPointW p0 = mPoly.Item(mIndex);
			PolyPointW p1 = mPoly.Item(mIndex + 1);
			if (p0.Y > p1.Y)
			{
				PolyPointW p = mPoly.Item(mIndex - 1);
				mPoly.Clear();
				mPoly.Add(p);
				mPoly.Add(p0);
				p = new PolyPointW(p1.X * 2 - p0.X, p1.Y * 2 - p0.Y, 0);
				mPoly.Add(p);
				mPoly.Add(new PolyPointW(p.X + 500, p.Y, 0));
            }
			else
			{
				// When p0 is not higher than p1, the points are the point after p1, the reflection
				// of p1 through p0 shifted 500 to the left, that reflection itself, and p1.
				PolyPointW p2 = mPoly.Item(mIndex + 2);
				mPoly.Clear();
				mPoly.Add(p2);
				p2 = new PolyPointW(p0.X * 2 - p1.X, p0.Y * 2 - p1.Y, 0);
				mPoly.Add(new PolyPointW(p2.X - 500, p2.Y, 0));
				mPoly.Add(p2);
				mPoly.Add(p1);
			}
			mIndex = 1;
		}
	}
}
