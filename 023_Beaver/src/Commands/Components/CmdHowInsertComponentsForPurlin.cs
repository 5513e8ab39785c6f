/*
 * Runs a three-step command that inserts components along a stretch of a timber. The user picks a
 * timber, then clicks a start point and an end point on a plane taken from it, and a non-modal
 * dialog opens with the timber ID and both points. SetStepTwo sets mPurlinID and mRefPlane from
 * the picked box, and steps two and three project the cursor onto that plane. Right clicks walk
 * back one step. While the dialog is open, all mouse input is ignored until its close event
 * returns to step one.
 */
using System;
using System.Windows.Forms;
using Beaver.Forms.Components;
using BeaverDll;
using BeaverDll.Common;
using BeaverDll.View3D.XModel;
using VelveRix;

namespace Beaver.Commands.Components
{
    public class CmdHowInsertComponentsForPurlin : CmdHowBase
    {
        /// <summary>
        /// Tree ID of the picked timber, or -1 until a box has been picked and step two entered.
        /// </summary>
        int mPurlinID = -1;
        EqPlane mRefPlane;
        /// <summary>
        /// Set while the dialog is open; both mouse handlers return immediately while it is true.
        /// </summary>
        bool mDlgOpen = false;
        internal CmdHowInsertComponentsForPurlin(CmdMdiBase parent, string cmdText) : base(parent)
        {
            mTextFunction = cmdText;
            mTextStep1 = mMdiParent.StrMan.FindStringByKey("SelHoriTimber");
            mTextStep2 = mMdiParent.StrMan.com.Start_Pt_Set;
            mTextStep3 = mMdiParent.StrMan.com.End_Pt_Set;
            SetStepOne();
        }
        /// <summary>
        /// Returns to timber picking: it clears boxes and previews, limits box picking to four
        /// element types and removes any exclusion filter.
        /// </summary>
        void SetStepOne()
        {
            if (mMdiParent == null)
                return;
            mMdiParent.view.ClearBoxes();
            mMdiParent.view.ClearRunningObjs();
            mMdiParent.view.RefreshBoxes();
            mMdiParent.D3DModelCache.mParameter.mUnPickFilter = null;
            mMdiParent.D3DModelCache.mParameter.mPickFilter = new intCollection(
             new int[] { 10008, 10010, 10001, 10004 });
            mStep = 1;
            mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.Box;
            ShowCurrendStatus();
        }
        void SetStepTwo()
        {
            if (mMdiParent == null)
                return;
            mMdiParent.D3DModelCache.mParameter.mPickFilter = null;
            mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.RegionHole;
            // With nothing picked, as when stepping back from step three, mPurlinID and mRefPlane
            // keep their earlier values; a click in step one only gets here with a timber picked.
            if (mMdiParent.D3DModelCache.boxCollection.Count > 0)
            {
                mPurlinID = mMdiParent.D3DModelCache.boxCollection[0].mTreeID;
                FormularCut formular = new FormularCut(mProjectTree, mPurlinID, ePageTypes.Page_Mdi);
                mRefPlane = formular.GetPlaneXZ(0.0);
            }
            mStep = 2;
            ShowCurrendStatus();
        }
        /// <summary>
        /// Only changes the step and the status; the click that leads here has already stored the
        /// start point in mSelPoint1.
        /// </summary>
        void SetStepThree()
        {
            mStep = 3;
            ShowCurrendStatus();
        }
        public override void ShowCurrendStatus()
        {
            mMdiParent.SetStatusBarText_Function(mTextFunction);
            string strDo = getStepText(mStep) + mTextStepExt;
            if (strDo.Length > 0)
                mMdiParent.SetStatusBarText_ToDo(strDo);
        }
        #region events
        /// <summary>
        /// Steps two and three preview the same running point on mRefPlane, so the user sees where
        /// the start and end will land. Step one highlights the element under the cursor.
        /// </summary>
        public override void OnContainerMouseMove(object sender, MouseEventArgs e)
        {
            if (mDlgOpen==true) return;
            base.OnContainerMouseMove(sender, e);
            try
            {
                MDIParent mdi = Mdi;
                mChildView = (ChildViewBase)sender;
                if (mChildView == null)
                    return;

                if (!mChildView.IsBeingDragged && mMouseButtonRigth == false)
                {
                    switch (mStep)
                    {
                        case 1:
                            mdi.view.ClearBoxes();
                            mdi.view.ClearRunningObjs();
                            if (mCurrentTreeID >= 0)
                            {
                                mMdiParent.view.SetBoxElement(mCurrentTreeID);
                            }
                            mdi.view.RefreshBoxes();
                            break;
                        case 2:
                        case 3:
                            mdi.view.ClearBoxes();
                            mdi.view.ClearRunningObjs();
                            Place_RunningPoint(mRefPlane);
                            mdi.view.RefreshBoxes();
                            break;
                    }
                }
            }
            catch (Exception Ex)
            {
                Globals.AddError(Ex);
            }
        }
        public override void OnContainerClick(object sender, System.EventArgs e)
        {
            if (mDlgOpen == true)
                return;
            try
            {
                mChildView = (ChildViewBase)sender;
                if (mChildView == null)
                    return;

                if ((mChildView.IsBeingDragged == false) && (mMouseButtonRigth == true))
                {//Abbrechen
                    // Because mStep is decremented first, each case names the step being returned
                    // to. A right click in step three re-enters step two, in step two it goes back
                    // to selection, and in step one it leaves through SetOneCommandBack.
                    switch (--mStep)
                    {
                        case 0:
                            Mdi.view.ClearBoxes();
                            Mdi.view.ClearRunningObjs();
                            Mdi.view.RefreshRunnings();
                            Mdi.view.RefreshBoxes();
                            Mdi.SetOneCommandBack(mChildView);
                            return;
                        case 1:
                            SetStepOne();
                            return;
                        case 2:
                            SetStepTwo();
                            return;
                        case 3:
                            SetStepThree();
                            return;
                    }
                }
                if (mChildView.IsBeingDragged == true)
                    return;
                switch (mStep)
                {
                    case 1:
                        // Without a picked box the click is ignored and the command stays in step
                        // one.
                        if (mMdiParent.D3DModelCache.boxCollection.Count > 0)
                            SetStepTwo();
                        break;
                    case 2:
                        VecXYZ erkVec = new VecXYZ();

                        mSelPoint1 = new VecXYZ();
                        // Reads the point under the cursor on mRefPlane into mSelPoint1; only the
                        // point is kept, and erkVec stays local.
                        Get_RunningCursorPointsOnPlane(mRefPlane, ref erkVec, ref mSelPoint1);
                        mSelPoint1 = mSelPoint1 * 100; //m 2 cm
                        SetStepThree();
                        break;
                    case 3:
                        VecXYZ erkVec2 = new VecXYZ();

                        mSelPoint2 = new VecXYZ();
                        Get_RunningCursorPointsOnPlane(mRefPlane, ref erkVec2, ref mSelPoint2);
                        // Both points are in centimetres when the dialog gets them; for example, a
                        // start at 2.0 m along x and an end at 6.5 m become 200 and 650.
                        mSelPoint2 = mSelPoint2 * 100; //m 2 cm
                        CoordinateTimberCreating();
                        break;
                }
            }
            catch (Exception Ex)
            {
                Globals.AddError(Ex);
            }
        }
        /// <summary>
        /// Makes the timber the current tree node; if that fails, the command restarts at selection
        /// without opening the dialog.
        /// </summary>
        void CoordinateTimberCreating()
        {
            try
            {
                if (!mProjectTree.NODE_SetAsCurrent(mPurlinID))
                {
                    SetStepOne();
                    return;
                }

                BeamsForPurlinDlg dlg = new BeamsForPurlinDlg(mMdiParent, mPurlinID, mSelPoint1, mSelPoint2);
                dlg.FormClosed += new FormClosedEventHandler(dlg_FormClosed);
                dlg.TopMost = true;
                // Show is non-modal, so the method returns at once, and the flags set next keep
                // the view inactive until dlg_FormClosed clears them.
                dlg.Show();
                mDlgOpen = true;
                mMdiParent.mIsChildviewEscapeKeyAllowed = false;
                mMdiParent.SetWhatBarEnable(false, true);
            }
            catch (Exception Ex)
            {
                Globals.AddError(Ex);
            }
        }
        /// <summary>
        /// Re-enables the bar and the escape key, then restarts at step one for a new timber.
        /// </summary>
        void dlg_FormClosed(object sender, FormClosedEventArgs e)
        {
            mDlgOpen = false;
            mMdiParent.SetWhatBarEnable(true, true);
            mMdiParent.mIsChildviewEscapeKeyAllowed = true;
            SetStepOne();
        }
        #endregion
    }
}
