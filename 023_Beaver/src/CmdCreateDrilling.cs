/*
 * Adds a drilling from components that are already selected into parts the user picks afterwards,
 * then rebuilds the solids of those parts under one undo step. The constructor records how many
 * boxes exist before picking starts. Boxes below that index are the drilling components, and boxes
 * added later are the target parts. OnCmdComeBack asks for a diameter and calls CreateDrilling.
 * CreateDrilling first copies each target part for undo, then runs the per-component overload that
 * deletes and adds tree nodes, and finally recomputes the affected solids.
 */
using System;
using BeaverDll.Common;
using BeaverDll.View3D.XModel;
using Beaver.Forms;
using Beaver.Common;
using Beaver.Buttons;
using Beaver.Undo;

namespace Beaver
{
    namespace Commands
    {
        public class CmdCreateDrilling : Beaver.Commands.Edit.CmdEditComponentBase
        {
            public CmdCreateDrilling(MDIParent parent)
                : base(parent)
            {
                mTextFunction = mMdiParent.StrMan.com.Fun_Bohr_2P;
                mTextStep1 = mMdiParent.StrMan.sel.Ziel_BauT_Sel;
                mTextStep2 = mMdiParent.StrMan.keeCom.CLICK_Best;
                HowCommandStart = new CmdHowSelectOnClick(this, BeaverDll.eBoxTypes.selectBaugruppe);
                // Boxes already in the collection stay below index mSelectedCnt1, and everything
                // picked after this counts as a target part. For example, 2 selected components
                // plus 3 picked parts put the components at indices 0–1 and the parts at 2–4.
                mSelectedCnt1 = mMdiParent.D3DModelCache.boxCollection.Count;
                mMdiParent.howToolbar.Hide();
                SetUnPickFilter();
            }

            public override void OnCmdComeBack(ChildViewBase sender, CmdMdiBase cmdArgs)
            {
                // A right click ends the command without drilling; both branches finish through
                // Whatbar_Click.
                if (cmdArgs.isMouseButtonRigth == true)
                {
                    mMdiParent.currentWhatbar.Whatbar_Click();
                }
                else
                {
                    // The first selected component is made the current node before
                    // NODE_ParameterGet supplies the dialog's initial value.
                    mMdiParent.NcTree.NODE_SetCurrent(mMdiParent.D3DModelCache.boxCollection[0].mTreeID);
                    using (AuxLineParaDlg fAuxDlg = new AuxLineParaDlg(null, mMdiParent.NcTree.NODE_ParameterGet(-1, 1),
                        mMdiParent.StrMan.FindStringByKey("Diameter"), true))
                    {
                        fAuxDlg.ShowDialog();
                        if (fAuxDlg.isOK == true)
                        {
                            CreateDrilling(fAuxDlg.mDistance);
                        }
                    }
                    // Boxes and previews are reset whether or not the dialog was confirmed.
                    mMdiParent.view.ClearBoxes();
                    mMdiParent.view.RefreshBoxes();
                    mMdiParent.view.RefreshSolidModel(true);
                    mMdiParent.currentWhatbar.Whatbar_Click();
                }
            }

            private void CreateDrilling(double dia)
            {
                try
                {
                    MCppLink.NCTreeStructW nTree;
                    // One Replace-type undo object collects a copy of every target part, so a
                    // single undo restores all of them.
                    UndoNcTreeObj mUndoTree = new UndoNcTreeObj(mMdiParent.NcTree, Undo.eUndoTyp.Replace);

                    // The length is the number of boxes added after construction; for example, 5
                    // boxes with mSelectedCnt1 = 2 give 3 part IDs.
                    int[] partIDs = new int[mMdiParent.D3DModelCache.boxCollection.Count - mSelectedCnt1];
                    for (int i = 0, j = mSelectedCnt1; j != mMdiParent.D3DModelCache.boxCollection.Count; ++j, ++i)
                    {
                        partIDs[i] = mMdiParent.D3DModelCache.boxCollection[j].mTreeID;
                        // Each part's subtree is copied into the undo object before any drilling
                        // runs, because the overload below deletes and adds nodes under these
                        // parts.
                        nTree = new MCppLink.NCTreeStructW(false);
                        nTree.BOUGH_InsertNode(0, mMdiParent.NcTree, partIDs[i]);
                        mUndoTree.AddPartialTree(nTree, partIDs[i], partIDs[i]);
                    }
                    int k = 0;
                    // Only the first mSelectedCnt1 boxes are components, and each passes its own
                    // mFilterNumber as the type number; k stops the loop where the part boxes
                    // begin.
                    foreach (MBaseObj obj in mMdiParent.D3DModelCache.boxCollection)
                    {
                        if (k == mSelectedCnt1)
                        {
                            break;
                        }

                        CreateDrilling(dia, obj.mTreeID, mMdiParent.D3DModelCache.boxCollection[k].mFilterNumber, partIDs);
                        k++;
                    }

                    foreach (int id in partIDs)
                    {
                        // Each target part's solid is recomputed once, after all components are
                        // processed, and the new tessellated object is queued for replacement in
                        // the view.
                        mMdiParent.NcTree.SOLID_Compute(id);
                        mMdiParent.NcTree.SOLID_CollectionCreate(id);
                        mMdiParent.view.AddTesselObjToReplaceList(MBaseObj.CreateFromSolid(mMdiParent.NcTree, 0));
                    }

                    // An exception before this point skips the undo registration and is only
                    // reported through Globals.AddError.
                    if (mUndoTree.disposed == false)
                    {
                        mMdiParent.AddUndo(mUndoTree);
                    }
                }
                catch (Exception ex)
                {
                    Globals.AddError(ex);
                }
            }

            /// <summary>
            /// Applies one component's drilling to all target parts and returns true when
            /// PlaceBoringAlongAxis produced at least one ID.
            /// </summary>
            private bool CreateDrilling(double dia, int comID, int typeNum, int[] partIDs)
            {
                FreeBoringsParam param = null;
                FormularCut formular;
                MCppLink.longArrayW axesID = null;

                if (typeNum == 60003) // Free Borings
                {
                    param = (FreeBoringsParam)mMdiParent.PlugInMan.GetObjectFromDataString(mMdiParent.NcTree.NODE_AttribGet("DrillParam", comID));
                    // When this returns a non-empty array, its first entry defines the axis
                    // instead of the component itself.
                    axesID = mMdiParent.NcTree.BOUGH_GetTreeIDArray(comID, 70013, 0);
                }
                // Without axis IDs a new default FreeBoringsParam is used, even if parameters were
                // read from the node above.
                if ((axesID != null) && (axesID.Count != 0))
                {
                    formular = new FormularCut(mMdiParent.NcTree, axesID.ItemVal(0), FormularCut.Page(0));
                }
                else
                {
                    param = new FreeBoringsParam();
                    formular = new FormularCut(mMdiParent.NcTree, comID, FormularCut.Page(0));
                }

                // The dialog value overrides the diameter in either parameter set.
                param.BoringDiameter = dia;

                FreeBoringIntersection fSect = null;
                FreeBoringIntersection tSect = null;

                int jointID = mMdiParent.NcTree.NODE_GetJointID(comID);
                // When the component's joint can be made current, at most one sub-node per part is
                // deleted: the first one that the joint contains.
                if (mMdiParent.NcTree.JOINT_SetAsCurrent(jointID))
                {
                    foreach (int partID in partIDs)
                    {
                        MCppLink.longArrayW subIDs = mMdiParent.NcTree.BOUGH_GetTreeIDArray(partID, 400, 402);
                        for (int i = 0; i != subIDs.Count; ++i)
                        {
                            if (mMdiParent.NcTree.JOINT_ExistNode(subIDs.ItemVal(i)))
                            {
                                mMdiParent.NcTree.BOUGH_Delete(subIDs.ItemVal(i), true, false);
                                break;
                            }
                        }
                    }
                }

                TreeCNCFreeBorings finder = new TreeCNCFreeBorings(mMdiParent, mMdiParent.NcTree);
                intCollection res = finder.PlaceBoringAlongAxis(partIDs, param, formular.GetAxis(), ref fSect, ref tSect);
                if (res.Count != 0)
                {
                    // The first created ID joins the joint only when the component has one, that
                    // is when jointID is not -1.
                    if (jointID != -1)
                    {
                        mMdiParent.NcTree.JOINT_Add(res[0].mVal);
                    }
                    return true;
                }
                return false;
            }
        }
    }
}
