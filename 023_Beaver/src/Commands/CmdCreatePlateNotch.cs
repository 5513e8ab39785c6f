/*
 * Places a round machining unit on a picked part and previews it. Step 1 picks a part from a fixed
 * list of pick types, and step 2 projects the cursor onto that part's reference plane. A left
 * click in step 2 copies the part's subtree into mTree, puts the unit at the projected point,
 * shows a solid preview and opens two dialogs. mTree, mNotchId, mPartId and mSrcObj are set by
 * that click and are then read by RefreshPreview1, RefreshPreview2 and ShowPreview. On
 * confirmation, the old subtree goes into an undo record and the unit is inserted into the main
 * tree; on cancel, the original solid is shown again.
 */
using System;
using System.Windows.Forms;
using BeaverLists;
using BeaverDll;
using BeaverDll.Common;
using BeaverDll.View3D;
using BeaverDll.View3D.XModel;

namespace Beaver.Commands
{
    public class CmdCreatePlateNotch : CmdMdiBase
    {
        /// <summary>
        /// Working copy holding the part's subtree plus the new unit, so the preview never touches
        /// the main tree until it is confirmed.
        /// </summary>
        private MCppLink.NCTreeStructW mTree;
        private int mPartId, mNotchId;
        /// <summary>
        /// Plane taken at the step-1 click; its normal picks the reference side, and step 2
        /// projects the cursor onto it.
        /// </summary>
        private EqPlane mRefPlane;
        /// <summary>
        /// Unmodified solid of the part, used to restore the view on cancel and to give the preview
        /// the same material.
        /// </summary>
        private MBaseObj mSrcObj;
        
        public CmdCreatePlateNotch(MDIParent parent, object sender)
            : base(parent)
        {
            AktSender = sender;

            mTextFunction = mMdiParent.mnuPlateCreateHole.Text;
            mTextStep1 = mMdiParent.StrMan.FindStringByKey("SelPlate");
            mTextStep2 = mMdiParent.StrMan.com.Ziel_Pt_Set;
            mTextStepExt = mMdiParent.StrMan.keeCom.CLICK_Wei_Zu;

            this.SetStep1();
        }

        private void SetStep1()
        {
            mStep = 1;
            this.ShowCurrendStatus();

            // A fresh filter, so step 1 can only hit the listed types; the step-1 click replaces
            // it with null.
            mMdiParent.D3DModelCache.mParameter.mPickFilter = new intCollection();
            mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(40007);
            mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(10506);
            mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(10502);
            mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(10504);
            mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.ptLookAt;
        }

        public override void OnContainerMouseMove(object sender, MouseEventArgs e)
        {
            base.OnContainerMouseMove(sender, e);

            mMdiParent.view.ClearRunningObjs();
            mMdiParent.view.ClearBoxes();

            // Nothing under the cursor: only redraw the boxes that were just cleared.
            if (mCurrentTreeID < 0)
            {
                mMdiParent.view.RefreshBoxes();
                return;
            }

            if (mStep == 1)
            {
                mMdiParent.view.SetBoxElement(eBoxTypes.box_quader,mCurrentInterPoint.P, mCurrentTreeID, null);
            }
            else
            {
                VecXYZ mDirPoint = null;
                // Writes mSelPoint1, which the next left click uses as the placement point; the
                // arrow runs from mDirPoint to that point.
                Get_RunningCursorPointsOnPlane(mRefPlane, ref mDirPoint, ref mSelPoint1);
                AddRuningCursorObj(mDirPoint, System.Drawing.Color.Red);
                AddRunningArrowObj(mDirPoint, mSelPoint1, System.Drawing.Color.Red);
                AddRuningCursorObj(mSelPoint1,System.Drawing.Color.Red);
            }

            mMdiParent.view.RefreshBoxes();
        }

        public override void OnContainerClick(object sender, EventArgs e)
        {
            // Right click steps back: from step 2 it returns to step 1, and from step 1 it reaches
            // 0 and ends the command.
            if (mMouseButtonRigth)
            {
                if (--mStep == 0)
                {
                    mMdiParent.CommandsClear(true);
                    mMdiParent.view.ClearRunningObjs();
                    mMdiParent.view.ClearBoxes();
                    mMdiParent.view.RefreshBoxes();
                }
                else
                    this.SetStep1();

                return;
            }

            if (mCurrentTreeID < 0)
                return;
      
            if (mStep == 1)
            {
                mStep = 2;

                mPartId = mCurrentTreeID;
                // The plane comes from box entry 0, the box that mouse move set on the part
                // hovered in step 1.
                mRefPlane = mMdiParent.D3DModelCache.boxCollection[0].mIdentPoint;

                // Step 2 may hit any object, nearest to the camera, so the cursor can move freely.
                mMdiParent.D3DModelCache.mParameter.mPickFilter = null;
                mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.pt_ClosestToCamera;

                ShowCurrendStatus();
                return;
            }

            //Nutstück generieren
            mSrcObj = mMdiParent.D3DModelCache.FindTesselObj(mPartId);
   		  	// Builds a logical root with the matrix of the part's parent, then inserts a copy of
   		  	// the part subtree and makes it current, so placement works in the part's own frame.
   		  	mTree = new MCppLink.NCTreeStructW(true);
            mTree.NODE_CreateLogicalClient(0,"",mMdiParent.NcTree.NODE_GetMatrix(mMdiParent.NcTree.NODE_GetParentID(mPartId,1))) ;
            mTree.NODE_SetCurrent(mTree.BOUGH_InsertNode(2,mMdiParent.NcTree,mPartId)) ;

            int mRefSide=MCppLink.NcCollisionCollectionW.GetRefSide(mTree,-1   ,new MCppLink.XYZW(mRefPlane.N.X, mRefPlane.N.Y, mRefPlane.N.Z));
            // Scales model units by 100 and maps into the reference side's local frame; for
            // example a point at X=0.25 becomes 25 before the inverse matrix is applied.
            MCppLink.XYZW mPos=mTree.NODE_GetReferencePageTrans(-1,mRefSide).mpMatrixInv.MultPoint(mSelPoint1.X*100.0d,mSelPoint1.Y*100.0d,mSelPoint1.Z*100.0d);

            mTree.CNC_SelectMachineUnit("CNC_Loch_rund") ;
            // Starting diameter 50 matches the 50 preset in the dialog below.
            mTree.CNC_UnitSetParameter("D",50.0d);
            mTree.CNC_SetReferencePage(mRefSide);
            mNotchId=mTree.CNC_PlaceMachineUnit(mPos);
            this.ShowPreview();

            // The dialog receives this command; RefreshPreview1 and RefreshPreview2 change the
            // diameter and depth of the placed unit and redraw the preview.
            using (Forms.AuxLineParaDlg mDlg = new Forms.AuxLineParaDlg(this, 50, 0, mMdiParent.StrMan.FindStringByKey("Diameter"), mMdiParent.StrMan.FindStringByKey("Depth"), DoubleEdit.eMeasureTyp.Typ_Float_NC))
            {
                mDlg.ShowDialog(mMdiParent.ActiveChild);

                if (mDlg.isOK)
                {
                    using (Forms.PlateParamsDlg mDlg2 = new Forms.PlateParamsDlg(mMdiParent,mDlg.mDistance2))
                    {
                        mDlg2.ShowDialog(mMdiParent.ActiveChild);
                        if (mDlg2.isOK)
                        {
                            // Snapshot of the part subtree taken before insertion, so the undo
                            // record holds the old state.
                            MCppLink.NCTreeStructW mOldPart = new MCppLink.NCTreeStructW(false);
                            mOldPart.BOUGH_InsertNode(0, true, mMdiParent.NcTree, mPartId);

                            Undo.UndoNcTreeObj mUndo = new Undo.UndoNcTreeObj(mMdiParent.NcTree,Undo.eUndoTyp.Replace);
                            mUndo.AddPartialTree(mOldPart, mPartId, mPartId);

                            if (mDlg2.InlineDefinition)
                            {
                                mTree.NODE_SetMachineNumber(mNotchId,4005);
                            }

                            // Copies the unit node from mTree under the part in the main tree.
                            mMdiParent.NcTree.BOUGH_InsertNode(mPartId, false, mTree,mNotchId);

                            // The undo entry is registered only if it was not disposed during the
                            // change.
                            if (!mUndo.disposed)
                                mMdiParent.AddUndo(mUndo);
                        }
                        else
                        {
                            //Änderung abbrechen
                            mMdiParent.D3DModelCache.replaceObjCollection.Add(mSrcObj);
                            mMdiParent.view.RefreshSolidModel(true);
                        }

                        // Whichever way the dialogs end, the command goes back to step 1 for the
                        // next placement.
                        SetStep1();
                        return;
                    }
                }
                else
                {
                    //Änderung abbrechen
                    mMdiParent.D3DModelCache.replaceObjCollection.Add(mSrcObj);
                    mMdiParent.view.RefreshSolidModel(true);
                }
            }

            SetStep1();
        }

        /// <summary>
        /// The value is scaled by 100 like the placement point; for example a dialog value of 0.5
        /// sets D to 50.
        /// </summary>
        public override void RefreshPreview1(double dia)
        {
            mTree.NODE_SetCurrent(mNotchId);
            mTree.NODE_ParameterSet("D", dia * 100);
            ShowPreview();
        }
        public override void RefreshPreview2(double depth)
        {
            mTree.NODE_SetCurrent(mNotchId);
            mTree.NODE_ParameterSet("T", depth * 100);
            ShowPreview();
        }

        private void ShowPreview()
        {
            // Recomputes and collects the part's solid in mTree and queues it for replacement,
            // then gives the first replace entry the source material.
            mTree.SOLID_Compute(mPartId);
            mTree.SOLID_CollectionCreate(mPartId);
            mMdiParent.D3DModelCache.replaceObjCollection.Add(MBaseObj.CreateFromSolid(mTree, 0));
            mMdiParent.D3DModelCache.replaceObjCollection[0].mMaterialItem = mSrcObj.mMaterialItem;
            mMdiParent.view.RefreshSolidModel(true);
        }


    }
}
