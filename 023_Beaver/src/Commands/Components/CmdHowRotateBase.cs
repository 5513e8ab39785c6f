/*
 * Holds the shared state and plane math for the rotate commands. InitRotations derives
 * mMatTargetPlane from mRefPlane, mHandlePoint and mPlaceRefPoint; the angle of mP3 in that plane
 * gives mAngle, and a Z rotation by mAngle gives mMatSrcPlane. InitRotations has to succeed before
 * the other methods run, because they read those matrices; faults are logged through
 * Globals.AddError rather than thrown.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Beaver.Forms;
using Beaver.Commands.Auxiliary;

using BeaverDll.Common;
using BeaverDll.View3D.XModel;

namespace Beaver.Commands.Components
{
    /// <summary>
    /// Rotate
    /// </summary>
    public class CmdHowRotateBase : CmdHowMoveBase
    {
        #region properties
        protected VecXYZ mCursorWorld;
        protected double mAngle;
        protected double mBaseAngle;
        /// <summary>
        /// The target point of the rotation, created non-null so that previews can measure from it
        /// before any pick.
        /// </summary>
        protected VecXYZ mP3 = new VecXYZ();

        #endregion
        #region constructor ----------------------------------------------                                                                    
        /// <summary> constructor </summary>
        public CmdHowRotateBase(CmdMdiBase parentCmd)
            : base(parentCmd)
        {

        }
        #endregion

        #region rotate stuff
        /// <summary> InitRotations</summary>        
        protected virtual bool InitRotations()
        {
            try
            {
                mMatTargetPlaneInv = CmdHowAuxLineAngle.ComputeMatrixInvers(this.mRefPlane, mHandlePoint, mPlaceRefPoint);
                if (mMatTargetPlaneInv != null)
                {
                    mMatTargetPlane = Matrix43.Invert(mMatTargetPlaneInv);
                    // The source frame starts equal to the target frame, meaning no rotation yet.
                    mMatSrcPlane = Matrix43.Clone(mMatTargetPlane);
                    return true;
                }
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
            return false;
        }

        protected virtual void SetCurrendRotate()
        {
            try
            {
                // mMatSrcPlane becomes the target frame turned about its local Z by mAngle
                // radians.
                Matrix43 rot = Matrix43.RotationZ(Math.Cos(mAngle), Math.Sin(mAngle));
                mMatSrcPlane = rot * mMatTargetPlane;
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
        }

        protected virtual void SetCurrentBaseAngle()
        {
            try
            {
                VecXYZ vn = mHandlePoint + mRefPlane.N;
                VecXYZ vRot = VecXYZ.CalcRotations(mHandlePoint, vn, mPlaceRefPoint, false);
                // Stores the negated X rotation between the axis and the reference point as the
                // offset between global and local angles.
                mBaseAngle = -vRot.X;
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
        }

        protected virtual void SetCurrendRotateAngle()
        {
            try
            {
                VecXYZ p = mMatTargetPlaneInv.MultPoint(mP3);
                // The angle of mP3 in the plane's local XY, in (-PI, PI]; local (0, 1) gives PI/2
                // and (-1, 0) gives PI.
                mAngle = Math.Atan2(p.Y, p.X);
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        public override void Preview_Arc(double dAngleGRAD)
        {
            try
            {

                Mdi.view.ClearBoxes();
                Mdi.view.ClearRunningObjs();

                AddRunningArrowObj(this.mHandlePoint, this.mPlaceRefPoint);

                double dAngle = dAngleGRAD * Math.PI / 180;
                // The arm length comes from the reference point, unlike the axis version, which
                // keeps the length of mP3.
                double dist = mHandlePoint.GetDistanceTo(mPlaceRefPoint);
                this.mP3 = this.mMatTargetPlane.MultPoint(Math.Cos(dAngle) * dist, Math.Sin(dAngle) * dist, 0.0);

                AddRunningArrowObj(this.mHandlePoint, this.mP3);



                CreateArc(dAngle, Mdi.D3DModelCache.runningCollection);

                this.SetCurrendRotateAngle();
                this.SetCurrendRotate();

                this.Place_RunningObjs();

                Mdi.view.RefreshBoxes();
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
        }

        protected void CreateArc(double dAngle, MObjCollection collection)
        {
            // The arc radius is half the arm length; for points 2 apart the radius is 1.
            double r = 0.5 * mHandlePoint.GetDistanceTo(mPlaceRefPoint);
            CmdHowAuxLineAngle.CreateArcObjs(mMatTargetPlane, r, dAngle, Color.Blue, collection);
        }



        protected void Place_RunningArc(double angle)
        {
            try
            {
                CreateArc(angle, mMdiParent.D3DModelCache.runningCollection);
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
        }

        #endregion
    }
}
