/*
 * Lets the user pick parts and then sets the ARF, Frei and Boh parameters on the nodes under each
 * picked part from the choices in AssignARF_Dlg. The command switches between a picking step and
 * the dialog step, returning to picking after every dialog so more parts can be changed.
 * SetParaARF offers the same ARF and Frei update for a single tree root without a dialog.
 */
using Beaver.Buttons;
using Beaver.Forms.Generell;
using BeaverDll;
using BeaverDll.Common;
using BeaverDll.View3D;
using BeaverDll.View3D.XModel;
using MCppLink;
using System.Windows.Forms;

namespace Beaver.Commands.Generell
{
    public class CmdSetARFMachinePara : CmdMdiBase
    {
        private NCTreeStructW mTree;

        public CmdSetARFMachinePara(MDIParent parent) : base(parent)
        {
            mTree = mMdiParent.NcTree;
            mTextFunction = mMdiParent.StrMan.FindStringByKey("SetARF");
            mTextStep1 = mMdiParent.StrMan.FindStringByKey("BauT-Ausw");
            
            // Started on a selection, the dialog applies to the selected parts at once; without
            // one, the picking step runs first, so the values apply to the picked parts.
            if (mMdiParent.D3DModelCache.boxCollection.Count > 0)
                SetStepTwo();
            else
                SetStepOne();
        }

        /// <summary>
        /// Clears the current selection and switches picking to box edges and surfaces with
        /// multi-select buttons. It also puts 70001 and 70002 into the unpick filter.
        /// </summary>
        private void SetStepOne()
        {
            mMdiParent.view.ClearBoxes();
            mMdiParent.view.RefreshBoxes();
            mStep = 1;
            ShowCurrendStatus();
            mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.BoxEdgesSurf;
            mMdiParent.currentHowBtns = new HowSelect(this,
                eSelectDialogTypes.multyChange,
                eBoxTypes.Multi);
            mMdiParent.D3DModelCache.mParameter.mUnPickFilter = new intCollection();
            mMdiParent.D3DModelCache.mParameter.mUnPickFilter.Add(70001);
            mMdiParent.D3DModelCache.mParameter.mUnPickFilter.Add(70002);
        }

        private void SetStepTwo()
        {
            mStep = 2;
            ShowCurrendStatus();
            using (AssignARF_Dlg dlg = new AssignARF_Dlg())
            {
                dlg.ShowDialog();
                if (!dlg.canceled)
                {
                    // Each dialog checkbox maps to 1 when checked and 0 otherwise, so an unchecked
                    // option resets its parameter rather than leaving it unchanged.
                    int arf = 0;
                    if (dlg.mbVisible)
                    {
                        arf = 1;
                    }
                    int free = 0;
                    if (dlg.mbRecess)
                    {
                        free = 1;
                    }
                    int bohr = 0;
                    if (dlg.mbKerfDrill)
                    {
                        bohr = 1;
                    }
                    longArrayW arr;
                    bool machineUseKerfdrill;
                    foreach (var bx in mMdiParent.D3DModelCache.boxCollection)
                    {
                        // Read from the box's own node before the loop changes the current node; a
                        // value of 10008 enables the extra joint parameter below.
                        machineUseKerfdrill = mTree.NODE_GetMachineNumber(bx.mTreeID) == 10008;
                        // Covers tree IDs 0 to 4999 under the box's node, and each returned node
                        // gets all three parameters.
                        arr = mTree.BOUGH_GetTreeIDArray(bx.mTreeID, 0, 4999);
                        for (int i = 0; i != arr.Count; i++)
                        {
                            mTree.NODE_SetCurrent(arr.ItemVal(i));
                            mTree.NODE_ParameterSet("ARF", arf);
                            mTree.NODE_ParameterSet("Frei", free);
                            mTree.NODE_ParameterSet("Boh", bohr);
                            // Under a root with machine number 10008, each node with machine
                            // number 600 whose joint can be made current also gets parameter 6 set
                            // to the drill value. It is set on the joint node returned by
                            // JOINT_GetNodeIdBy(200, -1).
                            if (machineUseKerfdrill
                                && mTree.NODE_GetMachineNumber() == 600
                                && mTree.JOINT_SetAsCurrent(mTree.NODE_GetJointID()))
                            {
                                mTree.NODE_ParameterSet(mTree.JOINT_GetNodeIdBy(200, -1), 6, bohr);
                            }
                        }
                    }
                }
            }
            // Runs whether or not the dialog was cancelled, clearing the selection and returning
            // to picking.
            SetStepOne();
        }

        /// <summary>
        /// An argument of -1 leaves that parameter unchanged, nodes that cannot be made current are
        /// skipped, and Boh is not touched here.
        /// </summary>
        public static void SetParaARF(NCTreeStructW tree, int rootID, int iArf, int iFrei)
        {
            longArrayW arr = tree.BOUGH_GetTreeIDArray(rootID, 0, 4999);
            for (int i = 0; i != arr.Count; i++)
            {
                if (tree.NODE_SetCurrent(arr.ItemVal(i)))
                {
                    if (iArf != -1)
                    {
                        tree.NODE_ParameterSet("ARF", iArf);
                    }
                    if (iFrei != -1)
                    {
                        tree.NODE_ParameterSet("Frei", iFrei);
                    }
                }
            }
        }

        private void GoBack()
        {
            mMdiParent.view.ClearBoxes();
            mMdiParent.view.RefreshBoxes();
            mMdiParent.SetOneCommandBack(mChildView);
        }

        /// <summary>
        /// A right-button return calls ResetRaltaliaSurface; any other return runs the dialog step
        /// for the current selection.
        /// </summary>
        public override void OnCmdComeBack(ChildViewBase sender, CmdMdiBase cmdArgs)
        {
            if (cmdArgs.isMouseButtonRigth)
            {
                mMdiParent.ResetRaltaliaSurface();
            }
            else
            {
                SetStepTwo();
            }
        }
    }
}
