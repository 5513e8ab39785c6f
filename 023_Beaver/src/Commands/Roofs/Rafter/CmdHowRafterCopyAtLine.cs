/*
 * Runs a five-step interactive command that copies the rafters of one roof surface onto another
 * surface along a picked roof line. Step 1 stores the source surface and its rafters; step 2
 * stores the target surface; in step 3, hovering previews the result and a click fixes the line; a
 * click in step 4 runs step five, which creates the rafters and then restarts at step one. For
 * each source rafter axis that crosses the picked line, ComputeMirrorAxis produces a target axis,
 * and Show_RunningRafters draws those axes as highlight boxes. PlaceRafters87 and PlaceRafters
 * create the rafters, skip any axis already occupied, and cut the new rafters. The second
 * constructor, SetSurfacePoly, InitRoofEdgeList and SetMirrorRoofEdgeID let a caller fill the same
 * fields without mouse clicks. Right clicks step back one stage and clear the selection of the
 * stage they return to.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Beaver.Common;
using Beaver.Common.Roof;
using Beaver.Undo;
using BeaverDll;
using BeaverDll.Common;
using BeaverDll.View3D;
using BeaverDll.View3D.XModel;

using MCppLink;
using MCppRoof;
using BeaverExplorer;

namespace Beaver.Commands.Roofs.Rafter
{
    /// <summary>
    /// The fields below persist across mouse events and carry state from step to step, so each
    /// SetStepX method resets only the selections that belong to its own stage and to later ones.
    /// </summary>
    public class CmdHowRafterCopyAtLine : CmdHowBase
    {
        /// <summary>
        /// Plane of the surface under the cursor in steps 1 to 3; SetSurfacePoly derives it from
        /// the source polygon instead.
        /// </summary>
        protected EqPlane mRefPlane;
        /// <summary>
        /// Source surface polygon; StoreRafterArray87 turns it into 3D and uses its matrix to bring
        /// the source rafters into global coordinates.
        /// </summary>
        protected RoofSurface mRoofSur1;
        /// <summary>
        /// Target surface polygon; ComputeMirrorAxis fills it through its ref parameter, and the
        /// preview uses its matrix.
        /// </summary>
        protected RoofSurface mRoofSur2;
        /// <summary>
        /// A value of -1 in these three IDs means that nothing has been picked yet for that step.
        /// </summary>
        protected int mSurfaceID1 = -1;
        protected int mSurfaceID2 = -1;
        protected int mMirrorAxID = -1;
        /// <summary>
        /// Source rafters; their index is what each target axis's Tag refers to, and their sizes
        /// and MACHINE codes are changed in place before placement.
        /// </summary>
        protected BeamElementArrayW mSrcRafters = new BeamElementArrayW();
        /// <summary>
        /// Target rafter axes from the last preview; null when the preview failed, which makes
        /// PlaceRafters place nothing.
        /// </summary>
        protected EqRayArrayW mDesRafterAxises;
        /// <summary>
        /// Filled only by InitRoofEdgeList, where each ray's Tag holds the edge's tree ID;
        /// SetMirrorRoofEdgeID reads it.
        /// </summary>
        private List<EqRay> mRoofEdges;


        
        // Constructor
        internal CmdHowRafterCopyAtLine(CmdMdiBase parentCmd) : base(parentCmd)
        {
            // Without an MDI parent, the status texts are not loaded and no step is started.
            if (this.mMdiParent == null) return;

            this.mTextFunction = this.Mdi.StrMan.FindStringByKey("Sparr-DKant-Kopie");
            this.mTextStep1 = this.Mdi.StrMan.FindStringByKey("Dachfl-Sel");
            this.mTextStep2 = this.Mdi.StrMan.FindStringByKey("Zielfl-Sel");
            this.mTextStep3 = this.Mdi.StrMan.FindStringByKey("Dachkte-Sel");
            this.mTextStep4 = this.Mdi.StrMan.FindStringByKey("Kopie-Best");
            this.mTextStep5 = this.Mdi.StrMan.FindStringByKey("Kopieren");

            this.SetStepOne();
        }

        /// <summary>
        /// Tree-based construction; when the flag is true, the caller drives the selections through
        /// SetSurfacePoly and SetMirrorRoofEdgeID, so no interactive step is started.
        /// </summary>
        public CmdHowRafterCopyAtLine(bool isCalledFromNemetschek, NCTreeStructW tree) : base(tree, isCalledFromNemetschek, null, null)
        {
            mTextFunction = mStrMan.FindStringByKey("Sparr-DKant-Kopie");
            mTextStep1 = mStrMan.FindStringByKey("Dachfl-Sel");
            mTextStep2 = mStrMan.FindStringByKey("Zielfl-Sel");
            mTextStep3 = mStrMan.FindStringByKey("Dachkte-Sel");
            mTextStep4 = mStrMan.FindStringByKey("Kopie-Best");
            mTextStep5 = mStrMan.FindStringByKey("Kopieren");

            if (!isCalledFromNemetschek) SetStepOne();
        }

        /// <summary>
        /// Pick filter for step 3, limited to edge-like node types; InitRoofEdgeList collects the
        /// same six types.
        /// </summary>
        private intCollection RoofEdges()
        {
            intCollection edgeIds = new intCollection {
            (int) RoofTyp.RfRoofEdge,
            (int) RoofTyp.RfRoofArist,
            (int) RoofTyp.RfRoofSurface,
            (int) RoofTyp.RfVerge,
            (int) RoofTyp.RfCirclePoly,
            (int) RoofTyp.RfCilinderPoly
            };
            return edgeIds;
        }

        /// <summary>
        /// Returns the target axes, or null if any lookup fails or an exception is caught. Each
        /// source rafter axis is intersected in XY with the X axis of the picked line node (taken
        /// with length 200). The intersection point is moved into the target surface's local frame.
        /// It is kept only when EqRay.SounderPoint finds a foot on the rafter segment eqRay2 that
        /// runs from 0 to LX along the parent rafter node of the target. Every kept point becomes a
        /// ray with direction (0,100) whose Tag is the source axis's Tag; the rays are then clipped
        /// to the target, or converted for a curved surface.
        /// </summary>
        public static EqRayArrayW ComputeMirrorAxis(NCTreeStructW tree, RoofSurface RoofSur1, int MirrorAxID, int SurfaceID2, 
            BeamElementArrayW SrcRafters, ref RoofSurface RoofSur2)
        {
            try
            {
                if (RoofSur1 == null) 
                    return null;

                // The picked line must become the current node, because its current matrix
                // supplies the line used for the intersection.
                if (!tree.NODE_SetAsCurrent(MirrorAxID))
                    return null;

                // get global rafter axis line
                Matrix43 matrix43Hlp = new Matrix43(tree.NODE_GetCurrentMatrix());

                RoofSur2 = Common.TreeCNC.GetPlatePolygon87(tree, SurfaceID2);
                if (RoofSur2 == null) 
                    return null;

                // The target surface's RfRafter parent provides the matrix and the LX length of
                // eqRay2, so a target without such a parent yields null.
                int rafter = Common.TreeCNC.FindParent(tree, RoofSur2.TreeID, (int)RoofTyp.RfRafter);
                if (!tree.NODE_SetAsCurrent(rafter))
                    return null;

                // Dachaufbau
                Matrix43 globalMatrix3 = new Matrix43(tree.NODE_GetCurrentMatrix());
                double rafterlength = Common.TreeCNC.GetAttibuteDouble(tree, "LX");
                EqRay eqRay2 = new EqRay(true, globalMatrix3.MultPointX(0), globalMatrix3.MultPointX(0 + rafterlength));

                EqRay rafterAxis = matrix43Hlp.GetXAxis(200);
                if (rafterAxis == null)
                    return null;

                // transform rafter line to local coordinatesystem
                Matrix43 globalMatrix1 = new Matrix43(RoofSur1.matrix43W);

                VecXY p1 = new VecXY(rafterAxis.Org); 
                VecXY p2 = new VecXY(rafterAxis.NewP2);

                // Source axes are computed from the stored rafters, with the sight-surface flag of
                // the source surface.
                EqRayArrayW rafterAxises = FromRoofAss.ComputeAxisArray(SrcRafters, false, TreeCNC_Roof.IsSightRoofSurface(tree, RoofSur1.TreeID));

                // compute destination rafter axises
                EqRayArrayW edgeIntersections = new EqRayArrayW();
                for (int i = 0; i < rafterAxises.Count; i++)
                {
                    EqRayW axHlp0 = rafterAxises.Item(i);
                    EqRay axHlp = EqRay.Clone(rafterAxises.Item(i));
                    
                    VecXY area_intersec_p = new VecXY();
                    EqRayW rayHlp1 = rafterAxises.Item(i);
                    VecXY sourcePoint1 = new VecXY(rayHlp1.OrgX, rayHlp1.OrgY);
                    VecXY sourcePoint2 = new VecXY(rayHlp1.OrgX + rayHlp1.DirX,
                    rayHlp1.OrgY + rayHlp1.DirY);
                    // Each source axis is treated as the segment from Org to Org+Dir. With Org
                    // (10,0) and Dir (0,5), for example, it runs from (10,0) to (10,5), and it is
                    // intersected with p1-p2 of the picked line.
                    if (VecXY.IntersectionPoint(p1, p2, sourcePoint1, sourcePoint2, out area_intersec_p))
                    {
                        VecXYZ globPoint3 = new VecXYZ(area_intersec_p);
                        VecXYZ globPoint4 = RoofSur2.mMatrixInv.MultPoint(globPoint3);
                        VecXYZ sound = EqRay.SounderPoint(eqRay2, globPoint4);
                        if (sound != null)
                        {
                            // Only the XY of the intersection is stored. The new axis starts there
                            // in the target's local 2D frame and points along local Y, and the Tag
                            // keeps the link to the source rafter whose sizes are used later.
                            VecXY p = RoofSur2.mMatrixInv.MultPoint2(area_intersec_p);

                            // store intersection point in 2D
                            EqRayW axis = new EqRayW(p.X, p.Y, 0, 100, axHlp0.Tag);
                            edgeIntersections.Add(axis);
                        }
                    }

                }

                if (edgeIntersections.Count < 0) return null;

                if (TreeCNC_Roof.IsCurvedSurfaceSelected(tree, RoofSur2.TreeID))
                {
                    // Curved targets build their axes from the intersection points and return full
                    // 3D origin and direction; an empty result means no axis and returns null.
                    EqRayCollection axises = RoofSur2.GetCurvedSurfaceRafterAxises(edgeIntersections, null, true);
                    if (axises == null || axises.Count == 0) return null;

                    EqRayArrayW eq = new EqRayArrayW();
                    for (int i=0; i < axises.Count; i++)
                    {
                        eq.Add(new EqRayW(axises[i].Org.X, axises[i].Org.Y, axises[i].Org.Z, axises[i].Dir.X, axises[i].Dir.Y, axises[i].Dir.Z));
                    }

                    return eq;

                }
                else
                {
                    // Flat targets clip the local 2D rays against the target polygon, with an
                    // empty exclusion polygon array.
                    return RoofSurfaceW.ClippLines(edgeIntersections, RoofSur2, new PolygonArrayW(), 1);
                }

            }
            catch (Exception ex)
            {
                BeaverDll.Common.Globals.AddError(ex);
                return null;
            }
        }

        /// <summary>
        /// Draws the picked line as a black running arrow in the view, using the same 0.01
        /// model-to-view factor as the preview boxes, with Z flattened to 0.
        /// </summary>
        private void ShowRafterView()
        {
            try
            {
                // Needs mMirrorAxID to be a valid node, because its current matrix defines the
                // arrow.
                if (!mProjectTree.NODE_SetAsCurrent(mMirrorAxID))
                    return;

                double scale = 0.01;
                Matrix43 matrix43Hlp = new Matrix43(mProjectTree.NODE_GetCurrentMatrix());
                EqRay rafterAxis = matrix43Hlp.GetXAxis(200); // scaled for view
                if (rafterAxis == null) 
                     return; 

                // transform rafter line to local coordinatesystem
                Matrix43 globalMatrix1 = new Matrix43(mRoofSur1.matrix43W);

                VecXYZ p1 = rafterAxis.NewP1;
                VecXYZ p2 = rafterAxis.NewP2;

                VecXY area_intersec_p = new VecXY(p1); 
                VecXY area_intersec_p2 = new VecXY(p2);

                p1.Z = p2.Z = 0;

                AddRunningArrowObj(Model, p1 * scale, p2 * scale, System.Drawing.Color.Black);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Recomputes mDesRafterAxises from the current selections and, when that succeeds, draws
        /// the line arrow. A false result stops the preview in Show_RunningRafters.
        /// </summary>
        protected virtual bool SetMirrorAxis()
        {
            try
            {
                mDesRafterAxises = CmdHowRafterCopyAtLine.ComputeMirrorAxis(mProjectTree, mRoofSur1, mMirrorAxID, mSurfaceID2, mSrcRafters, ref mRoofSur2);

                if (mDesRafterAxises != null)
                {
                    ShowRafterView();
                    return true;
                }
                else return false;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return false;
            }
        }

        /// <summary>
        /// Resets the command to its start: it clears all boxes and running objects, forgets both
        /// surfaces, and lets the user pick any roof surface type except roof triangles.
        /// </summary>
        protected void SetStepOne()
        {
            Beaver.Common.Roof.TreeCNC_Roof.ShowSurfaces(mMdiParent, false);
            this.mStep = 1;
            this.Mdi.D3DModelCache.mParameter.mPickTyp = ePickTypes.PickMouse;
            this.Mdi.view.ClearBoxes();
            // Auch Linien löschen...
            this.Mdi.view.ClearRunningObjs();
            this.Mdi.view.RefreshBoxes();

            mSurfaceID1 = -1;
            mSurfaceID2 = -1;
            //ReInit current selections ==>
            mRoofSur1 = null;
            mRoofSur2 = null;

            ShowCurrendStatus();
            this.Mdi.D3DModelCache.mParameter.mUnPickFilter = null;
            this.Mdi.D3DModelCache.mParameter.mPickFilter = new BeaverDll.Common.intCollection(Mdi.mProject.RoofSurfacesCol());
            // Roof triangles are left out by default; the Space key in OnContainerKeyUp swaps to a
            // filter with triangles only.
            this.mMdiParent.D3DModelCache.mParameter.mPickFilter.Remove((int)RoofTyp.RfRoofTriangle);
            this.mZoomUpAllowed = false;

        }

        /// <summary>
        /// Only the target selection is cleared, so the source surface and rafters from step 1 stay
        /// valid when the user steps back to here.
        /// </summary>
        protected void SetStepTwo()
        {
            this.mStep = 2;
            mRoofSur2 = null;
            mSurfaceID2 = -1;

            this.Mdi.D3DModelCache.mParameter.mPickTyp = ePickTypes.PickMouseSelect;
            ShowCurrendStatus();
            this.Mdi.D3DModelCache.mParameter.mUnPickFilter = null;
            this.Mdi.D3DModelCache.mParameter.mPickFilter = new BeaverDll.Common.intCollection(Mdi.mProject.RoofSurfacesCol());
            this.mMdiParent.D3DModelCache.mParameter.mPickFilter.Remove((int)RoofTyp.RfRoofTriangle);

        }

        protected void SetStepThree()
        {
            // Roof edges are made visible before picking starts, and the pick filter is narrowed
            // to the edge types from RoofEdges.
            Beaver.Common.Roof.TreeCNC_Roof.ShowRoofEdges(mMdiParent);

            this.mStep = 3;
            // Reset here, but mouse move in step 3 sets it again to each hovered node.
            mMirrorAxID = -1;
            this.Mdi.D3DModelCache.mParameter.mPickTyp = ePickTypes.PickMouseSelect;
            this.Mdi.D3DModelCache.mParameter.mUnPickFilter = null;
            this.Mdi.D3DModelCache.mParameter.mPickFilter = RoofEdges();
            ShowCurrendStatus();
        }

        /// <summary>
        /// Keeps the preview from the last hover and waits for a confirming click, which
        /// OnContainerClick turns into SetStepFive.
        /// </summary>
        protected void SetStepFour()
        {
            this.mStep = 4;
            this.Mdi.D3DModelCache.mParameter.mPickTyp = ePickTypes.PickMouseSelect;
            ShowCurrendStatus();

        }

        /// <summary>
        /// Places the rafters, refreshes the solid model only on success, and always returns to
        /// step one, so a failed copy also discards all selections.
        /// </summary>
        protected void SetStepFive()
        {
            this.mStep = 5;
            this.Mdi.D3DModelCache.mParameter.mPickTyp = ePickTypes.PickMouseSelect;
            ShowCurrendStatus();

            if (this.PlaceRafters87())
            {
                this.Mdi.view.RefreshSolidModel(false);

            }

            SetStepOne();
        }

        /// <summary>
        /// Needs mSurfaceID1 and mRoofSur1 to be set. It reads the source rafters and transforms
        /// them with the source surface matrix into global coordinates, then converts the polygon
        /// itself to 3D. Any exception is only logged, and mSrcRafters may then be left as it was.
        /// </summary>
        protected void StoreRafterArray87()
        {
            try
            {
                mSrcRafters = RoofStyleFromTree.ReadRaftersFromSurface(mSurfaceID1, mProjectTree, TreeCNC_Roof.IsSightRoofSurface(mProjectTree, mSurfaceID1));

                mSrcRafters.TransKoords(mRoofSur1.matrix43W);

                mRoofSur1.TransTo3D();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Preview for step 3. It clears the previous axes, adjusts the source rafter sizes to the
        /// target, recomputes the target axes and adds one highlight box per axis to the model. It
        /// returns early without a hovered node, when the source surface is hovered, or without a
        /// picked line.
        /// </summary>
        public void Show_RunningRafters()
        {
            try
            {
                // Cleared first, so every early return leaves no axes, and a click in step 4 then
                // places nothing.
                mDesRafterAxises = null;
                if (mCurrentTreeID < 0)
                    return;

                if (mCurrentTreeID == mSurfaceID1)
                    return;

                if (mMirrorAxID < 0)
                    return;

                // The cross-section is read from the RfSurface ancestor of the hovered node, but
                // the target surface's kind decides whether sight or regular rafter attributes are
                // used.
                int subTreeID = TreeCNC.FindParent(mProjectTree, mCurrentTreeID, (int)RoofTyp.RfSurface);
                if (subTreeID > -1)
                {
                    if (TreeCNC_Roof.IsSightRoofSurface(mProjectTree, mSurfaceID2))
                    {
                        double width = TreeCNC.GetAttibuteDouble(mProjectTree, subTreeID, RoofCreaseW.SSightRafterWidth());
                        double height = TreeCNC.GetAttibuteDouble(mProjectTree, subTreeID, RoofCreaseW.SSightRafterHeight());

                        // The sizes are written into mSrcRafters itself, so the placed copies
                        // later take over the target surface's width and height, not the source
                        // ones.
                        for (int i = 0; mSrcRafters != null && i < mSrcRafters.Count; i++)
                        {
                            BeamElementW be = mSrcRafters.Item(i);
                            be.sizeY = width;
                            be.sizeZ = height;
                        }

                    }
                    else
                    {
                        double width = TreeCNC.GetAttibuteDouble(mProjectTree, subTreeID, RoofCreaseW.SRafterWidth());
                        double height = TreeCNC.GetAttibuteDouble(mProjectTree, subTreeID, RoofCreaseW.SRafterHeight());

                        for (int i = 0; mSrcRafters != null && i < mSrcRafters.Count; i++)
                        {
                            BeamElementW be = mSrcRafters.Item(i);
                            be.sizeY = width;
                            be.sizeZ = height;
                        }

                    }
                }

                // find mirror line and disallowed ranges
                if (!this.SetMirrorAxis())
                    return;

                if (mRoofSur2 == null) return;

                if (mDesRafterAxises == null) return;

                // draw box
                SolidTesselObj nbox = null;
                // Target axes are local to the target surface; its matrix maps origin and
                // direction to global. Z is 0 for both, which matches the flat-surface case.
                Matrix43 globalMatrix2 = new Matrix43(mRoofSur2.matrix43W);
                for (int i = 0; i < mDesRafterAxises.Count; i++)
                {
                    EqRayW axHlp = mDesRafterAxises.Item(i);
                    VecXYZ newOrg = globalMatrix2.MultPoint(new VecXYZ(axHlp.OrgX, axHlp.OrgY, 0));

                    VecXYZ newDir = globalMatrix2.MultNormalNotNormalize(new VecXYZ(axHlp.DirX, axHlp.DirY, 0));
                    VecXYZ newDirLength = newOrg + newDir;

                    // Tag is used as an index into mSrcRafters, so each axis must carry the index
                    // of its source rafter.
                    BeamElementW bHelp = mSrcRafters.Item(axHlp.Tag);

                    // Model units are scaled by 0.01 for the view. A rafter with sizeZ 24 and
                    // sizeY 8, for example, gives a box 0.24 high and 0.08 wide, shifted by -0.12
                    // in Z.
                    double high = bHelp.sizeZ * 0.01;
                    double width = bHelp.sizeY * 0.01;

                    Matrix43 matrix = Matrix43.Translation(0, 0, -0.5 * high) * Matrix43.FromTwoPoints((newOrg) * 0.01, newDirLength * 0.01);
                    double length = newOrg.GetDistanceTo(newDirLength) * 0.01;
                    nbox = SolidTesselObj.CreateSelectionSolid(matrix, length, width, high);
                    if (nbox != null)
                    {
                        nbox.mBoxTyp = eBoxTypes.PL_Highlight;
                        nbox.mMaterialItem = 0;
                        this.Model.boxCollection.Add(nbox);
                    }
                }
                
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Creates the previewed rafters on the target: it matches machine codes to the target
        /// kind, sets the material, places and cuts the rafters, and records undo in interactive
        /// mode. Returns false when nothing was created or an exception was caught.
        /// </summary>
        public bool PlaceRafters87()
        {
            try
            {
                bool isSightRoofSurface1 = TreeCNC_Roof.IsSightRoofSurface(mProjectTree, mSurfaceID1);
                bool isSightRoofSurface2 = TreeCNC_Roof.IsSightRoofSurface(mProjectTree, mSurfaceID2);

                // When only one of the two surfaces is a sight surface, the V and S rafter machine
                // codes are swapped to the variant for the target kind; all other codes are left
                // unchanged.
                if (isSightRoofSurface1 && !isSightRoofSurface2)
                {
                    for (int i = 0; i < mSrcRafters.Count; i++)
                    {
                        BeamElementW be = mSrcRafters.Item(i);
                        if (be.MACHINE == (int)Item.EDivCNC.DivCNC_E1_V_Sparren_V_oben)
                        {
                            be.MACHINE = (int)Item.EDivCNC.DivCNC_E1_V_Sparren;
                            continue;
                        }
                        if (be.MACHINE == (int)Item.EDivCNC.DivCNC_E1_S_Sparren_S_oben)
                        {
                            be.MACHINE = (int)Item.EDivCNC.DivCNC_E1_S_Sparren;
                            continue;
                        }
                    }
                }
                else if (!isSightRoofSurface1 && isSightRoofSurface2)
                {
                    for (int i = 0; i < mSrcRafters.Count; i++)
                    {
                        BeamElementW be = mSrcRafters.Item(i);
                        if (be.MACHINE == (int)Item.EDivCNC.DivCNC_E1_V_Sparren)
                        {
                            be.MACHINE = (int)Item.EDivCNC.DivCNC_E1_V_Sparren_V_oben;
                            continue;
                        }
                        if (be.MACHINE == (int)Item.EDivCNC.DivCNC_E1_S_Sparren)
                        {
                            be.MACHINE = (int)Item.EDivCNC.DivCNC_E1_S_Sparren_S_oben;
                            continue;
                        }
                    }
                }
                int roofSur2TreeID = mProjectTree.NODE_FindParent(mSurfaceID2, (int)RoofTyp.RfSurface, (int)RoofTyp.RfSurface);
                // The target's RfSurface node is made current, because the material attributes
                // below are read from the current node.
                mProjectTree.NODE_SetCurrent(roofSur2TreeID);


                MaterialDefaults matDefs = null;
                if (mMdiParent != null)
                {
                    matDefs = mMdiParent.project.mMatDefs;
                }
                else
                {
                    matDefs = new MaterialDefaults();
                }

                string material;
                // Default material comes from the machine code. A non-empty material attribute on
                // the surface overrides it, for example a sight surface with an
                // SSightRafterMaterial value.
                if (isSightRoofSurface2)
                {
                    material = matDefs.GetMatStringByMachine((int)Item.EDivCNC.DivCNC_E1_V_Sparren_V_oben);

                    AttributeW attW3 = mProjectTree.NODE_AttribGet(RoofCreaseW.SSightRafterMaterial());
                    if (attW3 != null && attW3.cVal != string.Empty)
                        material = attW3.cVal;
                }
                else
                {
                    material = matDefs.GetMatStringByMachine((int)Item.EDivCNC.DivCNC_E1_V_Sparren);

                    AttributeW attW1 = mProjectTree.NODE_AttribGet(RoofCreaseW.SRafterMaterial());
                    if (attW1 != null && attW1.cVal != string.Empty)
                        material = attW1.cVal;
                }

                // Every source rafter gets the same material, whatever machine code it had.
                for (int i = 0; i < mSrcRafters.Count; i++)
                {
                    mSrcRafters.Item(i).AttribSet("Material", material);
                }


                longArrayW rafterIDs;
                // place rafters to the 3D View
                if (IsCalledFromNemetschek)
                    rafterIDs = PlaceRafters(null, mProjectTree, this.mDesRafterAxises, mSurfaceID2, mSrcRafters);
                else rafterIDs = PlaceRafters(mMdiParent, mProjectTree, this.mDesRafterAxises, mSurfaceID2, mSrcRafters);
                if (rafterIDs == null || rafterIDs.Count < 1) return false;

                // Each new rafter is cut against the roof structure; without this, the rafters
                // would keep their raw length.
                RoofStructureW roofSt = new RoofStructureW(mProjectTree);
                for (int i = 0; i < rafterIDs.Count; i++)
                {
                    roofSt.CutRafter(rafterIDs.ItemVal(i));
                }

                // With the external-call flag set, no undo entry or view objects are created,
                // because CreateUndoObj needs the MDI view.
                if (IsCalledFromNemetschek) return true;

                return this.CreateUndoObj(rafterIDs);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return false;
            }
        }

        /// <summary>
        /// Creates rafters on the target surface along the given axes and returns their tree IDs,
        /// or null when there are no axes, no surface ancestor with an ID of at least 1, or when an
        /// exception is caught.
        /// </summary>
        public static longArrayW PlaceRafters(MDIParent par, NCTreeStructW tree, EqRayArrayW DesRafterAxises, int SurfaceID2, BeamElementArrayW SrcRafters)
        {
            try
            {
                if (DesRafterAxises == null)
                    return null;

                int roofSur2TreeID = tree.NODE_FindParent(SurfaceID2, (int)RoofTyp.RfSurface, (int)RoofTyp.RfSurface); // get current roofsurface !!!
                if (roofSur2TreeID < 1)
                    return null;

                EqRayArrayW rayAxises = DesRafterAxises;


                //// **** HotFix 24Apr2018 rafter doubled
                bool isSightSurface = TreeCNC_Roof.IsSightRoofSurface(tree, SurfaceID2);

                // ReadRaftersFromSurface
                BeamElementArrayW sparrenNeu = RoofStyleFromTree.ReadRaftersFromSurface(SurfaceID2, tree, 
                    isSightSurface);
                // Drops every axis that is inline in 2D with a rafter already on the target, so
                // copying twice does not double rafters. For example, 5 axes of which 2 match
                // existing rafters leave 3 to create.
                if (sparrenNeu != null && sparrenNeu.Count > 0)
                {
                    EqRayArrayW eq = new EqRayArrayW();
                    for (int i = 0; i < rayAxises.Count; i++)
                    {
                        bool found = false; ;
                        EqRayW ray = rayAxises.Item(i);
                        for (int ii = 0; ii < sparrenNeu.Count && !found; ii++)
                        {
                            if (FromRoofAss.rayTestInline2D(sparrenNeu.Item(ii).axis, ray))
                            {
                                found = true;
                            }
                        }
                        if (!found)
                        {
                            eq.Add(ray);
                        }
                    }

                    rayAxises = eq;
                }

                // Without a parent, the rafters are created with no project and with the sight
                // flag false, whatever the surface kind.
                if (par == null)
                {
                    return FromRoofAss.CreateRafters(null, tree, roofSur2TreeID, SrcRafters, rayAxises, false);
                }
                else
                {
                    return FromRoofAss.CreateRafters(par.project, tree, roofSur2TreeID, SrcRafters, rayAxises, isSightSurface);
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return null;
            }
        }

        /// <summary>
        /// For every new rafter that can be made current and whose solid computes, this sets the
        /// wall layer of the current view, adds its tessellated pieces to the view, and copies its
        /// subtree into a fresh tree for undo. Returns true even when some IDs fail.
        /// </summary>
        private bool CreateUndoObj(longArrayW newIDs)
        {
            try
            {
                if (newIDs == null)
                    return false;

                // support undo
                UndoNcTreeObj undoObjHelp = new UndoNcTreeObj(this.mProjectTree, Beaver.Undo.eUndoTyp.Place);
                undoObjHelp.text = this.mTextFunction;
                for (int ihelp = 0; ihelp < newIDs.Count; ihelp++)
                {
                    int treeID = newIDs.ItemVal(ihelp);
                    if (this.mProjectTree.NODE_SetAsCurrent(treeID))
                    {
                        mProjectTree.NODE_SetWallLayerNumber(mChildView.currentWallLayer);
                        if (this.mProjectTree.SOLID_Compute(treeID))
                        {
                            NCTreeStructW solidM = new NCTreeStructW(false);
                            // The subtree is copied into a separate tree, so undo keeps its own
                            // copy of the placed node.
                            int treeAnchor = solidM.BOUGH_InsertNode(0, true, this.mProjectTree, treeID);
                            int cnt = this.mProjectTree.SOLID_CollectionCreate(treeID);
                            for (int ii = 0; ii < cnt; ii++)
                            {
                                MBaseObj mbase = MBaseObj.CreateFromSolid(mProjectTree, ii);
                                if (mbase != null)
                                {
                                    this.Mdi.view.AddTesselObj(mbase);
                                    // Only the first solid piece registers the partial tree, so a
                                    // rafter with several pieces is added to undo once.
                                    if (ii == 0)
                                        undoObjHelp.AddPartialTree(solidM, treeAnchor, treeID);
                                }
                            }
                        }
                    }
                }
                if (!undoObjHelp.disposed)
                    this.mMdiParent.AddUndo(undoObjHelp);
                return true;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return false;
            }
        }

        #region Functioncalls - not static or specific!


        /// <summary>
        /// Live preview while the mouse moves. Each step clears boxes and running objects, then
        /// draws the hovered plane; in step 3 it also draws the rafter preview. Nothing is drawn
        /// while dragging or with the right button held.
        /// </summary>
        public override void OnContainerMouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            base.OnContainerMouseMove(sender, e);

            try
            {

                // Typumwandlung benötigt??->nein
                mChildView = (ChildViewBase)sender;
                if (mChildView == null)
                    return;

                if (!mChildView.IsBeingDragged && !mMouseButtonRigth)
                {
                    switch (mStep)
                    {
                        case 1:
                            this.mRefPlane = null;

                            Mdi.view.ClearBoxes();
                            Mdi.view.ClearRunningObjs();
                            if (this.mCurrentTreeID >= 0)
                            {
                                Place_RunningPlane(ref this.mRefPlane);
                            }
                            Mdi.view.RefreshBoxes();
                            break;
                        case 2:

                            this.mRefPlane = null;

                            Mdi.view.ClearBoxes();
                            Mdi.view.ClearRunningObjs();
                            // In step 2 the source surface is not highlighted, matching the click
                            // rule that the target must differ from the source.
                            if (this.mCurrentTreeID >= 0 && this.mCurrentTreeID != mSurfaceID1)
                            {
                                Place_RunningPlane(ref this.mRefPlane);
                            }
                            Mdi.view.RefreshBoxes();
                            break;
                        case 3:

                            this.mRefPlane = null;

                            Mdi.view.ClearBoxes();
                            Mdi.view.ClearRunningObjs();
                            if (this.mCurrentTreeID >= 0)
                            {
                                // Hover already sets the line ID, so Show_RunningRafters can
                                // preview with the node under the cursor before any click.
                                mMirrorAxID = mCurrentTreeID;
                                Place_RunningPlane(ref this.mRefPlane);
                                // Place_RunningPlane leaves mRefPlane null when the hovered node
                                // gives no plane; no rafter preview is drawn then.
                                if (mRefPlane != null)
                                {
                                    this.Show_RunningRafters();
                                }
                            }
                            Mdi.view.RefreshBoxes();
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// A right click decrements mStep and re-enters the previous step. For example, from step 3
        /// it goes to SetStepTwo, which clears the target; from step 1 it goes to 0, which clears
        /// the view and leaves the command. A left click advances the step when the hovered node is
        /// acceptable.
        /// </summary>
        public override void OnContainerClick(object sender, System.EventArgs e)
        {
            // Typumwandlung benötigt??->nein

            mChildView = (ChildViewBase)sender;
            if (mChildView == null)
                return;

            if (!mChildView.IsBeingDragged && this.mMouseButtonRigth)
            {
                // The decrement happens before the switch, so mStep already holds the new step
                // when the SetStepX method runs.
                switch (--mStep)
                {
                    case 0:
                        Mdi.view.ClearBoxes();
                        Mdi.view.ClearRunningObjs();

                        this.Mdi.view.RefreshRunnings();
                        Mdi.view.RefreshBoxes();

                        Mdi.SetOneCommandBack(this.mChildView);
                        break;

                    case 1:
                        SetStepOne();
                        break;

                    case 2:
                        SetStepTwo();
                        break;
                    case 3:
                        SetStepThree();
                        break;

                    case 4:
                        SetStepFour();
                        break;

                }
                return;
            }
            if (mChildView.IsBeingDragged) return;


            switch (mStep)
            {
                case 1:
                    // Step 1 advances only when a plate polygon can be read for the clicked node;
                    // the source rafters are then stored before step two begins.
                    if (mCurrentTreeID < 0) return;
                    mRoofSur1 = Common.TreeCNC.GetPlatePolygon87(Mdi.NcTree, mCurrentTreeID);
                    if (mRoofSur1 != null)
                    {
                        mSurfaceID1 = mCurrentTreeID;
                        StoreRafterArray87();

                        SetStepTwo();
                    }
                    break;
                case 2:
                    // The target must be a different node from the source.
                    if (this.mCurrentTreeID >= 0 && this.mCurrentTreeID != mSurfaceID1)
                    {
                        mSurfaceID2 = mCurrentTreeID;
                        SetStepThree();
                    }
                    break;

                // Step 3: Linie auswaehlen
                case 3:
                    if (this.mCurrentTreeID >= 0)
                    {
                        mMirrorAxID = mCurrentTreeID;
                        SetStepFour();
                    }
                    break;


                // Any left click in step 4 confirms the copy, wherever the cursor is.
                case 4:
                    SetStepFive();
                    break;

                default:
                    break;
            }

        }


        /// <summary>
        /// The step text is shown only when it is not empty, and the hint text for the changeFilter
        /// key is appended to it.
        /// </summary>
        public override void ShowCurrendStatus()
        {
            Mdi.SetStatusBarText_Function(this.mTextFunction);
            string text = this.getStepText(this.mStep);
            string text2 = " " + this.mMdiParent.StrMan.FindStringByKey("changeFilter");
            if (text.Length > 0)
            {
                Mdi.SetStatusBarText_ToDo(text + this.mTextStepExt + text2);
            }
        }

        /// <summary>
        /// The Space key swaps the pick filter between roof triangles only and all roof surfaces
        /// without triangles. It acts only while a sight roof is under the cursor and a filter
        /// exists. The preview is then redrawn with null mouse arguments.
        /// </summary>
        public override void OnContainerKeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            base.OnContainerKeyUp(sender, e);
            try
            {
                if (e.KeyCode != Keys.Space) { return; }
                if (mMdiParent.D3DModelCache.mParameter.mPickFilter == null) return;
                if (!TreeCNC_Roof.IsSightRoofSelected(this.mMdiParent.NcTree, mCurrentTreeID)) return;



                // FindVal returns -1 when triangles are absent, which means the default filter is
                // active and is replaced by the triangle-only one.
                if (mMdiParent.D3DModelCache.mParameter.mPickFilter.FindVal((int)RoofTyp.RfRoofTriangle) == -1)
                {
                    mMdiParent.D3DModelCache.mParameter.mPickFilter = new intCollection();
                    mMdiParent.D3DModelCache.mParameter.mPickFilter.Add((int)RoofTyp.RfRoofTriangle);
                }
                else
                {
                    mMdiParent.D3DModelCache.mParameter.mPickFilter = new intCollection(mMdiParent.mProject.RoofSurfacesCol());
                    mMdiParent.D3DModelCache.mParameter.mPickFilter.Remove((int)RoofTyp.RfRoofTriangle);
                }

                this.OnContainerMouseMove(sender, null);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Builds mRoofEdges from the edge-type nodes below the target surface, so mSurfaceID2 must
        /// be set first. Each edge becomes a ray along its node's X axis, from 0 to its LX
        /// parameter, tagged with its tree ID.
        /// </summary>
        public void InitRoofEdgeList()
        {
            try
            {
                mRoofEdges = new List<EqRay>();

                longArrayW arr = new longArrayW();
                arr.Add((int) RoofTyp.RfRoofEdge);
                arr.Add((int) RoofTyp.RfRoofArist);
                arr.Add((int)RoofTyp.RfRoofSurface);
                arr.Add((int)RoofTyp.RfVerge);
                arr.Add((int)RoofTyp.RfCirclePoly);
                arr.Add((int)RoofTyp.RfCilinderPoly);

                longArrayW lWDestID = mProjectTree.BOUGH_GetTreeIDArray(mSurfaceID2, arr);
                if (lWDestID == null || lWDestID.Count < 1)
                    return;

                for (int i = 0; i < lWDestID.Count; i++)
                {
                    int treeID = lWDestID.ItemVal(i);
                    Matrix43 matrixHlp = new Matrix43(mProjectTree.NODE_GetMatrix(treeID));
                    // The node is made current because GetParameter reads LX from the current
                    // node.
                    mProjectTree.NODE_SetAsCurrent(treeID);
                    double rafterlength = TreeCNC.GetParameter(mProjectTree, "LX");
                    mRoofEdges.Add(new EqRay(true, matrixHlp.MultPointX(0), matrixHlp.MultPointX(0 + rafterlength)));
                    mRoofEdges[mRoofEdges.Count - 1].Tag = treeID;
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Picks the first edge whose ray contains both points within 0.1 and sets both the line ID
        /// and the current tree ID to its tag. If the list is not empty and no ray matches,
        /// mMirrorAxID ends at -1. InitRoofEdgeList must run first.
        /// </summary>
        public void SetMirrorRoofEdgeID(VecXYZ p1, VecXYZ p2)
        {
            foreach (EqRay ray in mRoofEdges)
            {
                if (ray.IsPointOn(p1, 0.1) && ray.IsPointOn(p2, 0.1))
                {
                    mMirrorAxID =
                        this.mCurrentTreeID = (int)ray.Tag;

                    return;
                }
                mMirrorAxID = -1;
            }
        }

        /// <summary>
        /// Sets the source (first is true) or the target surface without mouse picks.
        /// </summary>
        public void SetSurfacePoly(int treeID, bool first)
        {
            if (first)
            {
                mSurfaceID1 = treeID;
                mRoofSur1 = TreeCNC.GetPlatePolygon87(mProjectTree, treeID, false, false);
                // The normal is the cross product of the edges from point 0 to points 1 and 2. For
                // points (0,0,0), (1,0,0) and (0,1,0), for example, it is (0,0,1), so the polygon
                // needs at least three points.
                RoofEdgePointW p1 = mRoofSur1.Item(0), p2 = mRoofSur1.Item(1), p3 = mRoofSur1.Item(2);
                VecXYZ e1 = new VecXYZ((p2.X - p1.X), (p2.Y - p1.Y), (p2.Z - p1.Z));
                VecXYZ e2 = new VecXYZ((p3.X - p1.X), (p3.Y - p1.Y), (p3.Z - p1.Z));
                VecXYZ n = VecXYZ.Cross(e1, e2);
                n.Normalize();
                mRefPlane = new EqPlane(new VecXYZ(p1.X, p1.Y, p1.Z), n);
                this.StoreRafterArray87();
            }
            else
            {
                mSurfaceID2 = treeID;
                mRoofSur2 = TreeCNC.GetPlatePolygon87(mProjectTree, treeID, false, false);
            }
        }


        #endregion
    }
}
