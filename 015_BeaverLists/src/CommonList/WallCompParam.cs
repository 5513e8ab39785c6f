/*
 * Derives cut and size figures for one part in an NC tree: its name, pitch, original length, the
 * first eave and first ridge cut found among its child nodes with their offsets and angles, and
 * two edge lengths measured on a tessellated solid. Either public Calculate method makes the part
 * current, reads values through the TreeManager, scans the cut children, then strips the tree down
 * to a fixed set of machine numbers, computes the solid and casts rays from FormularCut axes onto
 * it to find the edges. Results land in the public fields, which callers read afterwards, and the
 * tree is edited in place along the way. Failures return false or go to the error lists.
 */
using BeaverDll.Common;
using BeaverDll.View3D.XModel;
using BeaverLists.Starting;
using MCppLink;
using System;

namespace BeaverLists.CommonList
{
    internal class WallCompParam
    {
        /// <summary>
        /// Tree that holds the part; GetXModelObj deletes boughs from it, so either calculation
        /// modifies it.
        /// </summary>
        private NCTreeStructW mTree;
        private TreeManager mTreeMan;
        /// <summary>
        /// Tree id of the part that all calculations start from.
        /// </summary>
        private int mPartID;

        public string msNodeName;
        /// <summary>
        /// Pitch read from the TreeManager; only CalculateParamValuesFromPart sets it.
        /// </summary>
        public double mdPartPitch;
        /// <summary>
        /// Lengths of the two edges found on the solid, in the scale of the rays, which are cut
        /// values multiplied by 0.01.
        /// </summary>
        public double mdPartLenTopR;
        public double mdPartLenTopL;
        /// <summary>
        /// Set by CalculateOffSetAndScetch from the cut children; both stay false when no child
        /// qualifies.
        /// </summary>
        public bool mbCutAtRidge;
        public bool mbCutAtEave;

        /// <summary>
        /// X is computed from the part's sizeZ and the cut's Nei angle, Y from X and the cut's Win
        /// angle, both scaled by 0.01.
        /// </summary>
        public VecXY mOffSetRidge;
        public VecXY mOffSetEave;
        public VecXY mMachAngleRidge;
        public VecXY mMachAngleEave;
        /// <summary>
        /// Win value of the cut chosen for each end, stored as read.
        /// </summary>
        public double mScetchAngleRidge;
        public double mScetchAngleEave;

        /// <summary>
        /// Node length from the TreeManager, taken before the tree is trimmed.
        /// </summary>
        public double mdOrignlLen;

        /// <summary>
        /// Only stores the references and zeroes the result fields; nothing is read from the tree
        /// until a Calculate method runs.
        /// </summary>
        internal WallCompParam(NCTreeStructW singlePartTree, TreeManager treeMan, int partID)
        {
            mTree = singlePartTree;
            mTreeMan = treeMan;
            mPartID = partID;
            msNodeName = "";
            mOffSetEave = new VecXY();
            mOffSetRidge = new VecXY();
            mMachAngleEave = new VecXY();
            mMachAngleRidge = new VecXY();
            mScetchAngleEave = 0.0;
            mScetchAngleRidge = 0.0;
            mdPartLenTopL = mdPartLenTopR = 0.0;
        }

        /// <summary>
        /// True only when the last offset scan found both an eave cut and a ridge cut.
        /// </summary>
        public bool HasTwoCuts
        {
            get { return (mbCutAtEave && mbCutAtRidge); }
        }

        private void RemoveExtraMachineUnits()
        {
            try
            {
                if (mTree == null) return;

                intCollection idxs = new intCollection();
                int mnNr = 0;
                int cnt = mTree.NODE_ClientGetCnt();
                for (int nodIdx = 0; nodIdx < cnt; nodIdx++)
                {
                    if (!mTree.NODE_SetAsCurrent(mPartID))
                        continue;

                    int treeIdx = mTree.NODE_ClientSetAsCurrent(nodIdx);
                    mnNr = mTree.NODE_GetMachineNumber();
                    switch (mnNr)
                    {
                        case 303:
                        case 400:
                        case 401:
                        case 402:
                        case 1400:
                            idxs.Add(treeIdx);
                            break;
                        default:
                            break;
                    }
                }
                if (idxs.Count > 0)
                {
                    foreach (intObj idx in idxs)
                        mTree.BOUGH_Delete(idx.mVal);
                }
                mTree.SOLID_Compute(mPartID);
            }
            catch (Exception ex)
            { ListError.AddErrorToList(ex); }
        }

        /// <summary>
        /// Both wrappers use the part id given to the constructor.
        /// </summary>
        public bool CalculateParamValuesFromPart()
        {
            return CalculateParamValuesFromPart(mPartID);
        }
        public bool CalculateParamValuesFromPartForWallComp()
        {
            return CalculateParamValuesFromPartForWallComp(mPartID);
        }

        /// <summary>
        /// Order matters: name, pitch, length and the cut children are read before GetXModelObj
        /// deletes boughs and rebuilds the solid. Returns false when the part cannot be made
        /// current, the pitch is below 0.01, no solid object comes back, or either edge is not
        /// found.
        /// </summary>
        private bool CalculateParamValuesFromPart(int partID)
        {
            try
            {
                if (mTree == null || mTreeMan == null || !mTree.NODE_SetAsCurrent(mPartID))
                    return false;

                msNodeName = mTree.NODE_GetName();

                mdPartPitch = mTreeMan.GetPartPitch(partID);
                if (mdPartPitch < 0.01)
                    return false;

                mdOrignlLen = mTreeMan.GetNodeLength(partID);

                CalculateOffSetAndScetch();
                MBaseObj obj = GetXModelObj(mTree, partID);
                if (obj == null)
                    return false;

                int page = 4;
                if (page < 1)
                    return false;
                FormularCut cut = new FormularCut(mTree, partID, FormularCut.Page(page));
                EqRay rayLowerR = cut.GetAxis(0.0, 0.0) * 0.01; // comes in millimetres from cut
                // The second ray starts at sizeY along the first axis; each ray is matched against
                // solid vertices within 1e-4.
                EqRay rayLowerL = cut.GetAxis(cut.sizeY, 0.0) * 0.01;
                EqRay edgeLowerR = GetEdgeFromModel(obj, rayLowerR, (1.0 / 10000.0));
                EqRay edgeLowerL = GetEdgeFromModel(obj, rayLowerL, (1.0 / 10000.0));
                if (edgeLowerR == null || edgeLowerL == null)
                    return false;

                // The length of each returned edge's Dir is stored; the edge found along the first
                // ray goes to mdPartLenTopL.
                mdPartLenTopL = edgeLowerR.Dir.Length();
                mdPartLenTopR = edgeLowerL.Dir.Length();
                return true;
            }
            catch (Exception ex)
            {
                return ListError.AddErrorToList(ex);
            }
        }

        /// <summary>
        /// Same sequence as CalculateParamValuesFromPart but without the pitch read and check, so
        /// mdPartPitch keeps its previous value, and the second ray is offset by sizeZ in the
        /// second axis instead of sizeY in the first.
        /// </summary>
        private bool CalculateParamValuesFromPartForWallComp(int partID)
        {
            try
            {
                if (mTree == null || mTreeMan == null || !mTree.NODE_SetAsCurrent(mPartID))
                    return false;

                msNodeName = mTree.NODE_GetName();

                mdOrignlLen = mTreeMan.GetNodeLength(partID);

                CalculateOffSetAndScetch();
                MBaseObj obj = GetXModelObj(mTree, partID);
                if (obj == null)
                    return false;

                int page = 4;
                if (page < 1)
                    return false;
                FormularCut cut = new FormularCut(mTree, partID, FormularCut.Page(page));
                EqRay rayLowerR = cut.GetAxis(0.0, 0.0) * 0.01; // comes in millimetres from cut
                EqRay rayLowerL = cut.GetAxis(0.0, cut.sizeZ) * 0.01;
                EqRay edgeLowerR = GetEdgeFromModel(obj, rayLowerR, (1.0 / 10000.0));
                EqRay edgeLowerL = GetEdgeFromModel(obj, rayLowerL, (1.0 / 10000.0));
                if (edgeLowerR == null || edgeLowerL == null)
                    return false;

                mdPartLenTopL = edgeLowerR.Dir.Length();
                mdPartLenTopR = edgeLowerL.Dir.Length();
                return true;
            }
            catch (Exception ex)
            {
                return ListError.AddErrorToList(ex);
            }
        }

        private bool CalculateScetchAndMaschineAngles(double verstichNei, double dOnSide, double dOnTop,
                                                        double partWidth, bool atRidge)
        {
            try
            {
                double onSide = dOnSide;
                onSide = 90.0 - onSide;

                double dev = 90.0 - dOnSide;
                if (dev < (1.0 / 10000.0))
                    dOnSide = Math.Abs(90.0 - dOnSide);

                double tanVal = Math.Atan2(partWidth, verstichNei) * 180.0 / Math.PI;
                double pitch = mdPartPitch;
                pitch /= 180.0;
                double onTop = dOnTop;
                onTop = 90.0 - onTop;

                VecXY dstMachAngles = mMachAngleEave;
                double dstCutAngle = mScetchAngleEave;
                if (atRidge)
                {
                    dstMachAngles = mMachAngleRidge;
                    dstCutAngle = mScetchAngleRidge;
                }
                dstMachAngles.X = onTop;
                dstMachAngles.Y = onSide;
                return true;
            }
            catch (Exception ex)
            {
                return ListError.AddErrorToList(ex);
            }
        }

        /// <summary>
        /// Scans the part's child ids for cut nodes and keeps the first eave cut and the first
        /// ridge cut. Returns false without touching the flags when there are no ids or the part's
        /// sizeZ is below 0.01; both callers ignore the return value.
        /// </summary>
        private bool CalculateOffSetAndScetch()
        {
            try
            {
                // Search if this part has child with cuts
                longArrayW ids = mTree.BOUGH_GetTreeIDArray(mPartID, 100, 100);
                if (ids == null || ids.Count < 1)
                    return false;

                FormularCut cutPart = new FormularCut(mTree, mPartID, ePageTypes.PositionAtList);
                if (cutPart.sizeZ < (1.0 / 100.0))
                    return false;

                int treeID = 0;
                bool hasCutEave = false;
                bool hasCutAStreet = false;
                double nei = -1.0, for_partWitdh = -1.0;
                double vertNei = -1.0, horiNei = -1.0;
                for (int runIdx = 0; runIdx < ids.Count; runIdx++)
                {
                    treeID = ids.ItemVal(runIdx);
                    if (!mTree.NODE_SetAsCurrent(treeID))
                        continue;
                    // A negative Nei or Win rejects the node, and a node with both within 0.001 of
                    // 90 is skipped as well.
                    nei = mTreeMan.GetNodeParaDbl(treeID, "Nei");
                    for_partWitdh = mTreeMan.GetNodeParaDbl(treeID, "Win");
                    if (for_partWitdh < 0.0 || nei < 0.0)
                        continue;
                    bool isNoNull = Math.Abs(90.0 - nei) < (1.0 / 1000.0);
                    if (Math.Abs(90.0 - for_partWitdh) < (1.0 / 1000.0) && isNoNull)
                        continue;

                    // Stops once both ends are filled, so later nodes are never read.
                    if (hasCutEave && hasCutAStreet) break;

                    // RL above 0 marks an eave cut; zero or below marks the ridge cut.
                    int isEave = (int)mTreeMan.GetNodeParaDbl(treeID, "RL");

                    // calculate offset
                    vertNei = Math.Abs(cutPart.sizeZ / Math.Tan((nei * Math.PI) / 180.0));
                    horiNei = Math.Abs(vertNei / Math.Sin((for_partWitdh * Math.PI) / 180.0));
                    // Only the first node of each kind is stored, because the matching flag blocks
                    // later ones.
                    if (isEave > 0 && !hasCutEave)
                    {
                        hasCutEave = true;
                        mOffSetEave.X = vertNei * 0.01;
                        mOffSetEave.Y = horiNei * 0.01;
                        mScetchAngleEave = for_partWitdh;
                    }
                    else if (isEave <= 0 && !hasCutAStreet)
                    {
                        hasCutAStreet = true;
                        mOffSetRidge.X = vertNei * 0.01;
                        mOffSetRidge.Y = horiNei * 0.01;
                        mScetchAngleRidge = for_partWitdh;
                    }
                }
                mbCutAtEave = hasCutEave;
                mbCutAtRidge = hasCutAStreet;
                return true;
            }
            catch (Exception ex)
            {
                return ListError.AddErrorToList(ex);
            }
        }

        /// <summary>
        /// Collects every triangle vertex of the tessellated solid that lies within dTol of the
        /// point SounderPoint gives for it on the ray, then returns the ray between the two
        /// collected points that lie furthest apart along the ray. Returns null when obj is not a
        /// SolidTesselObj, fewer than two points are found, or they span less than 1e-5.
        /// </summary>
        private EqRay GetEdgeFromModel(MBaseObj obj, EqRay rayInLine, double dTol)
        {
            try
            {
                if (obj == null || rayInLine == null)
                    return null;

                SolidTesselObj so = obj as SolidTesselObj;
                if (so == null)
                    return null;

                double lambda = 0.0;
                VecXYZCollection vertices = new VecXYZCollection();
                foreach (SolidTesselSurface surface in so.mSurfaces)
                {
                    for (int triIdx = 0; triIdx < surface.mCntTriangles; triIdx++)
                    {
                        for (int vertexIdx = 0; vertexIdx < 3; vertexIdx++)
                        {
                            VecXYZ one = surface.mArray[triIdx].getVectorRef(vertexIdx);
                            VecXYZ point = VecXYZ.SounderPoint(one, rayInLine.Org,
                                                                    rayInLine.Dir, ref lambda);
                            double dist = one.GetDistanceTo(point);
                            // The point is added rather than the vertex, and shared vertices are
                            // added once per triangle; such duplicates do not change the min and
                            // max.
                            if (dist < Math.Abs(dTol))
                                vertices.Add(point);
                        }
                    }
                }
                if (vertices.Count < 2)
                    return null;

                // Search for min und max along the ray
                double minPos = 1e+16;
                double maxPos = -1e+16;
                VecXYZ P_min = new VecXYZ();
                VecXYZ P_max = new VecXYZ();
                foreach (VecXYZ erg in vertices)
                {
                    // lambda gives the point's position along the ray; the smallest and largest
                    // values mark the edge ends.
                    lambda = EqRay.GetLambdaSounder(rayInLine, erg);
                    if (lambda < minPos)
                    {   // check min
                        minPos = lambda;
                        P_min = new VecXYZ(erg);
                    }
                    if (lambda > maxPos)
                    {   // check max
                        maxPos = lambda;
                        P_max = new VecXYZ(erg);
                    }
                }

                double dLenEdge = P_min.GetDistanceTo(P_max);
                if (dLenEdge < (1.0 / 100000.0))
                    return null;
                EqRay Ret_ray = new EqRay(true, P_min, P_max);
                return Ret_ray;
            }
            catch (Exception ex)
            {
                ListError.AddErrorToList(ex);
                return null;
            }
        }

        /// <summary>
        /// Trims the tree below treeID to a fixed set of machine numbers: the listed cases are
        /// kept, 1100 is kept with HGs set to 0.0, and every other bough is deleted. It then
        /// computes the solid and wraps solid index 0 as an MBaseObj. The changes stay in the tree,
        /// and errors go to Globals.AddError, unlike the rest of the class.
        /// </summary>
        private MBaseObj GetXModelObj(NCTreeStructW tree, int treeID)
        {
            try
            {
                longArrayW ids = tree.BOUGH_GetTreeIDArray(treeID, 0, 4999);
                // ids is fetched once before any deletion, and the loop walks that fixed list.
                for (int idx = 0; idx != ids.Count; idx++)
                {
                    tree.NODE_SetAsCurrent(ids.ItemVal(idx));
                    int mch = tree.NODE_GetMachineNumber();
                    switch (mch)
                    {
                        case 100: // Teilung
                            continue;
                        case 103: // Teilung
                            continue;
                        case 500: // HP oben
                        case 501: //HP unten
                            continue;
                        case 900://HS oben
                        case 901:// Hs unten
                            continue;
                        case 1001:// Geschlossen
                        case 1200:// Ortall
                        case 1300:// ZimmerBW
                            continue;
                        case 1700: // Stirn oben
                        case 1701: // Stirn unten
                            continue;
                        case 1704: // Stirn oben doppelt
                        case 1705: // Stirn unten doppelt
                            continue;
                        case 1100: // Plomb
                            tree.NODE_ParameterSet("HGs", 0.0);
                            continue;
                        default: // Delete all others
                            tree.BOUGH_Delete(ids.ItemVal(idx));
                            break;
                    }
                }    // for all
                // The solid is recomputed after the deletions so the collection and the returned
                // object reflect the trimmed tree.
                tree.SOLID_Compute(treeID);
                tree.SOLID_CollectionCreate(treeID);
                return MBaseObj.CreateFromSolid(tree, 0);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return null;
            }
        }
    } // Class
}
