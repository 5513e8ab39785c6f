/*
 * Merges two roof styles into one through a short interactive command. In step one and step two
 * the user picks roof items, and AddID maps each pick to its parent in the roof-style collection,
 * storing it in mIDCol. Once two distinct parents are held, Conflate checks their level and
 * building section, collects roof-style entries and shows ConflateRoofsDlg. On OK,
 * ReplaceComponents swaps the old boughs for the dialog's tree and registers one combined undo.
 * mStep drives OnCmdComeBack: a left click moves forward, a right click steps back, and every
 * merge attempt ends by restarting at step one.
 */
using System;
using System.Windows.Forms;
using BeaverDll;
using BeaverDll.Common;
using BeaverDll.View3D.XModel;
using Beaver;
using Beaver.Common;
using Beaver.Forms;
using Beaver.Forms.Generell;
using Beaver.Forms.Roof;
using MCppLink;
using MCppRoof;
using Beaver.Undo;
using Beaver.Buttons;
using Beaver.Common.Roof;

namespace Beaver.Commands.Components
{
    public class CmdConflateRoofs : CmdMdiBaseWithCancel
    {
	#region Properties

        /// <summary>
        /// Distinct roof-style parent IDs picked so far. Conflate goes on only with exactly two
        /// entries, and ReplaceComponents overwrites entry 0 with the newly inserted bough.
        /// </summary>
        private intCollection mIDCol = new intCollection();

	#endregion

	#region Constructor

        public CmdConflateRoofs(MDIParent parent, int miStartStep) : base(parent)
        {
            mTextFunction = SetString.mStRoofCombine;
            mTextStep1 = SetString.mStRoofFirstSelected;
            mTextStep2 = SetString.mStRoofSecondSelected;

            // A start step of 1 begins interactive picking. Any other value reads the tree IDs of
            // the boxes already shown, adds their parents (AddID drops duplicates) and merges at
            // once, which succeeds only if exactly two distinct parents result.
            if (miStartStep == 1)
            {
                SetStepOne();
            }
            else
            {
                mIDCol.Clear();
                int nCountBoxElements = mMdiParent.countBoxElements;
                for (int nIndex = 0; nIndex < nCountBoxElements; nIndex++)
                {
                    AddID(mMdiParent.view.GetBoxTreeID(nIndex));
                }
                SetStepThree();
            }

            TreeCNC_Roof.ShowSurfaces(mMdiParent, true);

        }

	#endregion

	#region Private Methods

        /// <summary>
        /// Restarts picking from scratch. It clears the collected IDs and shown boxes, removes the
        /// unpick filter and limits 3D picking to the two pick-filter values. Conflate calls this
        /// after each attempt, so the command stays ready for another pair.
        /// </summary>
        protected void SetStepOne()
        {
            mIDCol.Clear();
            mStep = 1;
            ShowCurrendStatus();
            mMdiParent.view.ClearBoxes();
            mMdiParent.view.RefreshBoxes();

            mMdiParent.currentHowBtns = new HowSelectSingle(this, eSelectDialogTypes.finish, eBoxTypes.roof);
            mMdiParent.D3DModelCache.mParameter.mUnPickFilter = null;
            mMdiParent.D3DModelCache.mParameter.mPickFilter = new intCollection();
            mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(80400);
            mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(80501);
        }

        /// <summary>
        /// The second pick uses the same single-select roof picker; mIDCol already holds the first
        /// parent.
        /// </summary>
        protected void SetStepTwo()
        {
            if (mMdiParent == null)
                return;

            mStep = 2;

            mMdiParent.currentHowBtns = new HowSelectSingle(this, eSelectDialogTypes.finish, eBoxTypes.roof);
        }

        /// <summary>
        /// Runs the merge; the highlighted boxes are cleared whatever the result.
        /// </summary>
        protected void SetStepThree()
        {
            if (mMdiParent == null)
                return;

            if (Conflate())
            {
                mMdiParent.view.ClearBoxes();
                mMdiParent.view.RefreshBoxes();
            }
            else
            {
                mMdiParent.view.ClearBoxes();
                mMdiParent.view.RefreshBoxes();
            }
        }

        /// <summary>
        /// Add id for group
        /// </summary>
        private bool AddID(int id)
        {
            try
            {
                int parentID = TreeCNC.FindParent(mMdiParent.NcTree, id, ProjectData.RoofStylesCol());

                if (parentID > 0 && mIDCol.FindVal(parentID) < 0)
                {
                    mIDCol.Add(parentID);
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return false;
            }
        }

        /// <summary>
        /// Conflate 2 roof surfaces to 1 surface
        /// </summary>
        /// <returns>operation succeeded</returns> 
        protected bool Conflate()
        {
            try
            {
		// Any count other than two, or a warning the user declines, sends the command back to step
		// one.
		if (mIDCol.Count != 2 || !WarningDifferenceNiveauAtTheRoofStyles(mIDCol))
		{
		    SetStepOne();
		    return false;
		}

                RoofStyleArrayW roofEntries = new RoofStyleArrayW();

                // Collect entries for RoofStyleArray
                NCTreeStructW orgTree = new NCTreeStructW(false);
                // Copies the first roof style into a separate tree under a logical client that
                // carries the matrix of its parent. The bough found from the first box's tree ID
                // with code 80114 is removed from the copy before the first entry is built from
                // it. The second entry is read straight from the main tree.
                mMdiParent.NcTree.NODE_SetAsCurrent(mIDCol[0].mVal);
                mMdiParent.NcTree.NODE_ClientParentAsCurrent();
                int nClientId = orgTree.NODE_CreateLogicalClient(0, "", mMdiParent.NcTree.NODE_GetCurrentMatrix());
                orgTree.BOUGH_InsertNode(nClientId, mMdiParent.NcTree, mIDCol[0].mVal);
                orgTree.BOUGH_Delete(mMdiParent.NcTree.NODE_FindParent(mMdiParent.D3DModelCache.boxCollection[0].mTreeID, 80114));
                roofEntries.Add(ProjectData.CreateRoofStyleFromTree87(orgTree, mIDCol[0].mVal));
                roofEntries.Add(ProjectData.CreateRoofStyleFromTree87(mMdiParent.NcTree, mIDCol[1].mVal));

                // id and id1 take each style's ancestor with code 80103, or stay -1 when there is
                // none. If both styles share one ancestor, both are reset to -1 and the loop ends,
                // so no extra entries are added and only the two styles are removed later.
                // Otherwise every other node in each ancestor's bough becomes an entry; the two
                // selected IDs are skipped because they are already in the list.
                int id = -1, id1 = -1;
                for (int pos = 0; pos != mIDCol.Count; ++pos)
                {
                    if (pos == 0)
                    {
                        id = mMdiParent.NcTree.NODE_FindParent(mIDCol[pos].mVal, 80103);
                        if (id < 0)
                            continue;

                    }
                    else
                    {
                        id1 = mMdiParent.NcTree.NODE_FindParent(mIDCol[pos].mVal, 80103);
                        if (id1 < 0)
                            continue;

                        if (id == id1)
                        {
                            id = id1 = -1;
                            break;
                        }
                    }
                    longArrayW treeIdAry;
                    if (pos == 0)
                        treeIdAry = mMdiParent.NcTree.BOUGH_GetTreeIDArray(id, -1, 0);
                    else
                        treeIdAry = mMdiParent.NcTree.BOUGH_GetTreeIDArray(id1, -1, 0);

                    for (int i = 0; i != treeIdAry.Count; ++i)
                    {
                        int id2 = treeIdAry.ItemVal(i);
                        if (id2 != mIDCol[0].mVal && id2 != mIDCol[1].mVal)
                            roofEntries.Add(ProjectData.CreateRoofStyleFromTree87(mMdiParent.NcTree, id2));
                    }
                }

                // For each side, view objects are deleted for the ancestor bough when one was
                // found, and otherwise for the style itself.
                using (ConflateRoofsDlg dlg = new ConflateRoofsDlg(mMdiParent, roofEntries, mIDCol))
                {
                    dlg.ShowDialog();
                    if (dlg.isOK)
                    {
                        if (id < 0)
                            mMdiParent.view.DeleteBoughObjects(mIDCol[0].mVal);
                        else
                            mMdiParent.view.DeleteBoughObjects(id);

                        if (id1 < 0)
                            mMdiParent.view.DeleteBoughObjects(mIDCol[1].mVal);
                        else
                            mMdiParent.view.DeleteBoughObjects(id1);

                        // Must run before the ancestor boughs are deleted, because
                        // ReplaceComponents finds its insertion parent through the 80103 ancestor
                        // of mIDCol[0].
                        ReplaceComponents(dlg.mRoofTree, mIDCol[0].mVal);

                        if (id != -1) mMdiParent.NcTree.BOUGH_Delete(id);
                        if (id1 != -1) mMdiParent.NcTree.BOUGH_Delete(id1);

                        // Create lining & gutter
                        if (mMdiParent.mProject.defaultValues.mAlwaysComputeRoofDetails == true)
                            new Structure(mMdiParent.mProject).ComputeRoof(mIDCol[0].mVal, true, true, true, true, true);
                        else
                        {
                            // Without automatic roof details only the solid model is refreshed.
                            // Otherwise ComputeRoof works on mIDCol[0], which ReplaceComponents
                            // has set to the new bough if the insertion succeeded.
                            mMdiParent.view.UpdateSolidModel();
                        }
                    }

                    // A cancelled dialog also returns true; only an exception gives false.
                    SetStepOne();
                    return true;
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return false;
            }

        }

	/// <summary>
	/// Testet kürzere Dachflächen auf unterschiedliche Niveaus
	/// </summary>
	/// <param name="roofstylesIds"></param>
	/// <returns></returns>
	private bool WarningDifferenceNiveauAtTheRoofStyles(intCollection roofstylesIds)
	{
	    // Compares the Z translation (M43) of each node's matrix with the first one stored; the
	    // first mismatch sets differentNiveau and ends the loop. Each ID's ancestor with code
	    // 80002 is also collected, and a second distinct ancestor sets differentBuildingSection.
	    // Example: Z values 3.0 and 3.0 with ancestors 10 and 12 raise only the building-section
	    // warning. IDs that cannot be set as current are skipped.
	    try
	    {
		bool differentNiveau = false, differentBuildingSection = false;
		doubleCollection zPosCol = new doubleCollection();
		intCollection buildingSectionIdCol = new intCollection();

		foreach (intObj id in roofstylesIds)
		{
		    if (mMdiParent.NcTree.NODE_SetAsCurrent(id.mVal))
		    {
			Matrix43 mat = new Matrix43(mMdiParent.NcTree.NODE_GetCurrentMatrix());

			// Hat eine Dachfläche ein anderes Niveau als die andere
			if (zPosCol.Count < 1)
			    zPosCol.Add(mat.M43);
			else
			    if (zPosCol.FindVal(mat.M43) < 0)
			    {
				differentNiveau = true;
				break;
			    }

			int id1 = mMdiParent.NcTree.NODE_FindParent(id.mVal, 80002);
			if (buildingSectionIdCol.FindVal(id1) < 0)
			{
			    buildingSectionIdCol.Add(id1);
			    if (buildingSectionIdCol.Count > 1)
				differentBuildingSection = true;
			}
		    }
		}

		// A level difference takes precedence and picks its own RTF file and strings; otherwise
		// the building-section ones are used. The RTF path is the program path plus the file name.
		// The method returns false unless the user confirms with OK, and returns true without any
		// dialog when nothing differs.
		if (differentNiveau || differentBuildingSection)
		{
		    string strMsgFileName = Globals.mProgramPath;

		    string title = "";
		    string message = "";

		    if (differentNiveau)
		    {
			strMsgFileName += "\\ConflateRoofs.rtf";
			title = mMdiParent.StrMan.FindStringByKey("Attention_Roof_at_Dif_BuiltSec");
			message = mMdiParent.StrMan.FindStringByKey("Attention_Dif_Niveau");
		    }
		    else
		    {
			strMsgFileName += "\\DiffBuildSecs.rtf";
			title = mMdiParent.StrMan.FindStringByKey("Attention_Roofs_at_Dif_BuiltSec_Move");
			message = mMdiParent.StrMan.FindStringByKey("Attention_Dif_BuiltSec");
		    }

		    using (WarningF5InfoDlg warningDlg = new WarningF5InfoDlg(strMsgFileName, title))
		    {
			warningDlg.Text = message;
			warningDlg.btnCancel.Visible = true;
			if (warningDlg.ShowDialog() != System.Windows.Forms.DialogResult.OK)
			    return false;
		    }
		}
		return true;
	    }
	    catch (Exception ex)
	    {
		Globals.AddError(ex);
		return false;
	    }
	}

        /// <summary>
        /// Replace components at Roof
        /// </summary>
        /// <param name="RoofTree"></param>
        /// <param name="roofStyleID"></param>
        protected void ReplaceComponents(NCTreeStructW RoofTree, int roofStyleID)
        {
            try
            {
                // With no boxes shown, nothing is replaced and no undo is recorded.
                if (mMdiParent.countBoxElements <= 0)
                    return;

                UndoBaseObj undoAll = new UndoBaseObj();
                undoAll.text = mTextFunction;

                // Check whether RoofPartial is selected
                int findParent = mMdiParent.NcTree.NODE_FindParent(roofStyleID, 80103);
                // When the style lies under an 80103 ancestor, that ancestor is used instead, so
                // the new bough is inserted beside the old group rather than inside it.
                if (findParent >= 0)
                    roofStyleID = findParent;

                // Set current at tree to roofStyleID
                if (mMdiParent.NcTree.NODE_SetAsCurrent(roofStyleID) == false)
                    return;

                // Parent of the style or ancestor; the dialog's tree is inserted under this node
                // later on.
                int roofStyleCltId = mMdiParent.NcTree.NODE_GetParentID();

                // roof cutter is needed
                TreeRoof clsRoof = new TreeRoof(mMdiParent, mTextFunction);

                // create undo for delete objects
                UndoNcTreeObj undoDelete = new UndoNcTreeObj(mMdiParent.NcTree, eUndoTyp.Delete);

                // The dialog tree must contain node 2. Its client 0 is renumbered with MoveIDs
                // from the main tree's last ID before the walls are rebuilt and the tree is
                // inserted.
                if (RoofTree.NODE_SetAsCurrent(2) == false)
                    return;

                int moveTreeId = RoofTree.NODE_ClientGetID(0);
                RoofTree.MoveIDs(moveTreeId, mMdiParent.NcTree.GetLastID());
                clsRoof.ReConstructWallsFromOriginal(RoofTree, 0, false);

                // Each selected style is first copied into its own undo tree and then deleted from
                // the main tree. The copy joins the delete undo, together with its former parent,
                // only when BOUGH_Delete succeeds.
                for (int i = 0; i < mIDCol.Count; i++)
                {
                    int id = mIDCol[i].mVal;
                    NCTreeStructW undoTree = new NCTreeStructW(false);
                    int undoBough = undoTree.BOUGH_InsertNode(0, true, mMdiParent.NcTree, id);
                    if (mMdiParent.NcTree.NODE_SetAsCurrent(id))
                    {
                        int parentID = mMdiParent.NcTree.NODE_GetParentID();
                        if (mMdiParent.NcTree.BOUGH_Delete(id))
                        {
                            undoDelete.AddPartialTree(undoTree, undoBough, parentID);
                        }
                    }
                }

                // Fill new partials items
                UndoNcTreeObj undoPlace = new UndoNcTreeObj(mMdiParent.NcTree, eUndoTyp.Place);
                // On success the new ID replaces mIDCol[0], a copy is kept for the place undo, and
                // the roof partial numbers are refreshed. Solids are tessellated here only when
                // automatic roof details are off; otherwise Conflate's ComputeRoof builds them.
                int id2 = mMdiParent.NcTree.BOUGH_InsertNode(roofStyleCltId, true, RoofTree, mMdiParent.NcTree.GetLastID());
                if (id2 > 0)
                {
                    mIDCol[0] = new intObj(id2);
                    NCTreeStructW tmpTree = new NCTreeStructW(false);
                    int tmpID = tmpTree.BOUGH_InsertNode(0, true, mMdiParent.NcTree, id2);

                    // fill partial nr for roof
                    TreeRoof.SetRoofPartialsWithNumbers(mMdiParent.NcTree);

                    if (mMdiParent.mProject.defaultValues.mAlwaysComputeRoofDetails == false)
                    {
                        if (mMdiParent.NcTree.SOLID_Compute(id2))
                        {
                            int cntShapes = mMdiParent.NcTree.SOLID_CollectionCreate(id2);
                            for (int i = 0; i < cntShapes; i++)
                            {
                                MBaseObj T3DModel = MBaseObj.CreateFromSolid(mMdiParent.NcTree, i);
                                if (T3DModel != null)
                                {
                                    mMdiParent.view.AddTesselObj(T3DModel);
                                }
                            }
                        }
                    }
                    undoPlace.AddPartialTree(tmpTree, tmpID, id2);
                }

                // Each partial undo is added only if it is not disposed, and the combined undo
                // reaches the parent only if it is still alive.
                if (!undoDelete.disposed)
                    undoAll.AddPartial(undoDelete);
                if (!undoPlace.disposed)
                    undoAll.AddPartial(undoPlace);
                if (!undoAll.disposed)
                    mMdiParent.AddUndo(undoAll);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

	/// <summary>
	/// Leave this function
	/// </summary>
	private void GoBack()
	{
	    // Clears the highlighted boxes and returns to the previous command for the stored child
	    // view.
	    mMdiParent.view.ClearBoxes();
	    mMdiParent.view.RefreshBoxes();

	    mMdiParent.SetOneCommandBack(mChildView);
	}

	#endregion

	#region Count-ControllerEvents

        public override void OnCmdComeBack(ChildViewBase sender, CmdMdiBase cmdArgs)
        {
            try
            {
                // A null sender ends the command.
                if (sender == null)
                {
                    GoBack();
                    return;
                }

                mChildView = sender;

                if (cmdArgs.isMouseButtonRigth)
                {
                    // A right click lowers mStep and re-enters that step: from 2 it goes back to
                    // step one, and from 1 the result is 0, which leaves the command.
                    switch (--mStep)
                    {
                        case 1:
                            SetStepOne();
                            break;
                        case 2:
                            SetStepTwo();
                            break;
                        default:
                            GoBack();
                            break;
                    }
                }
                else
                {
                    // A left click advances only when AddID accepts a new parent. Example: a
                    // second pick on the same roof style keeps the command at step two.
                    if (mStep == 1)
                    {
                        if (AddID(cmdArgs.currentTreeID))
                            SetStepTwo();
                    }
                    else if (mStep == 2 && AddID(cmdArgs.currentTreeID))
                        SetStepThree();
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

	#endregion
    }
}
