/*
 * Previews rafters laid out in evenly spaced fields along the creases below a style node, then
 * writes them into the project tree when the dialog is confirmed. The style node is found from the
 * picked surface. On Load and after each option change, CreateNCTreeBuffer copies the style's
 * branch into the private tree mBuffer, places rafter axes there with ComputePartition (which
 * falls back to ComputePartitionSurface), rebuilds mModel and shows the new rafters as transparent
 * boxes. EndOK then calls ReplaceComponents, which copies the rafters of the latest mBuffer into
 * the project tree as added or replaced nodes and records one undo step. This relies on the
 * preview having been built at least once.
 */
using BeaverDll;
using BeaverDll.Common;
using BeaverDll.View3D;
using BeaverDll.View3D.XModel;
using DevComponents.DotNetBar;
using MCppLink;
using MCppRoof;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Beaver.Commands.Roofs.Rafter;
using Beaver.Forms.Defaults;
using Beaver.Common.Roof;
using Beaver.Common;
using Beaver.Undo;

namespace Beaver.Forms.Roof
{
    /// <summary>
    /// Places the rafters of a roof style in evenly spaced fields
    /// </summary>
    public partial class AllRaftersCircaFieldsDlg : BeaverBaseForm
    {
        /// <summary>
        /// Solid model rebuilt from mBuffer for each preview; only its objects with filter number
        /// 10006 or 10007 reach the view.
        /// </summary>
        private D3DSolidModel mModel;
        /// <summary>
        /// Scratch tree holding a copy of the style branch plus the computed rafters. Each preview
        /// replaces it, and ReplaceComponents reads the rafters from the last one built.
        /// </summary>
        private NCTreeStructW mBuffer;
        /// <summary>
        /// Surface node used to look up the style node with NODE_FindParent; it stays -1 only until
        /// the constructor stores the caller's ID.
        /// </summary>
        private int mPickedSurID = -1;

        /// <summary>
        /// Places the rafters of a roof style in evenly spaced fields
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="surfaceID"></param>
        public AllRaftersCircaFieldsDlg(MDIParent parent, int surfaceID) : base(parent)
        {
            // Must run first, because the following lines set values on the controls it creates.
            InitializeComponent();

            // Hides the two standard buttons that InitializeComponent makes visible.
            buttonFromStandardVisible = false;
            buttonStandardVisible = false;

            // Defaults in the boxes' centimetre unit: at most 75 between rafter axes and 1 as the
            // wall distance.
            dbMaxDis.dValue = 75;
            dbWallDis.dValue = 1;
            chbToWall.Checked = false;

            mPickedSurID = surfaceID;

            // Must exist before Load, because CreateNCTreeBuffer clears and refills its object
            // collection.
            mModel = new D3DSolidModel();
        }

        private void AllRaftersCircaFieldsDlg_Load(object sender, EventArgs e)
        {
            // The wall distance can only be edited with the to-wall option on, and the end
            // displacement only with end rafters on; after that the first preview is built.
            lblWallDis.Enabled = dbWallDis.Enabled = chbToWall.Checked;
            lblPurlinEndDisplace.Enabled = dbPurlinEndDisplace.Enabled = chbCreateEndRafters.Checked;

            CreateNCTreeBuffer();
        }

        /// <summary>
        /// Same flow as CreateNCTreeBuffer, except that every surface in the 80399 to 80450 range
        /// goes to ComputePartitionSurface with parentSection -1. That method only goes on for
        /// surfaces whose crease lookup also yields -1.
        /// </summary>
        private void CreateNCTreeBufferOld()
        {
            try
            {
                mBuffer = new NCTreeStructW();

                int styleID = ProjectTree().NODE_FindParent(mPickedSurID, 80101, 80102);
                if (styleID == -1)
                    return;

                int mainLogClient = mBuffer.NODE_CreateLogicalClient(0, "hn", ProjectTree().NODE_GetMatrix(ProjectTree().NODE_GetParentID(styleID, 1)));
                mBuffer.BOUGH_InsertNode(mainLogClient, true, ProjectTree(), styleID);

                var surIDs = mBuffer.BOUGH_GetTreeIDArray(styleID, 80399, 80450);
                var reflines = GetReflineList(mBuffer, styleID);
                for (int i = 0; i < surIDs.Count; i++)
                    ComputePartitionSurface(mBuffer, surIDs.ItemVal(i), reflines, -1);

                Structure rafters = new Structure(mBuffer, mMdiParent.project);
                rafters.Compute87(styleID, false);

                mModel.objCollection.Clear();
                mModel.CreateFromNCTreeStruct(mBuffer, false);

                mMdiParent.view.ClearBoxes();
                foreach (MBaseObj obj in mModel.objCollection)
                {
                    if (obj.mFilterNumber == 10006 || obj.mFilterNumber == 10007)
                    {
                        obj.mBoxTyp = eBoxTypes.vt_Transparent;
                        obj.mMaterialItem = 0;

                        mMdiParent.D3DModelCache.boxCollection.Add(obj);
                    }
                }
                mMdiParent.view.RefreshBoxes();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Rebuilds the whole preview: copy the style branch, place rafters per partition, compute
        /// the structure, then swap the view's boxes for the new rafter objects.
        /// </summary>
        private void CreateNCTreeBuffer()
        {
            try
            {
                // A fresh tree discards the previous preview. When no style node is found, it
                // stays empty and the view keeps its old boxes.
                mBuffer = new NCTreeStructW();

                int styleID = ProjectTree().NODE_FindParent(mPickedSurID, 80101, 80102);
                if (styleID == -1)
                    return;

                // The copied branch hangs under a root node carrying the matrix of the style's
                // parent, so its geometry keeps its project placement. The later calls address the
                // copy with the project's styleID.
                int mainLogClient = mBuffer.NODE_CreateLogicalClient(0, "hn", ProjectTree().NODE_GetMatrix(ProjectTree().NODE_GetParentID(styleID, 1)));
                mBuffer.BOUGH_InsertNode(mainLogClient, true, ProjectTree(), styleID);

                // Each partition is computed on its own, but all of them share the one refline
                // list built once from the buffer.
                var partIDs = mBuffer.BOUGH_GetTreeIDArray(styleID, 80110, 80119);
                var reflines = GetReflineList(mBuffer, styleID);
                for (int i = 0; i < partIDs.Count; i++)
                    ComputePartition(mBuffer, partIDs.ItemVal(i), reflines);

                // Runs after every partition has its rafters, so the structure computation sees
                // the complete set.
                Structure rafters = new Structure(mBuffer, mMdiParent.project);
                rafters.Compute87(styleID, false);

                // Cleared first so that a rebuild does not add objects a second time.
                mModel.objCollection.Clear();
                mModel.CreateFromNCTreeStruct(mBuffer, false);

                // Only objects with filter number 10006 or 10007 are shown; ComputePartition and
                // ComputePartitionSurface start their beam numbering at 10006.
                mMdiParent.view.ClearBoxes();
                foreach (MBaseObj obj in mModel.objCollection)
                {
                    if (obj.mFilterNumber == 10006 || obj.mFilterNumber == 10007)
                    {
                        obj.mBoxTyp = eBoxTypes.vt_Transparent;
                        obj.mMaterialItem = 0;

                        mMdiParent.D3DModelCache.boxCollection.Add(obj);
                    }
                }
                mMdiParent.view.RefreshBoxes();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Builds one ray per 80121 node under the style: the X axis of the node's matrix, as long
        /// as its parameter 0, with the node ID stored in Tag. Nodes without that parameter are
        /// skipped; on an exception the result is null.
        /// </summary>
        private List<EqRay> GetReflineList(NCTreeStructW tree, int styleID)
        {
            try
            {
                List<EqRay> ret = new List<EqRay>();

                var refLineIDs = tree.BOUGH_GetTreeIDArray(styleID, 80121, 80121);
                for (int i = 0; i < refLineIDs.Count; i++)
                {
                    // Parameter and matrix are read from the current node, so each node has to be
                    // made current first.
                    tree.NODE_SetAsCurrent(refLineIDs.ItemVal(i));
                    ParameterW tmpPar = tree.NODE_ParameterGet(0);
                    if (tmpPar != null)
                    {
                        Matrix43 mCrease = new Matrix43(tree.NODE_GetCurrentMatrix());
                        EqRay refLine = mCrease.GetXAxis(tmpPar.dVal);
                        refLine.Tag = refLineIDs.ItemVal(i);

                        ret.Add(refLine);
                    }
                }

                return ret;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }

            return null;
        }

        /// <summary>
        /// Linear search by the node ID in Tag; null when no ray carries refID.
        /// </summary>
        private EqRay GetParentRefline(List<EqRay> reflines, int refID)
        {
            try
            {
                foreach (EqRay r in reflines)
                {
                    if (refID == (int)r.Tag)
                        return r;
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }

            return null;
        }

        /// <summary>
        /// Finds neighbouring creases by touching endpoints within 0.01. start becomes the ray
        /// whose end meets r's origin, end becomes the ray whose origin meets r's end, and -1 means
        /// none. Example: r runs from (0,0,0) to (500,0,0); a ray ending at (0,0,0) becomes start.
        /// When several rays match, the last one wins.
        /// </summary>
        private void GetReflineNeighbours(List<EqRay> reflines, EqRay r, ref int start, ref int end)
        {
            try
            {
                int rID = (int)r.Tag;
                VecXYZ end1 = r.NewP2;

                start = end = -1;

                foreach (EqRay r2 in reflines)
                {
                    if ((int)r2.Tag == rID)
                        continue;

                    if (r.Org.GetDistanceTo(r2.NewP2) < 1e-2) //same start
                        start = (int)r2.Tag;
                    else if (end1.GetDistanceTo(r2.Org) < 1e-2) //same end
                        end = (int)r2.Tag;
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Returns the first other refline whose level-1 parent equals that of sectionId, or null.
        /// </summary>
        private EqRay GetPartialNeighbour(NCTreeStructW tree, List<EqRay> reflines, int sectionId)
        {
            try
            {
                int plate = tree.NODE_GetParentID(sectionId, 1);
                foreach (EqRay rf in reflines)
                {
                    int rf2 = (int)rf.Tag;
                    if (sectionId != rf2)
                    {
                        int p2 = tree.NODE_GetParentID(rf2, 1);

                        if (plate == p2)
                        {
                            return rf;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return null;
        }

        /// <summary>
        /// Reads the SEavesAbout2 attribute of the first 80004 node under refID and parses it as a
        /// number; an empty or missing value, or any exception, gives 0.
        /// </summary>
        private double GetAdditionalOverhangFromCrease(int refID, NCTreeStructW tree)
        {
            try
            {
                var props = tree.BOUGH_GetTreeIDArray(refID, 80004, 80004);
                string attrib = tree.NODE_AttribGet(RoofCreaseW.SEavesAbout2(), props.ItemVal(0));
                if (attrib != null && attrib.Length > 0)
                    return double.Parse(attrib);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }

            return 0;
        }

        /// <summary>
        /// The style node is looked up again in the project tree. base.EndOK runs even when the
        /// replacement throws, because the exception is caught and logged.
        /// </summary>
        protected override bool EndOK()
        {
            try
            {
                int styleID = ProjectTree().NODE_FindParent(mPickedSurID, 80101, 80102);
                if (styleID != -1)
                    ReplaceComponents(styleID);

                mMdiParent.view.RefreshSolidModel();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return base.EndOK();
        }

        /// <summary>
        /// Lays rafters across a partition that holds a parent crease and an optional complementary
        /// crease. Positions are worked out along the parent crease and mirrored onto the
        /// complementary one, so the rafters on both sides line up.
        /// </summary>
        private void ComputePartition(NCTreeStructW tree, int partialID, List<EqRay> reflines)
        {
            try
            {
                // A partition that cannot be made current gets no rafters.
                if (!tree.NODE_SetCurrent(partialID))
                    return;

                // The first crease under the partition acts as the parent, and its surfaces decide
                // whether anything is placed.
                longArrayW refIDs = mBuffer.BOUGH_GetTreeIDArray(partialID, 80121, 80121);
                longArrayW surfaceIDs = mBuffer.BOUGH_GetTreeIDArray(refIDs.ItemVal(0), 80399, 80450);
                if (surfaceIDs.Count == 0)
                    return;

                //only one crease: place the rafters surface by surface
                if (refIDs.Count == 1)
                {
                    for (int i = 0; i < surfaceIDs.Count; i++)
                        ComputePartitionSurface(mBuffer, surfaceIDs.ItemVal(i), reflines, refIDs.ItemVal(0));
                    // The single-crease case ends here; everything below needs at least two
                    // creases.
                    return;
                }

                #region parent crease
                // The sentinels let the first surface set both bounds; min and max become the X
                // extent over all of the parent crease's surfaces.
                double min = 1e16, max = -1e16;
                List<RoofSurface> parentSurfaces = new List<RoofSurface>();
                for (int i = 0; i < surfaceIDs.Count; i++)
                {
                    RoofSurface ps = TreeCNC.GetPlatePolygon87(tree, surfaceIDs.ItemVal(i));
                    min = Math.Min(ps.Get_Xmin(), min);
                    max = Math.Max(ps.Get_Xmax(), max);

                    parentSurfaces.Add(ps);
                }

                // The complementary crease defaults to the second one, but the first later crease
                // whose direct parent is the partition itself takes precedence.
                int parentID = refIDs.ItemVal(0);
                int complementaryID = refIDs.ItemVal(1);

                for (int i = 1; i < refIDs.Count; i++)
                {
                    if (tree.NODE_GetParentID(refIDs.ItemVal(i), 1) == partialID)
                    {
                        complementaryID = refIDs.ItemVal(i);
                        break;
                    }
                }

                EqRay parentRefLine = GetParentRefline(reflines, parentID);
                EqRay partialRef = GetParentRefline(reflines, complementaryID);
                Matrix43 mtxPlt = new Matrix43(tree.NODE_GetMatrix(parentID));
                // tot starts as the full parent refline length and is only adjusted further when
                // the to-wall option is on.
                double tot = parentRefLine.Dir.Length();

                int refStart = -1, refEnd = -1;
                GetReflineNeighbours(reflines, parentRefLine, ref refStart, ref refEnd);
                // X is the rafter width and Y its height, as they are handed to fParams below.
                var beamSize = RoofStyleFromTree.Template_ReadRafterSize(tree.NODE_FindParent(surfaceIDs.ItemVal(0), 80004), tree, false);
                // A neighbouring crease's extra overhang shrinks the usable range at that end.
                if (refStart != -1)
                    min += GetAdditionalOverhangFromCrease(refStart, tree);
                if (refEnd != -1)
                    max -= GetAdditionalOverhangFromCrease(refEnd, tree);

                // With end rafters, both ends are pulled inward by the displacement. Example: min
                // 0, max 600, displacement 5 gives 5 and 595.
                if (chbCreateEndRafters.Checked)
                {
                    min += dbPurlinEndDisplace.dValue;
                    max -= dbPurlinEndDisplace.dValue;
                }

                if (chbToWall.Checked)
                {
                    // A free start shortens tot by min. A free end then replaces tot with max,
                    // overriding that subtraction.
                    if (refStart == -1)
                        tot -= min;

                    if (refEnd == -1)
                        tot = max;
                }
                #endregion

                #region complementary crease
                double partialMin = 1e16, partialMax = -1e16;
                Matrix43 mtxPartial = null;
                double partialTot = 0;
                List<RoofSurface> partialSurfaces = new List<RoofSurface>();

                surfaceIDs = mBuffer.BOUGH_GetTreeIDArray(complementaryID, 80399, 80450);
                if (surfaceIDs.Count != 0)
                {
                    for (int i = 0; i < surfaceIDs.Count; i++)
                    {
                        RoofSurface ps = TreeCNC.GetPlatePolygon87(tree, surfaceIDs.ItemVal(i));
                        partialMin = Math.Min(ps.Get_Xmin(), partialMin);
                        partialMax = Math.Max(ps.Get_Xmax(), partialMax);

                        partialSurfaces.Add(ps);
                    }

                    // A non-null mtxPartial marks that the complementary crease has surfaces; the
                    // sections below test it.
                    mtxPartial = new Matrix43(tree.NODE_GetMatrix(complementaryID));
                    partialTot = partialRef.Dir.Length();

                    // Overwriting the neighbours means that everything below uses the
                    // complementary crease's neighbours whenever it has surfaces.
                    refStart = -1;
                    refEnd = -1;
                    GetReflineNeighbours(reflines, partialRef, ref refStart, ref refEnd);
                    if (refStart != -1)
                        partialMin += GetAdditionalOverhangFromCrease(refStart, tree);
                    if (refEnd != -1)
                        partialMax -= GetAdditionalOverhangFromCrease(refEnd, tree);

                    if (chbCreateEndRafters.Checked)
                    {
                        partialMin += dbPurlinEndDisplace.dValue;
                        partialMax -= dbPurlinEndDisplace.dValue;
                    }

                    if (chbToWall.Checked)
                    {
                        if (refStart == -1)
                            partialTot -= partialMin;

                        if (refEnd == -1)
                            partialTot = partialMax;

                        // When the complementary crease is free at both ends, its extent replaces
                        // the parent length.
                        if (refEnd == -1 && refStart == -1)
                            tot = partialMax - partialMin;
                    }
                }
                #endregion

                #region field distances
                double totLenght;

                if (chbToWall.Checked)
                {
                    if (mtxPartial == null)
                    {
                        // With no complementary surfaces, the span is the crease length plus a
                        // wall distance at each end plus one rafter width.
                        totLenght = tot + dbWallDis.dValue * 2 + beamSize.X;
                    }
                    else
                    {
                        // With a free end, only one wall distance is added, and with end rafters
                        // as well, no rafter width. The longer side wins.
                        double wallFactor = 2;
                        double beamFactor = 1;
                        if (refStart == -1 || refEnd == -1)
                        {
                            wallFactor = 1;
                            if (chbCreateEndRafters.Checked)
                                beamFactor = 0;
                        }

                        if (partialTot > tot)
                            totLenght = partialTot + dbWallDis.dValue * wallFactor + beamSize.X * beamFactor;
                        else
                            totLenght = tot + dbWallDis.dValue * wallFactor + beamSize.X * beamFactor;
                    }
                }
                else
                {
                    // Without the wall option, the wider extent is used. When the complementary
                    // crease has no surfaces, its sentinels give -2e16, so the parent extent
                    // always wins.
                    totLenght = max - min;
                    if (totLenght < partialMax - partialMin)
                        totLenght = partialMax - partialMin;

                    // The end-rafter deduction only applies when both ends have neighbours;
                    // otherwise a rafter width is added.
                    if (chbCreateEndRafters.Checked && refEnd != -1 && refStart != -1)
                        totLenght -= beamSize.X;
                    else
                        totLenght += beamSize.X;
                }

                int lst;
                double axisdis;
                RafterFixFieldsParam fPar;

                // Field count is the span divided by the maximum distance, truncated, plus one, so
                // the spacing never exceeds the maximum. Example: span 400 and maximum 75 give 6
                // fields of 66.67.
                lst = (int)(totLenght / dbMaxDis.dValue) + 1;
                axisdis = totLenght / lst;

                fPar = new RafterFixFieldsParam();
                fPar.AxisMeasure = axisdis;
                // The field breadth includes one extra rafter width beyond the span.
                fPar.Fieldbroad = totLenght = totLenght + beamSize.X;
                fPar.mBeamHeight = beamSize.Y;
                fPar.mBeamWidth = beamSize.X;

                // Rafter axes in plate coordinates; each ray's origin X is the rafter position
                // along the crease.
                EqRayArrayW aDis = new EqRayArrayW();

                //add first point
                if (chbCreateEndRafters.Checked && refStart != -1)
                {
                    // An end rafter sits half a rafter width inside min, drawn as a much longer
                    // ray than the inner ones.
                    min += beamSize.X * 0.5;
                    aDis.Add(new EqRayW(min, -1000, 0, 10000));
                }
                else
                {
                    // Without an end rafter, positions start half a rafter width before min. One
                    // point is dropped unless the wall option is on and the start has a neighbour.
                    min -= beamSize.X * 0.5;
                    if (!chbToWall.Checked || refStart == -1)
                        lst -= 1; //create x - 1 points
                }

                if (chbToWall.Checked && refEnd != -1 && refStart != -1)
                {
                    // With the wall option and both neighbours, positions restart before the
                    // crease origin. Example: wall 1 and width 8 give -5, so the first inner axis
                    // is at axisdis - 5.
                    min = -(dbWallDis.dValue + beamSize.X * 0.5);
                    aDis.Add(new EqRayW(min, 0, 0, 100));
                }

                //add inner points
                for (int i = 0; i < lst; i++)
                {
                    // Each inner axis is one field further along than the previous one.
                    min += axisdis;
                    aDis.Add(new EqRayW(min, 0, 0, 100));
                }

                // The closing end rafter sits half a width inside max.
                if (chbToWall.Checked && chbCreateEndRafters.Checked && refEnd != -1)
                    aDis.Add(new EqRayW(max - (beamSize.X * 0.5), 0, 0, 100));
                #endregion

                #region parent start for rafters
                // Moves the plate-coordinate axes into place with the parent crease's matrix.
                EqRayCollection axCol = new EqRayCollection();
                for (int i = 0; i < aDis.Count; i++)
                {
                    EqRayW tmpR = aDis.Item(i);
                    EqRay nC = new EqRay(false, tmpR.OrgX, tmpR.OrgY, tmpR.OrgZ, tmpR.DirX, tmpR.DirY, tmpR.DirZ);
                    nC.Trans(mtxPlt);
                    axCol.Add(nC);
                }

                fPar.mAxisCol = axCol;
                // The number is passed by reference, so rafters placed on the complementary crease
                // continue from where the parent crease left off.
                int number = 10006;

                foreach (RoofSurface sur in parentSurfaces)
                {
                    // Only surfaces that belong to the parent crease itself receive these axes.
                    if (tree.NODE_FindParent(sur.TreeID, 80121) == parentID)
                    {
                        string errorMsg = "";
                        CmdHowRafterBase.PlaceBeams(mMdiParent, tree, eRefplaneTyp.roof, sur.TreeID, sur, fPar, ref number, "Sparren", mMdiParent.StrMan, false, ref errorMsg);
                    }
                }
                #endregion

                #region partial start for rafters
                if (mtxPartial != null)
                {
                    // Positions are mirrored about the foot point of the complementary origin on
                    // the parent line. Example: foot point at 500 and an axis at 60 give 440 on
                    // the complementary crease.
                    VecXYZ p = EqRay.SounderPoint(parentRefLine, partialRef.Org);
                    double dis = parentRefLine.Org.GetDistanceTo(p);
                    axCol.Clear();
                    for (int i = 0; i < aDis.Count; i++)
                    {
                        EqRayW tmpR = aDis.Item(i);
                        EqRay nC = new EqRay(false, dis - tmpR.OrgX, tmpR.OrgY, tmpR.OrgZ, tmpR.DirX, tmpR.DirY, tmpR.DirZ);
                        nC.Trans(mtxPartial);
                        axCol.Add(nC);
                    }

                    // The same collection object was cleared and refilled, so fPar now carries the
                    // mirrored axes.
                    fPar.mAxisCol = axCol;

                    string errorMsg = "";
                    // Only surfaces that belong to the complementary crease receive the mirrored
                    // axes.
                    foreach (RoofSurface sur in partialSurfaces)
                    {
                        if (tree.NODE_FindParent(sur.TreeID, 80121) == complementaryID)
                            CmdHowRafterBase.PlaceBeams(mMdiParent, tree, eRefplaneTyp.roof, sur.TreeID, sur, fPar, ref number, "Sparren", mMdiParent.StrMan, false, ref errorMsg);
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        private void ComputePartitionSurface(NCTreeStructW tree, int surfaceID, List<EqRay> reflines, int parentSection)
        {
            try
            {
                if(!tree.NODE_SetAsCurrent(surfaceID))
                    return;

                #region neighbour searches
                // Single-surface variant: computes fields from one surface's X extent and places
                // rafters on it alone.
                RoofSurface parentSurface = TreeCNC.GetPlatePolygon87(tree, surfaceID);
                // The surface is skipped unless its nearest crease is the requested section.
                int section = tree.NODE_FindParent(surfaceID, 80121);
                if (parentSection != section)
                    return;

                EqRay parentRefLine = GetParentRefline(reflines, parentSection);
                Matrix43 mtxPlt = new Matrix43(tree.NODE_GetMatrix(parentSection));
                double tot = parentRefLine.Dir.Length();

                int parentStart = -1, parentEnd = -1;
                GetReflineNeighbours(reflines, parentRefLine, ref parentStart, ref parentEnd);
                #endregion

                #region partition field distances
                // Bounds come from this one surface, shrunk by the neighbouring overhangs and the
                // end displacement in the same way as in ComputePartition.
                var beamSize = RoofStyleFromTree.Template_ReadRafterSize(tree.NODE_FindParent(surfaceID, 80004), tree, false);
                double min = parentSurface.Get_Xmin();
                double max = parentSurface.Get_Xmax();

                if (parentStart != -1)
                    min += GetAdditionalOverhangFromCrease(parentStart, tree);
                if (parentEnd != -1)
                    max -= GetAdditionalOverhangFromCrease(parentEnd, tree);

                if (chbCreateEndRafters.Checked)
                {
                    min += dbPurlinEndDisplace.dValue;
                    max -= dbPurlinEndDisplace.dValue;
                }

                double totLenght;

                if (chbToWall.Checked)
                {
                    // With the wall option, the span is the full crease length plus two wall
                    // distances and one rafter width, taken before tot is adjusted.
                    totLenght = tot + dbWallDis.dValue * 2 + beamSize.X;

                    if (parentStart == -1)
                        tot -= min;

                    if (parentEnd == -1)
                        tot = max;
                }
                else
                {
                    // Without it, the span is the surface extent minus a rafter width with end
                    // rafters, or plus one without.
                    totLenght = max - min;
                    if (chbCreateEndRafters.Checked)
                        totLenght -= beamSize.X;
                    else
                        totLenght += beamSize.X;
                }

                int lst;
                double axisdis;
                RafterFixFieldsParam fPar;

                // Same field count and spacing rule as in ComputePartition.
                lst = (int)(totLenght / dbMaxDis.dValue) + 1;
                axisdis = totLenght / lst;

                fPar = new RafterFixFieldsParam();
                fPar.AxisMeasure = axisdis;
                fPar.Fieldbroad = totLenght = totLenght + beamSize.X;
                fPar.mBeamHeight = beamSize.Y;
                fPar.mBeamWidth = beamSize.X;

                EqRayArrayW aDis = new EqRayArrayW();

                //add first point
                if (chbCreateEndRafters.Checked && parentStart != -1)
                {
                    // An end rafter sits half a width inside min.
                    min += beamSize.X * 0.5;
                    aDis.Add(new EqRayW(min, -1000, 0, 10000));
                }
                else
                {
                    // Unlike ComputePartition, one point is dropped only when the wall option is
                    // off.
                    min -= beamSize.X * 0.5;
                    if (!chbToWall.Checked)
                        lst -= 1; //create x - 1 places
                }

                if (chbToWall.Checked)
                {
                    // With the wall option, positions always restart at minus the wall distance
                    // minus half a width, whatever the neighbours.
                    min = -(dbWallDis.dValue + beamSize.X * 0.5);
                    aDis.Add(new EqRayW(min, 0, 0, 100));
                }

                //add inner points
                for (int i = 0; i < lst; i++)
                {
                    min += axisdis;
                    aDis.Add(new EqRayW(min, 0, 0, 100));
                }

                // A closing end rafter is added only when the end has a neighbour.
                if (chbToWall.Checked && chbCreateEndRafters.Checked && parentEnd != -1)
                    aDis.Add(new EqRayW(max - (beamSize.X * 0.5), 0, 0, 100));

                // Collects the surface's holes; when Holes is null, the array stays empty.
                PolygonArrayW holes = new PolygonArrayW();
                if (parentSurface.Holes != null)
                {
                    for (int i = 0; i < parentSurface.Holes.Count(); i++)
                        holes.Add((PolygonW)parentSurface.Holes.Item(i));
                }
                // Moves the axes into place with the section's matrix.
                EqRayCollection axCol = new EqRayCollection();
                for (int i = 0; i < aDis.Count; i++)
                {
                    EqRayW tmpR = aDis.Item(i);
                    EqRay nC = new EqRay(false, tmpR.OrgX, tmpR.OrgY, tmpR.OrgZ, tmpR.DirX, tmpR.DirY, tmpR.DirZ);
                    nC.Trans(mtxPlt);
                    axCol.Add(nC);
                }

                fPar.mAxisCol = axCol;
                int number = 10006;
                string errorMsg = "";
                // One placement call for this surface, with numbering starting at 10006.
                CmdHowRafterBase.PlaceBeams(mMdiParent, tree, eRefplaneTyp.roof, surfaceID, parentSurface, fPar, ref number, "Sparren", mMdiParent.StrMan, false, ref errorMsg);
                #endregion
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        private void chbToWall_CheckedChanged(object sender, EventArgs e)
        {
            // Enables the wall distance to match the option, then rebuilds the preview.
            lblWallDis.Enabled = dbWallDis.Enabled = chbToWall.Checked;
            CreateNCTreeBuffer();
        }

        private void dbMaxDis_Leave(object sender, EventArgs e)
        {
            // The preview is rebuilt when focus leaves the box, not on each keystroke.
            CreateNCTreeBuffer();
        }

        private void dbWallDis_Leave(object sender, EventArgs e)
        {
            // Same rebuild on leaving the wall distance box.
            CreateNCTreeBuffer();
        }

        private int GetParentCreaseIdx(NCTreeStructW tree, longArrayW creaseIds, int raftersID)
        {
            try
            {
                // Returns the index in creaseIds of the rafter's nearest 80004 ancestor, or -1
                // when it is not listed.
                for (int i = 0; i < creaseIds.Count; i++)
                {
                    if (tree.NODE_FindParent(raftersID, 80004) == creaseIds.ItemVal(i))
                        return i;
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return -1;
        }

        private void ReplaceComponents(int styleID)
        {
            try
            {
                // Rafters come from the buffer. Their creases are matched by index between the
                // buffer and the project, which relies on both arrays listing the copied nodes in
                // the same order.
                var rafterIDs = mBuffer.BOUGH_GetTreeIDArray(styleID, 80202, 80202);
                var refLineIDs = mBuffer.BOUGH_GetTreeIDArray(styleID, 80004, 80004);
                var proroofLineIDs = ProjectTree().BOUGH_GetTreeIDArray(styleID, 80004, 80004);
                NCTreeStructW tmpTree;
                // One undo step collects two parts: replaced nodes and newly placed nodes. Each
                // part is added only when its disposed flag is false, and the step is registered
                // only when its own flag is false.
                UndoBaseObj undo = new UndoBaseObj();
                undo.text = Text;
                UndoNcTreeObj componentPlace = new UndoNcTreeObj(ProjectTree(), eUndoTyp.Replace);
                UndoNcTreeObj componentAdd = new UndoNcTreeObj(ProjectTree(), eUndoTyp.Place);

                for (int i = 0; i < rafterIDs.Count; i++)
                {
                    // parRefI is the project crease that corresponds to the buffer rafter's
                    // crease.
                    int rID = rafterIDs.ItemVal(i);
                    int parRef = GetParentCreaseIdx(mBuffer, refLineIDs, rID), parRefI = proroofLineIDs.ItemVal(parRef);
                    var nOpp = ProjectTree().BOUGH_GetTreeIDArray(parRefI, 80202, 80202);
                    bool isAdd = true;
                    // Rafters are added as new nodes unless the crease already holds a rafter node
                    // whose crease parent is this crease. In that case the existing node is
                    // replaced in place and recorded as a replace undo step.
                    if (nOpp.Count != 0)
                    {
                        if (ProjectTree().NODE_FindParent(nOpp.ItemVal(0), 80004) == parRefI)
                        {
                            isAdd = false;
                        }
                    }
                    // A fresh scratch tree holds the snapshot that goes to the undo part.
                    tmpTree = new NCTreeStructW(false);

                    if (isAdd)
                    {
                        // Copies the buffer rafter branch under the project crease and snapshots
                        // the new node for undoing the placement.
                        int newRafterID = ProjectTree().BOUGH_InsertNode(parRefI, false, mBuffer, rID);

                        tmpTree.BOUGH_InsertNode(0, true, ProjectTree(), newRafterID);
                        componentAdd.AddPartialTree(tmpTree, newRafterID, newRafterID);

                        //compute elements
                        ProjectTree().SOLID_Compute(newRafterID);
                        // Computes the solids of the new branch and adds each resulting object to
                        // the view by its index.
                        int count = ProjectTree().SOLID_CollectionCreate(newRafterID);
                        for (int j = 0; j != count; j++)
                        {
                            MBaseObj obj = MBaseObj.CreateFromSolid(ProjectTree(), j);
                            mMdiParent.view.AddTesselObj(obj);
                        }
                    }
                    else
                    {
                        // The replace call below addresses the buffer branch by the project's last
                        // ID, so the renumbering has to come first.
                        mBuffer.MoveIDs(rID, ProjectTree().GetLastID());
                        tmpTree = new NCTreeStructW(false);
                        // Snapshots the existing rafter node before it is replaced, so undo can
                        // restore it.
                        tmpTree.BOUGH_InsertNode(0, true, ProjectTree(), nOpp.ItemVal(0));
                        componentPlace.AddPartialTree(tmpTree, nOpp.ItemVal(0), nOpp.ItemVal(0));

                        //replace with new
                        ProjectTree().BOUGH_Replace(nOpp.ItemVal(0), mBuffer, ProjectTree().GetLastID());

                        //compute elements
                        ProjectTree().SOLID_Compute(nOpp.ItemVal(0));
                        // Recomputes the replaced node's solids and adds them to the view.
                        int count = ProjectTree().SOLID_CollectionCreate(nOpp.ItemVal(0));
                        for (int j = 0; j != count; j++)
                        {
                            MBaseObj obj = MBaseObj.CreateFromSolid(ProjectTree(), j);
                            mMdiParent.view.AddTesselObj(obj);
                        }
                    }
                }
                // Registers only the parts whose disposed flag is false.
                if (!componentAdd.disposed)
                    undo.AddPartial(componentAdd);
                if (!componentPlace.disposed)
                    undo.AddPartial(componentPlace);
                if (!undo.disposed)
                    mMdiParent.AddUndo(undo);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        private void dbPurlinEndDisplace_Leave(object sender, EventArgs e)
        {
            // The preview is rebuilt when focus leaves the end displacement box.
            CreateNCTreeBuffer();
        }

        private void chbCreateEndRafters_CheckedChanged(object sender, EventArgs e)
        {
            // Enables the displacement to match the end rafter option, then rebuilds the preview.
            lblPurlinEndDisplace.Enabled = dbPurlinEndDisplace.Enabled = chbCreateEndRafters.Checked;
            CreateNCTreeBuffer();
        }
    }
}
