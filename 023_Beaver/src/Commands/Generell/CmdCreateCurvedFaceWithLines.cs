/*
 * Variant of the curved-face command in which each polyline lies on a horizontal plane at a height
 * the user enters. Step one takes a clicked point, shows its height in AuxLineParaDlg and builds
 * mRefPlane from the answer; step two projects the cursor onto that plane and appends the
 * projected point on each click. Right clicks in step two open the base menu with a New line item,
 * while right clicks in step one remove the last finished polyline or leave the command.
 */
using System;
using System.Windows.Forms;
using BeaverDll.Common;

using static BeaverDll.Common.Globals;

namespace Beaver.Commands.Generell
{
    class CmdCreateCurvedFaceWithLines : CmdCreateCurvedFace
    {
        /// <summary>
        /// Horizontal plane the current polyline is drawn on; null in step one.
        /// </summary>
        private EqPlane mRefPlane;
        
        internal CmdCreateCurvedFaceWithLines(MDIParent parent, string cmdText) : base(parent, cmdText)
        {
            mTextFunction = cmdText;
            mTextStep1 = mMdiParent.StrMan.FindStringByKey("HoehenQuoteSel");
            mTextStep2 = mMdiParent.StrMan.FindStringByKey("GetPoint") + mMdiParent.StrMan.FindStringByKey("CLICK-Best-SelNext");
            // The base constructor already ran this override with the base prompt; calling it
            // again shows the height prompt set above.
            SetStepOne();           
        }
        protected override void SetStepOne()
        {
            base.SetStepOne();
            mRefPlane = null;
            // Cleared so DrawPoints does not end the rubber band at a point projected onto a
            // dropped plane.
            mSelPoint1 = null;
        }
        private void SetStepTwo()
        {
            mWorldPoint = null;
            mStep = 2;
            ShowCurrendStatus();
        }
        public override void OnContainerMouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                base.OnContainerMouseMove(sender, e);
                if (mChildView.IsBeingDragged == true)
                    return;

                mWorldPoint = new VecXYZ();
                if (mStep == 1)
                    Get_RunningCursorPoint(ref mWorldPoint);
                else if (mStep == 2)
                {
                    // Both are reset before projecting so no point from an earlier move is kept;
                    // the projected point goes to mSelPoint1, which DrawPoints uses as the
                    // rubber-band end.
                    mWorldPoint = null;
                    mSelPoint1 = null;
                    Get_RunningCursorPointsOnPlane(mRefPlane, ref mWorldPoint, ref mSelPoint1);
                }
                
                DrawPoints();
            }
            catch (Exception ex) { Globals.AddError(ex); }
        }
        public override void OnContainerClick(object sender, EventArgs e)
        {
            try
            {
                base.OnContainerClick(sender, e);                

                if (mMouseButtonRigth == true)
                {
                    if (mStep == 1)
                    {
                        // With no finished polyline the right click leaves the command; otherwise
                        // it removes the last finished polyline and stays in step one.
                        if (mLines == null || mLines.Count == 0)
                        {
                            mMdiParent.view.ClearBoxes();
                            mMdiParent.view.ClearRunningObjs();
                            mMdiParent.view.RefreshRunnings();
                            mMdiParent.view.RefreshBoxes();
                            mMdiParent.SetOneCommandBack(mChildView);
                            return;
                        }
                        else if (mLines.Count != 0)
                            mLines.RemoveAt(mLines.Count - 1);                            
                    }
                    else if (mPoints != null && mPoints.Count != 0)
                        ShowContextMenu(true);
                    else
                        SetStepOne();
                    return;
                }

                if (mStep == 1)
                {
                    if (mWorldPoint == null)
                        return;

                    // The dialog shows the clicked height scaled by 100, so Z 1.25 appears as 125.
                    Beaver.Forms.AuxLineParaDlg dlg = new Forms.AuxLineParaDlg(this, mWorldPoint.Z * 100.0, mMdiParent.StrMan.FindStringByKey("HoehenQuote"), true);
                    dlg.ShowDialog();
                    if (dlg.canceled == true)
                    {
                        SetStepOne();
                        return;
                    }
                    // The answer is scaled back by 0.01 into a plane with normal (0, 0, 1);
                    // entering 150 gives a plane at Z 1.5.
                    mRefPlane = new EqPlane(0.0, 0.0, dlg.mDistance * 0.01, 0.0, 0.0, 1.0);
                    SetStepTwo();
                }
                else if (mStep == 2)
                {
                    if (mPoints == null)
                        mPoints = new System.Collections.Generic.List<VecXYZ>();
                    // Only projected points are stored; if the last move gave no projection, the
                    // click adds nothing.
                    if (mSelPoint1 != null)
                        mPoints.Add(mSelPoint1);
                }
            }
            catch (Exception ex) { Globals.AddError(ex); }
        }           
    }
}
