/*
 * Saves part of the model to a file in one of three forms chosen by eGroupTyp: a group of selected
 * elements, the current build section or the current storey. Control runs through mStep. Element
 * groups with nothing preselected first pick components. SetStepTwo prepares the save dialog,
 * gathers the selected tree IDs into mSelObjIds and switches to point picking, so the next left
 * click supplies the reference point. Build sections and storeys are saved from that point at
 * once, while element groups first pick a plane and save on the following click. Each save copies
 * nodes from the parent's NcTree into a new NCTreeStructW, adds reference attributes and writes it
 * with SaveAsXML, and GoBack then ends the command.
 */
namespace Beaver.Commands
{
    using BeaverDll;
    using BeaverDll.Common;
    using BeaverDll.View3D.XModel;
    using Beaver;
    using Beaver.Common;
    using Beaver.Forms;
    using MCppLink;
    using System;
    using System.Collections;
    using System.IO;
    using System.Windows.Forms;

    public class CmdSaveGroup : CmdMdiBase
    {
        /// <summary>
        /// Static, so it is shared by all instances for as long as the process runs.
        /// </summary>
        private static bool mbShowMessage;
        /// <summary>
        /// Tree IDs of the selected objects, filled by CopySelObjs and read by SaveElementGroup.
        /// </summary>
        private intCollection mSelObjIds = new intCollection();
        /// <summary>
        /// Created and set up in SetStepTwo; only SaveElementGroup shows it, while the
        /// build-section and storey saves build their own dialogs.
        /// </summary>
        private SaveFileDialog saveFileDlgGroup;
        private eGroupTyp mGroupTyp;

        public CmdSaveGroup(eGroupTyp groupTyp, MDIParent parent)
            : base(parent)
        {
            if (mMdiParent != null)
            {
                // Toolbars are reset unless the current whatbar is a CopyWhatBarContent.
                if (!(this.mMdiParent.currentWhatbar is Beaver.Whatbars.CopyWhatBarContent))
                {
                    this.mMdiParent.resetToolbars();
                }
                this.mGroupTyp = groupTyp;
                // An element group with an empty model-cache box collection starts with component
                // picking. In every other case, including build sections and storeys, the command
                // starts at the point-picking step.
                if (this.mGroupTyp == eGroupTyp.elementGroup)
                {
                    if (this.mMdiParent.D3DModelCache.boxCollection.Count == 0)
                    {
                        this.SetStepOne();
                    }
                    else
                    {
                        this.SetStepTwo();
                    }
                }
                else
                {
                    this.SetStepTwo();
                }
            }
        }

        private bool CopySelObjs()
        {
            // Builds the selection buffer through CmdCopyComponents.CreateSelObjBuffer and adds
            // the tree ID of every object whose mFilterNumber is not -1. It returns whether
            // mSelObjIds holds any ID.
            MObjCollection mCopyObjs = new MObjCollection();
            CmdCopyComponents.CreateSelObjBuffer(this.Mdi, ref mCopyObjs, true);
            foreach (MBaseObj mObj in mCopyObjs)
            {
                if (mObj.mFilterNumber != -1)
                {
                    this.mSelObjIds.Add(mObj.mTreeID);
                }
            }
            return (this.mSelObjIds.Count != 0);
        }

        private void SetStepOne()
        {
            // Multi-select component picking through HowSelect.
            this.mMdiParent.currentHowBtns = new Beaver.Buttons.HowSelect(this, eSelectDialogTypes.multy, eBoxTypes.Component);
        }

        private void SetStepTwo()
        {
            this.saveFileDlgGroup = new SaveFileDialog();
            this.saveFileDlgGroup.ShowHelp = true;
            // The saved insert-group path is used only if that directory exists; otherwise the
            // parent's elementPath is the start folder.
            if (Directory.Exists(this.mMdiParent.mProject.defaultValues.mInsertGroupDlg.mElePath))
            {
                this.saveFileDlgGroup.InitialDirectory = this.mMdiParent.mProject.defaultValues.mInsertGroupDlg.mElePath;
            }
            else
            {
                this.saveFileDlgGroup.InitialDirectory = this.mMdiParent.elementPath;
            }
            string Filter = "";
            // Each group type sets the dialog filter (.vel, .vbs or .vst) and the status texts,
            // with the filter text looked up through StrMan.
            switch (this.mGroupTyp)
            {
                case eGroupTyp.elementGroup:
                    Filter = this.mMdiParent.StrMan.genRL.Visk_Elem;
                    this.saveFileDlgGroup.Filter = Filter + "|*.vel";
                    this.mTextFunction = this.mMdiParent.StrMan.com.Fun_Grp_BauT;
                    this.mTextStep1 = this.mMdiParent.StrMan.sel.Anf_Pt_Sel;
                    break;

                case eGroupTyp.buildSection:
                    Filter = "Raltalia-" + this.mMdiParent.StrMan.FindStringByKey("Bauabschnitte");
                    this.saveFileDlgGroup.Filter = Filter + "|*.vbs";
                    this.mTextFunction = this.mMdiParent.StrMan.FindStringByKey("Bauabsch-Save");
                    this.mTextStep1 = this.mMdiParent.StrMan.sel.Anf_Pt_Sel;
                    break;

                case eGroupTyp.storey:
                    Filter = "Raltalia-" + this.mMdiParent.StrMan.FindStringByKey("Stockwerke");
                    this.saveFileDlgGroup.Filter = Filter + "|*.vst";
                    this.mTextFunction = this.mMdiParent.StrMan.FindStringByKey("Stockw-Save");
                    this.mTextStep1 = this.mMdiParent.StrMan.sel.Anf_Pt_Sel;
                    break;
            }
            // Collects the tree IDs that SaveElementGroup later copies.
            this.CopySelObjs();
            // The touching-point dialog appears only while mbShowMessage is false, and its
            // messageAgain value decides whether it appears on later calls.
            if (!mbShowMessage)
            {
                using (Beaver.Forms.Pointoftouching pointOfTouching = new Beaver.Forms.Pointoftouching())
                {
                    pointOfTouching.ShowDialog();
                    mbShowMessage = pointOfTouching.messageAgain;
                }
            }
            this.mMdiParent.view.ClearBoxes();
            this.mMdiParent.view.RefreshBoxes();
            this.ShowCurrendStatus();
            // Switches to point picking: point How buttons, how-toolbar item 2 hidden, pick type
            // Point and mStep 2, so the next left click delivers the reference point.
            this.mMdiParent.currentHowBtns = new Beaver.Buttons.HowSelectPoint(this, eBoxTypes.Point);
            this.mMdiParent.howToolbar.Items[2].Visible = false;
            this.mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.Point;
            this.mStep = 2;
        }

        private bool IsIDInSelObjsAdded(int id)
        {
            if (this.mSelObjIds != null)
            {
                IEnumerator enumerator = this.mSelObjIds.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    if (((intObj)enumerator.Current).mVal == id)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        private void SaveElementGroup(MBaseObj refObj)
        {
            // The parent's tree is kept so the plane matrix for refObj can be read from it after
            // the copies are made.
            NCTreeStructW OldNCTree = this.mMdiParent.NcTree;
            intCollection clientIDs = new intCollection();
            NCTreeStructW newNCTree = new NCTreeStructW(false);
            IEnumerator enumerator = this.mSelObjIds.GetEnumerator();
            // For each selected ID, a helper client named HelpNode is created in newNCTree with
            // the current matrix of the node's client parent, and the node is inserted under it.
            // Only helpers whose insert returns a positive value are kept.
            while (enumerator.MoveNext())
            {
                int mVal = ((intObj)enumerator.Current).mVal;
                this.mMdiParent.NcTree.NODE_SetAsCurrent(mVal);
                this.mMdiParent.NcTree.NODE_ClientParentAsCurrent();
                int tid = newNCTree.NODE_CreateLogicalClient(0, "HelpNode", this.mMdiParent.NcTree.NODE_GetCurrentMatrix());
                if (newNCTree.BOUGH_InsertNode(tid, true, this.mMdiParent.NcTree, mVal, true) > 0)
                {
                    clientIDs.Add(tid);
                }
            }
            // If nothing was copied, the command steps back without showing the dialog.
            if (clientIDs.Count < 1)
            {
                this.GoBack();
            }
            else if (this.saveFileDlgGroup.ShowDialog() == DialogResult.OK)
            {
                string name = "";
                string fileName = this.saveFileDlgGroup.FileName;
                // Passes the chosen file name to OpenFileDlgPath with the RaltaLia_SaveElem entry.
                this.mMdiParent.OpenFileDlgPath(eDialogsPath.RaltaLia_SaveElem, this.saveFileDlgGroup.FileName);
                try
                {
                    // The group name is the file name without folder and extension. Example: for
                    // C:\groups\Stair.vel the last backslash is at 9, which leaves Stair.vel, and
                    // cutting at its dot at 5 gives Stair. Without a separator past index 0 the
                    // name keeps its initial value, and if the parsing throws it becomes Gruppe.
                    int i = fileName.Length;
                    int separatorPos = Math.Max(fileName.LastIndexOf(@"\"), fileName.LastIndexOf(@"//"));
                    if (separatorPos > 0)
                    {
                        name = fileName.Remove(0, separatorPos + 1);
                        separatorPos = name.LastIndexOf(".");
                        if (separatorPos > 0)
                        {
                            i = name.Length;
                            name = name.Remove(separatorPos, i - separatorPos);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Globals.AddError(ex);
                    name = "Gruppe";
                }
                // A second tree holds one logical client named after the file and given machine
                // number 20001. The clients of every kept helper are inserted into it.
                NCTreeStructW groupTree = new NCTreeStructW(false);
                int groupID = groupTree.NODE_CreateLogicalClient(0, name, new Matrix43W());
                groupTree.NODE_SetAsCurrent(groupID);
                groupTree.NODE_SetMachineNumber(20001);
                IEnumerator enumerator2 = clientIDs.GetEnumerator();
                while (enumerator2.MoveNext())
                {
                    groupTree.BOUGH_InsertClients(groupID, newNCTree, ((intObj)enumerator2.Current).mVal, true, null);
                }
                groupTree.NODE_SetAsCurrent(groupID);
                // The reference point is stored scaled by 100 as three attributes, formatted by
                // double.ToString in the current culture; for example (0.5, 1.25, 0) is written as
                // 50, 125 and 0. The plane matrix of refObj is added as attribute M only when a
                // point is set.
                if (this.mSelPoint1 != null)
                {
                    VecXYZ scaledPoint = this.mSelPoint1 * 100.0;
                    groupTree.NODE_AttribSet("RefPointX", scaledPoint.X.ToString(), false);
                    groupTree.NODE_AttribSet("RefPointY", scaledPoint.Y.ToString(), false);
                    groupTree.NODE_AttribSet("RefPointZ", scaledPoint.Z.ToString(), false);
                    if (refObj != null)
                    {
                        Matrix43 m = TreeCNC.GetPlaneMatrix(OldNCTree, refObj.mTreeID, refObj.mIdentPoint);
                        groupTree.NODE_AttribSet("M", ProjectData.GetDataStringFromObject(m), false);
                    }
                }
                // Written only when the dialog is confirmed; cancelling saves nothing.
                groupTree.SaveAsXML(fileName);
            }
        }

        private void SaveBuildsection(VecXYZ refPoint)
        {
            // Works only if the current build section ID can be made current in the parent's tree;
            // otherwise nothing is saved.
            if (this.mMdiParent.NcTree.NODE_SetAsCurrent(this.mMdiParent.project.CurrentBuildSectionID))
            {
                NCTreeStructW newNCTree = new NCTreeStructW(false);
                // Copies that node into a new tree under root 0; tid is the copy's ID, which is
                // made current later so the attributes land on it.
                int tid = newNCTree.BOUGH_InsertNode(0, false, this.mMdiParent.NcTree, this.mMdiParent.project.CurrentBuildSectionID, true);
                // A fresh dialog is used here, with the saved insert-group path as its start
                // folder.
                SaveFileDialog dlg = new SaveFileDialog();
                dlg.ShowHelp = true;
                dlg.InitialDirectory = this.mMdiParent.project.defaultValues.mInsertGroupDlg.mElePath;
                string Filter = "Raltalia-" + this.mMdiParent.StrMan.FindStringByKey("Bauabschnitte");
                dlg.Filter = Filter + "|*.vbs";
                if (dlg.ShowDialog().Equals(DialogResult.OK))
                {
                    string fileName = dlg.FileName;
                    this.mMdiParent.OpenFileDlgPath(eDialogsPath.RaltaLia_SaveElem, dlg.FileName);
                    newNCTree.NODE_SetAsCurrent(tid);
                    // The point is scaled by 100 as for element groups; no plane matrix is stored
                    // for build sections.
                    if (refPoint != null)
                    {
                        VecXYZ scaledPoint = refPoint * 100.0;
                        newNCTree.NODE_AttribSet("RefPointX", scaledPoint.X.ToString(), false);
                        newNCTree.NODE_AttribSet("RefPointY", scaledPoint.Y.ToString(), false);
                        newNCTree.NODE_AttribSet("RefPointZ", scaledPoint.Z.ToString(), false);
                    }
                    newNCTree.SaveAsXML(fileName);
                }
            }
        }

        private void SaveStorey(VecXYZ refPoint)
        {
            // Mirrors SaveBuildsection for the current storey ID, with the .vst filter.
            if (this.mMdiParent.NcTree.NODE_SetAsCurrent(this.mMdiParent.project.CurrentStoreyID))
            {
                NCTreeStructW newNCTree = new NCTreeStructW(false);
                int tid = newNCTree.BOUGH_InsertNode(0, false, this.mMdiParent.NcTree, this.mMdiParent.project.CurrentStoreyID, true);
                SaveFileDialog dlg = new SaveFileDialog();
                dlg.ShowHelp = true;
                dlg.InitialDirectory = this.mMdiParent.project.defaultValues.mInsertGroupDlg.mElePath;
                string Filter = "Raltalia-" + this.mMdiParent.StrMan.FindStringByKey("Stockwerke");
                dlg.Filter = Filter + "|*.vst";
                if (dlg.ShowDialog().Equals(DialogResult.OK))
                {
                    string fileName = dlg.FileName;
                    this.mMdiParent.OpenFileDlgPath(eDialogsPath.RaltaLia_SaveElem, dlg.FileName);
                    newNCTree.NODE_SetAsCurrent(tid);
                    if (refPoint != null)
                    {
                        VecXYZ scaledPoint = refPoint * 100.0;
                        newNCTree.NODE_AttribSet("RefPointX", scaledPoint.X.ToString(), false);
                        newNCTree.NODE_AttribSet("RefPointY", scaledPoint.Y.ToString(), false);
                        newNCTree.NODE_AttribSet("RefPointZ", scaledPoint.Z.ToString(), false);
                    }
                    newNCTree.SaveAsXML(fileName);
                }
            }
        }

        public override void OnContainerKeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F3)
            {
                this.mMdiParent.D3DModelCache.mParameter.mPickFilter = GetPickFilterFromDlg(this.mMdiParent.D3DModelCache.mParameter.mPickFilter, true, true, true, true, true, true);
            }
        }

        /// <summary>
        /// Clears boxes and running objects, redraws and lets the parent step one command back; it
        /// runs after every save and on a right click.
        /// </summary>
        private void GoBack()
        {
            this.mMdiParent.view.ClearBoxes();
            this.mMdiParent.view.ClearRunningObjs();
            this.mMdiParent.view.RefreshBoxes();
            this.mMdiParent.SetOneCommandBack(this.mChildView);
        }

        public override void OnCmdComeBack(ChildViewBase sender, CmdMdiBase cmdArgs)
        {
            try
            {
                this.mChildView = sender;
                if (!sender.IsBeingDragged)
                {
                    // A right click at any step ends the command.
                    if (cmdArgs.isMouseButtonRigth)
                    {
                        this.GoBack();
                    }
                    else if (!cmdArgs.isMouseButtonRigth)
                    {
                        // A left click in step one moves on to point picking.
                        if (this.mStep == 1)
                        {
                            this.SetStepTwo();
                        }
                        else
                        {
                            switch (this.mGroupTyp)
                            {
                                case eGroupTyp.elementGroup:
                                    // Element groups need two clicks. In step 2 the click gives
                                    // the reference point and switches to single plane picking for
                                    // step 3, and the step-3 click saves with the first
                                    // model-cache box as the reference object. The return skips
                                    // GoBack so the command stays active.
                                    if (this.mStep != 2)
                                    {
                                        this.SaveElementGroup(this.mMdiParent.D3DModelCache.boxCollection[0]);
                                    }
                                    else
                                    {
                                        this.mTextStep2 = this.Mdi.StrMan.sel.BundS_Sel;
                                        this.mSelPoint1 = cmdArgs.NewCurrentModelPoint;
                                        this.mMdiParent.currentHowBtns = new Beaver.Buttons.HowSelectPlane(this, eSelectDialogTypes.change, eBoxTypes.Element, 1);
                                        this.mStep = 3;
                                        return;
                                    }
                                    break;

                                // Build sections and storeys are saved at once with the clicked
                                // point, and the GoBack that follows ends the command.
                                case eGroupTyp.buildSection:
                                    this.SaveBuildsection(cmdArgs.NewCurrentModelPoint);
                                    break;

                                case eGroupTyp.storey:
                                    this.SaveStorey(cmdArgs.NewCurrentModelPoint);
                                    break;
                            }
                            this.GoBack();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        public override void OnSendMouseMoveFromHowButton(object sender, CmdMdiBase cmdArgs, MouseEventArgs e)
        {
            // Previews the plane while it is being picked: only in step 3, with at most one box so
            // far, and not for three-point plane picking.
            if (((this.mStep == 3) && (this.mMdiParent.D3DModelCache.boxCollection.Count <= 1)) && !(cmdArgs is CmdHowSelectPlane3P))
            {
                try
                {
                    this.mMdiParent.view.ClearBoxes();
                    // The element box is drawn only when the pointer is over a tree node with an
                    // intersection point; otherwise the boxes are just cleared.
                    if ((cmdArgs.mCurrentTreeID != -1) && (cmdArgs.currentInterPoint != null))
                    {
                        this.mMdiParent.view.SetBoxElement(eBoxTypes.Element, cmdArgs.currentInterPoint, cmdArgs.mCurrentTreeID);
                    }
                    this.mMdiParent.view.RefreshBoxes();
                }
                catch (Exception ex)
                {
                    Globals.AddError(ex);
                }
            }
        }
    }
}
