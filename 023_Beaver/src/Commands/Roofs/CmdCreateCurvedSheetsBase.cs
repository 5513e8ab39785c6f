/*
 * Turns the roof surfaces of the current build section into strips of curved sheet plates.
 * Construction picks the surface IDs and, if any are found, opens a modeless dialog that receives
 * this command. On the first CreateTimberPreview call, or when edge offsets change, InitPolygons
 * fills lists indexed in step with mSurfaceIDs: the outline enlarged per edge type, the surface
 * matrix and its inverse, and hole polygons in surface coordinates. Except for
 * CmdCreateCurvedSheets it also builds a reference plane. CreateTimberPreview then cuts each
 * outline with parallel dividing lines and intersects each strip with the outline minus its holes.
 * It writes the pieces into a new tree, either for the 3D preview cache or as material-bearing
 * plates under a group node.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Beaver.Forms.Roof;
using BeaverDll;
using BeaverDll.Common;
using DevComponents.DotNetBar;
using MCppLink;

namespace Beaver.Commands.Roofs
{
    /// <summary>
    /// Holds the per-surface state shared by the dialog and CreateTimberPreview; index i in every
    /// list filled by InitPolygons belongs to mSurfaceIDs[i], so the lists must be rebuilt
    /// together.
    /// </summary>
    class CmdCreateCurvedSheetsBase : CmdMdiBase
    {
        /// <summary>
        /// Tree node IDs of the surfaces to cover; null until InitFaceList runs with a current
        /// build section and a non-null type 10502 result.
        /// </summary>
        protected List<int>  mSurfaceIDs;
        /// <summary>
        /// When mSelPoint4 is set, CreateTimberPreview takes the four selected points, scaled by
        /// 100 and mapped into surface coordinates, instead of deriving the layout line from the
        /// outline edges.
        /// </summary>
        protected VecXYZ mSelPoint3;
        protected VecXYZ mSelPoint4;
        /// <summary>
        /// True while the dialog opened by SetStep1 is shown; cleared by Dlg_FormClosed.
        /// </summary>
        protected bool mDlgOpen;
        /// <summary>
        /// Surface outlines in local coordinates, already pushed out by EnlargePolygon.
        /// </summary>
        protected List<PolygonW> mSurfaces;
        /// <summary>
        /// Holes per surface in the same local coordinates with Z set to zero, so they can be
        /// subtracted from the flat strip polygons.
        /// </summary>
        protected List<PolygonArrayW> mHoles;
        protected List<Matrix43W> mSurMats;
        protected List<Matrix43W> mSurMatInvs;
        /// <summary>
        /// Plane through the first three outline points, normal turned upward and shifted half the
        /// plate thickness; its normal gives the sheet offset direction.
        /// </summary>
        protected List<EqPlane> mRefPlanes;
        /// <summary>
        /// Scratch model cleared for each surface and rebuilt from the tree for the preview; its
        /// objects go into the shared 3D box cache.
        /// </summary>
        protected BeaverDll.View3D.D3DSolidModel mModel = new BeaverDll.View3D.D3DSolidModel();

        public CmdCreateCurvedSheetsBase(MDIParent parent, string cmdText)
            : base(parent)
        {
            this.mTextFunction = cmdText;
            mTextStep1 = mMdiParent.StrMan.FindStringByKey("Dialog");
            // SetStep1 runs inside the base-class constructor chain, so the dialog can open before
            // any derived constructor body has run.
            SetStep1();
        }
        /// <summary>
        /// Leaves all state unset: no face list is read and no dialog is opened.
        /// </summary>
        public CmdCreateCurvedSheetsBase(MDIParent parent)
            : base(parent)
        {
        }
        private void SetStep1()
        {
            try
            {
                // InitFaceList may leave mSurfaceIDs null or empty; then no dialog opens and the
                // command stays idle.
                InitFaceList();
                if (mSurfaceIDs == null || mSurfaceIDs.Count == 0)
                {
                    return;
                }
                // The dialog is shown modeless, so Show returns at once and the command keeps
                // running while the dialog calls back into it.
                CreateCurvedSheetsDlg dlg = new CreateCurvedSheetsDlg(mMdiParent, this, true);
                // The handler is attached before Show so mDlgOpen is cleared however the dialog is
                // closed.
                dlg.FormClosed += Dlg_FormClosed;
                dlg.Show();
                mDlgOpen = true;
                dlg.TopMost = true;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
        /// <summary>
        /// Fills mSurfaceIDs from the current build section. Tree type 10502 entries count only
        /// when their name starts with "DRABETRO" and does not end with "Wand". If none match, every
        /// type 80400 entry is taken instead. With no current build section (-1), mSurfaceIDs stays
        /// as it was.
        /// </summary>
        private void InitFaceList()
        {
            try
            {
                int curBuldsecID = mMdiParent.project.CurrentBuildSectionID;
                if (curBuldsecID == -1)
                {
                    return;
                }

                // Both type bounds are 10502, so only that single tree type is collected.
                longArrayW plateIDs = mMdiParent.NcTree.BOUGH_GetTreeIDArray(curBuldsecID, 10502, 10502);
                if (plateIDs == null)
                {
                    MessageBoxEx.Show(mMdiParent.StrMan.FindStringByKey("NoSurInBuildSec"), "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

                mSurfaceIDs = new List<int>();
                for (int i = 0; i < plateIDs.Count; i++)
                {
                    // NODE_GetName reads the current node, so each ID must be made current first.
                    mMdiParent.NcTree.NODE_SetCurrent(plateIDs.ItemVal(i));
                    string subName = mMdiParent.NcTree.NODE_GetName();
                    if (subName.StartsWith("DRABETRO") && !subName.EndsWith("Wand"))
                    {
                        mSurfaceIDs.Add(plateIDs.ItemVal(i));
                    }
                }
                if (mSurfaceIDs.Count == 0)
                {
                    // Fallback when no name matched; every 80400 entry is taken without a name
                    // check.
                    plateIDs = mMdiParent.NcTree.BOUGH_GetTreeIDArray(curBuldsecID, 80400, 80400);
                    plateIDs.mArray.ForEach(i => mSurfaceIDs.Add(i));
                    if (mSurfaceIDs.Count == 0)
                    {
                        MessageBoxEx.Show(mMdiParent.StrMan.FindStringByKey("NoDrabetroSurInBuildSec"), "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
        private void Dlg_FormClosed(object sender, FormClosedEventArgs e)
        {
            mDlgOpen = false;
        }
        /// <summary>
        /// Rebuilds every per-surface list from scratch; the five values are the edge offsets
        /// EnlargePolygon applies per edge type. With mSurfaceIDs null it returns early and earlier
        /// lists stay in place.
        /// </summary>
        protected void InitPolygons(double ridge, double eaves, double arris, double valley, double pultRidge)
        {
            try
            {
                if (mSurfaceIDs == null)
                {
                    return;
                }
                mSurfaces = new List<PolygonW>();
                mSurMatInvs = new List<Matrix43W>();
                mSurMats = new List<Matrix43W>();
                mHoles = new List<PolygonArrayW>();
                // For CmdCreateCurvedSheets mRefPlanes is neither reset nor filled here, so its
                // existing entries are kept.
                if (this is CmdCreateCurvedSheets == false)
                {
                    mRefPlanes = new List<EqPlane>();
                }
                foreach (int plateID in mSurfaceIDs)
                {
                    mSurfaces.Add(mMdiParent.NcTree.PLATE_GetPolygon(plateID));
                    // Enlarges the polygon just added, in place.
                    EnlargePolygon(mSurfaces[mSurfaces.Count - 1], ridge, eaves, arris, valley, pultRidge);
                    // Makes the plate current, which NODE_GetCurrentMatrix and
                    // PLATE_GetThickness(-1) below rely on.
                    mMdiParent.NcTree.NODE_SetAsCurrent(plateID);
                    int macNum = mMdiParent.NcTree.NODE_GetMachineNumber(plateID);
                    // Machine numbers 40007 and 40008 use the plate's own matrix; every other node
                    // uses the current node matrix and its inverse.
                    if (macNum == 40007 || macNum == 40008)
                    {
                        Matrix43W plateMat = mMdiParent.NcTree.PLATE_GetMatrix(plateID);
                        mSurMats.Add(plateMat);
                        mSurMatInvs.Add(Matrix43.InvertW(plateMat));
                    }
                    else
                    {
                        Matrix43W curTrans = mMdiParent.NcTree.NODE_GetCurrentMatrix();
                        mSurMats.Add(curTrans);
                        mSurMatInvs.Add(mMdiParent.NcTree.NODE_GetCurrentMatrixInv());
                    }
                    // The inverse just added maps the holes into this surface's local coordinates.
                    mHoles.Add(GetHoles(mSurMatInvs[mSurMatInvs.Count - 1], plateID));

                    if (this is CmdCreateCurvedSheets == false)
                    {
                        double plateThickness = mMdiParent.NcTree.PLATE_GetThickness(-1);
                        EqPlane refPlane = new EqPlane(mSurfaces[mSurfaces.Count - 1].Item(0), mSurfaces[mSurfaces.Count - 1].Item(1), mSurfaces[mSurfaces.Count - 1].Item(2));
                        refPlane.N.Normalize();
                        // Normals with Z below 1e-10 are flipped so the normal points upward; a
                        // normal with Z exactly 0 is flipped as well.
                        if (refPlane.N.Z < 0.0000000001)
                        {
                            refPlane.N = refPlane.N * -1;
                        }
                        // Moves the plane half the plate thickness along the normal; a thickness
                        // of 24 shifts it by 12.
                        VecXYZ offset = refPlane.N * (plateThickness * 0.5);
                        refPlane.P = refPlane.P + offset;
                        mRefPlanes.Add(refPlane);
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
        /// <summary>
        /// Moves each edge sideways by the distance for its type, then rebuilds the vertices at the
        /// intersections of neighbouring moved edges. Edge i runs from vertex i to vertex i+1 and
        /// takes the iTyp of its start vertex. Edges of types other than 2, 4, 6, 8 and 3 stay in
        /// place. Only X and Y of the vertices are changed.
        /// </summary>
        private void EnlargePolygon(PolygonW poly, double ridge, double eaves, double arris, double valley, double pultRidge)
        {
            try
            {
                List<EqRay> rays = new List<EqRay>();
                for (int i = 0, j = 1; i < poly.Count; i++, j++)
                {
                    // The last edge wraps around to vertex 0 to close the outline.
                    if (j == poly.Count)
                    {
                        j = 0;
                    }
                    EqRay ray = new EqRay(true, poly.Item(i), poly.Item(j));
                    ray.Tag = poly.Item(i).iTyp;
                    if ((int)ray.Tag == 2)
                    {
                        MoveRay(ray, eaves);
                    }
                    else if ((int)ray.Tag == 4)
                    {
                        MoveRay(ray, ridge);
                    }
                    else if ((int)ray.Tag == 6)
                    {
                        MoveRay(ray, arris);
                    }
                    else if ((int)ray.Tag == 8)
                    {
                        MoveRay(ray, valley);
                    }
                    else if ((int)ray.Tag == 3)
                    {
                        MoveRay(ray, pultRidge);
                    }
                    rays.Add(ray);
                }
                // Vertex j is shared by edges i and j, so it becomes their intersection; at the
                // last i, j is 0 and the first vertex is updated.
                for (int i = 0, j = 1; i < poly.Count; i++, j++)
                {
                    if (j == poly.Count)
                    {
                        j = 0;
                    }
                    VecXYZ intersec = EqRay.InterSectionTwoRays(rays[i], rays[j]);
                    poly.Item(j).X = intersec.X;
                    poly.Item(j).Y = intersec.Y;
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
        /// <summary>
        /// Shifts the ray origin by dis along the right-hand normal (Dir.Y, -Dir.X), which points
        /// outward for a counterclockwise outline. For example, Dir (1,0) and dis 5 move Org by
        /// (0,-5). A negative dis moves it the other way.
        /// </summary>
        private void MoveRay(EqRay r, double dis)
        {
            VecXYZ moveVec = new VecXYZ(r.Dir.Y, -r.Dir.X, 0);
            moveVec.Normalize();
            moveVec = moveVec * dis;
            r.Org = r.Org + moveVec;
        }
        /// <summary>
        /// Stretches segment p1–p2 along its own line until it covers the foot points of all
        /// polygon vertices. Each vertex is projected onto the current segment; if the foot lies
        /// off it (tolerance 0.01), the nearer end is replaced by the foot. For example, p1 (0,0),
        /// p2 (10,0) and vertex (-3,5) give the foot (-3,0), so p1 becomes (-3,0). On an exception
        /// p1 and p2 stay as they were.
        /// </summary>
        private void SetMinMaxLinePoints(PolygonW poly, ref VecXYZ p1, ref VecXYZ p2)
        {
            try
            {
                EqRay rayWithPoints = new EqRay(true, p1, p2);
                for (int i = 0; i < poly.Count; i++)
                {
                    VecXYZ sounder = EqRay.SounderPoint(rayWithPoints, new VecXYZ(poly.Item(i)));
                    if (rayWithPoints.IsPointOn(sounder, 0.01) == false)
                    {
                        if (rayWithPoints.Org.GetDistanceTo(sounder) < rayWithPoints.NewP2.GetDistanceTo(sounder))
                        {
                            rayWithPoints = new EqRay(true, sounder, rayWithPoints.NewP2);
                        }
                        else
                        {
                            rayWithPoints = new EqRay(true, rayWithPoints.Org, sounder);
                        }
                    }
                }
                p1 = rayWithPoints.Org;
                p2 = rayWithPoints.NewP2;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Lays out the sheet strips of every surface and returns them as a new tree, or null after
        /// an error. On return, startWidth and endWidth hold the first and last strip widths of the
        /// last surface. timberWidth holds the width actually used, which changes only when
        /// partStart is 1 and isFix is false. With forPreview the pieces feed the 3D cache;
        /// otherwise they get material matName and sit under a group node.
        /// </summary>
        internal NCTreeStructW CreateTimberPreview(ref double timberWidth, double timberThick, ref double startWidth,
                                                   ref double endWidth, double minStartWidth, int partStart, bool isFix, bool edgeChanged,
                                                   double ridge, double eaves, double arris, double valley, double pultRidge, bool adjustToEdges,
                                                   double bandWidth, double hafterDis, bool forPreview = true, string matName = "NH II")
        {
            try
            {
                // The non-short-circuit | evaluates both sides; the polygons are rebuilt on first
                // use or whenever edgeChanged is set.
                if (mSurfaces == null | edgeChanged)
                {
                    InitPolygons(ridge, eaves, arris, valley, pultRidge);
                    // Only for CmdCreateCurvedSheets, and only for the first surface: the matrix
                    // origin moves so the first outline point lands on mRefPlanes[0]. The point is
                    // compared with the plane at a 0.01 scale, and the shift is scaled back by
                    // 100.
                    if (this is CmdCreateCurvedSheets)
                    {
                        Matrix43 newMat = new Matrix43(mSurMats[0]);
                        VecXYZ diff = newMat.MultPoint(mSurfaces[0].Item(0));
                        diff = diff * 0.01;
                        diff = EqPlane.GetPointProjection(mRefPlanes[0], diff) - diff;
                        diff = diff * 100.0;
                        newMat.SetOrigin(newMat.M41 + diff.X, newMat.M42 + diff.Y, newMat.M43 + diff.Z);
                        mSurMats[0] = newMat.ConvertW();
                        mSurMatInvs[0] = newMat.Invert().ConvertW();
                    }
                }
                NCTreeStructW nCTree = new NCTreeStructW(true);
                nCTree.NODE_SelectComponent("LAYER_PLATE");
                double actualWidth = timberWidth;
                for (int surfacesIndex = 0; surfacesIndex < mSurfaceIDs.Count; surfacesIndex++)
                {
                    int surID = mSurfaceIDs[surfacesIndex];
                    PolygonW srcPoly = mSurfaces[surfacesIndex];
                    PolygonArrayW holes = mHoles[surfacesIndex];
                    Matrix43W surMat = mSurMats[surfacesIndex];
                    Matrix43W surMatInv = mSurMatInvs[surfacesIndex];

                    // Each surface's full outline is first added at the root as a plate named
                    // "test" with thickness 1.
                    nCTree.NODE_SetAsCurrent(0);
                    nCTree.PLATE_Create("test", srcPoly, 83_010, 1, surMat);
                    Matrix43 matInv = new Matrix43(surMatInv);

                    VecXYZ rp1, rp2, rp3, rp4;
                    // With four selected points, rp1–rp2 gives the strip direction and rp3, rp4
                    // give the span ends.
                    if (mSelPoint4 != null)
                    {
                        rp1 = matInv.MultPoint(mSelPoint1 * 100);
                        rp2 = matInv.MultPoint(mSelPoint2 * 100);
                        rp3 = matInv.MultPoint(mSelPoint3 * 100);
                        rp4 = matInv.MultPoint(mSelPoint4 * 100);
                    }
                    else
                    {
                        // Without selected points, the layout edge is the first edge of type 2,
                        // else the first of type 4 or 3, else the bottom side of the bounding box.
                        int indx = -1;
                        for (int i = 0; i < srcPoly.Count; i++)
                        {
                            if (srcPoly.Item(i).iTyp == 2)
                            {
                                indx = i;
                                break;
                            }
                        }
                        if (indx == -1)
                        {
                            for (int i = 0; i < srcPoly.Count; i++)
                            {
                                if (srcPoly.Item(i).iTyp == 4 || srcPoly.Item(i).iTyp == 3)
                                {
                                    indx = i;
                                    break;
                                }
                            }
                        }
                        if (indx == -1)
                        {
                            rp1 = new VecXYZ(srcPoly.Get_Xmin(), srcPoly.Get_Ymin(), 0);
                            rp2 = new VecXYZ(srcPoly.Get_Xmax(), rp1.Y, 0);
                        }
                        else
                        {
                            int indx2 = indx + 1;
                            if (indx == srcPoly.Count - 1)
                            {
                                indx2 = 0;
                            }
                            rp1 = new VecXYZ(srcPoly.Item(indx));
                            rp2 = new VecXYZ(srcPoly.Item(indx2));
                        }
                        // rp3 and rp4 start on the layout edge and are stretched so their segment
                        // covers the whole outline projected onto that edge.
                        rp3 = new VecXYZ(rp1);
                        rp4 = new VecXYZ(rp2);
                        SetMinMaxLinePoints(srcPoly, ref rp3, ref rp4);
                    }
                    VecXYZ dir1 = rp2 - rp1;
                    dir1.Z = 0;
                    dir1.Normalize();
                    // dir2 is perpendicular to dir1 and 10000 long, so each dividing line crosses
                    // the entire surface.
                    VecXYZ dir2 = new VecXYZ(-dir1.Y * 10000, dir1.X * 10000, 0);
                    // Both span ends are dropped onto the layout line through rp1, so totalLength
                    // is measured along dir1.
                    rp3 = VecXYZ.SounderPoint(rp3, rp1, dir1);
                    rp4 = VecXYZ.SounderPoint(rp4, rp1, dir1);
                    double tw = startWidth;
                    actualWidth = timberWidth;
                    double totalLength = rp3.GetDistanceTo(rp4);
                    if (partStart == 1)
                    {
                        // Fixed width: count the whole strips that fit, split the rest evenly
                        // between the two edges, and remove strips until each edge piece reaches
                        // minStartWidth. For example, length 1000 and width 120 give 8 strips
                        // using 960, which leaves 20 per side. With minStartWidth 50, one strip
                        // fewer gives (1000-840)/2 = 80.
                        if (isFix)
                        {
                            int timbers = (int)(totalLength / timberWidth);
                            tw = timberWidth * timbers;
                            tw = (totalLength - tw) * 0.5;
                            while (tw < minStartWidth)
                            {
                                timbers--;
                                tw = timberWidth * timbers;
                                tw = (totalLength - tw) * 0.5;
                            }
                        }
                        else
                        {
                            // Free width: the strip count is rounded up unless it is within 0.001
                            // of a whole number, then the length is shared evenly. For example,
                            // 1000/120 = 8.33 gives 9 strips of 111.11, and the first strip has
                            // that width too.
                            double partCount = totalLength / timberWidth;
                            int timbers = (int)partCount;
                            if (timbers + 0.001 < partCount)
                            {
                                timbers++;
                            }
                            actualWidth = totalLength / timbers;
                            tw = actualWidth;
                        }
                    }
                    else if (partStart == 2)
                    {
                        // partStart 2 swaps the span ends, so the layout starts from the other
                        // side.
                        VecXYZ swap = rp4;
                        rp4 = rp3;
                        rp3 = swap;
                    }
                    dir1 = rp4 - rp3;
                    dir1.Z = 0;
                    dir1.Normalize();
                    EqRayArrayW lines = new EqRayArrayW();
                    // The first dividing line is centred on rp3 and runs along dir2.
                    EqRayW line = new EqRayW(rp3.X - dir2.X * 0.5, rp3.Y - dir2.Y * 0.5, dir2.X, dir2.Y);
                    lines.Add(line);
                    // A tw near zero means there is no separate start strip, and the first step
                    // uses actualWidth instead.
                    if (tw > 0.01)
                    {
                        dir1 = dir1 * tw;
                    }
                    // With a span no longer than one strip, only the two end lines are used.
                    if (totalLength > actualWidth)
                    {
                        double currentTimb = tw;
                        VecXYZ nextPoint = rp3;
                        if (tw > 0.01)
                        {
                            nextPoint += dir1;
                        }
                        dir1.Normalize();
                        dir1 = dir1 * actualWidth;
                        if (tw < 0.01)
                        {
                            nextPoint += dir1;
                        }
                        // currentTimb counts the covered length; the loop ends once it reaches
                        // totalLength.
                        while (currentTimb < totalLength)
                        {
                            // A line is kept in three cases. A fixed layout keeps it while at
                            // least minStartWidth remains (tolerance 0.01). A free layout with
                            // partStart 1 keeps every line. Any other free layout keeps it while
                            // the remainder exceeds endWidth minus 0.1.
                            if ((totalLength - currentTimb - minStartWidth > -0.01 && isFix) ||
                                (isFix == false && partStart == 1) ||
                                (isFix == false && totalLength - currentTimb > endWidth - 0.1))
                            {
                                line = new EqRayW(nextPoint.X - dir2.X * 0.5, nextPoint.Y - dir2.Y * 0.5, dir2.X, dir2.Y);
                                lines.Add(line);
                            }
                            nextPoint += dir1;
                            currentTimb += actualWidth;
                        }
                    }
                    // The closing line always sits at rp4, so the last strip ends exactly at the
                    // span end.
                    line = new EqRayW(rp4.X - dir2.X * 0.5, rp4.Y - dir2.Y * 0.5, dir2.X, dir2.Y);
                    lines.Add(line);
                    mModel.Clear(true);
                    SolidObjMaterialW mat = null;
                    if (forPreview == false)
                    {
                        mat = nCTree.StandardMaterialCreateFrom(matName, "Standard");
                    }
                    int lvl = 0;
                    // Sheets are lifted half the timber thickness along the reference plane
                    // normal.
                    VecXYZ offset = VecXYZ.Normalize(mRefPlanes[surfacesIndex].N);
                    offset = offset * timberThick * 0.5;
                    Matrix43W trans = (new Matrix43(surMat)).ConvertW();

                    VecXYZW orgPoint = trans.GetOrigin();
                    trans.SetOrigin(orgPoint.X + offset.X, orgPoint.Y + offset.Y, orgPoint.Z + offset.Z);
                    Matrix43W localToStockTrans = null, stockToLocalTrans = null;
                    if (forPreview == false)
                    {
                        // For real parts, surMat's origin is shifted by the offset and lowered by
                        // the build section matrix's Get43 value before it becomes the group
                        // node's matrix. The same shift is reversed after the strips are written.
                        VecXYZW rechPoint = surMat.GetOrigin();
                        surMat.SetOrigin(rechPoint.X + offset.X, rechPoint.Y + offset.Y, rechPoint.Z + offset.Z - mMdiParent.NcTree.NODE_GetMatrix(mMdiParent.project.CurrentBuildSectionID).Get43());
                        lvl = nCTree.NODE_CreateLogicalClient(0, mMdiParent.StrMan.FindStringByKey("Gruppe"), surMat);
                        nCTree.NODE_SetAsCurrent(lvl);
                        nCTree.NODE_SetMachineNumber(20_001);
                        nCTree.NODE_AttribSet("bw", bandWidth.ToString(), false);
                        nCTree.NODE_AttribSet("hd", hafterDis.ToString(), false);
                        // This maps strip polygons from surface coordinates into a frame based on
                        // rp1 and the dividing-line direction.
                        localToStockTrans = Matrix43.FromTwoPoints(rp1, rp1 + dir2).ConvertW();
                        stockToLocalTrans = Matrix43.InvertW(localToStockTrans);
                    }
                    // Each strip lies between two consecutive dividing lines; its rectangle
                    // extends one dir2 length past both line ends so it spans the whole outline.
                    for (int lineIndex = 0; lineIndex < lines.Count - 1; lineIndex++)
                    {
                        PolygonW rect = new PolygonW();
                        rect.Add(new PolyPointW(lines.Item(lineIndex).OrgX - dir2.X, lines.Item(lineIndex).OrgY - dir2.Y, 0));
                        rect.Add(new PolyPointW(lines.Item(lineIndex).OrgX + lines.Item(lineIndex).DirX + dir2.X, lines.Item(lineIndex).OrgY + lines.Item(lineIndex).DirY + dir2.Y, 0));
                        rect.Add(new PolyPointW(lines.Item(lineIndex + 1).OrgX + lines.Item(lineIndex + 1).DirX + dir2.X, lines.Item(lineIndex + 1).OrgY + lines.Item(lineIndex + 1).DirY + dir2.Y, 0));
                        rect.Add(new PolyPointW(lines.Item(lineIndex + 1).OrgX - dir2.X, lines.Item(lineIndex + 1).OrgY - dir2.Y, 0));
                        // Side 3 of the first and of the last rectangle is reported back through
                        // startWidth and endWidth.
                        if (lineIndex == 0)
                        {
                            startWidth = rect.GetSideLength(3);
                        }
                        else if (lineIndex == lines.Count - 2)
                        {
                            endWidth = rect.GetSideLength(3);
                        }
                        // Clips the strip rectangle to the surface outline; this may yield several
                        // pieces or none.
                        PolygonArrayW bounds = PolygonW.BoolIntersection(srcPoly, rect, 1);
                        // Unless adjustToEdges is set, each clipped piece is squared off into a
                        // rectangle between the two dividing lines.
                        if (adjustToEdges == false && bounds != null)
                        {
                            MakeRightAngledPolygons(lines.Item(lineIndex), lines.Item(lineIndex + 1), ref bounds);
                        }
                        if (bounds != null)
                        {
                            for (int boundsIndex = 0; boundsIndex < bounds.Count; boundsIndex++)
                            {
                                PolygonArrayW diffPolys = bounds;
                                if (holes.Count != 0)
                                {
                                    // Subtracts all holes from one piece at a time.
                                    diffPolys = PolygonW.BoolDifference(bounds.Item(boundsIndex), holes, false, 1);
                                }
                                if (diffPolys != null && diffPolys.Count != 0)
                                {
                                    for (int diffIndex = 0; diffIndex < diffPolys.Count; diffIndex++)
                                    {
                                        nCTree.NODE_SetAsCurrent(lvl);
                                        PolygonW p = diffPolys.Item(diffIndex);
                                        // For real parts, the piece is moved into the stock frame,
                                        // and that frame's transform replaces the lifted surface
                                        // matrix for this and later plates.
                                        if (forPreview == false)
                                        {
                                            p.Trans(stockToLocalTrans);
                                            trans = localToStockTrans;
                                        }
                                        int id = nCTree.PLATE_Create(mMdiParent.StrMan.FindStringByKey("CurvedSheet"), p, 83_010, timberThick, trans);
                                        if (forPreview == false)
                                        {
                                            nCTree.NODE_SetCurrent(id);
                                            nCTree.NODE_SetMaterial(mat);
                                            nCTree.NODE_SetMachineNumber(10_505);
                                        }
                                    }
                                }
                                // Without holes, diffPolys is the whole bounds array, so every
                                // piece was written in the first pass; the break keeps them from
                                // being written again.
                                if (holes.Count == 0)
                                {
                                    break;
                                }
                            }
                        }
                    }
                    // The preview model is built once, after the last surface, from the whole
                    // tree; its objects are tagged as upper beams and added to the shared box
                    // cache.
                    if (forPreview && surfacesIndex == mSurfaceIDs.Count - 1)
                    {
                        mModel.CreateFromNCTreeStruct(nCTree, false);
                        foreach (BeaverDll.View3D.XModel.MBaseObj o in mModel.objCollection)
                        {
                            o.mBoxTyp = BeaverDll.eBoxTypes.BTYP_upper_beam;
                            mMdiParent.D3DModelCache.boxCollection.Add(o);
                        }
                    }
                    else if (forPreview == false)
                    {
                        // Reverses the origin shift applied to surMat before the group node was
                        // created.
                        VecXYZW orgPoint1 = surMat.GetOrigin();
                        surMat.SetOrigin(orgPoint1.X - offset.X, orgPoint1.Y - offset.Y, orgPoint1.Z - offset.Z + mMdiParent.NcTree.NODE_GetMatrix(mMdiParent.project.CurrentBuildSectionID).Get43());
                    }
                }
                timberWidth = actualWidth;
                return nCTree;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return null;
        }


        /// <summary>
        /// Replaces each piece with a rectangle between l1 and l2. All vertices are projected onto
        /// l1. The foot farthest from l1's end point NewP2 and the foot farthest from its origin
        /// become the corners on l1. Their projections onto l2 close the rectangle. On an exception
        /// polys is left as it was.
        /// </summary>
        private void MakeRightAngledPolygons(EqRayW l1, EqRayW l2, ref PolygonArrayW polys)
        {
            try
            {
                EqRay line1 = new EqRay(l1);
                EqRay line2 = new EqRay(l2);
                PolygonArrayW rightAngle = new PolygonArrayW();
                for (int index = 0; index < polys.Count; index++)
                {
                    List<VecXYZ> sounders = new List<VecXYZ>();
                    PolygonW srcPoly = polys.Item(index);

                    for (int i = 0; i < srcPoly.Count; i++)
                    {
                        VecXYZ p = new VecXYZ(srcPoly.Item(i));
                        p = EqRay.SounderPoint(line1, p);
                        // Vertices without a foot point are skipped.
                        if (p != null)
                        {
                            sounders.Add(p);
                        }
                    }
                    VecXYZ max = sounders[0];
                    double width = line1.NewP2.GetDistanceTo(max);
                    VecXYZ min = sounders[0];
                    double minWidth = line1.Org.GetDistanceTo(max);
                    for (int i = 1; i < sounders.Count; i++)
                    {
                        double dis = line1.NewP2.GetDistanceTo(sounders[i]);
                        if (dis > width)
                        {
                            width = dis;
                            max = sounders[i];
                        }
                        dis = line1.Org.GetDistanceTo(sounders[i]);
                        if (dis > minWidth)
                        {
                            minWidth = dis;
                            min = sounders[i];
                        }
                    }
                    PolygonW rect = new PolygonW();
                    rect.Add(min.convertPolyPoint());
                    rect.Add(max.convertPolyPoint());
                    rect.Add(EqRay.SounderPoint(line2, max).convertPolyPoint());
                    rect.Add(EqRay.SounderPoint(line2, min).convertPolyPoint());
                    rightAngle.Add(rect);
                }
                polys = rightAngle;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
        /// <summary>
        /// Collects a surface's holes as flat polygons in its local coordinates. The surface's
        /// machine number selects the child types that count as holes. Children are searched under
        /// the parent node, or under the surface itself for 83010, 10501 and 10502. Returns an
        /// empty array when nothing matches and null after an error.
        /// </summary>
        private PolygonArrayW GetHoles(Matrix43W matInv, int surID)
        {
            try
            {
                MCppLink.longArrayW longs = new MCppLink.longArrayW();
                int machNum = mMdiParent.NcTree.NODE_GetMachineNumber(surID);
                switch (machNum)
                {
                    case 80_461:
                        longs.Add(80_455);
                        break;
                    case 80_460:
                        longs.Add(80_453);
                        break;
                    case 80_463:
                        longs.Add(80_452);
                        break;
                    case 80_462:
                        longs.Add(80_454);
                        break;
                    case 80_400:
                    case 80_469:
                        longs.Add(80_451);
                        longs.Add(80_456);
                        longs.Add(80_458);
                        longs.Add(4000);
                        break;
                    case 40_007:
                    case 40_008:
                        longs.Add(4000);
                        break;
                    default:
                        // Only 40001 to 40006 reach this branch, because 40007 and 40008 have
                        // their own case.
                        if (machNum > 40_000 && machNum < 40_009)
                        {
                            longs.Add(30_002);
                            longs.Add(30_003);
                        }
                        else
                        {
                            longs.Add(4000);
                        }
                        break;
                }
                PolygonArrayW polys = new PolygonArrayW();
                int parentID = mMdiParent.NcTree.NODE_GetParentID(surID, 1);
                if ((machNum > 40_000 && machNum < 40_009) || machNum == 83_010)
                {
                    if (machNum == 83_010)
                    {
                        parentID = surID;
                    }
                    MCppLink.longArrayW holeIDs = mMdiParent.NcTree.BOUGH_GetTreeIDArray(parentID, longs);
                    if (holeIDs != null && holeIDs.Count > 0)
                    {
                        for (int i = 0; i < holeIDs.Count; i++)
                        {
                            PolygonW holePoly;
                            // For 40007 and 40008, the hole is mapped by the parent's matrix and
                            // then by the parent's current inverse matrix. Z is then folded into
                            // Y, so a point (x, 10, 5) becomes (x, 15, 0).
                            if (machNum == 40_007 || machNum == 40_008)
                            {
                                holePoly = mMdiParent.NcTree.PLATE_GetPolygon(holeIDs.ItemVal(i));
                                holePoly.Trans(mMdiParent.NcTree.NODE_GetMatrix(mMdiParent.NcTree.NODE_GetParentID(surID, 1)));
                                mMdiParent.NcTree.NODE_SetAsCurrent(mMdiParent.NcTree.NODE_GetParentID(surID, 1));
                                holePoly.Trans(mMdiParent.NcTree.NODE_GetCurrentMatrixInv());
                                for (int j = 0; j < holePoly.Count; j++)
                                {
                                    holePoly.Item(j).Y += holePoly.Item(j).Z;
                                    holePoly.Item(j).Z = 0;
                                }
                            }
                            else
                            {
                                // Other holes use their own node matrix and then matInv, so they
                                // land in the surface's local coordinates before Z is cleared.
                                mMdiParent.NcTree.NODE_SetAsCurrent(holeIDs.ItemVal(i));
                                Matrix43W holeMat = mMdiParent.NcTree.NODE_GetCurrentMatrix();
                                holePoly = mMdiParent.NcTree.PLATE_GetSolidPolygon(-1);
                                holePoly.Trans(holeMat);
                                holePoly.Trans(matInv);
                                holePoly.SetPointZToZero();
                            }
                            polys.Add(holePoly);
                        }
                    }
                }
                else
                {
                    if (machNum == 10_501 || machNum == 10_502)
                    {
                        parentID = surID;
                    }
                    MCppLink.longArrayW holeIDs = mMdiParent.NcTree.BOUGH_GetTreeIDArray(parentID, longs);
                    if (holeIDs != null && holeIDs.Count > 0)
                    {
                        for (int i = 0; i < holeIDs.Count; i++)
                        {
                            mMdiParent.NcTree.NODE_SetAsCurrent(holeIDs.ItemVal(i));
                            int macNum = mMdiParent.NcTree.NODE_GetMachineNumber();
                            Matrix43W holeMat = mMdiParent.NcTree.PLATE_GetMatrix(holeIDs.ItemVal(i));
                            PolygonW holePoly = mMdiParent.NcTree.PLATE_GetPolygon(-1);
                            // When the solid polygon's Flag is -1, the polygon is used as read,
                            // without the two transforms.
                            if (mMdiParent.NcTree.PLATE_GetSolidPolygon(-1).Flag != -1)
                            {
                                holePoly.Trans(holeMat);
                                holePoly.Trans(matInv);
                            }
                            holePoly.SetPointZToZero();
                            polys.Add(holePoly);
                        }
                    }
                }
                return polys;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return null;
        }
    }
}
