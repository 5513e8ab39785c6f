/*
 * Runs an interactive command that places a valley board on a roof edge. In step 1, mouse moves
 * over roof edges draw a preview box, and a click fills the shared parameters from the edge under
 * that preview. Step 2 opens a modeless dialog. On OK the board is built, inserted into the NC
 * tree, cut, computed as a solid, shown and recorded for undo, and the command then returns to
 * step 1. Static helpers read placement parameters from an edge or from an existing board, and
 * place or replace a board in a given tree.
 */
using System;
using System.Windows.Forms;


using BeaverDll;
using BeaverDll.Common;
using BeaverDll.Forms;

using BeaverDll.View2D;
using BeaverDll.View3D;
using BeaverDll.View3D.XModel;
using MCppLink;

using Beaver.Buttons;
using Beaver.Commands;
using Beaver.Common;
using Beaver.Common.Roof;
using Beaver.Forms.Roof;
using Beaver.Undo;

using MCppRoof;


namespace Beaver.Commands.Roofs.Rafter
{
	public class CmdPlaceValleyBoard :  CmdMdiBaseWithCancel
    {
        #region private static data
        /// <summary>
        /// Static, so it is shared by all instances. It keeps the last dialog result between runs
        /// of the command.
        /// </summary>
        private static ValleyBoardParam mParam;
        #endregion

        #region private data

        /// <summary>
        /// Tree ID of the edge shown by the preview box, or -1 when none is shown. A step-1 click
        /// uses this value, not the clicked ID.
        /// </summary>
        private int mEdgeID = -1;
        private intCollection mEdgeTypes;
        /// <summary>
        /// Roof surfaces collected once at construction. Edges are looked up in this snapshot by
        /// tree ID.
        /// </summary>
        private RoofSurfaceCollection mSurfaces;
         

        /// <summary>
        /// Non-null while the dialog is open; ShowDlg uses it to refuse a second dialog.
        /// </summary>
        private PlankDlg mDlg;

        #endregion

        #region constructors

        private CmdPlaceValleyBoard(string functionText,MDIParent parent)
            : base(parent)
        {


            if (mMdiParent == null)
                return;

            // Project defaults are read only while mParam is still null, so later instances keep
            // the last settings instead of reloading the defaults.
            if (mMdiParent.project.defaultValues != null && mParam == null)
                mParam = mMdiParent.project.defaultValues.mPlankDlg.Clone();

            if (mParam == null)
                mParam = new ValleyBoardParam();


            mEdgeTypes = new intCollection();
            mEdgeTypes.Add(80308);
            mEdgeTypes.Add(80309);
            
            TreeCNC_Roof.ShowRoofEdges(mMdiParent);

            mTextFunction = functionText;

            mSurfaces = RoofStyleFromTree.GetGlobalSurfaces87(mMdiParent.NcTree, 0, true, true, false, null);

            SetStep1();

        }

        #endregion

        #region private methodes


        /// <summary>
        /// Step 1 is edge selection. It removes preview boxes, forgets the previewed edge and
        /// limits picking to roof edge types.
        /// </summary>
        private void SetStep1()
        {
            try
            {

                mZoomUpAllowed = false;
                mMdiParent.view.ClearBoxes();
                mMdiParent.view.RefreshBoxes();

                mStep = 1;
                mEdgeID = -1;
                ShowCurrendStatus();

                mMdiParent.currentHowBtns = new HowSelectSingle(this, eSelectDialogTypes.finish, eBoxTypes.GroupRoofGableEdges);
                mMdiParent.D3DModelCache.mParameter.mUnPickFilter = null;
                mMdiParent.D3DModelCache.mParameter.mPickFilter = RoofSurface.RoofEdgesTypes();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
        /// <summary>
        /// Step 2 allows zooming and opens the parameter dialog.
        /// </summary>
        private void SetStep2()
        {
            try
            {

                mZoomUpAllowed = true;
                mMdiParent.view.ClearBoxes();
                mMdiParent.view.RefreshBoxes();

                // Placed after mMdiParent has already been used above, so a null mMdiParent would throw first and
                // be logged.
                if (mMdiParent == null)
                    return;

                mStep = 2;

                ShowCurrendStatus();


                ShowDlg();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// The dialog is modeless, so all commands stay disabled until Dlg_Closed turns them back
        /// on.
        /// </summary>
        private void ShowDlg()
        {
            if (mDlg!=null)
                return;

            mDlg = new PlankDlg(false, mMdiParent, mParam, "", -1);
            mDlg.Closed += new EventHandler(Dlg_Closed);
            mDlg.Text = mTextFunction;
            mDlg.Show();
            
            mMdiParent.SetCommandsEnable(false);
        }

        /// <summary>
        /// On OK the dialog's parameters replace the shared ones before placement, and the view is
        /// refreshed only when a board ID above zero comes back. The finally block always
        /// re-enables commands, clears mDlg so ShowDlg can open again, and returns to step 1,
        /// whether the dialog was cancelled or an error occurred.
        /// </summary>
        private void Dlg_Closed(object sender, EventArgs e)
        {
            try
            {
                
                if (mDlg.isOK)
                {
                    mParam = mDlg.param;
                    
                    if (PlaceValley87(mParam) > 0)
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
        /// <summary>
        /// Removes the preview and leaves the command, handing control back to the previous one.
        /// </summary>
        private void GoBack()
        {
            mMdiParent.view.ClearBoxes();
            mMdiParent.view.RefreshBoxes();

            mMdiParent.SetCommandsEnable(true);
            mMdiParent.SetOneCommandBack(mChildView);

        }

        /// <summary>
        /// Rejects negative IDs, IDs not found in the surface snapshot, and edges whose machine
        /// number is not 80308 or 80309.
        /// </summary>
        private bool SetPlaceParam87(int treeID)
        {
            if (treeID < 0)
                return false;
            
            RoofEdgePointW edge = mSurfaces.FindEdgePoint(treeID);
            
            if (edge==null)
                return false;

            if (mEdgeTypes.FindVal(edge.MACHINE) < 0)
                return false;

            return SetPlaceParam87(edge);
        }

        private bool SetPlaceParam87(RoofEdgePointW edge)
        {
            try
            {
                return GetPlaceParam(mMdiParent.NcTree, edge, ref mParam);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return false;
            }
        }

        /// <summary>
        /// Fills param in place: the cut matrix comes from the edge's own surface and the support
        /// matrix from the neighbour surface. If the neighbour's matrix is missing, it is read from
        /// the tree, which changes the tree's current node. When false is returned, param may
        /// already be partly overwritten.
        /// </summary>
        public static bool GetPlaceParam(NCTreeStructW tree, RoofEdgePointW edge, ref ValleyBoardParam param)
        {
            try
            {
                if (edge == null)
                    return false;

                if (edge.neigborSurface==null)
                {
                    if (!TreeCNC.SetNeighbourSufaceFromJoints(tree, ref edge))
                        return false;                    
                }

                // The next point along the surface outline is the edge's other end.
                RoofEdgePointW p2 = edge.parent.ItemNext(edge);

                param.mCutMat = new Matrix43(edge.parent.matrix43W);

                Matrix43W mat = edge.neigborSurface.matrix43W;

                if (mat==null)
                {
                    if (!tree.NODE_SetAsCurrent(edge.neigborSurface.TreeID))
                        return false;

                    mat = tree.NODE_GetCurrentMatrix();
                }

                param.mSupMat = new Matrix43(mat);


                VecXYZ p1 = new VecXYZ(edge);
                VecXYZ d2 = new VecXYZ(p2);

                // Swaps the ends so the stored ray rises in Z, as GetDestinationMatrix expects.
                if ((d2 - p1).Z < 0)
                {
                    p1 = new VecXYZ(p2);
                    d2 = new VecXYZ(edge);

                    VecXYZ dir = d2 - p1;

                }

                param.mEdgeTreeID = edge.TreeID;

                param.mEdge = new EqRay(true, p1, d2);
                return true;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return false;
            }
        }

        /// <summary>
        /// Same as GetPlaceParam, except that a missing neighbour surface is taken from sur and
        /// written into the edge object itself instead of being derived from joints.
        /// </summary>
        public static bool GetPlaceParamNem(NCTreeStructW tree, RoofEdgePointW edge, RoofSurfaceW sur, ref ValleyBoardParam param)
        {
            try
            {
                if (edge == null)
                    return false;

                if (edge.neigborSurface == null)
                {
                    edge.neigborSurface = sur;
                }

                RoofEdgePointW p2 = edge.parent.ItemNext(edge);

                param.mCutMat = new Matrix43(edge.parent.matrix43W);

                Matrix43W mat = edge.neigborSurface.matrix43W;

                if (mat == null)
                {
                    if (!tree.NODE_SetAsCurrent(edge.neigborSurface.TreeID))
                        return false;

                    mat = tree.NODE_GetCurrentMatrix();
                }

                param.mSupMat = new Matrix43(mat);


                VecXYZ p1 = new VecXYZ(edge);
                VecXYZ d2 = new VecXYZ(p2);

                if ((d2 - p1).Z < 0)
                {
                    p1 = new VecXYZ(p2);
                    d2 = new VecXYZ(edge);

                    VecXYZ dir = d2 - p1;

                }

                param.mEdgeTreeID = edge.TreeID;

                param.mEdge = new EqRay(true, p1, d2);
                return true;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return false;
            }
        }

        public static bool GetPlaceParam87(NCTreeStructW tree, int valleyBoardID, ref ValleyBoardParam param)
        {
            try
            {
                return GetPlaceParam(tree, valleyBoardID, ref param);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return false;
            }
        }
        
        /// <summary>
        /// Rebuilds parameters from an existing board node. WY and HZ give thickness and spread,
        /// and the two attributes give height and cut mode. The tree structure is walked as board,
        /// then parent edge, then that edge's parent plane, and the neighbour surface is found
        /// through the edge's joint.
        /// </summary>
        public static bool GetPlaceParam(NCTreeStructW tree, int valleyBoardID, ref ValleyBoardParam param)
        {
            try
            {
                if (!tree.NODE_SetAsCurrent(valleyBoardID))
                    return false;

                param.mThickness = TreeCNC.GetParameter(tree, "WY");
                param.mSpread = TreeCNC.GetParameter(tree, "HZ");
                param.mEditionHeight = TreeCNC.GetAttibuteDouble(tree, SRoof.AngelBoardOffsetZ);
                param.mCutAlong = TreeCNC.GetAttributeBool(tree, SRoof.CutAlong);
                
                // The joint of the board's parent edge is made current, so the loops below walk
                // that joint's nodes.
                int edgeID = tree.NODE_GetParentID();

                if (!tree.JOINT_SetAsCurrent(tree.NODE_GetJointID(edgeID)))
                    return false;

                if (!tree.NODE_SetAsCurrent(edgeID))
                    return false;

                int planeID = tree.NODE_GetParentID();

                int neigbourID = -1;

                double length;



                // For machine number 80309, the first other joint node whose machine number lies
                // in 80399..80450 is the neighbour. Otherwise, the first other joint node is taken
                // as the adjoining edge, and its parent becomes the neighbour.
                if (tree.NODE_GetMachineNumber()==80309)
                {
                    int count = tree.JOINT_GetCntNodes();

                    for (int i = 0; i < count && neigbourID < 0; i++)
                    {
                        int curID = tree.JOINT_GetNodeID(i);
                        if (curID == edgeID)
                            continue;

                        if (!tree.NODE_SetAsCurrent(curID))
                            continue;

                        int machine = tree.NODE_GetMachineNumber();
                        if (machine >= 80399 && machine <= 80450)
                        {
                            neigbourID = curID;
                        }                        
                    }            
                }
                else
                {
                    int surrendEdgID = -1;

                    int count = tree.JOINT_GetCntNodes();

                    for (int i = 0; i < count && surrendEdgID < 0; i++)
                    {
                        int curID = tree.JOINT_GetNodeID(i);
                        if (curID == edgeID)
                            continue;
                        else
                            surrendEdgID = curID;
                    }           

                    if (surrendEdgID < 0)
                        return false;

                    if (!tree.NODE_SetAsCurrent(surrendEdgID))
                        return false;

                    neigbourID = tree.NODE_GetParentID();
                }


                if (neigbourID < 0)
                    return false;

                
                // The loops moved the current node, so the edge is selected again before LX and
                // its matrix are read.
                if (!tree.NODE_SetAsCurrent(edgeID))
                    return false;

                
                length =  TreeCNC.GetParameter(tree, "LX");


                Matrix43 mat = new Matrix43(tree.NODE_GetCurrentMatrix());

                // Edge end points lie on the edge's local X axis at 0 and at LX, mapped to world
                // coordinates.
                VecXYZ p1 = mat.MultPointX(0), p2 = mat.MultPointX(length);

                VecXYZ dir = p2 - p1;
                EqRay ray = new EqRay(true, p1, p2);
                if (ray.Dir.Z < 0)
                {
                    VecXYZ tmp = new VecXYZ(p1);
                    p1 = new VecXYZ(p2);
                    p2 = new VecXYZ(tmp);
                }

                param.mEdgeTreeID = edgeID;

                param.mEdge = new EqRay(true, p1, p2);
                
                // As in GetPlaceParam, the cut frame is the edge's own plane and the support frame
                // is the neighbour.
                param.mCutMat = new Matrix43(tree.NODE_GetMatrix(planeID));

                param.mSupMat = new Matrix43(tree.NODE_GetMatrix(neigbourID));
                return true;
                
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return false;
            }
        }
        

        /// <summary>
        /// Draws the hover preview box. All geometry is scaled by 0.01: the matrices, the points
        /// and the parameters. mMat plays the support role and nMat the cut role, matching mSupMat
        /// and mCutMat in GetDestinationMatrix. mEdgeID is reset first, so it stays -1 unless a box
        /// is added.
        /// </summary>
        private void Place_RunningBeam87(int treeID)
        {
            try
            {

                mEdgeID = -1;
                if (treeID < 0)
                    return;


                RoofEdgePointW p = mSurfaces.FindEdgePoint(treeID);

                if (p == null)
                    return;
                Matrix43 mMat = null, nMat = null;
                EqPlane plane = new EqPlane(new VecXYZ(), new VecXYZ(0, 0, 1));

                switch (p.MACHINE)
                {
                    // For machine number 80308, both surfaces are candidates. The view ray is
                    // tested against each surface's local XY plane to decide which one becomes
                    // mMat.
                    case 80308:
                        if (p.neigborSurface == null)
                        {
                            if (!TreeCNC.SetNeighbourSufaceFromJoints(mMdiParent.NcTree, ref p))
                                return;
                        }

                        if (p.neigborSurface != null)
                        {
                            Matrix43 mMat1 = new Matrix43(p.parent.matrix43W, 0.01);

                            Matrix43 nMat1 = new Matrix43(p.neigborSurface.matrix43W, 0.01);


                            EqPlane mPlane = EqPlane.Trans(plane, mMat1);
                            EqPlane nPlane = EqPlane.Trans(plane, nMat1);

                            VecXYZ mP = mChildView.viewRay.InterSection(mPlane);
                            VecXYZ nP = mChildView.viewRay.InterSection(nPlane);

                            // If the view ray misses one plane, the other surface's matrix becomes
                            // the support.
                            if (mP == null)
                            {
                                mMat = nMat1;
                                nMat = mMat1;
                            }
                            else if (nP == null)
                            {
                                mMat = mMat1;
                                nMat = nMat1;
                            }
                            else
                            {
                                // If both planes are hit, the pick filter is switched to roof
                                // surfaces for one pick under the cursor. The saved filter is
                                // restored afterwards.
                                intCollection col = new intCollection(mMdiParent.D3DModelCache.mParameter.mPickFilter);
                                mMdiParent.D3DModelCache.mParameter.mUnPickFilter = null;
                                mMdiParent.D3DModelCache.mParameter.mPickFilter = new intCollection(mMdiParent.mProject.RoofSurfacesCol());

                                EqPlane cPlane = null;
                                VecXYZ ictPoint = null;
                                EqRay curEqRay = null;
                                Obj2D curObj = null;

                                // If the cursor is over the neighbour surface, the parent surface
                                // becomes the support and the edge switches to its neighbour edge.
                                // mEdgeID may therefore name that neighbour edge.
                                if (((ChildViewBase)(object)mMdiParent.ActiveChild).Pick(ref cPlane, ref ictPoint, ref curEqRay, ref curObj) == p.neigborSurface.TreeID)
                                {
                                    mMat = mMat1;
                                    nMat = nMat1;
                                    p = p.neigborEdge;
                                }
                                else
                                {
                                    mMat = nMat1;
                                    nMat = mMat1;
                                }

                                mMdiParent.D3DModelCache.mParameter.mPickFilter = new intCollection(col);

                            }
                        }

                        break;
                    case 80309:
                        if (p.neigborSurface == null)
                        {
                            if (!TreeCNC.SetNeighbourSufaceFromJoints(mMdiParent.NcTree, ref p))
                                return;
                        }

                        // For machine number 80309, the neighbour surface is always the support.
                        mMat = new Matrix43(p.neigborSurface.matrix43W, 0.01);

                        nMat = new Matrix43(p.parent.matrix43W, 0.01);

                        break;
                    default:
                        return;
                }

                RoofEdgePointW p2 = p.parent.ItemNext(p);

                VecXYZ vecStart = new VecXYZ(p) * 0.01;
                VecXYZ vecEnd = new VecXYZ(p2) * 0.01;

                VecXYZ edgeDir = vecEnd - vecStart;

                if (edgeDir.Z < 0)
                {
                    vecStart = new VecXYZ(p2) * 0.01;
                    vecEnd = new VecXYZ(p) * 0.01;

                    edgeDir = vecEnd - vecStart;

                }
                double edgeLength = edgeDir.Length();

                Matrix43 iMat = Matrix43.Invert(mMat);

                VecXYZ newOrg = iMat.MultPoint(vecStart);
                VecXYZ newDir = iMat.MultPoint(vecEnd) - newOrg;

                double ang = Math.Atan2(newDir.Y, newDir.X);

                double angelZ = 0.0;

                // Same heading flip as in GetDestinationMatrix: an ang below PI/2 adds a half turn
                // about X.
                if (ang < Math.PI / 2.0)
                    angelZ += Math.PI;

                EqPlane cutPlane = EqPlane.Trans(EqPlane.Trans(plane, nMat), iMat);

                double thick = 0.01 * mParam.mThickness;
                double spread = 0.01 * mParam.mSpread;
                double editH = mParam.mEditionHeight * 0.01;

                EqRay eqRay = new EqRay(false, newOrg.X, newOrg.Y,
                                        editH, 1, 0, 0);

                VecXYZ tmpP = eqRay.InterSection(cutPlane);
                VecXYZ vec = VecXYZ.Normalize(new VecXYZ(newDir.X, newDir.Y, 0));
                EqPlane yPlane = new EqPlane(new VecXYZ(eqRay.Org), vec);
                VecXYZ tmpP1 = new EqRay(false, tmpP, VecXYZ.Normalize(newDir)).InterSection(yPlane);



                // The box is shifted by half the spread along its local Y and lifted by half the
                // thickness above tmpP1. It is then placed in the support frame, edgeLength long.
                Matrix43 boxMat = Matrix43.Translation(0, 0.5 * spread, 0) *
                                  Matrix43.RotationX(Math.Cos(angelZ), Math.Sin(angelZ)) *
                                  Matrix43.RotationZ(Math.Cos(-ang), Math.Sin(-ang)) *
                                  Matrix43.Translation(tmpP1.X, tmpP1.Y, tmpP1.Z + 0.5 * thick) *
                                  mMat;


                MBaseObj boxObj = null;

                boxObj = SolidTesselObj.CreateSelectionSolid(boxMat, edgeLength, spread, thick);


                if (boxObj != null)
                {
                    boxObj.mBoxTyp = eBoxTypes.ObjectSelection;
                    boxObj.mMaterialItem = 0;

                    mMdiParent.D3DModelCache.boxCollection.Add(boxObj);

                    // Only an edge that actually got a preview box is remembered for the next
                    // click.
                    mEdgeID = p.TreeID;
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }

        }

        #endregion

        #region public static methodes

        /// <summary>
        /// Keeps the old node's Material and VisuMat attributes, swaps the subtree for a freshly
        /// built board, moves the board to its destination frame and restores the attributes. It
        /// returns false if the node cannot be selected, the board cannot be built or the replace
        /// fails.
        /// </summary>
        public static bool ReplaceValleyBoard(int currRafterID, NCTreeStructW tree,
                                    ValleyBoardParam param, SolidObjMaterialW material)
        {
            try
            {

                if (tree.NODE_SetAsCurrent(currRafterID))
                {
                    AttributeW mat = tree.NODE_AttribGet("Material");
                    AttributeW visuMat = tree.NODE_AttribGet("VisuMat");

                    int id=-1;

                    NCTreeStructW vBoard = param.GetTree(out id);

                    if (vBoard != null && tree.BOUGH_Replace(currRafterID, vBoard, id))
                    {
                        tree.NODE_SetAsCurrent(0);
                        if (tree.NODE_SetAsCurrent(currRafterID))
                        {
                            Matrix43 currentMat = new Matrix43(tree.NODE_GetCurrentMatrix());
                            Matrix43 dest = param.GetDestinationMatrix();
                            Matrix43 refMat = Matrix43.Invert(currentMat) * dest;

                            tree.BOUGH_TranslationCoordinates(currRafterID, refMat.ConvertW());


                            if (mat!=null)
                                tree.NODE_AttribSet("Material", mat.cVal, true);

                            if (visuMat!=null)
                                tree.NODE_AttribSet("VisuMat", visuMat.cVal, false);


                            if (material != null)
                                tree.NODE_SetMaterial(material);

                            return true;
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

        public static int PlaceValleyBoard(NCTreeStructW tree,
                                            ValleyBoardParam param, MCppLink.SolidObjMaterialW Material)
        {
            try
            {

                int cValleyBoard = -1;

                int currRafterID = -1;


                NCTreeStructW vBoard = param.GetTree(out currRafterID);

                if (vBoard != null)
                {
                    // This list, including 10112, the machine number GetTree gives boards, is
                    // passed with the edge ID to collect nodes. Each returned node is deleted
                    // before the new board goes in, and the same is done under the neighbour edge.
                    longArrayW requir = new longArrayW();
                    requir.Add(10019);
                    requir.Add(10112);
                    requir.Add(10020);

                    longArrayW destroyedIDs = tree.BOUGH_GetTreeIDArray(param.mEdgeTreeID, requir);
                    for (int i = 0; i < destroyedIDs.Count; i++)
                    {
                        tree.BOUGH_Delete(destroyedIDs.ItemVal(i));
                    }

                    RoofEdgePointW neigbourEdge=TreeCNC.FindNeighbourRoofEdge(tree, param.mEdgeTreeID);

                    if (neigbourEdge!=null&&neigbourEdge.TreeID>-1)
                    {
                        destroyedIDs = tree.BOUGH_GetTreeIDArray(neigbourEdge.TreeID, requir);
                        for (int i = 0; i < destroyedIDs.Count; i++)
                        {
                            tree.BOUGH_Delete(destroyedIDs.ItemVal(i));
                        }
                    }


                    // The board is inserted under the edge node; the returned ID is also the
                    // result of this method.
                    cValleyBoard = tree.BOUGH_InsertNode(param.mEdgeTreeID, false, vBoard, currRafterID);

                    if (tree.NODE_SetAsCurrent(cValleyBoard))
                    {
                        if (Material != null)
                            tree.NODE_SetMaterial(Material);

                        // Moves the inserted board to the destination frame, as GetTree does for
                        // the standalone tree.
                        Matrix43 currentMat = new Matrix43(tree.NODE_GetCurrentMatrix());
                        Matrix43 dest = param.GetDestinationMatrix();
                        Matrix43 refMat = Matrix43.Invert(currentMat) * dest;

                        tree.BOUGH_TranslationCoordinates(cValleyBoard, refMat.ConvertW());

                    }
                }

                return cValleyBoard;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return -1;
            }
        }


        /// <summary>
        /// The material comes from the dialog's material name. Undo, cutting and solid display
        /// happen only when placement returns an ID above zero, and the ID is returned either way.
        /// </summary>
        private int PlaceValley87(ValleyBoardParam param)
        {

            try
            {

                NCTreeStructW stru = mMdiParent.NcTree;
                string materialName = mDlg.Material;

                //get material from name
                SolidObjMaterialW material = mMdiParent.comData.mStandardMaterials.StandardMaterialCreateFrom(materialName, "Standard");
                

                int id = PlaceValleyBoard(stru, param, material);


                if (id > 0)
                {
                    UndoNcTreeObj undoObj = new UndoNcTreeObj(stru, eUndoTyp.Place);
                    undoObj.text = this.mTextFunction;


                    RoofStructureW roofStru = new RoofStructureW(stru);

                    // The rafter cut is applied before the solid is computed.
                    roofStru.CutAngleRafter(id);
                    if (stru.SOLID_Compute(id))
                    {
                        // The placed branch is copied into a separate tree, which the undo entry
                        // receives.
                        NCTreeStructW tmp = new NCTreeStructW(false);

                        int pos = tmp.BOUGH_InsertNode(0, true, stru, id);


                        int cnt = mMdiParent.NcTree.SOLID_CollectionCreate(id);

                        for (int i = 0; i < cnt; i++)
                        {
                            MBaseObj obj = MBaseObj.CreateFromSolid(stru, i);

                            if (obj != null)
                            {
                                mMdiParent.view.AddTesselObj(obj);

                                // The partial tree is added to the undo entry once, on the first
                                // solid object created.
                                if (i == 0)
                                {
                                    undoObj.AddPartialTree(tmp, pos, id);
                                }
                            }
                        }
                    }


                    if (!undoObj.disposed)
                        mMdiParent.AddUndo(undoObj);
                }


                return id;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return -1;

            }
        }
        #endregion

        #region override Methods
        /// <summary>
        /// The preview is rebuilt on each move, but only in step 1 and only over a positive tree
        /// ID.
        /// </summary>
        public override void OnSendMouseMoveFromHowButton(object sender, CmdMdiBase cmdArgs, MouseEventArgs e)
        {
            if (mMdiParent.ActiveChild == null)
                return;

            if (mStep == 1 && cmdArgs.currentTreeID > 0)
            {
                mMdiParent.view.ClearBoxes();
                Place_RunningBeam87(cmdArgs.currentTreeID);
                
                mMdiParent.view.RefreshBoxes();

            }
        }

        public override void OnCmdComeBack(ChildViewBase sender, CmdMdiBase cmdArgs)
        {
            try
            {
                if (!sender.IsBeingDragged)
                {
                    if (cmdArgs.isMouseButtonRigth)
                    {
                        // A right click first lowers the step. Example: in step 2, --mStep gives
                        // 1, which runs SetStep1. In step 1 it gives 0, which leaves the command
                        // through GoBack.
                        switch (--mStep)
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
                        }

                        return;

                    }

                    mCurrentTreeID = cmdArgs.currentTreeID;

                    // A left click in step 1 moves to step 2 only if the previewed edge yields
                    // parameters; otherwise step 1 is restarted. In step 2 a left click returns to
                    // step 1.
                    if (mStep == 1)
                    {
                        if (SetPlaceParam87(mEdgeID))
                            SetStep2();
                        else
                            SetStep1();
                    }
                    else if (mStep == 2)
                    {
                        SetStep1();
                    }

                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }


        #endregion
    }
}
