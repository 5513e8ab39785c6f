/*
 * Lets the user pick a component, hands it to a TimberConnectionSystem Dialog, then shows the IDs
 * the dialog reports as new and records them for undo. A step-1 click boxes the element under the
 * cursor and moves to step 2 with that ID as the target. A step-2 click creates the undo record
 * and opens the dialog without blocking; other commands are disabled and view clicks are ignored
 * until it closes. When it closes, the new IDs become displayed solids and entries in the undo
 * record, and the command returns to step 1 for the next component.
 */
using System;

using BeaverDll.View3D.XModel;
using MCppLink;
using TimberConnectionSystem;
using Beaver.Whatbars;

namespace Beaver.Commands.TimConSysBeaver
{
    internal class CmdPlaceTimConSys : CmdMdiBase
    {
        private Dialog mDlg;
        private BeaverDll.Common.intCollection mNewIds;
        private bool mDlgIsActive;
        private int mTheID = -1;
        private Undo.UndoNcTreeObj mUndoObj;

        public CmdPlaceTimConSys(MDIParent parent)
            : base(parent)
        {
            // The toolbars are reset unless the current whatbar is a SteelWhatbarContent.
            if (!(mMdiParent.currentWhatbar is SteelWhatbarContent))
            {
                mMdiParent.resetToolbars();
            }
            mTextStep1 = mMdiParent.StrMan.FindStringByKey("Bautl-Ausw");
            mTextStep2 = mMdiParent.StrMan.FindStringByKey("bestaetigen");
            mTextFunction = mMdiParent.StrMan.FindStringByKey("stahlteil-einf");

            mSelCompBoxTyp = BeaverDll.eBoxTypes.select0;
            SetStepOne();
        }

        private void SetStepOne()
        {
            mStep = 1;
            ShowCurrendStatus();
        }

        private void SetStepTwo()
        {
            mStep = 2;
            ShowCurrendStatus();
            // The undo record is made before the dialog opens; mDlg_Closed adds the new nodes to
            // it.
            mUndoObj = new Undo.UndoNcTreeObj(Mdi.NcTree, Undo.eUndoTyp.Place);
            mUndoObj.text = mTextFunction;
            InitTheDialog();
        }

        public override void OnContainerClick(object sender, EventArgs e)
        {
            // While the dialog is open, all view clicks are ignored, right clicks included.
            if (mDlgIsActive)
            {
                return;
            }
            MDIParent parent = Mdi;
            mChildView = (ChildViewBase)sender;
            if (mChildView == null)
            {
                return;
            }
            if (mChildView.IsBeingDragged)
            {
                return;
            }
            if (!mChildView.IsBeingDragged && mMouseButtonRigth)
            {
                StepBack();
                return;
            }

            if (!mMouseButtonRigth)
            {
                switch (mStep)
                {
                    case 1:
                        // A step-1 click shows step 1 again, then sets step 2 and boxes the
                        // hovered element. The dialog and the undo record wait for the next click,
                        // which runs SetStepTwo.
                        SetStepOne();
                        mStep = 2;
                        ShowCurrendStatus();
                        CreateModel();
                        break;
                    case 2:
                        SetStepTwo();
                        break;
                    // Any other step leaves the command, setting mStep to -1 first.
                    default:
                        mStep = -1;
                        Mdi.SetOneCommandBack(mChildView);
                        break;
                }
            }
        }

        private void StepBack()
        {
            // The step is decremented first. Reaching 1 clears the boxes, reaching 2 runs
            // SetStepTwo again, and anything else, such as a right click in step 1, leaves the
            // command.
            this.mStep--;
            switch (mStep)
            {
                case 1:
                    Mdi.view.ClearBoxes();
                    Mdi.view.RefreshBoxes();

                    SetStepOne();
                    break;
                case 2:
                    SetStepTwo();
                    break;
                default:
                    mStep = -1;
                    Mdi.SetOneCommandBack(mChildView);
                    break;
            }
        }

        private void CreateModel()
        {
            // Old boxes are cleared so the box collection holds only the new target. mTheID stays
            // -1 if boxing adds nothing, and the dialog then receives -1. Without a model point, a
            // default VecXYZ is used as the box position.
            Mdi.project.D3DModelCache.boxCollection.Clear();
            Mdi.view.ClearBoxes();
            mTheID = -1;
            if (mCurrentModelPoint != null)
            {
                Mdi.view.SetBoxElement(BeaverDll.eBoxTypes.box, mCurrentModelPoint, mCurrentTreeID);
            }
            else
            {
                Mdi.view.SetBoxElement(BeaverDll.eBoxTypes.box, new BeaverDll.Common.VecXYZ(), mCurrentTreeID);
            }
            MObjCollection coll = Mdi.project.D3DModelCache.boxCollection;
            if (coll.Count > 0)
            {
                Mdi.view.RefreshBoxes();
                mTheID = mCurrentTreeID;
            }
        }

        private void InitTheDialog()
        {
            mDlg = new Dialog();
            // The dialog gets the tree, the target ID and the live box collection, and its preview
            // requests only redraw the boxes. Show returns at once, so the rest of the work
            // happens in mDlg_Closed.
            mDlg.setDlgMembers(Mdi.project.NcTree, mTheID, Mdi.project.D3DModelCache.boxCollection, Mdi.project.D3DModelCache, mMdiParent.StrMan);
            mDlg.ToRefreshPreview += new Dialog.RefreshPreview(dlg_ToRefreshPreview);
            mDlg.Closed += new EventHandler(mDlg_Closed);
            mDlg.Show();
            Mdi.SetCommandsEnable(false);
            mDlgIsActive = true;

        }

        private void dlg_ToRefreshPreview()
        {
            Mdi.view.RefreshBoxes();
        }

        /// <summary>
        /// For each new ID whose solid computes, SOLID_CollectionCreate reports how many pieces it
        /// built, and each index ii is turned into a tessellated object. A solid that fails to
        /// compute is skipped. The solid model is redrawn once at the end, and only if at least one
        /// object was added.
        /// </summary>
        private void MakeTesselObjs()
        {
            if (Mdi.project.NcTree == null || mNewIds == null)
            {
                return;
            }
            int count = mNewIds.Count;
            bool isModified = false;
            for (int n = 0; n < count; n++)
            {
                BeaverDll.Common.intObj id = mNewIds[n];
                if (Mdi.project.NcTree.SOLID_Compute(id.mVal))
                {
                    int numbers = mMdiParent.NcTree.SOLID_CollectionCreate(id.mVal);
                    for (int ii = 0; ii < numbers; ii++)
                    {
                        BeaverDll.View3D.XModel.MBaseObj tessel = BeaverDll.View3D.XModel.MBaseObj.CreateFromSolid(Mdi.project.NcTree, ii);
                        if (tessel != null)
                        {
                            mMdiParent.view.AddTesselObj(tessel);
                            isModified = true;
                        }
                    }
                }
            }
            if (isModified)
            {
                mMdiParent.view.RefreshSolidModel(false);
            }
        }

        private void mDlg_Closed(object sender, System.EventArgs e)
        {
            Mdi.view.ClearBoxes();
            Mdi.view.RefreshBoxes();
            // NewIds is read once the dialog has closed. A null result skips both the tessellation
            // and the undo record.
            mNewIds = mDlg.NewIds;
            mDlgIsActive = false;
            // The filter (0, 80699) is added only if Find does not already report it, so it is
            // never added twice.
            if (!Mdi.project.mFilter.Find(0, 80699))
            {
                Mdi.project.mFilter.AddFilter(0, 80699);
            }
            // mStep is set directly, so the status shown at the end is step 1 and the next click
            // picks a new component.
            mStep = 1;

            MakeTesselObjs();
            // For each new ID, a node is inserted from Mdi.NcTree into one shared NCTreeStructW
            // and handed, with both IDs, to the undo record. The record is registered only when
            // there are new IDs.
            NCTreeStructW uNcTree = new NCTreeStructW(false);
            if (mNewIds != null)
            {
                for (int i = 0; i < mNewIds.Count; i++)
                {
                    int id = mNewIds[i].mVal;
                    int treeid = uNcTree.BOUGH_InsertNode(0, true, Mdi.NcTree, id);
                    mUndoObj.AddPartialTree(uNcTree, treeid, id);
                }
                Mdi.AddUndo(mUndoObj);
            }
            ShowCurrendStatus();
            // Commands are re-enabled last, after the undo record has been stored.
            Mdi.SetCommandsEnable(true);
        }
    }
}
