/*
 * Builds a preview of eaves and verge cornice timber for roof reference lines and, once confirmed,
 * inserts it into the project tree with an undo entry. Each rebuild starts in CoordinateCreating.
 * It creates a fresh scratch tree in mBuffer, intersects plan-view overhang rectangles with roof
 * surface polygons, and hands each intersection to CreateEavesConstruction or
 * CreateVergeConstruction. Those place one plate per polygon and fill it with battens and boards,
 * which CutTimberAtLines trims at the polygon edges. CreatePreview shows the result in the view,
 * and EndOK copies it under the current build section.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;
using MCppLink;
using MCppRoof;
using BeaverDll;
using System.Drawing;
using DevComponents.DotNetBar;
using Beaver.Undo;
using Beaver.Common;
using Beaver.Common.Roof;
using BeaverDll.View3D;
using BeaverDll.View3D.XModel;
using BeaverDll.Common;

namespace Beaver.Forms.Roof
{
    /// <summary>
    /// Every builder method shares the mutable scratch tree mBuffer and reads the dialog controls
    /// directly rather than taking sizes as parameters. Any placement method is only meaningful
    /// after CoordinateCreating or CoordinateCreatingSingle has replaced mBuffer and created its
    /// logical node in the same rebuild.
    /// </summary>
    public class InsertCorniceDlg : BeaverBaseForm
    {
        /// <summary>
        /// Surface whose parent phase is searched. The single-line path also intersects this
        /// surface and compares its parent with mReflineID.
        /// </summary>
        private int mSurfaceID;
        /// <summary>
        /// A value of -1 selects the walk over all reference lines in CoordinateCreating. Any other
        /// value sends every rebuild through CoordinateCreatingSingle for this one line.
        /// </summary>
        private int mReflineID;
        /// <summary>
        /// Persisted dialog defaults. A new instance is read on load and by FromStandard, and
        /// SaveStandard writes control values back and serializes them.
        /// </summary>
        private InsertCorniceDef mDefault = null;
        /// <summary>
        /// True only while load pushes defaults into the controls. The CheckedChanged handlers
        /// fired by those assignments therefore return early from both builders instead of building
        /// before mMaterial is set.
        /// </summary>
        private bool mIsOnLoad;
        /// <summary>
        /// Scratch tree replaced at the start of each rebuild that gets past the phase check. It
        /// stays null until then, and EndOK returns false while it is null.
        /// </summary>
        private NCTreeStructW mBuffer = null;
        /// <summary>
        /// Material string looked up once during load for machine number 10204. SetMaterial writes
        /// it onto every placed timber.
        /// </summary>
        string mMaterial;

        /// <summary>
        /// Builds only the controls. mSurfaceID and mReflineID keep their default 0 here.
        /// </summary>
        public InsertCorniceDlg()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Pass reflineID = -1 to build along every reference line of the surface's phase. Pass a
        /// real line ID to build only along that line.
        /// </summary>
        public InsertCorniceDlg(MDIParent parent, int surfaceID, int reflineID)
            :base(parent)
        {
            InitializeComponent();

            mSurfaceID = surfaceID;
            mReflineID = reflineID;
        }

        /// <summary>
        /// The order matters here. Defaults go into the controls under the mIsOnLoad guard, the
        /// flag is cleared, the material is fetched, and then exactly one full build runs.
        /// </summary>
        private void InsertCorniceDlg_Load(object sender, EventArgs e)
        {
            mIsOnLoad = true;
            mDefault = new InsertCorniceDef(true);
            SetDefaultToControls();
            mIsOnLoad = false;

            // Fetched after the guard is lifted but before CoordinateCreating, so the first build
            // already has a material to write on its timbers.
            mMaterial = mMdiParent.project.MatDefs.GetMatStringByMachine(10204);

            CoordinateCreating();
        }

        /// <summary>
        /// Copies every stored default into its control. SaveStandard is the exact mirror of this
        /// mapping, so a field added here must be added there too, or the value will not
        /// round-trip.
        /// </summary>
        private void SetDefaultToControls()
        {
            try
            {
                chbWholeEaves.Checked = mDefault.mWholeEavesLen;
                dbConstHeight.dValue = mDefault.mConstructionHeight;
                dbConstWidth.dValue = mDefault.mConstructionWidth;

                dbZOffset.dValue = mDefault.mMoveZ;
                chbCreateSubBatten.Checked = mDefault.mCreateSubBatten;
                // The width box takes mSubBattenHeight and the thickness box takes
                // mSubBattenWidth. SaveStandard writes them back in the same crossed way, so the
                // pair stays stable across save and load.
                dbSubBattenWidth.dValue = mDefault.mSubBattenHeight;
                dbSubBattenThick.dValue = mDefault.mSubBattenWidth;
                // The count is held in a numeric box as a double. The builders and SaveStandard
                // truncate it to int, so 2.9 becomes 2.
                dbSubBattenCnt.dValue = mDefault.mSubBattenCnt;
                dbCladWidth.dValue = mDefault.mCladdingWidth;
                dbCladHeight.dValue = mDefault.mCladdingThick;
                dbEavesFrontWidth.dValue = mDefault.mFrontCladdingWidth;
                dbEavesFrontHeight.dValue = mDefault.mFrontCladdingThick;
                chbCreateEavesFront.Checked = mDefault.mCreateFrontCladding;
                dbEavesFrontMoveZ.dValue = mDefault.mFrontCladdingMoveZ;

                dbVergeDoublerWidth.dValue = mDefault.mVergeDoublerWidth;
                dbVergeDoublerHeight.dValue = mDefault.mVergeDoublerHeight;
                chbCreateVergeDoubler.Checked = mDefault.mCreateVergeDoubler;
                dbVergeCladdingWidth.dValue = mDefault.mVergeCladdingWidth;
                dbVergeCladdingHeight.dValue = mDefault.mVergeCladdingThick;
                dbVergeFrontWidth.dValue = mDefault.mVergeFrontCladdingWidth;
                dbVergeFrontHeight.dValue = mDefault.mVergeFrontCladdingThick;
                chbCreateVergeFront.Checked = mDefault.mCreateVergeFrontCladding;

                chbCreateAdditionalBattens.Checked = mDefault.mCreateAddBatten;
                dbAddBattenWidth.dValue = mDefault.mAddBattenWidth;
                dbAddBattenHeight.dValue = mDefault.mAddBattenHeight;
                dbAddBattenPartition.dValue = mDefault.mAddBattenPartition;
                dbAddBattenStartDis.dValue = mDefault.mAddBattenStartDis;
                dbAddBattenDisPlane.dValue = mDefault.mAddBattenPlaneDis;
                dbAddBattenOverhang.dValue = mDefault.mAddBattenOverhang;
            }
            catch (Exception ex) { Globals.AddError(ex); }
        }

        /// <summary>
        /// Rebuilds the preview for the single line mReflineID. If that line is the surface's own
        /// parent of code 80121, eaves construction is built from the line's first child of code
        /// 80004. Otherwise verge construction is built against mSurfaceID. Any failed lookup
        /// returns before CreatePreview.
        /// </summary>
        private void CoordinateCreatingSingle()
        {
            try
            {
                // Skips builds triggered by control assignments during load.
                if (mIsOnLoad)
                    return;

                // -1 means the surface has no parent of either code, and nothing is built.
                int phaseID = ProjectTree().NODE_FindParent(mSurfaceID, 80101, 80102);
                if (phaseID == -1)
                    return;

                // A fresh scratch tree replaces the previous one, so parts from earlier rebuilds
                // are never mixed into this one.
                mBuffer = new NCTreeStructW();
                mBuffer.NODE_SelectComponent("BEAM");
                // Get43 is the origin Z of the current build section's matrix; the plate matrices
                // later subtract this same value. The new logical node is lifted to that height.
                double z = ProjectTree().NODE_GetMatrix(mMdiParent.project.CurrentBuildSectionID).Get43();
                Matrix43W m = new Matrix43W();
                m.SetOrigin(0, 0, z);
                // All plates of this rebuild become children of this logical node. Its origin Z is
                // the reason CreateVergeConstruction and CreateEavesConstruction subtract the
                // build-section Z from their plate matrices.
                int logid = mBuffer.NODE_CreateLogicalClient(0, "HN", m);
                mBuffer.NODE_SetAsCurrent(logid);
                mBuffer.NODE_SetMachineNumber(20001);

                int creaseParentID = ProjectTree().NODE_FindParent(mSurfaceID, 80121);
                // The eaves branch runs only when the reference line is the surface's own parent
                // of code 80121. Any other line is treated as a verge.
                if (mReflineID == creaseParentID)
                {
                    // Only the first returned ID is used. It must itself have this line as its
                    // parent of code 80121, otherwise the rebuild stops.
                    longArrayW creaseID = ProjectTree().BOUGH_GetTreeIDArray(mReflineID, 80004, 80004);
                    if (creaseID == null || creaseID.Count == 0)
                        return;
                    if (ProjectTree().NODE_FindParent(creaseID.ItemVal(0), 80121) != mReflineID)
                        return;
                    ProjectTree().NODE_SetAsCurrent(creaseID.ItemVal(0));
                    // about is the overhang depth used for the rectangle. niveau is the eaves
                    // height plus the user Z offset.
                    double about = TreeCNC.GetAttibuteDouble(ProjectTree(), RoofCreaseW.SEavesAbout());
                    double niveau = TreeCNC.GetAttibuteDouble(ProjectTree(), RoofCreaseW.SEavesNiveau()) + dbZOffset.dValue;
                    // A positive Z offset raises the construction, so the overhang shrinks by
                    // offset / tan(pitch), with pitch converted from degrees. Example: offset 50
                    // at 45° gives a reduction of 50, and at 30° about 86.6.
                    if (this.dbZOffset.dValue > 0)
                    {
                        double pitch = TreeCNC.GetAttibuteDouble(ProjectTree(), RoofCreaseW.SPitch());
                        about -= this.dbZOffset.dValue / Math.Tan(pitch / 180 * Math.PI);
                    }

                    ProjectTree().NODE_SetAsCurrent(mReflineID);
                    // LX is the length of the reference line along its local X axis. The rectangle
                    // spans it from 0 to lx.
                    double lx = TreeCNC.GetParameter(ProjectTree(), "LX");

                    double frontX = 0;
                    double rearX = 0;
                    // With the whole-eaves option, the rectangle reaches 1000 beyond both line
                    // ends, so only the surface outline limits the intersection.
                    if (chbWholeEaves.Checked)
                        frontX = rearX = 1000;

                    // calc construction overhang size
                    PolygonW ovh = new PolygonW();
                    // The rectangle is built in the line's local frame, running from y = 0 to y =
                    // -about. Example: lx 5000, about 600, not whole eaves gives corners (0,0),
                    // (0,-600), (5000,-600), (5000,0).
                    ovh.Add(new PolyPointW(-frontX, 0, 0));
                    ovh.Add(new PolyPointW(-frontX, -about, 0));
                    ovh.Add(new PolyPointW(lx + rearX, -about, 0));
                    ovh.Add(new PolyPointW(lx + rearX, 0, 0));
                    // Moved into the global frame so it can be intersected with the globally
                    // placed surface polygon.
                    ovh.Trans(ProjectTree().NODE_GetCurrentMatrix());

                    // get roof surface details
                    Beaver.Common.Roof.RoofSurface roofSurface = TreeCNC.GetPlatePolygon87(ProjectTree(), mSurfaceID);
                    // A missing surface polygon ends the rebuild silently.
                    if (roofSurface == null)
                        return;
                    PolygonW surPoly = new PolygonW();
                    surPoly.Clone(surPoly, roofSurface);
                    surPoly.Trans(roofSurface.matrix43W);
                    // The roof plane comes from the first three vertices while they still carry
                    // their real Z. It is used later for sawing and projection after the polygon
                    // has been flattened.
                    EqPlane surPlane = new EqPlane(new VecXYZ(surPoly.Item(0)), new VecXYZ(surPoly.Item(1)),
                                                    new VecXYZ(surPoly.Item(2)));

                    // calc intersection polygons
                    ProjectTree().NODE_SetAsCurrent(mReflineID);
                    // Flattening to Z = 0 makes the Boolean intersection a plan-view operation.
                    for (int i = 0; i < surPoly.Count; i++)
                    {
                        surPoly.Item(i).Z = 0;
                    }
                    // Each resulting polygon becomes one plate. An empty result ends the rebuild
                    // without a preview refresh.
                    PolygonArrayW polys = PolygonW.BoolIntersection(ovh, surPoly, 1);
                    if (polys == null || polys.Count == 0)
                        return;

                    // create the construction
                    CreateEavesConstruction(logid, mReflineID, creaseID.ItemVal(0), polys, niveau, 
                                                about, surPlane);
                }
                else
                {
                    // get roof surface details
                    Beaver.Common.Roof.RoofSurface roofSurface = TreeCNC.GetPlatePolygon87(ProjectTree(), mSurfaceID);
                    // The verge branch reads the surface first, because it needs no attribute from
                    // the reference line beyond its length.
                    if (roofSurface == null)
                        return;
                    PolygonW surPoly = new PolygonW();
                    surPoly.Clone(surPoly, roofSurface);
                    surPoly.Trans(roofSurface.matrix43W);
                    EqPlane surPlane = new EqPlane(new VecXYZ(surPoly.Item(0)), new VecXYZ(surPoly.Item(1)),
                                                    new VecXYZ(surPoly.Item(2)));

                    // calc construction overhang size
                    ProjectTree().NODE_SetAsCurrent(mReflineID);
                    // Plan-view flattening, done after the plane has been taken from the 3D
                    // points.
                    surPoly.SetPointZToZero();
                    ProjectTree().NODE_SetAsCurrent(mReflineID);
                    double lx = TreeCNC.GetParameter(ProjectTree(), "LX");

                    // For a verge, the default strip runs 300 past each line end. Whole eaves sets
                    // the extension to 0, so the strip matches the line length exactly.
                    double frontX = 300;
                    if (chbWholeEaves.Checked)
                        frontX = 0;

                    // Fixed 300-deep strip on the negative Y side of the line, in line-local
                    // coordinates.
                    PolygonW ovh = new PolygonW();
                    ovh.Add(new PolyPointW(-frontX, 0, 0));
                    ovh.Add(new PolyPointW(-frontX, -300, 0));
                    ovh.Add(new PolyPointW(lx + frontX, -300, 0));
                    ovh.Add(new PolyPointW(lx + frontX, 0, 0));
                    ovh.Trans(ProjectTree().NODE_GetCurrentMatrix());

                    // calc intersection polygons
                    PolygonArrayW polys = PolygonW.BoolIntersection(surPoly, ovh, 1);
                    // A verge line that does not overlap the surface in plan yields no parts.
                    if (polys == null || polys.Count == 0)
                        return;

                    // The surface's tree ID is passed along so the verge builder can read its
                    // matrix and its existing battens.
                    CreateVergeConstruction(logid, mReflineID, roofSurface.TreeID, polys, surPlane);
                }

                // Reached only when a branch got this far. The early returns above skip it, so the
                // view keeps the boxes of the last completed preview.
                CreatePreview(mBuffer);
            }
            catch (Exception ex) { Globals.AddError(ex); }
        }

        /// <summary>
        /// Full rebuild. With a specific line it delegates to CoordinateCreatingSingle. Otherwise
        /// it walks every line of code 80121 under the surface's phase. Lines that have a child of
        /// code 80004 with a surface under it get eaves construction. Lines without such a surface
        /// are collected and later get verge construction against every phase surface that does not
        /// already list them.
        /// </summary>
        private void CoordinateCreating()
        {
            try
            {
                if (mIsOnLoad)
                    return;

                // Any specific line bypasses the phase-wide walk entirely.
                if (mReflineID != -1)
                {
                    CoordinateCreatingSingle();
                    return;
                }

                int phaseID = ProjectTree().NODE_FindParent(mSurfaceID, 80101, 80102);
                if (phaseID == -1)
                    return;

                // Every reference line of the phase. An empty phase builds nothing and leaves the
                // old preview.
                longArrayW refLines = ProjectTree().BOUGH_GetTreeIDArray(phaseID, 80121, 80121);
                if (refLines == null || refLines.Count == 0)
                    return;

                // Same scratch-tree setup as the single path. All eaves and verge parts of this
                // rebuild share the one logical node logid.
                mBuffer = new NCTreeStructW();
                mBuffer.NODE_SelectComponent("BEAM");
                double z = ProjectTree().NODE_GetMatrix(mMdiParent.project.CurrentBuildSectionID).Get43();
                Matrix43W m = new Matrix43W();
                m.SetOrigin(0, 0, z);
                int logid = mBuffer.NODE_CreateLogicalClient(0, "HN", m);
                mBuffer.NODE_SetAsCurrent(logid);
                mBuffer.NODE_SetMachineNumber(20001);

                // Lines found to have no surface under their first child. They are handled as
                // verges after the eaves loop.
                List<int> singleLines = new List<int>();

                for (int i = 0; i < refLines.Count; i++)
                {
                    longArrayW creaseID = ProjectTree().BOUGH_GetTreeIDArray(refLines.ItemVal(i), 80004, 80004);
                    if (creaseID == null || creaseID.Count == 0)
                        continue;
                    // Skips a line whose first child belongs to a different line of code 80121.
                    if (ProjectTree().NODE_FindParent(creaseID.ItemVal(0), 80121) != refLines.ItemVal(i))
                        continue;

                    // The surfaces under the line's first child, searched by four codes. Only the
                    // first one found is used for the eaves.
                    longArrayW sur = ProjectTree().BOUGH_GetTreeIDArray(creaseID.ItemVal(0), 80400,
                                                        80415, 80411, 80410);
                    if (sur == null || sur.Count == 0)
                    {
                        // No surface means no eaves here, so the line is queued for the verge pass
                        // instead.
                        singleLines.Add(refLines.ItemVal(i));
                        continue;
                    }
                    ProjectTree().NODE_SetAsCurrent(creaseID.ItemVal(0));
                    double about = TreeCNC.GetAttibuteDouble(ProjectTree(), RoofCreaseW.SEavesAbout());
                    double niveau = TreeCNC.GetAttibuteDouble(ProjectTree(), RoofCreaseW.SEavesNiveau()) + dbZOffset.dValue;
                    // Same offset correction as in the single path: raising by the offset shortens
                    // the overhang by offset / tan(pitch).
                    if (this.dbZOffset.dValue > 0)
                    {
                        double pitch = TreeCNC.GetAttibuteDouble(ProjectTree(), RoofCreaseW.SPitch());
                        about -= this.dbZOffset.dValue / Math.Tan(pitch / 180 * Math.PI);
                    }

                    // get roof surface details
                    Beaver.Common.Roof.RoofSurface roofSurface = TreeCNC.GetPlatePolygon87(ProjectTree(), sur.ItemVal(0));
                    if (roofSurface == null)
                        continue;
                    PolygonW surPoly = new PolygonW();
                    surPoly.Clone(surPoly, roofSurface);
                    surPoly.Trans(roofSurface.matrix43W);
                    EqPlane surPlane = new EqPlane(new VecXYZ(surPoly.Item(0)), new VecXYZ(surPoly.Item(1)),
                                                    new VecXYZ(surPoly.Item(2)));
                    ProjectTree().NODE_SetAsCurrent(refLines.ItemVal(0));
                    for (int j = 0; j < surPoly.Count; j++)
                    {
                        surPoly.Item(j).Z = 0;
                    }

                    ProjectTree().NODE_SetAsCurrent(refLines.ItemVal(i));
                    double lx = TreeCNC.GetParameter(ProjectTree(), "LX");

                    // The line's global matrix is kept for both the probe ray and the overhang
                    // rectangle.
                    Matrix43W mat = ProjectTree().NODE_GetCurrentMatrix();
                    double frontX = 0;
                    double rearX = 0;

                    if (chbWholeEaves.Checked)
                        frontX = rearX = 1000;
                    else
                    {
                        // Without whole eaves, each end of the rectangle is extended only if the
                        // surface outline there is formed by an edge whose start vertex has Typ 6.
                        List<EqRay> surfaceRays = new List<EqRay>();

                        for (int j = 0; j < surPoly.Count; j++)
                        {
                            if (surPoly.Item(j).Typ == 6)
                            {
                                PolyPointW nextP;
                                // Closes the outline: the last vertex pairs with the first.
                                if (j == surPoly.Count - 1)
                                    nextP = surPoly.Item(0);
                                else
                                    nextP = surPoly.Item(j + 1);
                                surfaceRays.Add(new EqRay(true, surPoly.Item(j).X, surPoly.Item(j).Y, 0,
                                                nextP.X, nextP.Y, 0));
                            }
                        }
                        if (surfaceRays.Count != 0)
                        {
                            // Probe ray 0.1 inside the overhang edge, from x = -1000 to lx + 1000
                            // in line-local coordinates. Clipping it to the surface shows where
                            // the surface actually ends along that depth.
                            EqRayW construction = new EqRayW(-1000, -about + 0.1, lx + 1000 + 1000, 0);
                            construction = mat.MultRay(construction);
                            EqRayArrayW po = new EqRayArrayW();
                            po.Add(construction);
                            // Keeps only the parts of the probe that lie inside the flattened
                            // surface polygon.
                            po = MCppLink.PolygonW.ClippLines(po, surPoly, new PolygonArrayW(), 1);
                            if (po != null && po.Count != 0)
                            {
                                List<EqRay> cutRays = new List<EqRay>();
                                for (int j = 0; j < po.Count; j++)
                                {
                                    EqRayW c = po.Item(j);
                                    cutRays.Add(new EqRay(c.OrgX, c.OrgY, c.DirX, c.DirY));
                                }
                                bool leftPoint = false;
                                bool rightPoint = false;
                                foreach (EqRay r in cutRays)
                                {
                                    foreach (EqRay r1 in surfaceRays)
                                    {
                                        VecXYZ point = EqRay.InterSectionTwoRays(r, r1);
                                        if (point != null)
                                        {
                                            // A Typ-6 edge meeting a clipped probe segment within
                                            // 0.01 of its start marks the left end, and within
                                            // 0.01 of its end marks the right end. Example: a
                                            // segment from (0,-599.9) ends on such an edge, so
                                            // frontX becomes 1000.
                                            if (r.Org.GetDistanceTo(point) < 0.01)
                                                leftPoint = true;
                                            else if (r.NewP2.GetDistanceTo(point) < 0.01)
                                                rightPoint = true;
                                        }
                                    }
                                }
                                if (leftPoint)
                                    frontX = 1000;
                                if (rightPoint)
                                    rearX = 1000;
                            }
                        }
                    }
                    // Same rectangle shape as in the single eaves path. frontX and rearX may now
                    // differ, so each end is extended independently.
                    PolygonW ovh = new PolygonW();
                    ovh.Add(new PolyPointW(-frontX, 0, 0));
                    ovh.Add(new PolyPointW(-frontX, -about, 0));
                    ovh.Add(new PolyPointW(lx + rearX, -about, 0));
                    ovh.Add(new PolyPointW(lx + rearX, 0, 0));
                    ovh.Trans(mat);

                    PolygonArrayW polys = PolygonW.BoolIntersection(ovh, surPoly, 1);
                    // A line whose rectangle misses its surface is skipped, and the remaining
                    // lines are still built.
                    if (polys == null || polys.Count == 0)
                        continue;

                    CreateEavesConstruction(logid, refLines.ItemVal(i), sur.ItemVal(0), polys, niveau,
                                                about, surPlane);
                }

                // get all surfaces
                longArrayW sur1 = ProjectTree().BOUGH_GetTreeIDArray(phaseID, 80400,
                                                    80415, 80411, 80410);
                
                // Three parallel lists kept index-aligned: flattened polygon, surface object and
                // 3D plane for the same surface. They must be filled and read together.
                List<PolygonW> surs = new List<PolygonW>();
                List<Beaver.Common.Roof.RoofSurface> roofSurfaces = new List<Beaver.Common.Roof.RoofSurface>();
                List<EqPlane> surPlanes = new List<EqPlane>();
                for (int i = 0; i < sur1.Count; i++)
                {
                    // Surfaces without a polygon are left out of all three lists, which keeps the
                    // indices aligned.
                    Beaver.Common.Roof.RoofSurface roofSurface = TreeCNC.GetPlatePolygon87(ProjectTree(), sur1.ItemVal(i));
                    if (roofSurface != null)
                    {
                        PolygonW surPoly = new PolygonW();
                        surPoly.Clone(surPoly, roofSurface);
                        surPoly.Trans(roofSurface.matrix43W);
                        // As elsewhere, the plane is taken from the unflattened vertices before Z
                        // is zeroed.
                        EqPlane surPlane = new EqPlane(new VecXYZ(surPoly.Item(0)), new VecXYZ(surPoly.Item(1)),
                                                        new VecXYZ(surPoly.Item(2)));
                        ProjectTree().NODE_SetAsCurrent(refLines.ItemVal(0));
                        for (int j = 0; j < surPoly.Count; j++)
                        {
                            surPoly.Item(j).Z = 0;
                        }
                        surs.Add(surPoly);
                        roofSurfaces.Add(roofSurface);
                        surPlanes.Add(surPlane);
                    }
                }
                // Verge pass. Every queued line is intersected with every stored surface.
                foreach (int refLineID in singleLines)
                {
                    ProjectTree().NODE_SetAsCurrent(refLineID);
                    double lx = TreeCNC.GetParameter(ProjectTree(), "LX");

                    // 300 past each end by default, or exactly the line length with whole eaves,
                    // as in the single verge path.
                    double frontX = 300;
                    if (chbWholeEaves.Checked)
                        frontX = 0;

                    PolygonW ovh = new PolygonW();
                    ovh.Add(new PolyPointW(-frontX, 0, 0));
                    ovh.Add(new PolyPointW(-frontX, -300, 0));
                    ovh.Add(new PolyPointW(lx + frontX, -300, 0));
                    ovh.Add(new PolyPointW(lx + frontX, 0, 0));
                    ovh.Trans(ProjectTree().NODE_GetCurrentMatrix());

                    for (int i = 0; i < surs.Count; i++)
                    {
                        // A surface is skipped when the line appears among the code-80121 nodes
                        // under the surface's own parent of that code. A null list counts as not
                        // listed, so that surface is still processed.
                        int sur_phase_id = ProjectTree().NODE_FindParent(roofSurfaces[i].TreeID, 80121);
                        longArrayW ref_ids = ProjectTree().BOUGH_GetTreeIDArray(sur_phase_id, 80121, 80121);
                        bool lineOnSurface = false;
                        if (ref_ids != null)
                        {
                            for (int k = 0; k < ref_ids.Count; k++)
                            {
                                if (ref_ids.ItemVal(k) == refLineID)
                                {
                                    lineOnSurface = true;
                                    break;
                                }
                            }
                        }
                        // calc intersection polygons
                        if (!lineOnSurface)
                        {
                            // Each overlapping surface gets its own verge construction from this
                            // one line.
                            PolygonArrayW polys = PolygonW.BoolIntersection(surs[i], ovh, 1);
                            if (polys == null || polys.Count == 0)
                                continue;

                            CreateVergeConstruction(logid, refLineID, roofSurfaces[i].TreeID, polys, surPlanes[i]);
                        }
                    }
                }

                // Shows eaves and verge parts together once all lines are processed.
                CreatePreview(mBuffer);
            }
            catch (Exception ex) { Globals.AddError(ex); }
        }

        /// <summary>
        /// Places one plate per intersection polygon in the surface's frame, then builds verge
        /// battens, cladding and optional additional battens on it. Z levels are passed on as moveZ
        /// and battenHeight.
        /// </summary>
        private void CreateVergeConstruction(int logID, int refID, int surfaceID, PolygonArrayW polys, EqPlane surPlane)
        {
            try
            {
                if (polys == null || polys.Count == 0)
                    return;

                // Starts from the buffer root. Each polygon then makes the logical node current
                // again before creating its plate.
                mBuffer.NODE_SetAsCurrent(0);

                ProjectTree().NODE_SetAsCurrent(surfaceID);
                Matrix43W mat = ProjectTree().NODE_GetCurrentMatrix();
                ProjectTree().NODE_GetCurrentMatrix();
                // The inverse takes globally placed points into the surface-local frame in which
                // the plate polygon is defined.
                Matrix43W matInv = ProjectTree().NODE_GetCurrentMatrixInv();
                 
                double z = ProjectTree().NODE_GetMatrix(mMdiParent.project.CurrentBuildSectionID).Get43();
                // The plate sits under the logical node, which is already lifted by the
                // build-section Z. Subtracting that Z keeps the plate at the surface's true
                // height.
                mat.SetOrigin(mat.Get41(), mat.Get42(), mat.Get43() - z);
                double battenHeight = 0;
                // Reads the SBattenWidth attribute of the first code-80136 node under the
                // surface's parent of code 80004. It stays 0 when none exists and is used only to
                // lift the verge front board.
                longArrayW arr = ProjectTree().BOUGH_GetTreeIDArray(ProjectTree().NODE_FindParent(surfaceID, 80004), 80136, 80136);
                if (arr != null && arr.Count != 0)
                    battenHeight = TreeCNC.GetAttibuteDouble(ProjectTree(), arr.ItemVal(0), RoofBattensW.SBattenWidth());
                

                for (int i = 0; i < polys.Count; i++)
                {
                    mBuffer.NODE_SetAsCurrent(logID);
                    PolygonW poly = polys.Item(i);
                    // Plan-view edges and their vertical cutting planes, one plane per edge with
                    // the same index. CutTimberAtLines relies on this pairing.
                    List<EqRay> localRays = GetRayListOfPolygon(poly);
                    List<EqPlane> cutPlanes = GetPlanesOfRays(localRays);

                    // Each plan vertex is pushed along a vertical ray onto the roof plane. This
                    // gives the plate outline lying on the surface, with the same vertex count and
                    // order as poly.
                    PolygonW rearPoly = new PolygonW();
                    for (int j = 0; j < poly.Count; j++)
                    {
                        VecXYZ v = new EqRay(false, new VecXYZ(poly.Item(j)), new VecXYZ(0, 0, 100)).InterSection(surPlane);
                        rearPoly.Add(v.convertPolyPoint());
                    }
                    // place cladding plate
                    rearPoly.Trans(matInv);
                    // Plate outline in surface-local coordinates. mat carries it back to its real
                    // position.
                    int plate = mBuffer.PLATE_Create("Gesimsfläche", rearPoly, 83012, 0, mat);
                    TreeCNC.SetComponentColor(mBuffer, plate, Color.Blue, 0);
                    // Flattened in the surface-local frame. All verge parts below are laid out in
                    // this 2D plate frame.
                    for (int j = 0; j < rearPoly.Count; j++)
                    {
                        rearPoly.Item(j).Z = 0;
                    }
                    List<EqRay> localRaysRear = GetRayListOfPolygon(rearPoly);
                    double moveZ;
                    // moveZ receives the gap between the roof plane and existing battens, or 0
                    // when none are found or additional battens are on.
                    CreateVergeBatten(plate, surfaceID, rearPoly, localRaysRear, cutPlanes, surPlane, matInv, out moveZ);

                    // With additional battens, the user's distance from the plane replaces the
                    // measured gap.
                    if (chbCreateAdditionalBattens.Checked)
                        moveZ = dbAddBattenDisPlane.dValue;
                    // The 60 is not used as given; CreateVergeCladding recomputes overhang from
                    // the polygon's X extent.
                    CreateVergeCladding(plate, rearPoly, 60, localRaysRear, cutPlanes, moveZ, battenHeight);
                    CreateVergeAdditionalBattens(plate, rearPoly, 60, localRaysRear, cutPlanes, moveZ);
                }
            }
            catch (Exception ex) { Globals.AddError(ex); }
        }

        /// <summary>
        /// Lays verge boards side by side across the polygon's X extent. The last board takes the
        /// leftover width, and the optional front board closes the outer side. Board Z sits below
        /// any doubler and additional battens.
        /// </summary>
        private void CreateVergeCladding(int plateID, PolygonW poly, double overhang,
                                          List<EqRay> localRays, List<EqPlane> cutPlanes, double moveZ,
                                            double battenHeight)
        {
            try
            {
                // Depth taken up by layers above the cladding: the doubler when enabled, plus the
                // additional batten height when enabled.
                double overHanging = this.dbVergeDoublerHeight.dValue;
                if (!chbCreateVergeDoubler.Checked)
                    overHanging = 0;

                if (this.chbCreateAdditionalBattens.Checked)
                    overHanging += dbAddBattenHeight.dValue;

                EqRayArrayW clippLines = new EqRayArrayW();

                double start = -dbVergeCladdingWidth.dValue * 0.5;
                double ymin = poly.Get_Ymin();
                double heigth = poly.Get_Ymax() - ymin;

                double xmin = poly.Get_Xmin();
                // The strip width to fill is the polygon's own X extent. The parameter value is
                // discarded.
                overhang = poly.Get_Xmax() - xmin;
                double dirX = -1;
                // Boards advance toward negative X unless the polygon starts clearly to the right
                // of the origin, at more than 0.1.
                if (xmin > 0.1)
                    dirX = 1;

                // Example: width 500 and board 120 give 4 boards and 20 left over. Width 480 gives
                // 0 left over, so the last full board becomes the rest piece (rest 120, 3 regular
                // boards).
                int count = (int)(overhang / dbVergeCladdingWidth.dValue);
                double restWidth = dbVergeCladdingWidth.dValue * count;
                restWidth = overhang - restWidth;
                if (restWidth < 0.1)
                {
                    restWidth = dbVergeCladdingWidth.dValue;
                    count--;
                }
                // For a polygon on the positive side, the first board centre is shifted to begin
                // at its left edge.
                if (xmin > 0.1)
                    start += xmin;



                // Board centre lines: with board width 120 starting at -60, the centres are 60,
                // 180, 300, 420.
                for (int i = 0; i < count; i++)
                {
                    start += dbVergeCladdingWidth.dValue;
                    clippLines.Add(new EqRayW(start * dirX, ymin, 0, heigth));
                }
                // The last centre is placed in the middle of the rest strip. In the 500-wide
                // example it lands at 420 + 10 + 60 = 490, the middle of 480–500.
                start += restWidth * 0.5 + dbVergeCladdingWidth.dValue * 0.5;
                clippLines.Add(new EqRayW(start * dirX, ymin, 0, heigth));

                // Centre lines are trimmed to the polygon, so board lengths follow the plate
                // outline.
                clippLines = PolygonW.ClippLines(clippLines, poly, new PolygonArrayW(), 1);
                if (clippLines == null)
                    return;
                double width = dbVergeCladdingWidth.dValue;
                for (int i = 0; i < clippLines.Count; i++)
                {
                    mBuffer.NODE_SetAsCurrent(plateID);
                    // The rest width goes to the last segment in the clipped list.
                    if (i == clippLines.Count - 1)
                        width = restWidth;
                    // Board centre Z is half a board below the layers above it, shifted by moveZ.
                    int timber = mBuffer.NODE_PlaceComponent(mStrMan.FindStringByKey("Board"), new XYZW(clippLines.Item(i).OrgX, clippLines.Item(i).OrgY,
                                                - dbVergeCladdingHeight.dValue * 0.5 - overHanging + moveZ),
                                                new XYZW(clippLines.Item(i).OrgX + clippLines.Item(i).DirX, 
                                                        clippLines.Item(i).OrgY + clippLines.Item(i).DirY,
                                                        -dbVergeCladdingHeight.dValue * 0.5 - overHanging + moveZ),
                                                0, width, dbVergeCladdingHeight.dValue);
                    SetMaterial(timber, 10209);
                    // No back cut is applied at either end (0, 0), so the board is sawn straight
                    // at the plate edges.
                    CutTimberAtLines(timber, new EqRay(clippLines.Item(i).OrgX, clippLines.Item(i).OrgY, 
                                                        clippLines.Item(i).DirX, clippLines.Item(i).DirY),
                                            localRays, cutPlanes, 0, 0);

                }

                // create the front board
                if (chbCreateVergeFront.Checked)
                {
                    // The front board stands just outside the far edge of the strip. For a polygon
                    // on the positive side, its position is measured from xmin.
                    double xdir = 0;
                    if (xmin > 0.1)
                        xdir = xmin;

                    mBuffer.NODE_SetAsCurrent(plateID);
                    // Front board centre, raised by the measured batten height and moveZ.
                    double niveauZ = -dbVergeFrontWidth.dValue * 0.5 + moveZ + battenHeight;
                    int timber = mBuffer.NODE_PlaceComponent(mStrMan.FindStringByKey("Board"),
                                                new XYZW(dirX * (overhang + dbVergeFrontHeight.dValue * 0.5) + xdir, ymin, niveauZ),
                                                new XYZW(dirX * (overhang + dbVergeFrontHeight.dValue * 0.5) + xdir, ymin + heigth, niveauZ),
                                                Math.PI / 2, dbVergeFrontWidth.dValue, dbVergeFrontHeight.dValue);
                    SetMaterial(timber, 10209);
                    CutTimberAtLines(timber, new EqRay(dirX * (overhang + dbVergeFrontHeight.dValue * 0.5) + xdir, ymin, 0, heigth),
                                        localRays, cutPlanes, 0, 0);
                }
            }
            catch (Exception ex) { Globals.AddError(ex); }
        }

        /// <summary>
        /// When enabled, places evenly spaced horizontal battens across the polygon's Y range and,
        /// if the doubler is on, a doubler batten directly below each one. The user overhang value
        /// becomes a back cut at one end.
        /// </summary>
        private void CreateVergeAdditionalBattens(int plateID, PolygonW poly, double overhang,
                                          List<EqRay> localRays, List<EqPlane> cutPlanes, double moveZ)
        {
            try
            {
                if (!chbCreateAdditionalBattens.Checked)
                    return;
                EqRayArrayW clippLines = new EqRayArrayW();

                // The constant offset -4 moves every batten line down by the same amount.
                double start = -4;
                double ymin = poly.Get_Ymin();
                double heigth = poly.Get_Ymax() - ymin;

                double xmin = poly.Get_Xmin();
                overhang = poly.Get_Xmax() - xmin;
                double dirX = -1;
                if (xmin > 0.1)
                    dirX = 1;

                // Example: height 2000, start distance 100 and partition 600 give area 1800, count
                // = 3 + 1 = 4, and space 450. That makes 5 lines from ymin + 96 to ymin + 1896.
                double areaHeigth = heigth - dbAddBattenStartDis.dValue * 2;
                double countDouble = areaHeigth / dbAddBattenPartition.dValue;
                int count = (int)countDouble;
                count++;
                double space = areaHeigth / count;

                start += ymin + dbAddBattenStartDis.dValue;
                // The first line sits at the start distance. The loop adds count more lines, so
                // count + 1 battens cover the area end to end.
                clippLines.Add(new EqRayW(xmin, start, overhang, 0));
                for (int i = 0; i < count; i++)
                {
                    start += space;
                    clippLines.Add(new EqRayW(xmin, start, overhang, 0));
                }


                // Lines are trimmed to the plate outline before battens are placed.
                clippLines = PolygonW.ClippLines(clippLines, poly, new PolygonArrayW(), 1);
                if (clippLines == null)
                    return;

                // The overhang value is sent as the start back cut when dirX is +1 and as the end
                // back cut when dirX is -1.
                double battenOver = dbAddBattenOverhang.dValue;
                double over2 = 0;
                if (dirX < 0)
                {
                    over2 = battenOver;
                    battenOver = 0;
                }
                for (int i = 0; i < clippLines.Count; i++)
                {
                    mBuffer.NODE_SetAsCurrent(plateID);
                    // Batten centre half its height below moveZ, so its top face lies at moveZ.
                    int timber = mBuffer.NODE_PlaceComponent(mStrMan.FindStringByKey("Batten"), new XYZW(clippLines.Item(i).OrgX, clippLines.Item(i).OrgY,
                                                - dbAddBattenHeight.dValue * 0.5 + moveZ),
                                                new XYZW(clippLines.Item(i).OrgX + clippLines.Item(i).DirX,
                                                        clippLines.Item(i).OrgY + clippLines.Item(i).DirY,
                                                        - dbAddBattenHeight.dValue * 0.5 + moveZ),
                                                0, dbAddBattenWidth.dValue, dbAddBattenHeight.dValue);
                    this.SetMaterial(timber, 10203);
                    CutTimberAtLines(timber, new EqRay(clippLines.Item(i).OrgX, clippLines.Item(i).OrgY,
                                                        clippLines.Item(i).DirX, clippLines.Item(i).DirY),
                                            localRays, cutPlanes, battenOver, over2);

                    // create vergeDoubler
                    if (chbCreateVergeDoubler.Checked)
                    {
                        // The doubler is stacked directly under the additional batten: its centre
                        // lies a full batten height plus half its own height below moveZ.
                        mBuffer.NODE_SetAsCurrent(plateID);
                        timber = mBuffer.NODE_PlaceComponent(mStrMan.FindStringByKey("Batten"), new XYZW(clippLines.Item(i).OrgX, clippLines.Item(i).OrgY,
                                                     -dbVergeDoublerHeight.dValue*0.5 - dbAddBattenHeight.dValue + moveZ),
                                                     new XYZW(clippLines.Item(i).OrgX + clippLines.Item(i).DirX,
                                                             clippLines.Item(i).OrgY + clippLines.Item(i).DirY,
                                                             -dbVergeDoublerHeight.dValue*0.5 - dbAddBattenHeight.dValue + moveZ),
                                                     0, dbVergeDoublerWidth.dValue, dbVergeDoublerHeight.dValue);
                        SetMaterial(timber, 10203);
                        CutTimberAtLines(timber, new EqRay(clippLines.Item(i).OrgX, clippLines.Item(i).OrgY,
                                                            clippLines.Item(i).DirX, clippLines.Item(i).DirY),
                                                localRays, cutPlanes, 0, 0);
                    }
                }
            }
            catch (Exception ex) { Globals.AddError(ex); }
        }

        /// <summary>
        /// Adds value only if no entry lies within 0.01 of it. Example: with [100.0], adding
        /// 100.005 does nothing and adding 100.02 appends.
        /// </summary>
        private void AddDoubleToList(List<double> doubles, double value)
        {
            try
            {
                foreach (double d in doubles)
                {
                    if (Math.Abs(d - value) < 0.01)
                        return;
                }
                doubles.Add(value);
            }
            catch (Exception ex) { Globals.AddError(ex); }
        }

        /// <summary>
        /// Measures the gap between the roof plane and existing battens of the surface's parent
        /// into moveZ. When the doubler is on, it places one doubler batten per distinct batten row
        /// along the plate. Additional battens disable this whole step.
        /// </summary>
        private void CreateVergeBatten(int plateID, int surfaceID, PolygonW poly,
                                          List<EqRay> localRays, List<EqPlane> cutPlanes, EqPlane surPlane,
                                            Matrix43W surfaceMatInv, out double moveZ)
        {
            // Set before the try so every early return still hands back a defined value.
            moveZ = 0;
            try
            {
                if (chbCreateAdditionalBattens.Checked)
                    return;

                // Existing battens are searched under the surface's direct parent, not under the
                // surface itself.
                surfaceID = ProjectTree().NODE_GetParentID(surfaceID, 1);
                longArrayW battens = ProjectTree().BOUGH_GetTreeIDArray(surfaceID, 10203, 10203);
                if (battens == null || battens.Count == 0)
                    return;

                BeaverDll.Common.Matrix43 matInv = new BeaverDll.Common.Matrix43(surfaceMatInv);

                List<double> ys = new List<double>();
                for (int i = 0; i < battens.Count; i++)
                {
                    // Each existing batten's axis origin is projected onto the roof plane. The gap
                    // and the row position both come from that projection.
                    FormularCut batt = new FormularCut(ProjectTree(), battens.ItemVal(i), ePageTypes.CUT);
                    EqRay ray = batt.GetAxis();
                    VecXYZ pointOnSur = EqPlane.GetPointProjection(surPlane, ray.Org);
                    if (i == 0)
                    {
                        // Only the first batten sets the gap: the distance from the axis to the
                        // plane minus half the batten's thickness. Example: 40 from the plane with
                        // sizeZ 30 gives moveZ 25.
                        moveZ = pointOnSur.GetDistanceTo(ray.Org);
                        moveZ = moveZ - batt.sizeZ * 0.5;
                        // Without a doubler, only the gap is needed, so the loop stops after the
                        // first batten.
                        if (!chbCreateVergeDoubler.Checked)
                            return;
                    }
                    // Converted into the surface-local frame so its Y matches the plate polygon.
                    // Rows closer than 0.01 collapse into one.
                    VecXYZ ptlocal = matInv.MultPoint(pointOnSur);
                    AddDoubleToList(ys, ptlocal.Y);
                }

                if (!chbCreateVergeDoubler.Checked)
                    return;

                // calc the cut lines
                EqRayArrayW lines = new EqRayArrayW();
                // One horizontal line per distinct row across the plate's full X extent, trimmed
                // to its outline below.
                double xmin = poly.Get_Xmin();
                double over = poly.Get_Xmax() - xmin;
                foreach (double y in ys)
                {
                    lines.Add(new EqRayW(xmin, y, over, 0));
                }
                lines = PolygonW.ClippLines(lines, poly, new PolygonArrayW(), 1);
                if (lines == null)
                    return;

                for (int i = 0; i < lines.Count; i++)
                {
                    mBuffer.NODE_SetAsCurrent(plateID);
                    // The doubler's top face sits at moveZ, directly under the existing battens'
                    // level.
                    int timber = mBuffer.NODE_PlaceComponent(mStrMan.FindStringByKey("Batten"), new XYZW(lines.Item(i).OrgX, lines.Item(i).OrgY,
                                                - dbVergeDoublerHeight.dValue * 0.5 + moveZ),
                                                new XYZW(lines.Item(i).OrgX + lines.Item(i).DirX,
                                                        lines.Item(i).OrgY + lines.Item(i).DirY,
                                                        - dbVergeDoublerHeight.dValue * 0.5 + moveZ),
                                                0, dbVergeDoublerWidth.dValue, dbVergeDoublerHeight.dValue);
                    this.SetMaterial(timber, 10203);
                    CutTimberAtLines(timber, new EqRay(lines.Item(i).OrgX, lines.Item(i).OrgY,
                                                        lines.Item(i).DirX, lines.Item(i).DirY),
                                            localRays, cutPlanes, 0, 0);
                }
            }
            catch (Exception ex) { Globals.AddError(ex); }
        }

        /// <summary>
        /// Places one plate per polygon at eaves height in the reference line's frame, then builds
        /// the construction battens, sub-battens and cladding on it in that order. mat positions
        /// the plate under the lifted logical node, and mat1 gives true global positions for
        /// sawing.
        /// </summary>
        private void CreateEavesConstruction(int logID, int refID, int creaseID, PolygonArrayW polys, double niveau, 
                                                double overhang, EqPlane cutPlane)
        {
            try
            {
                if (polys == null || polys.Count == 0)
                    return;

                // Starts from the buffer root. Each polygon then makes the logical node current
                // before its plate is created.
                mBuffer.NODE_SetAsCurrent(0);

                ProjectTree().NODE_SetAsCurrent(refID);
                // Three reads of the line frame: one for the plate, one for global saw positions,
                // and the inverse to bring polygons into line-local coordinates.
                Matrix43W mat = ProjectTree().NODE_GetCurrentMatrix();
                Matrix43W mat1 = ProjectTree().NODE_GetCurrentMatrix();
                Matrix43W matInv = ProjectTree().NODE_GetCurrentMatrixInv();

                double z = ProjectTree().NODE_GetMatrix(mMdiParent.project.CurrentBuildSectionID).Get43();
                // The plate matrix adds the eaves height and removes the build-section Z already
                // applied by the logical node. mat1 keeps the full global height.
                mat.SetOrigin(mat.Get41(), mat.Get42(), mat.Get43() + niveau - z);
                mat1.SetOrigin(mat1.Get41(), mat1.Get42(), mat1.Get43() + niveau);

                for (int i = 0; i < polys.Count; i++)
                {
                    mBuffer.NODE_SetAsCurrent(logID);
                    PolygonW poly = polys.Item(i);
                    // Edges and planes are taken in plan before poly is changed in place below.
                    List<EqRay> localRays = GetRayListOfPolygon(poly);
                    List<EqPlane> cutPlanes = GetPlanesOfRays(localRays);
                    // place cladding plate
                    poly.Trans(matInv);
                    // The polygon is now in line-local coordinates, so the overhang runs along
                    // negative Y from the line.
                    int plate = mBuffer.PLATE_Create("Gesimsfläche", poly, 83012, 0, mat);
                    TreeCNC.SetComponentColor(mBuffer, plate, Color.Blue, 0);
                    // Flattened so the layout below works in 2D. These edges, paired with the plan
                    // planes by index, trim every part.
                    for (int j = 0; j < poly.Count; j++)
                    {
                        poly.Item(j).Z = 0;
                    }
                    List<EqRay> localRaysFront = GetRayListOfPolygon(poly);

                    CreateEavesBattens(plate, creaseID, mat1, poly, overhang, cutPlane);
                    CreateEavesSubBatten(plate, poly, overhang, localRaysFront, cutPlanes);
                    CreateEavesCladding(plate, poly, overhang, localRaysFront, cutPlanes, cutPlane, mat1);
                }
            }
            catch (Exception ex) { Globals.AddError(ex); }
        }

        /// <summary>
        /// For each member under creaseID with code 10006 or 10007 whose X lies within the plate's
        /// X range, places a horizontal batten beside it across the overhang and a vertical piece
        /// at the line. Both are sawn against the roof plane.
        /// </summary>
        private void CreateEavesBattens(int plateID, int creaseID, Matrix43W refMat, PolygonW poly, double overhang,
                                            EqPlane cutPlane)
        {
            try
            {
                longArrayW arr = ProjectTree().BOUGH_GetTreeIDArray(creaseID, 10006, 10007);
                if (arr == null || arr.Count == 0)
                    return;
                
                double xmin = poly.Get_Xmin();
                double xmax = poly.Get_Xmax();

                List<double> constructionPos = new List<double>();

                for (int i = 0; i < arr.Count; i++)
                {
                    // A member with no movement is taken to be at x = 0.
                    XYZW pos = ProjectTree().NODE_MovementGet(arr.ItemVal(i), false);
                    double x = 0;
                    if (pos != null)
                        x = pos.GetX();
                    
                    // The range test uses the member's own position, before the offsets below are
                    // added.
                    if (x < xmin || x > xmax)
                        continue;
                    // The new batten is moved alongside the member by half the member's first
                    // parameter plus half the batten width. Example: x 1200, parameter 80, width
                    // 60 gives 1270.
                    x += ProjectTree().NODE_ParameterGet(arr.ItemVal(i), 1) * 0.5;
                    x += dbConstWidth.dValue * 0.5;
                    constructionPos.Add(x);
                }

                foreach(double c in constructionPos)
                {
                    mBuffer.NODE_SetAsCurrent(plateID);
                    // Horizontal batten from the line (y = 0) out to -overhang, resting on the
                    // plate.
                    XYZW end = new XYZW(c, -overhang, dbConstHeight.dValue * 0.5);
                    int timber = mBuffer.NODE_PlaceComponent(mStrMan.FindStringByKey("Batten"), new XYZW(c, 0, dbConstHeight.dValue * 0.5),
                                                    end, 0, dbConstWidth.dValue,
                                                    dbConstHeight.dValue);
                    TreeCNC.PlaceAlwaysCutsOnTheEnd(mBuffer, timber);
                    SetMaterial(timber, 10203);
                    // The far end is sawn at the roof plane only when the Z offset is zero or
                    // more. The end point is first converted to global with mat1.
                    if (this.dbZOffset.dValue >= 0)
                    {
                        end = refMat.MultPoint(end.GetX(), end.GetY(), end.GetZ());
                        mBuffer.CNC_PlaceSaw(timber, new EqRayW(end.GetX(), end.GetY(), end.GetZ(), 0, 0, 0),
                                            EqPlane.Convert(cutPlane), new EqPlaneW(), 0, false);
                    }

                    mBuffer.NODE_SetAsCurrent(plateID);
                    // Upright piece rotated by π/2, running from the batten height up to z = 100.
                    // Its end is always sawn at the roof plane.
                    end = new XYZW(c, -dbConstHeight.dValue * 0.5, 100);
                    timber = mBuffer.NODE_PlaceComponent(mStrMan.FindStringByKey("Batten"), new XYZW(c, -dbConstHeight.dValue * 0.5, dbConstHeight.dValue),
                                                    end, Math.PI / 2, dbConstWidth.dValue,
                                                    dbConstHeight.dValue);
                    this.SetMaterial(timber, 10203);
                    TreeCNC.PlaceAlwaysCutsOnTheEnd(mBuffer, timber);
                    end = refMat.MultPoint(end.GetX(), end.GetY(), end.GetZ());
                    mBuffer.CNC_PlaceSaw(timber, new EqRayW(end.GetX(), end.GetY(), end.GetZ(), 0, 0, 0),
                                            EqPlane.Convert(cutPlane), new EqPlaneW(), 0, false);
                }
            }
            catch (Exception ex) { Globals.AddError(ex); }
        }

        /// <summary>
        /// Returns the closed outline as 2D edges with Z dropped: n vertices give n edges, the last
        /// one closing back to vertex 0. On an exception it logs and returns null.
        /// </summary>
        private List<EqRay> GetRayListOfPolygon(PolygonW poly)
        {
            try
            {
                List<EqRay> rays = new List<EqRay>();
                for (int i = 1; i < poly.Count; i++)
                {
                    PolyPointW pt1 = poly.Item(i - 1);
                    PolyPointW pt2 = poly.Item(i);
                    rays.Add(new EqRay(true, pt1.X, pt1.Y, 0, pt2.X, pt2.Y, 0));
                }
                PolyPointW p1 = poly.Item(poly.Count - 1);
                PolyPointW p2 = poly.Item(0);
                rays.Add(new EqRay(true, p1.X, p1.Y, 0,
                                      p2.X, p2.Y, 0));
                    return rays;
            }
            catch (Exception ex) { Globals.AddError(ex); }
            return null;

        }

        /// <summary>
        /// For each edge, a vertical plane containing it, with the normal (dirY, -dirX, 0) at right
        /// angles to the edge in plan. Example: direction (1,0) gives normal (0,-1,0). The list
        /// stays index-aligned with the rays.
        /// </summary>
        private List<EqPlane> GetPlanesOfRays(List<EqRay> rays)
        {
            try
            {
                List<EqPlane> planes = new List<EqPlane>();
                foreach (EqRay r in rays)
                {
                    planes.Add(new EqPlane(r.Org, new VecXYZ(r.Dir.Y, -r.Dir.X, 0)));
                }
                return planes;
            }
            catch (Exception ex) { Globals.AddError(ex); }
            return null;
        }

        /// <summary>
        /// Places count horizontal sub-battens across the overhang depth, from just below the line
        /// to just above the outer edge. Ends are cut at the plate outline with a negative back cut
        /// where all rows end flush.
        /// </summary>
        private void CreateEavesSubBatten(int plateID, PolygonW poly, double overhang, List<EqRay> localRays,
                                            List<EqPlane> cutPlanes)
        {
            try
            {
                if (!chbCreateSubBatten.Checked)
                    return;
                // The count is truncated from the numeric box, and 0 places nothing.
                int count = (int)dbSubBattenCnt.dValue;
                if (count == 0)
                    return;
                EqRayArrayW clippLines = new EqRayArrayW();
                
                // Example: overhang 600, width 50, count 3 gives spacing 550 / 2 = 275 and rows at
                // y = -25, -300, -575. Count 2 keeps the full 550 spacing, giving rows at -25 and
                // -575. Count 1 puts a single row at -300.
                double overhangSpace = overhang - dbSubBattenWidth.dValue;
                double pl = dbSubBattenWidth.dValue * 0.5;
                if (count == 1)
                    pl = overhang * 0.5;
                else if (count > 2)
                {
                    overhangSpace /= count - 1;
                }
                
                double xmin = poly.Get_Xmin();
                double xmax = poly.Get_Xmax();
                double length = xmax - xmin;

                for (int i = 0; i < count; i++)
                {
                    clippLines.Add(new EqRayW(xmin, -pl, length, 0));
                    pl += overhangSpace;
                }

                clippLines = PolygonW.ClippLines(clippLines, poly, new PolygonArrayW(), 1);
                if (clippLines == null)
                    return;
                // Default back cut of minus the cladding thickness at both ends. Each is dropped
                // to 0 when the first and last clipped rows do not start (front) or end (rear)
                // within 0.01 of each other.
                double overFront = -dbCladHeight.dValue;
                double overRear = -dbCladHeight.dValue;

                if (clippLines.Count > 1)
                {
                    if (Math.Abs(clippLines.Item(0).OrgX - clippLines.Item(clippLines.Count - 1).OrgX) > 0.01)
                        overFront = 0;
                    if (Math.Abs(clippLines.Item(0).OrgX + clippLines.Item(0).DirX
                                    - clippLines.Item(clippLines.Count - 1).OrgX - clippLines.Item(clippLines.Count - 1).DirX) > 0.01)
                        overRear = 0;
                }
                for (int i = 0; i < clippLines.Count; i++)
                {
                    mBuffer.NODE_SetAsCurrent(plateID);
                    // The sub-batten top face lies on the plate plane, with the centre half its
                    // thickness below.
                    int timber = mBuffer.NODE_PlaceComponent(mStrMan.FindStringByKey("CounterBat"), new XYZW(clippLines.Item(i).OrgX, clippLines.Item(i).OrgY,
                                                - dbSubBattenThick.dValue * 0.5 - 0),
                                                new XYZW(clippLines.Item(i).OrgX + clippLines.Item(i).DirX, 
                                                        clippLines.Item(i).OrgY + clippLines.Item(i).DirY,
                                                        - dbSubBattenThick.dValue * 0.5 - 0),
                                                0, dbSubBattenWidth.dValue, dbSubBattenThick.dValue);
                    SetMaterial(timber, 10203);
                    CutTimberAtLines(timber, new EqRay(clippLines.Item(i).OrgX, clippLines.Item(i).OrgY, 
                                                        clippLines.Item(i).DirX, clippLines.Item(i).DirY),
                                            localRays, cutPlanes, overFront, overRear);

                }
            }
            catch (Exception ex) { Globals.AddError(ex); }
        }

        /// <summary>
        /// Tags a timber with the dialog material, the view material and a machine number. It
        /// leaves that timber as mBuffer's current node, which is why callers make the plate
        /// current again before each placement.
        /// </summary>
        private void SetMaterial(int timberID, int machineNumber)
        {
            try
            {
                mBuffer.NODE_SetAsCurrent(timberID);
                mBuffer.NODE_AttribSet("Material", mMaterial, false);
                mBuffer.NODE_AttribSet("Visumat", "Standard", false);
                mBuffer.NODE_SetMachineNumber(machineNumber);
            }
            catch (Exception ex) { Globals.AddError(ex); }
        }

        /// <summary>
        /// Lays cladding boards as horizontal rows across the overhang depth below the sub-battens.
        /// Where all rows end flush, it adds an upright board at each row end, sawn at the roof
        /// plane. An optional front board runs along the outer edge.
        /// </summary>
        private void CreateEavesCladding(int plateID, PolygonW poly, double overhang, List<EqRay> localRays,
                                            List<EqPlane> cutPlanes, EqPlane surPlane, Matrix43W refMat)
        {
            try
            {
                // The sub-batten thickness only shifts the boards down when sub-battens are
                // actually built.
                double subBattenHeight = dbSubBattenThick.dValue;
                int cnt = (int)dbSubBattenCnt.dValue;
                if (!chbCreateSubBatten.Checked || cnt == 0)
                    subBattenHeight = 0;

                EqRayArrayW clippLines = new EqRayArrayW();

                double start = -dbCladWidth.dValue * 0.5;

                double xmin = poly.Get_Xmin();
                double xmax = poly.Get_Xmax();
                double length = xmax - xmin;
                // Same fill rule as the verge cladding but along Y. Example: overhang 600 and
                // board 140 give 4 rows at y = -70, -210, -350, -490 plus a 40-wide rest row
                // centred at -580.
                cnt = (int)(overhang / dbCladWidth.dValue);
                double restWidth = dbCladWidth.dValue * cnt;
                restWidth = overhang - restWidth;
                if (restWidth < 0.1)
                {
                    restWidth = dbCladWidth.dValue;
                    cnt--;
                }
                for (int i = 0; i < cnt; i++)
                {
                    start += dbCladWidth.dValue;
                    clippLines.Add(new EqRayW(xmin, -start, length, 0));
                }
                start += restWidth * 0.5 + dbCladWidth.dValue*0.5;
                clippLines.Add(new EqRayW(xmin, -start, length, 0));

                clippLines = PolygonW.ClippLines(clippLines, poly, new PolygonArrayW(), 1);
                if (clippLines == null)
                    return;
                double width = dbCladWidth.dValue;
                // f1 and f2 control the upright end boards, and os1 and os2 are the matching back
                // cuts. All four are cleared when the first and last rows do not line up at that
                // end within 0.01.
                bool f1 = true;
                bool f2 = true;
                double os1 = -dbCladHeight.dValue;
                double os2 = -dbCladHeight.dValue;
                if (clippLines.Count > 1)
                {
                    if (Math.Abs(clippLines.Item(0).OrgX - clippLines.Item(clippLines.Count - 1).OrgX) > 0.01)
                    {
                        f1 = false;
                        os1 = 0;
                    }
                    if (Math.Abs(clippLines.Item(0).OrgX + clippLines.Item(0).DirX 
                        - clippLines.Item(clippLines.Count - 1).OrgX - clippLines.Item(clippLines.Count - 1).DirX) > 0.01)
                    {
                        f2 = false;
                        os2 = 0;
                    }
                }
                for (int i = 0; i < clippLines.Count; i++)
                {
                    mBuffer.NODE_SetAsCurrent(plateID);
                    // The rest width goes to whichever segment comes last after clipping.
                    if (i == clippLines.Count - 1)
                        width = restWidth;
                    // Board centre lies half a board plus the sub-batten thickness below the plate
                    // plane.
                    int timber = mBuffer.NODE_PlaceComponent(mStrMan.FindStringByKey("Board"), new XYZW(clippLines.Item(i).OrgX, clippLines.Item(i).OrgY,
                                                - (dbCladHeight.dValue * 0.5 + subBattenHeight)),
                                                new XYZW(clippLines.Item(i).OrgX + clippLines.Item(i).DirX, 
                                                        clippLines.Item(i).OrgY + clippLines.Item(i).DirY,
                                                        - (dbCladHeight.dValue * 0.5 + subBattenHeight)),
                                                0, width, dbCladHeight.dValue);
                    SetMaterial(timber, 10209);
                    CutTimberAtLines(timber, new EqRay(clippLines.Item(i).OrgX, clippLines.Item(i).OrgY, 
                                                        clippLines.Item(i).DirX, clippLines.Item(i).DirY),
                                            localRays, cutPlanes, os1, os2);
                    if (f1)
                    {
                        mBuffer.NODE_SetAsCurrent(plateID);
                        // Upright board set in by half the board thickness from the row start. It
                        // runs from the board's underside up to z = 100 and is sawn at the roof
                        // plane using the global end point.
                        XYZW end = new XYZW(clippLines.Item(i).OrgX + dbCladHeight.dValue * 0.5, 
                                                clippLines.Item(i).OrgY, 100);
                        timber = mBuffer.NODE_PlaceComponent(mStrMan.FindStringByKey("Board"), new XYZW(clippLines.Item(i).OrgX + dbCladHeight.dValue * 0.5, 
                                                                                clippLines.Item(i).OrgY, 
                                                                                - (dbCladHeight.dValue + subBattenHeight)
                                                                                ),
                                                        end,
                                                        0, width, dbCladHeight.dValue);
                        TreeCNC.PlaceAlwaysCutsOnTheEnd(mBuffer, timber);
                        end = refMat.MultPoint(end.GetX(), end.GetY(), end.GetZ());
                        mBuffer.CNC_PlaceSaw(timber, new EqRayW(end.GetX(), end.GetY(), end.GetZ(), 0, 0, 0),
                                            EqPlane.Convert(surPlane), new EqPlaneW(), 0, false);
                        SetMaterial(timber, 10209);
                    }
                    if (f2)
                    {
                        mBuffer.NODE_SetAsCurrent(plateID);
                        // Mirror of the start-end upright, set in from the row's far end.
                        XYZW end = new XYZW(clippLines.Item(i).OrgX + clippLines.Item(i).DirX
                                                - dbCladHeight.dValue*0.5, 
                                                clippLines.Item(i).OrgY + clippLines.Item(i).DirY
                                                , 100);
                        timber = mBuffer.NODE_PlaceComponent(mStrMan.FindStringByKey("Board"), new XYZW(end.GetX(), end.GetY(),
                                                                                 - (dbCladHeight.dValue + subBattenHeight)
                                                                                ), 
                                                        end,
                                                        0, width, dbCladHeight.dValue);
                        TreeCNC.PlaceAlwaysCutsOnTheEnd(mBuffer, timber);
                        end = refMat.MultPoint(end.GetX(), end.GetY(), end.GetZ());
                        mBuffer.CNC_PlaceSaw(timber, new EqRayW(end.GetX(), end.GetY(), end.GetZ(), 0, 0, 0),
                                            EqPlane.Convert(surPlane), new EqPlaneW(), 0, false);
                        SetMaterial(timber, 10209);
                    }

                }


                // create the front board
                if (chbCreateEavesFront.Checked)
                {
                    mBuffer.NODE_SetAsCurrent(plateID);
                    // The front board Z takes the user's move value and subtracts the global Z
                    // offset. Its centre lies half its width below that level.
                    double niveauZ = -dbEavesFrontWidth.dValue * 0.5 - this.dbZOffset.dValue + this.dbEavesFrontMoveZ.dValue;
                    int timber = mBuffer.NODE_PlaceComponent(mStrMan.FindStringByKey("Board"),
                                                new XYZW(xmin, -overhang - dbEavesFrontHeight.dValue * 0.5, niveauZ),
                                                new XYZW(xmin + length, -overhang - dbEavesFrontHeight.dValue * 0.5, niveauZ),
                                                Math.PI / 2, dbEavesFrontWidth.dValue, dbEavesFrontHeight.dValue);
                    SetMaterial(timber, 10209);
                    CutTimberAtLines(timber, new EqRay(xmin, -overhang - dbEavesFrontHeight.dValue * 0.5, length, 0),
                                        localRays, cutPlanes, 0, 0);
                }
            }
            catch (Exception ex) { Globals.AddError(ex); }

        }

        /// <summary>
        /// Saws a timber at every polygon edge that crosses its line within 0.1. Each cut goes at
        /// whichever end of the line the crossing is nearer, and the line is then shortened to the
        /// crossing. Later edges are tested against the shortened line, so edge order affects the
        /// result.
        /// </summary>
        private void CutTimberAtLines(int timberID, EqRay timberLine, List<EqRay> localLines, List<EqPlane> planes,
                                        double backCutStart, double backCutEnd)
        {
            try
            {
                // The saw reference points come from the placed timber's own axis, not from
                // timberLine.
                EqRay axis = new FormularCut(mBuffer, timberID, ePageTypes.CUT).GetAxis();
                for (int i = 0; i < localLines.Count; i++)
                {
                    // planes[i] must belong to localLines[i]; the two lists are built from the
                    // same polygon in the same order.
                    VecXYZ pos = EqRay.InterSectionTwoRays(localLines[i], timberLine);
                    if (pos != null)
                    {
                        if (timberLine.IsPointOn(pos, 0.1))
                        {
                            double cutDist = backCutStart;
                            EqRayW cutRay;
                            // Example: line from 0 to 1000 crossing an edge at 20 gives a cut at
                            // the axis start and trims the line to 20–1000. A crossing at 990 cuts
                            // at the axis end with the end back cut.
                            if (timberLine.Org.GetDistanceTo(pos) < timberLine.NewP2.GetDistanceTo(pos))
                            {
                                cutRay = new EqRayW(axis.Org.X, axis.Org.Y, axis.Org.Z, 0, 0, 0);
                                timberLine = new EqRay(pos, timberLine.NewP2);
                            }
                            else
                            {
                                cutRay = new EqRayW(axis.Org.X + axis.Dir.X, axis.Org.Y + axis.Dir.Y,
                                                   axis.Org.Z + axis.Dir.Z, 0, 0, 0);
                                timberLine = new EqRay(timberLine.Org, pos);
                                cutDist = backCutEnd;
                            }
                            
                            // The plate-edge plane is the saw plane. cutDist carries the back cut
                            // for the chosen end.
                            mBuffer.CNC_PlaceSaw(timberID, cutRay, 
                                                    EqPlane.Convert(planes[i]), new EqPlaneW(),
                                                    cutDist, false);
                        }
                    }
                }
            }
            catch (Exception ex) { Globals.AddError(ex); }

        }

        /// <summary>
        /// Converts the scratch tree to solids, clears the view's boxes, and adds a clone of each
        /// solid marked as newly added with material item 0, then redraws.
        /// </summary>
        private void CreatePreview(NCTreeStructW tree)
        {
            try
            {
                D3DSolidModel solidModel = new D3DSolidModel();

                solidModel.CreateFromNCTreeStruct(tree, false);
                // Clearing first keeps repeated rebuilds from stacking previews on top of each
                // other.
                mMdiParent.view.ClearBoxes();
                foreach (MBaseObj m in solidModel.objCollection)
                {
                    m.mBoxTyp = eBoxTypes.NEW_ADDED;
                    m.mMaterialItem = 0;
                    mMdiParent.D3DModelCache.boxCollection.Add(m.Clone());
                }
                mMdiParent.view.RefreshBoxes();
            }
            catch (Exception ex) { Globals.AddError(ex); }

        }

        /// <summary>
        /// Writes every control back into the defaults object and serializes it, using the same
        /// field pairing as SetDefaultToControls.
        /// </summary>
        protected override void SaveStandard()
        {
            mDefault.mWholeEavesLen = chbWholeEaves.Checked;
            mDefault.mConstructionHeight = dbConstHeight.dValue;
            mDefault.mConstructionWidth = dbConstWidth.dValue;

            mDefault.mMoveZ = dbZOffset.dValue;
            mDefault.mCreateSubBatten = chbCreateSubBatten.Checked;
            mDefault.mSubBattenHeight = dbSubBattenWidth.dValue;
            mDefault.mSubBattenCnt = (int)dbSubBattenCnt.dValue;
            mDefault.mSubBattenWidth = dbSubBattenThick.dValue;
            mDefault.mCladdingWidth = dbCladWidth.dValue;
            mDefault.mCladdingThick = dbCladHeight.dValue;
            mDefault.mFrontCladdingWidth = dbEavesFrontWidth.dValue;
            mDefault.mFrontCladdingThick = dbEavesFrontHeight.dValue;
            mDefault.mCreateFrontCladding = chbCreateEavesFront.Checked;
            mDefault.mFrontCladdingMoveZ = dbEavesFrontMoveZ.dValue;

            mDefault.mVergeDoublerWidth = dbVergeDoublerWidth.dValue;
            mDefault.mVergeDoublerHeight = dbVergeDoublerHeight.dValue;
            mDefault.mCreateVergeDoubler = chbCreateVergeDoubler.Checked;
            mDefault.mVergeCladdingWidth = dbVergeCladdingWidth.dValue;
            mDefault.mVergeCladdingThick = dbVergeCladdingHeight.dValue;
            mDefault.mVergeFrontCladdingWidth = dbVergeFrontWidth.dValue;
            mDefault.mVergeFrontCladdingThick = dbVergeFrontHeight.dValue;
            mDefault.mCreateVergeFrontCladding = chbCreateVergeFront.Checked;
            
            mDefault.mCreateAddBatten = chbCreateAdditionalBattens.Checked;
            mDefault.mAddBattenWidth = dbAddBattenWidth.dValue;
            mDefault.mAddBattenHeight = dbAddBattenHeight.dValue;
            mDefault.mAddBattenPartition = dbAddBattenPartition.dValue;
            mDefault.mAddBattenStartDis = dbAddBattenStartDis.dValue;
            mDefault.mAddBattenPlaneDis = dbAddBattenDisPlane.dValue;
            mDefault.mAddBattenOverhang = dbAddBattenOverhang.dValue;

            // Persists all values at once, after every field has been assigned.
            mDefault.SerializeMe();
        }

        /// <summary>
        /// Reloads stored defaults and pushes them into the controls. mIsOnLoad is not set here, so
        /// checkbox changes made by the reload trigger rebuilds.
        /// </summary>
        protected override void FromStandard()
        {
            mDefault = new InsertCorniceDef(true);
            SetDefaultToControls();
        }

        /// <summary>
        /// Moves the built parts into the project tree and records an undo step. Returns false when
        /// nothing was built or an exception was logged.
        /// </summary>
        protected override bool EndOK()
        {
            try
            {
                if (mBuffer == null)
                    return false;
                // The target is the current build section, not the phase searched by the builders.
                int phaseID = mMdiParent.project.CurrentBuildSectionID;

                NCTreeStructW cornice = new NCTreeStructW(false);
                int logID = cornice.NODE_CreateLogicalClient(0, "Gesims", new Matrix43W());

                // After moving the new tree's IDs, the logical node is named by the project tree's
                // last ID. The insert, the undo range and the view update below all use that
                // value.
                cornice.MoveIDs(logID, ProjectTree().GetLastID());
                logID = ProjectTree().GetLastID();
                // Each client of buffer node 2 is copied under the new logical node. Node 2 is
                // made current again before every index read so that index i always refers to its
                // children.
                mBuffer.NODE_SetAsCurrent(2);
                int cnt = mBuffer.NODE_ClientGetCnt();
                for (int i = 0; i < cnt; i++)
                {
                    mBuffer.NODE_SetAsCurrent(2);
                    cornice.BOUGH_InsertNode(logID, false, mBuffer, mBuffer.NODE_ClientGetID(i));
                }

                // Inserts the whole new subtree under the build section in one step.
                ProjectTree().BOUGH_InsertNode(phaseID, true, cornice, logID);

                // The undo entry covers only the inserted subtree, from logID to logID.
                UndoNcTreeObj action = new UndoNcTreeObj(ProjectTree(), eUndoTyp.Place);
                action.text = this.Text;
                action.AddPartialTree(cornice, logID, logID);

                // Creates view objects for the new subtree and refreshes the solid model before
                // the undo entry is registered.
                mMdiParent.view.CreateBoughObjects87(logID);
                mMdiParent.view.UpdateSolidModel();

                // A disposed action is dropped rather than added to the undo list.
                if (!action.disposed)
                    mMdiParent.AddUndo(action);

                return true;
            }
            catch (Exception ex) { Globals.AddError(ex); }
            return false;

        }

        /// <summary>
        /// Shared by every numeric box: leaving any field rebuilds the whole preview.
        /// </summary>
        private void db_Leave(object sender, EventArgs e)
        {
            CoordinateCreating();
        }

        /// <summary>
        /// Each checkbox handler rebuilds the preview. During load the mIsOnLoad guard makes these
        /// calls do nothing.
        /// </summary>
        private void chbCreateSubBatten_CheckedChanged(object sender, EventArgs e)
        {
            CoordinateCreating();
        }

        private void chbWholeEaves_CheckedChanged(object sender, EventArgs e)
        {
            CoordinateCreating();
        }

        private void chbCreateEavesFront_CheckedChanged(object sender, EventArgs e)
        {
            CoordinateCreating();
        }

        private void chbCreateVergeDoubler_CheckedChanged(object sender, EventArgs e)
        {
            CoordinateCreating();
        }

        private void chbCreateAdditionalBattens_CheckedChanged(object sender, EventArgs e)
        {
            CoordinateCreating();
        }

        private void chbCreateVergeFront_CheckedChanged(object sender, EventArgs e)
        {
            CoordinateCreating();
        }

        /// <summary>
        /// Designer container, disposed with the form.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and nests the group panels and applies layout from resources. It wires each
        /// numeric box's Leave event to db_Leave, each checkbox's CheckedChanged to its own rebuild
        /// handler, and the form's Load event to InsertCorniceDlg_Load.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InsertCorniceDlg));
            this.gpEaves = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.chbWholeEaves = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.gpCladding = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.dbEavesFrontMoveZ = new DoubleEdit.DoubleBox();
            this.labelX9 = new DevComponents.DotNetBar.LabelX();
            this.chbCreateEavesFront = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.dbEavesFrontHeight = new DoubleEdit.DoubleBox();
            this.dbCladHeight = new DoubleEdit.DoubleBox();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.lbCladHeight = new DevComponents.DotNetBar.LabelX();
            this.dbEavesFrontWidth = new DoubleEdit.DoubleBox();
            this.dbCladWidth = new DoubleEdit.DoubleBox();
            this.labelX4 = new DevComponents.DotNetBar.LabelX();
            this.lbCladWitdh = new DevComponents.DotNetBar.LabelX();
            this.gpSubBatten = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.dbSubBattenCnt = new DoubleEdit.DoubleBox();
            this.lbSubBattenCnt = new DevComponents.DotNetBar.LabelX();
            this.dbSubBattenThick = new DoubleEdit.DoubleBox();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.dbSubBattenWidth = new DoubleEdit.DoubleBox();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.chbCreateSubBatten = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.gpConstruct = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.dbZOffset = new DoubleEdit.DoubleBox();
            this.lbZOffset = new DevComponents.DotNetBar.LabelX();
            this.dbConstHeight = new DoubleEdit.DoubleBox();
            this.lbConstHeight = new DevComponents.DotNetBar.LabelX();
            this.dbConstWidth = new DoubleEdit.DoubleBox();
            this.lbConstWidth = new DevComponents.DotNetBar.LabelX();
            this.gpVerge = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.gpAdditionalBatten = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.dbAddBattenOverhang = new DoubleEdit.DoubleBox();
            this.lblAddBattenOverhang = new DevComponents.DotNetBar.LabelX();
            this.dbAddBattenPartition = new DoubleEdit.DoubleBox();
            this.lblAddBattenPartition = new DevComponents.DotNetBar.LabelX();
            this.dbAddBattenStartDis = new DoubleEdit.DoubleBox();
            this.lblAddBattenStartDis = new DevComponents.DotNetBar.LabelX();
            this.chbCreateAdditionalBattens = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.dbAddBattenHeight = new DoubleEdit.DoubleBox();
            this.lblAddBattenHeight = new DevComponents.DotNetBar.LabelX();
            this.dbAddBattenDisPlane = new DoubleEdit.DoubleBox();
            this.dbAddBattenWidth = new DoubleEdit.DoubleBox();
            this.lblAddBattenDisPlane = new DevComponents.DotNetBar.LabelX();
            this.lblAddBattenWith = new DevComponents.DotNetBar.LabelX();
            this.gpVergeDoubler = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.dbVergeDoublerHeight = new DoubleEdit.DoubleBox();
            this.labelX10 = new DevComponents.DotNetBar.LabelX();
            this.dbVergeDoublerWidth = new DoubleEdit.DoubleBox();
            this.labelX11 = new DevComponents.DotNetBar.LabelX();
            this.chbCreateVergeDoubler = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.gpVergeCladding = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.chbCreateVergeFront = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.dbVergeFrontHeight = new DoubleEdit.DoubleBox();
            this.dbVergeCladdingHeight = new DoubleEdit.DoubleBox();
            this.labelX5 = new DevComponents.DotNetBar.LabelX();
            this.labelX6 = new DevComponents.DotNetBar.LabelX();
            this.dbVergeFrontWidth = new DoubleEdit.DoubleBox();
            this.dbVergeCladdingWidth = new DoubleEdit.DoubleBox();
            this.labelX7 = new DevComponents.DotNetBar.LabelX();
            this.labelX8 = new DevComponents.DotNetBar.LabelX();
            this.gpEaves.SuspendLayout();
            this.gpCladding.SuspendLayout();
            this.gpSubBatten.SuspendLayout();
            this.gpConstruct.SuspendLayout();
            this.gpVerge.SuspendLayout();
            this.gpAdditionalBatten.SuspendLayout();
            this.gpVergeDoubler.SuspendLayout();
            this.gpVergeCladding.SuspendLayout();
            this.SuspendLayout();
            // 
            // gpEaves
            // 
            this.gpEaves.BackColor = System.Drawing.Color.Transparent;
            this.gpEaves.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpEaves.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.gpEaves.Controls.Add(this.chbWholeEaves);
            this.gpEaves.Controls.Add(this.gpCladding);
            this.gpEaves.Controls.Add(this.gpSubBatten);
            this.gpEaves.Controls.Add(this.gpConstruct);
            resources.ApplyResources(this.gpEaves, "gpEaves");
            this.gpEaves.Name = "gpEaves";
            this.gpEaves.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpEaves.Style.BackColorGradientAngle = 90;
            this.gpEaves.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpEaves.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpEaves.Style.BorderBottomWidth = 1;
            this.gpEaves.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpEaves.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpEaves.Style.BorderLeftWidth = 1;
            this.gpEaves.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpEaves.Style.BorderRightWidth = 1;
            this.gpEaves.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpEaves.Style.BorderTopWidth = 1;
            this.gpEaves.Style.CornerDiameter = 4;
            this.gpEaves.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpEaves.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpEaves.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gpEaves.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpEaves.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // chbWholeEaves
            // 
            this.chbWholeEaves.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbWholeEaves, "chbWholeEaves");
            this.chbWholeEaves.Name = "chbWholeEaves";
            this.chbWholeEaves.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbWholeEaves.TabStop = false;
            this.chbWholeEaves.CheckedChanged += new System.EventHandler(this.chbWholeEaves_CheckedChanged);
            // 
            // gpCladding
            // 
            this.gpCladding.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpCladding.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.gpCladding.Controls.Add(this.dbEavesFrontMoveZ);
            this.gpCladding.Controls.Add(this.labelX9);
            this.gpCladding.Controls.Add(this.chbCreateEavesFront);
            this.gpCladding.Controls.Add(this.dbEavesFrontHeight);
            this.gpCladding.Controls.Add(this.dbCladHeight);
            this.gpCladding.Controls.Add(this.labelX3);
            this.gpCladding.Controls.Add(this.lbCladHeight);
            this.gpCladding.Controls.Add(this.dbEavesFrontWidth);
            this.gpCladding.Controls.Add(this.dbCladWidth);
            this.gpCladding.Controls.Add(this.labelX4);
            this.gpCladding.Controls.Add(this.lbCladWitdh);
            resources.ApplyResources(this.gpCladding, "gpCladding");
            this.gpCladding.Name = "gpCladding";
            this.gpCladding.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpCladding.Style.BackColorGradientAngle = 90;
            this.gpCladding.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpCladding.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpCladding.Style.BorderBottomWidth = 1;
            this.gpCladding.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpCladding.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpCladding.Style.BorderLeftWidth = 1;
            this.gpCladding.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpCladding.Style.BorderRightWidth = 1;
            this.gpCladding.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpCladding.Style.BorderTopWidth = 1;
            this.gpCladding.Style.CornerDiameter = 4;
            this.gpCladding.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpCladding.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpCladding.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpCladding.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gpCladding.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpCladding.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // dbEavesFrontMoveZ
            // 
            this.dbEavesFrontMoveZ.CreateMeasureText = true;
            this.dbEavesFrontMoveZ.decimalPlaces = 0;
            this.dbEavesFrontMoveZ.dValue = 0D;
            resources.ApplyResources(this.dbEavesFrontMoveZ, "dbEavesFrontMoveZ");
            this.dbEavesFrontMoveZ.MeasureTyp = DoubleEdit.eMeasureTyp.LENGTH;
            this.dbEavesFrontMoveZ.Name = "dbEavesFrontMoveZ";
            this.dbEavesFrontMoveZ.Leave += new System.EventHandler(this.db_Leave);
            // 
            // labelX9
            // 
            this.labelX9.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX9, "labelX9");
            this.labelX9.Name = "labelX9";
            // 
            // chbCreateEavesFront
            // 
            this.chbCreateEavesFront.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbCreateEavesFront, "chbCreateEavesFront");
            this.chbCreateEavesFront.Name = "chbCreateEavesFront";
            this.chbCreateEavesFront.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbCreateEavesFront.TabStop = false;
            this.chbCreateEavesFront.CheckedChanged += new System.EventHandler(this.chbCreateEavesFront_CheckedChanged);
            // 
            // dbEavesFrontHeight
            // 
            this.dbEavesFrontHeight.CreateMeasureText = true;
            this.dbEavesFrontHeight.decimalPlaces = 0;
            this.dbEavesFrontHeight.dValue = 0D;
            resources.ApplyResources(this.dbEavesFrontHeight, "dbEavesFrontHeight");
            this.dbEavesFrontHeight.MeasureTyp = DoubleEdit.eMeasureTyp.LENGTH;
            this.dbEavesFrontHeight.Name = "dbEavesFrontHeight";
            this.dbEavesFrontHeight.Leave += new System.EventHandler(this.db_Leave);
            // 
            // dbCladHeight
            // 
            this.dbCladHeight.CreateMeasureText = true;
            this.dbCladHeight.decimalPlaces = 0;
            this.dbCladHeight.dValue = 0D;
            resources.ApplyResources(this.dbCladHeight, "dbCladHeight");
            this.dbCladHeight.MeasureTyp = DoubleEdit.eMeasureTyp.LENGTH;
            this.dbCladHeight.Name = "dbCladHeight";
            this.dbCladHeight.Leave += new System.EventHandler(this.db_Leave);
            // 
            // labelX3
            // 
            this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX3, "labelX3");
            this.labelX3.Name = "labelX3";
            // 
            // lbCladHeight
            // 
            this.lbCladHeight.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lbCladHeight, "lbCladHeight");
            this.lbCladHeight.Name = "lbCladHeight";
            // 
            // dbEavesFrontWidth
            // 
            this.dbEavesFrontWidth.CreateMeasureText = true;
            this.dbEavesFrontWidth.decimalPlaces = 0;
            this.dbEavesFrontWidth.dValue = 0D;
            resources.ApplyResources(this.dbEavesFrontWidth, "dbEavesFrontWidth");
            this.dbEavesFrontWidth.MeasureTyp = DoubleEdit.eMeasureTyp.LENGTH;
            this.dbEavesFrontWidth.Name = "dbEavesFrontWidth";
            this.dbEavesFrontWidth.Leave += new System.EventHandler(this.db_Leave);
            // 
            // dbCladWidth
            // 
            this.dbCladWidth.CreateMeasureText = true;
            this.dbCladWidth.decimalPlaces = 0;
            this.dbCladWidth.dValue = 0D;
            resources.ApplyResources(this.dbCladWidth, "dbCladWidth");
            this.dbCladWidth.MeasureTyp = DoubleEdit.eMeasureTyp.LENGTH;
            this.dbCladWidth.Name = "dbCladWidth";
            this.dbCladWidth.Leave += new System.EventHandler(this.db_Leave);
            // 
            // labelX4
            // 
            this.labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX4, "labelX4");
            this.labelX4.Name = "labelX4";
            // 
            // lbCladWitdh
            // 
            this.lbCladWitdh.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lbCladWitdh, "lbCladWitdh");
            this.lbCladWitdh.Name = "lbCladWitdh";
            // 
            // gpSubBatten
            // 
            this.gpSubBatten.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpSubBatten.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.gpSubBatten.Controls.Add(this.dbSubBattenCnt);
            this.gpSubBatten.Controls.Add(this.lbSubBattenCnt);
            this.gpSubBatten.Controls.Add(this.dbSubBattenThick);
            this.gpSubBatten.Controls.Add(this.labelX1);
            this.gpSubBatten.Controls.Add(this.dbSubBattenWidth);
            this.gpSubBatten.Controls.Add(this.labelX2);
            this.gpSubBatten.Controls.Add(this.chbCreateSubBatten);
            resources.ApplyResources(this.gpSubBatten, "gpSubBatten");
            this.gpSubBatten.Name = "gpSubBatten";
            this.gpSubBatten.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpSubBatten.Style.BackColorGradientAngle = 90;
            this.gpSubBatten.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpSubBatten.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpSubBatten.Style.BorderBottomWidth = 1;
            this.gpSubBatten.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpSubBatten.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpSubBatten.Style.BorderLeftWidth = 1;
            this.gpSubBatten.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpSubBatten.Style.BorderRightWidth = 1;
            this.gpSubBatten.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpSubBatten.Style.BorderTopWidth = 1;
            this.gpSubBatten.Style.CornerDiameter = 4;
            this.gpSubBatten.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpSubBatten.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpSubBatten.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpSubBatten.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gpSubBatten.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpSubBatten.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // dbSubBattenCnt
            // 
            this.dbSubBattenCnt.CreateMeasureText = true;
            this.dbSubBattenCnt.decimalPlaces = 0;
            this.dbSubBattenCnt.dValue = 0D;
            resources.ApplyResources(this.dbSubBattenCnt, "dbSubBattenCnt");
            this.dbSubBattenCnt.MeasureTyp = DoubleEdit.eMeasureTyp.NONE;
            this.dbSubBattenCnt.Name = "dbSubBattenCnt";
            this.dbSubBattenCnt.Leave += new System.EventHandler(this.db_Leave);
            // 
            // lbSubBattenCnt
            // 
            this.lbSubBattenCnt.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lbSubBattenCnt, "lbSubBattenCnt");
            this.lbSubBattenCnt.Name = "lbSubBattenCnt";
            // 
            // dbSubBattenThick
            // 
            this.dbSubBattenThick.CreateMeasureText = true;
            this.dbSubBattenThick.decimalPlaces = 0;
            this.dbSubBattenThick.dValue = 0D;
            resources.ApplyResources(this.dbSubBattenThick, "dbSubBattenThick");
            this.dbSubBattenThick.MeasureTyp = DoubleEdit.eMeasureTyp.LENGTH;
            this.dbSubBattenThick.Name = "dbSubBattenThick";
            this.dbSubBattenThick.Leave += new System.EventHandler(this.db_Leave);
            // 
            // labelX1
            // 
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX1, "labelX1");
            this.labelX1.Name = "labelX1";
            // 
            // dbSubBattenWidth
            // 
            this.dbSubBattenWidth.CreateMeasureText = true;
            this.dbSubBattenWidth.decimalPlaces = 0;
            this.dbSubBattenWidth.dValue = 0D;
            resources.ApplyResources(this.dbSubBattenWidth, "dbSubBattenWidth");
            this.dbSubBattenWidth.MeasureTyp = DoubleEdit.eMeasureTyp.LENGTH;
            this.dbSubBattenWidth.Name = "dbSubBattenWidth";
            this.dbSubBattenWidth.Leave += new System.EventHandler(this.db_Leave);
            // 
            // labelX2
            // 
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX2, "labelX2");
            this.labelX2.Name = "labelX2";
            // 
            // chbCreateSubBatten
            // 
            this.chbCreateSubBatten.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbCreateSubBatten, "chbCreateSubBatten");
            this.chbCreateSubBatten.Name = "chbCreateSubBatten";
            this.chbCreateSubBatten.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbCreateSubBatten.TabStop = false;
            this.chbCreateSubBatten.CheckedChanged += new System.EventHandler(this.chbCreateSubBatten_CheckedChanged);
            // 
            // gpConstruct
            // 
            this.gpConstruct.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpConstruct.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.gpConstruct.Controls.Add(this.dbZOffset);
            this.gpConstruct.Controls.Add(this.lbZOffset);
            this.gpConstruct.Controls.Add(this.dbConstHeight);
            this.gpConstruct.Controls.Add(this.lbConstHeight);
            this.gpConstruct.Controls.Add(this.dbConstWidth);
            this.gpConstruct.Controls.Add(this.lbConstWidth);
            resources.ApplyResources(this.gpConstruct, "gpConstruct");
            this.gpConstruct.Name = "gpConstruct";
            this.gpConstruct.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpConstruct.Style.BackColorGradientAngle = 90;
            this.gpConstruct.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpConstruct.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpConstruct.Style.BorderBottomWidth = 1;
            this.gpConstruct.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpConstruct.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpConstruct.Style.BorderLeftWidth = 1;
            this.gpConstruct.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpConstruct.Style.BorderRightWidth = 1;
            this.gpConstruct.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpConstruct.Style.BorderTopWidth = 1;
            this.gpConstruct.Style.CornerDiameter = 4;
            this.gpConstruct.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpConstruct.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpConstruct.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpConstruct.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gpConstruct.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpConstruct.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // dbZOffset
            // 
            this.dbZOffset.CreateMeasureText = true;
            this.dbZOffset.decimalPlaces = 0;
            this.dbZOffset.dValue = 0D;
            resources.ApplyResources(this.dbZOffset, "dbZOffset");
            this.dbZOffset.MeasureTyp = DoubleEdit.eMeasureTyp.LENGTH;
            this.dbZOffset.Name = "dbZOffset";
            this.dbZOffset.Leave += new System.EventHandler(this.db_Leave);
            // 
            // lbZOffset
            // 
            this.lbZOffset.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lbZOffset, "lbZOffset");
            this.lbZOffset.Name = "lbZOffset";
            // 
            // dbConstHeight
            // 
            this.dbConstHeight.CreateMeasureText = true;
            this.dbConstHeight.decimalPlaces = 0;
            this.dbConstHeight.dValue = 0D;
            resources.ApplyResources(this.dbConstHeight, "dbConstHeight");
            this.dbConstHeight.MeasureTyp = DoubleEdit.eMeasureTyp.LENGTH;
            this.dbConstHeight.Name = "dbConstHeight";
            this.dbConstHeight.Leave += new System.EventHandler(this.db_Leave);
            // 
            // lbConstHeight
            // 
            this.lbConstHeight.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lbConstHeight, "lbConstHeight");
            this.lbConstHeight.Name = "lbConstHeight";
            // 
            // dbConstWidth
            // 
            this.dbConstWidth.CreateMeasureText = true;
            this.dbConstWidth.decimalPlaces = 0;
            this.dbConstWidth.dValue = 0D;
            resources.ApplyResources(this.dbConstWidth, "dbConstWidth");
            this.dbConstWidth.MeasureTyp = DoubleEdit.eMeasureTyp.LENGTH;
            this.dbConstWidth.Name = "dbConstWidth";
            this.dbConstWidth.Leave += new System.EventHandler(this.db_Leave);
            // 
            // lbConstWidth
            // 
            this.lbConstWidth.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lbConstWidth, "lbConstWidth");
            this.lbConstWidth.Name = "lbConstWidth";
            // 
            // gpVerge
            // 
            this.gpVerge.BackColor = System.Drawing.Color.Transparent;
            this.gpVerge.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpVerge.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.gpVerge.Controls.Add(this.gpAdditionalBatten);
            this.gpVerge.Controls.Add(this.gpVergeDoubler);
            this.gpVerge.Controls.Add(this.gpVergeCladding);
            resources.ApplyResources(this.gpVerge, "gpVerge");
            this.gpVerge.Name = "gpVerge";
            this.gpVerge.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpVerge.Style.BackColorGradientAngle = 90;
            this.gpVerge.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpVerge.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpVerge.Style.BorderBottomWidth = 1;
            this.gpVerge.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpVerge.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpVerge.Style.BorderLeftWidth = 1;
            this.gpVerge.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpVerge.Style.BorderRightWidth = 1;
            this.gpVerge.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpVerge.Style.BorderTopWidth = 1;
            this.gpVerge.Style.CornerDiameter = 4;
            this.gpVerge.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpVerge.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpVerge.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gpVerge.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpVerge.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // gpAdditionalBatten
            // 
            this.gpAdditionalBatten.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpAdditionalBatten.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.gpAdditionalBatten.Controls.Add(this.dbAddBattenOverhang);
            this.gpAdditionalBatten.Controls.Add(this.lblAddBattenOverhang);
            this.gpAdditionalBatten.Controls.Add(this.dbAddBattenPartition);
            this.gpAdditionalBatten.Controls.Add(this.lblAddBattenPartition);
            this.gpAdditionalBatten.Controls.Add(this.dbAddBattenStartDis);
            this.gpAdditionalBatten.Controls.Add(this.lblAddBattenStartDis);
            this.gpAdditionalBatten.Controls.Add(this.chbCreateAdditionalBattens);
            this.gpAdditionalBatten.Controls.Add(this.dbAddBattenHeight);
            this.gpAdditionalBatten.Controls.Add(this.lblAddBattenHeight);
            this.gpAdditionalBatten.Controls.Add(this.dbAddBattenDisPlane);
            this.gpAdditionalBatten.Controls.Add(this.dbAddBattenWidth);
            this.gpAdditionalBatten.Controls.Add(this.lblAddBattenDisPlane);
            this.gpAdditionalBatten.Controls.Add(this.lblAddBattenWith);
            resources.ApplyResources(this.gpAdditionalBatten, "gpAdditionalBatten");
            this.gpAdditionalBatten.Name = "gpAdditionalBatten";
            this.gpAdditionalBatten.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpAdditionalBatten.Style.BackColorGradientAngle = 90;
            this.gpAdditionalBatten.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpAdditionalBatten.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpAdditionalBatten.Style.BorderBottomWidth = 1;
            this.gpAdditionalBatten.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpAdditionalBatten.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpAdditionalBatten.Style.BorderLeftWidth = 1;
            this.gpAdditionalBatten.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpAdditionalBatten.Style.BorderRightWidth = 1;
            this.gpAdditionalBatten.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpAdditionalBatten.Style.BorderTopWidth = 1;
            this.gpAdditionalBatten.Style.CornerDiameter = 4;
            this.gpAdditionalBatten.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpAdditionalBatten.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpAdditionalBatten.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpAdditionalBatten.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gpAdditionalBatten.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpAdditionalBatten.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // dbAddBattenOverhang
            // 
            this.dbAddBattenOverhang.CreateMeasureText = true;
            this.dbAddBattenOverhang.decimalPlaces = 0;
            this.dbAddBattenOverhang.dValue = 0D;
            resources.ApplyResources(this.dbAddBattenOverhang, "dbAddBattenOverhang");
            this.dbAddBattenOverhang.MeasureTyp = DoubleEdit.eMeasureTyp.LENGTH;
            this.dbAddBattenOverhang.Name = "dbAddBattenOverhang";
            this.dbAddBattenOverhang.Leave += new System.EventHandler(this.db_Leave);
            // 
            // lblAddBattenOverhang
            // 
            this.lblAddBattenOverhang.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lblAddBattenOverhang, "lblAddBattenOverhang");
            this.lblAddBattenOverhang.Name = "lblAddBattenOverhang";
            // 
            // dbAddBattenPartition
            // 
            this.dbAddBattenPartition.CreateMeasureText = true;
            this.dbAddBattenPartition.decimalPlaces = 0;
            this.dbAddBattenPartition.dValue = 0D;
            resources.ApplyResources(this.dbAddBattenPartition, "dbAddBattenPartition");
            this.dbAddBattenPartition.MeasureTyp = DoubleEdit.eMeasureTyp.LENGTH;
            this.dbAddBattenPartition.Name = "dbAddBattenPartition";
            this.dbAddBattenPartition.Leave += new System.EventHandler(this.db_Leave);
            // 
            // lblAddBattenPartition
            // 
            this.lblAddBattenPartition.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lblAddBattenPartition, "lblAddBattenPartition");
            this.lblAddBattenPartition.Name = "lblAddBattenPartition";
            // 
            // dbAddBattenStartDis
            // 
            this.dbAddBattenStartDis.CreateMeasureText = true;
            this.dbAddBattenStartDis.decimalPlaces = 0;
            this.dbAddBattenStartDis.dValue = 0D;
            resources.ApplyResources(this.dbAddBattenStartDis, "dbAddBattenStartDis");
            this.dbAddBattenStartDis.MeasureTyp = DoubleEdit.eMeasureTyp.LENGTH;
            this.dbAddBattenStartDis.Name = "dbAddBattenStartDis";
            this.dbAddBattenStartDis.Leave += new System.EventHandler(this.db_Leave);
            // 
            // lblAddBattenStartDis
            // 
            this.lblAddBattenStartDis.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lblAddBattenStartDis, "lblAddBattenStartDis");
            this.lblAddBattenStartDis.Name = "lblAddBattenStartDis";
            // 
            // chbCreateAdditionalBattens
            // 
            this.chbCreateAdditionalBattens.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbCreateAdditionalBattens, "chbCreateAdditionalBattens");
            this.chbCreateAdditionalBattens.Name = "chbCreateAdditionalBattens";
            this.chbCreateAdditionalBattens.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbCreateAdditionalBattens.TabStop = false;
            this.chbCreateAdditionalBattens.CheckedChanged += new System.EventHandler(this.chbCreateAdditionalBattens_CheckedChanged);
            // 
            // dbAddBattenHeight
            // 
            this.dbAddBattenHeight.CreateMeasureText = true;
            this.dbAddBattenHeight.decimalPlaces = 0;
            this.dbAddBattenHeight.dValue = 0D;
            resources.ApplyResources(this.dbAddBattenHeight, "dbAddBattenHeight");
            this.dbAddBattenHeight.MeasureTyp = DoubleEdit.eMeasureTyp.LENGTH;
            this.dbAddBattenHeight.Name = "dbAddBattenHeight";
            this.dbAddBattenHeight.Leave += new System.EventHandler(this.db_Leave);
            // 
            // lblAddBattenHeight
            // 
            this.lblAddBattenHeight.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lblAddBattenHeight, "lblAddBattenHeight");
            this.lblAddBattenHeight.Name = "lblAddBattenHeight";
            // 
            // dbAddBattenDisPlane
            // 
            this.dbAddBattenDisPlane.CreateMeasureText = true;
            this.dbAddBattenDisPlane.decimalPlaces = 0;
            this.dbAddBattenDisPlane.dValue = 0D;
            resources.ApplyResources(this.dbAddBattenDisPlane, "dbAddBattenDisPlane");
            this.dbAddBattenDisPlane.MeasureTyp = DoubleEdit.eMeasureTyp.LENGTH;
            this.dbAddBattenDisPlane.Name = "dbAddBattenDisPlane";
            this.dbAddBattenDisPlane.Leave += new System.EventHandler(this.db_Leave);
            // 
            // dbAddBattenWidth
            // 
            this.dbAddBattenWidth.CreateMeasureText = true;
            this.dbAddBattenWidth.decimalPlaces = 0;
            this.dbAddBattenWidth.dValue = 0D;
            resources.ApplyResources(this.dbAddBattenWidth, "dbAddBattenWidth");
            this.dbAddBattenWidth.MeasureTyp = DoubleEdit.eMeasureTyp.LENGTH;
            this.dbAddBattenWidth.Name = "dbAddBattenWidth";
            this.dbAddBattenWidth.Leave += new System.EventHandler(this.db_Leave);
            // 
            // lblAddBattenDisPlane
            // 
            this.lblAddBattenDisPlane.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lblAddBattenDisPlane, "lblAddBattenDisPlane");
            this.lblAddBattenDisPlane.Name = "lblAddBattenDisPlane";
            // 
            // lblAddBattenWith
            // 
            this.lblAddBattenWith.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lblAddBattenWith, "lblAddBattenWith");
            this.lblAddBattenWith.Name = "lblAddBattenWith";
            // 
            // gpVergeDoubler
            // 
            this.gpVergeDoubler.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpVergeDoubler.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.gpVergeDoubler.Controls.Add(this.dbVergeDoublerHeight);
            this.gpVergeDoubler.Controls.Add(this.labelX10);
            this.gpVergeDoubler.Controls.Add(this.dbVergeDoublerWidth);
            this.gpVergeDoubler.Controls.Add(this.labelX11);
            this.gpVergeDoubler.Controls.Add(this.chbCreateVergeDoubler);
            resources.ApplyResources(this.gpVergeDoubler, "gpVergeDoubler");
            this.gpVergeDoubler.Name = "gpVergeDoubler";
            this.gpVergeDoubler.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpVergeDoubler.Style.BackColorGradientAngle = 90;
            this.gpVergeDoubler.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpVergeDoubler.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpVergeDoubler.Style.BorderBottomWidth = 1;
            this.gpVergeDoubler.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpVergeDoubler.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpVergeDoubler.Style.BorderLeftWidth = 1;
            this.gpVergeDoubler.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpVergeDoubler.Style.BorderRightWidth = 1;
            this.gpVergeDoubler.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpVergeDoubler.Style.BorderTopWidth = 1;
            this.gpVergeDoubler.Style.CornerDiameter = 4;
            this.gpVergeDoubler.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpVergeDoubler.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpVergeDoubler.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpVergeDoubler.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gpVergeDoubler.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpVergeDoubler.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // dbVergeDoublerHeight
            // 
            this.dbVergeDoublerHeight.CreateMeasureText = true;
            this.dbVergeDoublerHeight.decimalPlaces = 0;
            this.dbVergeDoublerHeight.dValue = 0D;
            resources.ApplyResources(this.dbVergeDoublerHeight, "dbVergeDoublerHeight");
            this.dbVergeDoublerHeight.MeasureTyp = DoubleEdit.eMeasureTyp.LENGTH;
            this.dbVergeDoublerHeight.Name = "dbVergeDoublerHeight";
            this.dbVergeDoublerHeight.Leave += new System.EventHandler(this.db_Leave);
            // 
            // labelX10
            // 
            this.labelX10.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX10, "labelX10");
            this.labelX10.Name = "labelX10";
            // 
            // dbVergeDoublerWidth
            // 
            this.dbVergeDoublerWidth.CreateMeasureText = true;
            this.dbVergeDoublerWidth.decimalPlaces = 0;
            this.dbVergeDoublerWidth.dValue = 0D;
            resources.ApplyResources(this.dbVergeDoublerWidth, "dbVergeDoublerWidth");
            this.dbVergeDoublerWidth.MeasureTyp = DoubleEdit.eMeasureTyp.LENGTH;
            this.dbVergeDoublerWidth.Name = "dbVergeDoublerWidth";
            this.dbVergeDoublerWidth.Leave += new System.EventHandler(this.db_Leave);
            // 
            // labelX11
            // 
            this.labelX11.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX11, "labelX11");
            this.labelX11.Name = "labelX11";
            // 
            // chbCreateVergeDoubler
            // 
            this.chbCreateVergeDoubler.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbCreateVergeDoubler, "chbCreateVergeDoubler");
            this.chbCreateVergeDoubler.Name = "chbCreateVergeDoubler";
            this.chbCreateVergeDoubler.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbCreateVergeDoubler.TabStop = false;
            this.chbCreateVergeDoubler.CheckedChanged += new System.EventHandler(this.chbCreateVergeDoubler_CheckedChanged);
            // 
            // gpVergeCladding
            // 
            this.gpVergeCladding.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpVergeCladding.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.gpVergeCladding.Controls.Add(this.chbCreateVergeFront);
            this.gpVergeCladding.Controls.Add(this.dbVergeFrontHeight);
            this.gpVergeCladding.Controls.Add(this.dbVergeCladdingHeight);
            this.gpVergeCladding.Controls.Add(this.labelX5);
            this.gpVergeCladding.Controls.Add(this.labelX6);
            this.gpVergeCladding.Controls.Add(this.dbVergeFrontWidth);
            this.gpVergeCladding.Controls.Add(this.dbVergeCladdingWidth);
            this.gpVergeCladding.Controls.Add(this.labelX7);
            this.gpVergeCladding.Controls.Add(this.labelX8);
            resources.ApplyResources(this.gpVergeCladding, "gpVergeCladding");
            this.gpVergeCladding.Name = "gpVergeCladding";
            this.gpVergeCladding.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpVergeCladding.Style.BackColorGradientAngle = 90;
            this.gpVergeCladding.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpVergeCladding.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpVergeCladding.Style.BorderBottomWidth = 1;
            this.gpVergeCladding.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpVergeCladding.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpVergeCladding.Style.BorderLeftWidth = 1;
            this.gpVergeCladding.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpVergeCladding.Style.BorderRightWidth = 1;
            this.gpVergeCladding.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpVergeCladding.Style.BorderTopWidth = 1;
            this.gpVergeCladding.Style.CornerDiameter = 4;
            this.gpVergeCladding.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpVergeCladding.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpVergeCladding.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpVergeCladding.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gpVergeCladding.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpVergeCladding.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // chbCreateVergeFront
            // 
            this.chbCreateVergeFront.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbCreateVergeFront, "chbCreateVergeFront");
            this.chbCreateVergeFront.Name = "chbCreateVergeFront";
            this.chbCreateVergeFront.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbCreateVergeFront.TabStop = false;
            this.chbCreateVergeFront.CheckedChanged += new System.EventHandler(this.chbCreateVergeFront_CheckedChanged);
            // 
            // dbVergeFrontHeight
            // 
            this.dbVergeFrontHeight.CreateMeasureText = true;
            this.dbVergeFrontHeight.decimalPlaces = 0;
            this.dbVergeFrontHeight.dValue = 0D;
            resources.ApplyResources(this.dbVergeFrontHeight, "dbVergeFrontHeight");
            this.dbVergeFrontHeight.MeasureTyp = DoubleEdit.eMeasureTyp.LENGTH;
            this.dbVergeFrontHeight.Name = "dbVergeFrontHeight";
            this.dbVergeFrontHeight.Leave += new System.EventHandler(this.db_Leave);
            // 
            // dbVergeCladdingHeight
            // 
            this.dbVergeCladdingHeight.CreateMeasureText = true;
            this.dbVergeCladdingHeight.decimalPlaces = 0;
            this.dbVergeCladdingHeight.dValue = 0D;
            resources.ApplyResources(this.dbVergeCladdingHeight, "dbVergeCladdingHeight");
            this.dbVergeCladdingHeight.MeasureTyp = DoubleEdit.eMeasureTyp.LENGTH;
            this.dbVergeCladdingHeight.Name = "dbVergeCladdingHeight";
            this.dbVergeCladdingHeight.Leave += new System.EventHandler(this.db_Leave);
            // 
            // labelX5
            // 
            this.labelX5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX5, "labelX5");
            this.labelX5.Name = "labelX5";
            // 
            // labelX6
            // 
            this.labelX6.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX6, "labelX6");
            this.labelX6.Name = "labelX6";
            // 
            // dbVergeFrontWidth
            // 
            this.dbVergeFrontWidth.CreateMeasureText = true;
            this.dbVergeFrontWidth.decimalPlaces = 0;
            this.dbVergeFrontWidth.dValue = 0D;
            resources.ApplyResources(this.dbVergeFrontWidth, "dbVergeFrontWidth");
            this.dbVergeFrontWidth.MeasureTyp = DoubleEdit.eMeasureTyp.LENGTH;
            this.dbVergeFrontWidth.Name = "dbVergeFrontWidth";
            this.dbVergeFrontWidth.Leave += new System.EventHandler(this.db_Leave);
            // 
            // dbVergeCladdingWidth
            // 
            this.dbVergeCladdingWidth.CreateMeasureText = true;
            this.dbVergeCladdingWidth.decimalPlaces = 0;
            this.dbVergeCladdingWidth.dValue = 0D;
            resources.ApplyResources(this.dbVergeCladdingWidth, "dbVergeCladdingWidth");
            this.dbVergeCladdingWidth.MeasureTyp = DoubleEdit.eMeasureTyp.LENGTH;
            this.dbVergeCladdingWidth.Name = "dbVergeCladdingWidth";
            this.dbVergeCladdingWidth.Leave += new System.EventHandler(this.db_Leave);
            // 
            // labelX7
            // 
            this.labelX7.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX7, "labelX7");
            this.labelX7.Name = "labelX7";
            // 
            // labelX8
            // 
            this.labelX8.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX8, "labelX8");
            this.labelX8.Name = "labelX8";
            // 
            // InsertCorniceDlg
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.buttonCancelVisible = true;
            this.buttonFromStandardVisible = true;
            this.buttonStandardVisible = true;
            this.Controls.Add(this.gpVerge);
            this.Controls.Add(this.gpEaves);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "InsertCorniceDlg";
            this.ShowIcon = false;
            this.Load += new System.EventHandler(this.InsertCorniceDlg_Load);
            this.Controls.SetChildIndex(this.gpEaves, 0);
            this.Controls.SetChildIndex(this.gpVerge, 0);
            this.gpEaves.ResumeLayout(false);
            this.gpCladding.ResumeLayout(false);
            this.gpCladding.PerformLayout();
            this.gpSubBatten.ResumeLayout(false);
            this.gpSubBatten.PerformLayout();
            this.gpConstruct.ResumeLayout(false);
            this.gpConstruct.PerformLayout();
            this.gpVerge.ResumeLayout(false);
            this.gpAdditionalBatten.ResumeLayout(false);
            this.gpAdditionalBatten.PerformLayout();
            this.gpVergeDoubler.ResumeLayout(false);
            this.gpVergeDoubler.PerformLayout();
            this.gpVergeCladding.ResumeLayout(false);
            this.gpVergeCladding.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Eaves controls: gpEaves holds the construction, sub-batten and cladding groups plus the
        /// whole-eaves option.
        /// </summary>
        private DevComponents.DotNetBar.Controls.GroupPanel gpEaves;
        private DevComponents.DotNetBar.Controls.GroupPanel gpCladding;
        private DevComponents.DotNetBar.Controls.GroupPanel gpSubBatten;
        private DevComponents.DotNetBar.Controls.GroupPanel gpConstruct;
        /// <summary>
        /// The Z offset raises the eaves height, shortens the overhang, decides whether the
        /// construction batten ends are sawn, and lowers the eaves front board.
        /// </summary>
        private DoubleEdit.DoubleBox dbZOffset;
        private DevComponents.DotNetBar.LabelX lbZOffset;
        private DoubleEdit.DoubleBox dbConstHeight;
        private DevComponents.DotNetBar.LabelX lbConstHeight;
        private DoubleEdit.DoubleBox dbConstWidth;
        private DevComponents.DotNetBar.LabelX lbConstWidth;
        /// <summary>
        /// Verge controls: gpVerge holds the additional-batten, doubler and verge-cladding groups.
        /// </summary>
        private DevComponents.DotNetBar.Controls.GroupPanel gpVerge;
        private DoubleEdit.DoubleBox dbCladHeight;
        private DevComponents.DotNetBar.LabelX lbCladHeight;
        private DoubleEdit.DoubleBox dbCladWidth;
        private DevComponents.DotNetBar.LabelX lbCladWitdh;
        private DoubleEdit.DoubleBox dbSubBattenThick;
        private DevComponents.DotNetBar.LabelX labelX1;
        private DoubleEdit.DoubleBox dbSubBattenWidth;
        private DevComponents.DotNetBar.LabelX labelX2;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbCreateSubBatten;
        /// <summary>
        /// Holds a count in a numeric box with no measure type; the builders truncate it to int.
        /// </summary>
        private DoubleEdit.DoubleBox dbSubBattenCnt;
        private DevComponents.DotNetBar.LabelX lbSubBattenCnt;
        /// <summary>
        /// Changes the overhang rectangle ends: both extended by 1000 for eaves, and no extension
        /// for verges.
        /// </summary>
        private DevComponents.DotNetBar.Controls.CheckBoxX chbWholeEaves;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbCreateEavesFront;
        private DoubleEdit.DoubleBox dbEavesFrontHeight;
        private DevComponents.DotNetBar.LabelX labelX3;
        private DoubleEdit.DoubleBox dbEavesFrontWidth;
        private DevComponents.DotNetBar.LabelX labelX4;
        private DevComponents.DotNetBar.Controls.GroupPanel gpVergeDoubler;
        private DoubleEdit.DoubleBox dbVergeDoublerHeight;
        private DevComponents.DotNetBar.LabelX labelX10;
        private DoubleEdit.DoubleBox dbVergeDoublerWidth;
        private DevComponents.DotNetBar.LabelX labelX11;
        /// <summary>
        /// Controls whether doubler battens are built in three places: the existing-batten doubler,
        /// the additional-batten doubler, and the cladding depth offset.
        /// </summary>
        private DevComponents.DotNetBar.Controls.CheckBoxX chbCreateVergeDoubler;
        private DevComponents.DotNetBar.Controls.GroupPanel gpVergeCladding;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbCreateVergeFront;
        private DoubleEdit.DoubleBox dbVergeFrontHeight;
        private DoubleEdit.DoubleBox dbVergeCladdingHeight;
        private DevComponents.DotNetBar.LabelX labelX5;
        private DevComponents.DotNetBar.LabelX labelX6;
        private DoubleEdit.DoubleBox dbVergeFrontWidth;
        private DoubleEdit.DoubleBox dbVergeCladdingWidth;
        private DevComponents.DotNetBar.LabelX labelX7;
        private DevComponents.DotNetBar.LabelX labelX8;
        private DoubleEdit.DoubleBox dbEavesFrontMoveZ;
        private DevComponents.DotNetBar.LabelX labelX9;
        private DevComponents.DotNetBar.Controls.GroupPanel gpAdditionalBatten;
        private DoubleEdit.DoubleBox dbAddBattenPartition;
        private DevComponents.DotNetBar.LabelX lblAddBattenPartition;
        private DoubleEdit.DoubleBox dbAddBattenStartDis;
        private DevComponents.DotNetBar.LabelX lblAddBattenStartDis;
        /// <summary>
        /// When checked, replaces the measured batten gap with the user plane distance and skips
        /// CreateVergeBatten entirely.
        /// </summary>
        private DevComponents.DotNetBar.Controls.CheckBoxX chbCreateAdditionalBattens;
        private DoubleEdit.DoubleBox dbAddBattenHeight;
        private DevComponents.DotNetBar.LabelX lblAddBattenHeight;
        private DoubleEdit.DoubleBox dbAddBattenDisPlane;
        private DoubleEdit.DoubleBox dbAddBattenWidth;
        private DevComponents.DotNetBar.LabelX lblAddBattenDisPlane;
        private DevComponents.DotNetBar.LabelX lblAddBattenWith;
        /// <summary>
        /// Back cut applied to one end of each additional batten, at the start or the end depending
        /// on the verge direction.
        /// </summary>
        private DoubleEdit.DoubleBox dbAddBattenOverhang;
        private DevComponents.DotNetBar.LabelX lblAddBattenOverhang;
    }
}
