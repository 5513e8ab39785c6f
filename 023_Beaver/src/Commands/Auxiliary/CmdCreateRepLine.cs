/*
 * Builds a 2D auxiliary line parallel or perpendicular to a model edge picked in the view, with
 * clicks advancing mStep. The hovered edge gives the direction mV, and the click gives the origin
 * mP0, both mapped through mMatrix; for a perpendicular line, SetStep2 turns these into a crossing
 * segment. ShowParamDlg then asks for the offset while RefreshPreview1 shifts the preview along
 * the unit normal mN, and an infinite line is finished there. A finite line continues with start
 * and end points tied to the line through mP along mV, after which ShowParamDlg2 and
 * RefreshPreview2 set its length.
 */
using System;
using BeaverDll;
using BeaverDll.View2D;
using BeaverDll.Common;
using Beaver.Forms;

namespace Beaver.Commands.Auxiliary
{
    /// <summary>
    /// Linienbeschreibung parallel oder senkrecht zu einer gegebenen Kante
    /// </summary>
    public class CmdCreateRepLine : CmdCreateLine2D
    {
        /// <summary>
        /// Edge direction in view coordinates; SetStep2 rotates it by 90° for a perpendicular line.
        /// </summary>
        private VecXY mV;
        /// <summary>
        /// Unit normal of mV, flipped toward the side of the clicked point; the offset is applied
        /// along it.
        /// </summary>
        private VecXY mN;
        /// <summary>
        /// Start of the reference segment: the edge origin, or for a perpendicular line the point
        /// SetStep2 derives from it.
        /// </summary>
        private VecXY mP0;
        /// <summary>
        /// Midpoint of the reference segment while the offset is set, where the distance marker
        /// starts. It then becomes a point on the chosen line, used to tie the start and end
        /// points.
        /// </summary>
        private VecXY mP;
        private bool mbParallel;
        public CmdCreateRepLine(MDIParent parent, bool bParallel, bool bFinite)
            : base(parent, bFinite)
        {
            if (bParallel)
                mTextFunction = parent.StrMan.FindStringByKey("Draw_Line_Para");
            else
                mTextFunction = parent.StrMan.FindStringByKey("Draw_Line_Plumb");
            mTextStep1 = parent.StrMan.FindStringByKey("Kante-Sel");
            mTextStep2 = parent.StrMan.sel.Abst_Sel;
            mTextStep3 = parent.StrMan.com.Start_Pt_Set;
            mTextStep4 = parent.StrMan.com.End_Pt_Set;
            mbParallel = bParallel;
            this.SetStep1();
        }
        #region ChildViewerEvents
        public override void OnContainerClick(object sender, EventArgs e)
        {
            try
            {
                if (mMouseButtonMiddle) return;
                if (mMouseButtonRigth)
                {
                    switch (--mStep)
                    {
                        case 0:
                            ResetCommand();
                            break;
                        case 1:
                            this.ShowCurrendStatus();
                            break;
                        case 2:
                            this.ShowCurrendStatus();
                            break;
                        case 3:
                            this.ShowCurrendStatus();
                            break;
                    }
                }
                else
                {
                    switch (++mStep)
                    {
                        case 2:
                            // A click with no edge under the cursor keeps the command in step 1.
                            if (mCurrentModelEdge != null)
                            {
                                mP0 = mMatrix.MultPoint2(mCurrentModelEdge.Org);
                                this.SetStep2();
                            }
                            else mStep = 1;
                            break;
                        case 3:
                            ShowParamDlg();
                            break;
                        case 4:
                            // Before the end point is taken, the start point goes through
                            // VecXY.SounderPoint against the line through mP along mV.
                            mP1 = VecXY.SounderPoint(mP1, mP, mP + mV);
                            this.ShowCurrendStatus();
                            break;
                        case 5:
                            ShowParamDlg2();
                            break;
                    }
                }
            }
            catch (Exception E)
            {
                Globals.AddError(E);
            }
        }
        public override void OnContainerMouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                base.OnContainerMouseMove(sender, e);
                if (mChildView.IsBeingDragged || mMouseButtonRigth) return;
                mChildView.ClearRunningObjs();
                switch (mStep)
                {
                    case 1:
                        if (mCurrentModelEdge != null)
                        {
                            this.GetRunningPoint1();
                            mV = mMatrix.MultVec2(mCurrentModelEdge.Dir);
                            if (mP1 != null)
                            {
                                // The preview is a segment as long as the edge, running from mP1 -
                                // 0.5·mV to mP1 + 0.5·mV, so it is centred on the cursor.
                                mP2 = new VecXY(mP1.X + mV.X * 0.5, mP1.Y + mV.Y * 0.5);
                                mChildView.graphics2D.theRunningObjs.Add(new Line2D(mP2 - mV, mP2));
                            }
                        }
                        break;
                    case 2:
                        this.GetRunningPoint1();
                        if (mP1 != null)
                        {
                            // Same centred preview, but mV may now be the direction rotated by
                            // SetStep2.
                            mP2 = new VecXY(mP1.X + mV.X * 0.5, mP1.Y + mV.Y * 0.5);
                            mChildView.graphics2D.theRunningObjs.Add(new Line2D(mP2 - mV, mP2));
                        }
                        break;
                    case 3:
                        this.GetRunningPoint1();
                        break;
                    case 4:
                        GetRunningPoint2();
                        if (mP2 != null)
                        {
                            mP2 = VecXY.SounderPoint(mP2, mP, mP + mV);
                            mChildView.graphics2D.theRunningObjs.Add(new Line2D(null, mChildView.graphics2D.mDrawFormats.mList[0], mP1, mP2));
                        }
                        break;
                }
                mChildView.RefreshRunnings();
            }
            catch (Exception E)
            {
                Globals.AddError(E);
            }
        }
        public override void RefreshPreview1(double dis)
        {
            // In step 5 the length dialog is open, so the value is a length and goes to
            // RefreshPreview2.
            if (mStep == 5)
            {
                this.RefreshPreview2(dis);
                return;
            }
            try
            {
                Line2D lLine = (Line2D)mChildView.graphics2D.theRunningObjs[mChildView.graphics2D.theRunningObjs.Count - 1];
                // The offset, divided by masure, moves the reference segment along mN: with mN
                // (0,1) and an offset of 2, mP1 lies two units from mP0.
                VecXY rV = mN * (dis / mGraphic.masure);
                mP1 = mP0 + rV;
                mP2 = mP1 + mV;
                lLine.mP1 = mP1;
                lLine.mP2 = mP2;
                // The running objects are rebuilt with only this line plus a new distance marker
                // from mP, so markers from earlier calls do not pile up.
                mChildView.graphics2D.theRunningObjs.Clear();
                mChildView.graphics2D.theRunningObjs.Add(lLine);
                this.AddRunningDistObj(mP, mP + rV, false);
                mChildView.RefreshRunnings();
            }
            catch (Exception E)
            {
                Globals.AddError(E);
            }
        }
        public override void RefreshPreview2(double dis)
        {
            try
            {
                dis /= mGraphic.mMasure;
                if (dis < 0.00005) return;
                // ShowParamDlg2 has cut the running list down to one entry, so index 0 is the
                // preview line.
                Line2D lLine = (Line2D)mChildView.graphics2D.theRunningObjs[0];
                double f = dis / mP1.GetDistanceTo(mP2);
                // Keeps the direction mP1→mP2, measured from the line's own start, but sets the
                // length to dis.
                lLine.mP2 = new VecXY(lLine.mP1.X + (mP2.X - mP1.X) * f, lLine.mP1.Y + (mP2.Y - mP1.Y) * f);
                mChildView.RefreshRunnings();
            }
            catch (Exception E)
            {
                Globals.AddError(E);
            }
        }
        private void SetStep2()
        {
            if (!mbParallel)
            {
                // For a perpendicular line, the base moves to the other edge end, mP0 + mV, when
                // the click lies more than half the edge length from the origin. mV is then
                // rotated by 90° and mP0 moved back by half of it. For example, origin (0,0),
                // direction (4,0) and click (3,1) give a distance of about 3.16, which exceeds 2,
                // so the segment runs from (4,-2) to (4,2).
                if (mP0.GetDistanceTo(mP1) > mV.Length() * 0.5)
                    mP0 += mV;
                mV = new VecXY(-mV.Y, mV.X);
                mP0.X -= mV.X * 0.5;
                mP0.Y -= mV.Y * 0.5;
            }
            this.ShowCurrendStatus();
        }
        private void ShowParamDlg()
        {
            double angle = 0.0;
            mP = new VecXY(mP0.X + 0.5 * mV.X, mP0.Y + 0.5 * mV.Y);
            mN = new VecXY(mV.Y, -mV.X);
            mN.Normalize();
            double dis;
            // The returned point P and the value written into angle come from
            // VecXY.GetSounderPoint; angle is then used as the offset length.
            VecXY P = VecXY.GetSounderPoint(mP0, mP0 + mV, mP1, out dis, ref angle);
            // Flips mN so it points from P toward the clicked point mP1.
            if (VecXY.Dot(mN, mP1 - P) < 0.0) mN *= -1.0;
            VecXY V = mN * angle;
            mChildView.ClearRunningObjs();
            mChildView.graphics2D.theRunningObjs.Add(new Line2D(null, mChildView.graphics2D.mDrawFormats.mList[0], mP0 + V, new VecXY(mP0.X + mV.X + V.X, mP0.Y + mV.Y + V.Y)));
            if (Math.Abs(angle) > 0.000001)
                this.AddRunningDistObj(mP, mP + V, false);
            mChildView.RefreshRunnings();
            // The dialog starts at the offset multiplied by masure and by 100.
            AuxLineParaDlg lDlg = new AuxLineParaDlg(this, angle * mGraphic.masure * 100.0, null, true);
            if (mbFinite)
            {
                lDlg.SetCancelButtonText(mMdiParent.StrMan.genRL.Fertig);
                lDlg.ButtonCancelResult = System.Windows.Forms.DialogResult.None;
            }
            lDlg.ShowDialog();
            if (lDlg.isOK)
            {
                if (mbFinite)
                {
                    // Copies mP1 into mP as the point on the chosen line that steps 3 and 4 tie
                    // their points to.
                    mP = new VecXY(mP1);
                    this.ShowCurrendStatus();
                }
                else
                {
                    mChildView.ClearRunningObjs();
                    mP1 = ComputeInfiniteLinePoints();
                    mChildView.graphics2D.theRunningObjs.Add(new InfiniteLine2D(null, mChildView.graphics2D.mDrawFormats.mList[0], mP1, mP2));
                    this.FinishCommand(2);
                }
            }
            else if (lDlg.canceled)
            {
                // A cancelled offset returns to step 2, where the segment preview follows the
                // cursor again.
                mStep = 2;
                ShowCurrendStatus();
            }
            else this.FinishCommand(2);
        }
        private void ShowParamDlg2()
        {
            double dist = mP1.GetDistanceTo(mP2) * 100.0;
            // Below 0.005 after scaling by 100, the segment counts as empty and the command
            // restarts.
            if (dist < 0.005)
            {
                SetStep1();
                return;
            }
            // Removes all but the last running object (the preview line), so RefreshPreview2 finds
            // it at index 0.
            while (mChildView.graphics2D.theRunningObjs.Count > 1)
                mChildView.graphics2D.theRunningObjs.RemoveAt(0);
            AuxLineParaDlg lDlg = new AuxLineParaDlg(this, dist * mGraphic.mMasure, mMdiParent.StrMan.FindStringByKey("Laenge"), true);
            lDlg.ShowDialog();
            if (lDlg.isOK) this.FinishCommand(2);
            else
            {
                // Cancelling the length returns to step 3 to pick the start point again.
                mStep = 3;
                ShowCurrendStatus();
            }
        }

        #endregion
    }
}
