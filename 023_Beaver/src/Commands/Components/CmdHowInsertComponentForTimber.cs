/*
 * Runs a two-step command that inserts components at one point on a timber. The user first picks a
 * timber element, then clicks a point on a plane taken from that timber, and a non-modal dialog
 * opens with the timber ID and that point. Mouse moves, clicks and the dialog's close event all
 * work through mStep, mTimberID, mRefPlane and mDlgOpen. A step-one click must come before step
 * two, because SetStepTwo reads the picked box and builds the plane that later moves and clicks
 * project onto. Closing the dialog returns the command to step one.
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
    public class CmdHowInsertComponentForTimber : CmdHowBase
    {
        /// <summary>
        /// Tree ID of the picked timber, or -1 until SetStepTwo reads the first picked box.
        /// </summary>
        int mTimberID = -1;
        /// <summary>
        /// Plane from FormularCut.GetPlaneXZ(0.0) of the picked timber; cursor points in step two
        /// are taken on it.
        /// </summary>
        EqPlane mRefPlane;
        /// <summary>
        /// True while the component dialog is shown; both mouse handlers return at once, so no
        /// picking or preview runs behind the dialog.
        /// </summary>
        bool mDlgOpen = false;
        /// <summary>
        /// The step texts are set before SetStepOne, so the first status bar update already shows
        /// the selection prompt.
        /// </summary>
        internal CmdHowInsertComponentForTimber(CmdMdiBase parent, string cmdText) : base(parent)
        {
            mTextFunction = cmdText; 
            mTextStep1 = mMdiParent.StrMan.FindStringByKey("SelHoriTimber");
            mTextStep2 = mMdiParent.StrMan.com.Absetz_Pt_Klick;
            SetStepOne();
        }
        /// <summary>
        /// Resets to timber selection: it clears highlighted boxes and running previews, replaces
        /// any exclusion filter with an inclusion filter of four element types, and switches
        /// picking to box mode.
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
             new int[] { 10008, 10010, 10001,10004 });
            mStep = 1;
            mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.Box;
            ShowCurrendStatus();
        }
        void SetStepTwo()
        {
            if (mMdiParent == null)
                return;
            mMdiParent.D3DModelCache.mParameter.mPickFilter = null;
            // Switches to region picking with no type filter, because the user now points at a
            // location rather than an element.
            mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.RegionHole;
            // No picked box keeps the command in selection so no earlier timber is reused.
            if (mMdiParent.D3DModelCache.boxCollection.Count > 0)
            {
                mTimberID = mMdiParent.D3DModelCache.boxCollection[0].mTreeID;
                // When several boxes are picked, the first one decides the timber.
                FormularCut formular = new FormularCut(mProjectTree, mTimberID, ePageTypes.Page_Mdi);
                mRefPlane = formular.GetPlaneXZ(0.0);
            }
            else
            {
                SetStepOne();
                return;
            }
            mStep = 2;
            ShowCurrendStatus();
        }
        /// <summary>
        /// The to-do text is the current step's text plus mTextStepExt; when both are empty, the
        /// previous to-do text stays in the bar.
        /// </summary>
        public override void ShowCurrendStatus()
        {
            mMdiParent.SetStatusBarText_Function(mTextFunction);
            string strDo = getStepText(mStep) + mTextStepExt;
            if (strDo.Length > 0)
                mMdiParent.SetStatusBarText_ToDo(strDo);
        }
        #region events
        /// <summary>
        /// Updates the preview on each mouse move, except while the view is dragged or the right
        /// button is held. Step one highlights mCurrentTreeID when it is non-negative; step two
        /// shows the running point on mRefPlane.
        /// </summary>
        public override void OnContainerMouseMove(object sender, MouseEventArgs e)
        {
            if (mDlgOpen == true) return;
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
        /// <summary>
        /// A right click decrements mStep first. From step two it re-enters selection; from step
        /// one it clears the view and hands control back to the previous command. A left click in
        /// step one picks the timber, and in step two it opens the dialog.
        /// </summary>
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
                    }
                }
                if (mChildView.IsBeingDragged == true)
                    return;
                switch (mStep)
                {
                    case 1:
                        SetStepTwo();
                        break;
                    case 2:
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
                if (!mProjectTree.NODE_SetAsCurrent(mTimberID))
                {
                    SetStepOne();
                    return;
                }

                VecXYZ erkVec = new VecXYZ();

                mSelPoint1 = new VecXYZ();
                Get_RunningCursorPointsOnPlane(mRefPlane, ref erkVec, ref mSelPoint1);
                // For example, a cursor point (1.25, 0, 3.0) becomes (125, 0, 300).
                mSelPoint1 = mSelPoint1 * 100; //m 2 cm


                // Passes null as the second point, so the dialog gets a single insertion point.
                BeamsForPurlinDlg dlg = new BeamsForPurlinDlg(mMdiParent, mTimberID, mSelPoint1, null) ;
                dlg.FormClosed += new FormClosedEventHandler(dlg_FormClosed);
                dlg.TopMost = true;
                // Show is non-modal, so this method returns at once. mDlgOpen, the disabled escape
                // key and the disabled bar keep the view inactive until dlg_FormClosed reverses
                // them.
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
        /// Reverses the three settings made when the dialog opened, then restarts at timber
        /// selection so another timber can be handled.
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
