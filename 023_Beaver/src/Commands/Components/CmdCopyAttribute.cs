/*
 * Runs an interactive copy-attributes command in the 3D view. The user picks one source component,
 * then one or more target components, and a dialog chooses which attribute groups to transfer from
 * the source to the targets. Clicks and the Shift key move the command between step 1 (source) and
 * step 2 (targets). SetStepTwo narrows the model's pick filter to components that match the
 * source's machine number, and the model cache's boxCollection keeps the source as its first entry
 * with the targets after it. On confirmation, setAttributes reads the source's machine number and
 * hands off to a RoofLight path, a chimney path, or a general path that rewrites name,
 * cross-section, layer, material and attribute groups on each target. The NC tree's current node
 * is shared state moved by most calls, so the order of NODE_SetAsCurrent calls decides which node
 * each read or write reaches.
 */
using DevComponents.AdvTree;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

using Beaver.Undo;

using BeaverDll.Common;
using BeaverDll;
using Beaver.Buttons;
using System.Linq;
using Beaver.Common;
using Beaver.Forms.Edit;
using Beaver.Forms.Defaults;
using Beaver.Common.Roof;
using Beaver.Commands.Roofs;
using Beaver.Commands.Wall;
using VelveRix;
using MCppLink;

namespace Beaver.Commands.Components
{
    /// <summary>
    /// Two-step pick command: mStep is 1 while the source is chosen and 2 while targets are
    /// collected. Both steps share the model cache's boxCollection, whose index 0 is read as the
    /// source.
    /// </summary>
    class CmdCopyAttribute : CmdMdiBaseWithCancel
    {
        private VecXYZ mCursorWorld;
        /// <summary>
        /// Machine numbers treated as enclosing groups: a picked part can be replaced by its
        /// nearest ancestor with one of these numbers, so a click on a part selects the component
        /// it belongs to.
        /// </summary>
        private longArrayW mGroupFilter;
        /// <summary>
        /// Copy of the pick filter chosen in SetStepTwo, rebuilt each time that method runs.
        /// </summary>
        public longArrayW mFilter;
        /// <summary>
        /// -1 means no source is chosen yet; SetStepTwo may replace it with the ID of the enclosing
        /// group.
        /// </summary>
        private int mSourceID = -1;
        /// <summary>
        /// Target node IDs, rebuilt from boxes 1..n of boxCollection just before the dialog opens.
        /// </summary>
        private List<int> mZielIDs = new List<int>();

        /// <summary>
        /// With startStep 2 a box must already exist in boxCollection, because the source is read
        /// from its first entry. Any startStep other than 1 or 2 starts at step 1.
        /// </summary>
        public CmdCopyAttribute(MDIParent parent, int startStep)
            : base(parent)
        {
            Mdi.SetStatusBarText_Function(Mdi.StrMan.tTip.Obj_Kop_Attrib);
            mTextFunction = Mdi.StrMan.tTip.Obj_Kop_Attrib;

            // Step texts that ShowCurrendStatus looks up through getStepText for the matching
            // mStep.
            mTextStep1 = Mdi.StrMan.FindStringByKey("StartComponent");
            mTextStep2 = Mdi.StrMan.FindStringByKey("TargetComponents");
            mTextStep3 = Mdi.StrMan.keeCom.TST_Shif_Cl;

            mZielIDs = new List<int>();
            mStep = startStep;

            // Group numbers used in OnContainerClick: a picked element whose machine number lies
            // outside 10000..10220 is lifted to its nearest ancestor carrying one of these
            // numbers.
            mGroupFilter = new longArrayW();
            mGroupFilter.Add(41020);
            mGroupFilter.Add(44000);
            mGroupFilter.Add(44001);
            mGroupFilter.Add(30003);
            mGroupFilter.Add(30002);
            mGroupFilter.Add(80111);
            mGroupFilter.Add(80112);
            mGroupFilter.Add(80113);
            mGroupFilter.Add(80114);

            switch (mStep)
            {
                case 1:
                    SetStepOne();
                    break;

                case 2:
                    mSourceID = Mdi.D3DModelCache.boxCollection[0].mTreeID;
                    SetStepTwo();
                    break;

                default:
                    SetStepOne();
                    break;
            }
        }

        /// <summary>
        /// Resets to source selection: lifts both pick filters, removes all highlight boxes and
        /// forgets the source and all targets.
        /// </summary>
        public void SetStepOne()
        {
            if (Mdi == null)
            {
                return;
            }
            mTextStepExt = "";
            mSelCompBoxTyp = eBoxTypes.GreenBox;

            // Null filters remove the restriction SetStepTwo installed, so any element can be
            // picked as a new source.
            Mdi.D3DModelCache.mParameter.mPickFilter = null;
            Mdi.D3DModelCache.mParameter.mUnPickFilter = null;
                       
            // The boxes are cleared in the view and then redrawn, so the old source and target
            // highlights disappear.
            Mdi.view.ClearBoxes();
            Mdi.view.RefreshBoxes();
            mSourceID = -1;
            mZielIDs = new List<int>();
            mStep = 1;

            ShowCurrendStatus();
        }

        /// <summary>
        /// Prepares target selection by installing a multi-select HowSelect, resolving the source
        /// to its group and setting a pick filter so that only components compatible with the
        /// source's machine number can be picked. mSourceID must be set before this runs.
        /// </summary>
        public void SetStepTwo()
        {
            if (Mdi == null)
            {
                return;
            }

            mSelCompBoxTyp = eBoxTypes.GreenBox;
            mTextStepExt = "";
            mStep = 2;
            ShowCurrendStatus();

            Mdi.currentHowBtns = new HowSelect(this, eSelectDialogTypes.multy, eBoxTypes.GreenBox);

            // pickFilter gathers the group-type machine numbers used to climb from mSourceID to an
            // enclosing group. gFilter and dFilter hold the same number ranges so the source can
            // then be matched against a whole family.
            longArrayW pickFilter = new longArrayW();
            pickFilter.Add(41010);

            intCollection gFilter = new intCollection();
            // Covers 80399 through 80449, which is 51 numbers, each added to both gFilter and
            // pickFilter.
            for (int i = 80399; i < 80450; i++)
            {
                gFilter.Add(i);
                pickFilter.Add(i);
            }

            intCollection dFilter = new intCollection();
            // 10201 through 10211 here and 10000 through 10150 below; together dFilter holds 162
            // entries.
            for (int i = 10201; i < 10212; i++)
            {
                dFilter.Add(i);
                pickFilter.Add(i);
            }
            for (int i = 10000; i < 10151; i++)
            {
                dFilter.Add(i);
                pickFilter.Add(i);
            }
            pickFilter.Add(30002);
            pickFilter.Add(30003);
            pickFilter.Add(44000);
            pickFilter.Add(44001);

            // Nearest ancestor of the source whose machine number is in pickFilter. A positive
            // result replaces both mn and mSourceID, so targets are matched against the group
            // rather than against the picked part.
            int groupID = Mdi.NcTree.NODE_FindParent(mSourceID, pickFilter);

            int mn = Mdi.NcTree.NODE_GetMachineNumber(mSourceID);
            if (groupID > 0)
            {
                mn = Mdi.NcTree.NODE_GetMachineNumber(groupID);
                mSourceID = groupID;
            }

            // Chooses the target filter from the source's family. For example, a source with
            // machine number 80420 admits the whole gFilter range, 30003 admits only 30003, and
            // 41010 admits the seven numbers 40001–40004 and 40006–40008. Any other number admits
            // only itself.
            if (gFilter.IndexOf(mn) > 0)
            {
                Mdi.D3DModelCache.mParameter.mPickFilter = gFilter;
            }
            else if (mn == 30003)
            {
                Mdi.D3DModelCache.mParameter.mPickFilter = new intCollection(30003);
            }
            else if (mn == 30002)
            {
                Mdi.D3DModelCache.mParameter.mPickFilter = new intCollection(30002);
            }
            else if (mn == 44000)
            {
                Mdi.D3DModelCache.mParameter.mPickFilter = new intCollection(44000);
            }
            else if (mn == 44001)
            {
                Mdi.D3DModelCache.mParameter.mPickFilter = new intCollection(44001);
            }
            else if (dFilter.IndexOf(mn) > 0)
            {
                Mdi.D3DModelCache.mParameter.mPickFilter = dFilter;
            }
            else if (mn == 41010)
            {
                Mdi.D3DModelCache.mParameter.mPickFilter = new intCollection(40001, 40002, 40003,40004,40006,40007,40008);
            }
            else
            {
                Mdi.D3DModelCache.mParameter.mPickFilter = new intCollection(mn);
            }

            // mFilter mirrors the chosen pick filter as a longArrayW by copying each entry's mVal.
            mFilter = new longArrayW();
            for (int j = 0; j < Mdi.D3DModelCache.mParameter.mPickFilter.Count; j++)
            {
                mFilter.Add(Mdi.D3DModelCache.mParameter.mPickFilter[j].mVal);
            }
        }

        /// <summary>
        /// Caps the step at 2. It then registers cmdStart as the parent command's HowCommandStart
        /// when that slot is empty, and otherwise appends it to the MDI command list.
        /// </summary>
        protected void SetStartCommand(CmdMdiBase cmdStart)
        {
            if (mStep > 2)
            {
                mStep = 2;
            }

            if (mParentCmd.HowCommandStart == null)
            {
                mParentCmd.HowCommandStart = cmdStart;
            }
            else
            {
                Mdi.commandList.Add(cmdStart);
            }
        }

        /// <summary>
        /// Shows the current step text plus mTextStepExt in the to-do part of the status bar. When
        /// both are empty it shows the generic hint string. Any exception is swallowed, so a status
        /// update cannot break off the command.
        /// </summary>
        public override void ShowCurrendStatus()
        {
            try
            {
                string text = getStepText(mStep) + mTextStepExt;
                if (text.Length > 0)
                {
                    Mdi.SetStatusBarText_ToDo(text);
                }
                else
                {
                    Mdi.SetStatusBarText_ToDo(Mdi.StrMan.genRL.Hinweis);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Handles clicks in the view: a right click steps back one stage, a left click in step 1
        /// picks the source, and a left click in step 2 may toggle one target, then opens the
        /// attribute dialog and applies its result.
        /// </summary>
        public override void OnContainerClick(object sender, EventArgs e)
        {
            try
            {
                // A click that ends a drag of the view is ignored, so moving the camera does not
                // pick anything.
                if (mChildView.IsBeingDragged)
                {
                    return;
                }

                // Right click decrements mStep. From step 1 it reaches 0, and the command is left
                // by sending an Escape keystroke through SendKeys.
                if (mMouseButtonRigth)
                {
                    mStep--;
                    if (mStep == 0)
                    {
                        SendKeys.Send("{ESC}");
                        return;
                    }

                    switch (mStep)
                    {
                        // Going back to step 1 clears the boxes and the pick filter's entries
                        // before SetStepOne sets the filters to null.
                        case 1:
                            Mdi.D3DModelCache.boxCollection.Clear();
                            Mdi.view.ClearBoxes();
                            Mdi.view.RefreshBoxes();
                            if (Mdi.D3DModelCache.mParameter.mPickFilter != null)
                            {
                                Mdi.D3DModelCache.mParameter.mPickFilter.Clear();
                            }
                            SetStepOne();
                            break;

                        default:
                            // Going back to step 2 from a later step removes every box except
                            // index 0, so the source stays highlighted and the target list starts
                            // empty.
                            while (Mdi.D3DModelCache.boxCollection.Count > 1)
                            {
                                Mdi.D3DModelCache.boxCollection.RemoveAt(Mdi.D3DModelCache.boxCollection.Count - 1);
                            }
                            Mdi.view.RefreshBoxes();
                            // The targets are dropped from mZielIDs as well before step 2 is set
                            // up again.
                            mZielIDs.Clear();
                            SetStepTwo();
                            break;
                    }
                    ShowCurrendStatus();
                    return;
                }

                VecXYZ normVector = null;
                EqRay axis3D = null;

                if (mStep == 1) 
                {
                    mCurrentTreeID = Mdi.ActiveChildViewBase.Pick(ref mCurrentInterPoint, ref normVector, ref axis3D, ref mCurrentObj2D);

                    // A result of -1 from Pick resets the source stage. A result of 0, or any
                    // other value not above 0, returns without changing the step.
                    if (mCurrentTreeID == -1)
                    {
                        this.SetStepOne();
                    }
                    else if (mCurrentTreeID > 0)
                    {
                        // The test reads currentTreeID. When that machine number lies outside
                        // 10000..10220, the pick is replaced by its nearest mGroupFilter ancestor
                        // if one exists; a reading of 10100 keeps the pick as it is.
                        if (Mdi.NcTree.NODE_GetMachineNumber(currentTreeID) < 10000 ||
                            Mdi.NcTree.NODE_GetMachineNumber(currentTreeID) > 10220)
                        {
                            int groupID = Mdi.NcTree.NODE_FindParent(mCurrentTreeID, mGroupFilter);
                            if (groupID > 0)
                            {
                                mCurrentTreeID = groupID;
                            }
                        }

                        // With a source already set and a different element picked, that element's
                        // box is removed and its ID is dropped from mZielIDs. Otherwise the picked
                        // element gets a box of mSelCompBoxTyp.
                        if (mSourceID > 0 && mSourceID != mCurrentTreeID)
                        {
                            //delete
                            Mdi.view.DeleteBoxElement(mChildView, mCurrentObj2D);
                            mZielIDs.RemoveAt(mZielIDs.IndexOf(mCurrentTreeID));
                        }
                        else
                        {
                            Mdi.view.SetBoxElement(mSelCompBoxTyp, normVector, mCurrentTreeID, mCurrentObj2D);
                        }

                        Mdi.view.RefreshBoxes();
                        // The source is read back from the first box rather than from the pick, so
                        // the order of boxes defines the source.
                        mSourceID = Mdi.D3DModelCache.boxCollection[0].mTreeID;
                    }
                    else
                    {
                        return;
                    }
                    // Moves on to target selection, which also narrows the pick filter to the
                    // source's family.
                    SetStepTwo();
                }
                else
                {
                    // Step 2 with no boxes at all has no source to copy from, so the click is
                    // ignored.
                    if (Mdi.D3DModelCache.boxCollection.Count == 0)
                    {
                        return;
                    }

                    // When only the source box exists, this click picks a single target. When more
                    // boxes are already present, the click skips picking and goes straight to the
                    // dialog.
                    if (Mdi.D3DModelCache.boxCollection.Count == 1)
                    {
                        // Pick also fills normVector and mCurrentObj2D, which SetBoxElement and
                        // DeleteBoxElement use to place or remove the highlight.
                        this.mCurrentTreeID = Mdi.ActiveChildViewBase.Pick(ref mCurrentInterPoint, ref normVector, ref axis3D, ref mCurrentObj2D);
                        if (mCurrentTreeID == -1)
                        {
                            SetStepTwo();
                            return;
                        }
                        // A pick of the source itself or a non-positive ID adds no target.
                        if (mCurrentTreeID > 0 && mCurrentTreeID != mSourceID)
                        {
                            if (Mdi.NcTree.NODE_GetMachineNumber(mCurrentTreeID) < 10000 ||
                                Mdi.NcTree.NODE_GetMachineNumber(mCurrentTreeID) > 10220)
                            {
                                int groupID = Mdi.NcTree.NODE_FindParent(mCurrentTreeID, mGroupFilter);
                                if (groupID > 0)
                                {
                                    mCurrentTreeID = groupID;
                                }
                            }

                            // Picking an existing target again toggles it off by removing its box
                            // and its ID.
                            if (mZielIDs.Contains(mCurrentTreeID))
                            {
                                //delete
                                Mdi.view.DeleteBoxElement(mChildView, mCurrentObj2D);
                                mZielIDs.RemoveAt(mZielIDs.IndexOf(mCurrentTreeID));
                            }
                            else
                            {
                                Mdi.view.SetBoxElement(mSelCompBoxTyp, normVector, mCurrentTreeID, mCurrentObj2D);
                            }

                            Mdi.view.RefreshBoxes();
                        }
                    }

                    // mZielIDs is rebuilt from boxes 1..n so it matches what the view highlights.
                    // Every copy of the source ID is then removed; for example, boxes [12, 40, 12,
                    // 55] with source 12 give the targets [40, 55].
                    mZielIDs.Clear();
                    for (int i = 1; i < Mdi.D3DModelCache.boxCollection.Count; i++)
                    {
                        mZielIDs.Add(Mdi.D3DModelCache.boxCollection[i].mTreeID);
                    }

                    while (mZielIDs.Contains(mSourceID))
                    {
                        mZielIDs.RemoveAt(mZielIDs.IndexOf(mSourceID));
                    }

                    // The dialog is built for the source, and on OK its attribute tree drives
                    // setAttributes. Either way the command returns to step 1 afterwards.
                    CopyAttributesDlg dlg = new CopyAttributesDlg(Mdi, mSourceID);
                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        setAttributes(dlg.atAttributes);
                    }
                    SetStepOne();
                }
            }
            catch (Exception Exp)
            {
                Globals.AddError(Exp);
            }
        }

        /// <summary>
        /// Releasing Shift toggles stages. In step 1 it moves to target selection; in other steps
        /// it returns to step 1 only when at least one box exists.
        /// </summary>
        public override void OnContainerKeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == System.Windows.Forms.Keys.ShiftKey)
                {
                    if (mStep == 1)
                    {
                        this.SetStepTwo();
                        ShowCurrendStatus();
                        return;
                    }
                    if (Mdi.D3DModelCache.boxCollection.Count != 0)
                    {
                        this.SetStepOne();
                        ShowCurrendStatus();
                    }
                }
            }
            catch (Exception Exp)
            {
                Globals.AddError(Exp);
            }
        }

        /// <summary>
        /// Records the view under the mouse in mChildView, which OnContainerClick reads for its
        /// drag check and for DeleteBoxElement. A sender that is not a ChildViewBase throws on the
        /// cast, and the exception is logged.
        /// </summary>
        public override void OnContainerMouseMove(object sender, MouseEventArgs e)
        {
            base.OnContainerMouseMove(sender, e);
            try
            {
                var mdi = this.Mdi;
                mChildView = (ChildViewBase)sender;
                if (mChildView == null)
                {
                    return;
                }
            }
            catch (Exception Exp)
            {
                Globals.AddError(Exp);
            }
        }

        /// <summary>
        /// Applies the checked dialog entries from the source to each target. The source's machine
        /// number MNr picks the path: 44000 goes to setAttributesRoof, 44001 to
        /// setAttributesChimney, and every other number to the general per-node copy below.
        /// </summary>
        private void setAttributes(AdvTree atAttributes)
        {
            try
            {
                Mdi.NcTree.NODE_SetAsCurrent(mSourceID);
                // Without an argument, NODE_GetMachineNumber reads the node that was made current
                // just before.
                int MNr = Mdi.NcTree.NODE_GetMachineNumber();
                
                if (MNr == 44000)
                {
                    setAttributesRoof(atAttributes);
                }
                else if (MNr == 44001)
                {
                    setAttributesChimney(atAttributes);
                }
                else
                {
                    // AttribGruppe is created once for all targets, so attributes queued while one
                    // target is handled are also written to every later target.
                    List<AttributeW> AttribGruppe = new List<AttributeW>();

                    // One Replace undo entry collects a partial tree per target. It is registered
                    // only on the path that does not call ChangeAperture.
                    UndoNcTreeObj undoBack = new UndoNcTreeObj(Mdi.NcTree, eUndoTyp.Replace);
                    undoBack.text = "Attribute übertragen";

                    // changeAttrib records flags, plus one integer, per dialog node for the
                    // ChangeAperture call. It is recreated per target, so after the loop it holds
                    // the entries of the last target.
                    ArrayList changeAttrib = new ArrayList();

                    for (int z = 0; z < mZielIDs.Count; z++)
                    {
                        int destID = mZielIDs[z];

                        // The target is made current so that the machine number and parent lookups
                        // below read it.
                        Mdi.NcTree.NODE_SetAsCurrent(destID);

                        int machineNumber = Mdi.NcTree.NODE_GetMachineNumber();

                        // For targets numbered 40001..40008, the parent's clients are read with
                        // the bounds 40000 and 40009. If they are not exactly one, the parent
                        // becomes the target: a parent with three such clients takes the copy
                        // itself, while a parent with only this client leaves the target
                        // unchanged.
                        if (machineNumber > 40000 && machineNumber < 40009)
                        {
                            int parentID = Mdi.NcTree.NODE_GetParentID();
                            longArrayW clientIDs = Mdi.NcTree.NODE_GetClientIDs(parentID, 40000, 40009);

                            if (clientIDs.Count != 1)
                            {
                                destID = Mdi.NcTree.NODE_GetParentID();
                                Mdi.NcTree.NODE_SetAsCurrent(destID);
                                machineNumber = Mdi.NcTree.NODE_GetMachineNumber();
                            }
                        }

                        changeAttrib = new ArrayList();

                        // A snapshot of the target's subtree is taken before any change and added
                        // to undoBack, so Undo can put back the earlier state.
                        NCTreeStructW undoTree = new NCTreeStructW(false);
                        undoTree.BOUGH_InsertNode(0, true, Mdi.NcTree, destID);

                        undoBack.AddPartialTree(undoTree, destID, destID);

                        // The source name and its WY, LX and HZ parameters are read while the
                        // source is current. The target is then made current again for the writes
                        // that follow.
                        Mdi.NcTree.NODE_SetAsCurrent(mSourceID);

                        string name = Mdi.NcTree.NODE_GetName();
                        ParameterW WY = Mdi.NcTree.NODE_ParameterGet("WY");
                        ParameterW LX = Mdi.NcTree.NODE_ParameterGet("LX");
                        ParameterW HZ = Mdi.NcTree.NODE_ParameterGet("HZ");

                        Mdi.NcTree.NODE_SetAsCurrent(destID);

                        for (int i = 0; i < atAttributes.Nodes.Count; i++)
                        {
                            Node node = atAttributes.Nodes[i];

                            // Unchecked or blank nodes change nothing. For 30002/30003 sources
                            // they still push placeholders: 4, 3, 2 and 7 entries for tags 4, 5, 6
                            // and 7, matching what the checked branch pushes when a choice is
                            // made, and a single false for any other node.
                            if (!node.Checked || node.Text == "")
                            {
                                if (MNr == 30003 || MNr == 30002)
                                {
                                    changeAttrib.Add(false);
                                    if (node.Tag.ToString() == "4")
                                    {
                                        changeAttrib.Add(false);
                                        changeAttrib.Add(false);
                                        changeAttrib.Add(false);
                                    }
                                    else if (node.Tag.ToString() == "5")
                                    {
                                        changeAttrib.Add(false);
                                        changeAttrib.Add(false);
                                    }
                                    else if (node.Tag.ToString() == "6")
                                    {
                                        changeAttrib.Add(-1);
                                    }
                                    else if (node.Tag.ToString() == "7")
                                    {
                                        changeAttrib.Add(false);
                                        changeAttrib.Add(false);
                                        changeAttrib.Add(false);
                                        changeAttrib.Add(false);
                                        changeAttrib.Add(false);
                                        changeAttrib.Add(false);
                                    }
                                }

                                continue;
                            }

                            // A node with children but an empty tag is a plain group. Its
                            // children's AttributeW tags are queued in AttribGruppe whether or not
                            // each child is checked.
                            if (node.Nodes.Count > 0 && (node.Tag == null || node.Tag.ToString() == ""))
                            {
                                foreach (Node kNode in node.Nodes)
                                {
                                    if (kNode.Tag is AttributeW)
                                    {
                                        AttribGruppe.Add((AttributeW)kNode.Tag);
                                    }
                                }
                                continue;
                            }

                            // Tag 1 copies the source name and sets the machine number stored in
                            // the second cell's tag, which can change the target's machine number.
                            if (node.Tag.ToString() == "1")
                            {
                                Mdi.NcTree.NODE_SetAsCurrent(destID);

                                Mdi.NcTree.NODE_SetName(name);

                                Mdi.NcTree.NODE_SetMachineNumber(
                                    int.Parse(node.Cells[1].Tag.ToString()));
                                continue;
                            }

                            // Tag 2 copies cross-section sizes. frm captures the target's section
                            // before the change so that the axis can be re-centred afterwards.
                            if (node.Tag.ToString() == "2")
                            {
                                Mdi.NcTree.NODE_SetAsCurrent(destID);

                                FormularCut frm = new FormularCut(Mdi.NcTree, destID, ePageTypes.axis);
                                
                                // A single child stands for one dimension: only HZ is copied, and
                                // only when that child is checked.
                                if (node.Nodes.Count == 1)
                                {
                                    if (node.Nodes[0].Checked)
                                    {
                                        Mdi.NcTree.NODE_ParameterSet("HZ", HZ.dVal);
                                    }
                                }
                                else
                                {
                                    double WALL_WY = Mdi.NcTree.NODE_ParameterGet("WY").dVal;
                                    ParameterW WALL_LX = Mdi.NcTree.NODE_ParameterGet("LX");
                                    double WALL_HZ = Mdi.NcTree.NODE_ParameterGet("HZ").dVal;

                                    // For 40001..40008, the section is pushed through
                                    // TreeCNC_CrossSection with the target's current values,
                                    // anchored at the bottom middle, both before and after the WY
                                    // copy.
                                    if (machineNumber > 40000 && machineNumber < 40009)
                                    {
                                        TreeCNC_CrossSection cs = new TreeCNC_CrossSection(Mdi.NcTree);
                                        cs.ChangeCrossSection(destID, WALL_LX.dVal, WALL_HZ, WALL_WY, eReferenceEdge.BottomMiddle);
                                    }

                                    if (node.Nodes[0].Checked)
                                    {
                                        // For 40001..40008, the source WY goes to the target's HZ
                                        // and to the parent's WY, and further down the source HZ
                                        // goes to the target's WY and the parent's HZ. Other
                                        // targets take WY and HZ unchanged. The local WALL_ copies
                                        // keep the later ChangeCrossSection call in step with
                                        // these writes.
                                        if (machineNumber > 40000 && machineNumber < 40009)
                                        {
                                            Mdi.NcTree.NODE_ParameterSet("HZ", WY.dVal);
                                            WALL_HZ = WY.dVal;

                                            int parentID = Mdi.NcTree.NODE_GetParentID();
                                            Mdi.NcTree.NODE_SetAsCurrent(parentID);
                                            Mdi.NcTree.NODE_ParameterSet("WY", WY.dVal);
                                            Mdi.NcTree.NODE_SetAsCurrent(destID);
                                        }
                                        else
                                        {
                                            Mdi.NcTree.NODE_ParameterSet("WY", WY.dVal);
                                        }
                                    }

                                    if (machineNumber > 40000 && machineNumber < 40009)
                                    {
                                        TreeCNC_CrossSection cs = new TreeCNC_CrossSection(Mdi.NcTree);
                                        cs.ChangeCrossSection(destID, WALL_LX.dVal, WALL_HZ, WALL_WY, eReferenceEdge.BottomMiddle);
                                    }

                                    if (node.Nodes[1].Checked)
                                    {
                                        if (machineNumber > 40000 && machineNumber < 40009)
                                        {
                                            Mdi.NcTree.NODE_ParameterSet("WY", HZ.dVal);
                                            WALL_WY = HZ.dVal;

                                            int parentID = Mdi.NcTree.NODE_GetParentID();
                                            Mdi.NcTree.NODE_SetAsCurrent(parentID);
                                            Mdi.NcTree.NODE_ParameterSet("HZ", HZ.dVal);
                                            Mdi.NcTree.NODE_SetAsCurrent(destID);
                                        }
                                        else
                                        {
                                            Mdi.NcTree.NODE_ParameterSet("HZ", HZ.dVal);
                                        }
                                    }
                                }

                                // Keeps the section centred by shifting the old axis by half the
                                // size change; for example, sizeY going from 0.24 to 0.16 gives a
                                // shift of 0.04. The rotation comes from the new section and the
                                // origin from the shifted axis.
                                if (frm != null)
                                {
                                    frm.GetAxis();
                                    FormularCut newFrm = new FormularCut(Mdi.NcTree, destID, ePageTypes.axis);
                                    EqRay axis = frm.GetAxis((frm.sizeY - newFrm.sizeY) * 0.5, (frm.sizeZ - newFrm.sizeZ) * 0.5);

                                    Mdi.NcTree.NODE_SetMatrix(new Matrix43W(
                                        newFrm.matrix.M11, newFrm.matrix.M12, newFrm.matrix.M13,
                                        newFrm.matrix.M21, newFrm.matrix.M22, newFrm.matrix.M23,
                                        newFrm.matrix.M31, newFrm.matrix.M32, newFrm.matrix.M33,
                                        axis.Org.X, axis.Org.Y, axis.Org.Z));
                                }

                                continue;
                            }

                            // Tag 20 sets the layer number stored in the second cell's tag.
                            if (node.Tag.ToString() == "20")
                            {
                                Mdi.NcTree.NODE_SetAsCurrent(destID);
                                Mdi.NcTree.NODE_SetLayerNumber(
                                    int.Parse(node.Cells[1].Tag.ToString()));
                                continue;
                            }

                            // Material is recognised by its localised display text rather than by
                            // its tag, and this test runs before the single-character tag test.
                            if (node.Text == Mdi.StrMan.FindStringByKey("Material"))
                            {
                                // VisuMat is read from whichever node is current here and queued
                                // for the attribute writes at the end of the pass. The material
                                // attribute itself is written to the target straight away.
                                AttributeW materialSource = node.Tag as AttributeW;
                                AttributeW materialVisu = Mdi.NcTree.NODE_AttribGet("VisuMat");

                                if (materialVisu != null)
                                {
                                    AttribGruppe.Add(materialVisu);
                                }

                                if (MNr == 30003 || MNr == 30002)
                                {
                                    changeAttrib.Add(true);
                                }

                                Mdi.NcTree.NODE_SetAsCurrent(destID);
                                Mdi.NcTree.NODE_AttribSet(materialSource.cName, materialSource.cVal,
                                    materialSource.bForCompare, materialSource.bForList);
                                continue;
                            }

                            // For 30002/30003 sources, each remaining single-character tag pushes
                            // a leading true plus one entry per sub-option; tag 6 pushes 0 or 1
                            // for the first checked option. For 80400 sources the tag is handed to
                            // setAttributesRoofSurface for this target.
                            if (node.Tag.ToString().Count() == 1)
                            {
                                if (MNr == 30003 || MNr == 30002)
                                {
                                    if (node.Tag.ToString() == "4")
                                    {
                                        changeAttrib.Add(true);
                                        if (node.Nodes[0].Checked)
                                        {
                                            changeAttrib.Add(true);
                                        }
                                        else
                                        {
                                            changeAttrib.Add(false);
                                        }
                                        if (node.Nodes[1].Checked)
                                        {
                                            changeAttrib.Add(true);
                                        }
                                        else
                                        {
                                            changeAttrib.Add(false);
                                        }
                                        if (node.Nodes[2].Checked)
                                        {
                                            changeAttrib.Add(true);
                                        }
                                        else
                                        {
                                            changeAttrib.Add(false);
                                        }
                                    }
                                    else if (node.Tag.ToString() == "5")
                                    {
                                        changeAttrib.Add(true);
                                        if (node.Nodes[0].Checked)
                                        {
                                            changeAttrib.Add(true);
                                        }
                                        else
                                        {
                                            changeAttrib.Add(false);
                                        }
                                        if (node.Nodes[1].Checked)
                                        {
                                            changeAttrib.Add(true);
                                        }
                                        else
                                        {
                                            changeAttrib.Add(false);
                                        }
                                    }
                                    else if (node.Tag.ToString() == "6")
                                    {
                                        changeAttrib.Add(true);
                                        if (node.Nodes[0].Checked)
                                        {
                                            changeAttrib.Add(0);
                                        }
                                        else if (node.Nodes[1].Checked)
                                        {
                                            changeAttrib.Add(1);
                                        }
                                    }
                                    else if (node.Tag.ToString() == "7")
                                    {
                                        changeAttrib.Add(true);
                                        if (node.Nodes[0].Checked)
                                        {
                                            changeAttrib.Add(true);
                                        }
                                        else
                                        {
                                            changeAttrib.Add(false);
                                        }
                                        if (node.Nodes[1].Checked)
                                        {
                                            changeAttrib.Add(true);
                                        }
                                        else
                                        {
                                            changeAttrib.Add(false);
                                        }
                                        if (node.Nodes[2].Checked)
                                        {
                                            changeAttrib.Add(true);
                                        }
                                        else
                                        {
                                            changeAttrib.Add(false);
                                        }
                                        if (node.Nodes[3].Checked)
                                        {
                                            changeAttrib.Add(true);
                                        }
                                        else
                                        {
                                            changeAttrib.Add(false);
                                        }
                                        if (node.Nodes[4].Checked)
                                        {
                                            changeAttrib.Add(true);
                                        }
                                        else
                                        {
                                            changeAttrib.Add(false);
                                        }
                                        if (node.Nodes[5].Checked)
                                        {
                                            changeAttrib.Add(true);
                                        }
                                        else
                                        {
                                            changeAttrib.Add(false);
                                        }
                                    }
                                    else
                                    {
                                        changeAttrib.Add(true);
                                    }
                                }
                                else if (MNr == 80400)
                                {
                                    setAttributesRoofSurface(node, destID);
                                }
                            }
                            else
                            {
                                // Multi-character tags push the node's checked state, and
                                // AttributeW tags are also queued for writing.
                                if(node.Tag != null)
                                {
                                    if (node.Tag is AttributeW)
                                    {
                                        AttribGruppe.Add((AttributeW)node.Tag);
                                    }
                                    changeAttrib.Add(node.Checked);
                                }
                                else
                                {
                                    changeAttrib.Add(node.Checked);
                                }
                            }
                        }

                        // All queued attributes are written to the node that is current at this
                        // point, with their compare flag but without the list flag.
                        foreach (AttributeW attrib in AttribGruppe)
                        {
                            Mdi.NcTree.NODE_AttribSet(attrib.cName, attrib.cVal, attrib.bForCompare);
                        }
                    }
                    // For 30002/30003 sources, the changes go through the ChangeAperture plug-in
                    // once per target, and undoBack is not registered.
                    if (MNr == 30003 || MNr == 30002)
                    {
                        for (int z = 0; z < mZielIDs.Count; z++)
                        {
                            // Arguments are read at fixed offsets counted back from the end of
                            // changeAttrib: the last 18 entries, with offset 13 not passed, offset
                            // 9 parsed as an integer and offset 8 passed last. Any change to how
                            // many entries a dialog node pushes, or to the node order, shifts
                            // every argument.
                            Mdi.PlugInMan.ChangeAperture.Invoke(mSourceID, new List<int> { mZielIDs[z] }, bool.Parse(changeAttrib[changeAttrib.Count - 18].ToString()), bool.Parse(changeAttrib[changeAttrib.Count - 17].ToString()), bool.Parse(changeAttrib[changeAttrib.Count - 16].ToString()), bool.Parse(changeAttrib[changeAttrib.Count - 15].ToString()), bool.Parse(changeAttrib[changeAttrib.Count - 14].ToString()), bool.Parse(changeAttrib[changeAttrib.Count - 12].ToString()), bool.Parse(changeAttrib[changeAttrib.Count - 11].ToString()), bool.Parse(changeAttrib[changeAttrib.Count - 10].ToString()), int.Parse(changeAttrib[changeAttrib.Count - 9].ToString()), bool.Parse(changeAttrib[changeAttrib.Count - 7].ToString()), bool.Parse(changeAttrib[changeAttrib.Count - 6].ToString()), bool.Parse(changeAttrib[changeAttrib.Count - 5].ToString()), bool.Parse(changeAttrib[changeAttrib.Count - 4].ToString()), bool.Parse(changeAttrib[changeAttrib.Count - 3].ToString()), bool.Parse(changeAttrib[changeAttrib.Count - 2].ToString()), bool.Parse(changeAttrib[changeAttrib.Count - 1].ToString()), bool.Parse(changeAttrib[changeAttrib.Count - 8].ToString()));
                        }
                    }
                    else
                    {
                        Mdi.AddUndo(undoBack);
                    }

                    // The model view is rebuilt and the selection boxes are cleared after either
                    // general path.
                    Mdi.view.RebuildAll();
                    Mdi.view.ClearBoxes();
                }
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
        }

        /// <summary>
        /// Builds a ray from the minimum to the maximum corner of the roof surface's bounding box.
        /// On any error it logs and returns a default EqRay.
        /// </summary>
        private EqRay SurfaceAxis(Common.Roof.RoofSurface SurPoly)
        {
            try
            {
                PolyPointW Min = new PolyPointW();
                PolyPointW Max = new PolyPointW();
                SurPoly.GetBox(Min, Max);

                EqRay Axis = new EqRay(true, Min.X, Min.Y, Min.Z, Max.X, Max.Y, Max.Z);

                return Axis;
            }
            catch (Exception e)
            {
                Globals.AddError(e);
                return new EqRay();
            }
        }

        /// <summary>
        /// Copies one roof-surface attribute group, chosen by the node's tag, to target idx. Both
        /// sides are navigated the same way: to the parent given by NODE_GetParentID(..., 1), then
        /// to its first 80130 client, then to that client's first 80136 client, where most values
        /// live. Source values are read first, then the target's nodes are located and written.
        /// </summary>
        private void setAttributesRoofSurface(Node node, int idx)
        {
            try
            {
                Mdi.NcTree.NODE_SetAsCurrent(mSourceID);
                int comonNode = Mdi.NcTree.NODE_GetParentID(mSourceID, 1);
                Mdi.NcTree.NODE_SetAsCurrent(comonNode);

                // Eaves attributes read from the source's common parent node; for tag 5 they are
                // written to the target's common node.
                List<AttributeW> EavesAboutCircaAttribparent = new List<AttributeW>();
                EavesAboutCircaAttribparent.Add(Mdi.NcTree.NODE_AttribGet("EavesAboutCirca"));
                EavesAboutCircaAttribparent.Add(Mdi.NcTree.NODE_AttribGet("EavesNiveauFest"));
                EavesAboutCircaAttribparent.Add(Mdi.NcTree.NODE_AttribGet("EavesNiveau"));
                EavesAboutCircaAttribparent.Add(Mdi.NcTree.NODE_AttribGet("EavesAbout"));

                longArrayW EavesEquipment = Mdi.NcTree.NODE_GetClientIDs(comonNode, 80130, 80130);
                // Only the first matching client is used at each level of the navigation.
                longArrayW EavesBoardID = Mdi.NcTree.NODE_GetClientIDs(EavesEquipment.ItemVal(0), 80136, 80136);
                Mdi.NcTree.NODE_SetAsCurrent(EavesBoardID.ItemVal(0));
                // The source board node's EavesBoard client, whose full attribute set is copied
                // for tag 6.
                int EavesBoard = Mdi.NcTree.NODE_ClientFind("EavesBoard");

                // Sets read from the source board node: itemValueDachu for tag 3, itemValueLayer
                // for tag 4, and itemValueNeig together with the parent's eaves values for tag 5.
                List<AttributeW> itemValueDachu = new List<AttributeW>();
                itemValueDachu.Add(Mdi.NcTree.NODE_AttribGet("TileName"));
                itemValueDachu.Add(Mdi.NcTree.NODE_AttribGet("AbsIdx"));

                List<AttributeW> itemValueLayer = new List<AttributeW>();
                itemValueLayer.Add(Mdi.NcTree.NODE_AttribGet("LayerName"));
                itemValueLayer.Add(Mdi.NcTree.NODE_AttribGet("ThVis"));
                itemValueLayer.Add(Mdi.NcTree.NODE_AttribGet("ThInv"));
                itemValueLayer.Add(Mdi.NcTree.NODE_AttribGet("ThIns"));
                itemValueLayer.Add(Mdi.NcTree.NODE_AttribGet("ThSub"));
                itemValueLayer.Add(Mdi.NcTree.NODE_AttribGet("ThRoof"));
                itemValueLayer.Add(Mdi.NcTree.NODE_AttribGet("WClad"));
                itemValueLayer.Add(Mdi.NcTree.NODE_AttribGet("OfVis"));
                itemValueLayer.Add(Mdi.NcTree.NODE_AttribGet("OfInv"));
                itemValueLayer.Add(Mdi.NcTree.NODE_AttribGet("OfIns"));
                itemValueLayer.Add(Mdi.NcTree.NODE_AttribGet("OfSub"));
                itemValueLayer.Add(Mdi.NcTree.NODE_AttribGet("SRWClad"));
                itemValueLayer.Add(Mdi.NcTree.NODE_AttribGet("SubBat"));
                itemValueLayer.Add(Mdi.NcTree.NODE_AttribGet("BattenWidth"));
                itemValueLayer.Add(Mdi.NcTree.NODE_AttribGet("BattenHeight"));

                List<AttributeW> itemValueNeig = new List<AttributeW>();
                itemValueNeig.Add(Mdi.NcTree.NODE_AttribGet("BattensDistanceFast"));
                itemValueNeig.Add(Mdi.NcTree.NODE_AttribGet("BattensDistance"));
                itemValueNeig.Add(Mdi.NcTree.NODE_AttribGet("RoofDistance"));
                itemValueNeig.Add(Mdi.NcTree.NODE_AttribGet("RidgeDistance"));
                itemValueNeig.Add(Mdi.NcTree.NODE_AttribGet("LastDistance"));
                itemValueNeig.Add(Mdi.NcTree.NODE_AttribGet("FirstDistance"));
                itemValueNeig.Add(Mdi.NcTree.NODE_AttribGet("FirstBattenPosition"));
                itemValueNeig.Add(Mdi.NcTree.NODE_AttribGet("IsEavesCirca"));
                itemValueNeig.Add(Mdi.NcTree.NODE_AttribGet("EavesTyp"));
                itemValueNeig.Add(Mdi.NcTree.NODE_AttribGet("BattenWidth"));
                itemValueNeig.Add(Mdi.NcTree.NODE_AttribGet("BattenHeight"));
                itemValueNeig.Add(Mdi.NcTree.NODE_AttribGet("RoofingTile"));
                itemValueNeig.Add(Mdi.NcTree.NODE_AttribGet("IsEavesCirca"));

                List<AttributeW> list = new List<AttributeW>();
                // If the source board has an EavesBoard client, every attribute on it is captured
                // by index; when NODE_SetAsCurrent returns false the list stays empty.
                if (Mdi.NcTree.NODE_SetAsCurrent(EavesBoard))
                {
                    for (int i = 0; i < Mdi.NcTree.NODE_AttribCnt(); i++)
                    {
                        list.Add(Mdi.NcTree.NODE_AttribGet(i));
                    }
                }
                // Same navigation from the target; its board node stays current for tags 3 to 5.
                comonNode = Mdi.NcTree.NODE_GetParentID(idx, 1);
                EavesEquipment = Mdi.NcTree.NODE_GetClientIDs(comonNode, 80130, 80130);
                EavesBoardID = Mdi.NcTree.NODE_GetClientIDs(EavesEquipment.ItemVal(0), 80136, 80136);
                Mdi.NcTree.NODE_SetAsCurrent(EavesBoardID.ItemVal(0));

                if (node.Tag.ToString() == "3")
                {
                    foreach (AttributeW attrib in itemValueDachu)
                    {
                        Mdi.NcTree.NODE_AttribSet(attrib.cName, attrib.cVal, attrib.bForCompare, attrib.bForList, attrib.iUnit);
                    }
                }
                else if (node.Tag.ToString() == "4")
                {
                    foreach (AttributeW attrib in itemValueLayer)
                    {
                        Mdi.NcTree.NODE_AttribSet(attrib.cName, attrib.cVal, attrib.bForCompare, attrib.bForList, attrib.iUnit);
                    }
                }
                else if (node.Tag.ToString() == "5")
                {
                    // Tag 5 writes the eaves values to the target's common parent first, then
                    // returns to the board node for the rest.
                    Mdi.NcTree.NODE_SetAsCurrent(comonNode);

                    foreach (AttributeW attrib in EavesAboutCircaAttribparent)
                    {
                        Mdi.NcTree.NODE_AttribSet(attrib.cName, attrib.cVal, attrib.bForCompare, attrib.bForList, attrib.iUnit);
                    }

                    Mdi.NcTree.NODE_SetAsCurrent(EavesBoardID.ItemVal(0));

                    foreach (AttributeW attrib in itemValueNeig)
                    {
                        Mdi.NcTree.NODE_AttribSet(attrib.cName, attrib.cVal, attrib.bForCompare, attrib.bForList, attrib.iUnit);
                    }
                }
                else if (node.Tag.ToString() == "6")
                {
                    // Tag 6 finds or creates the target's EavesBoard client under the board node,
                    // sets machine number 80140 on it and copies the captured source attributes.
                    EavesBoard = Mdi.NcTree.NODE_ClientFind("EavesBoard");

                    if (EavesBoard == -1)
                    {
                        EavesBoard = Mdi.NcTree.NODE_CreateClient("EavesBoard");
                    }

                    Mdi.NcTree.NODE_SetAsCurrent(EavesBoard);

                    foreach (AttributeW attrib in list)
                    {
                        Mdi.NcTree.NODE_SetMachineNumber(80140);
                        Mdi.NcTree.NODE_AttribSet(attrib.cName, attrib.cVal, attrib.bForCompare, attrib.bForList, attrib.iUnit);
                    }

                    if (itemValueDachu.Count == 0)
                    {
                        for (int i = 0; i < Mdi.NcTree.NODE_AttribCnt(); i++)
                        {
                            Mdi.NcTree.NODE_AttribDelete(Mdi.NcTree.NODE_AttribGet(i).cName);
                        }
                    }
                }
            }
            catch (Exception Exp)
            {
                Globals.AddError(Exp);
            }
        }

        /// <summary>
        /// Loads the source's chimney parameters and material attributes once. Each target then
        /// loads its own ChimneyParam, has the checked groups overwritten, and is rebuilt through
        /// PlaceChimney; unchecked groups keep the target's own values. This path does not build
        /// the undo entry used by the general path.
        /// </summary>
        private void setAttributesChimney(AdvTree atAttributes)
        {
            try
            {
                NCTreeStructW nc = Mdi.NcTree;

                ChimneyParam BasicParam = new ChimneyParam();
                // BasicParam is filled once from the source, and every target copies from this
                // single instance.
                BasicParam.LoadParamFromModifyChimney(nc, mSourceID);
                Mdi.NcTree.NODE_SetAsCurrent(mSourceID);
                AttributeW atMatSource = Mdi.NcTree.NODE_AttribGet("Material");
                AttributeW atMatVisuSource = Mdi.NcTree.NODE_AttribGet("VisuMat");

                for (int z = 0; z < mZielIDs.Count; z++)
                {
                    int destID = mZielIDs[z];
                    ChimneyParam ChimneyParam = new ChimneyParam();
                    ChimneyParam.LoadParamFromModifyChimney(Mdi.NcTree, destID);

                    for (int i = 0; i < atAttributes.Nodes.Count; i++)
                    {
                        Node node = atAttributes.Nodes[i];

                        if (!node.Checked)
                        {
                            continue;
                        }
                        // Material is written straight onto the target node together with VisuMat,
                        // unlike the other groups, which go through ChimneyParam.
                        if (node.Text == Mdi.StrMan.FindStringByKey("Material"))
                        {
                            Mdi.NcTree.NODE_SetAsCurrent(destID);
                            Mdi.NcTree.NODE_AttribSet(atMatSource.cName, atMatSource.cVal, atMatSource.bForCompare);
                            Mdi.NcTree.NODE_AttribSet(atMatVisuSource.cName, atMatVisuSource.cVal, atMatVisuSource.bForCompare);
                        }
                        else if (node.Tag.ToString() == "2")
                        {
                            ChimneyParam.mChimneySpread = BasicParam.mChimneySpread;
                            ChimneyParam.mChimneyLengthens = BasicParam.mChimneyLengthens;
                            ChimneyParam.mHeightoverRoofridge = BasicParam.mHeightoverRoofridge;
                        }
                        else if (node.Tag.ToString() == "3")
                        {
                            ChimneyParam.mDistanceToCorner = BasicParam.mDistanceToCorner;
                        }
                        else if (node.Tag.ToString() == "4")
                        {
                            ChimneyParam.mBasicDimension = BasicParam.mBasicDimension;
                        }
                        else if (node.Tag.ToString() == "5")
                        {
                            ChimneyParam.mJointParams.bDovetail = BasicParam.mJointParams.bDovetail;
                            ChimneyParam.mJointParams.bGenerate = BasicParam.mJointParams.bGenerate;
                            ChimneyParam.mJointParams.bWithFiller = BasicParam.mJointParams.bWithFiller;
                            ChimneyParam.mJointParams.dA = BasicParam.mJointParams.dA;
                            ChimneyParam.mJointParams.dB = BasicParam.mJointParams.dB;
                            ChimneyParam.mJointParams.dL = BasicParam.mJointParams.dL;
                            ChimneyParam.mJointParams.dQ = BasicParam.mJointParams.dQ;
                            ChimneyParam.mJointParams.dT = BasicParam.mJointParams.dT;
                            ChimneyParam.mJointParams.dV = BasicParam.mJointParams.dV;
                        }
                        else if (node.Tag.ToString() == "6")
                        {
                            ChimneyParam.mbCreateRafterExchange = BasicParam.mbCreateRafterExchange;
                            ChimneyParam.mbCopyBeamHeight = BasicParam.mbCopyBeamHeight;
                            ChimneyParam.mTrimmerAbove = BasicParam.mTrimmerAbove;
                            ChimneyParam.mTrimmerDown = BasicParam.mTrimmerDown;
                            ChimneyParam.mTrimmerHeight = BasicParam.mTrimmerHeight;
                            ChimneyParam.mTrimmerSpread = BasicParam.mTrimmerSpread;
                        }
                        else if (node.Tag.ToString() == "7")
                        {
                            ChimneyParam.mbCreateFillerExchange = BasicParam.mbCreateFillerExchange;
                            ChimneyParam.mTrimmerBottomAtCollar = BasicParam.mTrimmerBottomAtCollar;
                            ChimneyParam.mTrimmerHeightAtCollar = BasicParam.mTrimmerHeightAtCollar;
                            ChimneyParam.mTrimmerTopAtCollar = BasicParam.mTrimmerTopAtCollar;
                            ChimneyParam.mTrimmerWidthAtCollar = BasicParam.mTrimmerWidthAtCollar;
                        }
                        else if (node.Tag.ToString() == "8")
                        {
                            // Tags 6 and 8 both copy mbCreateRafterExchange, and tags 7 and 9 both
                            // copy mbCreateFillerExchange and the filling-wood sizes, so checking
                            // either group of a pair carries those shared values.
                            ChimneyParam.mbCreateRafterExchange = BasicParam.mbCreateRafterExchange;
                            ChimneyParam.mbCreateFillerRaf = BasicParam.mbCreateFillerRaf;
                            ChimneyParam.mFillingWoodHeight = BasicParam.mFillingWoodHeight;
                            ChimneyParam.mFillingWoodLeft = BasicParam.mFillingWoodLeft;
                            ChimneyParam.mFillingWoodRight = BasicParam.mFillingWoodRight;
                            ChimneyParam.mFillingWoodSpread = BasicParam.mFillingWoodSpread;
                        }
                        else if (node.Tag.ToString() == "9")
                        {
                            ChimneyParam.mbCreateFillerExchange = BasicParam.mbCreateFillerExchange;
                            ChimneyParam.mbCreateFillerCol = BasicParam.mbCreateFillerCol;
                            ChimneyParam.mFillingWoodHeight = BasicParam.mFillingWoodHeight;
                            ChimneyParam.mFillingWoodLeft = BasicParam.mFillingWoodLeft;
                            ChimneyParam.mFillingWoodRight = BasicParam.mFillingWoodRight;
                            ChimneyParam.mFillingWoodSpread = BasicParam.mFillingWoodSpread;
                        }
                    }
                    // The chimney is rebuilt for each target even when no group was checked.
                    PlaceChimney(ChimneyParam, mZielIDs[z]);
                }
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
        }

        /// <summary>
        /// Rebuilds the chimney at destId from param through ReplaceChimney87. mParam is assigned
        /// on the class, not on the instance, before the replace call. After a successful replace,
        /// the roof is recomputed with roof ID -1 when the project always computes roof details;
        /// otherwise only the solid model is refreshed. An instance with mbManuell set skips the
        /// replace.
        /// </summary>
        private void PlaceChimney(ChimneyParam param, int destId)
        {
            CmdHowCreateChimneyLokal vorgang = new CmdHowCreateChimneyLokal(Mdi.mCommands[0]);

            CmdHowCreateChimneyLokal.mParam = param;

            if (vorgang != null && !vorgang.mbManuell && vorgang.ReplaceChimney87(Mdi, destId))
            {
                if (Mdi.mProject.defaultValues.mAlwaysComputeRoofDetails)
                {
                    new Structure(Mdi.mProject).ComputeRoof(-1, true, true, true, true, true);
                }
                else
                {
                    Mdi.view.RefreshSolidModel(false);
                }
            }
        }
        
        /// <summary>
        /// Loads the source RoofLight parameters once. For each target it loads the target's own
        /// parameters, copies the checked groups, replaces the target through ReplaceRoofLight87,
        /// and then recomputes the roof or refreshes the solid model.
        /// </summary>
        private void setAttributesRoof(AdvTree atAttributes)
        {
            try
            {
                NCTreeStructW nc = Mdi.NcTree;
                RoofLight sourceRL = new RoofLight(nc, Mdi.project, Mdi.StrMan);

                sourceRL.SetParameterForComputeRoofLight(mSourceID);

                sourceRL.LoadParamFromModifyRoofLight(mSourceID);

                for (int z = 0; z < mZielIDs.Count; z++)
                {
                    int destID = mZielIDs[z];

                    RoofLight destRL = new RoofLight(Mdi.NcTree, Mdi.project, Mdi.StrMan);
                    destRL.SetParameterForComputeRoofLight(destID);
                    destRL.LoadParamFromModifyRoofLight(destID);

                    for (int i = 0; i < atAttributes.Nodes.Count; i++)
                    {
                        Node node = atAttributes.Nodes[i];

                        // Unchecked nodes and nodes with blank text leave the target's loaded
                        // values in place.
                        if (!node.Checked || node.Text == "")
                        {
                            continue;
                        }
                        if (node.Text == Mdi.StrMan.FindStringByKey("Material"))
                        {
                            destRL.mMatDef = sourceRL.mMatDef;
                            destRL.mSurfaceMat = sourceRL.mSurfaceMat;
                        }

                        else if (node.Tag.ToString() == "2")
                        {
                            destRL.mParam.mdWindowLengthens = sourceRL.mParam.mdWindowLengthens;
                            destRL.mParam.mdWindowWidth = sourceRL.mParam.mdWindowWidth;
                        }
                        else if (node.Tag.ToString() == "3")
                        {
                            destRL.mParam.mdDistanceToSlat = sourceRL.mParam.mdDistanceToSlat;
                            destRL.mParam.mbCopyRoofDistance = sourceRL.mParam.mbCopyRoofDistance;
                        }
                        else if (node.Tag.ToString() == "4")
                        {
                            // Only the first checked placement option is applied and sets the fix
                            // mode. ComputePlaceDistance runs afterwards even when no option was
                            // checked.
                            if (node.Nodes[0].Checked)
                            {
                                destRL.mParam.meSetRadio = eWinFix.BasicDimension;
                                destRL.mParam.mdBasicDimension = sourceRL.mParam.mdBasicDimension;
                            }
                            else if (node.Nodes[1].Checked)
                            {
                                destRL.mParam.meSetRadio = eWinFix.PassageHeight;
                                destRL.mParam.mdPassageHeight = sourceRL.mParam.mdPassageHeight;
                            }
                            else if (node.Nodes[2].Checked)
                            {
                                destRL.mParam.meSetRadio = eWinFix.ParapetwallHeight;
                                destRL.mParam.mdParapetwallHeight = sourceRL.mParam.mdParapetwallHeight;
                            }
                            destRL.ComputePlaceDistance();
                        }
                        else if (node.Tag.ToString() == "5")
                        {
                            destRL.mParam.mJointParams.bDovetail = sourceRL.mParam.mJointParams.bDovetail;
                            destRL.mParam.mJointParams.bGenerate = sourceRL.mParam.mJointParams.bGenerate;
                            destRL.mParam.mJointParams.bWithFiller = sourceRL.mParam.mJointParams.bWithFiller;
                            destRL.mParam.mJointParams.dA = sourceRL.mParam.mJointParams.dA;
                            destRL.mParam.mJointParams.dB = sourceRL.mParam.mJointParams.dB;
                            destRL.mParam.mJointParams.dL = sourceRL.mParam.mJointParams.dL;
                            destRL.mParam.mJointParams.dQ = sourceRL.mParam.mJointParams.dQ;
                            destRL.mParam.mJointParams.dT = sourceRL.mParam.mJointParams.dT;
                            destRL.mParam.mJointParams.dV = sourceRL.mParam.mJointParams.dV;
                        }
                        else if (node.Tag.ToString() == "6")
                        {
                            destRL.mParam.mbCreateTrimmer = sourceRL.mParam.mbCreateTrimmer;
                            destRL.mParam.mbCopyRafterHeight = sourceRL.mParam.mbCopyRafterHeight;
                            destRL.mParam.mdTrimmerAbove = sourceRL.mParam.mdTrimmerAbove;
                            destRL.mParam.mdTrimmerDown = sourceRL.mParam.mdTrimmerDown;
                            destRL.mParam.mdTrimmerHeight = sourceRL.mParam.mdTrimmerHeight;
                            destRL.mParam.mdTrimmerWidth = sourceRL.mParam.mdTrimmerWidth;
                        }
                        else if (node.Tag.ToString() == "7")
                        {
                            destRL.mParam.mbCreateFiller = sourceRL.mParam.mbCreateFiller;
                            destRL.mParam.mbCopyRafterHeightFiller = sourceRL.mParam.mbCopyRafterHeightFiller;
                            destRL.mParam.mdFillingWoodHeight = sourceRL.mParam.mdFillingWoodHeight;
                            destRL.mParam.mdFillingWoodLeft = sourceRL.mParam.mdFillingWoodLeft;
                            destRL.mParam.mdFillingWoodRight = sourceRL.mParam.mdFillingWoodRight;
                            destRL.mParam.mdFillingWoodWidth = sourceRL.mParam.mdFillingWoodWidth;
                            destRL.mParam.mdMaxRafterDistanceLeft = sourceRL.mParam.mdMaxRafterDistanceLeft;
                            destRL.mParam.mdMaxRafterDistanceRight = sourceRL.mParam.mdMaxRafterDistanceRight;
                        }
                        else if (node.Tag.ToString() == "8")
                        {
                            // A non-empty macro string also brings the window length and width
                            // along.
                            destRL.mParam.mStringToMakro = sourceRL.mParam.mStringToMakro;
                            if (destRL.mParam.mStringToMakro != "")
                            {
                                destRL.mParam.mdWindowLengthens = sourceRL.mParam.mdWindowLengthens;
                                destRL.mParam.mdWindowWidth = sourceRL.mParam.mdWindowWidth;
                            }
                        }
                    }

                    // The parent roof is looked up before the replace because destID is passed by
                    // reference into ReplaceRoofLight87. Its ID is passed to ComputeRoof, where
                    // the chimney path passes -1.
                    int roofID = Mdi.NcTree.NODE_FindParent(destID, 80110, 80119);

                    CmdHowRoofLightBase.ReplaceRoofLight87(destRL, ref destID, true);
                    // mAlwaysComputeRoofDetails decides, after each target, between a roof
                    // recompute and a solid-model refresh.
                    if (Mdi.mProject.defaultValues.mAlwaysComputeRoofDetails)
                    {
                        new Structure(Mdi.mProject).ComputeRoof(roofID, true, true, true, true, true);
                    }
                    else
                    {
                        Mdi.view.RefreshSolidModel(false);
                    }
                }
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
        }
    }
}
