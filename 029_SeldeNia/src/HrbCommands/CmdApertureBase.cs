using System;
using System.Collections.Generic;
using BeaverDll;
using BeaverDll.Common;
using BeaverDll.View3D;
using BeaverDll.View3D.XModel;
using MCppLink;
using SeldeNia.CommonHRB;
using SeldeNia.HrbWalls;
using SeldeNia.DraviVio;
using SeldeNia.HRBDefaults;

namespace SeldeNia.HrbCommands
{
    /// <summary>
    /// Base of the window and door commands: keeps the picked wall, the tree it is taken from,
    /// the preview tree and the finder that reads walls and openings from the tree.
    /// </summary>
    public abstract class CmdApertureBase : CommandBase
    {
        // Picked wall (or opening) in the project tree
        protected int mOrigPickedID = -1;
        // Picked id handed in from NEMETSCHEK
        protected int mNemePickedID = -1;
        // Id of the wall in the puffer tree after it was copied there
        protected int mNewWallID = -1;
        // Id of the help node of the preview
        protected int mViewWallId = -1;
        // Length of the picked wall
        protected double mWallLength = 0;
        // Tag of the created opening (NEMETSCHEK)
        protected string mUUID = "";

        internal TimberFinderFromTree mTimberFinder = null;
        // Tree the command works on: the project tree, or the one handed in from NEMETSCHEK
        protected NCTreeStructW mProjectTree = null;
        // Tree of the preview
        protected NCTreeStructW mViewTree = null;
        protected D3DSolidModel mModel = null;
        protected SawMillCNC mSawCnc = null;

        /// <summary>
        /// Constructor
        /// </summary>
        internal CmdApertureBase(Plugin plug)
            : base(plug)
        {
            if (mPlugInHRB == null) return;
            mProjectTree = mPlugInHRB.Raltalia.getNCTreeStruct;
            mModel = mPlugInHRB.Raltalia.ViewModell;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="isClickCommand">false for EDIT command</param>
        internal CmdApertureBase(Plugin plug, bool isClickCommand)
            : base(plug, isClickCommand)
        {
            if (mPlugInHRB == null) return;
            mProjectTree = mPlugInHRB.Raltalia.getNCTreeStruct;
            mModel = mPlugInHRB.Raltalia.ViewModell;
        }

        /// <summary>
        /// Constructor for NEMETSCHEK: the command works on the handed in tree
        /// </summary>
        public CmdApertureBase(bool isCalledFromNemetschek, Plugin plug, NCTreeStructW projectTree)
            : base(isCalledFromNemetschek, plug)
        {
            if (mPlugInHRB == null) return;
            mProjectTree = projectTree;
            if (!isCalledFromNemetschek)
            {
                if (mProjectTree == null)
                    mProjectTree = mPlugInHRB.Raltalia.getNCTreeStruct;
                mModel = mPlugInHRB.Raltalia.ViewModell;
            }
        }

        /// <summary>
        /// Builds the preview tree of the opening for the wall, from the values of the dialog
        /// </summary>
        protected abstract NCTreeStructW CreateViewTreeWithDialog(int wallID);

        /// <summary>
        /// Shows the preview of the opening: the preview tree is built again from the dialog
        /// and its objects are shown as boxes
        /// </summary>
        protected void CreateModelWithDialog()
        {
            try
            {
                if (mModel == null) return;
                mModel.ClearBoxes();
                mViewTree = CreateViewTreeWithDialog(mOrigPickedID);
                if (mViewTree == null) return;

                D3DSolidModel solid = new D3DSolidModel();
                if (!solid.CreateFromNCTreeStruct(mViewTree, false)) return;
                foreach (MBaseObj iterObj in solid.objCollection)
                {
                    if (iterObj == null) continue;
                    iterObj.mBoxTyp = eBoxTypes.box;
                    iterObj.mMaterialItem = 0;
                    mModel.boxCollection.Add(iterObj);
                }
                RefreshRaltaLiaBoxes();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Machine number, layer number and material of the current node of tree (a frame timber)
        /// </summary>
        protected void SetAttibsToFrame(NCTreeStructW tree, string material, int layerNumber, int machNumber)
        {
            try
            {
                tree.NODE_SetMachineNumber(machNumber);
                if (layerNumber >= 0)
                    tree.NODE_SetLayerNumber(layerNumber);
                SolidObjMaterialW mat = tree.StandardMaterialCreateFrom(material, "Standard");
                tree.NODE_SetMaterial(mat);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Opening to which the picked node belongs: the node below the logical opening node
        /// (machine number 80230) on the way up from the picked node. -1 when there is none.
        /// </summary>
        protected int GetApertureIDFromPickedID(int pickedID)
        {
            try
            {
                NCTreeStructW tree = mProjectTree;
                if (tree == null || !tree.NODE_SetAsCurrent(pickedID)) return -1;
                int id = pickedID;
                while (id > 0)
                {
                    tree.NODE_SetAsCurrent(id);
                    int parentID = tree.NODE_ClientParentAsCurrent();
                    if (parentID <= 0) return -1;
                    if (tree.NODE_GetMachineNumber() == 80230) return id;
                    id = parentID;
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return -1;
        }

        /// <summary>
        /// Logical node of the openings of the wall (machine number 80230); it is created when
        /// the wall has none yet. Returns -1 on failure.
        /// </summary>
        protected int GetWallLogicalApertureNode(NCTreeStructW tree, int wallID)
        {
            try
            {
                longArrayW aperIDs = tree.BOUGH_GetTreeIDArray(wallID, 80230, 80230);
                if (aperIDs != null && aperIDs.Count > 0)
                    return aperIDs.ItemVal(0);
                if (!tree.NODE_SetAsCurrent(wallID)) return -1;
                int aperMomID = tree.NODE_CreateLogicalClient(wallID, "Apertures", null);
                tree.NODE_SetAsCurrent(aperMomID);
                tree.NODE_SetMachineNumber(80230);
                return aperMomID;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return -1;
            }
        }

        /// <summary>
        /// X offset of the logical opening node in the wall
        /// </summary>
        protected double GetLogicalApertureMoveXInWall(int logicalNodeID, NCTreeStructW tree)
        {
            double x = 0.0, y = 0.0, z = 0.0;
            TreeHelper.GetPointMovements(ref x, ref y, ref z, logicalNodeID, tree);
            return x;
        }

        /// <summary>
        /// Next free opening number (AperCount) of the wall: one above the highest in use, at least 1
        /// </summary>
        protected int GetNewAperCountValue(NCTreeStructW tree, int wallID)
        {
            int maxCnt = 0;
            try
            {
                int aperMomID = GetWallLogicalApertureNode(tree, wallID);
                if (aperMomID < 0 || !tree.NODE_SetAsCurrent(aperMomID)) return 1;
                int count = tree.NODE_ClientGetCnt();
                for (int i = 0; i < count; i++)
                {
                    tree.NODE_SetAsCurrent(aperMomID);
                    int cnt = TreeHelper.GetAttLong(tree, tree.NODE_ClientGetID(i), "AperCount");
                    if (cnt > maxCnt) maxCnt = cnt;
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return maxCnt + 1;
        }

        /// <summary>
        /// Outline of the opening: the rectangle Width x Height, from its lower left corner
        /// </summary>
        public static PolygonW getBoxPolygon(Aperture aper)
        {
            PolygonW poly = new PolygonW();
            try
            {
                poly.Add(new PolyPointW(0.0, 0.0, 0.0));
                poly.Add(new PolyPointW(aper.Width, 0.0, 0.0));
                poly.Add(new PolyPointW(aper.Width, aper.Height, 0.0));
                poly.Add(new PolyPointW(0.0, aper.Height, 0.0));
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return poly;
        }

        /// <summary>
        /// One outline per wing. The rows are walked from the last to the first and the wings of
        /// a row from left to right, so the index of a polygon is the count the dialogs use to
        /// find its wing. A row lies on top of the rows after it.
        /// </summary>
        public static PolygonArrayW MakePolygons(Aperture aper)
        {
            PolygonArrayW polys = new PolygonArrayW();
            try
            {
                List<ApertureWingRow> rows = aper.WingRows;
                if (rows == null) return polys;
                double y = 0.0;
                for (int j = rows.Count - 1; j >= 0; j--)
                {
                    double x = 0.0;
                    foreach (ApertureWing wing in rows[j].Wings)
                    {
                        PolygonW poly = new PolygonW();
                        poly.Add(new PolyPointW(x, y, 0.0));
                        poly.Add(new PolyPointW(x + wing.Width, y, 0.0));
                        poly.Add(new PolyPointW(x + wing.Width, y + rows[j].Height, 0.0));
                        poly.Add(new PolyPointW(x, y + rows[j].Height, 0.0));
                        polys.Add(poly);
                        x += wing.Width;
                    }
                    y += rows[j].Height;
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return polys;
        }

        #region building the opening
        /// <summary>
        /// Outline of the opening as its plate has it (see WallFactory.MakePolygon)
        /// </summary>
        protected PolygonW MakePolygon(Aperture aper)
        {
            return WallFactory.MakePolygon(aper.Width, aper.Height);
        }

        protected PolygonW MakePolygon(double width, double height)
        {
            return WallFactory.MakePolygon(width, height);
        }

        /// <summary>
        /// Outline of a wing from (x, y): a free form from its points (stored from the top of the
        /// wing, so they are raised by the wing height), any other form as its rectangle
        /// </summary>
        protected PolygonW MakePolygon(ApertureWing wing, double x, double y)
        {
            PolygonW poly = new PolygonW();
            if (wing.Form == eApertureForm.free && wing.PolyPnts != null && wing.PolyPnts.Count > 2)
            {
                foreach (VecXYZ p in wing.PolyPnts)
                    poly.Add(new PolyPointW(x + p.X, y + p.Y + wing.Height, 0.0));
                return poly;
            }
            poly.Add(new PolyPointW(x, y, 0.0));
            poly.Add(new PolyPointW(x + wing.Width, y, 0.0));
            poly.Add(new PolyPointW(x + wing.Width, y + wing.Height, 0.0));
            poly.Add(new PolyPointW(x, y + wing.Height, 0.0));
            return poly;
        }

        /// <summary>
        /// Outline of an opening in a wing from (x, y), as its rectangle
        /// </summary>
        protected PolygonW MakePolygon(ApertureWingOpen open, double x, double y)
        {
            PolygonW poly = new PolygonW();
            poly.Add(new PolyPointW(x, y, 0.0));
            poly.Add(new PolyPointW(x + open.Width, y, 0.0));
            poly.Add(new PolyPointW(x + open.Width, y + open.Height, 0.0));
            poly.Add(new PolyPointW(x, y + open.Height, 0.0));
            return poly;
        }

        /// <summary>
        /// The polygon with every side moved inwards by dist
        /// </summary>
        protected PolygonW ReducePolygon(PolygonW poly, double dist)
        {
            PolygonW copy = new PolygonW();
            for (int i = 0; i < poly.Count; i++)
                copy.Add(new PolyPointW(poly.Item(i).X, poly.Item(i).Y, 0.0));
            PolygonW reduced = copy.GetOffsetPolygon(dist);
            for (int i = 0; i < reduced.Count; i++)
                reduced.Item(i).Z = 0.0;
            return reduced;
        }

        /// <summary>
        /// Thickness of the opening's plate (the wall's layers and one on each side) and its place
        /// across the wall, as the window and door commands build it
        /// </summary>
        protected void GetPreviewWidthAndPosForAper(NCTreeStructW tree, int wallID, out double width, out double pos)
        {
            width = 2.0;
            pos = 0.0;
            try
            {
                HRBWall wall = mTimberFinder.GetHRBWallFromTree(wallID, tree, false, false, true);
                if (wall == null || wall.myLayers.Count < 1) return;
                width = wall.GetWallLayerWidth() + 2.0;
                pos = width * 0.5 + wall.myLayers[0].LayerOffset - 1.0;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Removes the opening aperCnt (its nodes of machine number machNumber) from the wall and
        /// its holes from the wall's layers
        /// </summary>
        protected void DeleteEditedAperture(int wallID, int aperCnt, NCTreeStructW tree, int machNumber)
        {
            try
            {
                foreach (int machine in new[] { machNumber, 301 })
                {
                    longArrayW ids = tree.BOUGH_GetTreeIDArray(wallID, machine, machine);
                    for (int i = 0; ids != null && i < ids.Count; i++)
                        if (TreeHelper.GetAttLong(tree, ids.ItemVal(i), "AperCount") == aperCnt)
                            tree.BOUGH_Delete(ids.ItemVal(i));
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// A component of the opening along p1 to p2 (thickness in the plane, depth across the wall)
        /// under the current node, with material, layer and machine number
        /// </summary>
        private int PlaceApertureTimber(NCTreeStructW tree, int parentID, string name, double x1, double y1, double x2, double y2,
                                        double thick, double depth, string material, int layerNumber, int machNumber)
        {
            tree.NODE_SetAsCurrent(parentID);
            int id = tree.NODE_PlaceComponent(name, new XYZW(x1, y1, 0.0), new XYZW(x2, y2, 0.0), 0.0, thick, depth);
            if (tree.NODE_SetAsCurrent(id))
            {
                SetAttibsToFrame(tree, material, layerNumber, machNumber);
                tree.NODE_AttribSet("Material", material, true);
            }
            return id;
        }

        /// <summary>
        /// The linings of the opening (left, right and top, 30008), with the front boards (30009)
        /// when asked, in a border group ("wb", 80016) that keeps the settings
        /// </summary>
        protected void CreateAperturBorderFrame(NCTreeStructW tree, int aperID, Aperture aper, double width, int layerNumber)
        {
            try
            {
                if (!aper.mCreateBorder || !tree.NODE_SetAsCurrent(aperID)) return;
                int wb = tree.NODE_CreateLogicalClient("wb");
                if (!tree.NODE_SetAsCurrent(wb)) return;
                tree.NODE_SetMachineNumber(80016);
                tree.NODE_AttribSet("thick", aper.mBorderThick.ToString(), false);
                tree.NODE_AttribSet("frontThick", aper.mBorderFrontThick.ToString(), false);
                tree.NODE_AttribSet("frontWidth", aper.mBorderFrontWidth.ToString(), false);
                tree.NODE_AttribSet("frontThickTop", aper.mBorderFrontWidthTop.ToString(), false);
                tree.NODE_AttribSet("baseOnAttack", aper.BaseOnAttack ? "1" : "0", false);
                tree.NODE_AttribSet("createFront", aper.mCreateBorderFront ? "1" : "0", false);
                tree.NODE_AttribSet("createFrontOutside", aper.mCreateBorderFrontOutside ? "1" : "0", false);
                tree.NODE_AttribSet("createFrontInside", aper.mCreateBorderFrontInside ? "1" : "0", false);
                tree.NODE_AttribSet("BorderOut", aper.mCreateBOut ? "0" : "1", false);
                tree.NODE_AttribSet("BorderIn", aper.mCreateBIn ? "0" : "1", false);
                double w = aper.Width, h = aper.Height, t = aper.mBorderThick;
                string name = mPlugInHRB.GetStringFromResMan("Window");
                PlaceApertureTimber(tree, wb, name, t * 0.5, 0.0, t * 0.5, h, t, width, aper.mMaterialBorder, layerNumber, 30008);
                PlaceApertureTimber(tree, wb, name, w - t * 0.5, 0.0, w - t * 0.5, h, t, width, aper.mMaterialBorder, layerNumber, 30008);
                PlaceApertureTimber(tree, wb, name, 0.0, h - t * 0.5, w, h - t * 0.5, t, width, aper.mMaterialBorder, layerNumber, 30008);
                if (aper.mCreateBorderFront)
                {
                    double f = aper.mBorderFrontWidth, ft = aper.mBorderFrontThick;
                    PlaceApertureTimber(tree, wb, name, -f * 0.5, 0.0, -f * 0.5, h + aper.mBorderFrontWidthTop, f, ft, aper.mMaterialBorder, layerNumber, 30009);
                    PlaceApertureTimber(tree, wb, name, w + f * 0.5, 0.0, w + f * 0.5, h + aper.mBorderFrontWidthTop, f, ft, aper.mMaterialBorder, layerNumber, 30009);
                    PlaceApertureTimber(tree, wb, name, -f, h + aper.mBorderFrontWidthTop * 0.5, w + f, h + aper.mBorderFrontWidthTop * 0.5, aper.mBorderFrontWidthTop, ft, aper.mMaterialBorder, layerNumber, 30009);
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// The window board under the opening (30010), reaching over the wall by its overhang
        /// </summary>
        protected void CreateWindowBoard(NCTreeStructW tree, int aperID, Aperture aper, double width, int layerNumber)
        {
            try
            {
                if (!aper.mCreateBoard) return;
                int id = PlaceApertureTimber(tree, aperID, mPlugInHRB.GetStringFromResMan("Window"), 0.0, -aper.mBoardThick * 0.5, aper.Width,
                    -aper.mBoardThick * 0.5, aper.mBoardThick, width + aper.mBoardOverhang, aper.mMaterialBoard, layerNumber, 30010);
                if (!tree.NODE_SetAsCurrent(id)) return;
                tree.NODE_AttribSet("thick", aper.mBoardThick.ToString(), false);
                tree.NODE_AttribSet("overhang", aper.mBoardOverhang.ToString(), false);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// The opener of the opening (80015): keeps how far and to which side each wing opens
        /// </summary>
        protected void CreateAperturOpener(NCTreeStructW tree, int aperID, Aperture aper, double width, int layerNumber)
        {
            try
            {
                if (!tree.NODE_SetAsCurrent(aperID)) return;
                int opener = tree.NODE_CreateLogicalClient("Oeffner");
                if (!tree.NODE_SetAsCurrent(opener)) return;
                tree.NODE_SetMachineNumber(80015);
                if (layerNumber >= 0) tree.NODE_SetLayerNumber(layerNumber);
                string placards = "", opens = "";
                foreach (ApertureWingRow row in aper.WingRows ?? new List<ApertureWingRow>())
                    foreach (ApertureWing wing in row.Wings)
                    {
                        placards += (placards.Length > 0 ? ";" : "") + (int)wing.mPlacard;
                        opens += (opens.Length > 0 ? ";" : "") + wing.ApertureOpenProz;
                    }
                tree.NODE_AttribSet("Placard", placards, false);
                tree.NODE_AttribSet("apertureOpenProz", opens, false);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// The opening symbols of the wings (20001): a triangle whose tip points to the hinge side,
        /// on the inner or outer face of the plate
        /// </summary>
        protected void MakeAperturePlacard(Aperture aper, NCTreeStructW tree, int aperID, double width, bool preview)
        {
            try
            {
                if (!aper.CreatePlacardHorizontal && !aper.CreatePlacardVertical) return;
                PolygonArrayW wings = MakePolygons(aper);
                int index = 0;
                List<ApertureWingRow> rows = aper.WingRows;
                for (int j = (rows == null ? -1 : rows.Count - 1); j >= 0; j--)
                    foreach (ApertureWing wing in rows[j].Wings)
                    {
                        PolygonW box = wings.Item(index++);
                        eAperPlacard p = wing.mPlacard;
                        bool left = p == eAperPlacard.left_inside || p == eAperPlacard.left_outside;
                        bool right = p == eAperPlacard.right_inside || p == eAperPlacard.right_outside;
                        if (!left && !right) continue;
                        double x0 = box.Get_Xmin(), x1 = box.Get_Xmax(), y0 = box.Get_Ymin(), y1 = box.Get_Ymax();
                        PolygonW tri = new PolygonW();
                        tri.Add(new PolyPointW(left ? x1 : x0, y1, 0.0));
                        tri.Add(new PolyPointW(left ? x0 : x1, (y0 + y1) * 0.5, 0.0));
                        tri.Add(new PolyPointW(left ? x1 : x0, y0, 0.0));
                        bool inside = p == eAperPlacard.left_inside || p == eAperPlacard.right_inside;
                        Matrix43W mat = new Matrix43W();
                        mat.SetOrigin(0.0, 0.0, inside ? width * 0.5 : -width * 0.5);
                        tree.NODE_SetAsCurrent(aperID);
                        int id = tree.PLATE_Create("Placard", tri, 20001, 0.1, mat);
                        if (tree.NODE_SetAsCurrent(id)) tree.NODE_SetMachineNumber(20001);
                    }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Mitres the corners of the frame timbers below the frame node: consecutive timbers are cut
        /// at the plane halving their angle
        /// </summary>
        protected void CutFrameHalfAngled(NCTreeStructW tree, int frameID, bool closed)
        {
            try
            {
                if (!tree.NODE_SetAsCurrent(frameID)) return;
                int cnt = tree.NODE_ClientGetCnt();
                List<int> ids = new List<int>();
                for (int i = 0; i < cnt; i++)
                {
                    tree.NODE_SetAsCurrent(frameID);
                    ids.Add(tree.NODE_ClientGetID(i));
                }
                int last = closed ? ids.Count : ids.Count - 1;
                for (int i = 0; i < last; i++)
                {
                    int a = ids[i], b = ids[(i + 1) % ids.Count];
                    XYZW a1 = new XYZW(), a2 = new XYZW(), b1 = new XYZW(), b2 = new XYZW();
                    if (!tree.NODE_GetAxisPoints(a, false, a1, a2) || !tree.NODE_GetAxisPoints(b, false, b1, b2)) continue;
                    VecXYZ corner = new VecXYZ(a2.GetX(), a2.GetY(), a2.GetZ());
                    VecXYZ da = VecXYZ.Normalize(corner - new VecXYZ(a1.GetX(), a1.GetY(), a1.GetZ()));
                    VecXYZ db = VecXYZ.Normalize(new VecXYZ(b2.GetX(), b2.GetY(), b2.GetZ()) - new VecXYZ(b1.GetX(), b1.GetY(), b1.GetZ()));
                    EqPlaneW mitre = EqPlane.Convert(new EqPlane(corner, VecXYZ.Normalize(da + db)));
                    tree.CNC_PlaceSaw(a, new EqRayW(corner.X, corner.Y, corner.Z, 0, 0, 0), mitre, new EqPlaneW(), 0, false);
                    tree.CNC_PlaceSaw(b, new EqRayW(corner.X, corner.Y, corner.Z, 0, 0, 0), mitre, new EqPlaneW(), 0, false);
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Cuts the hole of the opening into a wall layer; log cabin layers (40007) take it through
        /// their slideways instead. False when the layer takes no hole.
        /// </summary>
        protected bool FindLayerTypForAperture(int layerID, int aperID, int machID, double layerHeight, int layerNum, NCTreeStructW tree,
                                               Aperture aper, PolygonW poly, int layerNumber, string sawBem, HRBWall wall, int aperCnt)
        {
            if (machID < 40000 || machID > 40009 || machID == 40007) return false;
            int unitID = SawMillCNC.CutApertureHole(tree, layerID, aperID, sawBem);
            if (unitID < 0) return false;
            if (layerNumber >= 0 && tree.NODE_SetAsCurrent(unitID)) tree.NODE_SetLayerNumber(layerNumber);
            return true;
        }

        /// <summary>
        /// Builds the partition of the wall's layers anew around the opening aperCnt (the studs
        /// are cut at the opening and the holes are cut)
        /// </summary>
        protected void RealiceNewExchange(NCTreeStructW tree, int wallID, int aperCnt, longArrayW layers)
        {
            try
            {
                if (tree == null || !tree.NODE_SetAsCurrent(wallID)) return;
                HRBWall wall = new TimberFinderFromTree(tree, mPlugInHRB).GetHRBWallFromTree(wallID, tree, true, false, true);
                if (wall == null) return;
                new HrbCommands.Create.CmdCreatePartition(mPlugInHRB, false).CoordinateAperturesOfWall(wallID, tree, wall, layers);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
        #endregion
    }
}
