/*
 * Drives interactive wall insertion. A start point is captured on the reference plane mNullPlane,
 * an end point is tracked while the mouse moves, and a box preview of the default wall from
 * WallPropertiesDlg is drawn into the model cache. That default wall is then handed to the plug-in
 * manager. The members share mNullPlane, mPoint1, mPoint2, the placement codes and the static
 * mDefaultRot and mIsWall. Calls run in order: start point, end point, preview, then InsertWall.
 * GetAxisFromWorldPoints turns a picked segment into a wall axis shifted sideways by the placement
 * codes and optionally raised.
 */
using BeaverDll;
using BeaverDll.Common;
using BeaverDll.View3D.XModel;
using System;
using System.Drawing;
using System.Windows.Forms;
using Beaver.Forms.Wall;
using VelveRix.IHrbWall;

namespace Beaver.Commands.Wall
{
    public class CmdHowInsertWallBase : CmdHowBase
    {
        /// <summary>
        /// Plane that cursor positions are projected onto. It is set in the constructor, replaced
        /// by Calc_RunningStartPoint when no reference plane is used, and its normal may be flipped
        /// by Place_RunningPlane.
        /// </summary>
        protected EqPlane mNullPlane;
        /// <summary>
        /// Copy of the raw cursor world point taken when the start point was captured on the plane;
        /// mPoint1 holds the projected point instead.
        /// </summary>
        protected VecXYZ mPlacePoint1;
        protected VecXYZ RealPoint;
        public VecXYZ mPoint2;
        /// <summary>
        /// Reference edge, direction and edge point filled by Place_RunningReferenceEdgeInPlane.
        /// Calc_RunningParaEdge reads mRefEdge and mSounderOnEdge and writes mRefDir.
        /// </summary>
        protected EqRay mRefEdge;
        protected VecXYZ mRefDir;
        protected VecXYZ mSounderOnEdge;
        /// <summary>
        /// Unsigned distance from the projected mouse point to the plane through the reference
        /// edge, written by Calc_RunningParaEdge.
        /// </summary>
        protected double mDistanceToEdge;
        public VecXYZ mPoint1;

        /// <summary>
        /// Placement codes read by the static GetAxisFromWorldPoints: 1 shifts the end by minus
        /// half the width, 2 by plus half the width (minus the full width while mIsWall is set),
        /// and any other value leaves it on the drawn line.
        /// </summary>
        public int mPlacePosStart = 2;
        public int mPlacePosEnd = 2;
        /// <summary>
        /// Chooses the vertical offset in GetAxisFromWorldPoints: 1 gives none, 2 gives plus half
        /// the height, and any other value gives minus half the height.
        /// </summary>
        protected int mPlacePosHeight = 2;
        /// <summary>
        /// Rotation in radians, shared by all instances because it is static; Canting accumulates
        /// into it and OnContainerKeyUp uses it for the redraw.
        /// </summary>
        public static double mDefaultRot = 0.0;
        /// <summary>
        /// Static, so setting it in one command changes how code 2 is shifted for every caller of
        /// the static GetAxisFromWorldPoints.
        /// </summary>
        protected static bool mIsWall = false;        
        /// <summary>
        /// When false, Calc_RunningParaEdge still computes the parallel line but draws neither its
        /// arrow nor the red line.
        /// </summary>
        protected bool mbPaintArrowObj = true;

        /// <summary>
        /// Exceptions while setting up are logged through Globals.AddError rather than thrown, so
        /// the command can exist with mNullPlane still null.
        /// </summary>
        public CmdHowInsertWallBase(CmdMdiBase parentCmd) : base(parentCmd)
        {
            try
            {
                mPlacePosStart = 2;
                mPlacePosEnd = 2;
                mPlacePosHeight = 2;
                mNullPlane = GetRefplaneGlobalInMeter87();
            }
            catch (Exception Ex)
            {
                Globals.AddError(Ex);
            }
        }

        /// <summary>
        /// Makes sure display filter group 3 contains entries 41000 and 41010 and is shown. If
        /// either entry is missing, both are added again. The toolbar and solid model are refreshed
        /// only when one of these steps actually changed the filter, which avoids a redraw when
        /// walls are already visible.
        /// </summary>
        public static void ShowWalls(MDIParent mdi)
        {
            if (mdi.ActiveChildViewBase.mDisplayFilter != null)
            {
                bool bChanged = false;
                if (!mdi.ActiveChildViewBase.mDisplayFilter.Find(3,41000) || 
                    !mdi.ActiveChildViewBase.mDisplayFilter.Find(3,41010))
                {
                    mdi.ActiveChildViewBase.mDisplayFilter.AddFilter(3, 41000);
                    mdi.ActiveChildViewBase.mDisplayFilter.AddFilter(3, 41010);
                    bChanged = true;
                }
                if (!mdi.ActiveChildViewBase.mDisplayFilter.GetShow(3))
                {
                    mdi.ActiveChildViewBase.mDisplayFilter.SetShow(3,true,41000);
                    mdi.ActiveChildViewBase.mDisplayFilter.SetShow(3, true, 41010);
                    bChanged = true;
                }
                if (bChanged)
                {
                    mdi.SetButtons();
                    mdi.view.UpdateSolidModel(false);
                }
            }
        }

        /// <summary>
        /// Converts degrees to radians and adds them to the static mDefaultRot. Only the upper
        /// bound is checked. For example, four calls with 90 give π/2, π and 3π/2, and the fourth
        /// reaches 6.2832, which exceeds the limit and resets to 0. Negative totals are left as
        /// they are.
        /// </summary>
        public void Canting(double dAngleGRAD)
        { 
            mDefaultRot += dAngleGRAD* Math.PI/180;

            if (mDefaultRot > 6.280043714525997)
            {
                mDefaultRot = 0.0;
            }
        }

        /// <summary>
        /// Removes the context menus the command installed before the base class performs its own
        /// leave handling.
        /// </summary>
        public override void OnSendLeaveCommand(CmdMdiBase newCommand) {
            mMdiParent.ContextMenuStrip = null;
            mMdiParent.ContextMenu = null;
            base.OnSendLeaveCommand(newCommand);
        }

        /// <summary>
        /// After the base overload updates mNullPlane, it takes the point one view-direction step
        /// from the plane origin. If the plane's DistanceToPoint for that point is above 1e-5, the
        /// normal is reversed.
        /// </summary>
        protected void Place_RunningPlane() {
            Place_RunningPlane(ref mNullPlane);
            if (mChildView != null) {
                VecXYZ cursor1 = mNullPlane.P + mChildView.viewRay.Dir;
                if (mNullPlane.DistanceToPoint(cursor1) > 0.00001) {
                    mNullPlane.N = mNullPlane.N * -1;
                }
            }
        }

        /// <summary>
        /// Draws a blue cross at the raw cursor point, a red cross at the projected start point
        /// mPoint1, and an arrow between them. mPoint1 must already be set by
        /// Calc_RunningStartPoint.
        /// </summary>
        protected void Place_RunningStartPoint(VecXYZ RealPoint) {
            try {
                AddRuningCursorObj(RealPoint, Color.Blue);
                AddRuningCursorObj(mPoint1, Color.Red);
                AddRunningArrowObj(RealPoint, mPoint1);
            }
            catch (Exception Ex) {
                Globals.AddError(Ex);
            }
        }

        /// <summary>
        /// With UseRefPlane, the cursor is projected onto the existing mNullPlane and nothing
        /// changes if projection fails or yields no point. Without it, the raw cursor point becomes
        /// the start and a new mNullPlane is built through it, with the normalized view direction
        /// as normal. The ref parameter, not the RealPoint field, receives the cursor point.
        /// </summary>
        protected virtual void Calc_RunningStartPoint(bool UseRefPlane, ref VecXYZ RealPoint) {
            try {
                VecXYZ MouseOrigin = null;

                if (UseRefPlane) {
                    if (mNullPlane != null) {
                        if (Get_RunningCursorPointsOnPlane(ref RealPoint, ref MouseOrigin) == false) {
                            return;
                        }

                        if (MouseOrigin != null) {
                            mPoint1 = new VecXYZ(MouseOrigin);
                            mPlacePoint1 = new VecXYZ(RealPoint);
                        }
                    }
                }
                else {
                    Get_RunningCursorPoint(ref RealPoint);
                    if (RealPoint != null) {
                        mNullPlane = new EqPlane(RealPoint, VecXYZ.Normalize(mChildView.viewRay.Dir));
                        mPoint1 = new VecXYZ(RealPoint);
                        mPlacePoint1 = new VecXYZ(RealPoint);
                    }
                }
            }
            catch (Exception Ex) {
                Globals.AddError(Ex);
            }
        }

        /// <summary>
        /// RealPoint is cleared first, so callers see null whenever no cursor point is found.
        /// mPoint2 keeps its previous value when every lookup fails. In ortho mode without a
        /// parallel constraint, the projected point itself is aligned with TransformOrtho, so
        /// mPoint2 and MouseOrigin refer to the same object.
        /// </summary>
        protected void Calc_RunningEndPoint(bool UseRefPlane,
                                        ref VecXYZ RealPoint,
                                        bool IsParaToEqRay,
                                        EqRay Ray) {
            try {
                VecXYZ MouseOrigin = null;
                RealPoint = null;

                if (UseRefPlane) {
                    if (Get_RunningCursorPointsOnPlane(ref RealPoint, ref MouseOrigin) == false) {
                        return;
                    }
                    if (MouseOrigin != null) {
                        if (CmdMdiBase.mMoveOrtho && !IsParaToEqRay) {
                            mPoint2 = MouseOrigin;
                            mPoint2.TransformOrtho(mNullPlane);
                        }
                        else {
                            mPoint2 = SetSecondPoint(MouseOrigin, IsParaToEqRay, Ray);
                        }
                    }
                }
                else {
                    // Without a reference plane, the cursor point is tried first. If there is
                    // none, the view ray is intersected with mNullPlane as a fallback.
                    Get_RunningCursorPoint(ref MouseOrigin);
                    if (MouseOrigin != null) {
                        mPoint2 = SetSecondPoint(MouseOrigin, IsParaToEqRay, Ray);
                    }
                    else {
                        MouseOrigin = mChildView.viewRay.InterSection(mNullPlane);
                        if (MouseOrigin != null) {
                            mPoint2 = SetSecondPoint(MouseOrigin, IsParaToEqRay, Ray);
                        }
                    }
                }
            }
            catch (Exception Ex) {
                Globals.AddError(Ex);
            }
        }

        /// <summary>
        /// Returns null for a null point. It returns EqRay.SounderPoint of the point on Ray only
        /// when the parallel flag is set and a ray is given, and otherwise a new copy of the point,
        /// so the caller never shares the input object in that branch.
        /// </summary>
        public VecXYZ SetSecondPoint(VecXYZ Point2,
                                     bool IsParaToEqRay,
                                     EqRay Ray) {
            try {
                VecXYZ Ret = null;

                if (Point2 != null) {
                    if (IsParaToEqRay && Ray != null) {
                        Ret = EqRay.SounderPoint(Ray, Point2);
                    }
                    else {
                        Ret = new VecXYZ(Point2);
                    }
                }
                return Ret;
            }
            catch (Exception Ex) {
                Globals.AddError(Ex);
                return null;
            }
        }

        /// <summary>
        /// Does nothing until an end point exists. Otherwise it draws the wall boxes from mPoint1
        /// to mPoint2, then the red end cross and the start-to-end arrow. The blue cursor cross and
        /// its arrow are added only when a cursor point is known.
        /// </summary>
        protected void Place_RunningWall(VecXYZ RealPoint, double XRot, EqPlane WorkingPlane) {
            if (mPoint2 != null) {
                Place_RunningWall(mPoint1, mPoint2, XRot, WorkingPlane);
                if (RealPoint != null) {
                    AddRunningArrowObj(RealPoint, mPoint2);
                    AddRuningCursorObj(RealPoint, Color.Blue);
                }
                AddRuningCursorObj(mPoint2, Color.Red);
                AddRunningArrowObj(mPoint1, mPoint2);
            }
        }

        /// <summary>
        /// Builds one preview box per layer of the default wall, which is created on first use.
        /// Wall values are scaled by 0.01 into plane units, and CreateComponent scales by 100 on
        /// the way back. Segments shorter than 1e-4 draw nothing.
        /// </summary>
        protected void Place_RunningWall(VecXYZ p1, VecXYZ p2, double XRot, EqPlane WorkingPlane) {
            try {
                if (p1.GetDistanceTo(p2) < 0.0001) {
                    return;
                }

                if (WallPropertiesDlg.mDefaultWall == null) {
                    WallPropertiesDlg.InitDefaultwall(mMdiParent);
                }

                double Width = WallPropertiesDlg.mDefaultWall.WallWidth;
                double Height = WallPropertiesDlg.mDefaultWall.WallHight;

                EqRay testRay = new EqRay(true, p1, p2);
                EqRay BaseAxis = GetAxisFromWorldPoints(testRay, XRot, Width * 0.01, Height * 0.01, WorkingPlane);
                double Length = BaseAxis.Dir.Length();
                double BoxPosY = Width * 0.005;

                int layer_cnt = WallPropertiesDlg.mDefaultWall.layers.GetCount();

                for (int i = 0; i < layer_cnt; i++) {
                    ILayerParamObj layerth = WallPropertiesDlg.mDefaultWall.layers.GetItem(i);
                    // Each layer moves sideways from the axis by half the wall width, minus half
                    // its own thickness, minus its offset. For example, width 30, thickness 10 and
                    // offset 0 give 0.15 - 0.05 - 0 = 0.10.
                    EqRay CtAxis = EqRay.MoveParallelXY(BaseAxis.Org, BaseAxis.Dir, BoxPosY - layerth.LayerThick * 0.005 - layerth.LayerOffset * 0.01);
                    // The box origin is raised by half of LayerStartZ plus half of LayerHight,
                    // each in scaled units. The box height below is Height - LayerStartZ +
                    // LayerHight, so height 250 with both zero gives a 2.5 high box at Z + 0.
                    CtAxis.Org.Z += layerth.LayerStartZ * 0.005;
                    CtAxis.Org.Z += layerth.LayerHight * 0.005;
                    // Orientation is the rotation about X by XRot combined with the frame that
                    // FromTwoPoints builds along the shifted layer axis.
                    Matrix43 svdMatrix = Matrix43.RotationX(Math.Cos(XRot), Math.Sin(XRot)) *
                                            Matrix43.FromTwoPoints(CtAxis.Org, CtAxis.NewP2);
                    MBaseObj newAddSelectionObj = null;
                    newAddSelectionObj = SolidTesselObj.CreateSelectionSolid(svdMatrix,
                                                                             Length,
                                                                             layerth.LayerThick * 0.01,
                                                                             (Height - layerth.LayerStartZ + layerth.LayerHight) * 0.01);
                    if (newAddSelectionObj != null) {
                        // Boxes are tagged as running-wall preview items with material 0 before
                        // they enter the shared box collection.
                        newAddSelectionObj.mBoxTyp = eBoxTypes.runningWall;
                        newAddSelectionObj.mMaterialItem =0;
                        mMdiParent.D3DModelCache.boxCollection.Add(newAddSelectionObj);
                    }
                }
            }
            catch (Exception Ex) {
                Globals.AddError(Ex);
            }
        }

        /// <summary>
        /// Single-box variant that uses the given width and height directly, with no 0.01 scaling
        /// and no layer split. Segments shorter than 1e-4 are ignored.
        /// </summary>
        protected void Place_RunningWall(VecXYZ p1, VecXYZ p2, double Width, double Height, double XRot, EqPlane WorkingPlane) {
            try {
                if (p1.GetDistanceTo(p2) < 0.0001) {
                    return;
                }
                EqRay testRay = new EqRay(true, p1, p2);

                EqRay BaseAxis = GetAxisFromWorldPoints(testRay, XRot, Width, Height, WorkingPlane);

                double Length = BaseAxis.Dir.Length();

                Matrix43 svdMatrix = Matrix43.RotationX(Math.Cos(XRot),Math.Sin(XRot))*
                                        Matrix43.FromTwoPoints(BaseAxis.Org,BaseAxis.NewP2);

                MBaseObj newAddSelectionObj = null;
                newAddSelectionObj = SolidTesselObj.CreateSelectionSolid(svdMatrix, Length, Width, Height);
                if (newAddSelectionObj != null) {
                    newAddSelectionObj.mBoxTyp = eBoxTypes.runningWall;                
                    newAddSelectionObj.mMaterialItem = 0;
                    mMdiParent.D3DModelCache.boxCollection.Add(newAddSelectionObj);
                }
            }
            catch (Exception Ex) {
                Globals.AddError(Ex);
            }
        }

        /// <summary>
        /// Shortcut that always projects onto mNullPlane.
        /// </summary>
        protected bool Get_RunningCursorPointsOnPlane(ref VecXYZ CursorWorld, ref VecXYZ DesPoint) {
            return Get_RunningCursorPointsOnPlane(mNullPlane, ref CursorWorld, ref DesPoint);
        }

        /// <summary>
        /// Returns the wall axis for a picked segment, shifted by the placement codes, offset
        /// vertically according to mPlacePosHeight and rotated by rotX. It returns null after
        /// logging if anything throws. With the constructor default mPlacePosHeight of 2, the
        /// offset is plus half the height.
        /// </summary>
        public EqRay GetAxisFromWorldPoints(EqRay DisplaySegment, double rotX, double Width, double Height ,EqPlane WorkingPlane) {
            try {                
                Matrix43 WPlane = Matrix43.Init();
                EqRay kj = null;
                double ZOffset=-Height*0.5;

                switch(mPlacePosHeight){
                    case 1:
                        ZOffset=0.0;
                        break;
                    case 2:
                        ZOffset=Height*0.5;
                        break;
                }   


                if (WorkingPlane != null) {
                    EqRay aa = GetAxisFromWorldPoints(WPlane, DisplaySegment, mPlacePosStart, mPlacePosEnd, Width, 0);
                    VecXYZ aap1 = aa.NewP1;
                    VecXYZ aap2 = aa.NewP2;
                    VecXYZ bbp1 = new VecXYZ();
                    VecXYZ bbp2 = new VecXYZ();
                    VecXYZ VecZ = new VecXYZ(0.0, 0.0, 1.0);
                    VecXYZ cc1 = VecXYZ.IntersectionLinePlane(aap1, aap1 + VecZ, WorkingPlane.P, WorkingPlane.N);
                    VecXYZ cc2 = VecXYZ.IntersectionLinePlane(aap2, aap2 + VecZ, WorkingPlane.P, WorkingPlane.N);

                    if (cc1 != null && cc2 != null) {
                        bbp1 = cc1 - aap1;
                        bbp2 = cc2 - aap2;
                    }

                    EqRay KJ=GetAxisFromWorldPoints(  WPlane, DisplaySegment, mPlacePosStart, mPlacePosEnd, Width, 0-Height*0.5 );

                    VecXYZ disp1 = KJ.NewP1;
                    VecXYZ disp2 = KJ.NewP2;

                    disp1.Z += bbp1.Z;
                    disp2.Z += bbp2.Z;

                    VecXY r = new VecXY(disp2.X - disp1.X, disp2.Y - disp1.Y);

                    double len = r.Length();
                    if (len > 0.000001 && cc1 != null && cc2 != null) {
                        double sin = r.X / len;
                        double cos = r.Y / len;

                        VecXYZ shift = new VecXYZ(0.5 * Width * -cos, 0.5 * Width * sin, 0);

                        VecXYZ dsp_copy = new VecXYZ(disp1 + shift);

                        cc1 = VecXYZ.IntersectionLinePlane(disp1, disp1 + VecZ, WorkingPlane.P, WorkingPlane.N);
                        cc2 = VecXYZ.IntersectionLinePlane(dsp_copy, dsp_copy + VecZ, WorkingPlane.P, WorkingPlane.N);
                        double tmp = cc2.Z - cc1.Z;
                        disp1.Z -= Math.Abs(tmp);
                        disp2.Z -= Math.Abs(tmp);
                    }

                    kj = new EqRay(true, disp1, disp2);

                    // Builds the working plane's frame matrix, so the static overload measures the
                    // segment inside that plane and maps the result back to world coordinates.
                    WPlane = Matrix43.Invert(EqPlane.GetMatrixInvers(WorkingPlane));

                    kj = GetAxisFromWorldPoints(WPlane, DisplaySegment, mPlacePosStart, mPlacePosEnd, Width, ZOffset);
                }
                else {
                    kj = GetAxisFromWorldPoints(WPlane, DisplaySegment, mPlacePosStart, mPlacePosEnd, Width, ZOffset);
                }

                // Rotations below 1e-4 radians are skipped. Otherwise a rotation about X is
                // conjugated with the frame built from the display segment, so the axis turns
                // about the segment line instead of about the world origin.
                if (Math.Abs(rotX) > 0.0001) {
                    Matrix43 zuroll = Matrix43.FromTwoPoints(DisplaySegment.Org, DisplaySegment.NewP2);
                    Matrix43 nzuroll = Matrix43.Invert(zuroll);
                    nzuroll *= Matrix43.RotationX(Math.Cos(rotX), Math.Sin(rotX));
                    nzuroll *= zuroll;
                    kj = EqRay.TransCoordinates(kj, nzuroll);
                }

                return kj;
            }
            catch (Exception Ex) {
                Globals.AddError(Ex);
                return null;
            }
        }

        /// <summary>
        /// Maps the segment into working-plane coordinates, shifts each end sideways by the width
        /// according to its placement code, optionally lifts it by ZOffset in the axis's own frame,
        /// and maps it back. Begin and end codes are read independently.
        /// </summary>
        public static EqRay GetAxisFromWorldPoints(Matrix43 WorkingPlaneMatrix, EqRay DisplaySegment, int lPlacePosBegin,
                                                    int lPlacePosEnd, double dWidth, double ZOffset) {
            try {
                Matrix43 WorkingPlaneMatrixInv = Matrix43.Invert(WorkingPlaneMatrix);

                EqRay ElementInWorkingPlane = new EqRay(true, WorkingPlaneMatrixInv.MultPoint(DisplaySegment.Org),
                                                                WorkingPlaneMatrixInv.MultPoint(DisplaySegment.NewP2));
                double ShiftBeginPt = 0.0;
                double ShiftEndPt = 0.0;
                // The shift for code 2 is plus half the width, but minus the full width while
                // mIsWall is set by SetWallPoints.
                double CoorOfFormXYCntSt = dWidth * 0.5;
                if (mIsWall)
                    CoorOfFormXYCntSt = -dWidth;

                switch (lPlacePosBegin) {
                    case 1:	//inside
                        ShiftBeginPt = -dWidth / 2.0;
                        break;
                    case 2: //form xy cnt
                        ShiftBeginPt = CoorOfFormXYCntSt;
                        break;
                    default: //axe
                        ShiftBeginPt = 0.0;
                        break;
                }

                switch (lPlacePosEnd) {
                    case 1:	//inside
                        ShiftEndPt = -dWidth / 2.0;
                        break;
                    case 2: //form xy cnt
                        ShiftEndPt = CoorOfFormXYCntSt;
                        break;
                    default: //axe
                        ShiftEndPt = 0.0;
                        break;
                }
                // Segments with no XY extent (zero length or vertical) are returned as they were
                // mapped into the working plane, without shifts or offset.
                double ElementLength = ElementInWorkingPlane.Dir.LengthXY();
                if (ElementLength < 0.000001)
                {
                    return EqRay.Clone(ElementInWorkingPlane);
                }
                // When the codes differ, the two ends shift by different amounts and RotY is the
                // angle of that difference over the length. For example, codes 1 and 2 with width
                // 0.3 and length 3 give ShiftDiv 0.3/3 = 0.1 and RotY = asin 0.1 ≈ 0.1002. Ratios
                // with magnitude 1 or more are capped at π/2.
                double RotY = 0.0;
                if (lPlacePosBegin != lPlacePosEnd) {
                    double ShiftDiv = (ShiftEndPt - ShiftBeginPt) / ElementLength;
                    if (Math.Abs(ShiftDiv) < 1) {
                        RotY = Math.Asin(ShiftDiv);
                    }
                    else {
                        RotY = Math.PI / 2.0;
                    }
                }
                else {
                    RotY = 0.0;
                }
                // RotZ is the segment's heading in the plane. The shift vectors are built in the
                // segment's local frame and turned by the heading matrix, so they stay
                // perpendicular to the segment. With RotY 0 and equal codes, both ends move by the
                // same vector and the axis stays parallel.
                double RotZ = Math.Atan2(ElementInWorkingPlane.Dir.Y, ElementInWorkingPlane.Dir.X);
                Matrix43 ZRotMatrix = Matrix43.RotationZ(Math.Cos(-RotZ), Math.Sin(-RotZ));
                double CosRotY = Math.Cos(RotY);
                double SinRotY = Math.Sin(RotY);
                VecXYZ NewOrgVec = new VecXYZ(ShiftBeginPt * -SinRotY,
                                    ShiftBeginPt * CosRotY, 0.0);
                VecXYZ NewNewP2Vec = new VecXYZ(-ShiftEndPt * -SinRotY,
                                    -ShiftEndPt * CosRotY, 0.0);

                NewOrgVec = ZRotMatrix.MultNormalNotNormalize(NewOrgVec);
                NewNewP2Vec = ZRotMatrix.MultNormalNotNormalize(NewNewP2Vec);


                // The start is moved by plus its vector and the end by minus a vector built with
                // negated signs, so both ends move to the same side.
                VecXYZ NewOrg = ElementInWorkingPlane.Org + NewOrgVec;
                VecXYZ NewNewP2 = ElementInWorkingPlane.NewP2 - NewNewP2Vec;
                // Offsets of 0.001 or less are ignored. Larger ones translate along the local Z of
                // the frame through the shifted ends, using the same conjugation as the rotation
                // above.
                if (Math.Abs(ZOffset) > 0.001) {
                    Matrix43 m2 = Matrix43.FromTwoPoints(NewOrg, NewNewP2);

                    Matrix43 m2inv = Matrix43.Invert(m2);
                    Matrix43 m2zofs = Matrix43.Translation(0.0, 0.0, ZOffset);
                    Matrix43 m21 = m2inv * m2zofs * m2;

                    NewOrg = m21.MultPoint(NewOrg);
                    NewNewP2 = m21.MultPoint(NewNewP2);
                }
                return new EqRay(true, WorkingPlaneMatrix.MultPoint(NewOrg),
                                        WorkingPlaneMatrix.MultPoint(NewNewP2));
            }
            catch (Exception Ex) {
                Globals.AddError(Ex);
                return null;
            }
        }

        /// <summary>
        /// Creates the real wall from the default wall settings, ignoring rotation. The axis is
        /// moved sideways by half the scaled width. The end points are scaled by 100 back to wall
        /// units with Z forced to 0 and stored on the shared default wall itself. mDefaultWall must
        /// already exist, because this method reads it without creating it.
        /// </summary>
        protected void CreateComponent(EqPlane WorkingPlane)
        {
            try
            {
                double Width = WallPropertiesDlg.mDefaultWall.WallWidth;
                double Height = WallPropertiesDlg.mDefaultWall.WallHight;

                EqRay testRay = new EqRay(true, mPoint1, mPoint2);
                EqRay BaseAxis = GetAxisFromWorldPoints(testRay, 0.0, Width * 0.01, Height * 0.01, WorkingPlane);

                double BoxPosY = Width * 0.005;

                EqRay CtAxis = EqRay.MoveParallelXY(BaseAxis.Org, BaseAxis.Dir, BoxPosY);

                // The name is read before creation and written back afterwards, so any change made
                // to it during CreateHRBWall does not stay on the default wall.
                string wallnamesave = WallPropertiesDlg.mDefaultWall.WallName;

                IHrbWall m_cCurrentComponent = WallPropertiesDlg.mDefaultWall;
                VecXYZ first = CtAxis.Org * 100;
                VecXYZ next = CtAxis.NewP2 * 100;
                m_cCurrentComponent.NewStartAndEndPoint(first.X, first.Y, 0,
                                                    next.X, next.Y, 0);
                mMdiParent.PlugInMan.CreateHRBWall(m_cCurrentComponent);
                WallPropertiesDlg.mDefaultWall.WallName = wallnamesave;
            }
            catch(Exception Ex)
            {
                Globals.AddError(Ex);
            }
        }

        /// <summary>
        /// Sets mIsWall and advances each placement code one step (0→1, 1→2, 2→0). SetBackPoints
        /// performs the inverse step, so calling one after the other restores the codes. Values
        /// outside 0 to 2 are left unchanged.
        /// </summary>
        protected void SetWallPoints() {
            mIsWall = true;
            switch (mPlacePosStart) {
                case 0:
                    mPlacePosStart = 1;
                    break;
                case 1:
                    mPlacePosStart = 2;
                    break;
                case 2:
                    mPlacePosStart = 0;
                    break;
            }
            switch (mPlacePosEnd) {
                case 0:
                    mPlacePosEnd = 1;
                    break;
                case 1:
                    mPlacePosEnd = 2;
                    break;
                case 2:
                    mPlacePosEnd = 0;
                    break;
            }
        }

        /// <summary>
        /// Clears mIsWall and moves each code one step back (0→2, 1→0, 2→1), undoing SetWallPoints.
        /// </summary>
        public void SetBackPoints() {
            mIsWall = false;
            switch (mPlacePosStart) {
                case 0:
                    mPlacePosStart = 2;
                    break;
                case 1:
                    mPlacePosStart = 0;
                    break;
                case 2:
                    mPlacePosStart = 1;
                    break;
            }
            switch (mPlacePosEnd) {
                case 0:
                    mPlacePosEnd = 2;
                    break;
                case 1:
                    mPlacePosEnd = 0;
                    break;
                case 2:
                    mPlacePosEnd = 1;
                    break;
            }
        }

        /// <summary>
        /// Clears and refreshes the preview boxes and running objects before creating the wall.
        /// CreateComponent logs its own exceptions, so this returns false only when the view calls
        /// throw.
        /// </summary>
        protected bool InsertWall(EqPlane WorkingPlane)
        {
            try
            {
                Mdi.view.ClearBoxes();
                Mdi.view.ClearRunningObjs();
                Mdi.view.RefreshBoxes();
                Mdi.view.RefreshRunnings();
                CreateComponent(WorkingPlane);                
                return true;
            }
            catch (Exception Ex)
            {
                Globals.AddError(Ex);
                return false;
            }
        }

        /// <summary>
        /// Derives a rotation about the axis from the reference plane normal, using a third point
        /// one normal step past the axis end. Axes shorter than 0.001 give 0. The result is p.X -
        /// π/2 - π, and a null result from CalcRotations gives -π. For example, p.X = π/2 yields
        /// -π.
        /// </summary>
        protected double GetXRotation(EqRay Axis, EqPlane RefPlane)
        {
            try
            {
                double Ret = 0.0;
                VecXYZ p1 = Axis.NewP1;
                VecXYZ p2 = Axis.NewP2;
                VecXYZ p3 = p2+RefPlane.N;

                if(p1.GetDistanceTo(p2) < 0.001)
                {
                    return Ret;
                }   
             
                VecXYZ p = VecXYZ.CalcRotations(p1,p2,p3,false);

                if(p!=null)
                {
                    Ret = p.X-Math.PI/2;
                }

                Ret -= Math.PI;

                return Ret;
            }
            catch(Exception Ex)
            {
                Globals.AddError(Ex);
                return 0.0;
            }
        }

        /// <summary>
        /// Previews a wall one unit long from mPoint1 along the axis direction, together with the
        /// start cursor marks. The caller's Axis.Dir is normalized in place.
        /// </summary>
        public virtual void ShowPreviewWallOneMeter(EqRay Axis, VecXYZ RealPoint, double XRot) {
            try {
                MDIParent m = Mdi;
                m.view.ClearBoxes();
                m.view.ClearRunningObjs();
                Place_RunningStartPoint(RealPoint);

                VecXYZ p1 = mPoint1;
                Axis.Dir.Normalize();
                Place_RunningWall(p1, p1 + Axis.Dir, XRot, mNullPlane);


                m.view.RefreshBoxes();
            }
            catch (Exception Ex) {
                Globals.AddError(Ex);
            }
        }

        /// <summary>
        /// Clears the preview and draws the wall boxes and an arrow from the axis origin to its end
        /// on mNullPlane.
        /// </summary>
        public virtual void ShowPreviewWall(EqRay Axis, double XRot) {
            try {
                MDIParent m = Mdi;
                m.view.ClearBoxes();
                m.view.ClearRunningObjs();
                VecXYZ p2 = Axis.NewP2;

                Place_RunningWall(Axis.Org, p2, XRot, mNullPlane);
                AddRunningArrowObj(Axis.Org, p2);

                m.view.RefreshBoxes();
            }
            catch (Exception Ex) {
                Globals.AddError(Ex);
            }
        }

        /// <summary>
        /// Ignores the intersection point and returns a new ray built from the current model edge's
        /// origin and direction, or null when no edge is active.
        /// </summary>
        protected override  EqRay ClippEdge(VecXYZ InterPoint)
        {
            if(mCurrentModelEdge == null)
            {
                return null;                
            }

            return new EqRay(false,mCurrentModelEdge.Org,mCurrentModelEdge.Dir); 
        }

        /// <summary>
        /// Fills mRefEdge, mRefDir and mSounderOnEdge from the edge under the cursor in mNullPlane.
        /// Calc_RunningParaEdge depends on these fields.
        /// </summary>
        protected  void Place_RunningReferenceEdgeInPlane(){
            try{
                Set_RunningReferenceEdgeInPlane(true,mNullPlane,ref mRefEdge,ref mRefDir,
                                                ref mSounderOnEdge);
            }
            catch(Exception Ex){
                Globals.AddError(Ex);
            }
        }
        
        /// <summary>
        /// Get and set both copy, so callers never share the mPoint1 object.
        /// </summary>
        public VecXYZ StartP 
        {
            get 
            {
                return new VecXYZ(mPoint1);
            }
            set 
            {
                mPoint1 = new VecXYZ(value);
            }
        }

        /// <summary>
        /// Copies in both directions, like StartP, for mPoint2.
        /// </summary>
        public VecXYZ EndP {
            get {
                return new VecXYZ(mPoint2);
            }
            set {
                mPoint2 = new VecXYZ(value);
            }
        }

        /// <summary>
        /// Shows the function text, and shows the step hint with mTextStepExt appended only when
        /// the step text is non-empty.
        /// </summary>
        public override void ShowCurrendStatus() {
            mMdiParent.SetStatusBarText_Function(mTextFunction);
            string txt = getStepText(mStep);
            if (txt.Length > 0) {
                mMdiParent.SetStatusBarText_ToDo(txt + mTextStepExt);
            }
        }   

        /// <summary>
        /// Active only in step 2 with Ctrl held. Ctrl+Q cycles the start code 0→1→2→0, Ctrl+W
        /// cycles it and copies it to the end, and Ctrl+E cycles only the end code. For example,
        /// start 2 with Ctrl+W gives start 0 and end 0. Any other key returns without redrawing.
        /// The end point is then recomputed on the plane without a parallel constraint, and the
        /// wall is redrawn with mDefaultRot and no working plane.
        /// </summary>
        public override void OnContainerKeyUp(object sender, KeyEventArgs e)
        {
            try {
                if (e.Control && mStep == 2) {
                    if (e.KeyCode == Keys.Q || e.KeyCode == Keys.W) {
                        mPlacePosStart++;
                        if (mPlacePosStart > 2) {
                            mPlacePosStart = 0;
                        }
                        if (e.KeyCode == Keys.W) {
                            mPlacePosEnd = mPlacePosStart;
                        }
                    }
                    else if (e.KeyCode == Keys.E) {
                        mPlacePosEnd++;
                        if (mPlacePosEnd > 2) {
                            mPlacePosEnd = 0;
                        }
                    }
                    else {
                        return;
                    }
                    MDIParent m = Mdi;
                    m.view.ClearBoxes();
                    m.view.ClearRunningObjs();
                    VecXYZ tmppt2 = null;
                    Calc_RunningEndPoint(true, ref tmppt2, false, mRefEdge);
                    Place_RunningWall(tmppt2, mDefaultRot, null);
                    
                    m.view.RefreshBoxes();
                }
            }
            catch (Exception Ex) {
                Globals.AddError(Ex);
            }

        }

        /// <summary>
        /// Places a line parallel to mRefEdge through the projected mouse point. It needs
        /// mNullPlane and mRefEdge. When the cursor has no projected point, only a red cross at the
        /// raw cursor is drawn.
        /// </summary>
        protected virtual void Calc_RunningParaEdge() {
            try {
                MDIParent m = Mdi;

                if(mNullPlane == null) {
                    return;
                }
                VecXYZ MouseOrigin = null;
                VecXYZ MouseCursor = null;
                if (!Get_RunningCursorPointsOnPlane(ref MouseCursor, ref MouseOrigin)) {
                    return;
                }
                if (MouseOrigin == null) {
                    if (MouseCursor != null) {
                        CrossObj o = new CrossObj(MouseCursor);
                        if (o != null) {
                            o.color = Color.Red;
                            m.D3DModelCache.runningCollection.Add(o);
                        }
                    }
                    return;
                }

                // The offset from the edge point to the mouse becomes the translation applied to
                // both edge ends. The edge plane contains the edge and the plane normal, because
                // its normal is the cross product of the two. mNullPlane.N is normalized in place
                // here.
                VecXYZ SounderOnEdge = EqRay.SounderPoint(mRefEdge, MouseOrigin);

                VecXYZ DistanceVec = MouseOrigin - SounderOnEdge;
                mNullPlane.N.Normalize();
                VecXYZ refedgedir = new VecXYZ(mRefEdge.Dir);
                refedgedir.Normalize();
                EqPlane edgeplane = new EqPlane(SounderOnEdge, VecXYZ.Cross(mNullPlane.N, refedgedir));

                mDistanceToEdge = Math.Abs(edgeplane.DistanceToPoint(MouseOrigin));

                if (mbPaintArrowObj) {
                    AddRunningArrowObj(mSounderOnEdge, mSounderOnEdge + DistanceVec);
                }
                mPoint1 = mRefEdge.Org + DistanceVec;
                mPoint2 = mRefEdge.NewP2 + DistanceVec;
                // When the mouse lies on the edge (offset 1e-4 or less), the edge plane's normal
                // replaces the undefined offset direction.
                if (DistanceVec.Length() > 0.0001) {
                    mRefDir = VecXYZ.Normalize(DistanceVec);
                }
                else {
                    mRefDir = new VecXYZ(edgeplane.N);
                }
                if (mbPaintArrowObj) {
                    CmdMdiBase.AddRunningLine(mMdiParent, mPoint1, mPoint2, Color.Red);
                }
                if (MouseCursor != null) {
                    CrossObj o = new CrossObj(MouseCursor);
                    if (o != null) {
                        o.color = Color.Red;
                        m.D3DModelCache.runningCollection.Add(o);
                    }
                }
            }
            catch (Exception Ex) {
                Globals.AddError(Ex);
            }

        }

        /// <summary>
        /// Draws an arc of radius dRadius as line segments in the local XY plane of matrix,
        /// starting at local (dRadius, 0, 0). The step target is π/18 (10 degrees). For example,
        /// π/4 gives (int)4.5 + 1 = 5 segments of 9 degrees each.
        /// </summary>
        public void CreateArcObjs(Matrix43 matrix, double dRadius, double dAngle, Color col, MObjCollection collection) {

            double InterpolationAngleStep = Math.PI / 18.0;
            double InvInterpolationAngleStep = 1.0 / InterpolationAngleStep;

            // Angles larger than a full turn are reduced by whole turns while keeping their sign.
            // For example, 7 radians gives nn = (int)1.11 = 1 and leaves 7 - 6.283 ≈ 0.717.
            if (Math.Abs(dAngle) > Math.PI * 2.0) {
                int nn = (int)(0.5 * Math.Abs(dAngle) / Math.PI);
                dAngle = (Math.Abs(dAngle) - nn * Math.PI * 2.0) * Math.Sign(dAngle);
            }

            int numPointsTotal = (int)(Math.Abs(dAngle) * InvInterpolationAngleStep) + 1;

            double incAngle = dAngle / numPointsTotal;
            double freePt = incAngle;

            // Arcs whose per-segment angle is one degree or less add no lines at all.
            if (Math.Abs(incAngle) > Math.PI / 180.0) {
                VecXYZ LastP1 = matrix.MultPoint(new VecXYZ(dRadius, 0, 0));
                VecXYZ AktP1 = null;
                for (int ii = 0; ii < numPointsTotal; ii++) {
                    AktP1 = matrix.MultPoint(new VecXYZ(dRadius * Math.Cos(freePt), dRadius * Math.Sin(freePt), 0));
                    Line3DObj newLine3D = new Line3DObj(LastP1, AktP1, col);
                    if (newLine3D != null) {
                        collection.Add(newLine3D);
                    }

                    LastP1 = AktP1;
                    freePt += incAngle;
                }
            }
        }
    }
}
