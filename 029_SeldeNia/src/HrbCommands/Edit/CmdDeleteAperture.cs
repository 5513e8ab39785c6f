/*
 * Deletes a wall aperture together with the filler and trimmer pieces that share its AperCount
 * value in every layer of the wall, and records the change for undo. Interactively, a click in
 * step 1 resolves the picked node to its wall and moves to step 2. A second click copies the wall
 * subtree, removes the aperture and its matching pieces from the copy, and hands the copy to
 * RealiceNewExchange and MakeUndoReplaceObject. The delete-all constructor starts at step 2 and
 * processes every 30002/30003 node under a given parent, and CoordinateTheDeleting does the same
 * for a list of ids supplied by a view. mWallId and mAperCnt are shared between the helpers and
 * the exchange call, so the order of calls matters.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BeaverDll;
using BeaverDll.Common;
using SeldeNia.CommonHRB;
using MCppLink;

namespace SeldeNia.HrbCommands.Edit
{
    public class CmdDeleteAperture : CmdApertureBase
    {
        /// <summary>
        /// Starts as the picked or listed node id and is overwritten in place by
        /// FindHRBWallFromPickedID with the id of the owning wall.
        /// FindFillersAndTrimmersFromAllLayersAndDelete copies the subtree rooted at this id, so it
        /// must be resolved to the wall first.
        /// </summary>
        private int mWallId = -1;
        private int mPickedId = -1;
        /// <summary>
        /// AperCount of the aperture being removed. It is set from the aperture's attribute during
        /// the deletion and then passed to RealiceNewExchange, and stays -1 until the first
        /// deletion runs.
        /// </summary>
        private int mAperCnt = -1;
        /// <summary>
        /// Passed by reference to HighligthTheWall on each mouse move in step 1, so whatever value
        /// it leaves carries over to the next move.
        /// </summary>
        private int mOldCompoID = -1;
        /// <summary>
        /// Set only by the three-argument constructor. It switches SetSecondStep to the bulk path
        /// and makes ShowCommandAndStatus step back instead of prompting for a pick.
        /// </summary>
        private bool mDelAll = false;
        /// <summary>
        /// Parent node whose 30002/30003 descendants the bulk path deletes.
        /// </summary>
        private int mParId = -1;
       
        public CmdDeleteAperture(Plugin parentplug) : base(parentplug)
        {
            if (mPlugInHRB == null) return;
            mCommandText = mPlugInHRB.GetStringFromResMan("DeleteAperture");
            string click = mPlugInHRB.GetStringFromResMan("ClickExt");
            mStepText1 = mPlugInHRB.GetStringFromResMan("SelectAperture") + click;
            mStepText2 = mPlugInHRB.GetStringFromResMan("AssertSelektion") + click;
            mCmdStep = 1;
            // The display and pick filters are set before the first click, so only the node types
            // allowed by SetHRBPickFilter can be picked.
            parentplug.Raltalia.SetWallDisplayFilter(true);
            SetHRBPickFilter();
        }

        public CmdDeleteAperture(Plugin parentplug, bool delAll, int parId) : base (parentplug)
        {
            if (mPlugInHRB == null) return;
            mDelAll = delAll;
            mCommandText = mPlugInHRB.GetStringFromResMan("DeleteAperture");
            string click = mPlugInHRB.GetStringFromResMan("ClickExt");
            mStepText1 = mPlugInHRB.GetStringFromResMan("SelectAperture") + click;
            mStepText2 = mPlugInHRB.GetStringFromResMan("AssertSelektion") + click;
            // With delAll the pick step is skipped: the next click goes straight to SetSecondStep,
            // which works from mParId instead of a picked id.
            if (delAll) mCmdStep = 2;
            else mCmdStep = 1;
            mParId = parId;
            parentplug.Raltalia.SetWallDisplayFilter(true);
            SetHRBPickFilter();
        }
        /// <summary>
        /// Neither this constructor nor the next sets step texts, mCmdStep or the pick filters; the
        /// next one passes a project tree to the base instead.
        /// </summary>
        public CmdDeleteAperture(Plugin parentplug, bool isClickCommand) : base(parentplug, isClickCommand)
        {
        }

        public CmdDeleteAperture(Plugin parentPlug, bool isCalledFromNemetschek, NCTreeStructW projectTree) : base(isCalledFromNemetschek, parentPlug, projectTree) { }

        protected override NCTreeStructW CreateViewTreeWithDialog(int wallID)
        {
            // No dialog tree is built for this command, so callers always receive null.
            return null;
        }
        
        
        internal override void ShowCommandAndStatus()
        {
            mPlugInHRB.Raltalia.SetCommandInfoText = mCommandText;
            string StepText = "";
            switch (mCmdStep)
            {
                // Step 0 leaves the step text shown by the host unchanged.
                case 0: return;
                case 1:
                {
                    // In delete-all mode step 1 has no prompt: the command steps back by 4 and no
                    // step text is set.
                    if(mDelAll) 
                    {
                        SetStepsBack(4);
                        return;
                    }
                    StepText = mStepText1;
                    break;
                }
                case 2:
                {
                    StepText = mStepText2;
                    break;
                }
                case 3:
                {
                    StepText = mStepText3;
                    break;
                }
                case 4:
                {
                    StepText = mStepText4;
                    break;
                }
                case 5:
                {
                    StepText = mStepText5;
                    break;
                }
                default:
                {
                    // Steps above 5 have no prompt of their own, so this fallback string is shown.
                    StepText = "No more CmdStepTexts!! Liste fortsetzen!";
                    break;
                }
            }
            mPlugInHRB.Raltalia.SetNextStepText = StepText;
        }

        internal override void SetFirstStep()
        {
            try
            {
                // Without a plugin or a project tree nothing can be resolved, so the command steps
                // back.
                if (mPlugInHRB == null)
                {
                    SetStepsBack(2);
                    return;
                }
                mProjectTree = mPlugInHRB.Raltalia.getNCTreeStruct;
                if (mProjectTree == null)
                {
                    SetStepsBack(2);
                    return;
                }

                // The finder is rebuilt on every click from the tree just fetched.
                mTimberFinder = new TimberFinderFromTree(mProjectTree, mPlugInHRB);
                // Each of these early returns leaves mCmdStep at 1, so the next click simply
                // retries the pick.
                if(mPlugInHRB.Raltalia.currentPickedObj == null) return;
                mPickedId = mPlugInHRB.Raltalia.currentPickedObj.mCurrentTreeID;
                if(mPickedId < 0) return;
                // The picked id stays in mPickedId for SetSecondStep, while mWallId is replaced in
                // place by the id of the wall that contains it.
                mWallId = mPickedId;
                if(!mTimberFinder.FindHRBWallFromPickedID(ref mWallId))
                {
                    return;
                }
             
                mCmdStep = 2;
                ShowCommandAndStatus();
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
        }

        internal override void SetSecondStep()
        {
            try
            {
                // Single mode: the second click confirms the selection made in step 1 and removes
                // mPickedId.
                if (!mDelAll)
                {
                    // The deletion must run before RealiceNewExchange because it is what sets
                    // mAperCnt.
                    NCTreeStructW newTree = FindFillersAndTrimmersFromAllLayersAndDelete(mPickedId);
                    if (newTree == null) return;
                    RealiceNewExchange(newTree, mWallId, mAperCnt, null);
                    MakeUndoReplaceObject(newTree, mWallId, mWallId, mPlugInHRB.GetStringFromResMan("DeleteAperture"), null);
                    RefreshRaltaLiaBoxes();
                    // Back to step 1 so the next click picks another aperture.
                    mCmdStep = 1;
                    ShowCommandAndStatus();
                }
                else
                {
                    // Bulk mode: every 30003 and 30002 node found under mParId is removed, each
                    // against its own wall.
                    mTimberFinder = new TimberFinderFromTree(mProjectTree, mPlugInHRB);
                    intCollection m_CorrectNumbers = new intCollection();
                    m_CorrectNumbers.Add(30003);
                    m_CorrectNumbers.Add(30002);
                    longArrayW arr = mTimberFinder.GetTimbers(mParId, m_CorrectNumbers, mProjectTree);
                    if (arr == null)
                    {
                        return;
                    }
                   
                    NCTreeStructW newTree = null;
                    for (int i = 0; i < arr.Count; i++)
                    {
                        mWallId = arr.ItemVal(i);
                        // mWallId is resolved again for each item; the return value is ignored
                        // here, unlike in SetFirstStep.
                        mTimberFinder.FindHRBWallFromPickedID(ref mWallId);
                        newTree = FindFillersAndTrimmersFromAllLayersAndDelete(arr.ItemVal(i));
                        RealiceNewExchange(newTree, mWallId, mAperCnt, null);
                        
                        if (newTree != null) 
                        {
                            MakeUndoReplaceObject(newTree, mWallId, mWallId,
                            mPlugInHRB.GetStringFromResMan("DeleteAperture"), null);
                        }
                    }
                    
                     // Boxes are refreshed once after the loop, and mCmdStep is left as it is.
                     RefreshRaltaLiaBoxes();
                }
                
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
        }

        internal override void OnClick_Window(object sender, EventArgs e)
        {
            switch (mCmdStep)
            {
                case 1:
                    {
                        SetFirstStep();
                        break;
                    }
                case 2:
                    {
                        SetSecondStep();
                        break;
                    }
                default:
                    {
                        // Any click outside steps 1 and 2 steps back by 40.
                        SetStepsBack(40);
                        break;
                    }
            }
        }

        internal override void OnMouseMove_Window(object sender, MouseEventArgs e)
        {
            try
            {
                switch (mCmdStep)
                {
                    case 1:
                        {
                            // Highlighting only happens while waiting for the pick, and only when
                            // the host reports an object under the cursor.
                            if (mPlugInHRB.Raltalia.currentPickedObj == null) break;
                            HighligthTheWall(mPlugInHRB.Raltalia.currentPickedObj, ref mOldCompoID);
                            break;
                        }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }

        }

        /// <summary>
        /// Copies the wall subtree into a new tree, reads the aperture's AperCount, and deletes
        /// every 30001 node in each wall layer whose AperCount equals it; the aperture node itself
        /// is kept. Any parse or lookup error is logged and null is returned. Example: with
        /// aperture AperCount 2 and layer nodes holding 2 and 5, only the first node is deleted.
        /// </summary>
        private NCTreeStructW GetAperturesFromAllLayersAndDelete(int aperId)
        {
            try
            {
                NCTreeStructW new3DTree = new NCTreeStructW();
                // The returned id is that of the copied wall node inside new3DTree, and it serves
                // as the root for the layer lookup.
                int wallID = new3DTree.BOUGH_InsertNode(0, true, mProjectTree, mWallId);
                if (!new3DTree.NODE_SetAsCurrent(aperId)) return null;
                mAperCnt = Int32.Parse(new3DTree.NODE_AttribGet("AperCount").cVal);
                longArrayW layers = mTimberFinder.GetWallLayers(wallID, new3DTree);
                if(layers == null || layers.Count < 1) return null;
                int cnt = layers.Count;

                for (int i = 0; i < cnt; i++)
                {
                    longArrayW arr = mTimberFinder.GetTimbers(layers.ItemVal(i), 30001, new3DTree);
                    if (arr == null || arr.Count < 1)
                    {
                        continue;
                    }
                    for (int j = 0; j < arr.Count; j++)
                    {
                        if(!new3DTree.NODE_SetAsCurrent(arr.ItemVal(j))) continue;

                        int currCount = Int32.Parse(new3DTree.NODE_AttribGet("AperCount").cVal);
                        if (currCount == mAperCnt)
                        {
                            new3DTree.BOUGH_Delete(arr.ItemVal(j));
                        }
                       
                    }
                }
              return new3DTree;

            }
            catch (Exception e)
            {
              Globals.AddError(e);
              return null;
            }    
        }

        /// <summary>
        /// True only when the id exists in the project tree and its machine number is 30002 or
        /// 30003; a 30001 node counts as not being an aperture here.
        /// </summary>
        private bool CheckIfIdIsFromAperture(int id)
        {
            if (!mProjectTree.NODE_SetAsCurrent(id))
                return false;
            int mCNo = mProjectTree.NODE_GetMachineNumber();
            if (mCNo == 30002 || mCNo == 30003)
                return true;
            else return false;
        }

        /// <summary>
        /// Both filter lists are built from scratch on each call, replacing whatever the host held
        /// before.
        /// </summary>
        internal override void SetHRBPickFilter()
        {
            //in this filter everything else can picked except the wall design numbers
            mPlugInHRB.Raltalia.ViewModell.mParameter.mUnPickFilter = new intCollection();
            mPlugInHRB.Raltalia.ViewModell.mParameter.mUnPickFilter.Add(10501);
            mPlugInHRB.Raltalia.ViewModell.mParameter.mUnPickFilter.Add(10502);

            // Upper bounds are exclusive: these loops add 10000 to 10150 (151 numbers), 80298 to
            // 80598 (301) and, below, 40000 to 40008 (9).
            for (int i = 10000; i < 10151; i++)
            {
                mPlugInHRB.Raltalia.ViewModell.mParameter.mUnPickFilter.Add(i);
            }
            for (int i = 80298; i < 80599; i++)
            {
                mPlugInHRB.Raltalia.ViewModell.mParameter.mUnPickFilter.Add(i);
            }
            mPlugInHRB.Raltalia.ViewModell.mParameter.mUnPickFilter.Add(41010);
            for (int i = 40000; i < 40009; i++)
                mPlugInHRB.Raltalia.ViewModell.mParameter.mUnPickFilter.Add(i);

            mPlugInHRB.Raltalia.ViewModell.mParameter.mPickTyp = ePickTypes.pickContour;

            //in this filter only nodes with this design number can be picked
            mPlugInHRB.Raltalia.ViewModell.mParameter.mPickFilter = new intCollection();
           
            mPlugInHRB.Raltalia.ViewModell.mParameter.mPickFilter.Add(30001);
            mPlugInHRB.Raltalia.ViewModell.mParameter.mPickFilter.Add(30002);
            mPlugInHRB.Raltalia.ViewModell.mParameter.mPickFilter.Add(30003);
           
        }

        /// <summary>
        /// Works on a copy: the wall subtree around mWallId is inserted into a new tree and the
        /// deletion happens there, leaving mProjectTree untouched for the caller's exchange and
        /// undo. Returns null if the aperture is not in the copied wall or the copy throws. If the
        /// inner pass fails after the copy, its error is logged there and the partly edited copy is
        /// still returned.
        /// </summary>
        private NCTreeStructW FindFillersAndTrimmersFromAllLayersAndDelete(int aperId)
        {
            try
            {
                NCTreeStructW new3DTree = new NCTreeStructW();
                int wallID = new3DTree.BOUGH_InsertNode(0, true, mProjectTree, mWallId);
                if (!new3DTree.NODE_SetAsCurrent(aperId)) return null;
                FindFillersAndTrimmersFromAllLayersAndDelete(aperId, new3DTree, wallID, null);
                return new3DTree;
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
            return null;
        }

        /// <summary>
        /// Reads AperCount from the aperture, then in each layer of wallID deletes the pieces
        /// numbered 10125, 10124, 10130 or 10131 whose AperCount matches, and finally deletes the
        /// aperture itself. Deleted ids are collected into connectedIds when a list is given, and
        /// pieces without the attribute are skipped. Example: with aperture AperCount 4 and a layer
        /// holding a piece with 4 and one with 1, the first piece and the aperture are removed and
        /// the other piece stays.
        /// </summary>
        private void FindFillersAndTrimmersFromAllLayersAndDelete(int aperId, NCTreeStructW tree, int wallID, List<int> connectedIds)
        {
            try 
            {
                if (tree == null) return;
                if(!tree.NODE_SetAsCurrent(aperId)) return;
                // Stored in the field rather than a local because callers pass mAperCnt to
                // RealiceNewExchange afterwards.
                mAperCnt = Int32.Parse(tree.NODE_AttribGet("AperCount").cVal);
                longArrayW layers = mTimberFinder.GetWallLayers(wallID, tree);
                // A wall with no layers keeps its aperture, because this return comes before the
                // aperture's own delete.
                if (layers == null || layers.Count < 1) return;
                int cnt = layers.Count;
                intCollection m_CorrectNumbers = new intCollection();
                m_CorrectNumbers.Add(10125);
                m_CorrectNumbers.Add(10124);
                m_CorrectNumbers.Add(10130);
                m_CorrectNumbers.Add(10131);
                for (int i = 0; i < cnt; i++)
                {
                    longArrayW arr = mTimberFinder.GetTimbers(layers.ItemVal(i), m_CorrectNumbers, tree);
                    if (arr == null || arr.Count < 1) continue;

                    for (int j = 0; j < arr.Count; j++)
                    {
                        int currJ = arr.ItemVal(j);
                        // Setting the current node is what makes the attribute read below refer to
                        // currJ; ids missing from the tree are skipped.
                        if (!tree.NODE_SetAsCurrent(currJ)) continue;
                        AttributeW attribute = tree.NODE_AttribGet("AperCount");
                        if (attribute == null) continue;
                        int currCount = Int32.Parse(attribute.cVal);
                        if (currCount == mAperCnt)
                        {
                            if (connectedIds != null)
                                connectedIds.Add(currJ);
                            tree.BOUGH_Delete(currJ);
                        }

                    }
                }
                tree.BOUGH_Delete(aperId);
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
        }

        /// <summary>
        /// called from view
        /// </summary>
        public List<int> CoordinateTheDeleting(List<int> ids)
        {
            try
            {
                // Null or empty input returns null without touching the tree. Every other path
                // returns null as well, and the caller's list is edited in place.
                if (ids == null || ids.Count < 1) return null;
                
                if (!IsCalledFromNemetschek)
                        mProjectTree = mPlugInHRB.Raltalia.getNCTreeStruct;
                mTimberFinder = new TimberFinderFromTree(mProjectTree, mPlugInHRB);
                for (int i = 0; i < ids.Count; i++)
                {
                    if(!CheckIfIdIsFromAperture(ids[i])) 
                    {
                        // An id that is not itself a 30002/30003 node is replaced in the caller's
                        // list by the parent NODE_FindParent finds for those numbers; ids with no
                        // such parent are skipped.
                        int id = mProjectTree.NODE_FindParent(ids[i], 30002, 30003);
                        if (id != -1) ids[i] = id;
                        else continue;
                    }
                    // The aperture id seeds mWallId, which FindHRBWallFromPickedID turns into the
                    // wall id; ids not inside a wall are skipped.
                    mWallId = ids[i];
                    if (!mTimberFinder.FindHRBWallFromPickedID(ref mWallId))
                    {
                        continue;
                    }
                    NCTreeStructW newTree = FindFillersAndTrimmersFromAllLayersAndDelete(ids[i]);
                    RealiceNewExchange(newTree, mWallId, mAperCnt, null);
                    MakeUndoReplaceObject(newTree, mWallId, mWallId, mPlugInHRB.GetStringFromResMan("DeleteAperture"), null);
                }
                return null;
            }
            catch (Exception e)
            {
                Globals.AddError(e);
                return null;
            }
        }
    }
}
