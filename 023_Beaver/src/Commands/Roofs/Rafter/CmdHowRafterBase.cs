/*
 * Builds rafters or beams on a picked reference plane, which is a roof surface, a wall layer or
 * the current build section. SetStep1 starts face picking with a filter of roof surfaces or wall
 * layers. SetSurfacePoly then stores the picked surface id, its polygon and a plane through its
 * first three corners, and Calc_RunningPoint uses that plane to track the cursor.
 * Place_RunningBeams draws preview solids and writes the computed axes into param.mAxisCol. The
 * static PlaceBeams later places tree components along those same axes. The instance PlaceBeams
 * overloads pass the new node ids to CreateUndoObj, which sets node data, computes solids, adds
 * them to the view and records one undo step.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Linq.Expressions;
using BeaverDll;
using BeaverDll.Common;
using BeaverDll.View3D;
using BeaverDll.View3D.XModel;
using BeaverRes;
using Beaver.Undo;
using Beaver.Common;
using DevComponents.DotNetBar;
using Beaver.Common.Roof;

using DoubleEdit;
using MCppLink;
using MCppRoof;

using VecXYZ = BeaverDll.Common.VecXYZ;
using Matrix43 = BeaverDll.Common.Matrix43;
using MBaseObj = BeaverDll.View3D.XModel.MBaseObj;
using SolidTesselObj = BeaverDll.View3D.XModel.SolidTesselObj;
using EqPlane = BeaverDll.Common.EqPlane;
using EqRay = BeaverDll.Common.EqRay;
using NCTreeStructW = MCppLink.NCTreeStructW;

namespace Beaver.Commands.Roofs.Rafter
{
    public class CmdHowRafterBase : CmdHowBase
    {
        #region Variables
        /// <summary>
        /// Holds -1 until SetSurfacePoly stores the picked tree id. PlaceBeams starts its parent
        /// searches for the surface and section from this id.
        /// </summary>
        protected int mSurfaceID = -1;
        /// <summary>
        /// Stays null until SetSurfacePoly runs, and Calc_RunningPoint returns false until then.
        /// </summary>
        protected EqPlane mRefPlane = null;
        /// <summary>
        /// Polygon of the picked surface. PlaceBeams and GetRotationX use its matrix for the roll
        /// angle and for the offsets of non-roof beams.
        /// </summary>
        protected RoofSurface mSurPoly = null;
        /// <summary>
        /// Chooses the step-1 prompt, the pick filter, whether Space does anything, and which
        /// branch of the static PlaceBeams runs.
        /// </summary>
        protected eRefplaneTyp mRefplaneTyp;
        /// <summary>
        /// Refreshed from the tree on every Space toggle in OnContainerKeyUp, and meant to be
        /// passed to Place_RunningBeams as isCurvedSurface.
        /// </summary>
        internal bool mIsCurvedSurface = false;
        #endregion Variables

        #region constructors
        /// <summary>
        /// Sets the step-1 prompt only when an MDI parent exists. Roof and wall layer each have
        /// their own key, and every other reference type falls back to the third key.
        /// </summary>
        internal CmdHowRafterBase(CmdMdiBase parentCmd, eRefplaneTyp surTyp) : base(parentCmd) {
            mRefplaneTyp = surTyp;
            mTextFunction = "unbekannt (CmdHowRafterBase)";
            if (mMdiParent != null) {
                switch (mRefplaneTyp) {
                    case eRefplaneTyp.roof: this.mTextStep1 = mStrMan.FindStringByKey("Dachfl-Sel"); break;
                    case eRefplaneTyp.wallLayer: this.mTextStep1 = mStrMan.FindStringByKey("Wandschicht-Sel"); break;
                    default: this.mTextStep1 = mStrMan.FindStringByKey("BundS-Sel"); break;
                }
            }
        }
        #endregion constructors

        /// <summary>
        /// Creates the command with no tree, string manager or model. With the flag set, SetStep1
        /// returns at once, so no picking state is touched.
        /// </summary>
        public CmdHowRafterBase(bool isCalledFromNemetschek) : base((NCTreeStructW)null, isCalledFromNemetschek, (StringManager)null, (D3DSolidModel)null) {}

        #region get-methodes
        /// <summary>
        /// True when the picked surface node carries machine number 80469. This is the value that
        /// the Space toggle adds to or removes from the pick filter, and PlaceBeams takes it as its
        /// sightRafter switch.
        /// </summary>
        protected bool SightRoofSelected {
            get {
                if (mProjectTree.NODE_GetMachineNumber(mSurfaceID) == 80469) {
                    return true;
                }
                return false;
            }
        }
        #endregion get-methodes

        /// <summary>
        /// Puts the command back into face picking. It disables zoom-up, clears boxes and running
        /// objects, sets step 1 and shows the status before installing the pick filter. Any
        /// exception is logged and not rethrown.
        /// </summary>
        protected virtual void SetStep1() {
            try {
                if (IsCalledFromNemetschek == true) {
                    return;
                }
                mZoomUpAllowed = false;
                mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.face;

                // Removing both the boxes and the running objects, then refreshing, makes sure no
                // preview from an earlier pass stays on screen.
                mMdiParent.view.ClearBoxes();
                mMdiParent.view.ClearRunningObjs();
                mMdiParent.view.RefreshBoxes();

                mStep = 1;

                ShowCurrendStatus();

                // Clears Model's filters first, so a reference type other than roof or wall layer
                // gets no filter from the switch below.
                Model.mParameter.mPickFilter = null;
                Model.mParameter.mUnPickFilter = null;
                switch (mRefplaneTyp) {
                    case eRefplaneTyp.roof:
                        this.mMdiParent.D3DModelCache.mParameter.mPickFilter = new intCollection(this.mMdiParent.mProject.RoofSurfacesCol());
                        // Drops 80469 from the roof list, so those surfaces cannot be picked until
                        // Space swaps the filter.
                        mMdiParent.D3DModelCache.mParameter.mPickFilter.Remove(80469);
                        Beaver.Common.Roof.TreeCNC_Roof.ShowSurfaces(this.mMdiParent, false);
                        break;
                    case eRefplaneTyp.wallLayer: this.mMdiParent.D3DModelCache.mParameter.mPickFilter = new intCollection(this.mMdiParent.mProject.WallLayersCol(false)); break;
                }
            }
            catch (Exception err) {
                Globals.AddError(err);
            }
        }

        #region Events
        /// <summary>
        /// The status line combines the step text, mTextStepExt and, for roofs only, the
        /// change-filter hint, because only roofs react to Space. When the step text is empty, the
        /// to-do bar is left unchanged.
        /// </summary>
        public override void ShowCurrendStatus() {
            mMdiParent.SetStatusBarText_Function(mTextFunction);
            string strS1 = getStepText(mStep);
            string strT1 = "";
            if (mRefplaneTyp == eRefplaneTyp.roof) {
                strT1 = " " + mMdiParent.StrMan.FindStringByKey("changeFilter"); //ändern des Filters...
            }
            if (strS1.Length > 0){ mMdiParent.SetStatusBarText_ToDo(strS1 + mTextStepExt + strT1); }
        }

        /// <summary>
        /// Space on a roof swaps the pick filter between two states. For example, a filter of all
        /// roof surfaces without 80469 has FindVal(80469) == -1, so it becomes {80469}. Pressing
        /// Space again rebuilds the roof list and removes 80469 from it. Each guard leaves the
        /// handler silently, and errors are logged.
        /// </summary>
        public override void OnContainerKeyUp(object sender, System.Windows.Forms.KeyEventArgs e) {
            base.OnContainerKeyUp(sender, e);
            try {
                if (mRefplaneTyp != eRefplaneTyp.roof) return;
                if (e.KeyCode != System.Windows.Forms.Keys.Space) return;
                if (this.mMdiParent.D3DModelCache.mParameter.mPickFilter == null) return;
                if (TreeCNC_Roof.IsSightRoofSelected(mMdiParent.NcTree, mCurrentTreeID) == false) return;

                // Read before the swap, so the curved flag follows the tree item that is current
                // when Space is pressed.
                mIsCurvedSurface = TreeCNC_Roof.IsCurvedSurfaceSelected(mMdiParent.NcTree, mCurrentTreeID);
                if (this.mMdiParent.D3DModelCache.mParameter.mPickFilter.FindVal(80469) == -1) {
                    this.mMdiParent.D3DModelCache.mParameter.mPickFilter = new BeaverDll.Common.intCollection();
                    this.mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(80469);
                }
                else {
                    this.mMdiParent.D3DModelCache.mParameter.mPickFilter = new BeaverDll.Common.intCollection(mMdiParent.mProject.RoofSurfacesCol());
                    this.mMdiParent.D3DModelCache.mParameter.mPickFilter.Remove(80469);
                }
                // Passes null event args to re-run the cursor preview under the new filter, so
                // OnContainerMouseMove must accept null.
                this.OnContainerMouseMove(sender, null);
            }
            catch (Exception err) {
                Globals.AddError(err);
            }
        }
        #endregion Events

        #region running objects
        /// <summary>
        /// Marks the cursor point in blue and the plane point in red, joined by an arrow. A failure
        /// is logged and skipped.
        /// </summary>
        protected void Place_RunningPoint(BeaverDll.Common.VecXYZ WP, BeaverDll.Common.VecXYZ OP) {
            try {
                // Arrow
                AddRuningCursorObj(WP, System.Drawing.Color.Blue);
                AddRuningCursorObj(OP, System.Drawing.Color.Red);
                this.AddRunningArrowObj(WP, OP);
            }
            catch (System.Exception err) {
                Globals.AddError(err);
            }
        }

        /// <summary>
        /// Projects the cursor onto mRefPlane along the plane's own normal. It returns false while
        /// no plane is set or when an exception is logged.
        /// </summary>
        protected virtual bool Calc_RunningPoint(ref BeaverDll.Common.VecXYZ WP, ref BeaverDll.Common.VecXYZ PointOnPlane) {
            try {
                if (mRefPlane == null) { return false; }
                return base.Get_RunningCursorPointsOnPlane(mRefPlane, mRefPlane.N, ref WP, ref PointOnPlane);
            }
            catch (System.Exception err) {
                Globals.AddError(err);
                return false;
            }
        }
        #endregion running objects

        /// <summary>
        /// Reads the polygon with the default arguments of GetPlatePolygon87, whereas
        /// SetSurfacePoly passes false, false.
        /// </summary>
        protected RoofSurface GetPlatePolygon(int treeID) {
            return Beaver.Common.TreeCNC.GetPlatePolygon87(mMdiParent.NcTree, treeID);
        }

        #region methods

        /// <summary>
        /// Builds preview solids only, into model.boxCollection, and never touches the tree. It
        /// also writes param.mAxisCol, which the static PlaceBeams later iterates, so the preview
        /// has to run before placing.
        /// </summary>
        public static void Place_RunningBeams(D3DSolidModel model, FieldSeperateParam param, RoofSurface surPoly2D, bool isCurvedSurface) {
            try {
                // Swaps the range in the caller's param so that start is not greater than end. For
                // example, 300 and 100 become 100 and 300.
                if (param.mStartPosCM > param.mEndPosCM) {
                    double zstart = param.mStartPosCM;
                    param.mStartPosCM =  param.mEndPosCM;
                    param.mEndPosCM = zstart;
                }

                MBaseObj sobj = null;
                // Sizes are given in centimetres and scaled by 0.01 here, so a width of 12 becomes
                // 0.12.
                double dWidth = param.mBeamWidth * 0.01;
                double dHeight = param.mBeamHeight * 0.01;

                // Shifts each solid by half its height along its local z before positioning it.
                // For example, a height of 24 cm gives a shift of -0.12.
                Matrix43 mCenter = Matrix43.Translation(0,0, -0.5*dHeight);
                Matrix43 mWorld = new BeaverDll.Common.Matrix43(surPoly2D.matrix43W, 0.01);
                Matrix43 mInvWorld = Matrix43.Invert(mWorld);
                param.mAxisCol = surPoly2D.ComputeRafterAxis(param, isCurvedSurface);
                foreach (EqRay oneRafter in param.mAxisCol) {

                    Matrix43 mRafter = null;
                    // For right_angeled, both axis points are mapped into surface-local
                    // coordinates, the frame is built there, and mWorld carries it back, so the
                    // frame is built in the surface's coordinates. The other orientations build
                    // the frame directly from the world points.
                    if (param.mBeamOrientation == eBeamOrientation.right_angeled){
                        VecXYZ iP1 = mInvWorld.MultPoint(oneRafter.Org * 0.01);
                        VecXYZ iP2 = mInvWorld.MultPoint(oneRafter.NewP2 * 0.01);
                        mRafter = mCenter * Matrix43.FromTwoPoints(iP1, iP2) * mWorld;
                    }
                    else {
                        mRafter = mCenter * Matrix43.FromTwoPoints(oneRafter.Org * 0.01, oneRafter.NewP2 * 0.01);
                    }

                    // The length comes from the axis direction vector, so a 450 cm direction gives
                    // 4.5.
                    double dLength = oneRafter.Dir.Length() * 0.01;
                    // Without a template a plain box of width and height is made. Otherwise the
                    // template component is used and stretched to dLength.
                    if (param.mTemplateComponent == null) {
                        sobj = SolidTesselObj.CreateSelectionSolid(mRafter, dLength, dWidth, dHeight);
                    }
                    else {
                        sobj = SolidTesselObj.CreateSelectionSolid(mRafter, param.mTemplateComponent, dLength);
                    }
                    if (sobj != null) {
                        // Empty box type and material 0 mark the object as a selection preview. A
                        // null solid is skipped without error.
                        sobj.mBoxTyp = eBoxTypes.Empty;
                        sobj.mMaterialItem = 0;
                        model.boxCollection.Add(sobj);
                    }
                }
            }
            catch (System.Exception err) {
                Globals.AddError(err);
            }
        }

        /// <summary>
        /// Returns 0 unless a surface is given and the orientation is right_angeled. Otherwise it
        /// takes the surface z axis into world space and crosses it with the rafter direction,
        /// which gives a sideways vector. It shifts NewP2 by 100 units against that vector and uses
        /// the negated X rotation of the three points as the roll for NODE_PlaceComponent. On an
        /// exception the value already held is returned.
        /// </summary>
        protected static double GetRotationX(EqRay r, FieldSeperateParam param, RoofSurface SurPoly) {
            double rotX = 0;
            try {
                if (SurPoly != null && param.mBeamOrientation == eBeamOrientation.right_angeled) {
                    Matrix43 mSurPoly = new Matrix43(SurPoly.matrix43W);
                    // Install Z-Axis in SurPoly Coordinates System to check distance from OriginPoint to PlanPoint
                    VecXYZ baseV = mSurPoly.MultNormalNotNormalize(new VecXYZ(0, 0, 1));
                    VecXYZ cross = VecXYZ.Cross(VecXYZ.Normalize(r.Dir), baseV);

                    VecXYZ p2 = r.NewP2 - (cross * 100);
                    VecXYZ res = VecXYZ.CalcRotations(r.Org, r.NewP2, p2, false);
                    rotX = -res.X;
                }
            }
            catch (System.Exception err) {
                Globals.AddError(err);
            }
            return rotX;
        }

        /// <summary>
        /// An empty material name lets the called overloads pick the material.
        /// </summary>
        protected bool PlaceBeams(FieldSeperateParam param, string name) {
            return PlaceBeams(param, name, "");
        }
        /// <summary>
        /// Passes machine -1 so that the static PlaceBeams picks the default machine from the sight
        /// flag, then records the result through CreateUndoObj.
        /// </summary>
        protected bool PlaceBeams(FieldSeperateParam param, string name, string matName) {
            int machine = -1;
            longArrayW newIDs = PlaceBeams(this.mMdiParent, mMdiParent.NcTree, this.mRefplaneTyp, mSurfaceID, mSurPoly, param, ref machine, name, mStrMan, SightRoofSelected, ref matName);
            return CreateUndoObj(mMdiParent.NcTree, newIDs, machine, matName);
        }
        /// <summary>
        /// Keeps a caller-given machine number. A negative value is still replaced by the default.
        /// </summary>
        protected bool PlaceBeams(FieldSeperateParam param, string name, string matName, int machine) {
            longArrayW newIDs = PlaceBeams(this.mMdiParent, mMdiParent.NcTree, this.mRefplaneTyp, mSurfaceID, mSurPoly, param, ref machine, name, mStrMan, SightRoofSelected, ref matName);
            return CreateUndoObj(mMdiParent.NcTree, newIDs, machine, matName);
        }

        /// <summary>
        /// Places beams without an MDI parent, with sightRafter set to false and no undo step. It
        /// uses the passed surface polygon together with mSurfaceID and discards the returned ids.
        /// </summary>
        public void PlaceBeams(FieldSeperateParam param, string name, string matName, int machine, NCTreeStructW tree, RoofSurface surP) {
            PlaceBeams((MDIParent)null, tree, this.mRefplaneTyp, mSurfaceID, surP, param, ref machine, name, mStrMan, false, ref matName);
        }
        /// <summary>
        /// Finds the section to place into, then places one component per axis in param.mAxisCol.
        /// It returns the ids placed, an empty array when the RAFTER component cannot be selected,
        /// and null after a logged exception. For a roof the surface is the 80004 parent and the
        /// section comes from GoToSightRafters or GoToRafters. For a wall layer it is the parent in
        /// 40000 to 40009. Otherwise it is the current build section, or 0 without a parent.
        /// </summary>
        public static longArrayW PlaceBeams(MDIParent parent, NCTreeStructW tree, eRefplaneTyp RefplaneTyp, int SurfaceID, RoofSurface SurPoly, FieldSeperateParam param, ref int machine, string name, BeaverRes.StringManager strMan, bool sightRafter, ref string matName) {
            try {
                longArrayW newIDs = new longArrayW();
                int iSectionID = -1;
                int iSurfaceID = -1;
                switch (RefplaneTyp) {
                    case eRefplaneTyp.roof:
                        iSurfaceID = tree.NODE_FindParent(SurfaceID, 80004, 80004);
                        if (sightRafter) {
                            iSectionID = ProjectData.GoToSightRafters(tree, iSurfaceID);
                        }
                        else {
                            iSectionID = ProjectData.GoToRafters(tree, iSurfaceID);
                        }
                        break;
                    case eRefplaneTyp.wallLayer: iSectionID = tree.NODE_FindParent(SurfaceID, 40000, 40009); break;
                    default:
                        if (parent == null) iSectionID = 0;
                        else iSectionID = parent.project.CurrentBuildSectionID;
                        break;
                }

                if (tree.NODE_SelectComponent("RAFTER") == false) return newIDs;
                // Only a negative machine is replaced: 10031 for sight rafters and 10006
                // otherwise.
                if (machine < 0) {
                    if (sightRafter) { machine = 10031; }
                    else machine = 10006;
                }
                if (RefplaneTyp == eRefplaneTyp.roof) {
                    RoofStructureW roofStruct = new RoofStructureW(tree);
                    // In the roof branch the caller's material name is reset. It comes from the
                    // surface attribute, or else from the defaults for the machine, and flows back
                    // through ref to CreateUndoObj.
                    matName = "";
                    // The material attributes are read from the current node, so the surface must
                    // be made current first.
                    tree.NODE_SetCurrent(iSurfaceID);

                    SolidObjMaterialW mat = null;
                    if (sightRafter) {
                        AttributeW att = tree.NODE_AttribGet(RoofCreaseW.SSightRafterMaterial());
                        if (att != null && att.cVal != null) {
                            matName = att.cVal;
                        }
                    }
                    else {
                        AttributeW att = tree.NODE_AttribGet(RoofCreaseW.SRafterMaterial());
                        if (att != null && att.cVal != null) {
                            matName = att.cVal;
                        }
                    }

                    // With a parent, the project's material definitions and shared standard
                    // materials are used. Without one, fresh MaterialDefaults and the tree's own
                    // material factory serve instead.
                    if (parent != null) {
                        if (matName == String.Empty) {
                            matName = parent.mProject.MatDefs.GetMatStringByMachine(machine);
                        }
                        mat = parent.comData.mStandardMaterials.StandardMaterialCreateFrom(matName, "Standard");
                    }
                    else {
                        MaterialDefaults defaults = new MaterialDefaults();
                        if (matName == String.Empty) {
                            matName = defaults.GetMatStringByMachine(machine);
                        }
                        mat = tree.StandardMaterialCreateFrom(matName, "Standard");
                    }

                    // The parentless path may pass no string manager, and the localized rafter
                    // name needs one.
                    if (strMan == null) { strMan = new StringManager(); }
                    string strRafter;
                    if (sightRafter) {
                        strRafter = strMan.FindStringByKey("Timber_Sight_Rafter");

                    }
                    else {
                        strRafter = strMan.FindStringByKey("Sparren");
                    }

                    int iID;
                    // The section and the RAFTER component are selected again for every axis
                    // because placing changes the current node. An axis that fails is skipped and
                    // the loop continues.
                    foreach (EqRay oneRafter in param.mAxisCol) {
                        if (tree.NODE_SetAsCurrent(iSectionID) == false) continue;
                        if (tree.NODE_SelectComponent("RAFTER") == false) continue;
                        tree.SetPlacingTyp(false);
                        iID = tree.NODE_PlaceComponent(strRafter, oneRafter.Org.convertW(), oneRafter.NewP2.convertW(), GetRotationX(oneRafter, param, SurPoly), param.mBeamWidth, param.mBeamHeight);
                        if (iID == -1) continue;

                        tree.NODE_SetAsCurrent(iID);
                        tree.NODE_SetMachineNumber(machine);
                        tree.NODE_SetMaterial(mat);
                        newIDs.Add(iID);

                        // Cuts are applied only to rafters without an 80127 ancestor, and only
                        // when the surface's 80414 sub-surface array exists and is empty.
                        if (tree.NODE_FindParent(iID, 80127, 80127) <= 0) {
                            iSurfaceID = tree.NODE_FindParent(iID, 80004, 80004);
                            longArrayW surfaceIDs = tree.BOUGH_GetTreeIDArray(iSurfaceID, 80414, 80414); // SubSurface by roof surface
                            if (surfaceIDs != null && surfaceIDs.Count <= 0) {
                                int iTyp = -1;
                                // Maps the orientation to a place type: right_angled_slope gives
                                // 0, vertikal_full_cut gives 1, vertikal_not_cut gives 2 and
                                // anything else gives -1. The move cut runs for 1 and 2, the along
                                // cut only for 1, and placeType is stored for 0 to 2.
                                if (param.mBeamOrientation == eBeamOrientation.right_angled_slope) { iTyp = 0; }
                                else if (param.mBeamOrientation == eBeamOrientation.vertikal_full_cut) { iTyp = 1; }
                                else if (param.mBeamOrientation == eBeamOrientation.vertikal_not_cut) { iTyp = 2; }

                                if (iTyp != 0 && iTyp != -1) {
                                    RafterOffsetSupportHight offCompute = new RafterOffsetSupportHight(tree);
                                    offCompute.ComputeMoveRafterCut(tree, iID);
                                    if (iTyp == 1) {
                                        offCompute.SetAlongCutToRafter(tree, iID);
                                    }
                                }
                                if (sightRafter) {
                                    roofStruct.CutSightRafter(iID);
                                }
                                else {
                                    roofStruct.CutRafter(iID);
                                }
                                // The rafter is made current again after cutting so that the
                                // attribute lands on it.
                                tree.NODE_SetAsCurrent(iID);
                                if (iTyp == 1 || iTyp == 2 || iTyp == 0) {
                                    tree.NODE_AttribSet("placeType", iTyp.ToString(),false);
                                }
                            }
                        }
                    }
                    // Head profiles, overhang cuts, eaves cladding and planning are applied once
                    // for the whole surface after the loop. The surface is looked up again from
                    // SurfaceID because iSurfaceID may have been reassigned inside the loop.
                    if (sightRafter == false) {
                        int iSurface = tree.NODE_FindParent(SurfaceID, 80004);
                        // setze Kopfprofil bei Sparren
                        Structure.PlaceHeadProfileToRafters(tree, iSurface);
                        Structure.PlaceRafterOverhangInsideCut(tree, iSurface);
                        //Traufverkleidung inklusive Unterdach setzen
                        Structure.PlaceEavesCladdingToRafters(tree, iSurface);
                        Structure.PlacePlanningToRafters(tree, iSurface, strMan);
                    }
                }
                else {
                    // Non-roof placement selects the profile source by dimension type and
                    // overrides the machine: steel gives 10201, beam gives 10212 and plate gives
                    // 10219.
                    if (param.mCompoDimType == eComponentDimType.steel) { // by steel
                        tree.NODE_SelectSteel(param.mCompoDimTypeName);
                        machine = 10201;
                    }
                    else if (param.mCompoDimType == eComponentDimType.beam) { // by Joist
                        tree.NODE_SelectJoist(param.mCompoDimTypeName);
                        machine = 10212;
                    }
                    else if (param.mCompoDimType == eComponentDimType.plate) { // by sheet
                        tree.NODE_SelectSheet(param.mCompoDimTypeName);
                        machine = 10219;
                    }
                    // undefined, end_block, polygon, Joinery, labscreen and block are no eComponentDimType members:
                    // they stand as (eComponentDimType)(-1), which no type selection gives.
                    else if (param.mCompoDimType != (eComponentDimType)(-1)) { // by file/component ( undefined = ''equal') , so do not call...
                        if (tree.NODE_SelectComponent(param.mCompoDimTypeName) && param.mCompoDimType != (eComponentDimType)(-1)) {
                            if (param.mCompoDimType != (eComponentDimType)(-1)){
                                if (param.mCompoDimType != eComponentDimType.logCabinR) {
                                    // GZ is set 0.1 above QZ, so an mQuill of 2 gives a GZ of 2.1.
                                    tree.NODE_ComponentSetParameter("QZ", param.mQuill);
                                    tree.NODE_ComponentSetParameter("GZ", param.mQuill + 0.1);
                                    tree.NODE_ComponentSetParameter("FB", param.mChamber);
                                }
                                else {
                                    tree.NODE_ComponentSetParameter("RS", 3d);
                                }
                            }
                            else {
                                tree.NODE_ComponentSetParameter("FB", param.mChamber);
                            }
                        }
                    }
                    // The default offset is half the beam height down the surface's local z,
                    // carried into world space. For example, a height of 20 gives local (0, 0,
                    // -10).
                    VecXYZ vDelta = new VecXYZ(0, 0, 0);
                    vDelta =  new Matrix43(SurPoly.matrix43W).MultNormalNotNormalize(new VecXYZ(0, 0, -0.5*param.mBeamHeight));
                    // For these types the offset becomes half the width sideways, perpendicular to
                    // the first axis in surface coordinates, plus the full height down. For
                    // example, a local direction of (1, 0) with width 12 gives vNorm (6, 0) and a
                    // local offset of (0, -6, -height). This needs at least one axis in mAxisCol.
                    if (param.mCompoDimType == (eComponentDimType)(-1) || param.mCompoDimType == (eComponentDimType)(-1) || param.mCompoDimType == (eComponentDimType)(-1) || param.mCompoDimType == (eComponentDimType)(-1) || param.mCompoDimType == eComponentDimType.logCabinR || param.mCompoDimType == (eComponentDimType)(-1)) {
                        VecXYZ vRand = SurPoly.mMatrixInv.MultPoint(param.mAxisCol[0].Org);
                        VecXYZ vNorm = SurPoly.mMatrixInv.MultPoint(param.mAxisCol[0].NewP2) - vRand;
                        vNorm.Normalize();
                        vNorm *= (0.5 * param.mBeamWidth);
                        vDelta =  new Matrix43(SurPoly.matrix43W).MultNormalNotNormalize(new VecXYZ(vNorm.Y, -vNorm.X, -param.mBeamHeight));
                    }

                    foreach (EqRay oneRafter in param.mAxisCol) {
                        tree.SetPlacingTyp(false);
                        if (tree.NODE_SetAsCurrent(iSectionID) == false) continue;
                        XYZW p1 = oneRafter.Org.convertW(); ;
                        XYZW p2 = oneRafter.NewP2.convertW(); ;
                        if (param.mCompoDimType != (eComponentDimType)(-1)) {
                            p1 = new XYZW(p1.GetX() + vDelta.X, p1.GetY() + vDelta.Y, p1.GetZ() + vDelta.Z);
                            p2 = new XYZW(p2.GetX() + vDelta.X, p2.GetY() + vDelta.Y, p2.GetZ() + vDelta.Z);
                        }

                        // Uses the caller's component name rather than the localized rafter name
                        // used for roofs.
                        int iID = tree.NODE_PlaceComponent(name, p1, p2, GetRotationX(oneRafter, param, SurPoly), param.mBeamWidth, param.mBeamHeight);
                        if (iID > 0) {
                            newIDs.Add(iID);
                        }

                        // Trims both ends with planes through the unshifted axis end points: the
                        // start uses the component's world +x and the end uses -x.
                        Matrix43 mComp = new Matrix43(tree.NODE_GetMatrix(iID));
                        VecXYZ n1 = mComp.MultNormalNotNormalize(new VecXYZ(1, 0, 0));
                        VecXYZ n2 = mComp.MultNormalNotNormalize(new VecXYZ(-1, 0, 0));

                        TreeCNC treeCnc = new TreeCNC(tree);
                        int iSkipedTrimpIDs = 0;
                        treeCnc.TrimComponent(iID, new EqPlane(oneRafter.Org, n1), new EqPlane(oneRafter.Org, n1), null, true, 0, out iSkipedTrimpIDs);
                        treeCnc.TrimComponent(iID, new EqPlane(oneRafter.NewP2, n2), new EqPlane(oneRafter.NewP2, n2), null, true, 0, out iSkipedTrimpIDs);
                    }
                }
                return newIDs;
            }
            catch (System.Exception err) {
                Globals.AddError(err);
                return null;
            }
        }

        /// <summary>
        /// Finishes a placement. It returns false for no ids or a null tree, and true otherwise,
        /// even when some ids are skipped. For each id that can be made current it sets the
        /// material, the wall layer of mChildView and the machine, computes the solid, and adds its
        /// tesselated objects to the view. It then recomputes and redraws connected solids and
        /// registers one undo object unless that object was disposed.
        /// </summary>
        private bool CreateUndoObj(NCTreeStructW tree, longArrayW newIDs, int machine, string matName) {
            try {
                if (newIDs.Count < 1 || tree == null) { return false; }
                // An empty name falls back to the project default for the machine number.
                if (matName.Length < 1) { matName = mMdiParent.project.MatDefs.GetMatStringByMachine(machine); }

                SolidObjMaterialW mat = mMdiParent.comData.mStandardMaterials.StandardMaterialCreateFrom(matName, "Standard");
                bool vldOK;
                UndoNcTreeObj uObj = new UndoNcTreeObj(tree, eUndoTyp.Place);
                uObj.text = this.mTextFunction;
                int vldCount, solidID;
                for (int i = 0; i < newIDs.Count; i++) {
                    int id = newIDs.ItemVal(i);
                    vldOK = tree.NODE_SetAsCurrent(id);
                    if (vldOK == false) { continue; }
                    if (mat != null) {
                        tree.NODE_SetMaterial(mat);
                    }
                    tree.NODE_SetWallLayerNumber(mChildView.currentWallLayer);
                    // 10006 is not written again. For roofs the static PlaceBeams has already
                    // written the machine on each node.
                    if (machine != 10006) {
                        tree.NODE_SetMachineNumber(machine);
                    }

                    vldOK = tree.SOLID_Compute(id);
                    if (vldOK == true) {
                        // Copies the node into a separate tree so that the undo object can restore
                        // it. The copy is attached once per id, only when the first solid object
                        // is created.
                        NCTreeStructW uTree = new NCTreeStructW(false);
                        int uRoot = uTree.BOUGH_InsertNode(0, true, tree, id);
                        // update solids
                        vldCount = tree.SOLID_CollectionCreate(id);
                        for (int jj = 0; jj < vldCount; jj++) {
                            MBaseObj mBaseObj = BeaverDll.View3D.XModel.MBaseObj.CreateFromSolid(tree, jj);
                            if (mBaseObj == null) { continue; }
                            Mdi.view.AddTesselObj(mBaseObj);
                            if (jj == 0) { uObj.AddPartialTree(uTree, uRoot, id); }
                        }

                        // update related solids (plates)
                        longArrayW connSolidIDs = tree.BOUGH_GetConnectedIDs(id, false);
                        if (connSolidIDs != null) {
                            for (int j = 0; j < connSolidIDs.Count; j++) {
                                solidID = connSolidIDs.ItemVal(j);
                                tree.SOLID_Compute(solidID);
                                vldCount = tree.SOLID_CollectionCreate(solidID);
                                mMdiParent.view.AddTesselObj(BeaverDll.View3D.XModel.MBaseObj.CreateFromSolid(tree, 0));
                                mMdiParent.view.AddTesselObj(BeaverDll.View3D.XModel.MBaseObj.CreateFromSolid(tree, 1));
                            }
                        }
                    }
                }
                if (uObj.disposed == false) {
                    mMdiParent.AddUndo(uObj);
                }
                return true;
            }
            catch (System.Exception err) {
                Globals.AddError(err);
                return false;
            }
        }

        /// <summary>
        /// convert axis (global) to axis of Sparren (wall) if slope is set
        /// the slope depend on first and second refAxis (the length between first and second axis
        /// the result could me with negative and positive axis for the first and second position.
        /// with this method should we rotate it for to get again negative and positive positions.
        /// </summary>
        protected void GetFieldPointsOnRefline(FieldSeperateParam Para, ref VecXYZ p1, ref VecXYZ p2) {
            // Runs only when |mAngleZ| > 0.01, measured in radians as Math.Sin expects. Each
            // point, with z dropped, is intersected along (sin a, cos a, 0) with the x-axis ray.
            // For example, with a = π/4 the point (0, 2) moves to (-2, 0, 0).
            if (Math.Abs(Para.mAngleZ) > 0.01) {
                // init the rotation
                EqRay uAxis = new EqRay(true, 0, 0, 0, 1, 0, 0);
                // init the rotateAxis by using angle-Z into Sinus and Cosinus vector A,B
                VecXYZ rotAxis = new VecXYZ(Math.Sin(Para.mAngleZ), Math.Cos(Para.mAngleZ), 0);

                // create the rotation-Rays by using the OrginPoints A,B and the direction-vector
                EqRay rayP1 = new EqRay(false, new VecXYZ(p1.X, p1.Y, 0), rotAxis);
                EqRay rayP2 = new EqRay (false, new VecXYZ(p2.X, p2.Y, 0), rotAxis);
                VecXYZ rotP1 = EqRay.InterSectionTwoRays(uAxis, rayP1);
                VecXYZ rotP2 = EqRay.InterSectionTwoRays(uAxis, rayP2);

                p1 = rotP1;
                p2 = rotP2;
            }
        }

        /// <summary>
        /// Stores the picked id and polygon and builds mRefPlane through corner 0, with normal
        /// (e1→e2) × (e1→e3) normalized. It needs at least three corners that are not collinear,
        /// and the corner order decides which side the normal points to.
        /// </summary>
        public void SetSurfacePoly(NCTreeStructW tree, int treeID) {
            mSurfaceID = treeID;
            mSurPoly = Beaver.Common.TreeCNC.GetPlatePolygon87(tree, treeID, false, false);

            RoofEdgePointW e1 = mSurPoly.Item(0);
            RoofEdgePointW e2 = mSurPoly.Item(1);
            RoofEdgePointW e3 = mSurPoly.Item(2);

            BeaverDll.Common.VecXYZ v1 = new BeaverDll.Common.VecXYZ(e2.X - e1.X, e2.Y - e1.Y, e2.Z - e1.Z);
            BeaverDll.Common.VecXYZ v2 = new BeaverDll.Common.VecXYZ(e3.X - e1.X, e3.Y - e1.Y, e3.Z - e1.Z);

            BeaverDll.Common.VecXYZ N = BeaverDll.Common.VecXYZ.Cross(v1, v2);
            N.Normalize();
            mRefPlane = new BeaverDll.Common.EqPlane(new BeaverDll.Common.VecXYZ(e1.X, e1.Y, e1.Z), N);
        }

        /// <summary>
        /// Id stored by SetSurfacePoly, or -1 before it runs.
        /// </summary>
        public int SurfaceID {
            get { return mSurfaceID; }
        }

        /// <summary>
        /// Polygon from SetSurfacePoly, or null before it runs.
        /// </summary>
        public RoofSurface SurPoly {
            get { return mSurPoly; }
        }
        #endregion methods
    }
}
