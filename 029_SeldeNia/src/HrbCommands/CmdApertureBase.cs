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
    }
}
