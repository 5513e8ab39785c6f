/*
 * Runs an interactive command that lets the user pick a roof edge, draws a rafter-sized preview
 * box along it, and then places an angle rafter or a valley board under that edge in the project
 * tree. In step 1, mouse moves draw the preview through Place_RunningBeam87, and a click resolves
 * the edge into mParam through GetPlaceParam. Step 2 opens the ThroatRafter dialog, and its Closed
 * handler places the part, computes solids, records undo and returns to step 1. A right click
 * steps back one stage. The static GetPlaceParam, PlaceAngleRafter and ReplaceAngleRafter methods
 * work on any tree without the UI, and the second constructor builds the command without an MDI
 * parent for use through ShowDlgNEM and Model.
 */
using System;
using Beaver.Undo;
using MCppLink;
using MCppRoof;
using System.Windows.Forms;
using Beaver.Forms.Roof;
using Beaver.Common;
using Beaver.Common.Roof;
using BeaverDll;
using BeaverDll.Common;
using BeaverDll.View3D.XModel;
using BeaverDll.View3D;
using System.Collections.Generic;

namespace Beaver.Commands.Roofs.Rafter
{
    public class CmdPlaceAngleRafter : CmdMdiBaseWithCancel
    {
        /// <summary>
        /// Roof surfaces read from the project tree; every pick and hover looks up its edge here by
        /// tree ID through FindEdgePoint.
        /// </summary>
        RoofSurfaceCollection mSurfaces;
        /// <summary>
        /// The open dialog, or null; ShowDlg opens nothing while it is set, and Dlg_OnClosed clears
        /// it.
        /// </summary>
        ThroatRafter mDlg;
        /// <summary>
        /// When true, materials come from the project tree, no undo is recorded and nothing is
        /// added to the view.
        /// </summary>
        bool mIsCalledFromNemetschek;
        NCTreeStructW mProjectTree;
        D3DSolidModel mModel;
        /// <summary>
        /// Machine numbers of the edges this command accepts; any other hovered or clicked edge is
        /// ignored.
        /// </summary>
        intCollection mEdgeTypes = AngleRafterParam.GetEdgeTypeCol();
        /// <summary>
        /// Parameters of the currently resolved edge; its mTreeID acts as a cache key, so hovering
        /// the same edge does not recompute them.
        /// </summary>
        AngleRafterParam mParam = new AngleRafterParam();  
        /// <summary>
        /// Board dimensions read by Place_RunningBeamValleyBoard87; they are replaced with the
        /// dialog's values only when a board is placed.
        /// </summary>
        ValleyBoardParam mVallParam = new ValleyBoardParam();
        BeaverRes.StringManager mStrMan = null;
        /// <summary>
        /// Tree ID of the edge the last valley-board preview was built for, or -1 when no preview
        /// box was added.
        /// </summary>
        int mEdgeID = -1;

        /// <summary>
        /// World-space edge rays tagged with their node IDs; null until InitRoofEdgeList runs,
        /// which GetPickedRoofEdgeID needs first.
        /// </summary>
        List<EqRay> mRoofEdges = null;

        // Für Hültenschneiden und Kehlbrett
        public ValleyBoardParam mValleyBoardPara = new ValleyBoardParam();

        /// <summary>
        /// Interactive constructor: SetStep1 runs before the tree and model fields are assigned,
        /// because it uses only mMdiParent, which the base constructor provides.
        /// </summary>
        internal CmdPlaceAngleRafter(String funcText, MDIParent parent) : base(parent)
        {
            mTextFunction = funcText;

            TreeCNC_Roof.ShowRoofEdges(mMdiParent);

            mStep = 0;
            SetStep1();
            mProjectTree = mMdiParent.NcTree;
            mModel = mMdiParent.D3DModelCache;
            mStrMan = mMdiParent.StrMan;

            // The surface list joins two queries that differ only in their fifth argument; the
            // second result is appended when it is not null.
            mSurfaces = RoofStyleFromTree.GetGlobalSurfaces87(mProjectTree, 0, true, true, false, null);
            RoofSurfaceCollection ss = RoofStyleFromTree.GetGlobalSurfaces87(mProjectTree, 0, true, true, true, null);

            if (ss != null)
            {
                for (int i = 0; i < ss.Count; i++)
                {
                    mSurfaces.Add(ss[i]);
                }
            }
        }

        /// <summary>
        /// Constructor without an MDI parent: previews go into a private new model, a default
        /// string manager is used when none is given, and SetStep1 is not called, so no pick
        /// filters are installed.
        /// </summary>
        public CmdPlaceAngleRafter(bool isCalledFromNemetschek, NCTreeStructW tree, String funcText, BeaverRes.StringManager strMan)
        {
            mTextFunction = funcText;
            mProjectTree = tree;
            mIsCalledFromNemetschek = isCalledFromNemetschek;
            mModel = new D3DSolidModel();
            if (strMan == null)
                mStrMan = new BeaverRes.StringManager();
            else
                mStrMan = strMan;
            mStep = 0;
            mSurfaces = RoofStyleFromTree.GetGlobalSurfaces87(mProjectTree, 0, true, true, false, null);
        }
        /// <summary>
        /// Enters the pick stage: it clears old preview boxes, installs a click-to-select handler,
        /// limits picking to roof-edge node types and resets mParam so no earlier edge stays
        /// cached.
        /// </summary>
        private void SetStep1()
        {
            try
            {
                mZoomUpAllowed = false;
                // mMdiParent is dereferenced before the null check below, so that check only guards the
                // lines after it.
                mMdiParent.view.ClearBoxes();
                mMdiParent.view.RefreshBoxes();
                if (mMdiParent == null)
                    return;
                mStep = 1;// die erste Ecke wurde schon gesetzt
                ShowCurrendStatus();
                HowCommandStart = new CmdHowSelectOnClick(this, default(eBoxTypes));
                // Nodes with these machine numbers cannot be picked; PlaceAngleRafter inserts and
                // deletes nodes of the same numbers, so an existing rafter under an edge does not
                // hide the edge.
                mMdiParent.D3DModelCache.mParameter.mUnPickFilter = new intCollection
                    (new int[] {10019, 10020, 10112});
                mMdiParent.D3DModelCache.mParameter.mPickFilter = RoofSurface.RoofEdgesTypes();
                mParam = new AngleRafterParam();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Same as GetPlaceParam by rafter ID, with exceptions logged and reported as false.
        /// </summary>
        public static bool GetPlaceParam87(NCTreeStructW tree, int angleRafterID, ref AngleRafterParam param)
        {
            try
            {
                // get parameter
                return GetPlaceParam(tree, angleRafterID, ref param);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return false;
            }
        }

        /// <summary>
        /// Rebuilds placement parameters from an existing rafter node: it reads size and flags from
        /// the rafter, takes the edge from its parent's local X axis, and takes both roof planes
        /// from the nearest 80004 ancestors of the parent and of the other node in the parent's
        /// joint. Returns false when any node, joint or matrix cannot be found; param may already
        /// be partly overwritten by then.
        /// </summary>
        public static bool GetPlaceParam(NCTreeStructW tree, int angleRafterID, ref AngleRafterParam param)
        {
            try
            {
                if (!tree.NODE_SetAsCurrent(angleRafterID))
                    return false;
                // WY becomes the width (mSize.X) and HZ the height (mSize.Y); Place_RunningBeam87
                // uses them in the same roles.
                param.mSize.X = TreeCNC.GetParameter(tree, "WY");
                param.mSize.Y = TreeCNC.GetParameter(tree, "HZ");
                param.mGMove = TreeCNC.GetAttributeBool(tree, "GMove");
                param.mDMove = TreeCNC.GetAttributeBool(tree, "DMove");
                param.mBotGroove = TreeCNC.GetAttributeBool(tree, "BotGroove");
                param.mAddDMove = TreeCNC.GetAttibuteDouble(tree, "AddDMove");
                // From here on, jointID holds the rafter's parent node, which the edge and the
                // first plane are built from.
                int jointID = tree.NODE_GetParentID();
                if (!tree.JOINT_SetAsCurrent(tree.NODE_GetJointID(jointID)))
                    return false;
                // find other node in joint
                int otherNodeID = -1, count = tree.JOINT_GetCntNodes();
                // Takes the first joint member that differs from the parent node; if the joint
                // contains only the parent, the method returns false.
                for (int nodeIdx = 0; nodeIdx < count && otherNodeID < 0; nodeIdx++)
                {
                    int id = tree.JOINT_GetNodeID(nodeIdx);
                    if (id != jointID)
                        otherNodeID = id;
                }
                if (otherNodeID < 0)
                    return false;


                if (!tree.NODE_SetAsCurrent(jointID))
                    return false;
                // LX is the edge length along the parent's local X axis, so the two points below
                // are the start and end of that axis in world coordinates.
                var len = TreeCNC.GetParameter(tree, "LX");
                Matrix43 jointMat = new Matrix43(tree.NODE_GetCurrentMatrix());
                var VecZ0 = jointMat.MultPointX(0);
                var VecZ1 = jointMat.MultPointX(len);
                var zAxis = VecZ1 - VecZ0;

                // edge keeps the unordered points, but only its midpoint and the size of its Z
                // slope are used later, so the swap below does not affect them.
                EqRay edge = new EqRay(true, VecZ0, VecZ1);
                // Orders the edge so it rises in Z; for example, points (0,0,300) and (100,0,100)
                // give Dir.Z = -200, so mEdge runs from (100,0,100) to (0,0,300).
                if (edge.Dir.Z < 0)
                {
                    var tmp = new VecXYZ(VecZ0);
                    VecZ0 = new VecXYZ(VecZ1);
                    VecZ1 = new VecXYZ(tmp);
                }
                param.mEdge = new EqRay(true, VecZ0, VecZ1);

                param.mTyp = tree.NODE_GetMachineNumber();
                param.mTreeID = jointID;


                // collect parent nodes
                var curr1ID = tree.NODE_FindParent(jointID, 80004, 80004);
                var curr2ID = tree.NODE_FindParent(otherNodeID, 80004, 80004);
                var mat1 = tree.NODE_GetMatrix(curr1ID);
                var mat2 = tree.NODE_GetMatrix(curr2ID);
                if (mat1 == null || mat2 == null)
                    return false;

                Matrix43 a = new Matrix43(mat1);
                Matrix43 b = new Matrix43(mat2);
                // Each plane passes through the ancestor's origin, with that ancestor's local Z
                // axis as its normal.
                param.mPlane1 = new EqPlane(a.NewOrigin, a.MultNormal(new VecXYZ(0, 0, 1)));
                param.mPlane2 = new EqPlane(b.NewOrigin, b.MultNormal(new VecXYZ(0, 0, 1)));

                // Look, if the edge direction is vertical (if it is, then it has to be rotated by 90°)
                //
                if (Math.Abs(edge.Dir.Z) > 0.001)
                {
                    var center = edge.Org + (edge.Dir * 0.5);
                    // Horizontal direction perpendicular to the edge: (x, y) is turned by 90° into
                    // (-y, x), so a direction of (100, 0, 200) gives (0, 1, 0).
                    var insertDir = VecXYZ.Normalize(new VecXYZ(-edge.Dir.Y, edge.Dir.X, 0));
                    var insertDir2 = insertDir * -1;

                    //  an der Kehle den z-Wert der Punkte anpassen!
                    var point1 = center + (insertDir * 250);
                    var point2 = center + (insertDir2 * 250);
                    // Probe points 250 units to either side of the edge midpoint are taken through
                    // SchnittpunktSenkrechteEbene onto their planes; both reference points are
                    // replaced only when both results exist, so the two planes stay a matched
                    // pair.
                    var pp1 = VecXYZ.SchnittpunktSenkrechteEbene(point1, param.mPlane1.P, param.mPlane1.N);
                    var pp2 = VecXYZ.SchnittpunktSenkrechteEbene(point2, param.mPlane2.P, param.mPlane2.N);
                    if (pp1 != null && pp2 != null)
                    {
                        param.mPlane1.P = pp1;
                        param.mPlane2.P = pp2;
                    }
                }

                // 18 is the rafter height kept when the ancestor carries no height attribute.
                param.mPlane1.Tag = new doubleObj(18);
                param.mPlane2.Tag = new doubleObj(18);

                string sRafterHeight;
                // The attribute name depends on whether the rafter has an 80469 ancestor.
                if (tree.NODE_FindParent(angleRafterID, 80469) != -1)
                { sRafterHeight = "SiRafHeight"; }
                else
                { sRafterHeight = "RafterHeight"; }

                // NODE_SetAsCurrent moves the tree cursor that the TreeCNC attribute reads use, so
                // each height is read from its own plane's ancestor.
                if (tree.NODE_SetAsCurrent(curr1ID) && TreeCNC.FindAttibute(tree, sRafterHeight))
                {
                    param.mPlane1.Tag = new doubleObj(TreeCNC.GetAttibuteDouble(tree, sRafterHeight));
                }
                if (tree.NODE_SetAsCurrent(curr2ID) && TreeCNC.FindAttibute(tree, sRafterHeight))
                {
                    param.mPlane2.Tag = new doubleObj(TreeCNC.GetAttibuteDouble(tree, sRafterHeight));
                }
                return true;


            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return false;
            }
        }

        /// <summary>
        /// Fills placement parameters from a roof edge point: plane 1 comes from the edge's
        /// surface, plane 2 from the neighbouring surface, and the edge runs from this point to the
        /// next point of its surface, oriented upward. Returns false for a null edge or when no
        /// neighbour can be resolved.
        /// </summary>
        public static bool GetPlaceParam(NCTreeStructW tree, RoofEdgePointW edge, ref AngleRafterParam param)
        {
            try
            {
                if (edge == null)
                    return false;
                // Neighbour data is filled in from the tree joints only when it is missing; if
                // this fails, no planes can be built.
                if (edge.neigborEdge == null)
                {
                    if (!TreeCNC.SetNeighbourSufaceFromJoints(tree, ref edge))
                        return false;
                }
                // When the neighbour is a type-0 surface with machine number 80415, the
                // neighbour's edge is used instead, so the two planes swap sides and mTreeID names
                // that edge.
                if (edge.neigborSurface != null && edge.neigborSurface.SurfaceType == 0 &&
                    tree.NODE_GetMachineNumber(edge.neigborSurface.TreeID) == 80415)
                {
                    edge = edge.neigborEdge;
                }
                Matrix43 a = new Matrix43(edge.parent.matrix43W);

                // The second plane's matrix comes from the neighbour surface, else from the
                // neighbour edge's parent, and as a last resort from that parent's node in the
                // tree.
                Matrix43W plane2m;
                if (edge.neigborSurface != null)
                    plane2m = edge.neigborSurface.matrix43W;
                else
                    plane2m = edge.neigborEdge.parent.matrix43W;
                if (plane2m == null)
                {
                    if (!tree.NODE_SetAsCurrent(edge.neigborEdge.parent.TreeID))
                        return false;
                    plane2m = tree.NODE_GetCurrentMatrix();
                }

                Matrix43 b = new Matrix43(plane2m);

                param.mPlane1 = new EqPlane(a.NewOrigin, a.MultNormal(new VecXYZ(0, 0, 1)));
                param.mPlane2 = new EqPlane(b.NewOrigin, b.MultNormal(new VecXYZ(0, 0, 1)));

                // Pfettenkante
                MCppRoof.RoofEdgePointW edge2 = edge.parent.ItemNext(edge);
                // The edge runs from this point to the following point of the same surface.
                EqRay ed = new EqRay(true, edge.X, edge.Y, edge.Z, edge2.X, edge2.Y, edge2.Z);
                // Look, if the edge direction is vertical (if it is, then it has to be rotated by 90°)
                //
                if (Math.Abs(ed.Dir.Z) > 0.001)
                {
                    var center = ed.Org + (ed.Dir * 0.5);
                    var insertDir = VecXYZ.Normalize(new VecXYZ(-ed.Dir.Y, ed.Dir.X, 0));
                    var insertDir2 = insertDir * -1;

                    //  an der Kehle den z-Wert der Punkte anpassen!
                    var point1 = center + (insertDir * 50);
                    var point2 = center + (insertDir2 * 50);
                    var pp1 = VecXYZ.SchnittpunktSenkrechteEbene(point1, param.mPlane1.P, param.mPlane1.N);
                    var pp2 = VecXYZ.SchnittpunktSenkrechteEbene(point2, param.mPlane2.P, param.mPlane2.N);
                    if (pp1 != null && pp2 != null)
                    {
                        param.mPlane1.P = pp1;
                        param.mPlane2.P = pp2;
                    }
                }
                VecXYZ VecZ0 = new VecXYZ(edge);
                VecXYZ VecZ1 = new VecXYZ(edge2);

                // Orders the edge to rise in Z, as in the other overload, before it is stored in
                // mEdge.
                if ((VecZ1 - VecZ0).Z < 0)
                {
                    VecZ0 = new VecXYZ(edge2);
                    VecZ1 = new VecXYZ(edge);
                    var zAxis = VecZ1 - VecZ0;
                }
                param.mEdge = new EqRay(true, VecZ0, VecZ1);

                param.mTyp = edge.MACHINE;
                // The edge's tree ID becomes the node the rafter is inserted under and the cache
                // key compared in Place_RunningBeam87.
                param.mTreeID = edge.TreeID;

                param.mPlane1.Tag = new doubleObj(18);
                param.mPlane2.Tag = new doubleObj(18);

                string sRafterHeight;
                if (tree.NODE_FindParent(edge.TreeID, 80469) != -1)
                { sRafterHeight = "SiRafHeight"; }
                else
                { sRafterHeight = "RafterHeight"; }

                // Plane 1 height comes from the nearest 80004 ancestor of the edge's own surface.
                var id = tree.NODE_FindParent(edge.parent.TreeID, 80004, 80004);
                if (tree.NODE_SetAsCurrent(id) && TreeCNC.FindAttibute(tree, sRafterHeight)) // falls unter der Surface eine CompHipvalley hing?
                {
                    param.mPlane1.Tag = new doubleObj(TreeCNC.GetAttibuteDouble(tree, sRafterHeight));
                }
                // Plane 2 height comes from the neighbour surface's ancestor, or from the
                // neighbour edge's surface when no neighbour surface is set.
                if (edge.neigborSurface != null)
                {
                    id = tree.NODE_FindParent(edge.neigborSurface.TreeID, 80004, 80004);
                }
                else
                {
                    id = tree.NODE_FindParent(edge.neigborEdge.parent.TreeID, 80004, 80004);
                }
                if (tree.NODE_SetAsCurrent(id) && TreeCNC.FindAttibute(tree, sRafterHeight)) // falls unter der Surface eine CompHipvalley hing? 
                {
                    param.mPlane2.Tag = new doubleObj(TreeCNC.GetAttibuteDouble(tree, sRafterHeight));
                }
                return true;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return false;
            }
        }

        /// <summary>
        /// Inserts a new rafter under param.mTreeID: it builds a template subtree from param,
        /// removes earlier rafter and cut nodes under the edge, copies the template in, and then
        /// moves it so it sits where the template placed it relative to the edge. Returns the new
        /// node ID, or -1 when the template is null or an exception occurs.
        /// </summary>
        public static int PlaceAngleRafter(NCTreeStructW tree, AngleRafterParam param, SolidObjMaterialW Material, BeaverRes.StringManager strMan)
        {
            try
            {
                int argafterID = -1;
                int rafterID = -1;
                NCTreeStructW nctreeNew = param.GetRafterTree(out rafterID);
                if (nctreeNew != null)
                {
                    // These five machine numbers are removed under the edge before insertion, so
                    // placing a rafter twice on one edge replaces the earlier one.
                    var typ = new longArrayW();
                    typ.Add(10019);
                    typ.Add(10112);
                    typ.Add(10020);
                    typ.Add(10035);
                    typ.Add(10036);
                    var IDs = tree.BOUGH_GetTreeIDArray(param.mTreeID, typ);
                    for (int i = 0; i < IDs.Count; i++)
                    {
                        var itemID = IDs.ItemVal(i);
                        // die CutSurfaces oder Edges vom Tree löschen
                        tree.BOUGH_Delete(itemID);
                    }

                    // Matrix T1

                    var mat1 = new Matrix43(tree.NODE_GetMatrix(param.mTreeID));

                    // der T2-Matrix
                    var mat2 = new Matrix43(nctreeNew.NODE_GetMatrix(rafterID)); // mat2 = T2
                    // MatrixX is the template rafter's frame relative to the edge frame in the
                    // template tree.
                    var MatrixX = mat2 * Matrix43.Invert(mat1); // = M = T2*(T1^-1)
                    argafterID = tree.BOUGH_InsertNode(param.mTreeID, false, nctreeNew, rafterID);

                    // If the inserted node cannot be selected, the ID is still returned, with no
                    // renaming, material or correction.
                    if (tree.NODE_SetAsCurrent(argafterID))
                    {
                        bool isSightRoofEdge = TreeCNC_Roof.IsSightRoofEdge(tree, argafterID);

                        // The inserted node is selected again so the machine-number reads below
                        // refer to it, whatever node the sight-edge test left current.
                        tree.NODE_SetAsCurrent(argafterID);
                        // On sight roof edges, types 10019 and 10020 are renamed from the string
                        // table and retyped to 10035 and 10036; these are also in the delete list
                        // above.
                        if (isSightRoofEdge)
                        {
                            if (tree.NODE_GetMachineNumber() == 10019)
                            {
                                tree.NODE_SetName(strMan.FindStringByKey("Sight_Angle_Rafter"));
                                tree.NODE_SetMachineNumber(10035);
                            }
                            else if (tree.NODE_GetMachineNumber() == 10020)
                            {
                                tree.NODE_SetName(strMan.FindStringByKey("Sight_Valley_Rafter"));
                                tree.NODE_SetMachineNumber(10036);
                            }
                        }

                        if (Material != null)
                            tree.NODE_SetMaterial(Material);
                        //
                        var matt = new Matrix43(tree.NODE_GetCurrentMatrix()) * Matrix43.Invert(mat1);
                        matt = Matrix43.Invert(matt);
                        matt = matt * MatrixX;

                        tree.BOUGH_TranslationCoordinates(argafterID, matt.ConvertW());
                    }
                }
                return argafterID;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return -1;
            }
        }

        /// <summary>
        /// Swaps the rafter at currRafterID for a freshly built one from param while keeping the
        /// node ID, the Material and VisuMat attributes, and the placement relative to the edge
        /// node. Returns false if the node, template, replacement or reselection fails.
        /// </summary>
        public static bool ReplaceAngleRafter(int currRafterID, NCTreeStructW tree, AngleRafterParam param, SolidObjMaterialW Material)
        {
            try
            {
                if (tree.NODE_SetAsCurrent(currRafterID))
                {
                    // Alle Nodes mit Kindern holen
                    var MaterialName = tree.NODE_AttribGet("Material");
                    var VisuMatName = tree.NODE_AttribGet("VisuMat");
                    int actRafterID = -1;
                    NCTreeStructW nctreeNew = param.GetRafterTree(out actRafterID);
                    if (nctreeNew != null)
                    {
                        // The edge node's frame is read before the replace; it serves as the
                        // reference for both the template offset and the correction.
                        var start = new Matrix43(tree.NODE_GetMatrix(param.mTreeID));
                        var actMatrix = new Matrix43(nctreeNew.NODE_GetMatrix(actRafterID));
                        var MatrixX = actMatrix * Matrix43.Invert(start);
                        // alle ID´s innerhalb des Baums verschieben
                        nctreeNew.MoveIDs(actRafterID, tree.GetLastID());

                        if (tree.BOUGH_Replace(currRafterID, nctreeNew, tree.GetLastID()))
                        {
                            tree.NODE_SetAsCurrent(0);
                            if (tree.NODE_SetAsCurrent(currRafterID))
                            {
                                var current = new Matrix43(tree.NODE_GetCurrentMatrix());
                                // The same correction as in PlaceAngleRafter: it is the identity
                                // when the replaced node already sits at the template's frame
                                // relative to the edge.
                                var matrix = current * Matrix43.Invert(start);
                                matrix = Matrix43.Invert(matrix);
                                matrix = matrix * MatrixX;
                                tree.BOUGH_TranslationCoordinates(currRafterID, matrix.ConvertW());
                                //hier noch Attribute wieder zurücksetzen...
                                if (MaterialName != null)
                                    tree.NODE_AttribSet("Material", MaterialName.cVal, true);
                                if (VisuMatName != null)
                                    tree.NODE_AttribSet("VisuMat", VisuMatName.cVal, false);
                                if (Material != null)
                                    tree.NODE_SetMaterial(Material);
                                return true;
                            }
                        }
                    }
                }
                return false;

            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return false;
            }
        }


        /// <summary>
        /// Accepts a hovered or clicked tree ID only if it is a known edge with an allowed machine
        /// number, then fills mParam from it.
        /// </summary>
        private bool SetPlaceParam87(int treeID)
        {
            if (treeID < 0)
                return false;
            RoofEdgePointW edge = mSurfaces.FindEdgePoint(treeID);
            if (edge == null)
                return false;
            if (mEdgeTypes.FindVal(edge.MACHINE) < 0)
                return false;
            return SetPlaceParam87(edge);
        }

        private bool SetPlaceParam87(RoofEdgePointW edge)
        {
            try
            {
                // mParam is passed by ref, so a failing lookup can leave it partly overwritten.
                return GetPlaceParam(mProjectTree, edge, ref mParam);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return false;
            }
        }



        /// <summary>
        /// Hover preview: it applies the same checks as SetPlaceParam87, recomputes mParam only
        /// when the hovered ID differs from the cached mTreeID, then adds a preview box to mModel.
        /// </summary>
        public void Place_RunningBeam87(int treeID)
        {
            if (treeID < 0)
                return;
            RoofEdgePointW edge = mSurfaces.FindEdgePoint(treeID);
            if (edge == null)
                return;
            if (mEdgeTypes.FindVal(edge.MACHINE) < 0)
                return;
            if (mParam.mTreeID != treeID)
            {
                if (!SetPlaceParam87(edge))
                    return;
            }
            // mModel is the MDI parent's model cache in the interactive constructor, so the box
            // appears after the caller refreshes the view.
            Place_RunningBeam87(mModel, mParam);
        }


        /// <summary>
        /// Adds a yellow-line box along the rafter axis to model. Tree units are scaled by 0.01
        /// into model units; for example, mSize (120, 240) gives width 1.2 and height 2.4, with the
        /// frame shifted by -1.2 along its local Z. The box length comes from mEdge, not from the
        /// axis ray.
        /// </summary>
        public static void Place_RunningBeam87(D3DSolidModel model, AngleRafterParam param)
        {
            try
            {
                EqRay ray = param.GetAxis();
                // A null axis means no preview; nothing is added.
                if (ray == null)
                    return;
                double z = param.mSize.Y * 0.01;
                double b = param.mSize.X * 0.01;
                Matrix43 matrix = Matrix43.Translation(0, 0, -0.5 * z) * Matrix43.FromTwoPoints(ray.Org * 0.01, ray.NewP2 * 0.01);
                double TestLen = param.mEdge.Dir.Length() * 0.01;
                MBaseObj boxObj = null;
                boxObj = SolidTesselObj.CreateSelectionSolid(matrix, TestLen, b, z);
                if (boxObj != null)
                {
                    boxObj.mBoxTyp = eBoxTypes.YellowLine;
                    boxObj.mMaterialItem = 0;
                    model.boxCollection.Add(boxObj);
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Leaves the command: it clears previews, enables the other commands again and hands
        /// control back to the view.
        /// </summary>
        void GoBack()
        {
            mMdiParent.view.ClearBoxes();
            mMdiParent.view.RefreshBoxes();
            mMdiParent.SetCommandsEnable(true);
            mMdiParent.SetOneCommandBack(mChildView);
        }

        public override void OnSendMouseMoveFromHowButton(object sender, CmdMdiBase cmdArgs, System.Windows.Forms.MouseEventArgs e)
        {
            // Previews run only during edge picking and only for positive node IDs; old boxes are
            // cleared first, so just one preview is shown at a time.
            if (mStep == 1)
            {
                if (cmdArgs.currentTreeID > 0)
                {
                    mMdiParent.view.ClearBoxes();
                    Place_RunningBeam87(cmdArgs.currentTreeID);
                    mMdiParent.view.RefreshBoxes();
                }
            }
        }

        /// <summary>
        /// Handles clicks: clicks during a view drag are ignored, a right click steps back one
        /// stage (leaving the command from step 1), and a left click in step 1 moves on to the
        /// dialog only if the picked ID resolves to a valid edge.
        /// </summary>
        public override void OnCmdComeBack(ChildViewBase sender, CmdMdiBase cmdArgs)
        {
            try
            {
                mChildView = sender;
                if (!sender.IsBeingDragged) // kein Drag von der view 
                {
                    if (cmdArgs.isMouseButtonRigth)
                    {
                        mStep--;
                        switch (mStep)
                        {
                            case 0:
                                GoBack(); 
                                break;
                            case 1:
                                SetStep1();
                                break;
                            case 2:
                                SetStep2();
                                break;
                            default:
                                break;
                        }
                        return;
                    }
                    mCurrentTreeID = cmdArgs.currentTreeID;

                    if (mStep == 1)
                    {
                        if (SetPlaceParam87(mCurrentTreeID))
                        { SetStep2(); }
                        else
                        { SetStep1(); }
                    }
                    else if (mStep == 2)
                    {
                        // A click while the dialog stage is active only returns to edge picking.
                        SetStep1();
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Enters the dialog stage; mMdiParent must be set, so this stage is never reached in the
        /// parent-less mode.
        /// </summary>
        void SetStep2()
        {
            try
            {
                if (mMdiParent == null)
                    return;

                mStep = 2; // // die zweite Ecke wurde schon gesetzt
                ShowCurrendStatus();
                ShowDlg();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Dialog Anzeigen;
        /// </summary>
        void ShowDlg()
        {
            // Only one dialog is open at a time; another click in this stage does not open a
            // second one.
            if (mDlg != null)
                return;
            // The valley-board parameters are resolved for the same edge before the dialog opens,
            // so the dialog can offer board placement as well as the rafter.
            mValleyBoardPara.mEdgeTreeID = mParam.mTreeID;
            RoofEdgePointW edge = mSurfaces.FindEdgePoint(mParam.mTreeID);            
            // Ermittelt die Parameter für Hülten- bzw. Kehlbrett
            CmdPlaceValleyBoard.GetPlaceParam(mMdiParent.NcTree, edge, ref mValleyBoardPara);
            mDlg = new ThroatRafter(false, mMdiParent, mParam, "", mSurfaces);
            mDlg.vParam = mValleyBoardPara;
            // Placement happens in Dlg_OnClosed; commands disabled below are enabled again there.
            mDlg.Closed += Dlg_OnClosed;
            mDlg.Text = mTextFunction;
            mDlg.Show();
            mMdiParent.SetCommandsEnable(false);
        }

        /// <summary>
        /// Places the rafter with the dialog's material, cuts it with RoofStructureW, and computes
        /// its solid. In the interactive case it also records undo and adds tessellated solids of
        /// the rafter and its connected nodes to the view. It needs mDlg to be set and returns the
        /// new ID, or -1 on error.
        /// </summary>
        public int PlaceRafter87(AngleRafterParam param)
        {
            try
            {
                string material = mDlg.GetMaterial;
                SolidObjMaterialW mat;
                if (mIsCalledFromNemetschek)
                {
                    mat = mProjectTree.StandardMaterialCreateFrom(material, "Standard");
                }
                else
                {
                    mat = mMdiParent.comData.mStandardMaterials.StandardMaterialCreateFrom(material, "Standard");
                }
                //
                int rafterID = PlaceAngleRafter(mProjectTree, param, mat, mStrMan);
                // Undo is built only after the node exists; a failed placement returns -1 or 0 and
                // records nothing.
                if (rafterID > 0)
                {
                    UndoNcTreeObj undo = null;
                    if (!mIsCalledFromNemetschek)
                    {
                        undo = new UndoNcTreeObj(mProjectTree, eUndoTyp.Place);
                        undo.text = mTextFunction;
                    }

                    var ud = new MCppRoof.RoofStructureW(mProjectTree);
                    ud.CutAngleRafter(rafterID);

                    if (mProjectTree.SOLID_Compute(rafterID))
                    {
                        if (!mIsCalledFromNemetschek)
                        {
                            //
                            NCTreeStructW nctree = new NCTreeStructW(false);
                            int ID = nctree.BOUGH_InsertNode(0, true, mProjectTree, rafterID);

                            int count = mProjectTree.SOLID_CollectionCreate(rafterID);
                            for (int i = 0; i < count; i++)
                            {
                                // Index i is used here, as in the loop over connected IDs
                                // below.
                                MBaseObj obj = MBaseObj.CreateFromSolid(mProjectTree, i);
                                if (obj != null)
                                {
                                    mMdiParent.view.AddTesselObj(obj);
                                    // The partial tree is added to undo only at the first solid,
                                    // and only if that solid produced a view object.
                                    if (i == 0)
                                        undo.AddPartialTree(nctree, ID, rafterID);
                                }
                            }
                            // KeepThrough, Innenecken, Balken der Sparren auf dem Surfaceabschneiden(Surface $231) 
                            longArrayW IDs = mProjectTree.BOUGH_GetConnectedIDs(rafterID, false);
                            if (IDs != null)
                            {
                                for (int u = 0; u != IDs.Count; u++)
                                {
                                    //
                                    mProjectTree.SOLID_Compute(IDs.ItemVal(u));
                                    count = mProjectTree.SOLID_CollectionCreate(IDs.ItemVal(u));
                                    for (int i = 0; i != count; i++)
                                    {
                                        mMdiParent.view.AddTesselObj(MBaseObj.CreateFromSolid(mProjectTree, i));
                                    }
                                }
                            }
                        }
                    }
                    if (undo != null && !undo.disposed)
                    { mMdiParent.AddUndo(undo); }
                }
                return rafterID;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return -1;
            }
        }

        /// <summary>
        /// After the dialog closes with OK, it places either a rafter from a clone of the dialog's
        /// parameters or a valley board. The finally block always enables the commands again,
        /// clears mDlg and returns to edge picking, even on Cancel or error.
        /// </summary>
        private void Dlg_OnClosed(object sender, EventArgs e)
        {
            try
            {
                if (mDlg.isOK)
                {
                    int id = 0;
                    if (!mDlg.isPlankDlg)
                    {
                        id = PlaceRafter87(mDlg.Param.Clone());
                    }
                    else
                    {
                        // The board parameters are kept in mVallParam so later board previews use
                        // the dimensions last placed.
                        mVallParam = mDlg.vParam;
                        id = PlaceValley87(mVallParam);
                    }
                    // The solid model is refreshed only when a node was created.
                    if (id > 0)
                        mMdiParent.view.RefreshSolidModel(false);
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            finally
            {
                mMdiParent.SetCommandsEnable(true);
                mDlg = null;
                SetStep1();
            }
        }

        #region Platte auf dem Kehlsparren zeichnen für die jeweilige unterstützende PrintfieldPlane...
        /// <summary>
        /// Verlegt die Kehlplatte
        /// </summary>
        /// <returns>Kehlplatte-ID</returns>
        public int PlaceValley87(ValleyBoardParam param)
        {
            // Mirrors PlaceRafter87 for a valley board: it uses the dialog's Material, places
            // through CmdPlaceValleyBoard, cuts with CutAngleRafter and computes the solid.
            // Connected nodes are not redrawn. It needs mDlg to be set.
            try
            {
                            string material = mDlg.Material;
            SolidObjMaterialW mat;
            if (mIsCalledFromNemetschek)
            {
                mat = mProjectTree.StandardMaterialCreateFrom(material, "Standard");
            }
            else
            {
                mat = mMdiParent.comData.mStandardMaterials.StandardMaterialCreateFrom(material, "Standard");
            }
            //
            int valleyID = CmdPlaceValleyBoard.PlaceValleyBoard(mProjectTree, param, mat);
            if (valleyID > 0)
            {
                UndoNcTreeObj undo = null;
                if (!mIsCalledFromNemetschek)
                {
                    undo = new UndoNcTreeObj(mProjectTree, eUndoTyp.Place);
                    undo.text = mTextFunction;
                }
                var ud = new MCppRoof.RoofStructureW(mProjectTree);
                ud.CutAngleRafter(valleyID);

                if (mProjectTree.SOLID_Compute(valleyID))
                {
                    if (!mIsCalledFromNemetschek)
                    {
                        //
                        NCTreeStructW nctree = new NCTreeStructW(false);
                        int ID = nctree.BOUGH_InsertNode(0, true, mProjectTree, valleyID);

                        int count = mProjectTree.SOLID_CollectionCreate(valleyID);
                        for (int i = 0; i < count; i++)
                        {
                            MBaseObj obj = MBaseObj.CreateFromSolid(mProjectTree, i);
                            if (obj != null)
                            {
                                mMdiParent.view.AddTesselObj(obj);
                                // As in PlaceRafter87, the undo partial tree is attached only at
                                // the first solid that produced a view object.
                                if (i == 0)
                                    undo.AddPartialTree(nctree, ID, valleyID);
                            }
                        }
                       
                    }
                }
                if (undo != null && !undo.disposed)
                { mMdiParent.AddUndo(undo); }
            }
            return valleyID;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return -1;
            }
        }

        /// <param name="treeID">Surface mit der KehlbrettEdge-ID</param>
        public void Place_RunningBeamValleyBoard87(int treeID)
        {
            try
            {
                // mEdgeID is reset first, so it stays -1 on every early return and on any
                // exception.
                mEdgeID = -1;
                if (treeID < 0)
                    return;
                RoofEdgePointW edge = mSurfaces.FindEdgePoint(treeID);
                if (edge == null)
                    return;

                Matrix43 Plane1M = null;
                Matrix43 Plane2M = null;
                EqPlane deffPlane = new EqPlane(new VecXYZ(), new VecXYZ(0, 0, 1));

                // Only 80308 and 80309 edges get a board preview; any other edge type returns
                // without a box.
                switch (edge.MACHINE)
                {
                    case 80308:
                        if (edge.neigborSurface == null)
                        {
                            if (!TreeCNC.SetNeighbourSufaceFromJoints(mMdiParent.NcTree, ref edge))
                                return;
                        }
                        if (edge.neigborSurface != null)
                        {
                            // es gibt mehrere Möglichkeiten, da rechter Hand aufliegende Surfaces gefunden sein können,
                            // Kehlbrett aber trotzdem an die Edge gesetzt werden muss!
                            Matrix43 main1 = new Matrix43(edge.parent.matrix43W, 0.01);
                            // Both surface matrices are scaled by 0.01 into model units.
                            Matrix43 ref1 = new Matrix43(edge.neigborSurface.matrix43W, 0.01);

                            EqPlane p1 = EqPlane.Trans(deffPlane, main1);
                            EqPlane p2 = EqPlane.Trans(deffPlane, ref1);

                            // The current view ray is tested against both plane frames; a plane
                            // the ray does not meet becomes plane 2.
                            VecXYZ r1 = mChildView.viewRay.InterSection(p1);
                            VecXYZ r2 = mChildView.viewRay.InterSection(p2);

                            if (r1 == null)
                            {
                                Plane1M = ref1;
                                Plane2M = main1;
                            }
                            else if (r2 == null)
                            {
                                Plane1M = main1;
                                Plane2M = ref1;
                            }
                            else
                            {
                                // When the ray meets both planes, a positive neighbour tree ID
                                // keeps this surface as plane 1 and moves to the neighbour's edge;
                                // otherwise the neighbour becomes plane 1.
                                if (edge.neigborSurface.TreeID > 0)
                                {
                                    Plane1M = main1;
                                    Plane2M = ref1;
                                    edge = edge.neigborEdge;
                                }
                                else
                                {
                                    Plane1M = ref1;
                                    Plane2M = main1;
                                }
                            }
                        }
                        break;
                    case 80309:
                        if (edge.neigborSurface == null)
                        {
                            if (!TreeCNC.SetNeighbourSufaceFromJoints(mMdiParent.NcTree, ref edge))
                                return;
                        }
                        // For 80309 edges the neighbour surface is always plane 1 and the edge's
                        // own surface is plane 2.
                        Plane1M = new Matrix43(edge.neigborSurface.matrix43W, 0.01);
                        Plane2M = new Matrix43(edge.parent.matrix43W, 0.01);
                        break;
                    default:
                        return;
                }
                #region calc

                // The edge points are scaled by 0.01 and ordered to rise in Z; for example,
                // (0,0,500) to (300,0,200) has a Z difference of -300, so the points are swapped.
                MCppRoof.RoofEdgePointW edge2 = edge.parent.ItemNext(edge);

                VecXYZ VecZ0 = new VecXYZ(edge) * 0.01;
                VecXYZ VecZ1 = new VecXYZ(edge2) * 0.01;

                VecXYZ StartToEnd = VecZ1 - VecZ0;
                if (StartToEnd.Z < 0)
                {
                    VecZ0 = new VecXYZ(edge2) * 0.01;
                    VecZ1 = new VecXYZ(edge) * 0.01;
                    StartToEnd = VecZ1 - VecZ0;
                }
                /*
                 * RohBreite,RohDicke,RohLange 
                 * Ich glaube, bei der Kehlbiretplatte hat sich da was geändert, 
                 * Breite = Länge der Kehle (Die länge der Spalte ist die Dicke)
                 */

                double dimLen = StartToEnd.Length();

                // Both points are moved into plane 1's local frame; VecZ1_new becomes the edge
                // direction relative to the start.
                Matrix43 Plane1MInv = Matrix43.Invert(Plane1M);
                VecXYZ VecZ0_new = Plane1MInv.MultPoint(VecZ0);
                VecXYZ VecZ1_new = Plane1MInv.MultPoint(VecZ1) - VecZ0_new;

                // AngX is the in-plane angle of the edge direction. Any angle below π/2, including
                // negative ones, flips the box by π about X: a direction of (1,1) gives π/4 and a
                // flip, while (-1,1) gives 3π/4 and none.
                double AngX = Math.Atan2(VecZ1_new.Y, VecZ1_new.X);
                double AngY = 0;


                if (AngX < (Math.PI / 2))
                {
                    AngY = AngY + Math.PI;
                }

                // Plane 2's base plane, expressed in plane 1's local coordinates.
                EqPlane ConstructionPlane = EqPlane.Trans(EqPlane.Trans(deffPlane, Plane2M), Plane1MInv);// deffPlane && Plane2M && Plane1MInv;

                // The dimensions come from mVallParam, which is a fresh ValleyBoardParam until a
                // board has been placed through the dialog.
                double SH = (double)mVallParam.mThickness * 0.01; //Höhe in Z
                double SB = (double)mVallParam.mSpread * 0.01; // Breite in X ???? -> Aus KehlbrettParameter

                double SZ = mVallParam.mEditionHeight * 0.01;

                // A ray along local X from the edge start, raised to the board height SZ, meets
                // plane 2 at VecZ2.
                EqRay line = new EqRay(false, VecZ0_new.X, VecZ0_new.Y, SZ, 1, 0, 0);
                VecXYZ VecZ2 = line.InterSection(ConstructionPlane);

                VecXYZ Vec_LR = VecXYZ.Normalize(new VecXYZ(VecZ1_new.X, VecZ1_new.Y, 0));
                EqPlane helpPlane = new EqPlane(new VecXYZ(line.Org), Vec_LR);

                // VecZ3 follows the edge direction from VecZ2 back to the plane through the ray
                // origin that is normal to the horizontal edge direction, so the box starts level
                // with the edge start.
                VecXYZ VecZ3 = new EqRay(false, VecZ2, VecXYZ.Normalize(VecZ1_new)).InterSection(helpPlane);
                // The box frame is composed from a half-width offset in Y, the flip about X, the
                // rotation by -AngX about Z, a move to VecZ3 raised by half the thickness, and
                // finally plane 1 to reach model space.
                Matrix43 mm = Matrix43.Translation(0, SB * 0.5, 0) *
                    Matrix43.RotationX(Math.Cos(AngY), Math.Sin(AngY)) *
                    Matrix43.RotationZ(Math.Cos(-AngX), Math.Sin(-AngX)) *
                    Matrix43.Translation(VecZ3.X, VecZ3.Y, VecZ3.Z + (SH * 0.5)) *
                    Plane1M;
                #endregion
                MBaseObj boxObj = null;
                // The box uses the full 3D edge length, the spread as width and the thickness as
                // height; it goes into the MDI parent's model cache, so this preview needs the
                // interactive constructor.
                boxObj = SolidTesselObj.CreateSelectionSolid(mm, dimLen, SB, SH);
                if (boxObj != null)
                {
                    boxObj.mBoxTyp = eBoxTypes.YellowLine;
                    boxObj.mMaterialItem = 0;
                    mMdiParent.D3DModelCache.boxCollection.Add(boxObj);
                    mEdgeID = edge.TreeID;
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
        #endregion

        #region NEM
        /// <summary>
        /// Builds the dialog without showing it or hooking Closed, so the caller owns it. mParam
        /// must already hold an edge that is found in mSurfaces and has a neighbour edge.
        /// </summary>
        public ThroatRafter ShowDlgNEM()
        {
            mValleyBoardPara.mEdgeTreeID = mParam.mTreeID;
            RoofEdgePointW edge = mSurfaces.FindEdgePoint(mParam.mTreeID); 
            // Ermittelt die Parameter für Hülten- bzw. Kehlbrett
            CmdPlaceValleyBoard.GetPlaceParamNem(mProjectTree, edge, edge.neigborEdge.parent, ref mValleyBoardPara);
            mDlg = new ThroatRafter(false, mProjectTree, mParam, "", mIsCalledFromNemetschek, mStrMan, mSurfaces);
            mDlg.Text = mTextFunction;
            return mDlg;
        }

        #endregion


        /// <summary>
        /// Rebuilds mRoofEdges from the 80306, 80308 and 80309 nodes below surfaceID, each as a
        /// world-space ray along its local X axis over its LX length, tagged with its node ID. When
        /// no such nodes exist, the list stays empty.
        /// </summary>
        public void InitRoofEdgeList(int surfaceID)
        {
            try
            {
                mRoofEdges = new List<EqRay>();
                longArrayW surfaces = new longArrayW();
                surfaces.Add(80306);
                surfaces.Add(80308);
                surfaces.Add(80309);

                longArrayW surfaceIds = mProjectTree.BOUGH_GetTreeIDArray(surfaceID, surfaces);
                if (surfaceIds == null || surfaceIds.Count < 1)
                {
                    return;
                }

                for (int i = 0; i < surfaceIds.Count; i++)
                {
                    int id = surfaceIds.ItemVal(i);
                    Matrix43 m = new Matrix43(mProjectTree.NODE_GetMatrix(id));
                    // The node is made current because GetParameter reads LX from the current
                    // node.
                    mProjectTree.NODE_SetAsCurrent(id);
                    var len = TreeCNC.GetParameter(mProjectTree, "LX");

                    mRoofEdges.Add(new EqRay(true, m.MultPointX(0), m.MultPointX(len)));
                    mRoofEdges[mRoofEdges.Count - 1].Tag = id;
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Returns the ID of the first listed edge that contains both points within a tolerance of
        /// 0.1 and stores it in mCurrentTreeID, or returns -1 when no edge contains both.
        /// InitRoofEdgeList must run first.
        /// </summary>
        public int GetPickedRoofEdgeID(VecXYZ p1, VecXYZ p2)
        {
            foreach (var item in mRoofEdges)
            {
                if(item.IsPointOn(p1, 0.1) && item.IsPointOn(p2, 0.1))
                {
                    mCurrentTreeID = (int)item.Tag;
                    return mCurrentTreeID;
                }
            }
            return -1;
        }

        /// <summary>
        /// The model that receives hover previews: the MDI parent's cache, or the model created by
        /// the parent-less constructor.
        /// </summary>
        public D3DSolidModel Model
        {
            get
            {
                return mModel;
            }
        }
    }
}
