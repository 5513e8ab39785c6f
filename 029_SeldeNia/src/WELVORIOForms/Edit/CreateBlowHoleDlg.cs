/*
 * Places a round blow hole plate in a wall layer, either from a clicked point and plane or by
 * editing an existing hole whose settings live in its "Hole" attribute. Both constructors set the
 * wall, layer, reference plane and place point. The Load handler then fills the controls and
 * summer rays and clears mIsOnLoad. After that, every field leave or radio change rebuilds a
 * preview copy of the wall in mBuffer through CoordinatePreview. On OK the values are stored as
 * defaults and mBuffer replaces the wall in the main tree, with an undo entry. GetHoleString
 * writes the semicolon-separated attribute in the same field order that
 * SetPlugControlsWithAttribut reads back.
 */
using VelveRix;
using BeaverDll;
using BeaverDll.Common;
using SeldeNia.CommonHRB;
using MCppLink;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace SeldeNia.HRBForms.Edit
{
    /// <summary>
    /// Preview dialog on HrbComponentsPreviewBaseDlg. The EndOK hook commits mBuffer, so
    /// CoordinatePreview must have built the buffer at least once before OK is pressed.
    /// </summary>
    public class CreateBlowHoleDlg : HrbComponentsPreviewBaseDlg
    {
        /// <summary>
        /// Constructor for executing the dialog
        /// </summary>
        /// <param name="wallID">The clicked wall</param>
        /// <param name="wallLayerID">The clicked outwall or innerwall layer</param>
        /// <param name="refPlane">A temporary plane for the snap point</param>
        /// <param name="placePoint">The clicked position in model coords</param>
        /// <param name="wallMatrix">The matrix of the wall</param>
        /// <param name="caption">The dialog caption</param>
        internal CreateBlowHoleDlg(Plugin plug, int wallID, int wallLayerID, EqPlane refPlane, VecXYZ placePoint, Matrix43 wallMatrix, string caption)
            : base(plug)
        {
            InitializeComponent();

            this.Text = caption;

            //initialise variables
            mWallID = wallID;
            mWallLayerID = wallLayerID;
            // Multiplies the clicked plane by 100 and then moves its point back by one normal
            // length. The preview cursor later scales points by 0.01, the inverse of this factor.
            // SetPlugControlsWithAttribut applies the same one-normal shift for edited holes.
            mRefPlane = refPlane * 100;
            mRefPlane.P -= mRefPlane.N;

            mPlacePoint = placePoint;
            mWallMatrix = wallMatrix;

            // The layer number is written into the hole attribute. On edit,
            // SetPlugControlsWithAttribut uses it as a 1-based index to find the layer id again.
            mWallLayerNumber = mPlugInHRB.Raltalia.getNCTreeStruct.NODE_GetWallLayerNumber(wallLayerID);

            //Check if we have an inside or an outside blow hole
            FormularCut resalt = new FormularCut(mPlugInHRB.Raltalia.getNCTreeStruct, wallID, ePageTypes.axis);
            EqRay raltaliaRay = resalt.GetAxis();
            // Horizontal perpendicular of the wall axis. For an axis direction (1,0,0) this is
            // (0,1,0): a clicked plane normal of (0,1,0) gives distance 0 and an inside hole,
            // while a normal of (0,-1,0) gives distance 2 and an outside hole.
            VecXYZ outNorm = new VecXYZ(-raltaliaRay.Dir.Y, raltaliaRay.Dir.X, 0);
            outNorm.Normalize();
            VecXYZ checkVector = VecXYZ.Normalize(refPlane.N);
            if (outNorm.GetDistanceTo(checkVector) < 0.01) mIsOutSide = false;
            else mIsOutSide = true;

            // Reads mWallLayerID, so it must run after that field is set.
            CheckForPlaceMachineUnits();

        }

        /// <summary>
        /// Constructor for editing an existing blowhole
        /// </summary>
        internal CreateBlowHoleDlg(Plugin plug, int logPlugID, string caption)
            : base(plug)
        {
            InitializeComponent();
            this.Text = caption;

            beaverView3DControl1.displayMode = eDisplayModes.eNcObjects;

            mIsEdit = true;
            NCTreeStructW buffer = mPlugInHRB.Raltalia.getNCTreeStruct;
            // The wall is the parent node with type 41010 above the edited plug.
            mWallID = buffer.NODE_FindParent(logPlugID, 41010);
            mWallMatrix = new Matrix43(buffer.NODE_GetMatrix(mWallID));
            mOriLogPlugID = logPlugID;

            // Sets mWallLayerID, mRefPlane, mPlacePoint and the controls from the stored
            // attribute. It must precede CheckForPlaceMachineUnits, which needs the layer id.
            SetPlugControlsWithAttribut(logPlugID, buffer);

            CheckForPlaceMachineUnits();
        }

        /// <summary>
        /// Check if we have to place it to an plate with hols
        /// </summary>
        private void CheckForPlaceMachineUnits()
        {
            try
            {
                int machine = mPlugInHRB.Raltalia.getNCTreeStruct.NODE_GetMachineNumber(mWallLayerID);
                // Only layer machine numbers 40007 and 40008 give true. If the lookup throws, the
                // field keeps its initial true.
                mPlaceUnits = machine == 40007 || 40008 == machine;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }

        }
        /// <summary>
        /// Compute the position from the blowhole hole
        /// </summary>
        private void ComputePosition()
        {
            try
            {

                FormularCut resalt = new FormularCut(mPlugInHRB.Raltalia.getNCTreeStruct, mWallID, ePageTypes.axis);
                EqRay raltaliaRay = resalt.GetAxis();
                // Finds the point on the wall axis that belongs to the place point. Both control
                // values are measured from that point.
                VecXYZ onRay = EqRay.SounderPoint(raltaliaRay, mPlacePoint);

                // GetDistanceTo is unsigned, so PosX has no sign. Example: axis origin (0,0,0),
                // onRay (250,0,0) and place Z 800 give PosX 250 and PosZ 800 - 0 = 800.
                dbPosX.dValue = onRay.GetDistanceTo(raltaliaRay.Org);
                dbPosZ.dValue = mPlacePoint.Z - onRay.Z;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }

        }

        private void CreateBlowHoleDlg_Load(object sender, EventArgs e)
        {
            try
            {
                // Reference side of the layer, looked up with the negated reference plane normal.
                mRefPage = NcCollisionCollectionW.GetRefSide(mPlugInHRB.Raltalia.getNCTreeStruct, mWallLayerID,
                     new XYZW(-mRefPlane.N.X, -mRefPlane.N.Y, -mRefPlane.N.Z));

                // Defaults stored by EndOK on an earlier run. mPlaceType true selects free
                // placing, false selects summer placing.
                CreateBlowHoleDef def = new CreateBlowHoleDef(true);

                dbDiameter.dValue = def.mWidth;
                dbDepth.dValue = def.mDepth;
                dbSummerDistance.dValue = def.mSummerDis;
                if (def.mPlaceType) rbFree.Checked = true;
                else rbSummer.Checked = true;

                dbSummerDistance.Enabled = rbSummer.Checked;
                dbPosZ.Enabled = rbFree.Checked;


                // Hides the standard buttons that the designer sets visible.
                buttonFromStandardVisible = false;
                buttonStandardVisible = false;


                // Collect all summer rays we have to react on
                List<EqRay> allRays = StaticHelperMethods.MakeRayListFromPolygon(mPlugInHRB.Raltalia.getNCTreeStruct, mWallLayerID);
                mSummerRays = new List<EqRay>();

                foreach (EqRay r in allRays)
                {
                    // Only rays tagged eSummer are kept. The plane list built next shares their
                    // indices, and CoordinatePreview relies on that pairing.
                    if (((eRayModify)r.Tag) == eRayModify.eSummer)
                        mSummerRays.Add(r);
                }
                mSummerPlanes = StaticHelperMethods.GetPlaneListAboutEqrays(mSummerRays);

                ComputePosition();

                // Cleared only after every field used by the preview exists. Control events raised
                // while filling, such as setting rbFree.Checked, skip the preview until this
                // point.
                mIsOnLoad = false;


                CoordinatePreview();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }


        }

        private void db_Leave(object sender, EventArgs e)
        {
            // Ignores leave events fired while the form is still loading.
            if (mIsOnLoad) return;
            CoordinatePreview();
        }

        /// <summary>
        /// Show a preview of the part in the 3D control
        /// </summary>
        private void CoordinatePreview()
        {
            if (mIsOnLoad) return;
            try
            {
                // A fresh buffer on each call, so earlier preview holes never accumulate.
                mBuffer = new NCTreeStructW();
                // Root client with the matrix of the wall's parent, so the copied wall keeps its
                // placement.
                int parent = mBuffer.NODE_CreateLogicalClient(0, "hn", mPlugInHRB.Raltalia.getNCTreeStruct.NODE_GetMatrix(mPlugInHRB.Raltalia.getNCTreeStruct.NODE_GetParentID(mWallID, 1)));

                #region compute preview
                FormularCut resalt = new FormularCut(mPlugInHRB.Raltalia.getNCTreeStruct, mWallID, ePageTypes.axis);
                EqRay raltaliaRay = resalt.GetAxis();

                VecXYZ onRayDir = VecXYZ.Normalize(raltaliaRay.Dir);
                // Plane parallel to the reference plane, offset by half the depth plus 0.5. A
                // depth of 40 gives 20.5.
                EqPlane ep = EqPlane.CloneParallel(mRefPlane, dbDepth.dValue * 0.5 + .5);

                onRayDir *= dbPosX.dValue;

                // The place point is rebuilt from PosX along the normalized axis and then
                // projected onto the reference plane, so an edited PosX moves the hole along the
                // wall.
                mPlacePoint = raltaliaRay.Org + onRayDir;
                mPlacePoint = EqPlane.GetPointProjection(mRefPlane, mPlacePoint);

                if (rbFree.Checked)
                {
                    // Free mode adds PosZ after the projection; summer mode ignores PosZ.
                    mPlacePoint.Z += dbPosZ.dValue;
                }


                onRayDir.Normalize();

                //preview
                mBufferWallID = mBuffer.BOUGH_InsertNode(parent, true, mPlugInHRB.Raltalia.getNCTreeStruct, mWallID);

                // In edit mode the original plug is deleted from the copy by its original id, so
                // the rebuilt hole takes its place.
                if (mIsEdit)
                    mBuffer.BOUGH_Delete(mOriLogPlugID);

                //Check summer position
                if (rbSummer.Checked)
                {
                    // Uses the first summer ray whose plane projection of the point lies on the
                    // ray within 0.01. The point is moved to that plane shifted by the summer
                    // distance, and remaining rays are skipped.
                    for (int i = 0; i < mSummerPlanes.Count; i++)
                    {
                        VecXYZ onPlane = EqPlane.GetPointProjectionVertical(mSummerPlanes[i], mPlacePoint);
                        VecXYZ onRay = EqRay.SounderPoint(mSummerRays[i], onPlane);
                        if (mSummerRays[i].IsPointOn(onRay, 0.01))
                        {
                            // A summer distance of 50 gives a plane shifted by -50 from the summer
                            // plane.
                            EqPlane sp = EqPlane.CloneParallel(mSummerPlanes[i], -dbSummerDistance.dValue);

                            mPlacePoint = EqPlane.GetPointProjectionVertical(sp, mPlacePoint);
                            break;
                        }
                    }
                }

                // Hole center on the offset plane ep, that is, half the plate thickness away from
                // the reference plane.
                VecXYZ preVec = EqPlane.GetPointProjection(ep, mPlacePoint);

                //Preview cursor
                beaverView3DControl1.D3DModelCache.ClearRunningObjs();
                // Cursor at 1/100 of the model point, matching the factor of 100 applied to the
                // reference plane.
                beaverView3DControl1.D3DModelCache.AddRuningCursorObj(mPlacePoint * 0.01, 10, System.Drawing.Color.Red);

                // Returns -1 if the lookup or creation throws.
                int holeID = GetLogicalHoleID();

                #endregion

                #region Create hole

                mBuffer.NODE_SetAsCurrent(holeID);
                var trans = new Matrix43(mBuffer.NODE_GetCurrentMatrixInv());


                Matrix43 holeTransform = EqPlane.GetMatrixInvers(ep);
                holeTransform = holeTransform.Invert();
                holeTransform.SetOrigin(preVec.X, preVec.Y, preVec.Z);

                // The plate is only created when a LAYER_PLATE component can be selected.
                // Otherwise the preview shows the wall without a hole.
                if (mBuffer.NODE_SelectComponent("LAYER_PLATE"))
                {
                    PolygonW circle = GetCirclePolygon();
                    mBuffer.SetPlacingTyp(false);

                    // Thickness is depth + 1. Its half equals the ep offset, e.g. 41 and 20.5 for
                    // a depth of 40. Placing type is switched off around the creation and restored
                    // afterwards.
                    int plateID = mBuffer.PLATE_Create(mPlugInHRB.GetStringFromResMan("BlowHole"), circle, 12000, dbDepth.dValue + 1, holeTransform.ConvertW());
                    mBuffer.NODE_SetAsCurrent(plateID);
                    mBuffer.NODE_SetMachineNumber(12002);

                    mBuffer.NODE_AttribSet("Material", "kein Material", false);
                    mBuffer.NODE_AttribSet("VisuMat", "Standard", false);
                    // The attribute that SetPlugControlsWithAttribut parses when the hole is
                    // edited later.
                    mBuffer.NODE_AttribSet("Hole", GetHoleString(), false);
                    mBuffer.SetPlacingTyp(true);
                }

                // Only the first preview passes fresh view angles and refreshes the orbit. Later
                // calls pass null angles and skip the refresh.
                if (mIsFirstCall)
                {
                    beaverView3DControl1.ShowNcTree(mBuffer, (fXYZ)null, new VisualAngles(), 1f);
                    beaverView3DControl1.Refresh3DOrbit((fXYZ)null, true);
                    mIsFirstCall = false;
                }
                else
                    beaverView3DControl1.ShowNcTree(mBuffer, (fXYZ)null, (VisualAngles)null, 1f);
                #endregion

            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }

        }

        /// <summary>
        /// Hook: is Called by the base class that implement the close form button "Ok";
        /// </summary>
        protected override bool EndOK()
        {
            // Saved values become the defaults read by the next Load.
            CreateBlowHoleDef def = new CreateBlowHoleDef();
            def.mWidth = dbDiameter.dValue;
            def.mDepth = dbDepth.dValue;
            def.mSummerDis = dbSummerDistance.dValue;
            def.mPlaceType = rbFree.Checked;

            def.SerializeMe();

            // Must run before base.EndOK closes the dialog, because it commits mBuffer.
            ReplaceComponents();

            return base.EndOK();
        }

        /// <summary>
        /// Get the logical ID to mount the holes
        /// </summary>
        private int GetLogicalHoleID()
        {
            try
            {
                // Reuses the first node with machine number 80233 below the copied wall. Otherwise
                // a "Holes" client is created there and tagged 80233, so later previews find it.
                var ids = mBuffer.BOUGH_GetTreeIDArray(mBufferWallID, 80233, 80233);

                if (ids != null && ids.Count != 0)
                {
                    return ids.ItemVal(0);
                }
                else
                {
                    mBuffer.NODE_SetAsCurrent(mBufferWallID);
                    int swingulaID = mBuffer.NODE_CreateLogicalClient("Holes");
                    mBuffer.NODE_SetAsCurrent(swingulaID);
                    mBuffer.NODE_SetMachineNumber(80233);
                    return swingulaID;
                }

            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }

            // Only reached after an exception.
            return -1;
        }

        /// <summary>
        /// Something changed in the radio buttons
        /// </summary>
        private void rb_CheckedChanged(object sender, EventArgs e)
        {
            dbPosZ.Enabled = rbFree.Checked;
            dbSummerDistance.Enabled = rbSummer.Checked;
            // Enables only the field used by the chosen mode and refreshes the preview once
            // loading has finished.
            if (!mIsOnLoad) CoordinatePreview();
        }

        /// <summary>
        /// Compute a string with all blow hole values
        /// </summary>
        private string GetHoleString()
        {
            try
            {
                // Fields in order: free flag, summer distance, diameter, depth, PosX, PosZ, layer
                // number, outside flag, e.g. "1;0;80;40;250;800;2;1". Appending a double and
                // double.Parse both use the current culture.
                StringBuilder builder = new StringBuilder();
                if (rbFree.Checked) builder.Append(1);
                else builder.Append(0);

                builder.Append(";");
                builder.Append(dbSummerDistance.dValue);

                builder.Append(";");
                builder.Append(dbDiameter.dValue);

                builder.Append(";");
                builder.Append(dbDepth.dValue);

                builder.Append(";");
                builder.Append(dbPosX.dValue);

                builder.Append(";");
                builder.Append(dbPosZ.dValue);

                builder.Append(";");
                builder.Append(mWallLayerNumber);

                builder.Append(";");
                if (mIsOutSide) builder.Append(1);
                else builder.Append(0);

                return builder.ToString();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }

            return "";
        }

        /// <summary>
        /// Set controls with values from attribut
        /// </summary>
        ///<param name="nodeID">
        ///The object that has the attribut
        ///</param>
        /// <param name="tree">
        /// The structur with the node
        /// </param>
        private void SetPlugControlsWithAttribut(int nodeID, NCTreeStructW tree)
        {
            try
            {
                //Get the actual attribute of the wall
                tree.NODE_SetCurrent(nodeID);
                AttributeW attr = tree.NODE_AttribGet("Hole");

                // An empty or missing attribute leaves the controls and fields untouched.
                if (attr == null || attr.cVal.Length == 0) return;

                string[] splitedAttr = attr.cVal.Split(';');

                if (splitedAttr.Length == 0) return;

                // A first field other than "1" or "0" checks neither radio button.
                rbFree.Checked = splitedAttr[0] == "1";
                rbSummer.Checked = splitedAttr[0] == "0";

                // Indices follow GetHoleString. A short or unparsable string throws, and the catch
                // leaves the remaining fields unset.
                dbSummerDistance.dValue = double.Parse(splitedAttr[1]);
                dbDiameter.dValue = double.Parse(splitedAttr[2]);
                dbDepth.dValue = double.Parse(splitedAttr[3]);
                dbPosX.dValue = double.Parse(splitedAttr[4]);
                dbPosZ.dValue = double.Parse(splitedAttr[5]);
                mWallLayerNumber = int.Parse(splitedAttr[6]);
                mIsOutSide = splitedAttr[7] == "1";

                //Search the layer
                longArrayW layers = tree.BOUGH_GetTreeIDArray(mWallID, 40000, 40009);
                // The layer number is 1-based: number 2 selects item 1 of the layers numbered
                // 40000 to 40009 under the wall.
                mWallLayerID = layers.ItemVal(mWallLayerNumber - 1);

                tree.NODE_SetAsCurrent(mWallLayerID);

                // Outside holes use the plane at the full thickness for machines 40007/40008 and
                // at half thickness otherwise. Inside holes use 0 or half thickness, with the
                // normal flipped.
                if (mIsOutSide)
                {
                    if (tree.NODE_GetMachineNumber() == 40008 || tree.NODE_GetMachineNumber() == 40007)
                        mRefPlane = new Matrix43(tree.PLATE_GetMatrix(-1)).GetOutlinePlane(-tree.PLATE_GetThickness(-1));
                    else
                        mRefPlane = new Matrix43(tree.PLATE_GetMatrix(-1)).GetOutlinePlane(-tree.PLATE_GetThickness(-1) * 0.5);
                }
                else
                {
                    if (tree.NODE_GetMachineNumber() == 40008 || tree.NODE_GetMachineNumber() == 40007)
                        mRefPlane = new Matrix43(tree.PLATE_GetMatrix(-1)).GetOutlinePlane(0);
                    else
                        mRefPlane = new Matrix43(tree.PLATE_GetMatrix(-1)).GetOutlinePlane(tree.PLATE_GetThickness(-1) * 0.5);

                    mRefPlane.N *= -1;
                }

                // Same one-normal shift as the create constructor applies.
                mRefPlane.P -= mRefPlane.N;


                //Compute the plane and the position
                FormularCut resalt = new FormularCut(tree, mWallID, ePageTypes.eAllPages);
                EqRay raltaliaRay = resalt.GetAxis();

                VecXYZ onRayDir = VecXYZ.Normalize(raltaliaRay.Dir);
                onRayDir *= dbPosX.dValue;

                mPlacePoint = raltaliaRay.Org + onRayDir;
                // Not projected here; CoordinatePreview recomputes the point from PosX and PosZ.
                mPlacePoint.Z += dbPosZ.dValue;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }

        }

        /// <summary>
        /// Get a polygon of a cirecle
        /// </summary>
        /// <returns>
        /// Null: when an error was occurred
        /// </returns>
        private PolygonW GetCirclePolygon()
        {
            try
            {
                // The step angle starts at 30 degrees and drops by one until sin(step)·radius is
                // at most 3. For diameter 80 (radius 40) it stops at 4 degrees, since 2.79 ≤ 3.
                double radius = dbDiameter.dValue * 0.5;
                double resultion = 30;

                double r = Math.Sin(resultion / 180 * Math.PI) * radius;

                while (r > 3)
                {
                    resultion--;
                    r = Math.Sin(resultion / 180 * Math.PI) * radius;
                }

                // 90/4 gives 22 parts, and the step becomes 90/22 ≈ 4.09 degrees. Small circles
                // keep at least 3 parts per quarter.
                int parts = (int)(90.0 / resultion);

                if (parts < 3) parts = 3;

                resultion = 90.0 / parts;

                double actBeat = resultion;

                List<VecXYZ> VectorConnenctions = new List<VecXYZ>();

                //Compute the vector connections
                do
                {
                    // First-quadrant points from one step up to below 89 degrees. The radius-40
                    // example yields 21 points, ending at about 85.9.
                    double x = Math.Cos(actBeat / 180 * Math.PI) * radius;
                    double y = Math.Sin(actBeat / 180 * Math.PI) * radius;

                    VectorConnenctions.Add(new VecXYZ(x, y, 0));

                    actBeat += resultion;
                }
                while (actBeat < 89);

                // Get the pts
                PolygonW polyList = new PolygonW();

                // Counter-clockwise from the top: axis points plus the quarter points mirrored
                // into each quadrant. The radius-40 example gives 4 + 4·21 = 88 points.
                polyList.Add(new PolyPointW(0, radius, 0));

                for (int i = VectorConnenctions.Count - 1; i >= 0; i--)
                {
                    polyList.Add(new PolyPointW(-VectorConnenctions[i].X, VectorConnenctions[i].Y, 0));
                }

                polyList.Add(new PolyPointW(-radius, 0, 0));

                foreach (VecXYZ item in VectorConnenctions)
                {
                    polyList.Add(new PolyPointW(-item.X, -item.Y, 0));
                }

                polyList.Add(new PolyPointW(0, -radius, 0));

                for (int i = VectorConnenctions.Count - 1; i >= 0; i--)
                {
                    polyList.Add(new PolyPointW(VectorConnenctions[i].X, -VectorConnenctions[i].Y, 0));
                }

                polyList.Add(new PolyPointW(radius, 0, 0));

                foreach (VecXYZ item in VectorConnenctions)
                {
                    polyList.Add(new PolyPointW(item.X, item.Y, 0));
                }

                polyList.Item(0).Typ = radius;

                return polyList;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            // A null result reaches PLATE_Create in CoordinatePreview.
            return null;
        }

        /// <summary>
        /// Replace the components
        /// </summary>
        private void ReplaceComponents()
        {

            try
            {
                //Get the raltalia undo interface
                IUndoRedo raltaliaUndoObj = mPlugInHRB.Raltalia.newUndoObj;

                //Add the old object to the undo
                NCTreeStructW undoObject = new NCTreeStructW(false);


                // The copy of the wall before replacement becomes the undo snapshot. It must be
                // taken before BOUGH_Replace changes the main tree.
                undoObject.BOUGH_InsertNode(0, true, mPlugInHRB.Raltalia.getNCTreeStruct, mWallID);
                raltaliaUndoObj.CreateUndoObject(mPlugInHRB.Raltalia.getNCTreeStruct, eInterfaceUndoTyp.Replace);
                raltaliaUndoObj.AddUndoPartialObj(undoObject, eInterfaceUndoTyp.eEdit, mWallID, mWallID);
                // The dialog caption names the undo entry.
                raltaliaUndoObj.AddUndoToBaseObj(this.Text);

                // Moves the buffer ids relative to the main tree's last id before the buffer is
                // merged into the main tree.
                mBuffer.MoveIDs(mBufferWallID, mPlugInHRB.Raltalia.getNCTreeStruct.GetLastID());

                //Remove raltalia visualization
                mPlugInHRB.Raltalia.DeleteTesselObjFromTree(mWallID);

                // The tessellation is removed before the replacement and rebuilt after it for the
                // same wall id.
                mPlugInHRB.Raltalia.getNCTreeStruct.BOUGH_Replace(mWallID, mBuffer, mPlugInHRB.Raltalia.getNCTreeStruct.GetLastID());

                //Update the tesseldata
                mPlugInHRB.Raltalia.CreateTesselObjForTree(mWallID);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }

        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CreateBlowHoleDlg));
            BeaverDll.Common.fXYZ fXYZ1 = new BeaverDll.Common.fXYZ();
            BeaverDll.Common.VisualAngles visualAngles1 = new BeaverDll.Common.VisualAngles();
            this.dbSummerDistance = new DoubleEdit.DoubleBox();
            this.lblSummerDistance = new DevComponents.DotNetBar.LabelX();
            this.gpPosition = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.dbPosZ = new DoubleEdit.DoubleBox();
            this.lblPosZ = new DevComponents.DotNetBar.LabelX();
            this.dbPosX = new DoubleEdit.DoubleBox();
            this.lblPosX = new DevComponents.DotNetBar.LabelX();
            this.lblDiameter = new DevComponents.DotNetBar.LabelX();
            this.gpPlacingTyp = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.rbSummer = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rbFree = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.dbDiameter = new DoubleEdit.DoubleBox();
            this.dbDepth = new DoubleEdit.DoubleBox();
            this.lblDepth = new DevComponents.DotNetBar.LabelX();
            this.gpPosition.SuspendLayout();
            this.gpPlacingTyp.SuspendLayout();
            this.SuspendLayout();
            // 
            // beaverView3DControl1
            // 
            resources.ApplyResources(this.beaverView3DControl1, "beaverView3DControl1");
            this.beaverView3DControl1.objectOrigin = fXYZ1;
            this.beaverView3DControl1.visualDirection = visualAngles1;
            // 
            // dbSummerDistance
            // 
            this.dbSummerDistance.CreateMeasureText = true;
            this.dbSummerDistance.decimalPlaces = 0;
            this.dbSummerDistance.dValue = 0;
            resources.ApplyResources(this.dbSummerDistance, "dbSummerDistance");
            this.dbSummerDistance.MeasureTyp = DoubleEdit.eMeasureTyp.eMMint;
            this.dbSummerDistance.Name = "dbSummerDistance";
            this.dbSummerDistance.Leave += new System.EventHandler(this.db_Leave);
            // 
            // lblSummerDistance
            // 
            this.lblSummerDistance.BackColor = System.Drawing.Color.Transparent;
            this.lblSummerDistance.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lblSummerDistance, "lblSummerDistance");
            this.lblSummerDistance.Name = "lblSummerDistance";
            // 
            // gpPosition
            // 
            this.gpPosition.BackColor = System.Drawing.Color.Transparent;
            this.gpPosition.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpPosition.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gpPosition.Controls.Add(this.dbPosZ);
            this.gpPosition.Controls.Add(this.lblPosZ);
            this.gpPosition.Controls.Add(this.dbPosX);
            this.gpPosition.Controls.Add(this.lblPosX);
            resources.ApplyResources(this.gpPosition, "gpPosition");
            this.gpPosition.Name = "gpPosition";
            this.gpPosition.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpPosition.Style.BackColorGradientAngle = 90;
            this.gpPosition.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpPosition.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpPosition.Style.BorderBottomWidth = 1;
            this.gpPosition.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpPosition.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpPosition.Style.BorderLeftWidth = 1;
            this.gpPosition.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpPosition.Style.BorderRightWidth = 1;
            this.gpPosition.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpPosition.Style.BorderTopWidth = 1;
            this.gpPosition.Style.CornerDiameter = 4;
            this.gpPosition.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpPosition.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpPosition.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpPosition.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gpPosition.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpPosition.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // dbPosZ
            // 
            this.dbPosZ.CreateMeasureText = true;
            this.dbPosZ.decimalPlaces = 0;
            this.dbPosZ.dValue = 0;
            resources.ApplyResources(this.dbPosZ, "dbPosZ");
            this.dbPosZ.MeasureTyp = DoubleEdit.eMeasureTyp.eMMint;
            this.dbPosZ.Name = "dbPosZ";
            this.dbPosZ.Leave += new System.EventHandler(this.db_Leave);
            // 
            // lblPosZ
            // 
            this.lblPosZ.BackColor = System.Drawing.Color.Transparent;
            this.lblPosZ.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lblPosZ, "lblPosZ");
            this.lblPosZ.Name = "lblPosZ";
            // 
            // dbPosX
            // 
            this.dbPosX.CreateMeasureText = true;
            this.dbPosX.decimalPlaces = 0;
            this.dbPosX.dValue = 0;
            resources.ApplyResources(this.dbPosX, "dbPosX");
            this.dbPosX.MeasureTyp = DoubleEdit.eMeasureTyp.eMMint;
            this.dbPosX.Name = "dbPosX";
            this.dbPosX.Leave += new System.EventHandler(this.db_Leave);
            // 
            // lblPosX
            // 
            this.lblPosX.BackColor = System.Drawing.Color.Transparent;
            this.lblPosX.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lblPosX, "lblPosX");
            this.lblPosX.Name = "lblPosX";
            // 
            // lblDiameter
            // 
            this.lblDiameter.BackColor = System.Drawing.Color.Transparent;
            this.lblDiameter.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lblDiameter, "lblDiameter");
            this.lblDiameter.Name = "lblDiameter";
            // 
            // gpPlacingTyp
            // 
            this.gpPlacingTyp.BackColor = System.Drawing.Color.Transparent;
            this.gpPlacingTyp.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpPlacingTyp.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gpPlacingTyp.Controls.Add(this.rbSummer);
            this.gpPlacingTyp.Controls.Add(this.rbFree);
            resources.ApplyResources(this.gpPlacingTyp, "gpPlacingTyp");
            this.gpPlacingTyp.Name = "gpPlacingTyp";
            this.gpPlacingTyp.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpPlacingTyp.Style.BackColorGradientAngle = 90;
            this.gpPlacingTyp.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpPlacingTyp.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpPlacingTyp.Style.BorderBottomWidth = 1;
            this.gpPlacingTyp.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpPlacingTyp.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpPlacingTyp.Style.BorderLeftWidth = 1;
            this.gpPlacingTyp.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpPlacingTyp.Style.BorderRightWidth = 1;
            this.gpPlacingTyp.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpPlacingTyp.Style.BorderTopWidth = 1;
            this.gpPlacingTyp.Style.CornerDiameter = 4;
            this.gpPlacingTyp.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpPlacingTyp.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpPlacingTyp.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpPlacingTyp.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gpPlacingTyp.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpPlacingTyp.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // rbSummer
            // 
            this.rbSummer.BackColor = System.Drawing.Color.Transparent;
            this.rbSummer.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbSummer.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rbSummer, "rbSummer");
            this.rbSummer.Name = "rbSummer";
            this.rbSummer.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.rbSummer.CheckedChanged += new System.EventHandler(this.rb_CheckedChanged);
            // 
            // rbFree
            // 
            this.rbFree.BackColor = System.Drawing.Color.Transparent;
            this.rbFree.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbFree.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rbFree, "rbFree");
            this.rbFree.Name = "rbFree";
            this.rbFree.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.rbFree.CheckedChanged += new System.EventHandler(this.rb_CheckedChanged);
            // 
            // dbDiameter
            // 
            this.dbDiameter.CreateMeasureText = true;
            this.dbDiameter.decimalPlaces = 0;
            this.dbDiameter.dValue = 0;
            resources.ApplyResources(this.dbDiameter, "dbDiameter");
            this.dbDiameter.MeasureTyp = DoubleEdit.eMeasureTyp.eMMint;
            this.dbDiameter.Name = "dbDiameter";
            this.dbDiameter.Leave += new System.EventHandler(this.db_Leave);
            // 
            // dbDepth
            // 
            this.dbDepth.CreateMeasureText = true;
            this.dbDepth.decimalPlaces = 0;
            this.dbDepth.dValue = 0;
            resources.ApplyResources(this.dbDepth, "dbDepth");
            this.dbDepth.MeasureTyp = DoubleEdit.eMeasureTyp.eMMint;
            this.dbDepth.Name = "dbDepth";
            this.dbDepth.Leave += new System.EventHandler(this.db_Leave);
            // 
            // lblDepth
            // 
            this.lblDepth.BackColor = System.Drawing.Color.Transparent;
            this.lblDepth.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lblDepth, "lblDepth");
            this.lblDepth.Name = "lblDepth";
            // 
            // CreateBlowHoleDlg
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.buttonCancelVisible = true;
            this.buttonFromStandardVisible = true;
            this.buttonStandardVisible = true;
            this.Controls.Add(this.dbSummerDistance);
            this.Controls.Add(this.lblSummerDistance);
            this.Controls.Add(this.gpPosition);
            this.Controls.Add(this.lblDiameter);
            this.Controls.Add(this.gpPlacingTyp);
            this.Controls.Add(this.dbDiameter);
            this.Controls.Add(this.dbDepth);
            this.Controls.Add(this.lblDepth);
            this.Name = "CreateBlowHoleDlg";
            this.panelVisible = true;
            this.Load += new System.EventHandler(this.CreateBlowHoleDlg_Load);
            this.Controls.SetChildIndex(this.beaverView3DControl1, 0);
            this.Controls.SetChildIndex(this.lblDepth, 0);
            this.Controls.SetChildIndex(this.dbDepth, 0);
            this.Controls.SetChildIndex(this.dbDiameter, 0);
            this.Controls.SetChildIndex(this.gpPlacingTyp, 0);
            this.Controls.SetChildIndex(this.lblDiameter, 0);
            this.Controls.SetChildIndex(this.gpPosition, 0);
            this.Controls.SetChildIndex(this.lblSummerDistance, 0);
            this.Controls.SetChildIndex(this.dbSummerDistance, 0);
            this.gpPosition.ResumeLayout(false);
            this.gpPosition.PerformLayout();
            this.gpPlacingTyp.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        #region Member
        /// <summary>
        /// Contains the reference plane for the cut. Build up in the mouse
        /// event handler of the executing plugin class; The computing function should not use this plane, only the normal
        /// </summary>
        private EqPlane mRefPlane;
        /// <summary>
        /// The point where we place the holl
        /// </summary>
        private VecXYZ mPlacePoint;
        /// <summary>
        /// A true node number that we have to manipulate
        /// </summary>
        private int mWallID, mWallLayerID;
        /// <summary>
        /// The id to the buffer
        /// </summary>
        private int mBufferWallID;

        /// <summary>
        /// Determinates, if the dialog is loading
        /// </summary>
        private bool mIsOnLoad = true;
        /// <summary>
        /// Determinates if we have floor ceiling or girling plates
        /// </summary>
        private bool mPlaceUnits = true;
        /// <summary>
        /// Determinates, if this blow hole was already created
        /// </summary>
        private bool mIsEdit = false;
        /// <summary>
        /// Determinates, if the blow hole is on the outside
        /// </summary>
        private bool mIsOutSide = false;

        /// <summary>
        /// Contains the current plug from one edit
        /// </summary>
        private int mOriLogPlugID;
        /// <summary>
        /// Set in Load from GetRefSide.
        /// </summary>
        private int mRefPage;
        /// <summary>
        /// Contains the shape for the preview
        /// </summary>
        private NCTreeStructW mBuffer;
        /// <summary>
        /// The wall decaded matrix
        /// </summary>
        private Matrix43 mWallMatrix;
        /// <summary>
        /// The wall layer number
        /// </summary>
        private int mWallLayerNumber;
        /// <summary>
        /// Determinate if we have to update the isometric view
        /// </summary>
        private bool mIsFirstCall = true;

        //Sommer handling
        private List<EqRay> mSummerRays;
        /// <summary>
        /// Index-aligned with mSummerRays; entry i is the plane built from ray i.
        /// </summary>
        private List<EqPlane> mSummerPlanes;

        #endregion
        /// <summary>
        /// Enabled only while summer placing is selected.
        /// </summary>
        private DoubleEdit.DoubleBox dbSummerDistance;
        private DevComponents.DotNetBar.LabelX lblSummerDistance;
        private DevComponents.DotNetBar.Controls.GroupPanel gpPosition;
        /// <summary>
        /// Enabled only while free placing is selected; it adds a height above the projected point.
        /// </summary>
        private DoubleEdit.DoubleBox dbPosZ;
        private DevComponents.DotNetBar.LabelX lblPosZ;
        private DoubleEdit.DoubleBox dbPosX;
        private DevComponents.DotNetBar.LabelX lblPosX;
        private DevComponents.DotNetBar.LabelX lblDiameter;
        private DevComponents.DotNetBar.Controls.GroupPanel gpPlacingTyp;
        /// <summary>
        /// Summer and free are radio-style check boxes whose changes both go to rb_CheckedChanged.
        /// </summary>
        private DevComponents.DotNetBar.Controls.CheckBoxX rbSummer;
        private DevComponents.DotNetBar.Controls.CheckBoxX rbFree;
        private System.ComponentModel.IContainer components = null;

        private DoubleEdit.DoubleBox dbDiameter;
        private DoubleEdit.DoubleBox dbDepth;
        private DevComponents.DotNetBar.LabelX lblDepth;
    }

}
