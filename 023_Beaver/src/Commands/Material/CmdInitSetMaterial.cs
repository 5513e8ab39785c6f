/*
 * Opens a material selection dialog while the command is being constructed and, if the user
 * confirms, keeps the chosen names and can apply the material to every element in the box
 * selection. Every constructor ends in StartDialogHandling, which builds ShowMaterialDlg with or
 * without a group filter and preselects a material through LoadMatFromComp. On OK, EndOK copies
 * the dialog's names into the public fields and calls ReplaceComponents, which sets the material
 * node by node and records one undo step. Only the constructor with the withReplace argument can
 * turn replacement on; all others pass false, so those return just the selected names.
 */
using System;
using System.Windows.Forms;
using MCppLink;
using Beaver.Undo;
using BeaverDll;
using BeaverDll.Common;
using BeaverDll.View3D.XModel;
using MaterialDlg;

namespace Beaver.Commands.Material
{
    public class CmdInitSetMaterial : CmdMdiBase
    {
        /// <summary>
        /// Copy of the group filter, set only when a filter was passed in; otherwise null.
        /// </summary>
        public intCollection mMatGrpFilter;
        private bool mbReturnOnlySelectedMaterial;
        /// <summary>
        /// Assigned before StartDialogHandling in its constructor, because the dialog constructor
        /// receives it there.
        /// </summary>
        private bool mIsCalledFromNemetschek;
        /// <summary>
        /// The initial true is always overwritten by StartDialogHandling.
        /// </summary>
        private bool mWithReplace = true;
        private ShowMaterialDlg mDlg;
        /// <summary>
        /// Defaults that remain in effect when the dialog is not confirmed; msMatNameKurz is always
        /// replaced with the start material.
        /// </summary>
        public string msMatNameKurz = "NH II";
        public string msMatNameLang = "NH II";
        public string msMatGrp = "Holz";
        public string msVisuMat = "Standard";
        IniAwsFiles mMat = new IniAwsFiles();

        public CmdInitSetMaterial(MDIParent parent, bool bReturnOnlySelectedMaterial)
            : base(parent)
        {
            StartDialogHandling(bReturnOnlySelectedMaterial, null, false, "NH II");
        }

        public CmdInitSetMaterial(MDIParent parent, bool bReturnOnlySelectedMaterial, bool withReplace)
            : base(parent)
        {
            StartDialogHandling(bReturnOnlySelectedMaterial, null, withReplace, "NH II");
        }

        public CmdInitSetMaterial(MDIParent parent, bool bReturnOnlySelectedMaterial, intCollection matGrpFilter)
            : base(parent)
        {
            StartDialogHandling(bReturnOnlySelectedMaterial, matGrpFilter, false, "NH II");
        }

        public CmdInitSetMaterial(MDIParent parent, bool bReturnOnlySelectedMaterial, String startMat)
            : base(parent)
        {
            StartDialogHandling(bReturnOnlySelectedMaterial, null, false, startMat);
        }

        public CmdInitSetMaterial(MDIParent parent, bool bReturnOnlySelectedMaterial, String startMat, bool isCalledFromNemetschek)
            : base(parent)
        {
            mIsCalledFromNemetschek = isCalledFromNemetschek;
            StartDialogHandling(bReturnOnlySelectedMaterial, null, false, startMat);
        }

        /// <summary>
        /// Valid right after construction, since the dialog has already been shown and closed by
        /// then.
        /// </summary>
        public DialogResult GetDialogResult
        {
            get
            {
                return mDlg.DialogResult;
            }
        }

        /// <summary>
        /// Preselects the dialog's material: with replacement on, the last box element's node
        /// supplies its Material attribute; otherwise, or when that attribute is missing, the start
        /// material is used. Example: with three box elements the node of element 2 is read.
        /// </summary>
        private void LoadMatFromComp()
        {
            try
            {
                if (mMdiParent != null && mWithReplace)
                {
                    int iCellCount = mMdiParent.countBoxElements;
                    if (iCellCount > 0)
                    {
                        int idTree = mMdiParent.view.GetBoxTreeID(iCellCount - 1);
                        // Only positive tree ids that can be made current are queried;
                        // NODE_AttribGet reads from the current node.
                        if (idTree > 0)
                            if (mMdiParent.NcTree.NODE_SetAsCurrent(idTree))
                            {
                                MCppLink.AttributeW attr = mMdiParent.NcTree.NODE_AttribGet("Material");
                                if (attr != null)
                                {
                                    mDlg.materialName = attr.cVal;
                                    return;
                                }
                            }
                    }
                }
                mDlg.materialName = msMatNameKurz;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                // On any failure the dialog falls back to the fixed default material.
                mDlg.materialName = "NH II";
            }
        }

        /// <summary>
        /// Applies the dialog's material to every box element and records one undo of type Replace
        /// for all changed nodes.
        /// </summary>
        private void ReplaceComponents()
        {
            if (mMdiParent == null) return;
            if (!mWithReplace)
                return;

            int iCellCount = mMdiParent.countBoxElements;
            if (iCellCount <= 0) return;
            // An empty material name leaves every node unchanged.
            if (mDlg.materialName.Length <= 0)
                return;

            UndoNcTreeObj undo = new UndoNcTreeObj(mMdiParent.NcTree, eUndoTyp.Replace);
            undo.text = mDlg.Text;

            // The material object is created once from the dialog's names and shared by every node
            // in the loop.
            SolidObjMaterialW mat = mMdiParent.comData.mStandardMaterials.StandardMaterialCreateFrom(mDlg.materialName, mDlg.VisuMaterialName);

            int iMnr;
            for (int i = 0; i < iCellCount; i++)
            {
                int idTree = mMdiParent.view.GetBoxTreeID(i);
                if (idTree <= 0) continue;
                if (!mMdiParent.NcTree.NODE_SetAsCurrent(idTree)) continue;
                iMnr = mMdiParent.NcTree.NODE_GetMachineNumber();

                // Machine number 20001 is not changed itself: its clients are appended to the box
                // collection and iCellCount is read again, so the loop also visits them. Example:
                // two elements, the first with three clients, gives a count of 5 and i runs to 4.
                if (iMnr == 20001)
                {
                    //Hat Block- oder Unikat-Symbole und Ordner-Symbole mit rein genommen
                    for (int j = mMdiParent.NcTree.NODE_ClientGetCnt(), c = 0; c < j; c++)
                    {
                        mMdiParent.D3DModelCache.boxCollection.Add(new MBaseObj(mMdiParent.NcTree.NODE_ClientGetID(c)));
                    }
                    iCellCount = mMdiParent.countBoxElements;
                    continue;
                }

                // BOUGH_InsertNode is called with the node before its material is changed; the
                // result goes to the undo only if every later step succeeds.
                NCTreeStructW newStd = new NCTreeStructW(false);
                int idStructStdParent = newStd.BOUGH_InsertNode(0, true, mMdiParent.NcTree, idTree);

                if (!mMdiParent.NcTree.NODE_SetMaterial(mat)) continue;
                // Nodes with machine number 40007 also get the material name in the BauteilMat
                // attribute.
                if (iMnr == 40007)
                {
                    mMdiParent.NcTree.NODE_AttribSet("BauteilMat", mDlg.materialName, false);
                }
                int countSolids = mMdiParent.NcTree.SOLID_CollectionCreate(idTree);
                // A node without solids keeps its new material but adds no replacement model and
                // no undo entry.
                if (countSolids <= 0) continue;

                MBaseObj tmpMbo = MBaseObj.CreateFromSolid(mMdiParent.NcTree, 0);
                if (tmpMbo == null) continue;
                mMdiParent.view.AddTesselObjToReplaceList(tmpMbo);      //Ersatz-Model hinterlegen, damit nach dem Replace sofort aktualisiert werden kann
                undo.AddPartialTree(newStd, idStructStdParent, idTree);

            }
            // The undo is registered only while it is not disposed.
            if (!undo.disposed)
                mMdiParent.AddUndo(undo);
        }

        /// <summary>
        /// Stores the flags, builds and shows the dialog modally, and on OK applies the result
        /// through EndOK; exceptions are logged, so a constructor never throws from here.
        /// </summary>
        private void StartDialogHandling(bool bReturnOnlySelectedMaterial, intCollection matGrpFilter, bool withReplace, String startMat)
        {
            try
            {
                mbReturnOnlySelectedMaterial = bReturnOnlySelectedMaterial;
                mWithReplace = withReplace;
                if (matGrpFilter != null)
                {
                    mDlg = new ShowMaterialDlg(matGrpFilter, mIsCalledFromNemetschek);
                    mMatGrpFilter = new intCollection(matGrpFilter);
                }
                else
                    mDlg = new ShowMaterialDlg(mIsCalledFromNemetschek);

                // The start material goes into both the command's short name and the dialog's long
                // name; LoadMatFromComp may then set a different materialName.
                msMatNameKurz = mDlg.msMatNameLang = startMat;
                LoadMatFromComp();

                if (mDlg != null)
                    mDlg.ShowDialog();
                if (mDlg.DialogResult == DialogResult.OK)
                    EndOK();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// The chosen names are copied before ReplaceComponents runs, so the public fields hold the
        /// selection even if the replacement fails.
        /// </summary>
        private void EndOK()
        {
            try
            {
                if (mDlg == null) return;
                msMatGrp = mDlg.msMatGrp;
                msMatNameKurz = mDlg.msMatNameKurz;
                msMatNameLang = mDlg.msMatNameLang;
                msVisuMat = mDlg.VisuMaterialName;
                ReplaceComponents();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
    }
}
