/*
 * Splits previously selected roof components where chosen members cross them, or in length-only
 * mode just writes a cladLen length onto them, as a stepwise pick command. Step 1 picks the
 * components, whose boxes stay at the front of boxCollection (mSelectedCnt1 of them). Step 2 picks
 * members whose boxes follow them (mSelectedCnt2), while mouse moves keep one extra preview box at
 * the very end. Each pick asks SetDistance for a length that SeparateCladdingDlg shows and that is
 * queued in mRafList. A click in step 3, or an accepting dialog close with lengths queued, reaches
 * SetStepFour, which runs CoordinateCutting to trim, re-place or replace components in NcTree
 * under one undo entry and then restarts at step 1.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using MCppLink;
using BeaverDll;
using BeaverDll.View3D.XModel;
using BeaverDll.Common;
using Beaver.Common;
using Beaver.Undo;
using Beaver.Commands.Edit;
using Beaver.Forms.Edit;

namespace Beaver.Commands.Roofs
{
    /// <summary>
    /// Keeps the selection counts, the queued lengths and the open dialog across mouse events;
    /// mStep, mSelectedCnt1, mCurrentTreeID and the right-button state read by these handlers come
    /// from the base class.
    /// </summary>
    class CmdSeparateCladding : CmdEditComponentBase
    {
        /// <summary>
        /// Null until SetDistance or SetDistanceWithTimberLength first opens it, and set back to
        /// null by mDlg_FormClosed, so most uses check it first.
        /// </summary>
        SeparateCladdingDlg mDlg;
        int mSelectedCnt2;//Cnt2 ist für die schon zwischen den Bekleidungen angelegten HelpBoxen
        /// <summary>
        /// Chooses which end of each component a cut is kept from; copied from the dialog in
        /// SetDistance and when the dialog closes.
        /// </summary>
        bool mFromStart = true;
        /// <summary>
        /// One entry per accepted pick: the key is the picked tree ID, or -1 for a length not tied
        /// to a member, and the value is the dialog length later written as cladLen.
        /// IsSelectionToAdd removes entries by position, so their order must match the picked boxes
        /// after mSelectedCnt1.
        /// </summary>
        List<KeyValue<int, double>> mRafList = new List<KeyValue<int, double>>();
        /// <summary>
        /// Set while the dialog is closing, so a CloseDlg reached again from the closing handler's
        /// step changes does not close it a second time.
        /// </summary>
        bool mIsClosing = false;
        /// <summary>
        /// Snapshot of the dialog's length-only choice, taken in SetStepFour because closing the
        /// dialog clears mDlg before CoordinateCutting runs.
        /// </summary>
        bool mOnlyOptimize = false;
        /// <summary>
        /// Last component hovered in step 2; the length is not recalculated while it stays the
        /// same, and a click resets it to -1 so the next hover recalculates.
        /// </summary>
        int mOldRafterSelID = -1;

        /// <summary>
        /// Sets the prompt texts for the three steps and starts directly in step 1.
        /// </summary>
        public CmdSeparateCladding(MDIParent parent, string textFunction)
            : base(parent)
        {
            mTextFunction = textFunction;
            mTextStep1 = mMdiParent.StrMan.FindStringByKey("BauT-Ausw");
            mTextStep2 = mMdiParent.StrMan.FindStringByKey("Spar-Sel") + " Doppelclick nur Optimieren";
            mTextStep3 = mMdiParent.StrMan.keeCom.CLICK_Best;
            mStep = 0;
            mCountMax = -1;
            SetStepOne();
        }

        /// <summary>
        /// Finalizer: closes the dialog if it is still open when the command is collected.
        /// </summary>
        ~CmdSeparateCladding()
        {
            CloseDlg();
        }

        /// <summary>
        /// Resets the command to component selection: the dialog is closed, the pick counts and
        /// queued lengths are cleared, and a multi-select limited to four filter numbers is
        /// installed.
        /// </summary>
        public override void SetStepOne()
        {
            try
            {
                // mStep is set before CloseDlg so the closing handler sees step 1 and does not
                // call SetStepOne again.
                mStep = 1;
                CloseDlg();
                mRafList.Clear();
                mSelectedCnt2 = 0;
                mSelectedCnt1 = 0;
                mMdiParent.currentHowBtns = new Beaver.Buttons.HowSelect(this, eSelectDialogTypes.multy, eBoxTypes.component);
                // A new collection replaces the previous filter, so only the numbers added below
                // can be picked.
                mMdiParent.D3DModelCache.mParameter.mPickFilter = new intCollection();//clear filter
                mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(10204);
                mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(10205);
                mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(10209);
                mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(10203);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Called when the selection helper hands control back: a right click steps back, and in
        /// step 1 the chosen boxes are filtered before step 2 begins.
        /// </summary>
        public override void OnCmdComeBack(ChildViewBase sender, CmdMdiBase cmdArgs)
        {
            if (sender != null)
                mChildView = sender;

            if (cmdArgs.isMouseButtonRigth)
            {
                StepBack(sender);
            }

            if (mStep == 1)//Schritt1 : Bauteile auswählen
            {
                // Drops each box whose filter number is not one of the four allowed in step 1,
                // keeping mSelectedCnt1 equal to the boxes left; i-- re-tests the box that slides
                // into the freed slot. Example: filters 10204, 10006, 10203 with mSelectedCnt1 = 3
                // leave two boxes and a count of 2.
                for (int i = 0; i < mMdiParent.D3DModelCache.boxCollection.Count; i++)
                {
                    if (mMdiParent.D3DModelCache.boxCollection[i].mFilterNumber != 10204 && mMdiParent.D3DModelCache.boxCollection[i].mFilterNumber != 10205
                        && mMdiParent.D3DModelCache.boxCollection[i].mFilterNumber != 10209 && mMdiParent.D3DModelCache.boxCollection[i].mFilterNumber != 10203)
                    {
                        mMdiParent.D3DModelCache.boxCollection.RemoveAt(i);
                        mSelectedCnt1--;
                        i--;
                    }
                }
                SetStepTwo();
            }
            // Refreshed in every case so boxes removed above disappear from the view.
            mMdiParent.view.RefreshBoxes();
        }

        /// <summary>
        /// Switches picking to the second set of filter numbers with multi-selection on; the result
        /// is true whatever the base class returns.
        /// </summary>
        public override bool SetStepTwo()
        {
            try
            {
                mMdiParent.D3DModelCache.mParameter.mbMultyAllowed = true;
                if (base.SetStepTwo())
                {
                    SetUnPickFilter();
                }
                mMdiParent.howToolbar.Visible = false;

                mMdiParent.D3DModelCache.mParameter.mPickFilter = new intCollection();//clear filter
                mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(10006);
                mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(10007);
                mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(10031);
                mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(10032);
                mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(10004);

                ShowCurrendStatus();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return true;
        }

        /// <summary>
        /// Moves to confirmation only when at least one box follows the step-1 selection; otherwise
        /// mStep stays as it is.
        /// </summary>
        public override void SetStepThree()
        {
            try
            {
                if (mSelectedCnt1 >= mMdiParent.countBoxElements)
                    return;
                mStep = 3;
                ShowCurrendStatus();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// The mStep == 4 guard makes the cut run once: closing the dialog below fires
        /// mDlg_FormClosing, which can call SetStepFour again.
        /// </summary>
        public override void SetStepFour()
        {
            try
            {
                if (mStep == 4)
                    return;
                mStep = 4;
                // Read before CloseDlg, since the FormClosed handler sets mDlg to null.
                mOnlyOptimize = mDlg is not null && mDlg.OnlyOptimize;
                // With mStep already 4, the closing handler takes its accept branch whatever isOK
                // is, and may append one more entry to mRafList through SetDistance(true) before
                // the cut reads it.
                CloseDlg();
                CoordinateCutting();
                mMdiParent.view.ClearBoxes();
                mMdiParent.view.RefreshBoxes();
                // Returning to step 1 also resets the counts and mRafList for the next cut.
                SetStepOne();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Applies the queued lengths to NcTree. For each picked member it creates a new piece of
        /// every step-1 component between that member's plane and the next member's plane, then
        /// shortens the originals at each member's plane; components never hit only receive
        /// cladLen. New pieces are recorded in mUndoPlaced, replaced and untouched originals in
        /// mDelete, and both go into one undo entry.
        /// </summary>
        private void CoordinateCutting()
        {
            try
            {
                NCTreeStructW helptree, helptree2;
                Undo.UndoBaseObj mUndo = new UndoBaseObj();
                mUndo.text = mTextFunction;
                UndoNcTreeObj mDelete = new UndoNcTreeObj(mMdiParent.NcTree, eUndoTyp.Replace);
                UndoNcTreeObj mUndoPlaced = new UndoNcTreeObj(mMdiParent.NcTree, eUndoTyp.Place);

                // iCI is advanced before use, so the k-th picked member (0-based) reads mRafList[k
                // + 1]; entry 0 serves the second pass and the untouched components.
                int iCI = 0;//CountInteraction, wird für RaftList.Count verwendet
                // Starts with every step-1 tree ID; an ID is removed once that component is cut,
                // so the IDs left at the end are the unchanged components.
                List<int> list = new List<int>();// die MarkingInfo will sich auf die neuen IDs beziehen

                for (int j = 0; j < mSelectedCnt1; j++)
                    list.Add(mMdiParent.D3DModelCache.boxCollection[j].mTreeID);


                // Skipped in length-only mode, where no new pieces are created.
                if (mSelectedCnt2 > 0 && !mOnlyOptimize)
                {
                    for (int i = mSelectedCnt1; i < mMdiParent.countBoxElements; i++)
                    {

                        iCI++;//Interaction einsetze vor dem Schnitt der Bauteilen

                        // Plane of the current picked member; it bounds each new piece on one
                        // side.
                        EqPlane planeLast = new FormularCut(mMdiParent.NcTree, mMdiParent.D3DModelCache.boxCollection[i].mTreeID, ePageTypes.not).GetPlaneXZ(0);

                        // Plane of the next picked member bounds the piece on the other side; the
                        // last member has none, so its pieces run on to the component's end.
                        EqPlane planeTest = null;
                        if (i + 1 < mMdiParent.countBoxElements)
                            planeTest = new FormularCut(mMdiParent.NcTree, mMdiParent.D3DModelCache.boxCollection[i + 1].mTreeID, ePageTypes.not).GetPlaneXZ(0);

                        for (int j = 0; j < mSelectedCnt1; j++)
                        {
                            helptree = new NCTreeStructW();
                            FormularCut mForm = new FormularCut(mMdiParent.NcTree, mMdiParent.D3DModelCache.boxCollection[j].mTreeID, ePageTypes.not);
                            EqRay ray = mForm.GetAxis();

                            VecXYZ cutPoint = ray.InterSection(planeLast);

                            EqPlane planeCheck = planeTest;
                            EqPlane planeFirst = planeLast;

                            // The next plane is used only if this component's axis really reaches
                            // it within 0.01; otherwise the piece stays open on that side.
                            if (planeCheck is not null)
                            {
                                VecXYZ v1 = ray.InterSection(planeTest);
                                if (v1 is null || !ray.IsPointOn(v1, 0.01))
                                    planeCheck = null;
                            }

                            // A component is cut only if the plane crosses its axis at least 1
                            // unit from both ends, so a member touching an end makes no
                            // zero-length piece. Example: an axis from 0 to 4000 crossed at 3999.5
                            // is skipped.
                            if (cutPoint is not null && ray.IsPointOn(cutPoint, 0.001)
                                && ray.Org.GetDistanceTo(cutPoint) >= 1 && ray.NewP2.GetDistanceTo(cutPoint) >= 1)
                            {
                                // The piece is built in a scratch tree under a logical client
                                // carrying the parent's matrix, so it sits in the same frame once
                                // inserted under nodeP.
                                int nodeP = mMdiParent.NcTree.NODE_GetParentID(mForm.id, 1);
                                int id = helptree.NODE_CreateLogicalClient(0, "hn", mMdiParent.NcTree.NODE_GetMatrix(nodeP));
                                int ny;
                                list.Remove(mForm.id);//die Markierung-MarkingInfo wird gelöscht, wenn eins ausgeschnitten wird (wird noch eins ausgeschnitten nach dem Interaction nicht mehr aussgeschnitten)

                                // Components with filter 10203 are rebuilt as a new BEAM between
                                // the computed ends; all others are copied and trimmed.
                                if (mMdiParent.D3DModelCache.boxCollection[j].filterNumber != 10203)
                                {
                                    ny = helptree.BOUGH_InsertNode(id, false, mMdiParent.NcTree, mForm.id);
                                    helptree.NODE_SetCurrent(ny);
                                    helptree.NODE_AttribSet("cladLen", mRafList[iCI].mValue.ToString(), false);
                                    int res;
                                    TreeCNC trimtree = new TreeCNC(helptree);
                                    // With mFromStart the Org end is moved to this member's plane
                                    // and the NewP2 end to the next plane, and the other way round
                                    // otherwise; the second trim is skipped when that end already
                                    // lies within 1 of the next plane.
                                    if (mFromStart)
                                    {
                                        if (planeFirst is not null)
                                            trimtree.TrimComponent(ny, new EqPlane(ray.Org, new VecXYZ()), planeFirst, null, false, 0, out res);
                                        if (planeCheck is not null &&
                                            planeCheck.DistanceToPointAbs(ray.NewP2) > 1)
                                            trimtree.TrimComponent(ny, new EqPlane(ray.NewP2, new VecXYZ()), planeCheck, null, false, 0, out res); //trimRafter
                                    }
                                    else
                                    {
                                        if (planeFirst is not null)
                                            trimtree.TrimComponent(ny, new EqPlane(ray.NewP2, new VecXYZ()), planeFirst, null, false, 0, out res);
                                        if (planeCheck is not null &&
                                            planeCheck.DistanceToPointAbs(ray.Org) > 1)
                                            trimtree.TrimComponent(ny, new EqPlane(ray.Org, new VecXYZ()), planeCheck, null, false, 0, out res); //trimRafter
                                    }
                                }
                                else
                                {
                                    // The computed end points are multiplied by the parent's
                                    // inverse matrix into the parent frame before
                                    // NODE_PlaceComponent, and the new beam keeps the original
                                    // cross-section sizes.
                                    mMdiParent.NcTree.NODE_SetAsCurrent(nodeP);
                                    Matrix43 invM = new Matrix43(mMdiParent.NcTree.NODE_GetCurrentMatrixInv());
                                    helptree.NODE_SetAsCurrent(id);
                                    VecXYZ Org = ray.Org;
                                    VecXYZ NewP2 = ray.NewP2;
                                    if (mFromStart)
                                    {
                                        if (planeFirst is not null)
                                            Org = ray.InterSection(planeFirst);
                                        if (planeCheck is not null &&
                                            planeCheck.DistanceToPointAbs(ray.NewP2) > 1)
                                            NewP2 = ray.InterSection(planeCheck);
                                    }
                                    else
                                    {
                                        if (planeFirst is not null)
                                            NewP2 = ray.InterSection(planeFirst);
                                        if (planeCheck is not null &&
                                                planeCheck.DistanceToPointAbs(ray.Org) > 1)
                                            Org = ray.InterSection(planeCheck);
                                    }
                                    helptree.NODE_SelectComponent("BEAM");
                                    // Made current so NODE_GetName supplies the original
                                    // component's name for the new beam.
                                    mMdiParent.NcTree.NODE_SetCurrent(mForm.id);

                                    ny = helptree.NODE_PlaceComponent(mMdiParent.NcTree.NODE_GetName(), invM.MultPoint(Org).convertW(),
                                        invM.MultPoint(NewP2).convertW(), 0, mForm.sizeY, mForm.sizeZ);
                                    helptree.NODE_SetCurrent(ny);
                                    helptree.NODE_AttribSet("cladLen", mRafList[iCI].mValue.ToString(), false);
                                    helptree.NODE_SetMachineNumber(mMdiParent.D3DModelCache.boxCollection[j].filterNumber);
                                }

                                // The finished piece is inserted under the original parent, a copy
                                // of it is registered with mUndoPlaced, and its view objects are
                                // built.
                                ny = mMdiParent.NcTree.BOUGH_InsertNode(nodeP, false, helptree, ny);
                                helptree2 = new NCTreeStructW(false);
                                helptree2.BOUGH_InsertNode(0, true, mMdiParent.NcTree, ny);
                                mUndoPlaced.AddPartialTree(helptree2, ny, ny);
                                mMdiParent.view.CreateBoughObjects87(ny);
                            }
                        }
                    }
                }
                //Schneiden von eingelegten Rafter von eingelegten Beplankung
                for (int i = mSelectedCnt1; i < mMdiParent.countBoxElements; i++)
                {
                    // Second pass, run in both modes: each original component crossed by a picked
                    // member's plane is shortened to that plane, keeping the Org side when
                    // mFromStart is set and the NewP2 side otherwise.
                    EqPlane planeLast = new FormularCut(mMdiParent.NcTree, mMdiParent.D3DModelCache.boxCollection[i].mTreeID, ePageTypes.not).GetPlaneXZ(0);

                    for (int j = 0; j < mSelectedCnt1; j++)
                    {
                        helptree = new NCTreeStructW();
                        FormularCut mForm = new FormularCut(mMdiParent.NcTree, mMdiParent.D3DModelCache.boxCollection[j].mTreeID, ePageTypes.not);
                        EqRay ray = mForm.GetAxis();

                        VecXYZ cutPoint = ray.InterSection(planeLast);
                        if (cutPoint is not null && ray.IsPointOn(cutPoint, 0.001)
                                && ray.Org.GetDistanceTo(cutPoint) >= 1 && ray.NewP2.GetDistanceTo(cutPoint) >= 1)
                        {
                            int nodeP = mMdiParent.NcTree.NODE_GetParentID(mForm.id, 1);
                            int id = helptree.NODE_CreateLogicalClient(0, "hn", mMdiParent.NcTree.NODE_GetMatrix(nodeP));
                            if (mMdiParent.D3DModelCache.boxCollection[j].filterNumber != 10203)
                            {
                                int ny = helptree.BOUGH_InsertNode(id, false, mMdiParent.NcTree, mForm.id); //soll eingelegter Rafter und Sparrenbeplankung zeigen
                                list.Remove(mForm.id);//die Markierung-MarkingInfo wird gelöscht, wenn eins ausgeschnitten wird (wird noch eins ausgeschnitten nach dem Interaction nicht mehr aussgeschnitten)

                                helptree.NODE_SetCurrent(ny);
                                // Entry 0 of mRafList supplies the length for the shortened
                                // originals.
                                helptree.NODE_AttribSet("cladLen", mRafList[0].mValue.ToString(), false);
                                int res;
                                TreeCNC trimtree = new TreeCNC(helptree);
                                if (mFromStart)
                                {
                                    // Trimmed only when both ends lie more than 1 from the plane;
                                    // the other direction below uses 0.1 for the NewP2 end.
                                    if (planeLast.DistanceToPointAbs(ray.Org) > 1 && planeLast.DistanceToPointAbs(ray.NewP2) > 1)
                                        trimtree.TrimComponent(ny, new EqPlane(ray.NewP2, new VecXYZ()), planeLast, null, false, 0, out res); //trimRafter

                                }
                                else
                                {
                                    if (planeLast.DistanceToPointAbs(ray.NewP2) > 0.1 && planeLast.DistanceToPointAbs(ray.Org) > 1)
                                        trimtree.TrimComponent(ny, new EqPlane(ray.Org, new VecXYZ()), planeLast, null, false, 0, out res);
                                }
                            }
                            else
                            {
                                // The 10203 case again rebuilds a BEAM, here from the kept end to
                                // the plane crossing.
                                mMdiParent.NcTree.NODE_SetAsCurrent(nodeP);
                                Matrix43 invM = new Matrix43(mMdiParent.NcTree.NODE_GetCurrentMatrixInv());
                                helptree.NODE_SetCurrent(id);
                                VecXYZ Org = ray.Org;
                                VecXYZ NewP2 = ray.NewP2;
                                if (mFromStart)
                                {
                                    NewP2 = ray.InterSection(planeLast);
                                }
                                else
                                {
                                    Org = ray.InterSection(planeLast);
                                }
                                helptree.NODE_SelectComponent("BEAM");
                                mMdiParent.NcTree.NODE_SetCurrent(mForm.id);

                                int ny = helptree.NODE_PlaceComponent(mMdiParent.NcTree.NODE_GetName(), invM.MultPoint(Org).convertW(),
                                    invM.MultPoint(NewP2).convertW(), 0, mForm.sizeY, mForm.sizeZ);
                                helptree.NODE_SetCurrent(ny);
                                helptree.NODE_AttribSet("cladLen", mRafList[0].mValue.ToString(), false);
                                helptree.NODE_SetMachineNumber(mMdiParent.D3DModelCache.boxCollection[j].filterNumber);
                            }

                            mMdiParent.view.DeleteTesselObj(mForm.id);//delete Rafter //löst auch ein ViewRefresch aus
                            // Scratch-tree IDs are renumbered from the main tree's last ID before
                            // the scratch branch replaces the original.
                            helptree.MoveIDs(id, mMdiParent.NcTree.GetLastID());
                            helptree.NODE_SetCurrent(mMdiParent.NcTree.GetLastID());
                            helptree2 = new NCTreeStructW(false);
                            // The original is copied into mDelete before BOUGH_Replace overwrites
                            // it, so undo can restore it.
                            helptree2.BOUGH_InsertNode(0, true, mMdiParent.NcTree, mForm.id);
                            mDelete.AddPartialTree(helptree2, mForm.id, mForm.id);
                            mMdiParent.NcTree.BOUGH_Replace(mForm.id, helptree, helptree.NODE_ClientGetID(0));
                            mMdiParent.view.CreateBoughObjects87(mForm.id);
                        }
                    }
                }
                for (int i = 0; i < list.Count; i++)//Die unveränderte Rafter in Undo notieren.
                {
                    // When no picked boxes follow the step-1 selection, both cut loops are empty
                    // and this cladLen stamping from entry 0 is the whole effect.
                    int id = list[i];
                    helptree2 = new NCTreeStructW(false);
                    helptree2.BOUGH_InsertNode(0, true, mMdiParent.NcTree, id);
                    mDelete.AddPartialTree(helptree2, id, id);

                    mMdiParent.NcTree.NODE_SetAsCurrent(id);
                    mMdiParent.NcTree.NODE_AttribSet("cladLen", mRafList[0].mValue.ToString(), false);
                }

                // Only partials whose disposed flag is unset are attached, and the undo entry is
                // pushed only if it is not disposed.
                if (!mUndoPlaced.disposed)
                    mUndo.AddPartial(mUndoPlaced);
                if (!mDelete.disposed)
                    mUndo.AddPartial(mDelete);
                if (!mUndo.disposed)
                    mMdiParent.AddUndo(mUndo);

                mMdiParent.view.RefreshSolidModel(false);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// A left double click drops the picked members and their queued lengths and recalculates
        /// the length from the step-1 components' X extent through SetDistanceWithTimberLength,
        /// which opens the dialog in length-only mode if it is not open yet.
        /// </summary>
        public override void OnContainerDoubleClick(object sender, EventArgs e)
        {
            base.OnContainerDoubleClick(sender, e);
            try
            {
                if (mChildView.IsBeingDragged)
                    return;
                // The right button steps back one step; reaching step 0 ends the command.
                if (mMouseButtonRigth == true)
                {
                    mStep--;
                    switch (mStep)
                    {
                        case 0: mMdiParent.CommandsClear(); break;
                        case 1: SetStepOne(); break;
                        case 2: SetStepTwo(); break;//siehe auch cmdBase.OnCmdComeBack
                        case 3: SetStepThree(); break;//siehe auch cmdBase.OnCmdComeBack
                    }
                    return;
                }
                if (mSelectedCnt1 == 0)
                    return;

                // Clearing mRafList together with the count keeps
                // SetDistanceWithTimberLength(false) from reading mRafList[0], since its removal
                // branch needs mSelectedCnt2 != 0.
                if (mSelectedCnt2 != 0)
                {
                    for (int i = 0; i < mSelectedCnt2; i++)
                        mMdiParent.view.DeleteBoxElementAboutItem(mMdiParent.countBoxElements - 1);
                    mSelectedCnt2 = 0;
                    mRafList.Clear();
                }

                SetDistanceWithTimberLength(false);
                mStep = 2;
                ShowCurrendStatus();
                mMdiParent.view.RefreshBoxes();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// In step 2 keeps one preview box under the cursor: the previous one is removed, the
        /// hovered component is boxed if it is not already, and the dialog length is refreshed only
        /// when the hovered ID changes.
        /// </summary>
        public override void OnContainerMouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                base.OnContainerMouseMove(sender, e);
                mChildView = (ChildViewBase)sender;
                if (mChildView == null)
                    return;
                if (!mChildView.IsBeingDragged && !mMouseButtonRigth && mStep == 2)
                {
                    ClearBoxes();

                    if (mCurrentTreeID >= 0)
                    {
                        if (PlaceRunningBeam(mCurrentTreeID))
                        {
                            if (mOldRafterSelID != mCurrentTreeID)
                                SetDistance(false);
                        }
                        mOldRafterSelID = mCurrentTreeID;
                    }
                }
                Mdi.view.RefreshBoxes();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Left clicks drive the command: in step 2 a click toggles the hovered member in or out of
        /// the picks, and in step 3 it runs the cut.
        /// </summary>
        public override void OnContainerClick(object sender, EventArgs e)
        {
            base.OnContainerClick(sender, e);
            try
            {
                if (mChildView.IsBeingDragged)
                    return;
                // Same right-button step-back as the double click handler.
                if (mMouseButtonRigth == true)
                {
                    mStep--;
                    switch (mStep)
                    {
                        case 0: mMdiParent.CommandsClear(); break;
                        case 1: SetStepOne(); break;
                        case 2: SetStepTwo(); break;//siehe auch cmdBase.OnCmdComeBack
                        case 3: SetStepThree(); break;//siehe auch cmdBase.OnCmdComeBack
                    }
                    return;
                }
                switch (mStep)
                {
                    case 2:
                        ClearBoxes();
                        // IsSelectionToAdd returns false and removes the pick when the member was
                        // already picked, so a second click undoes the selection; otherwise the
                        // member is counted and its length queued.
                        if (mCurrentTreeID > 0 && IsSelectionToAdd() && PlaceRunningBeam(mCurrentTreeID))
                        {
                            mSelectedCnt2++;
                            SetDistance(true);
                            // -1 forces the next hover to recompute the length.
                            mOldRafterSelID = -1;
                        }
                        // Without multi-selection one pick is enough, and the command moves
                        // straight to confirmation.
                        if (!mMdiParent.D3DModelCache.mParameter.mbMultySelection && mSelectedCnt2 > 0)
                        {
                            SetStepThree();
                            SetDistance(false);
                        }
                        mMdiParent.view.RefreshBoxes();
                        break;
                    case 3 :
                        SetStepFour();
                        break;
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Removes the hover preview box, present only when the collection holds more boxes than
        /// both selections together. Example: mSelectedCnt1 = 3, mSelectedCnt2 = 2 and 6 boxes give
        /// 6 - 2 &gt; 3, so box 5 is deleted; with 5 boxes nothing is removed. In other steps every
        /// box is cleared.
        /// </summary>
        void ClearBoxes()
        {
            switch (mStep)
            {
                case 1 :
                case 2:
                    if (mMdiParent.countBoxElements - mSelectedCnt2 > mSelectedCnt1)
                    {

                        mMdiParent.D3DModelCache.DeleteBoxElementAboutItem(mMdiParent.countBoxElements - 1);
                        return;
                    }
                    break;
                default:
                    mMdiParent.view.ClearBoxes();
                    break;
            }
        }

        /// <summary>
        /// The length is the largest X extent of the step-1 components' boxes from NODE_GetBox,
        /// e.g. extents of 4200 and 5100 give 5100. A newly opened dialog gets OnlyOptimize set
        /// after Show.
        /// </summary>
        internal void SetDistanceWithTimberLength(bool addToList)//lfdM optimierung
        {
            try
            {
                double length = 0;
                MCppLink.XYZW As = new MCppLink.XYZW();
                MCppLink.XYZW Ae = new MCppLink.XYZW();
                for (int k = 0; k < mSelectedCnt1; k++)
                {
                    mMdiParent.NcTree.NODE_SetAsCurrent(mMdiParent.D3DModelCache.boxCollection[k].mTreeID);
                    mMdiParent.NcTree.NODE_GetBox(true, As, Ae, false);

                    length = Math.Max(Math.Abs(Ae.GetX() - As.GetX()), length);
                }

                if (mDlg is null)
                {
                    mDlg = new SeparateCladdingDlg(mMdiParent, this);
                    mDlg.TopMost = true;
                    mDlg.FormClosing += new FormClosingEventHandler(mDlg_FormClosing);
                    mDlg.FormClosed += new FormClosedEventHandler(mDlg_FormClosed);
                    mMdiParent.SetWhatBarEnable(false, true);
                    mMdiParent.mIsChildviewEscapeKeyAllowed = false;
                    mDlg.Show();
                    mDlg.OnlyOptimize = true;
                }

                // Removing at mSelectedCnt1 once per pick deletes the picked boxes that follow the
                // step-1 selection. With addToList the queued lengths are cleared so only the
                // entry added below remains; without it, entry 0 is updated in place and must
                // already exist.
                if (mSelectedCnt2 != 0 && mDlg.OnlyOptimize)
                {
                    for (int i = mSelectedCnt1; i < mSelectedCnt1 + mSelectedCnt2; i++)//die schon angelegten BoxElemente löschen, wenn auf onlyOptimize ausgewählt wird
                        mMdiParent.D3DModelCache.boxCollection.RemoveAt(mSelectedCnt1);
                    mSelectedCnt2 = 0;

                    if (addToList)
                        mRafList.Clear();
                    else
                    {
                        mDlg.SetDistance(length);
                        mRafList[0].mValue = mDlg.Length;
                    }
                }
                mDlg.SetDistance(length);
                // The appended entry has key -1, marking a length not tied to a picked member.
                if (addToList)
                    mRafList.Add(new KeyValue<int, double>(-1, mDlg.Length));
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Computes the dialog length for the latest pick and optionally queues it. Distances are
        /// taken from a vertical plane through the last box's axis start whose normal is the axis
        /// direction turned 90 degrees in XY: for an axis along (1, 0, 0) the normal is (0, 1, 0),
        /// so the distance is the Y offset. With one box after the selection, or outside step 2,
        /// the largest offset over the step-1 components is used; otherwise it is the offset of the
        /// previous pick.
        /// </summary>
        internal void SetDistance(bool addToList)//TrimRafter with Cladding
        {
            try
            {
                // Needs at least one step-1 component and at least one box after them.
                if (mMdiParent.countBoxElements <= mSelectedCnt1 || mSelectedCnt1 < 1)
                    return;

                if (mDlg is not null)
                    mFromStart = mDlg.FromStart;

                if (mDlg is not null && mDlg.OnlyOptimize)
                {
                    SetDistanceWithTimberLength(addToList);
                    return;
                }

                EqRay rayFirst = null;
                EqRay ray;
                int checkCnt = -1;
                if (mStep == 2) //anschneiden bei Auswahl hinzufügen
                {
                    // Exactly one box after the selection: the hovered or first picked member.
                    if (mMdiParent.countBoxElements - mSelectedCnt1 == 1)//so, wenn noch di einzulegend ist bzw eingelguet
                    {
                        checkCnt = mSelectedCnt1;
                        FormularCut fromEnd = new FormularCut(mMdiParent.NcTree, mMdiParent.D3DModelCache.boxCollection[mSelectedCnt1].mTreeID, ePageTypes.not);
                        ray = fromEnd.GetAxis();
                    }
                    else
                    {
                        // Two or more: the last two boxes are the previous and current members,
                        // and the gap between them becomes the length.
                        FormularCut fromStart = new FormularCut(mMdiParent.NcTree, mMdiParent.D3DModelCache.boxCollection[mMdiParent.countBoxElements - 2].mTreeID, ePageTypes.not);
                        rayFirst = fromStart.GetAxis();
                        FormularCut fromEnd = new FormularCut(mMdiParent.NcTree, mMdiParent.D3DModelCache.boxCollection[mMdiParent.countBoxElements - 1].mTreeID, ePageTypes.not);
                        ray = fromEnd.GetAxis();
                    }
                }
                else
                {
                    checkCnt = mSelectedCnt1;
                    FormularCut fromEnd = new FormularCut(mMdiParent.NcTree, mMdiParent.D3DModelCache.boxCollection[mMdiParent.countBoxElements - 1].mTreeID, ePageTypes.not);
                    ray = fromEnd.GetAxis();
                }

                double length;
                EqPlane planeToTest = new EqPlane(ray.Org, VecXYZ.Normalize(new VecXYZ(-ray.Dir.Y, ray.Dir.X, 0)));

                if (rayFirst is null)
                    length = GetMaxDistance(checkCnt, planeToTest);
                else if (mFromStart == true)
                    length = planeToTest.DistanceToPointAbs(rayFirst.Org);//siehe command.cs zone 3672
                else
                    length = planeToTest.DistanceToPointAbs(rayFirst.NewP2);//siehe command.cs zone 3672

                if (mDlg is null)
                {
                    mDlg = new SeparateCladdingDlg(mMdiParent, this);
                    mDlg.TopMost = true;
                    mDlg.FormClosing += new FormClosingEventHandler(mDlg_FormClosing);
                    mDlg.FormClosed += new FormClosedEventHandler(mDlg_FormClosed);
                    mMdiParent.SetWhatBarEnable(false, true);
                    mMdiParent.mIsChildviewEscapeKeyAllowed = false;
                    mDlg.Show();
                }
                if (mCurrentTreeID != mOldRafterSelID) //mOldRafterSelID dient auch hier wenn Bauteil im anderen Schritt 1 ausgesucht wird
                    mDlg.SetDistance(length);

                // Queued under the current tree ID so the entry matches its pick.
                if (addToList)
                    mRafList.Add(new KeyValue<int, double>(mCurrentTreeID, mDlg.Length));
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Returns the largest distance from testPlane to the measured end of the first checkCnt
        /// components whose axis crosses the plane within 0.01, or 0 when none do or on error.
        /// Outside step 2 each axis is reversed first, so mFromStart then measures from the
        /// original NewP2 end and the opposite setting from the original Org end.
        /// </summary>
        double GetMaxDistance(int checkCnt, EqPlane testPlane)
        {
            try
            {
                var max = 0.0;
                for (int i = 0; i < checkCnt; i++)
                {
                    EqRay ray;
                    if (mStep == 2)
                    {
                        FormularCut fromEnd1 = new FormularCut(mMdiParent.NcTree, mMdiParent.D3DModelCache.boxCollection[i].mTreeID, ePageTypes.not);
                        ray = fromEnd1.GetAxis();
                    }
                    else
                    {
                        FormularCut fromEnd1 = new FormularCut(mMdiParent.NcTree, mMdiParent.D3DModelCache.boxCollection[i].mTreeID, ePageTypes.not);
                        ray = fromEnd1.GetAxis();
                        ray = new EqRay(ray.NewP2, ray.Org);
                    }

                    VecXYZ cutPlane = ray.InterSection(testPlane);
                    if (cutPlane is not null && ray.IsPointOn(cutPlane, 0.01))
                    {
                        if (mFromStart)
                            max = Math.Max(testPlane.DistanceToPointAbs(ray.Org), max); //siehe command.cs zone 3672
                        else
                            max = Math.Max(testPlane.DistanceToPointAbs(ray.NewP2), max);//siehe command.cs zone 3672
                    }
                }
                return max;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return 0;
        }

        /// <summary>
        /// Drops the reference and enables again the toolbar and escape key that were disabled when
        /// the dialog opened.
        /// </summary>
        void mDlg_FormClosed(object sender, FormClosedEventArgs e)
        {
            mDlg = null;
            mIsClosing = false;
            mMdiParent.SetWhatBarEnable(true, true);
            mMdiParent.mIsChildviewEscapeKeyAllowed = true;
        }

        /// <summary>
        /// A cancel outside step 4 discards all boxes and returns to step 1. An accept, or any
        /// close during step 4, queues the current length (as a -1 entry when nothing was picked in
        /// step 2) and runs the cut if the command is in step 3 or any length is queued.
        /// </summary>
        void mDlg_FormClosing(object sender, FormClosingEventArgs e)
        {
            mIsClosing = true;
            mFromStart = mDlg.FromStart;
            if (!mDlg.isOK && mStep != 4)
            {
                mMdiParent.D3DModelCache.ClearBoxes();
                mMdiParent.view.RefreshBoxes();
                // When already in step 1 the reset is skipped; SetStepOne's own CloseDlg returns
                // early because mIsClosing is set.
                if (mStep != 1)
                    SetStepOne();
            }
            else
            {
                if (mStep == 2 && mSelectedCnt2 == 0)//wenn am Anfang nur eine BauteilSeite markiert ist
                    mRafList.Add(new KeyValue<int, double>(-1, mDlg.Length));
                else
                    SetDistance(true);
                if (mStep == 3 || mRafList.Count != 0)
                    SetStepFour();
            }
        }

        /// <summary>
        /// Linear search of mRafList for the first entry with the given key; null when none
        /// matches.
        /// </summary>
        private KeyValue<int, double> GetValueFromList(int id)
        {
            try
            {
                foreach (KeyValue<int, double> kv in mRafList)
                {
                    if (kv.mKey == id)
                        return kv;
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return null;
        }

        /// <summary>
        /// Close raises FormClosing and FormClosed, and the FormClosed handler sets mDlg to null,
        /// hence the null-conditional Dispose. While mIsClosing is set the dialog is already
        /// closing, so nothing is done.
        /// </summary>
        void CloseDlg()
        {
            try
            {
                if (mDlg is null || mIsClosing)
                    return;
                mDlg.Close();
                mDlg?.Dispose();
                mDlg = null;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Ensures a box exists for tree ID id, adding one through the view only when none is
        /// found; returns false for negative IDs or on error and true otherwise, also when the box
        /// was already there.
        /// </summary>
        bool PlaceRunningBeam(int id)
        {
            try
            {
                if (id < 0)
                    return false;
                if (mMdiParent.D3DModelCache.boxCollection.FindAboutTreeID(id) is null)
                    mMdiParent.view.SetBoxElement(id);
                return true;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return false;
        }

        /// <summary>
        /// True when a and b differ by less than dTol, e.g. 2.0 and 2.0004 with 0.001.
        /// </summary>
        bool IsEqual(double a, double b, double dTol)
        {
            return Math.Abs(a - b) < dTol;
        }

        /// <summary>
        /// Returns false after removing the pick when the current component's box is among the
        /// picked members; mRafList loses the entry at the same relative index, e.g. box 5 with
        /// mSelectedCnt1 = 3 removes entry 2. A component that is not boxed, or only in the step-1
        /// selection, returns true.
        /// </summary>
        bool IsSelectionToAdd()//wenn das markierte Rafter in Liste soll das ausgelscoht werden.
        {
            try
            {
                MBaseObj el = mMdiParent.D3DModelCache.boxCollection.FindAboutTreeID(mCurrentTreeID);
                if (el is not null)
                {
                    for (int i = mSelectedCnt1; i < mMdiParent.countBoxElements; i++)
                    {
                        if (mMdiParent.D3DModelCache.boxCollection[i].mTreeID == el.mTreeID)//zu löschender Rafter
                        {
                            mRafList.RemoveAt(i - mSelectedCnt1);
                            mMdiParent.D3DModelCache.DeleteBoxElementAboutItem(i);
                            mSelectedCnt2--;
                            return false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return true;
        }
    }
}
