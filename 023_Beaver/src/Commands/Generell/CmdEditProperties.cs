/*
 * Runs an edit-properties command. The user picks objects in the view, and the machine number of
 * the first picked tree node decides which editor opens. SetStepOne installs single-select buttons
 * and the pick and unpick filters. OnCmdComeBack then calls SetStepTwo on a left click, or moves
 * one step back on a right click. SetStepTwo hands the selection to a modal dialog, a modeless
 * dialog, a plug-in callback or another command. Modeless chimney and roof-light dialogs finish
 * their work in FormClosed handlers, which apply the replacement, recompute or refresh the model,
 * and re-enable the bars and the escape key.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BeaverDll;
using BeaverDll.Common;
using BeaverDll.View3D.XModel;
using DevComponents.DotNetBar;
using MCppLink;
using MCppRoof;
using BD = BeaverDll;
using Beaver.Buttons;
using Beaver.Common;
using Beaver.Common.Roof;
using Beaver.Commands.Components;
using Beaver.Commands.Roofs;
using Beaver.Commands.Roofs.Dormers;
using Beaver.Commands.Roofs.Rafter;
using Beaver.Commands.Wall;
using Beaver.Forms;
using Beaver.Forms.Borings;
using Beaver.Forms.Components;
using Beaver.Forms.Generell;
using Beaver.Forms.Roof;
using Beaver.Undo;

namespace Beaver.Commands.Generell
{

    /// <summary>
    /// Keeps its step in the inherited mStep: 1 while objects are being picked, 2 while the picked
    /// object is dispatched to an editor.
    /// </summary>
    public class CmdEditProperties : CmdMdiBase
	{
        /// <summary>
        /// Set to true when a modeless chimney or roof-light dialog is shown, and reset to false in
        /// the finally block of that dialog's FormClosed handler.
        /// </summary>
        bool mDlgOpen = false;

        /// <summary>
        /// Tree ID of the roof light being edited. dlgRL_FormClosed passes it by ref to
        /// ReplaceRoofLight87 and then uses it to find the parent for the roof computation.
        /// </summary>
        int mPNumber;
        /// <summary>
        /// Set by both constructors; 1 starts in picking, and any other value dispatches the
        /// current box selection at once.
        /// </summary>
        int mStartStep = 1;

        /// <summary>
        /// This constructor does not assign mChildView. Filters given here go straight to
        /// SetStepOne when the start step is 1, and null filters select the defaults there.
        /// </summary>
        internal CmdEditProperties(MDIParent parent, int iStartStep,
            intCollection PickFilter, intCollection unPickFilter)
            : base(parent)
        {
            if (mMdiParent == null) { return; }
            mTextFunction = mMdiParent.StrMan.com.Fun_Quer;
            mTextStep1 = mMdiParent.StrMan.sel.BauT_Ausw;
            mStartStep = iStartStep;
            // With any start step other than 1, SetStepTwo acts on boxes already present in the
            // view, so a selection must exist before construction.
            if (mStartStep == 1) { SetStepOne(PickFilter, unPickFilter); }
            else { SetStepTwo(); }
        }

        /// <summary>
        /// Used when an editing step must start again for a given child view, for example from the
        /// wall-definition path in SetStepTwo, which queues a new instance at step 1.
        /// </summary>
        internal CmdEditProperties(MDIParent parent, ChildViewBase ChildView, int iStartStep)
			: base(parent)
		{
            if (mMdiParent == null) { return; }
            mTextFunction = mMdiParent.StrMan.com.Fun_Quer;
            mTextStep1 = mMdiParent.StrMan.sel.BauT_Ausw;
		    mTextStep2 = mMdiParent.StrMan.keeCom.CLICK_Weiter;
            mStartStep = iStartStep;

            // Stored before the first step so that the dialogs and SetOneCommandBack can use this
            // view.
            mChildView = ChildView;
            if (mStartStep == 1) { SetStepOne(); }
            else { SetStepTwo(); }
        }

        #region Replace AngleRafter

        /// <summary>
        /// Replaces an angle rafter in place, cuts it against the roof structure, recomputes its
        /// solid, queues its tessellated objects for the view, and records one Replace undo entry.
        /// </summary>
        bool ReplaceAngleRafter87(int currRafterID,
            AngleRafterParam param, SolidObjMaterialW material)
        {
            try
            {
                NCTreeStructW ncTree = mMdiParent.NcTree;
                //unit undo
                UndoNcTreeObj undoEgItem = new UndoNcTreeObj(ncTree, eUndoTyp.Replace);
                // The undo tree node created next is inserted before the replacement runs, and its
                // ID is later handed to AddPartialTree.
                undoEgItem.text = mTextFunction;
                //create undo tree structure
                NCTreeStructW undoTree = new NCTreeStructW(false);
                // create Undo Tree of Replay in Undo Tree
                int dummyID = undoTree.BOUGH_InsertNode(0, true, ncTree, currRafterID);


                // Cutting and solid computation run only when the replacement succeeds. Otherwise
                // nothing is queued for the view and the undo item gets no partial tree.
                if (CmdPlaceAngleRafter.ReplaceAngleRafter(currRafterID, ncTree, param, material))
                {
                    RoofStructureW roofStructure = new RoofStructureW(ncTree);
                    roofStructure.CutAngleRafter(currRafterID);

                    if (ncTree.SOLID_Compute(currRafterID))
                    {
                        // Each tessellated piece becomes a base object in the view's replace list;
                        // a null base object is skipped.
                        int tessCount = mMdiParent.NcTree.SOLID_CollectionCreate(currRafterID);
                        for (int i = 0; i < tessCount; i++)
                        {
                            // now create BaseObject
                            MBaseObj oBaseObj = MBaseObj.CreateFromSolid(ncTree, 0);
                            if (oBaseObj != null)
                            {
                                mMdiParent.view.AddTesselObjToReplaceList(oBaseObj);
                                // The partial undo tree is attached only once, with the first base
                                // object that is created, not once for each piece.
                                if (i == 0)
                                {
                                    undoEgItem.AddPartialTree(undoTree, dummyID, currRafterID);
                                }
                            }
                        }
                    }
                }
                // The undo item is registered unless it has been disposed, including when the
                // replacement itself returned false.
                if (!undoEgItem.disposed) { mMdiParent.AddUndo(undoEgItem); }
                // Returns true on every path that throws no exception, so the caller refreshes the
                // solid model even when the replacement failed.
                return true;
            }
            catch (Exception e)
            {
                // Exceptions are logged rather than rethrown, and the caller then skips the
                // refresh.
                Globals.AddError(e);
                return false;
            }

        }

        #endregion

        #region Replace ValleyBoard

        /// <summary>
        /// Follows the same undo, cut, compute and tessellation sequence as ReplaceAngleRafter87,
        /// but uses CmdPlaceValleyBoard.ReplaceValleyBoard with a ValleyBoardParam.
        /// </summary>
        bool RelaceValleyBoard87(int currRafterID,
            ValleyBoardParam param, SolidObjMaterialW material)
        {
            try
            {
                NCTreeStructW ncTree = mMdiParent.NcTree;
                //unit undo
                UndoNcTreeObj undoEgItem = new UndoNcTreeObj(ncTree, eUndoTyp.Replace);
                undoEgItem.text = mTextFunction;
                //create undo tree structure
                NCTreeStructW undoTree = new NCTreeStructW(false);
                // create Undo Tree of Replay in Undo Tree
                int dummyID = undoTree.BOUGH_InsertNode(0, true, ncTree, currRafterID);


                if (CmdPlaceValleyBoard.ReplaceValleyBoard(currRafterID, ncTree, param, material))
                {
                    RoofStructureW roofStructure = new RoofStructureW(ncTree);
                    roofStructure.CutAngleRafter(currRafterID);

                    if (ncTree.SOLID_Compute(currRafterID))
                    {
                        int tessCount = mMdiParent.NcTree.SOLID_CollectionCreate(currRafterID);
                        for (int i = 0; i < tessCount; i++)
                        {
                            // now create BaseObject
                            MBaseObj oBaseObj = MBaseObj.CreateFromSolid(ncTree, 0);
                            if (oBaseObj != null)
                            {
                                mMdiParent.view.AddTesselObjToReplaceList(oBaseObj);
                                if (i == 0)
                                {
                                    undoEgItem.AddPartialTree(undoTree, dummyID, currRafterID);
                                }
                            }
                        }
                    }
                }
                if (!undoEgItem.disposed) { mMdiParent.AddUndo(undoEgItem); }
                return true;
            }
            catch (Exception e)
            {
                Globals.AddError(e);
                return false;
            }

        }

        #endregion

        #region StepOne

        /// <summary>
        /// Picks again with the default unpick filter and leaves the current pick filter as it is.
        /// </summary>
        public void SetStepOne()
        {
            SetStepOne(null,null);            
        }

        /// <summary>
        /// Resets picking. It clears the box selection, returns to step 1, and installs
        /// single-select buttons for the change dialog type.
        /// </summary>
        public void SetStepOne(intCollection PickFilter, intCollection unPickFilter)
        {
            if (mMdiParent == null) { return; }
            mMdiParent.view.ClearBoxes();
            mMdiParent.view.RefreshBoxes();
            // OnCmdComeBack relies on mStep being 1 so that the next left click leads to
            // SetStepTwo.
            mStep = 1;
            mMdiParent.currentHowBtns = new HowSelectSingle(this, eSelectDialogTypes.change, eBoxTypes.BoxMgear);
            
            // A given unpick filter replaces the shared one in the model cache parameters; it is
            // not merged with the defaults.
            if (unPickFilter != null)
            {
                mMdiParent.D3DModelCache.mParameter.mUnPickFilter = unPickFilter;
            }
            else
            {
                // Verhindert die Auswahl von Objekten mit der Machine number 70001
                mMdiParent.D3DModelCache.mParameter.mUnPickFilter = new intCollection();
                // The default list also excludes 70002, 80699 and 80121, and the loop below adds
                // 80459 through 80464 (six numbers, since the bound 80465 is exclusive).
                mMdiParent.D3DModelCache.mParameter.mUnPickFilter.Add(70001);
                mMdiParent.D3DModelCache.mParameter.mUnPickFilter.Add(70002);
                mMdiParent.D3DModelCache.mParameter.mUnPickFilter.Add(80699);
                mMdiParent.D3DModelCache.mParameter.mUnPickFilter.Add(80121);
                
                for (int i = 80459; i < 80465; i++)
                {
                    mMdiParent.D3DModelCache.mParameter.mUnPickFilter.Add(i);
                }
            }

            // When no pick filter is passed, the filter already in the cache parameters stays,
            // including one chosen earlier with F3.
            if (PickFilter!=null)
            {
                mMdiParent.D3DModelCache.mParameter.mPickFilter = PickFilter;
            }
        }
	    #endregion

    /// <summary>
    /// Dispatches the first boxed object, by its machine number, to an editor. Most branches
    /// return, either after a modal edit that restarts picking, or after a modeless dialog or
    /// plug-in call. Branches that find no handler fall through to the generic properties dialog at
    /// the end.
    /// </summary>
    private void SetStepTwo()
        {
            if (mMdiParent == null) { return; }
            mStep = 2;
            // The box count is read once here and decides whether the single-selection block below
            // runs.
            int countBox = mMdiParent.countBoxElements;

            int boxTreeID1 = mMdiParent.view.GetBoxTreeID(0);
            // A negative ID means nothing is boxed. The method then returns with mStep already at
            // 2, so a further left click does nothing until a right click steps back.
            if (boxTreeID1 < 0) { return; }
            mMdiParent.NcTree.NODE_SetAsCurrent(boxTreeID1);

            int iMachineNumber =mMdiParent.NcTree.NODE_GetMachineNumber();

            // This machine number gets no editor, and picking restarts at once.
            if (iMachineNumber == 12002) { SetStepOne();return; }

            //doppelter Klick auf Bohrung oder auf ein Teil - obwohl es keine Aussparung ist.
            if (iMachineNumber == 60003 ||
                iMachineNumber == 70015)
            {
                // Shown modally; the solid model is rebuilt only if the dialog reports OK, and
                // picking restarts in both cases.
                using (PropertiesBoringDlg dlgProp = new PropertiesBoringDlg(mMdiParent))
                {
                    dlgProp.ShowDialog(mMdiParent);
                    if (dlgProp.isOK)
                    {
                        mMdiParent.view.RebuildSolidModel();
                    }
                }
                SetStepOne();
                return;
            }

            // A node outside these five machine numbers leaves without a dialog if it has 3D
            // symbol lines or its parameter (-1, 1) is 0. Example: machine number 10201 with one
            // symbol line returns here, before its own branch further down.
            if (iMachineNumber != 80501 &&
                iMachineNumber != 70011 &&
                iMachineNumber != 70031 &&
                iMachineNumber != 70102 &&
                iMachineNumber != 80232 &&
                (mMdiParent.NcTree.NODE_GetCntSymbol3DLines() != 0 ||
                mMdiParent.NcTree.NODE_ParameterGet(-1, 1) == 0))
            {
                return;
            }

            //Ausnahme: Für Primärdatei kein Dlg, da kann Gesamttreppe gelöscht werden
            if (iMachineNumber == 20001)
            {
                // Restarts picking without any editor for this machine number.
                SetStepOne();
                return;
            }

            #region Block 1, Ausnahme

            // The special cases below apply only when exactly one object is boxed; with several
            // boxes the method goes straight to the wall check.
            if (countBox == 1)
            {
                // The material falls back to an empty string when the node has no Material
                // attribute, and only the rafter dialog below uses it.
                AttributeW attMaterial = mMdiParent.NcTree.NODE_AttribGet("Material");
                string sMaterial = "";
                if (attMaterial != null) { sMaterial = attMaterial.cVal; }

                if (iMachineNumber == 10511 ||
                    iMachineNumber == 10515 ||
                    iMachineNumber == 10210 ||
                    iMachineNumber == 10211 ||
                    iMachineNumber == 10514 ||
                    iMachineNumber == 10512 ||
                    iMachineNumber == 10513
                    )
                {
                    // If the user answers No, or the stair parent cannot be made current, or no
                    // EditStair plug-in exists, the part falls through to the generic handling
                    // further down.
                    if (MessageBoxEx.Show(mMdiParent.StrMan.FindStringByKey("wholeStair"), mTextFunction, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // Searches upward from the picked part for a parent with machine number
                        // 80267, and the whole stair is edited through that ID.
                        int stairID = mMdiParent.NcTree.NODE_FindParent(boxTreeID1, 80267);
                        if (mMdiParent.NcTree.NODE_SetAsCurrent(stairID))
                        {
                            if (mMdiParent.PlugInMan.EditStair != null)
                            {
                                List<int> actIDs = new List<int>();
                                actIDs.Add(stairID);
                                mMdiParent.PlugInMan.EditStair(actIDs);
                                return;
                            }
                        }
                    }
                }
                if (iMachineNumber == 30001)
                {
                    #region Parameters

                    // A 30001 node below a 41010 parent gets no aperture dialog, and picking
                    // restarts.
                    if (mMdiParent.NcTree.NODE_FindParent(boxTreeID1, 41010) >= 0)
                    {//Dialog für Parameteränderung von Aussparung an Türstück-Querschnittsprofil schließen.
                        SetStepOne();
                        return;
                    }
                    #endregion

                    // Modal dialog. The boxes are cleared whether or not it was canceled, and the
                    // solid model is refreshed only on OK.
                    using (EditApertureDlg dlg = new EditApertureDlg(mMdiParent, mChildView))
                    {
                        dlg.ShowDialog();
                        if (!dlg.canceled)
                        {
                            mMdiParent.view.ClearBoxes();
                            mMdiParent.view.RefreshSolidModel();
                        }
                        else
                        {
                            mMdiParent.view.ClearBoxes();
                        }
                    }
                    SetStepOne();
                    return;
                }

                if (iMachineNumber == 30002 ||
                    iMachineNumber == 30003 ||
                    iMachineNumber == 30006 ||
                    iMachineNumber == 30004 ||
                    iMachineNumber == 30014 ||
                    iMachineNumber == 30013 ||
                    iMachineNumber == 30012 ||
                    iMachineNumber == 30007 ||
                    iMachineNumber == 70031)
                {
                    // Without an EditAperture plug-in these machine numbers reach the generic path
                    // after this block; 70031 then has its own plug-in check there too.
                    if (mMdiParent.PlugInMan.EditAperture != null)
                    {
                        List<int> actIDs = new List<int>();
                        actIDs.Add(boxTreeID1);
                        mMdiParent.PlugInMan.EditAperture(actIDs);
                        return;
                    }
                }
                else if ((iMachineNumber == 12001) ||
                         (iMachineNumber == 12000) ||
                         (iMachineNumber == 80232))
                {
                    // Unlike the aperture and stair branches, this calls the plug-in without
                    // checking it for null.
                    mMdiParent.PlugInMan.EditPlugSocket(boxTreeID1);
                    return;
                }
                else if (iMachineNumber == 10019 ||
                         iMachineNumber == 10020 ||
                         iMachineNumber == 10112)
                {
                    #region TimberFrame_Bottomplate, TimberFrame_Attic, TimberFrame_ThroatRafter

                    NCTreeStructW ncTree = mMdiParent.NcTree;

                    AngleRafterParam param = new AngleRafterParam();
                    // If the rafter parameters cannot be read, no dialog opens and the node falls
                    // through to the wall check and the generic dialog.
                    if (CmdPlaceAngleRafter.GetPlaceParam87(ncTree, boxTreeID1, ref param))
                    {
                        ValleyBoardParam vParam = new ValleyBoardParam();
                        // The valley-board parameters are read as well, whatever the machine
                        // number, so the dialog has both sets when it switches to plank mode.
                        CmdPlaceValleyBoard.GetPlaceParam87(ncTree, boxTreeID1, ref vParam);

                        using (ThroatRafter dlg = new ThroatRafter(true, mMdiParent, param, sMaterial, null))
                        {
                            dlg.vParam = vParam;
                            // Machine number 10112 switches the dialog to plank mode, and the
                            // later replacement then uses the valley-board parameters.
                            if (iMachineNumber == 10112)
                            {
                                dlg.isPlankDlg = true;
                                dlg.SetBattenID(ncTree.NODE_GetParentID(boxTreeID1, 2));
                            }
                            dlg.ShowDialog();
                            // Boxes are cleared whether the dialog was confirmed or canceled, and
                            // picking restarts after the using block.
                            mMdiParent.view.ClearBoxes();
                            if (dlg.isOK)
                            {
                                string mat = dlg.GetMaterial;
                                // The material named in the dialog is created from the standard
                                // materials with the Standard variant, and both replacement
                                // methods receive it.
                                SolidObjMaterialW oMaterial = mMdiParent.comData.mStandardMaterials.StandardMaterialCreateFrom(mat, "Standard");
                                if (!dlg.isPlankDlg)
                                {
                                    if (ReplaceAngleRafter87(boxTreeID1, dlg.Param, oMaterial))
                                        mMdiParent.view.RefreshSolidModel();
                                }
                                else
                                {
                                    if (RelaceValleyBoard87(boxTreeID1, dlg.vParam, oMaterial))
                                        mMdiParent.view.RefreshSolidModel();
                                }
                            }
                        }
                        SetStepOne();
                        return;
                    }
                    #endregion
                }
                else if (iMachineNumber == 10006 ||
                         iMachineNumber == 10007)
                {
                    #region RoofRafterRotated, RoofRafterDiscDorma

                    // Only a node under an 80004 parent that also has a placeType attribute gets
                    // the slope-rafter command; otherwise it falls through to the generic
                    // handling.
                    if (mMdiParent.NcTree.NODE_FindParent(boxTreeID1, 80004) != -1
                        && mMdiParent.NcTree.NODE_AttribGet("placeType", boxTreeID1) != null)
                    {
                        new CmdHowSlopeRafter(this, "Schrägen Flugsparren bearbeiten", boxTreeID1);
                        return;
                    }
                    #endregion
                }
                else if (iMachineNumber == 44000)
                {
                    // Passing -1 as the pick number marks a direct pick of the light node itself.
                    OpenRoofLightDlgAndChangeRoofLight(boxTreeID1, -1);
                    return;
                }
                else if (iMachineNumber == 44002)
                {
                    // For a 44002 part the light is found through its parent: the first 44000 ID
                    // returned below that parent becomes the node to edit.
                    int roofLightID = mMdiParent.NcTree.NODE_GetParentID(boxTreeID1, 1);
                    boxTreeID1 = mMdiParent.NcTree.BOUGH_GetTreeIDArray(roofLightID, 44000, 44000).ItemVal(0);
                    OpenRoofLightDlgAndChangeRoofLight(boxTreeID1, -1);
                    return;
                }
                else if (iMachineNumber == 44001)
                {
                    NCTreeStructW ncTree = mMdiParent.NcTree;
                    // The chimney dialog is modeless. This method returns at once, and
                    // DlgCh_FormClosed finishes the edit and restores the UI.
                    ChimneyDlg dlg = new ChimneyDlg(mMdiParent, boxTreeID1);
                    // The bars and the child-view escape key stay locked while the dialog is open,
                    // and the finally block of DlgCh_FormClosed unlocks them.
                    mMdiParent.SetWhatBarEnable(false, true);
                    mMdiParent.mIsChildviewEscapeKeyAllowed = false;
                    mDlgOpen = true;
                    dlg.FormClosed += new FormClosedEventHandler(DlgCh_FormClosed);
                    dlg.Show();
                    dlg.TopMost = true;
                    return;
                }
                else if (iMachineNumber == 70011 ||
                    iMachineNumber == 70012)
                {
                    NCTreeStructW ncTree = mMdiParent.NcTree;
                    // The constructor of the eaves-point command does its own work, and picking
                    // here restarts right after it.
                    CmdModifyfindEavesPoint cmdFindeAufschnitt = new CmdModifyfindEavesPoint(mMdiParent, ncTree, 2);
                    SetStepOne();
                    return;
                }
                else if (iMachineNumber == 10201)
                {
                    // This modeless dialog is constructed without the child view, unlike the
                    // generic one at the end of the method.
                    EditPropertiesDlg dlg = new EditPropertiesDlg(mMdiParent);
                    dlg.TopMost = true;
                    dlg.Show();
                    mMdiParent.mIsChildviewEscapeKeyAllowed = false;
                    mMdiParent.SetWhatBarEnable(false, true);
                    return;
                }
                else if (iMachineNumber == 81011)
                {
                    ((ChildViewBase2D)mChildView).menuItemChangeText_Click(null, null);
                    return;
                }
                else if (iMachineNumber > 80600 && iMachineNumber < 80698 ||
                        iMachineNumber == 80699)
                {
                    // Machine numbers 80601 to 80697 and 80699 get no editor.
                    SetStepOne();
                    return;
                }
                else if (iMachineNumber == 80512 ||
                    iMachineNumber == 80513)
                {
                    // Also reached in the generic path further down when several boxes are
                    // selected.
                    EditRoofTile(boxTreeID1);
                    return;
                }
                else if (iMachineNumber == 70102)
                {
                    Edit3DText(boxTreeID1);
                    return;
                }

                if (iMachineNumber == 80400 ||
                    iMachineNumber == 80501)
                {
                    // The section command runs from its constructor, and picking restarts
                    // immediately afterwards.
                    new CmdChangeRoofSection(mMdiParent, mMdiParent.NcTree, 2);
                    SetStepOne();
                    return;
                }
                else if (iMachineNumber > 80400
                         && iMachineNumber < 80450)
                {
                    // Covers 80401 through 80449. The dormer command is created with this command
                    // as its owner.
                    new CmdHowDormerModify(this, true);
                    SetStepOne();
                    return;
                }
            }

            #endregion

            // IsHRBToCall and GetWallIDsFromBoxCollection both change the current tree node, so
            // the picked node is made current again before and after this check.
            if (IsHRBToCall())
            {
                List<int> vwallIDs = GetWallIDsFromBoxCollection();
                if (vwallIDs == null)
                { mMdiParent.NcTree.NODE_SetAsCurrent(boxTreeID1); } //zurücksetzen
                else
                {
                    mMdiParent.PlugInMan.InitCmdEditWallDefinitionFromWall(vwallIDs);
                    // The wall definition plug-in takes over the edit, and a fresh instance of
                    // this command at step 1 is queued so that picking resumes afterwards.
                    mMdiParent.commandList.Add(new CmdEditProperties(mMdiParent, mChildView, 1));
                    return;
                }
            }

            // The parent lookup that follows reads the current node, so it must be the picked node
            // again.
            mMdiParent.NcTree.NODE_SetAsCurrent(boxTreeID1); //zurücksetzen
            //wird immer aufgerufen, wenn nicht zurück gegangen
            int parentID;
            parentID = mMdiParent.NcTree.NODE_GetParentID();
            // Machine number of the picked node's parent. The roof-light branch below reassigns it
            // to a higher ancestor.
            int iLocalMachineNumber = mMdiParent.NcTree.NODE_GetMachineNumber(parentID);
            // The parent and client lookups below work on the current node, which is the picked
            // box again after the reset above.
            if (mMdiParent.NcTree.NODE_GetMachineNumber(mMdiParent.NcTree.NODE_ClientGetID(0)) == 903)
            {
                // A node whose client 0 has machine number 903 gets the round-arch dialog. It is
                // modeless, and the bars are locked at the end of the method.
                Beaver.Forms.Components.PropsRoundArchDlg dlg = new Beaver.Forms.Components.PropsRoundArchDlg(mMdiParent);
                dlg.TopMost = true;
                dlg.Show();
            }
            else if (iLocalMachineNumber == 80260 ||
                     iLocalMachineNumber == 11002 ||
                     iLocalMachineNumber == 44000 ||
                     iLocalMachineNumber == 44002)
            {
                // Walks up two more levels: parentID, then its parent roofID, then that node's
                // parent roofLID.
                NCTreeStructW ncTree = mMdiParent.NcTree;
                ncTree.NODE_SetAsCurrent(parentID);
                int roofID = ncTree.NODE_GetParentID();
                ncTree.NODE_SetAsCurrent(roofID);
                int roofLID = ncTree.NODE_GetParentID();
                iLocalMachineNumber = ncTree.NODE_GetMachineNumber(roofLID);
                // Only a light whose grandparent is 80206 opens the roof-light dialog. Otherwise
                // picking starts again without opening any dialog.
                if (iLocalMachineNumber == 80206)
                {
                    // roofID is edited as the light, and the picked parent is passed on as the
                    // pick number.
                    ncTree.NODE_SetAsCurrent(roofID);
                    OpenRoofLightDlgAndChangeRoofLight(roofID, parentID);
                    return;
                }
                SetStepOne();
                return;
            }
            else
            {
                // Reached here when several objects are boxed, since the single-box block handled
                // these numbers already.
                if(iMachineNumber== 80512 ||
                    iMachineNumber== 80513 )
                {
                    EditRoofTile(boxTreeID1);
                    return;
                }
                else if (iMachineNumber == 70031)
                {
                    // With no EditAperture plug-in this branch opens no dialog, but the bars and
                    // escape key are still locked below.
                    if (mMdiParent.PlugInMan.EditAperture != null)
                    {
                        List<int> actIDs = new List<int>();
                        actIDs.Add(boxTreeID1);
                        mMdiParent.PlugInMan.EditAperture(actIDs);
                        return;
                    }
                }
                else
                {
                    // Generic modeless properties dialog for every machine number not handled
                    // earlier.
                    EditPropertiesDlg dlg = new EditPropertiesDlg(mMdiParent, mChildView);
                    dlg.TopMost = true;
                    dlg.Show();
                }
            }
            // The bars and escape key are locked for all modeless dialogs opened in this last
            // section.
            mMdiParent.mIsChildviewEscapeKeyAllowed = false;
            mMdiParent.SetWhatBarEnable(false, true);
        }

        /// <summary>
        /// Handles the end of the modeless chimney dialog. Canceling steps back one command.
        /// Confirming applies the chimney replacement and restarts picking. The finally block
        /// always unlocks the UI and clears mDlgOpen.
        /// </summary>
        void DlgCh_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                if (sender == null) { return; }
                ChimneyDlg dlg = sender as ChimneyDlg;
                if (dlg == null) { return; }

                // On cancel the boxes are cleared and the command list goes back one command, so
                // picking in this command does not restart.
                if (dlg.canceled)
                {
                    Mdi.view.ClearBoxes();
                    Mdi.view.RefreshBoxes();
                    mMdiParent.SetOneCommandBack(mChildView);
                }
                else
                {
                    CmdHowCreateChimneyLokal cmdParent = dlg.mParentCmd;
                    // A chimney flagged as manual, or a dialog without a parent command, skips the
                    // replacement but still restarts picking.
                    if (cmdParent != null && !cmdParent.mbManuell)
                    {
                        if (cmdParent.ReplaceChimney87(mMdiParent, dlg.miChimneyID))
                        {
                            // The project default chooses between a full roof computation (-1 as
                            // the first argument) and a plain refresh of the solid model.
                            if (mMdiParent.mProject.defaultValues.mAlwaysComputeRoofDetails)
                            {
                                Structure structure = new Structure(mMdiParent.mProject);
                                structure.ComputeRoof(-1, true, true, true, true, true);
                            }
                            else
                            {
                                mMdiParent.view.RefreshSolidModel(false);
                            }

                        }

                    }
                    SetStepOne();
                }
            }

            catch (Exception b)
            {
                Globals.AddError(b);
            }
            finally
            {
                // Runs even after an exception or an early return, so the bars and escape key are
                // never left locked.
                mMdiParent.mIsChildviewEscapeKeyAllowed = true;
                mMdiParent.SetWhatBarEnable(true, true);
                mDlgOpen = false;
            }
        }

        /// <summary>
        /// Opens the roof-tile dialog modally, then refreshes the model and restarts picking. It
        /// returns at once, without restarting picking, when neither IsSoundAvailable(7000) nor
        /// IsSoundAvailable(7020) is true.
        /// </summary>
        private void EditRoofTile(int roofTileID)
        {
            try
            {
                if (!mMdiParent.mSounder.IsSoundAvailable(7000) && !mMdiParent.mSounder.IsSoundAvailable(7020))
                {
                    return;
                }

                // If user selected an element, we need to find his father
                if (mMdiParent.NcTree.NODE_GetMachineNumber() == 80512)
                {
                    // The current node is still the picked box set in SetStepTwo. An 80512 pick is
                    // replaced by the ID returned from NODE_GetParentID with argument 2.
                    roofTileID = mMdiParent.NcTree.NODE_GetParentID(roofTileID, 2);
                }

                using (RoofTileComputeDlg dlg = new RoofTileComputeDlg(mMdiParent, roofTileID, true))
                {
                    dlg.ShowDialog();
                }

                // Refreshes and restarts picking whatever the dialog result was.
                mMdiParent.view.RefreshSolidModel(true);
                SetStepOne();
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
        }

        /// <summary>
        /// Edits a 3D text node through a modal dialog. On OK it writes the name, the size and font
        /// attributes and the colour, then rebuilds the text's tessellation.
        /// </summary>
        private void Edit3DText(int textID)
        {
            try
            {
                using (Caption3DDlg dlg = new Caption3DDlg(mMdiParent, textID))
                {
                    dlg.ShowDialog();
                    // A canceled dialog changes nothing in the tree, but the model is still
                    // refreshed and picking restarts.
                    if (dlg.canceled == false)
                    {
                        // The node is made current before the writes below, because NODE_SetName
                        // and NODE_AttribSet act on the current node.
                        mMdiParent.NcTree.NODE_SetCurrent(textID);
                        mMdiParent.NcTree.NODE_SetName(dlg.txtText.Text);
                        // An exception here, for example from a combo box with no selected item,
                        // is logged by the catch, and the refresh and restart are then skipped.
                        mMdiParent.NcTree.NODE_AttribSet("size", dlg.cboSize.Items[dlg.cboSize.SelectedIndex].ToString(), false);  
                        mMdiParent.NcTree.NODE_AttribSet("font", dlg.cboFont.Items[dlg.cboFont.SelectedIndex].ToString(), false);
                        TreeCNC.SetComponentColor(mMdiParent.NcTree, textID, dlg.pbColor.BackColor, 1);
                        // The text is re-tessellated after the colour is set, so the view shows
                        // the new name, size, font and colour.
                        mMdiParent.view.Add3DTextTesselObj(textID,false);
                    }
                }
                mMdiParent.view.RefreshSolidModel(true);
                SetStepOne();
                return;
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
        }

        /// <summary>
        /// Prepares a roof light from the tree and shows its dialog modelessly. pickNumber is -1
        /// when the light node itself was picked.
        /// </summary>
        void OpenRoofLightDlgAndChangeRoofLight(int PNumber, int pickNumber)
        {
            // Stored before the dialog opens because dlgRL_FormClosed reads and can update it
            // after the dialog closes.
            mPNumber = PNumber;
            RoofLight light = new RoofLight(mMdiParent.NcTree, mMdiParent.project, mMdiParent.StrMan);
            // If the parameters cannot be set, no dialog opens and picking is not restarted.
            if (!light.SetParameterForComputeRoofLight(PNumber))
            {
                return;
            }
            RoofLightDlg dlgLight = new RoofLightDlg(mMdiParent, light, PNumber);
            mMdiParent.SetWhatBarEnable(false, true);
            mMdiParent.mIsChildviewEscapeKeyAllowed = false;
            // The UI stays locked until dlgRL_FormClosed runs its finally block.
            mDlgOpen = true;
            dlgLight.FormClosed += new FormClosedEventHandler(dlgRL_FormClosed);
            dlgLight.Show();
            dlgLight.TopMost = true;
        }

        /// <summary>
        /// Handles the end of the modeless roof-light dialog. Canceling steps back one command and
        /// clears boxes and running objects. Confirming replaces the light unless it is manual and
        /// restarts picking.
        /// </summary>
        void dlgRL_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                if (sender == null) { return; }
                NCTreeStructW ncTree = mMdiParent.NcTree;
                RoofLightDlg dlg = sender as RoofLightDlg;
                if (dlg == null) { return; }

                // SetOneCommandBack runs before the view is cleared here, while the chimney
                // handler clears the view first.
                if (dlg.canceled)
                {
                    mMdiParent.SetOneCommandBack(mChildView);
                    Mdi.view.ClearBoxes();
                    Mdi.view.ClearRunningObjs();
                    Mdi.view.RefreshBoxes();
                    Mdi.view.RefreshRunnings();
                }
                else
                {
                    RoofLight light = dlg.mLigth;
                    mMdiParent.view.ClearBoxes();
                    // A manual light skips the replacement, yet the boxes are still cleared and
                    // picking restarts.
                    if (!light.mbManuell)
                    {
                        // mPNumber is passed by ref, so the search for the roof parent below uses
                        // whatever ID the replacement leaves in it.
                        if (CmdHowRoofLightBase.ReplaceRoofLight87(light, ref mPNumber, true))
                        {
                            if (mMdiParent.mProject.defaultValues.mAlwaysComputeRoofDetails)
                            {
                                Structure structure = new Structure(mMdiParent.mProject);
                                // Only the roof found with NODE_FindParent(mPNumber, 80110, 80119)
                                // is computed, not the whole project as in the chimney handler.
                                structure.ComputeRoof(mMdiParent.NcTree.NODE_FindParent(mPNumber, 80110, 80119), true, true, true, true, true);
                            }
                            else
                            {
                                mMdiParent.view.RefreshSolidModel(false);
                            }
                        }

                    }
                    SetStepOne();
                }
            }
            catch (Exception b)
            {
                Globals.AddError(b);
            }
            finally
            {
                mMdiParent.SetWhatBarEnable(true, true);
                mMdiParent.mIsChildviewEscapeKeyAllowed = true;
                mDlgOpen = false;
            }
        }

        /// <summary>
        /// Clears the selection and hands control back through SetOneCommandBack, which is used
        /// when a right click drops below step 1.
        /// </summary>
        private void GoBack()
        {
            mMdiParent.view.ClearBoxes();
            mMdiParent.view.RefreshBoxes();
            mMdiParent.SetOneCommandBack(mChildView);
        }

        /// <summary>
        /// True when the boxed selection should go to the wall-definition plug-in. It returns false
        /// for an empty selection and after an exception. It leaves the last examined node current.
        /// </summary>
        bool IsHRBToCall()
        {
            try
            {
                int countBox = mMdiParent.countBoxElements;
                if (countBox < 1) { return false; }

                for (int i = 0; i < countBox; i++)
                {
                    int id = mMdiParent.view.GetBoxTreeID(i);
                    mMdiParent.NcTree.NODE_SetAsCurrent(id);
                    int machNr = mMdiParent.NcTree.NODE_GetMachineNumber();
                    // Machine numbers 40001 to 40008 qualify at once, except 40007.
                    if (machNr > 40000 &&
                        machNr < 40009)
                    {
                        if (machNr != 40007)
                        {
                            return true;
                        }
                        // For 40007 the client parent becomes current. The node qualifies only if
                        // the array that BOUGH_GetTreeIDArray(parentID, 40000, 40009) returns has
                        // more than one entry; otherwise the loop goes on to the next box.
                        int parentID = mMdiParent.NcTree.NODE_ClientParentAsCurrent();
                        longArrayW nextWallsID = mMdiParent.NcTree.BOUGH_GetTreeIDArray(parentID, 40000, 40009);
                        if (nextWallsID == null || nextWallsID.Count <= 1)
                        {
                            continue;
                        }
                        return true;
                    }
                    // A 41010 box qualifies when the same lookup on the box itself returns more
                    // than one entry.
                    if (machNr == 41010)
                    {
                        longArrayW nextWallsID = mMdiParent.NcTree.BOUGH_GetTreeIDArray(id, 40000, 40009);
                        if (nextWallsID != null && nextWallsID.Count > 1)
                        {
                            return true;
                        }
                    }
                }

            }
            catch (Exception b)
            {
                Globals.AddError(b);

            }
            return false;
        }

        /// <summary>
        /// Collects the distinct 41010 IDs in the selection, taking either a 41010 box or the
        /// client parent of another box. It returns null for an empty selection, when none are
        /// found, or after an exception.
        /// </summary>
        List<int> GetWallIDsFromBoxCollection()
        {
            try
            {
                int countBox = mMdiParent.countBoxElements;
                if (countBox < 1) { return null; }

                List<int> IDs = new List<int>();

                for (int i = 0; i < countBox; i++)
                {
                    int id = mMdiParent.view.GetBoxTreeID(i);
                    mMdiParent.NcTree.NODE_SetAsCurrent(id);

                    // Duplicates are skipped, so two boxes under the same 41010 node add it only
                    // once.
                    if (mMdiParent.NcTree.NODE_GetMachineNumber() == 41010)
                    {
                        if (!IDs.Contains(id))
                        {
                            IDs.Add(id);
                        }
                    }
                    else
                    {
                        // NODE_ClientParentAsCurrent makes the parent current, which is why the
                        // machine number check that follows has no argument.
                        int parentID = mMdiParent.NcTree.NODE_ClientParentAsCurrent();
                        if (mMdiParent.NcTree.NODE_GetMachineNumber() == 41010 && !IDs.Contains(parentID))
                        {
                            IDs.Add(parentID);
                        }
                    }
                }
                // An empty list becomes null, and SetStepTwo treats null as no walls.
                if (IDs.Count > 0) { return IDs; }

            }
            catch (Exception b)
            {
                Globals.AddError(b);
            }
            return null;
        }

        #region Events 

        public override void OnContainerKeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F3)
            {
                // F3 lets the user edit the shared pick filter, starting from the filter currently
                // in the cache parameters.
                mMdiParent.D3DModelCache.mParameter.mPickFilter = GetPickFilterFromDlg(mMdiParent.D3DModelCache.mParameter.mPickFilter, true, true, true, true, true, true);
            }
        }

        /// <summary>
        /// Receives clicks from the view. A right click lowers mStep by one and re-runs that step.
        /// A left click at step 1 takes the picked node and dispatches it. Clicks at other steps
        /// are ignored.
        /// </summary>
        public override void OnCmdComeBack(ChildViewBase sender, CmdMdiBase cmdArgs)
        {
            try
            {
                mChildView = sender;

                // Clicks that arrive while the view is being dragged are ignored.
                if (sender.IsBeingDragged)
                {
                    return;
                }

                if (cmdArgs.isMouseButtonRigth)
                {
                    // Example: at step 2 a right click lowers mStep to 1 and picking restarts; at
                    // step 1 it lowers to 0 and the command is left through GoBack.
                    switch (--mStep)
                    {
                        case 0:
                            GoBack();
                            break;
                        case 1:
                            SetStepOne();
                            break;
                        case 2:
                            SetStepTwo();
                            break;
                    }
                    return;
                }

                // The picked tree ID is kept in mCurrentTreeID, but SetStepTwo reads the boxed
                // selection from the view instead.
                if (mStep == 1)
                {
                    mCurrentTreeID = cmdArgs.currentTreeID;
                    SetStepTwo();
                }
            }
            catch (Exception a)
            {
                Globals.AddError(a);
            }
        }
        #endregion

    }
}
