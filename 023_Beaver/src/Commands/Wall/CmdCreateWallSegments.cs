/*
 * Lets the user pick points in the 3D view to define a circular arc, then builds a round wall
 * along it as a chain of straight wall segments. iType chooses the pick order: 1 is centre, start,
 * end; 2 is start, end, then a centre slid along the chord's perpendicular bisector; 3 is start,
 * end and a third point on the arc. Clicks move mStep from 1 to 3, and mouse moves redraw a red
 * preview in the running collection. At step 3 a click opens a dialog for the segment count, and
 * CreateWallSegments writes the walls and an undo entry. The preview works with model values
 * scaled by 0.01, and CreateWallSegments scales them back by 100.
 */
using Beaver.Undo;
using Beaver.Forms.Wall;
using BeaverDll.Common;
using BeaverDll.View3D.XModel;
using DevComponents.DotNetBar;
using System;
using System.Drawing;
using System.Windows.Forms;
using MCppLink;
using BeaverDll.View3D;

namespace Beaver.Commands.Wall
{
    public class CmdCreateWallSegments : CmdMdiBase
    {
        /// <summary>
        /// Hint balloon shown once step 3 is reached; it is disposed and set to null on the first
        /// Tab press, so every later use checks it for null.
        /// </summary>
        BalloonTip mToolTip;
        /// <summary>
        /// mP0 is the arc centre, mP1 the start point and mP2 the end point, all at level mdNiveau
        /// in the 0.01-scaled preview units.
        /// </summary>
        VecXYZ mP0, mP1, mP2;
        /// <summary>
        /// Preview frame: origin at the centre, x axis pointing from the centre toward mP1, so
        /// local angle 0 is the start of the arc.
        /// </summary>
        Matrix43 mMatrix;
        /// <summary>
        /// Used only for type 2: a ray through the chord midpoint, perpendicular to mP1–mP2, on
        /// which the centre is constrained.
        /// </summary>
        EqRay mOrgRay;
        double mdRadius;
        double mdAngle;
        double mdNiveau;
        double mdThick;
        /// <summary>
        /// Wall offset relative to the picked arc, cycled 0, 0.5, 1 by Shift+W.
        /// </summary>
        float miMove;
        /// <summary>
        /// When set, Tab has flipped the preview to the complementary arc.
        /// </summary>
        bool mChangeSegment;
        int miType;

        public CmdCreateWallSegments(MDIParent parent, int iType)
        : base(parent)
        {
            mToolTip = new BalloonTip();
            mTextFunction = parent.StrMan.FindStringByKey("RoundWall");
            SetStepText(iType);
            ShowCurrendStatus();
            mMdiParent.D3DModelCache.mParameter.mPickTyp = BeaverDll.ePickTypes.PickGeomPoints;
            // Level of the current build section taken from its node matrix and scaled by 0.01 to
            // preview units.
            mdNiveau = mMdiParent.NcTree.NODE_GetMatrix(mMdiParent.mProject.CurrentBuildSectionID).Get43()*0.01;
            if (WallPropertiesDlg.mDefaultWall == null)
                WallPropertiesDlg.InitDefaultwall(parent);
            // If no default wall can be initialised, the constructor stops early and miType and
            // mdThick keep their default zero.
            if (WallPropertiesDlg.mDefaultWall == null)
                return;
            mdThick = WallPropertiesDlg.mDefaultWall.WallWidth * 0.01;
            miType = iType;
        }

        ~CmdCreateWallSegments()
        {
            if(mToolTip != null)
                mToolTip.Dispose();
        }

        /// <summary>
        /// Advances the pick sequence on left clicks and steps back on right clicks; leaving step 1
        /// backwards ends the command.
        /// </summary>
        public override void OnContainerClick(object sender, EventArgs e)
        {
            if (mChildView.IsBeingDragged)
                return;
            if (mMouseButtonRigth)
            {
                if (--mStep == 0)
                {
                    mMdiParent.ResetRaltaliaSurface();
                    return;
                }
            }
            else if (mStep == 1)
            {
                if (mSelPoint1 != null)
                {
                    mStep++;
                    // The picked point is forced onto the section level so every later point and
                    // the centre share one plane.
                    mSelPoint1.Z = mdNiveau;
                    if (miType == 1) mP0 = mSelPoint1;
                    else mP1 = mSelPoint1;
            }
            }
            else if (mStep == 2)
            {
                if (mSelPoint2 != null)
                {
                    mStep++;
                    if (miType == 1) mP1 = new VecXYZ(mSelPoint2.X, mSelPoint2.Y, mdNiveau);
                    else
                    {
                        mP2 = new VecXYZ(mSelPoint2.X, mSelPoint2.Y, mdNiveau);
                        // Direction (y1−y2, x2−x1) is the chord direction turned by 90°, so the
                        // ray is the perpendicular bisector of mP1–mP2, where every circle through
                        // both points has its centre.
                        if (miType == 2) mOrgRay = new EqRay(
                         (mP1.X + mP2.X) * 0.5, (mP1.Y + mP2.Y) * 0.5, mdNiveau,
                          mP1.Y - mP2.Y, mP2.X - mP1.X, 0);
                    }
                    if(mToolTip != null)
                    {
                        // The current extra prompt is stashed in mTextStep9 so the "Space_Change"
                        // hint is shown once by ShowCurrendStatus and then restored below.
                        mTextStep9 = mTextStepExt;
                        mTextStepExt = mMdiParent.StrMan.FindStringByKey("Space_Change");
                        var ctrl = mMdiParent.GetChildAtPoint(mChildView.PointToScreen(mChildView.PointToClient(new System.Drawing.Point())));
                        mToolTip.SetBalloonText(ctrl, mTextStepExt);
                        mToolTip.ShowBalloon(ctrl);
                    }
                }
            }
            else if (mStep == 3)
            {
                // For types 2 and 3, mP0 is only set by the step 3 mouse-move preview, so a click
                // before any preview does nothing.
                if (mSelPoint2 != null && mP0 != null)
                {
                    // Radius is passed back in model units (×100); the angle is in radians and
                    // unsigned, because flipping to the complementary arc makes it negative.
                    RoundWallPropertiesDlg dlg = new RoundWallPropertiesDlg(mMdiParent, this, mdRadius*100, Math.Abs(mdAngle));
                    dlg.ShowDialog();
                    if(dlg.isOK)
                    {
                        CreateWallSegments(dlg.mCount, dlg.StartHalf);
                    }
                    // The command restarts at step 1 whether the dialog was accepted or cancelled.
                    mStep = 1;
                }
            }
            ShowCurrendStatus();
            if (mToolTip != null && mStep == 3)
                mTextStepExt = mTextStep9;


        }
        /// <summary>
        /// Redraws the rubber-band preview for the current step from the cursor point.
        /// </summary>
        public override void OnContainerMouseMove(object sender, MouseEventArgs e)
        {
            if (mChildView.IsBeingDragged)
                return;
            base.OnContainerMouseMove(sender, e);
            mMdiParent.view.ClearRunningObjs();
            if (mStep == 1)
            {
                Get_RunningCursorPoint(ref mSelPoint1);
                if (mSelPoint1 != null)
                    AddRuningCursorObj(mSelPoint1, Color.Red);
            }
            else if (mStep == 2)
            {
                Get_RunningCursorPoint(ref mSelPoint2);

                if (mSelPoint2 != null)
                {
                    AddRuningCursorObj(mSelPoint2, Color.Red);
                    // Keeps the preview line flat at the level of the first point.
                    mSelPoint2.Z = mSelPoint1.Z;

                    CmdMdiBase.AddRunningCross(mMdiParent, mSelPoint1, Color.Red);
                    CmdMdiBase.AddRunningLine(mMdiParent, mSelPoint1, mSelPoint2, Color.Red);
                }
            }
            else
            {
                // A null sender means the call came from OnContainerKeyUp, so the last cursor
                // point is reused instead of read again.
                if (sender != null)
                    Get_RunningCursorPoint(ref mSelPoint2);

                if (mSelPoint2 != null)
                {
                    if (miType == 1) mP2 = mSelPoint2;
                    else if (miType == 2)
                        mP0 = VecXYZ.SounderPoint(mSelPoint2, mOrgRay.Org, mOrgRay.Dir);
                    else if (miType == 3)
                    {
                        mP0 = ComputeCenterPoint_3P(mP1, mP2, mSelPoint2);
                        // Collinear or coincident picks give no circle; the preview is left
                        // cleared for this move.
                        if (mP0 == null)
                            return;
                    }
                    VecXY mV;
                    // Returns the start direction angle and also outputs the centre→start vector
                    // and its length, used as the radius.
                    mdAngle = VecXY.ComputeLineAngle(new VecXY(mP0), new VecXY(mP1), false, out mV, out mdRadius);
                    // A near-zero radius (centre on the start point) cannot form an arc, so the
                    // command drops back to picking the second point.
                    if (mdRadius < 0.01)
                    {
                        mStep = 2;
                        ShowCurrendStatus();
                        return;
                    }
                    mdAngle = VecXY.ComputeLineAngle(new VecXY(mP0), new VecXY(mP2), false) - mdAngle;
                    // The sweep is normalised into (0, 2π]: e.g. start at 350° and end at 10°
                    // gives −340°, which becomes 20°, and a zero sweep means a full circle.
                    if (mdAngle < 0)
                        mdAngle += Math.PI * 2;
                    else if (Math.Abs(mdAngle) < 0.0001)
                        mdAngle = Math.PI * 2;
                    // Subtracting 2π·sign turns a sweep of π/2 into −3π/2, tracing the other way
                    // round the circle to the same end point.
                    if (mChangeSegment)
                        mdAngle -= 2 * Math.PI * Math.Sign(mdAngle);

                    mV.Normalize();
                    // Rows are the unit start direction, its 90° rotation and z, so local (r, 0,
                    // 0) maps onto the start point.
                    mMatrix = new Matrix43(mV.X, mV.Y, 0, -mV.Y, mV.X, 0, 0, 0, 1, mP0.X, mP0.Y, mdNiveau);
                    // About one chord per 0.2 rad, rounded with a small bias: a sweep of π/2 gives
                    // (int)(7.85 + 0.51) = 8 chords.
                    int iCount = (int)(Math.Abs(mdAngle) / 0.2 + 0.51);
                    // The two arcs are the wall faces. Each face is offset by miMove times the
                    // thickness, with the sign of the sweep in the factor, so the offset side
                    // follows the arc direction. With miMove 0.5 and thickness t the faces lie at
                    // r ± t/2.
                    CreateArcObj(mMatrix, mdRadius + mdThick*miMove*Math.Sign(mdAngle), mdAngle, iCount, false, Color.Red, mMdiParent.D3DModelCache.runningCollection);
                    CreateArcObj(mMatrix, mdRadius - mdThick * (1-miMove)* Math.Sign(mdAngle), mdAngle, iCount, false, Color.Red, mMdiParent.D3DModelCache.runningCollection);

                    AddRuningCursorObj(mSelPoint2, System.Drawing.Color.Red);

                    CmdMdiBase.AddRunningLine(mMdiParent, mP0, mP1, Color.Red);
                    CmdMdiBase.AddRunningLine(mMdiParent, mP0, mP2, Color.Red);
                }
            }
            mMdiParent.view.RefreshRunnings();
        }

        /// <summary>
        /// Only reacts at step 3: Shift+W cycles miMove through 0, 0.5 and 1, and Tab toggles the
        /// complementary arc, then the preview is redrawn.
        /// </summary>
        public override void OnContainerKeyUp(object sender, KeyEventArgs e)
        {
            if (mStep != 3)
                return;
            if(e.Shift && e.KeyCode == Keys.W)
            {
                miMove += 0.5f;
                if(miMove > 1.0)
                {
                    miMove = 0.0f;
                }
            }
            else if(e.KeyCode == Keys.Tab)
            {
                mChangeSegment = !mChangeSegment;
                if(mToolTip != null)
                {
                    mToolTip.CloseBalloon();
                    mToolTip.Dispose();
                    mToolTip = null;
                }
            }
            OnContainerMouseMove(null, null);
        }

        /// <summary>
        /// Redraws the two wall-face arcs with an explicit chord count and start-half choice
        /// instead of the automatic count used while moving the mouse.
        /// </summary>
        public void CreateRoundWallObj(int cnt, bool bStartHalf)
        {
            mMdiParent.view.ClearRunningObjs();
            CreateArcObj(mMatrix, mdRadius + mdThick * miMove * Math.Sign(mdAngle), mdAngle, cnt, bStartHalf, Color.Red, mMdiParent.D3DModelCache.runningCollection);
            CreateArcObj(mMatrix, mdRadius - mdThick * (1 - miMove) * Math.Sign(mdAngle), mdAngle, cnt, bStartHalf, Color.Red, mMdiParent.D3DModelCache.runningCollection);
            mMdiParent.view.RefreshRunnings();
        }

        /// <summary>
        /// Selects the three step prompts to match the pick order of each iType; any value other
        /// than 1 or 2 gets the three-point prompts.
        /// </summary>
        void SetStepText(int iType)
        {
            mTextStepExt = mMdiParent.StrMan.keeCom.CLICK_Wei_Zu;
            if (iType == 1)
            {
                mTextStep1 = mMdiParent.StrMan.FindStringByKey("SetCenter");
                mTextStep2 = mMdiParent.StrMan.com.Start_Pt_Set;
                mTextStep3 = mMdiParent.StrMan.com.End_Pt_Set;
            }
            else if(iType == 2)
            {
                mTextStep1 = mMdiParent.StrMan.com.Start_Pt_Set;
                mTextStep2 = mMdiParent.StrMan.com.End_Pt_Set;
                mTextStep3 = mMdiParent.StrMan.FindStringByKey("SetCenter");
            }
            else
            {
                mTextStep1 = mMdiParent.StrMan.com.Start_Pt_Set;
                mTextStep2 = mMdiParent.StrMan.com.End_Pt_Set;
                mTextStep3 = mMdiParent.StrMan.sel.Pt_Sel;
            }
        }
       
        /// <summary>
        /// Writes the walls into the model tree under a new logical client node, one wall per
        /// chord, using the default wall's properties. It takes the default wall width again, then
        /// converts the radius and centre back to model units (×100). Walls are created at z 0
        /// inside the current build section node.
        /// </summary>
        void CreateWallSegments(int cnt, bool bStartHalf)
        {
            String sName = WallPropertiesDlg.mDefaultWall.WallName;
           mdThick = WallPropertiesDlg.mDefaultWall.WallWidth * 0.01;
            // mdRadius is left in model units afterwards; the next preview move recomputes it in
            // preview units.
            mdRadius *= 100;
            Double X, Y;
            X = mP0.X*100; Y = mP0.Y*100;
            // M11 and M12 are treated as cosine and sine of the start direction: Acos gives 0..π,
            // and negating when M12 is negative recovers directions below the x axis.
            double a1 = Math.Acos(mMatrix.M11);


            if (mMatrix.M12 < 0)
                a1 = -a1;

            mMdiParent.NcTree.NODE_SetAsCurrent(mMdiParent.mProject.CurrentBuildSectionID);
            int liClient = mMdiParent.NcTree.NODE_CreateLogicalClient("Wandbogen");
            mMdiParent.NcTree.NODE_SetMachineNumber(liClient, 20001);
            mMdiParent.NcTree.NODE_SelectComponent("HRBWALL");
            XYZW M0 = null;
            XYZW M1;
            // With bStartHalf the first and last walls span half a step and cnt is reduced, giving
            // cnt + 1 walls. For example, cnt 4 over 90° gives 11.25°, three of 22.5° and 11.25°.
            double da = mdAngle / cnt;
            if (bStartHalf)
            {
                M0 = new XYZW(X + mdRadius * Math.Cos(a1), Y + mdRadius * Math.Sin(a1), 0);a1 += da * 0.5;
                M1 = new XYZW(X + mdRadius * Math.Cos(a1), Y + mdRadius * Math.Sin(a1), 0);
                WallPropertiesDlg.mDefaultWall.NewStartAndEndPoint(M0.GetX(), M0.GetY(), 0, M1.GetX(), M1.GetY(), 0);
                mMdiParent.PlugInMan.CreateHRBWall(WallPropertiesDlg.mDefaultWall, mMdiParent.NcTree, liClient, null, null, null, false, false);
                // The default wall object is reused for every segment, so its name is put back to
                // the value read on entry after each creation.
                WallPropertiesDlg.mDefaultWall.WallName = sName;
                M0 = M1;
                cnt--;
            }
            if (!bStartHalf)
            {
                M0 = new XYZW(X + mdRadius * Math.Cos(a1), Y + mdRadius * Math.Sin(a1), 0);
            }
            for (int n = 0; n != cnt; n++)
            {
                a1 += da;
                M1 = new XYZW(X + mdRadius * Math.Cos(a1), Y + mdRadius * Math.Sin(a1), 0);
                WallPropertiesDlg.mDefaultWall.NewStartAndEndPoint(M0.GetX(), M0.GetY(), 0, M1.GetX(), M1.GetY(), 0);
                mMdiParent.PlugInMan.CreateHRBWall(WallPropertiesDlg.mDefaultWall, mMdiParent.NcTree, liClient, null, null, null, false, false);
                WallPropertiesDlg.mDefaultWall.WallName = sName;
                M0 = M1;
            }
            if (bStartHalf)
            {
                a1 += da * 0.5;
                M1 = new XYZW(X + mdRadius * Math.Cos(a1), Y + mdRadius * Math.Sin(a1), 0);
                WallPropertiesDlg.mDefaultWall.NewStartAndEndPoint(M0.GetX(), M0.GetY(), 0, M1.GetX(), M1.GetY(), 0);
                mMdiParent.PlugInMan.CreateHRBWall(WallPropertiesDlg.mDefaultWall, mMdiParent.NcTree, liClient, null, null, null, false, false);
                WallPropertiesDlg.mDefaultWall.WallName = sName;
            }
            // The whole new client node is recorded as one Place undo step, so a single undo
            // removes all segments.
            UndoNcTreeObj undoNcTreeObj = new UndoNcTreeObj(mMdiParent.NcTree, eUndoTyp.Place);
            NCTreeStructW ncTreeInfo = new NCTreeStructW(false);
            ncTreeInfo.BOUGH_InsertNode(0, true, mMdiParent.NcTree, liClient);
            undoNcTreeObj.AddPartialTree(ncTreeInfo, liClient, liClient);
            if (!undoNcTreeObj.disposed)
            {
                mMdiParent.AddUndo(undoNcTreeObj);
            }
            mMdiParent.view.CreateBoughObjects87(liClient);
            mMdiParent.view.ClearRunningObjs();
            mMdiParent.view.RefreshRunnings();
            mMdiParent.view.RefreshSolidModel(false);
        }

        /// <summary>
        /// Appends cnt chords approximating an arc of radius rad from local angle 0 to ang in frame
        /// M, using the same start-half split as CreateWallSegments. A negative ang runs clockwise.
        /// </summary>
        public static void CreateArcObj(Matrix43 M, double rad, double ang, int cnt, bool bStartHalf, Color col, MObjCollection Col)
        {
            VecXYZ p0 = M.MultPoint(new VecXYZ(rad, 0, 0)), p1;
            double a1 = 0;
            double da = ang / cnt;
            if (bStartHalf)
            {
                a1 = da * 0.5;
                p1 = M.MultPoint(new VecXYZ(Math.Cos(a1)*rad, Math.Sin(a1)*rad, 0));
                Col.Add(new Line3DObj(p0, p1, col));
                p0 = p1;
                cnt--;
            }
           
            for (int n = 0; n != cnt; n++)
            {                
                a1 += da;
                p1 = M.MultPoint(Math.Cos(a1) * rad, Math.Sin(a1) * rad, 0);
                Col.Add(new Line3DObj(p0, p1, col));
                p0 = p1;
            }
            if (bStartHalf)
            {
                a1 += da * 0.5;
                p1 = M.MultPoint(new VecXYZ(Math.Cos(a1) * rad, Math.Sin(a1) * rad, 0));
                Col.Add(new Line3DObj(p0, p1, col));
            }
        }

        /// <summary>
        /// Returns the centre of the circle through three points in the XY plane, with z 0. It
        /// solves the two perpendicular-bisector equations dDiff·(x, y) = dSum by Cramer's rule for
        /// x. It returns null when the determinant is near zero (collinear or repeated points).
        /// </summary>
        public static VecXYZ ComputeCenterPoint_3P(VecXYZ P1, VecXYZ P2, VecXYZ P3)
        {
            double xKoord, yKoord, hilf;
            double dDiff1_x = P1.X - P2.X;
            double dDiff2_x = P1.X - P3.X;
            double dDiff1_y = P1.Y - P2.Y;
            double dDiff2_y = P1.Y - P3.Y;
            double dSum1 = 0.5 * (P1.X * P1.X + P1.Y * P1.Y - P2.X * P2.X - P2.Y * P2.Y);
            double dSum2 = 0.5 * (P1.X * P1.X + P1.Y * P1.Y - P3.X * P3.X - P3.Y * P3.Y);

            // Falls y-Werte der Punkte 1 und 2 gleich sind
            if (Math.Abs(dDiff1_y) < Math.Abs(dDiff2_y))
            {
                // y is back-substituted into the equation with the larger |Δy| so the division is
                // by the bigger coefficient. For example, (0,0), (2,0), (0,2) gives hilf 4, x 1, y
                // 1.
                hilf = dDiff1_x * dDiff2_y - dDiff2_x * dDiff1_y;
                if (Math.Abs(hilf) < 1.0E-009)
                    return null;
                xKoord = (dDiff2_y * dSum1 - dDiff1_y * dSum2) / hilf;
                yKoord = (dSum2 - dDiff2_x * xKoord) / dDiff2_y;
            }
            else
            {
                hilf = dDiff2_x * dDiff1_y - dDiff1_x * dDiff2_y;
                if (Math.Abs(hilf) < 1.0E-009)
                    return null;
                xKoord = (dDiff1_y * dSum2 - dDiff2_y * dSum1) / hilf;
                yKoord = (dSum1 - dDiff1_x * xKoord) / dDiff1_y;
            }
            double dRadQuadrat = (P1.X - xKoord) * (P1.X - xKoord) + (P1.Y - yKoord) * (P1.Y - yKoord);
            if (dRadQuadrat < 0)
            {
                return null;
            }
            return new VecXYZ(xKoord, yKoord, 0);
        }
    }
}
