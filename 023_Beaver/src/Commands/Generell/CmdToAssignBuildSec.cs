/*
 * Moves the boxes the user selected in the 3D view either into another build section or onto a
 * layer, and separately builds layers for roof surfaces, dormers and chimneys. CmdToAssignBuildSec
 * works as a two-step command: step one sets up picking in the view, and a left click hands
 * control to step two. Step two opens the dialog for the chosen assignment type and then rewrites
 * the project tree, the model cache objects and the undo history. The command then returns to step
 * one or ends. CmdCreateLayersRoofSurface does all its work from its constructor, walking the roof
 * nodes of the tree and making one layer per group.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevComponents.DotNetBar;

using MCppLink;
using BeaverDll;
using BeaverDll.View3D;
using BeaverDll.View3D.XModel;
using BeaverDll.Common;

using Beaver;
using Beaver.Buttons;
using Beaver.Forms;
using Beaver.Forms.Generell;
using Beaver.Undo;

namespace Beaver.Commands.Generell
{
    /// <summary>
    /// Summary description for cmdAssignBuildSec.
    /// </summary>
    public class CmdToAssignBuildSec : CmdMdiBaseWithCancel
    {
        /// <summary>
        /// Assignment mode. It picks the captions in the constructor and the branch taken in
        /// SetStepTwo.
        /// </summary>
        eAssignTyp mAssignTyp = eAssignTyp.buildSec;
        /// <summary>
        /// 1 starts with selection. Any other value skips selection and runs the dialog step at
        /// once on whatever is already selected.
        /// </summary>
        int miStartStep = 1;

        public CmdToAssignBuildSec(MDIParent parent, eAssignTyp typ, int iStartStep)
            :
        base(parent)
        {
            // Without a parent window no captions are set and no step is entered, so the command
            // stays inert.
            if (mMdiParent == null) return;

            this.miStartStep = iStartStep;
            mAssignTyp = typ;

            // Each mode loads its function caption and step-one prompt from the string table. Both
            // layer modes share the second dialog path later on.
            switch (mAssignTyp)
            {
                case eAssignTyp.buildSec:
                    this.mTextFunction = mMdiParent.StrMan.FindStringByKey("Btle/Grpn-Zu-Bauab");
                    this.mTextStep1 = mMdiParent.StrMan.FindStringByKey("Btle/Grpn-Sel");
                    break;
                case eAssignTyp.layer:
                    this.mTextFunction = mMdiParent.StrMan.FindStringByKey("Btle/Grpn-Zu-Layer");
                    this.mTextStep1 = mMdiParent.StrMan.FindStringByKey("Btle/Grpn-Sel");
                    break;
                case eAssignTyp.buildSecToLayer:
                    this.mTextFunction = mMdiParent.StrMan.FindStringByKey("Bauab-Zu-Layer");
                    this.mTextStep1 = mMdiParent.StrMan.FindStringByKey("Layer-Sel");
                    break;
            }

            if (miStartStep == 1)//step2 sind alle Dialoge nach der Selection
                this.SetStepOne();
            else
                this.SetStepTwo();
        }

        /// <summary>
        /// Puts the command into selection mode, so the next left click in the view arrives through
        /// OnCmdComeBack and starts step two.
        /// </summary>
        public void SetStepOne()
        {
            if (mMdiParent == null) return;

            // Any previous selection is dropped and the view redrawn, so that step two acts only
            // on boxes picked from here on.
            mMdiParent.view.ClearBoxes();
            mMdiParent.view.RefreshBoxes();
            mStep = 1;
            this.ShowCurrendStatus();

            // Picking is switched to whole 2D units. Machine numbers 70001 and 70003 are excluded
            // from picking, and the positive pick filter is cleared so nothing else is restricted.
            mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.fullUnit2D;
            mMdiParent.currentHowBtns = new HowSelect(this, eSelectDialogTypes.change, eBoxTypes.roofLow);
            mMdiParent.D3DModelCache.mParameter.mUnPickFilter = new BeaverDll.Common.intCollection(new int[] { 70001, 70003 });
            mMdiParent.D3DModelCache.mParameter.mPickFilter = null;
        }

        /// <summary>
        /// Moves every selected node, or a suitable ancestor of it, under the build section the
        /// user picks in the dialog. A cancelled dialog changes nothing, and any exception is
        /// logged through Globals.AddError rather than thrown.
        /// </summary>
        private void ToAssignBuildSec()
        {
            try
            {
                // Must run before the loop below. It removes from the box collection those boxes
                // whose nodes are replaced by a parent, and returns those parent IDs as the
                // starting list.
                List<int> affectedWalls = CheckForWallLayerAndGetWallIds();

                using (ToAssignBuildSec frm = new ToAssignBuildSec(this))
                {
                    frm.ShowDialog();
                    if (!frm.canceled)
                    {
                        int iBauaNewID = frm.mTargetBulidSecID;
                        int currentNodeID = 0;
                        NCTreeStructW tree = mMdiParent.project.NcTree;
                        bool isFirstPartition = true;

                        // This count is taken after the removal above, so only boxes that were not
                        // replaced by a parent are appended here.
                        int countBox = mMdiParent.countBoxElements;

                        for (int i = 0; i < countBox; i++)
                        {
                            affectedWalls.Add(mMdiParent.view.GetBoxTreeID(i));
                        }

                        foreach (int toAssignBS in affectedWalls)
                        {
                            // For each ID, currentNodeID may be raised to an ancestor and targetID
                            // may be changed to a chimney group before the final move. Both start
                            // again from the selected node and the chosen section.
                            currentNodeID = toAssignBS;
                            int targetID = iBauaNewID;

                            // Nodes that cannot be made current, and nodes with machine number
                            // 70002, are skipped without any change.
                            if (tree.NODE_SetAsCurrent(currentNodeID))
                            {
                                int machine_Number = tree.NODE_GetMachineNumber();

                                if (machine_Number != 70002)
                                {
                                    // For 80512 the node two levels up is the one moved. If its
                                    // ancestor of type 80002 is already the target section, there
                                    // is nothing to do.
                                    if (machine_Number == 80512)
                                    {
                                        currentNodeID = tree.NODE_GetParentID(currentNodeID, 2);
                                        tree.NODE_SetAsCurrent(currentNodeID);

                                        //wenn hoe sind dann der aktuelle bereich der sihc bereits im richtigen Bereich
                                        if (tree.NODE_FindParent(currentNodeID, 80002) == iBauaNewID)
                                            continue;

                                        // machine_Number is read again so that the range checks
                                        // below test the ancestor rather than the selected node.
                                        machine_Number = tree.NODE_GetMachineNumber(); ;
                                    }
                                    else if (machine_Number == 10502)
                                    {
                                        // A node whose 80002 ancestor already is the target
                                        // section is left where it is.
                                        if (tree.NODE_FindParent(currentNodeID, 80002) == iBauaNewID)
                                        {
                                            continue;
                                        }

                                        // The question is asked only while isFirstPartition is
                                        // true. Answering Yes keeps it true, so each later such
                                        // node is asked again and its parent is moved. Answering
                                        // No sets it false, so no further question comes and every
                                        // later node is moved on its own.
                                        if (isFirstPartition)
                                        {
                                            int parentID_1 = tree.NODE_GetParentID(currentNodeID, 1);

                                            if (tree.NODE_GetMachineNumber(parentID_1) == 80217)//Rostlasche aktuell
                                            {
                                                if (MessageBoxEx.Show(mMdiParent.StrMan.FindStringByKey("MovePartition"), mMdiParent.StrMan.FindStringByKey("PartitionFound"), MessageBoxButtons.YesNo,
                                                        MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                                                {
                                                    isFirstPartition = true;
                                                }
                                                else
                                                {
                                                    isFirstPartition = false;
                                                }

                                                if (isFirstPartition)
                                                {
                                                    currentNodeID = parentID_1;
                                                }
                                            }
                                        }

                                        tree.NODE_SetAsCurrent(currentNodeID);
                                        machine_Number = tree.NODE_GetMachineNumber();
                                    }
                                    else if (machine_Number == 44001)//wenn es sich um ein Kamin handelt
                                    {
                                        // Chimneys are not moved into the section directly. They
                                        // go under that section's chimney group, which is created
                                        // when FindChimneyBought returns a negative ID.
                                        int chimneyID = Beaver.Common.Chimney.FindChimneyBought(tree, iBauaNewID);//prüfen ob es für bauabschnitt einen SchornSteingruppe gibt

                                        if (chimneyID < 0)
                                            chimneyID = Beaver.Common.Chimney.CreateChimneyNodeCollection(tree, iBauaNewID);

                                        targetID = chimneyID;

                                        // The chimney node is reselected because the group lookup
                                        // may have changed the current node. The node actually
                                        // moved is the chimney's direct parent.
                                        if (!tree.NODE_SetAsCurrent(currentNodeID))
                                            continue;

                                        currentNodeID = tree.NODE_GetParentID();
                                        tree.NODE_SetAsCurrent(currentNodeID);
                                        machine_Number = tree.NODE_GetMachineNumber();
                                    }//eine Wand oder ein Boden ist selektiert, bekommt neuen Parent in der ganzen Wand, der Decke etc.

                                    // For machine numbers 80298 to 80599, or 80121, the move is
                                    // raised first to an 80201 ancestor, if there is one, and then
                                    // to the roof-style ancestor.
                                    if ((machine_Number >= 80298 && machine_Number <= 80599) || machine_Number == 80121)
                                    {
                                        int woodParent = Beaver.Common.TreeCNC.FindParent(tree, currentNodeID, 80201);

                                        if (woodParent > -1)
                                        {
                                            currentNodeID = woodParent;
                                        }

                                        int roofArticleNodeID = Beaver.Common.TreeCNC.FindParent(tree, currentNodeID, ProjectData.RoofStylesArray());
                                        // When the roof-style node sits under an 80103 node, the
                                        // roofs are joined, and the user chooses between moving
                                        // only this roof style or the whole joined node. If the
                                        // dialog is not confirmed, currentNodeID stays at the
                                        // 80201 ancestor or the selected node.
                                        int joinedTimberNodeID = Beaver.Common.TreeCNC.FindParent(tree, roofArticleNodeID, 80103);

                                        if (joinedTimberNodeID > -1)
                                        {
                                            string queryTitel = Mdi.StrMan.FindStringByKey("MoveUnitedRoofs");
                                            string queryText = Mdi.StrMan.FindStringByKey("MoveSelRoofOnly");

                                            using (SelectDeleteRoofDlg dlgSelect = new SelectDeleteRoofDlg(queryTitel, queryText))
                                            {
                                                dlgSelect.Text = this.mTextFunction;
                                                dlgSelect.ShowDialog();

                                                if (dlgSelect.isOK)
                                                {
                                                    if (dlgSelect.mIsRoofStyle)
                                                        currentNodeID = roofArticleNodeID;
                                                    else
                                                        currentNodeID = joinedTimberNodeID;
                                                }
                                            }
                                        }
                                        else if (roofArticleNodeID > -1)
                                        {
                                            currentNodeID = roofArticleNodeID; //Balklage Dachfläche Seitenwand
                                        }
                                    }

                                    // For 80699 the parent of the current tree node is moved,
                                    // unless its 80002 ancestor already is the target section.
                                    if (machine_Number == 80699)//Dachfenster off-roof-Ebene
                                    {
                                        currentNodeID = tree.NODE_GetParentID();

                                        if (tree.NODE_FindParent(currentNodeID, 80002) == iBauaNewID)//wenn hoe sind dann der aktuelle bereich der sihc bereits im richtigen Bereich
                                            continue;
                                    }

                                    // A negative target or node ID, for example from a failed
                                    // lookup, skips the move. After a move the node's wall layer
                                    // number is reset to -1.
                                    if (targetID >= 0 && currentNodeID >= 0)
                                    {
                                        tree.BOUGH_MoveLogical(targetID, currentNodeID, true);
                                        tree.NODE_SetCurrent(currentNodeID);
                                        tree.NODE_SetWallLayerNumber(-1);
                                    }
                                }
                            }
                        }

                        // The solid model is rebuilt once, after all moves, rather than once per
                        // node.
                        mMdiParent.view.UpdateSolidModel();
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Replaces selected boxes of certain machine numbers by an ancestor node and returns those
        /// ancestors without duplicates. The replaced boxes are removed from the model cache's box
        /// collection, so the caller's later pass over the remaining boxes does not handle them
        /// twice.
        /// </summary>
        List<int> CheckForWallLayerAndGetWallIds()
        {
            NCTreeStructW tree = mMdiParent.project.NcTree;
            int countBox = mMdiParent.countBoxElements;
            List<int> affectedWalls = new List<int>();
            int hideParent;

            for (int i = 0; i < countBox; i++)
            {
                // NODE_SetCurrent must succeed before the machine number is read. Boxes whose tree
                // ID cannot be selected stay in the collection untouched.
                if (tree.NODE_SetCurrent(mMdiParent.view.GetBoxTreeID(i)))
                {
                    int machineNumber = tree.NODE_GetMachineNumber();

                    switch (machineNumber)
                    {
                        //wird die wand anders verbaut, so wird auch der LAyer an die außenkannte gesetzt.
                        case 30001:
                        case 30003:
                        case 30006:
                        case 30009:
                        case 30004:
                        case 30013:
                        case 30014:
                        case 30011:
                        case 30002:
                        case 30007:
                        case 30008:
                        case 30012:
                        case 30005:
                        case 30010:
                        case 40001:
                        case 40002:
                        case 40003:
                        case 40004:
                        case 40005:
                        case 40006:
                        case 40007:
                        case 40008:


                            hideParent = tree.NODE_FindParent(tree.NODE_GetCurrentID(), 41010);

                            if (!affectedWalls.Contains(hideParent))
                            {
                                affectedWalls.Add(hideParent);
                            }

                            // After RemoveAt the next box moves down to index i. Stepping i and
                            // countBox back makes the loop look at that index again instead of
                            // skipping a box.
                            mMdiParent.D3DModelCache.boxCollection.RemoveAt(i);
                            i--;
                            countBox--;

                            continue;
                    }

                    // && binds tighter than ||, so this matches 90001 to 90005 or exactly 41020.
                    // Those nodes are replaced by their 80240 ancestor.
                    if (machineNumber > 90000 && machineNumber < 90006 || machineNumber == 41020)//ausgeblendete
                    {
                        hideParent = tree.NODE_FindParent(tree.NODE_GetCurrentID(), 80240);

                        if (!affectedWalls.Contains(hideParent))
                        {
                            affectedWalls.Add(hideParent);
                        }

                        mMdiParent.D3DModelCache.boxCollection.RemoveAt(i);
                        i--;
                        countBox--;

                        continue;
                    }
                }
            }
            
            return affectedWalls;
        }

        /// <summary>
        /// Gets a layer name, index and number from one of two dialogs and then applies it in the
        /// current mode. Cancelling either dialog returns without changes, and exceptions are
        /// logged.
        /// </summary>
        private void ToAssignLayer()
        {
            try
            {
                string name = "";
                int wallID = -1;
                int LayerIDX = -1;

                // With no layers yet, a new one is created through CreateLayerDlg. Its number
                // comes back in wallID through the ref argument, and its index is taken as 0.
                if (mMdiParent.project.countLayers < 1)//noch keiner unterhalb von Layers existent, also einen noch anlegen
                {
                    using (CreateLayerDlg frm = new CreateLayerDlg(mMdiParent))
                    {
                        frm.ShowDialog();

                        if (frm.isOK)
                        {
                            int iCurrentLayerID = mMdiParent.project.CreateLayer(frm.layerName, ref wallID);

                            if (iCurrentLayerID > 0)
                            {
                                name = frm.layerName;
                                LayerIDX = 0;

                                ((ChildViewBase)mMdiParent.ActiveChild).mLayerColl.AddInfo(iCurrentLayerID, false);

                                // After the first layer is created, the layer combo box is
                                // disabled and shows the inactive-layer caption.
                                mMdiParent.ComboBoxLayers.Text = mMdiParent.StrMan.FindStringByKey("Layer-Inactive");
                                mMdiParent.ComboBoxLayers.Enabled = false;
                            }
                            else
                                return;
                        }
                        else
                            return;
                    }
                }
                else
                {
                    using (ToAssignLayerDlg frm = new ToAssignLayerDlg(this))
                    {
                        frm.ShowDialog();

                        if (frm.isOK)
                        {
                            name = frm.LayerName;
                            LayerIDX = frm.LayerIndex;

                            // The layers node is made current and then its client at LayerIDX, so
                            // that the "Nr" attribute read next belongs to the chosen layer.
                            Mdi.NcTree.NODE_SetAsCurrent(Mdi.project.GoToLayers());
                            Mdi.NcTree.NODE_ClientSetAsCurrent(LayerIDX);

                            AttributeW attrib = Mdi.NcTree.NODE_AttribGet("Nr");

                            // Int16.Parse throws on text that is not a 16-bit integer. The outer
                            // catch then logs it, and nothing is assigned. If the attribute is
                            // missing, wallID stays -1.
                            if (attrib != null)
                                wallID = Int16.Parse(attrib.cVal);
                        }
                        else
                            return;
                    }
                }

                if (LayerIDX >= 0)
                {
                    // In layer mode each node is stamped with the layer's "Nr" value (wallID),
                    // while the project's current layer is set to the list index LayerIDX.
                    if (mAssignTyp == eAssignTyp.layer)
                    {
                        UndoLayerObj undo = new UndoLayerObj(LayerIDX);
                        undo.text = this.mTextFunction;
                        
                        // A name starting with "*" loses its first three characters before it is
                        // written as the node's "Bem" attribute.
                        if (name.StartsWith("*")) name = name.Substring(3);

                        // Every box still in the selection is assigned, and SetLayerNumber
                        // recurses into its subtree. All old layer numbers go into one undo
                        // object, so a single undo reverts the whole batch.
                        foreach (MBaseObj obj in mMdiParent.D3DModelCache.boxCollection)
                        {
                            this.SetLayerNumber(obj.mTreeID, (short)wallID, name, undo);
                        }

                        // The undo entry is added to the history only while its disposed flag is
                        // false.
                        if (!undo.disposed)
                            mMdiParent.AddUndo(undo);

                        mMdiParent.project.CurrentLayer = (short)LayerIDX;
                        mMdiParent.project.AllLayersVisible = false;

                        mChildView = Mdi.ActiveChild as ChildViewBase;

                        // The solid model is rebuilt only when the active child view has layer
                        // visibility turned on.
                        if (mChildView.mLayerVis)
                        {
                            mMdiParent.view.UpdateSolidModel();
                        }
                    }
                    else//mAssignTyp == eAssignTyp.buildSecToLayer
                    {
                        if (name.StartsWith("*")) name = name.Substring(3);

                        AssignBuildSecToLayer(LayerIDX, name);
                    }
                }

            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
        }

        /// <summary>
        /// Puts every node of the project's current build section onto layer LayerIDX and writes
        /// layerName as the "Bem" attribute. A negative index or a null ID list does nothing.
        /// </summary>
        private void AssignBuildSecToLayer(int LayerIDX, string layerName)
        {
            if (LayerIDX >= 0)
            {
                NCTreeStructW tree = mMdiParent.NcTree;
                longCollectionW list = mMdiParent.NcTree.BOUGH_GetTreeIDs(mMdiParent.project.CurrentBuildSectionID); //aktuell selektierter Bauabschnitt
                
                if (list != null)
                {
                    UndoLayerObj undo = new UndoLayerObj(LayerIDX);
                    undo.text = mTextFunction;

                    int count = list.GetCount();
                    int id;

                    for (int i = 0; i < count; i++)
                    {
                        id = list.GetItem(i);

                        // Each old layer number is recorded in the undo object before it is
                        // overwritten. The matching cached tessellated object, if any, gets the
                        // same number so the view agrees with the tree.
                        if (tree.NODE_SetCurrent(id))
                        {
                            int lay = tree.NODE_GetLayerNumber();
                            undo.Add(id, lay);
                            tree.NODE_SetLayerNumber(LayerIDX);
                            tree.NODE_AttribSet("Bem", layerName, false);

                            MBaseObj box = mMdiParent.D3DModelCache.FindTesselObj(id);

                            if (box != null)
                                box.mLayerNumber = (short)LayerIDX;
                        }
                    }

                    if (!undo.disposed)
                        mMdiParent.AddUndo(undo);

                    // Afterwards the new layer becomes current, the layer combo box is refreshed
                    // and AllLayersVisible is cleared before the model is rebuilt.
                    mMdiParent.project.CurrentLayer = (short)LayerIDX;
                    mMdiParent.RefreshLayerComboBox();
                    mMdiParent.project.AllLayersVisible = false;
                    mMdiParent.view.UpdateSolidModel();
                }
            }
        }

        /// <summary>
        /// Runs the dialog and assignment for the current mode and clears the selection boxes. The
        /// two selection-based modes then go back to step one for another round.
        /// Build-section-to-layer works on the whole section, so it ends the command instead.
        /// </summary>
        public void SetStepTwo()
        {
            if (mMdiParent == null) return;

			mStep = 2;
			this.ShowCurrendStatus();
			
            switch (mAssignTyp)
            {
                case eAssignTyp.buildSec:
                    this.ToAssignBuildSec();
                    break;
                case eAssignTyp.layer:
                case eAssignTyp.buildSecToLayer:
                    this.ToAssignLayer();
                    break;
            }
            
			mMdiParent.view.ClearBoxes();

			if(mAssignTyp != eAssignTyp.buildSecToLayer) this.SetStepOne();
			else this.GoBack();
        }

        /// <summary>
        /// Ends the command: the selection boxes are cleared and redrawn, and control is handed
        /// back to the parent through SetOneCommandBack with the last child view.
        /// </summary>
        private void GoBack()
        {
			mMdiParent.view.ClearBoxes();
			mMdiParent.view.RefreshBoxes();
            mMdiParent.SetOneCommandBack(mChildView);
        }

        /// <summary>
        /// Puts nodeID and, through recursion, every ID that BOUGH_GetTreeIDArray returns below it
        /// onto layerNum. Each old number is recorded in undoObj first. An exception at any depth
        /// is logged, and the remaining siblings at that level are not visited.
        /// </summary>
        private void SetLayerNumber(int nodeID, short layerNum, string layerName, UndoLayerObj undoObj)
        {
            try
            {
                if (!mMdiParent.NcTree.NODE_SetAsCurrent(nodeID))
                    return;

                // Nodes with machine numbers 1 to 4998 are left alone. Because this return comes
                // before the recursion, nothing below them is changed either.
                if (mMdiParent.NcTree.NODE_GetMachineNumber() < 4999 && mMdiParent.NcTree.NODE_GetMachineNumber() > 0)
                    return;

                undoObj.Add(nodeID, mMdiParent.NcTree.NODE_GetLayerNumber());

                // The layer number, the "Bem" name attribute and the cached tessellated object are
                // all updated, so the tree and the 3D cache stay in step.
                mMdiParent.NcTree.NODE_SetLayerNumber((int)layerNum);
                mMdiParent.NcTree.NODE_AttribSet("Bem", layerName, false);

                MBaseObj obj = mMdiParent.D3DModelCache.FindTesselObj(nodeID);

                if (obj != null)
                    obj.mLayerNumber = layerNum;

                longArrayW list = mMdiParent.NcTree.BOUGH_GetTreeIDArray(nodeID, -1, 0);

                for (int i = 0; i < list.Count; i++)
                {
                    SetLayerNumber(list.ItemVal(i), layerNum, layerName, undoObj);
                }
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
        }

        /// <summary>
        /// Callback from the child view after a click. A null sender ends the command. Clicks
        /// during a drag are ignored.
        /// </summary>
        public override void OnCmdComeBack(ChildViewBase sender, CmdMdiBase cmdArgs)
        {
            try
            {
                if (sender == null)
                {
                    this.GoBack();
                    return;
                }
                else
                {
                    mChildView = sender;

                    if (!sender.IsBeingDragged)
                    {
                        //ob die Maus recht gedrückt wurde
                        if (cmdArgs.isMouseButtonRigth)
                        {
                            // A right click steps back one stage. From step 2 it returns to
                            // selection, and from step 1 it reaches 0 and ends the command. Any
                            // other step value just decrements mStep.
                            switch (--mStep)
                            {
                                case 0:
                                    GoBack();
                                    break;
                                case 1:
                                    SetStepOne();
                                    break;
                            }
                        }
                        else
                        {
                            // A left click stores the clicked tree ID. Only in step 1 does it move
                            // on to the assignment dialog.
                            mCurrentTreeID = cmdArgs.currentTreeID;

                            if (mStep == 1)
                            {
                                SetStepTwo();
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
        }
    }

    /// <summary>
    /// Creates layers for roof surfaces, dormers and chimneys as soon as it is constructed, and
    /// reports the result in a message box.
    /// </summary>
    class CmdCreateLayersRoofSurface
    {
        private MDIParent mMdi;

        internal CmdCreateLayersRoofSurface(MDIParent parent, string caption)
        {
            mMdi = parent;
            CoordinateLayerCreating(caption);
        }

        /// <summary>
        /// Asks whether short names are wanted, then walks the nodes with machine numbers 80110 to
        /// 80119 and the 44001 nodes, giving each group a normal layer and a sight-roof layer. The
        /// finally block always shows a message. An early return, for instance when no roof nodes
        /// exist, therefore shows the no-roof message, because isSuccess is still false.
        /// </summary>
        private void CoordinateLayerCreating(string caption)
        {
            DialogResult dret = System.Windows.Forms.MessageBox.Show(mMdi.StrMan.FindStringByKey("ShortName"), caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

            bool shortName = false;

            if (dret == DialogResult.Yes)
                shortName = true;

            bool isSuccess = false;

            try
            {
                NCTreeStructW tree = mMdi.NcTree;
                // Both lists are collected from root ID 0 before any layers are created.
                longArrayW logLaysArrays = tree.BOUGH_GetTreeIDArray(0, 80110, 80119);

                longArrayW chimneyArray = tree.BOUGH_GetTreeIDArray(0, 44001, 44001);//Kamine

                if (logLaysArrays == null || logLaysArrays.Count == 0)
                {
                    return;
                }

                int iLayersID = mMdi.project.GoToLayers();

                int i;

                int sequence = 0;
                List<int> iParentList = new List<int>(); 

                for (i = 0; i < logLaysArrays.Count; i++)
                {
                    int itemIDx = logLaysArrays.ItemVal(i);

                    // Nodes with machine number 80114 are skipped. Only their parts are turned
                    // into layers.
                    if (tree.NODE_GetMachineNumber(itemIDx) == 80114)//komplettdach
                        continue;
                    
                    tree.NODE_SetCurrent(itemIDx);
                    string strLayerName = tree.NODE_GetName();
                    
                    // With short names, only the first of these words found in the node name is
                    // replaced by its abbreviation.
                    if (shortName)
                    {
                        if (strLayerName.Contains(mMdi.StrMan.FindStringByKey("Hauptdach")))
                        {
                            strLayerName = strLayerName.Replace(mMdi.StrMan.FindStringByKey("Hauptdach"), mMdi.StrMan.FindStringByKey("HD"));
                        }
                        else if (strLayerName.Contains(mMdi.StrMan.FindStringByKey("Walm")))
                        {
                            strLayerName = strLayerName.Replace(mMdi.StrMan.FindStringByKey("Walm"), mMdi.StrMan.FindStringByKey("WD"));
                        }
                        else if (strLayerName.Contains(mMdi.StrMan.FindStringByKey("Anbau")))
                        {
                            strLayerName = strLayerName.Replace(mMdi.StrMan.FindStringByKey("Anbau"), mMdi.StrMan.FindStringByKey("AD"));
                        }
                        else if (strLayerName.Contains(mMdi.StrMan.FindStringByKey("SchornStein")))
                        {
                            strLayerName = strLayerName.Replace(mMdi.StrMan.FindStringByKey("SchornStein"), mMdi.StrMan.FindStringByKey("SCH"));
                        }
                    }

                    // Nodes with an 80200 ancestor are grouped by the node three levels up. The
                    // list makes sure each group gets its layers only once, numbered in the order
                    // found, for example "Gaube 1", "Gaube 2".
                    int iParent = tree.NODE_FindParent(itemIDx, 80200);

                    if (iParent != -1)
                    {
                        iParent = tree.NODE_GetParentID(itemIDx, 3);//1-80079,2-80464 3-10401

                        if (!iParentList.Contains(iParent))
                        {
                            //gauben haben einen eigenen Namen und einen namen für das sichtdach
                            if (shortName)
                                strLayerName = mMdi.StrMan.FindStringByKey("G") + " " + (++sequence);
                            else
                                strLayerName = mMdi.StrMan.FindStringByKey("Gaube") + " " + (++sequence);

                            iParentList.Add(iParent);

                            //Bekisten
                            SetTimbersToLayer(tree, iParent, iLayersID, strLayerName, false);

                            // The sight-roof layer inserts the sight-roof word after the dormer
                            // word in the name and is filled only with timbers that have one of
                            // the marker ancestors checked in SetTimbersToLayer.
                            if (strLayerName.Contains(mMdi.StrMan.FindStringByKey("Gaube")))
                            {
                                strLayerName  = strLayerName.Replace(mMdi.StrMan.FindStringByKey("Gaube"), mMdi.StrMan.FindStringByKey("Gaube") + " " + mMdi.StrMan.FindStringByKey("Sichtdach"));
                                SetTimbersToLayer(tree, iParent, iLayersID, strLayerName, true);
                            }
                            else if (strLayerName.Contains(mMdi.StrMan.FindStringByKey("G")))
                            {
                                strLayerName = strLayerName.Replace(mMdi.StrMan.FindStringByKey("G"), mMdi.StrMan.FindStringByKey("G") + " " + mMdi.StrMan.FindStringByKey("SD"));
                                SetTimbersToLayer(tree, iParent, iLayersID, strLayerName, true);
                            }

                            isSuccess = true;
                        }
                    }
                    else//alle anderen haben einen eigenen namen und sind immer sichtbar -> also brauchen wir keine Umbennenung    
                    {
                        // Each client of the roof node gets its own pair of layers, suffixed with
                        // its 1-based index. The timbers are taken from below the first 80122 node
                        // under that client.
                        int roofCount = tree.NODE_ClientGetCnt();

                        for (int k = 0; k < roofCount; k++)
                        {
                            string name = strLayerName + "." + (k + 1).ToString(); //"5.1"
                            tree.NODE_SetCurrent(itemIDx);
                            int item = tree.NODE_ClientGetID(k);//80074

                            longArrayW arr = tree.BOUGH_GetTreeIDArray(item, 80122, 80122);

                            SetTimbersToLayer(tree, arr.ItemVal(0), iLayersID, name, false);

                            //bekisten
                            name = mMdi.StrMan.FindStringByKey("SD") + " " + name; //SD = Sichtdach
                            SetTimbersToLayer(tree, arr.ItemVal(0), iLayersID, name, true);

                            isSuccess = true;
                        }
                    }
                }

                int chimneySequence = 0;
                List<int> iChimneyList = new List<int>();

                // Each chimney ID gets its own numbered layer name, for example "SCH 1". IDs of -1
                // and repeated IDs are skipped.
                for (i = 0; i < chimneyArray.Count; i++)
                {
                    string sChimneyname = "";
                    int iChimneyParentID = chimneyArray.ItemVal(i);
                    
                    if (iChimneyParentID == -1 || iChimneyList.Contains(iChimneyParentID))
                        continue;
                    
                    if (shortName)
                    {
                        sChimneyname = mMdi.StrMan.FindStringByKey("SCH") + " " + (++chimneySequence);
                    }
                    else
                    {
                        sChimneyname = mMdi.StrMan.FindStringByKey("SchornStein") + " " + (++chimneySequence);
                    }

                    iChimneyList.Add(iChimneyParentID);

                    //Bekisten
                    SetTimbersToLayer(tree, iChimneyParentID, iLayersID, sChimneyname, false);

                    // The second call passes bSightRoof as true, so only timbers under a marker
                    // ancestor are assigned to the name computed here.
                    if (sChimneyname.Contains(mMdi.StrMan.FindStringByKey("SchornStein")))
                    {
                        sChimneyname = sChimneyname.Replace(mMdi.StrMan.FindStringByKey("SchornStein"), mMdi.StrMan.FindStringByKey("SchornStein"));
                        SetTimbersToLayer(tree, iChimneyParentID, iLayersID, sChimneyname, true);
                    }
                    else if (sChimneyname.Contains(mMdi.StrMan.FindStringByKey("SCH")))
                    {
                        sChimneyname = sChimneyname.Replace(mMdi.StrMan.FindStringByKey("SCH"), mMdi.StrMan.FindStringByKey("SCH"));
                        SetTimbersToLayer(tree, iChimneyParentID, iLayersID, sChimneyname, true);
                    }

                    isSuccess = true;
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            finally
            {
                if (isSuccess)
                    DevComponents.DotNetBar.MessageBoxEx.Show(mMdi.StrMan.FindStringByKey("LayerAdd"));
                else
                    DevComponents.DotNetBar.MessageBoxEx.Show(mMdi.StrMan.FindStringByKey("No-PartRoof-def"));
            }
        }

        /// <summary>
        /// Assigns the nodes below parentID to the layer named layerName. The layer node is created
        /// under logLayersID on the first node that qualifies, so a group with no qualifying nodes
        /// creates no empty layer. In sight-roof mode only nodes with an ancestor of machine number
        /// 80469, 80211 or 80012 qualify.
        /// </summary>
        private void SetTimbersToLayer(NCTreeStructW tree, int parentID, int logLayersID, string layerName, bool bSightRoof)
        {
            try
            {
                bool isLayerExisting = false;

                // The number is fixed before the loop. It is either that of an existing layer with
                // this name or the next free one, and every qualifying node gets the same number.
                int iLayerNumber = GetLayerNumber(logLayersID, layerName, ref isLayerExisting);

                longArrayW findBetween = new longArrayW();
                findBetween.Add(80469);//Konus starkes Ende
                findBetween.Add(80211);//Rostgerade besäumt
                findBetween.Add(80012);//Stiel

                longCollectionW baseCollection = tree.BOUGH_GetTreeIDs(parentID);

                for (int j = 0; j < baseCollection.GetCount(); j++)
                {
                    tree.NODE_SetCurrent(baseCollection.GetItem(j));
                    
                    int resptarent = tree.NODE_FindParent(baseCollection.GetItem(j), findBetween);

                    if (!bSightRoof || resptarent >= 0)
                    {
                        if (!isLayerExisting)
                        {
                            // Creating the layer node changes the current tree node. The node
                            // being processed is reselected afterwards, because
                            // NODE_SetLayerNumber and NODE_AttribSet act on the current node.
                            tree.NODE_SetCurrent(logLayersID);
                            int iLayerID = tree.NODE_CreateLogicalClient(layerName);
                            tree.NODE_SetCurrent(iLayerID);
                            tree.NODE_AttribSet("Nr", iLayerNumber.ToString(), true);
                            isLayerExisting = true;

                            tree.NODE_SetCurrent(baseCollection.GetItem(j));
                        }

                        tree.NODE_SetLayerNumber(iLayerNumber);
                        tree.NODE_AttribSet("Bem", layerName, false);

                        MBaseObj obj = mMdi.D3DModelCache.FindTesselObj(baseCollection.GetItem(j));

                        if (obj != null)
                            obj.mLayerNumber = (short)iLayerNumber;
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Looks up a layer by name among the clients of logLayersID and returns its "Nr"
        /// attribute, setting isLayerExisting to true. Without a match it returns the last client's
        /// number plus one: for clients numbered 0, 1 and 2 it returns 3. With no clients it
        /// returns 0, and on an exception it returns -1.
        /// </summary>
        private int GetLayerNumber(int logLayersID, string layerName, ref bool isLayerExisting)
        {
            try
            {
                isLayerExisting = false;

                mMdi.NcTree.NODE_SetCurrent(logLayersID);

                int iCount = mMdi.NcTree.NODE_ClientGetCnt();
                
                if (iCount == 0)
                    return 0; 

                int iLayerNumber = -1;

                for (int iIndex = 0; iIndex < iCount; iIndex++)
                {
                    // The layers node is reselected on every pass, because the previous pass left
                    // a client node current.
                    mMdi.NcTree.NODE_SetCurrent(logLayersID);

                    int iItem = mMdi.NcTree.NODE_ClientGetID(iIndex);

                    mMdi.NcTree.NODE_SetCurrent(iItem);

                    iLayerNumber = Beaver.Common.TreeCNC.GetAttibuteLong(mMdi.NcTree, "Nr");

                    if (layerName == mMdi.NcTree.NODE_GetName())
                    {
                        isLayerExisting = true;
                        return iLayerNumber;
                    }
                }

                // The result comes from the last client visited, not from the highest number seen.
                return iLayerNumber=iLayerNumber + 1;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }

            return -1;
        }
    }
}
