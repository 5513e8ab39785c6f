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
                mTextFunction = eg.StrMan.com.Fun_Bohr_2P;
                mTextStep1 = eg.StrMan.sel.Ziel_BauT_Sel;
                mTextStep2 = eg.StrMan.keeCom.CLICK_Best;
                HowCommandStart = new CmdHowSelectOnClick(this, BeaverDll.eBoxTypes.selectBaugruppe);
                // Boxes already present count as the source components; boxes added later by the
                // selection are the target parts.
                mSelectedCnt1 = eg.D3DModelCache.boxCollection.Count;
                eg.howToolbar.Hide();
                SetUnPickFilter();
            }

            public override void OnCmdComeBack(ChildViewBase sender, CmdMdiBase cmdArgs)
            {
                if (cmdArgs.isMouseButtonRigth == true)
                {
                    eg.currentWhatbar.Whatbar_Click();
                }
                else
                {
                    // The first source component becomes current so its diameter parameter can
                    // prefill the dialog.
                    eg.NcTree.NODE_SetCurrent(eg.D3DModelCache.boxCollection[0].mTreeID);
                    using (AuxLineParaDlg fAuxDlg = new AuxLineParaDlg(null, eg.NcTree.NODE_ParameterGet(-1, 1),
                        eg.StrMan.FindStringByKey("Diameter"), true))
                    {
                        fAuxDlg.ShowDialog();
                        if (fAuxDlg.isOK == true)
                        {
                            CreateDrilling(fAuxDlg.mDistance);
                        }
                    }
                    eg.view.ClearBoxes();
                    eg.view.RefreshBoxes();
                    eg.view.RefreshSolidModel(true);
                    eg.currentWhatbar.Whatbar_Click();
                }
            }

            private void CreateDrilling(double dia)
            {
                try
                {
                    MCppLink.NCTreeStructW nTree;
                    UndoNcTreeObj mUndoTree = new UndoNcTreeObj(eg.NcTree, Undo.eUndoTyp.Replace);

                    // Parts picked after the first mSelectedCnt1 boxes get a snapshot of their
                    // subtree taken before they are drilled, so the change can be undone.
                    int[] partIDs = new int[eg.D3DModelCache.boxCollection.Count - mSelectedCnt1];
                    for (int i = 0, j = mSelectedCnt1; j != eg.D3DModelCache.boxCollection.Count; ++j, ++i)
                    {
                        partIDs[i] = eg.D3DModelCache.boxCollection[j].mTreeID;
                        nTree = new MCppLink.NCTreeStructW(false);
                        nTree.BOUGH_InsertNode(0, eg.NcTree, partIDs[i]);
                        mUndoTree.AddPartialTree(nTree, partIDs[i], partIDs[i]);
                    }
                    int k = 0;
                    foreach (MBaseObj obj in eg.D3DModelCache.boxCollection)
                    {
                        // Only the source components at the front of the collection carry drill
                        // axes.
                        if (k == mSelectedCnt1)
                        {
                            break;
                        }

                        CreateDrilling(dia, obj.mTreeID, eg.D3DModelCache.boxCollection[k].mFilterNumber, partIDs);
                        k++;
                    }

                    foreach (int id in partIDs)
                    {
                        // The solids are rebuilt only after every drilling has been placed, so
                        // each part is tessellated once.
                        eg.NcTree.SOLID_Compute(id);
                        eg.NcTree.SOLID_CollectionCreate(id);
                        eg.view.AddTesselObjToReplaceList(MBaseObj.CreateFromSolid(eg.NcTree, 0));
                    }

                    // The undo entry may already be disposed when nothing was recorded, and then
                    // it is not added.
                    if (mUndoTree.disposed == false)
                    {
                        eg.AddUndo(mUndoTree);
                    }
                }
                catch (Exception ex)
                {
                    Globals.AddError(ex);
                }
            }

            private bool CreateDrilling(double dia, int comID, int typeNum, int[] partIDs)
            {
                FreeBoringsParam param = null;
                FormularCut formular;
                MCppLink.longArrayW axesID = null;

                // Only free-boring components carry stored drill parameters and an axis child;
                // other types fall back to default parameters and the component's own axis.
                if (typeNum == 60003) // Free Borings
                {
                    param = (FreeBoringsParam)eg.PlugInMan.GetObjectFromDataString(eg.NcTree.NODE_AttribGet("DrillParam", comID));
                    axesID = eg.NcTree.BOUGH_GetTreeIDArray(comID, 70013, 0);
                }
                if ((axesID != null) && (axesID.Count != 0))
                {
                    formular = new FormularCut(eg.NcTree, axesID.ItemVal(0), FormularCut.Page(0));
                }
                else
                {
                    // When there is no axis, parameters stored in the free-boring branch are
                    // replaced by defaults.
                    param = new FreeBoringsParam();
                    formular = new FormularCut(eg.NcTree, comID, FormularCut.Page(0));
                }

                param.BoringDiameter = dia;

                FreeBoringIntersection fSect = null;
                FreeBoringIntersection tSect = null;

                int jointID = eg.NcTree.NODE_GetJointID(comID);
                // Existing joint drillings in each target part are removed before re-placing; only
                // the first match per part is deleted.
                if (eg.NcTree.JOINT_SetAsCurrent(jointID))
                {
                    foreach (int partID in partIDs)
                    {
                        MCppLink.longArrayW subIDs = eg.NcTree.BOUGH_GetTreeIDArray(partID, 400, 402);
                        for (int i = 0; i != subIDs.Count; ++i)
                        {
                            if (eg.NcTree.JOINT_ExistNode(subIDs.ItemVal(i)))
                            {
                                eg.NcTree.BOUGH_Delete(subIDs.ItemVal(i), true, false);
                                break;
                            }
                        }
                    }
                }

                TreeCNCFreeBorings finder = new TreeCNCFreeBorings(eg, eg.NcTree);
                intCollection res = finder.PlaceBoringAlongAxis(partIDs, param, formular.GetAxis(), ref fSect, ref tSect);
                if (res.Count != 0)
                {
                    // The new drilling joins the component's joint only when the component has
                    // one.
                    if (jointID != -1)
                    {
                        eg.NcTree.JOINT_Add(res[0].mVal);
                    }
                    return true;
                }
                return false;
            }
        }
    }
}
