/*
 * Rotates the selected box objects of the 2D view about a picked pivot by the angle between two
 * rays from it. Clicks advance mStep through the pivot, a reference point and an angle point, and
 * the reference ray's angle is stored in mAngle. Mouse moves preview the rotation relative to that
 * ray, and the fourth click opens AuxLineAngleDlg, which previews edited angles through
 * Preview_Arc. Confirming replaces each original with its rotated clone under one undo entry.
 */
namespace Beaver.Commands
{
    using BeaverDll.Common;
    using BeaverDll.View2D;
    using Beaver;
    using Beaver.Forms;
    using Beaver.Undo;
    using System;
    using System.Windows.Forms;

    public class CmdRotateObject2D : CmdCreateObj2D
    {
        VecXY mP0;
        /// <summary>
        /// Angle of the reference ray mP1 to mP2 in radians, 0 to 2π, fixed on the third click.
        /// </summary>
        double mAngle;

        public CmdRotateObject2D(MDIParent parent) 
            : base(parent)
        {
            mTextFunction = mMdiParent.StrMan.genRL.Drehen;
            mTextStep1 = mMdiParent.StrMan.sel.Dreh_Pt_Sel;
            mTextStep2 = mMdiParent.StrMan.sel.Pt2_Grd_Lin;
            mTextStep3 = mMdiParent.StrMan.sel.Pt3_Wi;
            ShowCurrendStatus();
        }

        public override void OnContainerClick(object sender, EventArgs e)
        {
            try
            {
                if (mMouseButtonMiddle == true)
                    return;

                if (mMouseButtonRigth == true)
                    switch (--mStep)
                    {
                        case 0:
                            ResetCommand();
                            break;

                        case 1:
                            ShowCurrendStatus();
                            break;

                        case 2:
                            ShowCurrendStatus();
                            break;
                    }
                else
                    switch (++mStep)
                    {
                        case 2:
                            ShowCurrendStatus();
                            break;

                        case 3:
                            // mP2 is still the reference point here, so its ray becomes the zero
                            // for all later angles.
                            mAngle = ComputeAngle();
                            ShowCurrendStatus();
                            break;

                        case 4:
                            ShowParamDlg();
                            break;
                    }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        public override void OnContainerMouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                if (mChildView.IsBeingDragged == true || mMouseButtonRigth == true)
                    return;

                base.OnContainerMouseMove(sender, e);

                mChildView.ClearRunningObjs();
                switch (mStep)
                {
                    case 1:
                        GetRunningPoint1();
                        break;

                    case 2:
                        GetRunningPoint2();
                        if (mP2 != null)
                            mChildView.graphics2D.theRunningObjs.Add(new Line2D(mP1, mP2));
                        break;

                    case 3:
                        // Step 3: the rotation is the cursor ray's angle minus the reference
                        // angle, previewed live.
                        GetRunningPoint2();
                        if (mP2 != null)
                            RotateObjects(0, true);
                        break;
                }

                mChildView.RefreshRunnings();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        protected override void FinishCommand(int iStep)
        {
            try
            {
                // Leading entries are removed so exactly one rotated clone per box object is left,
                // in box order.
                int cnt = mChildView.graphics2D.theRunningObjs.Count - mChildView.graphics2D.TheBoxObjs.Count;
                while (cnt-- != 0)
                    mChildView.graphics2D.theRunningObjs.RemoveAt(0);

                UndoBaseObj uBase = new UndoBaseObj();
                Obj2D o;
                int i = 0;
                // Each original is swapped for the clone at the same index and recorded as a
                // Replace in the undo entry.
                foreach (Obj2D obj in mChildView.graphics2D.TheBoxObjs)
                {
                    o = mChildView.graphics2D.theRunningObjs[i++];
                    uBase.AddPartial(new UndoObj2D(obj, eUndoTyp.Replace, o, mChildView.graphics2D.thePartialObjs.Replace(obj, o)));
                    mChildView.graphics2D.thePartialObjs.Replace(obj, o);
                }

                mMdiParent.AddUndo(uBase);
                mMdiParent.currentWhatbar.Whatbar_Click();
                mChildView.Repaint2D();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        public override void Preview_Arc(double angle)
        {
            try
            {
                mChildView.ClearRunningObjs();
                // Dialog angles are in degrees.
                RotateObjects(angle * Math.PI / 180, false);
                mChildView.RefreshRunnings();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        void ShowParamDlg()
        {
            try
            {
                // Angle in degrees between the reference ray and the current ray, wrapped to 0 to
                // 360; a reference of 350 and a cursor at 10 give -340, then 20.
                double ang = (ComputeAngle() - mAngle) / Math.PI * 180;
                if (ang < 0)
                    ang += 360;

                AuxLineAngleDlg f = new AuxLineAngleDlg(this, ang);
                f.ShowDialog(mMdiParent.ActiveChild);
                if (f.isOK == true)
                    FinishCommand(0);
                else
                    mStep = 1;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        void RotateObjects(double angle, bool bComputeAngle)
        {
            if (bComputeAngle == true)
                angle = ComputeAngle() - mAngle;
            if (angle < 0)
                angle += 2 * Math.PI;
            Matrix32 m;

            double sinus = Math.Sin(angle);
            double cosinus = Math.Cos(angle);
            // Rotation about mP1; the translation terms keep the pivot fixed.
            m = new Matrix32(cosinus, sinus, -sinus, cosinus,
                             mP1.X * (1 - cosinus) + sinus * mP1.Y,
                             mP1.Y * (1 - cosinus) - sinus * mP1.X);


            // Clones are appended, so callers clear the preview list first.
            foreach (Obj2D obj in mChildView.graphics2D.TheBoxObjs)
                mChildView.graphics2D.theRunningObjs.Add(obj.GetTransformedClone(m));
        }

        double ComputeAngle()
        {
            double dis = mP1.GetDistanceTo(mP2);
            // Points closer together than 1e-5 give angle 0, so no division by a near-zero
            // distance happens.
            if (dis < 0.00001)
                return 0;
            // acos gives 0 to π from the x component; a negative y component turns it into 2π
            // minus the angle, so a ray straight down gives 3π/2.
            double angle = Math.Acos((mP2.X - mP1.X) / dis);
            if (mP2.Y - mP1.Y < 0)
                return 2 * Math.PI - angle;
            else
                return angle;
        }

    }//Class
}
