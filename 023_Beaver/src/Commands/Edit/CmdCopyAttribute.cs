/*
 * Copies chosen attributes from one picked source component onto several picked target components
 * in the NC tree, as a three-step command. SetStepOne resets to picking a single source.
 * SetStepTwo takes the first selected box as the source, may lift it to an enclosing parent, and
 * narrows the pick filter to a matching machine-number group; SetStepThree gathers the targets,
 * shows CopyAttributesDlg, applies the checked dialog nodes and loops back to step one. Applying
 * branches on the source's machine number: 44000 and 44001 rebuild each target through RoofLight
 * or ChimneyParam, window types 30003 and 30002 hand a flag list to the ChangeAperture plug-in,
 * and other components are written node by node under an undo record. A source box without a tree
 * ID is handled as a 2D object whose draw format is copied instead, and many tree calls act on the
 * NC tree's current node, so the order of NODE_SetCurrent calls matters throughout.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MCppLink;
using BeaverDll.View2D;
using BeaverDll.View3D.XModel;
using Beaver;
using System.Windows.Forms;
using Beaver.Commands;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using Beaver.Buttons;
using BeaverDll.Common;
using BeaverDll;
using Beaver.Forms.Edit;
using Beaver.Common.Roof;
using Beaver.Undo;
using Beaver.Commands.Roofs;
using Beaver.Forms.Defaults;
using Beaver.Commands.Wall;

namespace Beaver.Commands.Edit
{
    /// <summary>
    /// Step command built on CmdEditComponentBase; mStep holds the current step (1 or 2 here) and
    /// drives the prompt chosen in ShowCurrendStatus.
    /// </summary>
    class CmdCopyAttribute : CmdEditComponentBase
    {
        /// <summary>
        /// Tree ID of the source component, or -1 when the picked box carries no tree node.
        /// SetStepTwo may overwrite it with the ID returned by NODE_FindParent, so later steps read
        /// from that node rather than from the box that was clicked.
        /// </summary>
        int mSourceID = -1;
        /// <summary>
        /// Holds the 2D object taken from the first box when mSourceID is -1; its DrawFormat is
        /// what SetStepThree copies onto the other boxes.
        /// </summary>
        Obj2D mSourceObj;
        /// <summary>
        /// Target tree IDs, filled in SetStepThree from every box after the first, with all copies
        /// of the source ID removed.
        /// </summary>
        List<int> mZielIDs = new List<int>();
        VecXYZ mCursorWorld;
        /// <summary>
        /// Machine numbers listed in the constructor, kept on the instance.
        /// </summary>
        longArrayW mGroupFilter;
        /// <summary>
        /// Public list rebuilt in SetStepTwo: a fixed set of eleven values for a 2D source,
        /// otherwise the same values as the pick filter, copied one by one into a longArrayW.
        /// </summary>
        public longArrayW mFilter;

        /// <summary>
        /// startStep picks the entry point: 2 goes straight to SetStepTwo, which reads the first
        /// box of the current selection, so a source must already be selected; 1 and every other
        /// value start with SetStepOne.
        /// </summary>
        public CmdCopyAttribute(MDIParent parent, int startStep)
            : base(parent) 
        {
            // The status bar gets the function name at once; the per-step prompt is set later by
            // ShowCurrendStatus.
            mMdiParent.SetStatusBarText_Function(mMdiParent.StrMan.tTip.Obj_Kop_Attrib);
            // Kept empty so the step texts are shown without a suffix.
            mTextStepExt = "";

            mTextFunction = mMdiParent.StrMan.tTip.Obj_Kop_Attrib;
            // Step texts are looked up by key; step one asks for the source, step two for the
            // targets, and step three takes its text from the key-command strings.
            mTextStep1 = mMdiParent.StrMan.FindStringByKey("StartComponent");
            mTextStep2 = mMdiParent.StrMan.FindStringByKey("TargetComponents");

            mTextStep3 = mMdiParent.StrMan.keeCom.TST_Shif_Cl;


            // Starts with an empty target list; SetStepOne replaces it again when it runs.
            mZielIDs = new List<int>();
            // mStep is set before the switch, and both step methods set it once more themselves.
            mStep = startStep;

            // Each code added below has its own label comment on the same line.
            mGroupFilter = new longArrayW();
            mGroupFilter.Add(41020); // Dach patio
            mGroupFilter.Add(44000); // Dachfigur
            mGroupFilter.Add(44001); // Schornstein
            mGroupFilter.Add(30003); // Fenster Wand
            mGroupFilter.Add(30002); // Fenster Dach
            mGroupFilter.Add(80111); // e Dach
            mGroupFilter.Add(80112); // Dach
            mGroupFilter.Add(80113); // Firstgratkehle
            mGroupFilter.Add(80114); // Witterungsseite

            // Lets both plain components and sub-models be picked as boxes.
            mSelCompBoxTyp = eBoxTypes.eComponent | eBoxTypes.eSubXModel;

            // Chooses the first step from startStep; any value other than 2 falls back to step
            // one.
            switch (mStep)
            {
                case 1:
                    SetStepOne();
                    break;

                case 2:
                    SetStepTwo();
                    break;

                default:
                    SetStepOne();
                    break;
            }
        }

        /// <summary>
        /// Resets the command to picking one source: multi-selection off, both pick filters
        /// cleared, boxes cleared and redrawn, a click-select how-command for components installed,
        /// and source and targets forgotten.
        /// </summary>
        public override void SetStepOne()
        {
            if (mMdiParent == null) { return; }
            // SetStepTwo narrows the pick filter to the source's group; clearing it here keeps
            // that narrowing from limiting the next source pick.
            mMdiParent.D3DModelCache.mParameter.mbMultySelection = false;
            mMdiParent.D3DModelCache.mParameter.mPickFilter = null;
            mMdiParent.D3DModelCache.mParameter.mUnPickFilter = null;
            // Clearing and refreshing the boxes drops the previous selection, so boxCollection[0]
            // in SetStepTwo is the next clicked component.
            mMdiParent.view.ClearBoxes();
            mMdiParent.view.RefreshBoxes();

            var typ = eBoxTypes.eComponent; 
            // Source picking accepts only eComponent boxes, while targets in step two may also be
            // sub-models.
            HowCommandStart = new CmdHowSelectOnClick(this, typ, 1);
            // Both source fields are reset so a 2D source from an earlier run is not reused.
            mSourceID = -1;
            mSourceObj = null;
            mZielIDs = new List<int>();
            mStep = 1;
            // Shows the step-one prompt, since mStep is now 1.
            ShowCurrendStatus();
        }

        /// <summary>
        /// Turns the first selected box into the source, switches to multi-selection for targets
        /// and derives the pick filter from the source's machine-number group. Returns false only
        /// when mMdiParent is null; every other path returns true after moving to step two.
        /// </summary>
        public override bool SetStepTwo()
        {
            if (mMdiParent == null) { return false; }
            // The first box in the selection is taken as the source, so at least one box must be
            // selected when this runs.
            this.mSourceID = mMdiParent.D3DModelCache.boxCollection[0].mTreeID;
            // A tree ID of -1 marks a box without an NC tree node; its tag is kept as an Obj2D,
            // and the as cast leaves null when the tag is another type.
            if (this.mSourceID == -1)
            {
                this.mSourceObj = mMdiParent.D3DModelCache.boxCollection[0].mTag as Obj2D;
            }
            // HowCommand initialisieren
            mMdiParent.currentHowBtns = new Buttons.HowSelect(this, eSelectDialogTypes.multy, eBoxTypes.eComponent | eBoxTypes.eSubXModel);
            // ParentID is the enclosing node found below, and Machgroup is the machine number that
            // picks the filter.
            int ParentID, Machgroup;
  
            // Machine numbers that count as an enclosing parent for NODE_FindParent; the loops add
            // whole ranges, and the same ranges also fill coll and coll2 for the filter choice
            // below.
            longArrayW parents = new longArrayW();
            parents.Add(41010); // dach
            // coll receives 80399 to 80449, 51 values, because the loop stops before 80450.
            intCollection coll = new intCollection();
            for (int i = 80399; i < 80450; i ++)
            {
                coll.Add(i);
                parents.Add(i);
            }
            // coll2 receives 10201 to 10211 first and then 10000 to 10150, so its index 0 holds
            // 10201.
            intCollection coll2 = new intCollection();
            for (int i = 10201; i < 10212; i++)
            {
                coll2.Add(i);
                parents.Add(i);
            }
            for (int i = 10000; i < 10151; i++)
            {
                coll2.Add(i);
                parents.Add(i);
            }
            parents.Add(30002); // Fenster
            parents.Add(30003); // Fenster
            parents.Add(44000); // Dachfigur
            parents.Add(44001); // Schornstein
            // When the search returns a positive ID, that node replaces the source and its machine
            // number replaces Machgroup, so attributes are later read from that node and targets
            // are filtered by its group.
            ParentID = Mdi.NcTree.NODE_FindParent(this.mSourceID, parents);
            // Machine number of the picked node itself, kept when no parent is found.
            Machgroup = Mdi.NcTree.NODE_GetMachineNumber(this.mSourceID);
            if (ParentID > 0)
            {
                Machgroup = Mdi.NcTree.NODE_GetMachineNumber(ParentID);
                this.mSourceID = ParentID;
            }

            // A 2D source gets the fixed mFilter list, and the pick filter is not changed here, so
            // it stays as SetStepOne left it.
            if (this.mSourceID == -1)
            {
                mFilter = new longArrayW();
                mFilter.Add(81032);
                mFilter.Add(81037);
                mFilter.Add(81030);
                mFilter.Add(81001);
                mFilter.Add(81038);
                mFilter.Add(81039);
                mFilter.Add(81034);
                mFilter.Add(81033);
                mFilter.Add(81031);
                mFilter.Add(81041);
                mFilter.Add(81011);
            }
            else
            {
                // Only the first matching branch sets the filter. Because the test is greater than
                // zero, the first entry of each list fails it: Machgroup 80400 (index 1) gives all
                // of coll, but 80399 (index 0) reaches the final else and gives a filter of just
                // 80399, and 10201 likewise gives just 10201 instead of coll2.
                if (coll.IndexOf(Machgroup) > 0)
                    mMdiParent.D3DModelCache.mParameter.mPickFilter = coll;
                else if (Machgroup == 30003)
                    mMdiParent.D3DModelCache.mParameter.mPickFilter = new intCollection(
                        new int[] { 30003 });
                else if (Machgroup == 30002)
                    mMdiParent.D3DModelCache.mParameter.mPickFilter = new intCollection(
                        new int[] { 30002 });
                else if (Machgroup == 44000)
                    mMdiParent.D3DModelCache.mParameter.mPickFilter = new intCollection(
                        new int[] { 44000 });
                else if (Machgroup == 44001)
                    mMdiParent.D3DModelCache.mParameter.mPickFilter = new intCollection(
                        new int[] { 44001 });
                else if (coll2.IndexOf(Machgroup) > 0)
                    mMdiParent.D3DModelCache.mParameter.mPickFilter = coll2;
                else if (Machgroup == 41010) //  nur eines der Korrekten Attrfie Wählen
                    mMdiParent.D3DModelCache.mParameter.mPickFilter = new intCollection(
                        new int[] { 40001 , 40002 , 40003 , 40004 , 40006 , 40007 , 40008 });
                else
                    mMdiParent.D3DModelCache.mParameter.mPickFilter = new intCollection(
                        new int[] { Machgroup });

                // Mirrors the chosen pick filter into mFilter, reading each entry's mVal and
                // casting it to int before adding it.
                mFilter = new longArrayW();
                for (int i = 0; i < mMdiParent.D3DModelCache.mParameter.mPickFilter.Count; i++)
                {
                    mFilter.Add((int)mMdiParent.D3DModelCache.mParameter.mPickFilter[i].mVal);
                }
            }

            // Moves to step two so the prompt asks for target components.
            mStep = 2;
            ShowCurrendStatus();
            return true;
        }

        /// <summary>
        /// Applies the copy and starts over. With a tree source it collects targets, shows the
        /// dialog and, on OK, writes the checked attributes; with a 2D source it copies the draw
        /// format across the selection. Both paths end by clearing the boxes and calling
        /// SetStepOne, so the command stays active for a new source.
        /// </summary>
        public override void SetStepThree()
        {
            if (mSourceID != -1)
            {
                mZielIDs.Clear();
                // Starts at index 1 because the first box is the source picked in step one.
                for (int i = 1; i < mMdiParent.D3DModelCache.boxCollection.Count; i++)
                {
                    mZielIDs.Add(mMdiParent.D3DModelCache.boxCollection[i].mTreeID);
                }
                // Removes every occurrence, not only the first, because SetStepTwo may have
                // replaced the source with a parent that the user also selected as a target; for
                // example, targets 5, 7, 5 with source 5 leave only 7.
                while (mZielIDs.Contains(this.mSourceID))
                {
                    mZielIDs.RemoveAt(mZielIDs.IndexOf(this.mSourceID));
                }
                // The dialog is built for the source node; a cancel skips the writes but still
                // resets the command below.
                var dlg = new CopyAttributesDlg(mMdiParent, mSourceID);

                // Only an OK result reaches setAttributes, which reads the dialog's tree of
                // checked nodes.
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    setAttributes(dlg.atAttributes);
                }
            }
            else
            {
                // Needs at least one box besides the source and a tag on the first box to copy a
                // draw format from.
                if (mMdiParent.D3DModelCache.boxCollection.Count > 1 &&
                    mMdiParent.D3DModelCache.boxCollection[0].mTag != null)
                {
                    // mSourceObj may be null when the command started at step one with a 2D pick,
                    // so it is read again from the first box.
                    if (mSourceObj == null)
                    {
                        mSourceObj = mMdiParent.D3DModelCache.boxCollection[0].mTag as Obj2D;
                    }
                    if (mSourceObj != null)
                    {
                        // Walks from index 0, so the source box is included as well as the
                        // targets.
                        for (int i = 0; i < mMdiParent.D3DModelCache.boxCollection.Count; i++)
                        {
                            (mMdiParent.D3DModelCache.boxCollection[i].mTag as Obj2D).OverrideDrawFormat(mSourceObj.DrawFormat);
                        }
                    }
                }
            }
            // The boxes are cleared here and again inside SetStepOne, so nothing of the applied
            // selection remains.
            mMdiParent.view.ClearBoxes();
            mMdiParent.view.RefreshBoxes();
            SetStepOne();
        }

        /// <summary>
        /// Caps mStep at 2, then installs cmdStart as the parent command's start how-command if
        /// that slot is empty, or queues it on Mdi.commandList otherwise.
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
        /// Builds the status prompt from the text of the current step plus mTextStepExt; an empty
        /// result falls back to the generic hint text.
        /// </summary>
        public override void ShowCurrendStatus()
        {
            // Any exception while building or showing the prompt is swallowed, so a status failure
            // does not stop the command.
            try
            {
                string helpStr = getStepText(mStep) + mTextStepExt;
                if (helpStr.Length > 0)
                {
                    mMdiParent.SetStatusBarText_ToDo(helpStr);
                }
                else
                {
                    mMdiParent.SetStatusBarText_ToDo(mMdiParent.StrMan.genRL.Hinweis);
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Writes the checked dialog entries onto every target. The source's machine number decides
        /// the route: 44000 goes to setAttributesRoof, 44001 to setAttributesChimney, and all
        /// others are handled inline with an undo snapshot per target. For window types 30003 and
        /// 30002 the inline loop also fills a list of flags that is passed to the ChangeAperture
        /// plug-in once per target at the end.
        /// </summary>
        private void setAttributes(AdvTree atAttributes)
        {
            try
            {
                // The parameterless NODE_GetMachineNumber reads the current node, so the source
                // must be made current first.
                mMdiParent.NcTree.NODE_SetCurrent(mSourceID);
                int Component = mMdiParent.NcTree.NODE_GetMachineNumber();
                if (Component == 44000)
                {
                    setAttributesRoof(atAttributes);
                }
                else if (Component == 44001)
                {
                    setAttributesChimney(atAttributes);
                }
                else
                {
                    // Collected attributes to write on each target after its dialog walk. The list
                    // is created once for all targets and never cleared, so with two targets the
                    // second write loop repeats the entries gathered for the first as well as its
                    // own.
                    List<AttributeW> AttributwBeiLetztenAriblist = new List<AttributeW>();
                    // One Replace undo collects a partial tree per target; it is pushed with
                    // AddUndo only on the non-window path at the end.
                    UndoNcTreeObj undo = new UndoNcTreeObj(mMdiParent.NcTree, eUndoTyp.Replace);
                    undo.text = mMdiParent.StrMan.tTip.Obj_Kop_Attrib;
                    // Reset for each target further down, so after the loop it holds the entries
                    // built for the last target. Those entries depend only on the dialog and the
                    // source's machine number, so the list is the same for every target.
                    List<object> replace = new List<object>();
                    for (int i = 0; i < mZielIDs.Count; i++)
                    {
                        // Vater starts as the picked target and may be moved up to its parent just
                        // below.
                        int Vater = mZielIDs[i];
                        mMdiParent.NcTree.NODE_SetCurrent(Vater);
                        int TypVater = mMdiParent.NcTree.NODE_GetMachineNumber(); ;
                        // For targets numbered 40001 to 40008, the parent is checked: if it holds
                        // exactly one client in the 40000 to 40009 range the target stays,
                        // otherwise the parent becomes the target and its machine number is read.
                        if (TypVater > 40000 && TypVater < 40009)
                        {
                            int currentVater = mMdiParent.NcTree.NODE_GetParentID();
                            if (mMdiParent.NcTree.NODE_GetClientIDs(currentVater,
                                40000,
                                40009).Count != 1)
                            {
                                Vater = mMdiParent.NcTree.NODE_GetParentID();
                                mMdiParent.NcTree.NODE_SetAsCurrent(Vater);
                                TypVater = mMdiParent.NcTree.NODE_GetMachineNumber();
                            }
                        }
                        // Fresh list per target, so entries from an earlier target do not shift
                        // the end-relative offsets read later.
                        replace = new List<object>();

                        // The target's subtree is copied into a separate structure and handed to
                        // the undo before anything is changed, so the undo holds the state from
                        // before the writes.
                        NCTreeStructW parts = new NCTreeStructW(false);
                        parts.BOUGH_InsertNode(0, true, mMdiParent.NcTree, Vater);
                        undo.AddPartialTree(parts, Vater, Vater);

                        // Source values are read on each pass; the source must be current for the
                        // parameterless getters, and the target is made current again before any
                        // write.
                        mMdiParent.NcTree.NODE_SetCurrent(mSourceID);
                        string name = mMdiParent.NcTree.NODE_GetName();
                        // May be null when the source has no TypName attribute, which the tag
                        // "0_1" branch checks.
                        AttributeW awTypName = mMdiParent.NcTree.NODE_AttribGet("TypName");
                        ParameterW pWY = mMdiParent.NcTree.NODE_ParameterGet("WY");
                        ParameterW pLX = mMdiParent.NcTree.NODE_ParameterGet("LX");
                        ParameterW pHZ = mMdiParent.NcTree.NODE_ParameterGet("HZ");

                        // From here on, writes without an explicit ID land on the target.
                        mMdiParent.NcTree.NODE_SetCurrent(Vater);
                        // Each top-level dialog node is one copy option; its Tag string selects
                        // the action below.
                        for (int j = 0; j < atAttributes.Nodes.Count; j++)
                        {
                            Node node = atAttributes.Nodes[j];

                            // For the window types 30003 and 30002, an unchecked node still adds
                            // placeholder entries, so the list stays in step with the checked
                            // branch for the same tag. Tags "4", "5" and "7" give five, three
                            // and seven entries either way. Tag "6" gives false then -1, and the
                            // -1 is what the int.TryParse probes below find.
                            if (!node.Checked || node.Text == "")
                            {
                                // Other component types add nothing for a skipped node.
                                if (Component == 30003 ||
                                    Component == 30002)
                                {
                                    replace.Add(false);
                                    if (node.Tag.ToString() == "4")
                                    {
                                        // no buttons choosen
                                        replace.Add(false);
                                        replace.Add(false);
                                        replace.Add(false);
                                        replace.Add(false);
                                    }
                                    else if (node.Tag.ToString() == "5")
                                    {
                                        // no buttons choosen
                                        replace.Add(false);
                                        replace.Add(false);
                                    }
                                    else if (node.Tag.ToString() == "6")
                                    {
                                        // no buttons choosen
                                        replace.Add(-1);
                                    }
                                    else if (node.Tag.ToString() == "7")
                                    {
                                        // no buttons choosen
                                        replace.Add(false);
                                        replace.Add(false);
                                        replace.Add(false);
                                        replace.Add(false);
                                        replace.Add(false);
                                        replace.Add(false);
                                    }
                                }
                                // Unchecked or unnamed nodes are skipped for every component type
                                // after any placeholders.
                                continue;
                            }
                            // A parent node with a null or empty tag is a group: every child whose
                            // tag is an AttributeW is queued for the final write, whether or not
                            // that child is checked, and the group adds nothing to the flag list.
                            if (node.Nodes.Count > 0)
                            {
                                if (node.Tag == null || node.Tag.ToString() == "")
                                {
                                    foreach (Node subnode in node.Nodes)
                                    {
                                        if (subnode.Tag is AttributeW)
                                        {
                                            AttributwBeiLetztenAriblist.Add(subnode.Tag as AttributeW);
                                        }
                                    }
                                    continue;
                                }
                            }
                            // Tag "0" copies the source node's name onto the target.
                            if (node.Tag.ToString() == "0")
                            {
                                mMdiParent.NcTree.NODE_SetName(name);
                            }
                            else if (node.Tag.ToString() == "0_1")
                            {
                                // Tag "0_1" copies the source's TypName, written through the
                                // overload that names the target ID; nothing happens when the
                                // source had no such attribute.
                                if (awTypName != null)
                                {
                                    mMdiParent.NcTree.NODE_AttribSet(
                                    awTypName.cName,
                                    awTypName.cVal,
                                    Vater,
                                    awTypName.bForCompare);
                                }
                            }
                            else if (node.Tag.ToString() == "1")
                            {
                                // Tag "1" sets the machine number from the tag of the node's
                                // second cell; a tag that is not an integer throws
                                // FormatException, caught at the end of the method, and the
                                // remaining targets are not processed.
                                mMdiParent.NcTree.NODE_SetMachineNumber(int.Parse(node.Cells[1].Tag.ToString()));
                            }
                            else if (node.Tag.ToString() == "2")
                            {
                                // Tag "2" copies parameter slot 1 from the source's WY value when
                                // the first child is checked, and slot 2 from HZ when there are
                                // two children and the second is checked.
                                if (node.Nodes[0].Checked) // WY
                                {
                                    mMdiParent.NcTree.NODE_ParameterSet(-1, 1, pWY.dVal);
                                }
                                if (node.Nodes.Count == 2 && node.Nodes[1].Checked) // HZ
                                {
                                    mMdiParent.NcTree.NODE_ParameterSet(-1, 2, pHZ.dVal);
                                }
                                // With a single child, WY is also written to the target's parent
                                // when that parent has machine number 41010, whether or not the
                                // child is checked; the target is made current again afterwards.
                                if (node.Nodes.Count == 1)
                                {
                                    mMdiParent.NcTree.NODE_SetCurrent(mMdiParent.NcTree.NODE_GetParentID());
                                    if (mMdiParent.NcTree.NODE_GetMachineNumber() == 41010)
                                    {
                                        mMdiParent.NcTree.NODE_ParameterSet(-1, 1, pWY.dVal);
                                    }
                                    mMdiParent.NcTree.NODE_SetCurrent(Vater);
                                }
                            }
                            else if (node.Tag.ToString() == "20")
                            {
                                // Tag "20" sets the layer number from the second cell's tag,
                                // parsed the same way as tag "1".
                                mMdiParent.NcTree.NODE_SetLayerNumber(int.Parse(node.Cells[1].Tag.ToString()));
                            }
                            else if (node.Text == mMdiParent.StrMan.FindStringByKey("Material"))
                            {
                                // The Material node is found by its localized text, not its tag,
                                // and its tag must hold the AttributeW to write.
                                AttributeW aw = node.Tag as AttributeW;
                                mMdiParent.NcTree.NODE_SetCurrent(mSourceID);
                                // The source's VisuMat attribute, when present, is queued so the
                                // target receives it in the final write loop.
                                AttributeW animatUeberschreiben = mMdiParent.NcTree.NODE_AttribGet("VisuMat");
                                if (animatUeberschreiben != null)
                                {
                                    AttributwBeiLetztenAriblist.Add(animatUeberschreiben);
                                }
                                mMdiParent.NcTree.NODE_SetCurrent(Vater);
                                // Window types record one true entry for the material option in
                                // the flag list.
                                if (Component == 30003 ||
                                    Component == 30002)
                                {
                                    replace.Add(true);
                                }
                                // Written on the target, which was made current again just above.
                                mMdiParent.NcTree.NODE_AttribSet(aw.cName, aw.cVal, aw.bForCompare, aw.bForList);
                            }
                            else if (node.Tag.ToString().Count() == 1) // MultiButtons
                            {
                                // Reached by any other single-character tag. Window types add a
                                // leading true and then one flag per child, matching the
                                // placeholder counts used for unchecked nodes of the same tag.
                                if (Component == 30003 ||
                                    Component == 30002)
                                {
                                    // Tag "4" adds five entries. The fourth child counts only for
                                    // 30003, so for 30002 the last entry is always false and the
                                    // fourth child is not read.
                                    if (node.Tag.ToString() == "4") // Alles außer Rollo
                                    {
                                        replace.Add(true);
                                        if (node.Nodes[0].Checked)
                                        {
                                            replace.Add(true);
                                        }
                                        else
                                            replace.Add(false);
                                        if (node.Nodes[1].Checked)
                                        {
                                            replace.Add(true);
                                        }
                                        else
                                            replace.Add(false);
                                        if (node.Nodes[2].Checked)
                                        {
                                            replace.Add(true);
                                        }
                                        else
                                            replace.Add(false);
                                        if (Component == 30003 && node.Nodes[3].Checked)
                                        {
                                            replace.Add(true);
                                        }
                                        else
                                            replace.Add(false);
                                    }
                                    else if (node.Tag.ToString() == "5") // Jalousie
                                    {
                                        // Tag "5" adds three entries: true and one flag for each
                                        // of the first two children.
                                        replace.Add(true);
                                        if (node.Nodes[0].Checked)
                                        {
                                            replace.Add(true);
                                        }
                                        else
                                            replace.Add(false);
                                        if (node.Nodes[1].Checked)
                                        {
                                            replace.Add(true);
                                        }
                                        else
                                            replace.Add(false);
                                    }
                                    else if (node.Tag.ToString() == "6") // Rollo
                                    {
                                        // Tag "6" adds true and then 0 or 1 for the first checked
                                        // child; this int is what the int.TryParse probes later
                                        // look for. With neither child checked only the leading
                                        // true is added.
                                        replace.Add(true);
                                        if (node.Nodes[0].Checked)
                                        {
                                            replace.Add(0);
                                        }
                                        else if (node.Nodes[1].Checked)
                                        {
                                            replace.Add(1);
                                        }
                                    }
                                    else if (node.Tag.ToString() == "7") // Ausstiegsfenster
                                    {
                                        // Tag "7" adds seven entries: true and one flag for each
                                        // of six children.
                                        replace.Add(true);
                                        if (node.Nodes[0].Checked)
                                        {
                                            replace.Add(true); // Glass Handle
                                        }
                                        else
                                            replace.Add(false);
                                        if (node.Nodes[1].Checked)
                                        {
                                            replace.Add(true); // Changeable
                                        }
                                        else
                                            replace.Add(false);
                                        if (node.Nodes[2].Checked)
                                        {
                                            replace.Add(true); 
                                        }
                                        else
                                            replace.Add(false);
                                        if (node.Nodes[3].Checked)
                                        {
                                            replace.Add(true);
                                        }
                                        else
                                            replace.Add(false);
                                        if (node.Nodes[4].Checked)
                                        {
                                            replace.Add(true);
                                        }
                                        else
                                            replace.Add(false);
                                        if (node.Nodes[5].Checked)
                                        {
                                            replace.Add(true);
                                        }
                                        else
                                            replace.Add(false);
                                    }
                                    else
                                    {
                                        // Any other single-character tag adds a single true.
                                        replace.Add(true);
                                    }
                                }
                                else if (Component == 80400)
                                {
                                    // For source machine number 80400 the option is applied as a
                                    // roof-surface copy onto the target.
                                    setAttributesRoofSurface(node, Vater);
                                }
                            }
                            else if (node.Tag != null)
                            {
                                // Remaining tagged nodes queue their AttributeW, if the tag is
                                // one, and always add their checked state to the flag list.
                                if (node.Tag is AttributeW)
                                {
                                    AttributwBeiLetztenAriblist.Add(node.Tag as AttributeW);
                                }
                                replace.Add(node.Checked); 
                            }
                            else
                                replace.Add(node.Checked);
                        }
                        // The collected attributes are written to whichever node is current at
                        // this point, which is the target.
                        foreach (AttributeW aw in AttributwBeiLetztenAriblist)
                        {
                            // Writes every queued attribute, including those queued for earlier
                            // targets, with the source's name, value and flags.
                            mMdiParent.NcTree.NODE_AttribSet(aw.cName, aw.cVal,aw.bForCompare, aw.bForList);
                        }
                    }
                    // The flag list is read at fixed offsets from its end. The int from tag "6" is
                    // probed 11 places from the end and then 10; the first position that parses as
                    // an int decides which offset table is used. Boolean entries print as True or
                    // False, which do not parse as ints, so only that int entry matches. If
                    // neither probe matches, no call is made for that target.
                    if (Component == 30003 || Component == 30002)
                    {
                        for (int i = 0; i < mZielIDs.Count; i++)
                        {
                            int tilt = -1;
                            // In this layout the int found 11 from the end is passed as the wing
                            // count, and the flags lie between 21 and 1 from the end.
                            if (int.TryParse(replace[replace.Count - 11].ToString(), out tilt))
                            {
                                // Each target gets its own call with the same flags; bool.Parse on
                                // an entry that is not a boolean throws, and the catch below ends
                                // all further work.
                                mMdiParent.PlugInMan.ChangeAperture.Invoke( mSourceID,
                                    new List<int> {  mZielIDs[i] },
                                    bool.Parse(replace[replace.Count - 21].ToString()),   // aperture
                                    bool.Parse(replace[replace.Count - 20].ToString()),   // direction_inwards
                                    bool.Parse(replace[replace.Count - 18].ToString()),   // rotatory
                                    bool.Parse(replace[replace.Count - 17].ToString()),   // pivoting
                                    bool.Parse(replace[replace.Count - 16].ToString()),  // rotating
                                    bool.Parse(replace[replace.Count - 14].ToString()),  // arch
                                    bool.Parse(replace[replace.Count - 13].ToString()),  // opens_upward
                                    bool.Parse(replace[replace.Count - 12].ToString()),  // tilt_forward
                                    tilt,                                         // no_of_wings
                                    bool.Parse(replace[replace.Count - 9].ToString()),      // mesh
                                    bool.Parse(replace[replace.Count - 8].ToString()),       // intermediate_space_distance
                                    bool.Parse(replace[replace.Count - 7].ToString()),        // mullionmark   
                                    bool.Parse(replace[replace.Count - 6].ToString()),      // mullion 
                                    bool.Parse(replace[replace.Count - 5].ToString()),      // crossmark   
                                    bool.Parse(replace[replace.Count - 4].ToString()),      // cross 
                                    bool.Parse(replace[replace.Count - 3].ToString()),      // material_glass  
                                    bool.Parse(replace[replace.Count - 1].ToString())       // material_glass only
                                    );
                            }
                            else if (int.TryParse(replace[replace.Count - 10].ToString(), out tilt))
                            {
                                // In this layout the int sits 10 from the end and is parsed again
                                // for the wing count, and the offsets run from 20 to 1.
                                mMdiParent.PlugInMan.ChangeAperture.Invoke(mSourceID, 
                                    new List<int> { mZielIDs[i] },
                                    bool.Parse(replace[replace.Count - 20].ToString()),    // aperture
                                    bool.Parse(replace[replace.Count - 19].ToString()),    // direction_inwards
                                    bool.Parse(replace[replace.Count - 17].ToString()),    // rotatory
                                    bool.Parse(replace[replace.Count - 16].ToString()),    // pivoting
                                    bool.Parse(replace[replace.Count - 15].ToString()),    // rotating
                                    bool.Parse(replace[replace.Count - 13].ToString()),    // arch
                                    bool.Parse(replace[replace.Count - 12].ToString()),    // opens_upward
                                    bool.Parse(replace[replace.Count - 11].ToString()),    // tilt_forward
                                    int.Parse(replace[replace.Count - 10].ToString()),     // no_of_wings
                                    bool.Parse(replace[replace.Count - 8].ToString()),     // mesh
                                    bool.Parse(replace[replace.Count - 7].ToString()),     // intermediate_space_distance
                                    bool.Parse(replace[replace.Count - 6].ToString()),     // mullionmark   
                                    bool.Parse(replace[replace.Count - 5].ToString()),     // mullion 
                                    bool.Parse(replace[replace.Count - 4].ToString()),     // crossmark   
                                    bool.Parse(replace[replace.Count - 3].ToString()),     // cross 
                                    bool.Parse(replace[replace.Count - 2].ToString()),     // material_glass  
                                    bool.Parse(replace[replace.Count - 1].ToString())      // material_glass  only
                                    );

                            }
                        }
                    }
                    else
                    {
                        // Only the non-window path pushes the collected undo; on the window path
                        // the snapshots stay unused.
                        mMdiParent.AddUndo(undo);
                    }
                    // One rebuild after all targets are done, then the selection boxes are
                    // cleared.
                    mMdiParent.view.RebuildAll();
                    mMdiParent.view.ClearBoxes();
                }
            }
            catch (Exception ex) { Globals.AddError(ex); }
        }

        /// <summary>
        /// Copies one roof-surface option from the source's roof to the roof of target idx. It
        /// reads the eaves attributes on the node one level above the source, tile, layer and
        /// batten attributes on the first 80136 client of that node's first 80130 client, and all
        /// attributes of that client's EavesBoard child. It then resolves the same chain for the
        /// target and writes one group, chosen by the node's tag "3" to "6".
        /// </summary>
        private void setAttributesRoofSurface(Node node, int idx)
        {
            // Runs once for each dialog node and target, so the source values are read afresh on
            // every call.
            try
            {
                mMdiParent.NcTree.NODE_SetAsCurrent(mSourceID);
                // Level 1 is passed to find the roof node above the source; the same call is made
                // for the target further down.
                int roofidx = mMdiParent.NcTree.NODE_GetParentID(mSourceID, 1);
                mMdiParent.NcTree.NODE_SetAsCurrent(roofidx);
                List<AttributeW> tDAttributW = new List<AttributeW>();
                tDAttributW.Add(mMdiParent.NcTree.NODE_AttribGet("EavesAboutCirca"));
                tDAttributW.Add(mMdiParent.NcTree.NODE_AttribGet("EavesNiveauFest"));
                tDAttributW.Add(mMdiParent.NcTree.NODE_AttribGet("EavesNiveau"));
                tDAttributW.Add(mMdiParent.NcTree.NODE_AttribGet("EavesAbout"));
                // Only the first ID of each client list is used, both for the source chain and for
                // the target chain.
                longArrayW eSymbs = mMdiParent.NcTree.NODE_GetClientIDs(roofidx, 80130, 80130);
                longArrayW eGenerals = mMdiParent.NcTree.NODE_GetClientIDs(eSymbs.ItemVal(0), 80136, 80136);
                mMdiParent.NcTree.NODE_SetAsCurrent(eGenerals.ItemVal(0));
                // Looked up while the general node is current; the attributes of this client are
                // read into auskragungArray below.
                int client = mMdiParent.NcTree.NODE_ClientFind("EavesBoard");
                List<AttributeW> tUAttributW = new List<AttributeW>();
                tUAttributW.Add(mMdiParent.NcTree.NODE_AttribGet("TileName"));
                tUAttributW.Add(mMdiParent.NcTree.NODE_AttribGet("AbsIdx"));
                List<AttributeW> ausAufbau = new List<AttributeW>();
                ausAufbau.Add(mMdiParent.NcTree.NODE_AttribGet("LayerName"));
                ausAufbau.Add(mMdiParent.NcTree.NODE_AttribGet("ThVis"));
                ausAufbau.Add(mMdiParent.NcTree.NODE_AttribGet("ThInv"));
                ausAufbau.Add(mMdiParent.NcTree.NODE_AttribGet("ThIns"));
                ausAufbau.Add(mMdiParent.NcTree.NODE_AttribGet("ThSub"));
                ausAufbau.Add(mMdiParent.NcTree.NODE_AttribGet("ThRoof"));
                ausAufbau.Add(mMdiParent.NcTree.NODE_AttribGet("WClad"));
                ausAufbau.Add(mMdiParent.NcTree.NODE_AttribGet("OfVis"));
                ausAufbau.Add(mMdiParent.NcTree.NODE_AttribGet("OfInv"));
                ausAufbau.Add(mMdiParent.NcTree.NODE_AttribGet("OfIns"));
                ausAufbau.Add(mMdiParent.NcTree.NODE_AttribGet("OfSub"));
                ausAufbau.Add(mMdiParent.NcTree.NODE_AttribGet("SRWClad"));
                ausAufbau.Add(mMdiParent.NcTree.NODE_AttribGet("SubBat"));
                ausAufbau.Add(mMdiParent.NcTree.NODE_AttribGet("BattenWidth"));
                ausAufbau.Add(mMdiParent.NcTree.NODE_AttribGet("BattenHeight"));
                List<AttributeW> parAusAufbau = new List<AttributeW>();
                parAusAufbau.Add(mMdiParent.NcTree.NODE_AttribGet("BattensDistanceFast"));
                parAusAufbau.Add(mMdiParent.NcTree.NODE_AttribGet("BattensDistance"));
                parAusAufbau.Add(mMdiParent.NcTree.NODE_AttribGet("RoofDistance"));
                parAusAufbau.Add(mMdiParent.NcTree.NODE_AttribGet("RidgeDistance"));
                parAusAufbau.Add(mMdiParent.NcTree.NODE_AttribGet("LastDistance"));
                parAusAufbau.Add(mMdiParent.NcTree.NODE_AttribGet("FirstDistance"));
                parAusAufbau.Add(mMdiParent.NcTree.NODE_AttribGet("FirstBattenPosition"));
                parAusAufbau.Add(mMdiParent.NcTree.NODE_AttribGet("IsEavesCirca"));
                parAusAufbau.Add(mMdiParent.NcTree.NODE_AttribGet("EavesTyp"));
                parAusAufbau.Add(mMdiParent.NcTree.NODE_AttribGet("BattenWidth"));
                parAusAufbau.Add(mMdiParent.NcTree.NODE_AttribGet("BattenHeight"));
                parAusAufbau.Add(mMdiParent.NcTree.NODE_AttribGet("RoofingTile"));
                parAusAufbau.Add(mMdiParent.NcTree.NODE_AttribGet("IsEavesCirca"));
                List<AttributeW> auskragungArray = new List<AttributeW>();
                // When the EavesBoard client cannot be made current, auskragungArray stays empty,
                // and tag "6" then writes nothing inside its loop.
                if (mMdiParent.NcTree.NODE_SetAsCurrent(client))
                {
                    // Copies every attribute of the client by index.
                    for (int i = 0; i < mMdiParent.NcTree.NODE_AttribCnt(); i++)
                    {
                        auskragungArray.Add(mMdiParent.NcTree.NODE_AttribGet(i));
                    }
                }
                // Repeats the chain for the target, leaving its general node current for tags "3"
                // and "4".
                roofidx = mMdiParent.NcTree.NODE_GetParentID(idx, 1);
                eSymbs = mMdiParent.NcTree.NODE_GetClientIDs(roofidx, 80130, 80130);
                eGenerals = mMdiParent.NcTree.NODE_GetClientIDs(eSymbs.ItemVal(0), 80136, 80136);
                mMdiParent.NcTree.NODE_SetAsCurrent(eGenerals.ItemVal(0));
                // Tag "3" copies TileName and AbsIdx onto the target's general node.
                if (node.Tag.ToString() == "3")
                {
                    foreach (AttributeW attr in tUAttributW)
                    {
                        mMdiParent.NcTree.NODE_AttribSet(attr.cName, attr.cVal, attr.bForCompare, attr.bForList, attr.iUnit);
                    }
                }
                else if (node.Tag.ToString() == "4")
                {
                    // Tag "4" copies the layer and thickness attributes onto the target's general
                    // node.
                    foreach (AttributeW attr in ausAufbau)
                    {
                        mMdiParent.NcTree.NODE_AttribSet(attr.cName, attr.cVal, attr.bForCompare, attr.bForList, attr.iUnit);
                    }
                }
                else if (node.Tag.ToString() == "5")
                {
                    // Tag "5" writes the four eaves attributes on the target's roof node, then the
                    // batten and distance attributes on its general node.
                    mMdiParent.NcTree.NODE_SetAsCurrent(roofidx);
                    foreach (AttributeW attr in tDAttributW)
                    {
                        mMdiParent.NcTree.NODE_AttribSet(attr.cName, attr.cVal, attr.bForCompare, attr.bForList, attr.iUnit);
                    }
                    mMdiParent.NcTree.NODE_SetAsCurrent(eGenerals.ItemVal(0));
                    foreach (AttributeW attr in parAusAufbau)
                    {
                        mMdiParent.NcTree.NODE_AttribSet(attr.cName, attr.cVal, attr.bForCompare, attr.bForList, attr.iUnit);
                    }
                }
                else if (node.Tag.ToString() == "6")
                {
                    // Tag "6" finds the target's EavesBoard client under the general node and
                    // creates it when the lookup returns -1.
                    client = mMdiParent.NcTree.NODE_ClientFind("EavesBoard");
                    if (client == -1)
                    {
                        client = mMdiParent.NcTree.NODE_CreateClient("EavesBoard");
                    }
                    mMdiParent.NcTree.NODE_SetAsCurrent(client);

                    foreach (AttributeW attr in auskragungArray)
                    {
                        // The machine number is set on each pass; every pass writes the same
                        // value.
                        mMdiParent.NcTree.NODE_SetMachineNumber(80140);
                        mMdiParent.NcTree.NODE_AttribSet(attr.cName, attr.cVal, attr.bForCompare, attr.bForList, attr.iUnit);
                    }
                    if (tUAttributW.Count == 0)
                    {
                        for (int i=0; i<mMdiParent.NcTree.NODE_AttribCnt();i++)
                        {
                            mMdiParent.NcTree.NODE_AttribDelete(mMdiParent.NcTree.NODE_AttribGet(i).cName);
                        }
                    }
                }
            }
            catch (Exception ex) { Globals.AddError(ex); }
        }

        /// <summary>
        /// Rebuilds each target chimney from its own ChimneyParam, overlaid with the source's
        /// values for every checked option group, and then places it again. The Material option is
        /// written to the target tree at once, while other groups change only the parameters handed
        /// to PlaceChimney. No undo entry is created on this path.
        /// </summary>
        private void setAttributesChimney(AdvTree atAttributes)
        {
            try
            {
                NCTreeStructW nctree = mMdiParent.NcTree;
                ChimneyParam param = new ChimneyParam();
                // The source's parameters are loaded once and then copied group by group onto each
                // target's own set.
                param.LoadParamFromModifyChimney(nctree, mSourceID);

                mMdiParent.NcTree.NODE_SetAsCurrent(mSourceID);
                // Both the material and the visible material of the source are read once and
                // written to each target that has Material checked.
                AttributeW ausgewaehltesMaterial = mMdiParent.NcTree.NODE_AttribGet("Material");
                AttributeW ausgewaehltesMaterialSichtbar = mMdiParent.NcTree.NODE_AttribGet("VisuMat");

                for (int i = 0; i < mZielIDs.Count; i++)
                {
                    int Vater = mZielIDs[i];
                    ChimneyParam param1 = new ChimneyParam();
                    // Starts from the target's current values, so unchecked groups keep what the
                    // target already had.
                    param1.LoadParamFromModifyChimney(mMdiParent.NcTree, Vater);

                    for (int j = 0; j < atAttributes.Nodes.Count; j++)
                    {
                        Node node = atAttributes.Nodes[j];

                        // Only checked nodes count; unlike the roof path, the node text is not
                        // tested for emptiness.
                        if (node.Checked)
                        {
                            // The Material option is recognised by its localized text before any
                            // tag is compared.
                            if (node.Text == mMdiParent.StrMan.FindStringByKey("Material"))
                            {
                                mMdiParent.NcTree.NODE_SetAsCurrent(Vater);
                                mMdiParent.NcTree.NODE_AttribSet(ausgewaehltesMaterial.cName, ausgewaehltesMaterial.cVal, ausgewaehltesMaterial.bForCompare);
                                mMdiParent.NcTree.NODE_AttribSet(ausgewaehltesMaterialSichtbar.cName, ausgewaehltesMaterialSichtbar.cVal, ausgewaehltesMaterialSichtbar.bForCompare);
                            }
                            else if (node.Tag.ToString() == "2")
                            {
                                // Tag "2" copies spread, lengthening and height over the ridge.
                                param1.mChimneySpread = param.mChimneySpread;
                                param1.mChimneyLengthens = param.mChimneyLengthens;
                                param1.mHeightoverRoofridge = param.mHeightoverRoofridge;
                            }
                            else if (node.Tag.ToString() == "3")
                            {
                                // Tag "3" copies the distance to the corner.
                                param1.mDistanceToCorner = param.mDistanceToCorner;
                            }
                            else if (node.Tag.ToString() == "4")
                            {
                                // Tag "4" copies the basic dimension.
                                param1.mBasicDimension = param.mBasicDimension;
                            }
                            else if (node.Tag.ToString() == "5")
                            {
                                // Tag "5" copies every joint parameter field one by one.
                                param1.mJointParams.bDovetail = param.mJointParams.bDovetail;
                                param1.mJointParams.bGenerate = param.mJointParams.bGenerate;
                                param1.mJointParams.bWithFiller = param.mJointParams.bWithFiller;
                                param1.mJointParams.dA = param.mJointParams.dA;
                                param1.mJointParams.dB = param.mJointParams.dB;
                                param1.mJointParams.dL = param.mJointParams.dL;
                                param1.mJointParams.dQ = param.mJointParams.dQ;
                                param1.mJointParams.dT = param.mJointParams.dT;
                                param1.mJointParams.dV = param.mJointParams.dV;
                            }
                            else if (node.Tag.ToString() == "6")
                            {
                                // Tag "6" copies the rafter-exchange flag and the trimmer values.
                                param1.mbCreateRafterExchange = param.mbCreateRafterExchange;
                                param1.mbCopyBeamHeight = param.mbCopyBeamHeight;
                                param1.mTrimmerAbove = param.mTrimmerAbove;
                                param1.mTrimmerDown = param.mTrimmerDown;
                                param1.mTrimmerHeight = param.mTrimmerHeight;
                                param1.mTrimmerSpread = param.mTrimmerSpread;
                            }
                            else if (node.Tag.ToString() == "7")
                            {
                                // Tag "7" copies the filler-exchange flag and the trimmer values
                                // at the collar.
                                param1.mbCreateFillerExchange = param.mbCreateFillerExchange;
                                param1.mTrimmerBottomAtCollar = param.mTrimmerBottomAtCollar;
                                param1.mTrimmerHeightAtCollar = param.mTrimmerHeightAtCollar;
                                param1.mTrimmerTopAtCollar = param.mTrimmerTopAtCollar;
                                param1.mTrimmerWidthAtCollar = param.mTrimmerWidthAtCollar;
                            }
                            else if (node.Tag.ToString() == "8")
                            {
                                // Tag "8" shares the filling-wood fields with tag "9", so checking
                                // both copies the same source values twice.
                                param1.mbCreateRafterExchange = param.mbCreateRafterExchange;
                                param1.mbCreateFillerRaf = param.mbCreateFillerRaf;
                                param1.mFillingWoodHeight = param.mFillingWoodHeight;
                                param1.mFillingWoodLeft = param.mFillingWoodLeft;
                                param1.mFillingWoodRight = param.mFillingWoodRight;
                                param1.mFillingWoodSpread = param.mFillingWoodSpread;
                            }
                            else if (node.Tag.ToString() == "9")
                            {
                                param1.mbCreateFillerExchange = param.mbCreateFillerExchange;
                                param1.mbCreateFillerCol = param.mbCreateFillerCol;
                                param1.mFillingWoodHeight = param.mFillingWoodHeight;
                                param1.mFillingWoodLeft = param.mFillingWoodLeft;
                                param1.mFillingWoodRight = param.mFillingWoodRight;
                                param1.mFillingWoodSpread = param.mFillingWoodSpread;
                            }
                        }
                    }
                    // Each target is placed once, after all of its groups have been merged.
                    PlaceChimney(param1, mZielIDs[i]);
                }
            }
            catch (Exception ex) { Globals.AddError(ex); }
        }

        /// <summary>
        /// Places the chimney again at destId with the merged parameters and, on success,
        /// recomputes the whole roof or just refreshes the solid model, depending on the project
        /// defaults.
        /// </summary>
        private void PlaceChimney(ChimneyParam param, int destId)
        {
            // Built from the first command in mCommands.
            CmdHowCreateChimneyLokal c = new CmdHowCreateChimneyLokal(mMdiParent.mCommands[0]);
            // The parameters go into a static member of the class, so they are shared by every
            // instance of it rather than held by this one.
            CmdHowCreateChimneyLokal.mParam = param;
            if (c != null)
            {
                // Replacement runs only when the command is not in manual mode.
                if (c.mbManuell == false)
                {
                    if (c.ReplaceChimney87(mMdiParent, destId))
                    {
                        if (mMdiParent.mProject.defaultValues.mAlwaysComputeRoofDetails)
                        {
                            // The roof compute is called with -1 and all five flags set; the
                            // roof-light path passes a found parent ID instead.
                            new Structure(mMdiParent.mProject).ComputeRoof(-1, true, true, true, true, true);
                        }
                        else
                        {
                            mMdiParent.view.RefreshSolidModel(false);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds each target roof light from its own parameters, overlaid with the source's
        /// values for every checked group, then replaces it in the tree and recomputes the roof or
        /// refreshes the view. No undo entry is created on this path.
        /// </summary>
        private void setAttributesRoof(AdvTree atAttributes)
        {
            try
            {
                RoofLight Dachbasisfigur = new RoofLight(
                    mMdiParent.NcTree, mMdiParent.project, mMdiParent.StrMan);

                // Parameters are prepared before loading, in the same order used for each target
                // below.
                Dachbasisfigur.SetParameterForComputeRoofLight(mSourceID);

                Dachbasisfigur.LoadParamFromModifyRoofLight(mSourceID);

                for (int i=0;i<mZielIDs.Count; i++)
                {
                    int Vater = mZielIDs[i];
                    RoofLight DachbasisfigurVater = new RoofLight(
                        mMdiParent.NcTree, mMdiParent.project, mMdiParent.StrMan);

                    DachbasisfigurVater.SetParameterForComputeRoofLight(Vater);

                    // Starts from the target's own values, so unchecked groups keep what the
                    // target already had.
                    DachbasisfigurVater.LoadParamFromModifyRoofLight(Vater);

                    for (int j=0; j<atAttributes.Nodes.Count;j++)
                    {
                        Node node = atAttributes.Nodes[j];

                        // Only checked nodes with text are applied.
                        if (node.Checked && node.Text != "")
                        {
                            // The Material option is recognised by its localized text and copies
                            // both material fields.
                            if (node.Text == mMdiParent.StrMan.FindStringByKey("Material"))
                            {
                                DachbasisfigurVater.mMatDef = Dachbasisfigur.mMatDef;
                                DachbasisfigurVater.mSurfaceMat = Dachbasisfigur.mSurfaceMat;
                            }
                            else if (node.Tag.ToString() == "2")
                            {
                                // Tag "2" copies the window length and width.
                                DachbasisfigurVater.mParam.mdWindowLengthens = Dachbasisfigur.mParam.mdWindowLengthens;
                                DachbasisfigurVater.mParam.mdWindowWidth = Dachbasisfigur.mParam.mdWindowWidth;
                            }
                            else if (node.Tag.ToString() == "3")
                            {
                                // Tag "3" copies the slat distance and its copy flag.
                                DachbasisfigurVater.mParam.mdDistanceToSlat = Dachbasisfigur.mParam.mdDistanceToSlat;
                                DachbasisfigurVater.mParam.mbCopyRoofDistance = Dachbasisfigur.mParam.mbCopyRoofDistance;
                            }
                            else if (node.Tag.ToString() == "4")
                            {
                                // Tag "4" takes the first checked child: it sets the radio choice
                                // and copies only the matching dimension; with none checked the
                                // choice is left unchanged.
                                if (node.Nodes[0].Checked) // Roof Window Dimension
                                {
                                    DachbasisfigurVater.mParam.meSetRadio = eWinFix.BasicDimension;
                                    DachbasisfigurVater.mParam.mdBasicDimension = Dachbasisfigur.mParam.mdBasicDimension;
                                }
                                else if (node.Nodes[1].Checked) // Passage Height OR Parapetwall Height
                                {
                                    DachbasisfigurVater.mParam.meSetRadio = eWinFix.PassageHeight;
                                    DachbasisfigurVater.mParam.mdPassageHeight = Dachbasisfigur.mParam.mdPassageHeight;
                                }
                                else if (node.Nodes[2].Checked)
                                {
                                    DachbasisfigurVater.mParam.meSetRadio = eWinFix.ParapetwallHeight;
                                    DachbasisfigurVater.mParam.mdParapetwallHeight = Dachbasisfigur.mParam.mdParapetwallHeight;
                                }
                                // The place distance is recomputed whenever tag "4" is applied,
                                // including when no child was checked.
                                DachbasisfigurVater.ComputePlaceDistance();
                            }
                            else if (node.Tag.ToString() == "5")
                            {
                                // Tag "5" copies every joint parameter field one by one.
                                DachbasisfigurVater.mParam.mJointParams.bDovetail = Dachbasisfigur.mParam.mJointParams.bDovetail;
                                DachbasisfigurVater.mParam.mJointParams.bGenerate = Dachbasisfigur.mParam.mJointParams.bGenerate;
                                DachbasisfigurVater.mParam.mJointParams.bWithFiller = Dachbasisfigur.mParam.mJointParams.bWithFiller;
                                DachbasisfigurVater.mParam.mJointParams.dA = Dachbasisfigur.mParam.mJointParams.dA;
                                DachbasisfigurVater.mParam.mJointParams.dB = Dachbasisfigur.mParam.mJointParams.dB;
                                DachbasisfigurVater.mParam.mJointParams.dL = Dachbasisfigur.mParam.mJointParams.dL;
                                DachbasisfigurVater.mParam.mJointParams.dQ = Dachbasisfigur.mParam.mJointParams.dQ;
                                DachbasisfigurVater.mParam.mJointParams.dT = Dachbasisfigur.mParam.mJointParams.dT;
                                DachbasisfigurVater.mParam.mJointParams.dV = Dachbasisfigur.mParam.mJointParams.dV;
                            }
                            else if (node.Tag.ToString() == "6")
                            {
                                // Tag "6" copies the trimmer flags and dimensions.
                                DachbasisfigurVater.mParam.mbCreateTrimmer = Dachbasisfigur.mParam.mbCreateTrimmer;
                                DachbasisfigurVater.mParam.mbCopyRafterHeight = Dachbasisfigur.mParam.mbCopyRafterHeight;                                
                                DachbasisfigurVater.mParam.mdTrimmerAbove = Dachbasisfigur.mParam.mdTrimmerAbove; 
                                DachbasisfigurVater.mParam.mdTrimmerDown = Dachbasisfigur.mParam.mdTrimmerDown; 
                                DachbasisfigurVater.mParam.mdTrimmerHeight = Dachbasisfigur.mParam.mdTrimmerHeight; 
                                DachbasisfigurVater.mParam.mdTrimmerWidth = Dachbasisfigur.mParam.mdTrimmerWidth;
                            }
                            else if (node.Tag.ToString() == "7")
                            {
                                // Tag "7" copies the filler flags, filling-wood dimensions and the
                                // maximum rafter distances.
                                DachbasisfigurVater.mParam.mbCreateFiller = Dachbasisfigur.mParam.mbCreateFiller;
                                DachbasisfigurVater.mParam.mbCopyRafterHeightFiller = Dachbasisfigur.mParam.mbCopyRafterHeightFiller;
                                DachbasisfigurVater.mParam.mdFillingWoodHeight = Dachbasisfigur.mParam.mdFillingWoodHeight;
                                DachbasisfigurVater.mParam.mdFillingWoodLeft = Dachbasisfigur.mParam.mdFillingWoodLeft;
                                DachbasisfigurVater.mParam.mdFillingWoodRight = Dachbasisfigur.mParam.mdFillingWoodRight;
                                DachbasisfigurVater.mParam.mdFillingWoodWidth = Dachbasisfigur.mParam.mdFillingWoodWidth;
                                DachbasisfigurVater.mParam.mdMaxRafterDistanceLeft = Dachbasisfigur.mParam.mdMaxRafterDistanceLeft;
                                DachbasisfigurVater.mParam.mdMaxRafterDistanceRight = Dachbasisfigur.mParam.mdMaxRafterDistanceRight;
                            }
                            else if (node.Tag.ToString() == "8")
                            {
                                // Tag "8" copies the macro string and, when that string is not
                                // empty, the window length and width as well.
                                DachbasisfigurVater.mParam.mStringToMakro = Dachbasisfigur.mParam.mStringToMakro;
                                if (DachbasisfigurVater.mParam.mStringToMakro != "") 
                                {
                                    DachbasisfigurVater.mParam.mdWindowLengthens = Dachbasisfigur.mParam.mdWindowLengthens;
                                    DachbasisfigurVater.mParam.mdWindowWidth = Dachbasisfigur.mParam.mdWindowWidth;
                                }
                            }
                        }
                    }
                    // The parent lookup comes before the replacement because Vater is passed by
                    // reference to ReplaceRoofLight87, which can change it.
                    int iPar = mMdiParent.NcTree.NODE_FindParent(Vater, 80110,
                        80119);
                    // Replaces the target roof light in the tree using the merged parameters.
                    CmdHowRoofLightBase.ReplaceRoofLight87(DachbasisfigurVater, ref Vater,true);
                    if (mMdiParent.mProject.defaultValues.mAlwaysComputeRoofDetails)
                    {
                        // The roof compute is limited to the parent found above when the project
                        // requests roof details; otherwise only the solid model is refreshed.
                        new Structure(mMdiParent.mProject).ComputeRoof(iPar, true, true, true, true, true);
                    }
                    else
                    {
                        mMdiParent.view.RefreshSolidModel(false);
                    }
                }
            }
            catch (Exception ex) { Globals.AddError(ex); }
        }

        /// <summary>
        /// F3 opens the pick-filter dialog, seeded with the current filter, and its result replaces
        /// the filter used for further picking.
        /// </summary>
        public override void OnContainerKeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F3)
            {
                mMdiParent.D3DModelCache.mParameter.mPickFilter =
                    this.GetPickFilterFromDlg(mMdiParent.D3DModelCache.mParameter.mPickFilter,
                    true, true, true, true, true, true);
            }
        }
    }
}
