using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using BeaverDll.Common;
using DevComponents.DotNetBar;
using VelveRix;
using MCppLink;

namespace Beaver.Intern.Plugin
{
    /// <summary>
    /// Implements a BuildSection from Plugin Interface
    /// </summary>
    public class BuildSection : VelveRix.IBulidSection
    {
        private MDIParent mMDI = null;
        private int mID = -1;

        public BuildSection(MDIParent parent, int id)
        {
            mMDI = parent;
            mID  = id;
        }

        public  int Id { get { return mID; } }
        
        public VelveRix.IWallArray GetWalls()
        {
            WallArray warray = new WallArray(this.mMDI);

            // Only children of the wall type 41000 are collected. If the section cannot be
            // selected, an empty array is returned.
            if (mMDI.NcTree.NODE_SetAsCurrent(mID))
            {
                int mw = 41000;
                longArrayW ids = mMDI.NcTree.BOUGH_GetTreeIDArray(mID, (mw),(mw));

                for (int i = 0; i < ids.Count; i++)
                    warray.mIDs.Add(ids.ItemVal(i));
            }
            return warray;
        }

        public VelveRix.IWall CreateWall(double x1, double y1, double x2, double y2, double thicknes, double height)
        {
            try
            {
                NCTreeStructW tree = mMDI.NcTree;
                if (tree.NODE_SelectComponent("HRBWALL") && tree.NODE_SetAsCurrent(mID))
                {
                    string sType  = mMDI.StrMan.genRL.Wand;
                    // Walls are created only for a positive section ID. The method always returns
                    // null, including on success.
                    if (mID > 0)
                    {
                        if (Beaver.Forms.Wall.WallPropertiesDlg.mDefaultWall == null) Beaver.Forms.Wall.WallPropertiesDlg.InitDefaultwall(mMDI);
                        double sWidth  = Beaver.Forms.Wall.WallPropertiesDlg.mDefaultWall.WallWidth;
                        double sHight = Beaver.Forms.Wall.WallPropertiesDlg.mDefaultWall.WallHight;
                        string sName = Beaver.Forms.Wall.WallPropertiesDlg.mDefaultWall.WallName;
                        // The shared default wall object itself is changed and handed on, so the
                        // new points stay on the default for later calls. The name, the height and
                        // the width are restored afterwards.
                        var HRBWall = Beaver.Forms.Wall.WallPropertiesDlg.mDefaultWall;
                        HRBWall.NewStartAndEndPoint(x1, y1, 0.00, x2, y2, 0.00);
                        HRBWall.WallHight = height;
                        HRBWall.WallWidth = thicknes;
                        mMDI.PlugInMan.CreateHRBWall(HRBWall);
                        Beaver.Forms.Wall.WallPropertiesDlg.mDefaultWall.WallName = sName;
                        Beaver.Forms.Wall.WallPropertiesDlg.mDefaultWall.WallWidth = sWidth;
                        Beaver.Forms.Wall.WallPropertiesDlg.mDefaultWall.WallHight = sHight;
                    }
                }
                return null;
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
                return null;
            }
        }


        /// <summary>
        /// Create HRBWall from Velverix with 3D Points
        /// </summary>
        /// <param name="x1"></param>
        /// <param name="y1"></param>
        /// <param name="z1"></param>
        /// <param name="x2"></param>
        /// <param name="y2"></param>
        /// <param name="z2"></param>
        /// <param name="thicknes"></param>
        /// <param name="height"></param>
        /// <returns></returns>
        public VelveRix.IWall CreateWall(double x1, double y1, double z1, double x2, double y2, double z2, double thicknes, double height)
        {
            try
            {
                NCTreeStructW tree = mMDI.NcTree;
                if (tree.NODE_SelectComponent("HRBWALL") && tree.NODE_SetAsCurrent(mID))
                {
                    string sType = mMDI.StrMan.genRL.Wand;
                    if (mID > 0)
                    {
                        if (Beaver.Forms.Wall.WallPropertiesDlg.mDefaultWall == null) Beaver.Forms.Wall.WallPropertiesDlg.InitDefaultwall(mMDI);
                        double sWidth = Beaver.Forms.Wall.WallPropertiesDlg.mDefaultWall.WallWidth;
                        double sHight = Beaver.Forms.Wall.WallPropertiesDlg.mDefaultWall.WallHight;
                         string sName = Beaver.Forms.Wall.WallPropertiesDlg.mDefaultWall.WallName;
                        var HRBWall = Beaver.Forms.Wall.WallPropertiesDlg.mDefaultWall;
                        // The end point uses z1, not z2, so the wall stays level at the start
                        // height.
                        HRBWall.NewStartAndEndPoint(x1, y1, z1, x2, y2, z1);
                        HRBWall.WallHight = height;
                        HRBWall.WallWidth = thicknes;
                        mMDI.PlugInMan.CreateHRBWall(HRBWall);
                        Beaver.Forms.Wall.WallPropertiesDlg.mDefaultWall.WallName = sName;
                        Beaver.Forms.Wall.WallPropertiesDlg.mDefaultWall.WallWidth = sWidth;
                        Beaver.Forms.Wall.WallPropertiesDlg.mDefaultWall.WallHight = sHight;
                    }
                }
                return null;
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
                return null;
            }
        }

        /// <summary>
        /// Create a new Roof Style. The Style will be compute and will be insert to the Tree
        /// </summary>
        /// <param name="style"></param>
        /// <returns></returns>
        public bool CreateRoofStyle(VelveRix.IRoof.IStyle style)
        {
            try
            {
                Beaver.Intern.Plugin.Roof.Style tstyle = style as Beaver.Intern.Plugin.Roof.Style;
                if (tstyle == null)
                    return false;
                // A style with no partial roofs is rejected with an exception. The catch below
                // logs it and the method returns false.
                if (tstyle.mStyle.CntPartials() < 1)
                    throw new System.Exception(mMDI.project.StrMan.FindStringByKey("No-PartRoof-def"));

                // The style is computed twice: once as the success test and again before the
                // rafter settings are applied. The automatic rafter step runs only after a
                // successful compute.
                if (tstyle.mStyle.Compute())
                {
                    tstyle.mStyle.Compute();
                    if (tstyle.ComputeRafterAutomatic)
                    {
                        tstyle.mStyle.mMaxRafterDistance = tstyle.RafterAxisDistance;
                        tstyle.mStyle.mAngleRafterHeight = tstyle.AngleRafterHeight;
                        tstyle.mStyle.mAngleRafterWidth  = tstyle.AngleRafterWidth;
                        tstyle.mStyle.ComputeRafterAutomatic();
                    }
                    NCTreeStructW tree = mMDI.NcTree;
                    // The roof style is first built into a separate subtree and dormer rafters are
                    // added there. Only then are its clients moved into this section's tree, so
                    // the rafters arrive together with the roof.
                    NCTreeStructW subtree87 = mMDI.project.CreateFromRoofAss87(tstyle.mStyle,false, true, -1);
                    if (subtree87 == null)
                        return false;
                    CheckForDormerRafters(subtree87);
                    // Node 2 of the new subtree must exist. Its first client supplies the part and
                    // the name of the logical node created in this section.
                    if (subtree87.NODE_SetAsCurrent(2) == false)
                        return false;
                    int sPart = subtree87.NODE_ClientSetAsCurrent(0);
                    string sPartName = subtree87.NODE_GetName();
                    int sLogNode = tree.NODE_CreateLogicalClient(mID, sPartName, new Matrix43W());
                    if (tree.NODE_SetAsCurrent(sLogNode) == false)
                        return false;
                    tree.NODE_SetMachineNumber(80102);
                    // The subtree IDs are shifted past the main tree's last ID before the insert.
                    // Without this, the inserted clients would collide with IDs already in the
                    // tree.
                    subtree87.MoveIDs(sPart, tree.GetLastID());
                    if (tree.BOUGH_InsertClients(sLogNode, subtree87, tree.GetLastID(), true, new Matrix43W()) == false)
                        return false;
                    // Partials are renumbered over the whole tree after every insert, so numbers
                    // stay unique across all roof styles.
                    Beaver.Common.Roof.TreeRoof.SetRoofPartialsWithNumbers(tree);
                }
                else
                {
                    DevComponents.DotNetBar.MessageBoxEx.Show(mMDI.project.StrMan.FindStringByKey("Err-Roof-Compute"));
                    return false;
                }

                mMDI.project.RoofStructureCompute();
                return true;
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
                return false;
            }
        }

        /// <summary>
        /// check if any rafters are inside a dormer
        /// Creates the dormer rafters for every dormer found in the tree.
        /// </summary>
        /// <param name="tree"></param>
        private void CheckForDormerRafters(NCTreeStructW tree)
        {
            try
            {
                if(tree == null)return;

                // Searching from node 0 covers the whole subtree. The range 80201..80201 selects
                // only that one type.
                longArrayW dormerIDs = tree.BOUGH_GetTreeIDArray(0, 80201, 80201);
                List<int> mids = new List<int>();

                for (int i = 0; i < dormerIDs.Count; i++)
                {
                    if (tree.NODE_SetAsCurrent(dormerIDs.ItemVal(i)))
                    {
                        Beaver.Forms.Roof.Defaults.DormersBaseParam dtparam = new Beaver.Forms.Roof.Defaults.DormersBaseParam();
                        dtparam.GetValuesFromTree(tree, tree.NODE_ClientGetID(0));
                        // Several dormer entries can share one dormer parent node (type 80121).
                        // mids records every parent seen so far.
                        int dormerNodeID = tree.NODE_FindParent(dormerIDs.ItemVal(i), 80121);
                        mids.Add(dormerNodeID);
                        // dormerNodeInternID is the zero-based count of earlier entries under the
                        // same parent, including this one minus one. The first entry gets 0 and
                        // the third one under a parent gets 2.
                        int dormerNodeInternID = -1;
                        foreach (int item in mids)
                        {
                            if (item == dormerNodeID)
                            {
                                dormerNodeInternID++;
                            }
                        }
                        Beaver.Common.Roof.Dormer.DormerRafters DormerRaftersClass = new Beaver.Common.Roof.Dormer.DormerRafters(mMDI, dtparam, tree, dormerNodeInternID, dormerNodeID, mMDI.StrMan);
                        DormerRaftersClass.CreateDormerRafters(false);
                    }
                }
        }
        catch (System.Exception ex)
        {
                Globals.AddError(ex);
        }
        }
        /// <summary>
        /// Create a new BasePlate for this BuildSection.
        /// </summary>
        /// <param name="name">The Name for the new basePlate</param>
        /// <param name="thick">Thickness of the basePlate</param>
        /// <param name="relativHeight">heigth of the outer line from the base line</param>
        /// <param name="pts">A List with outer Points</param>
        /// <param name="holes">A Lis with List of inner Holes</param>
        /// <returns></returns>
        public bool CreateBasePlate(string name, double thick, double relativHeight, List<VecXYZ> pts, List<List<VecXYZ>> holes)
        {
            try
            {
                PolygonW contour = new PolygonW();
                foreach (VecXYZ p in pts)
                    contour.Add(new PolyPointW(p.X, p.Y, p.Z));
                // Nothing checks the result of selecting the section, so the plate is created
                // under whatever node is current.
                mMDI.NcTree.NODE_SetAsCurrent(mID);
                Matrix43W m = new Matrix43W();
                // The plate origin is its mid-plane, so the plate is lowered by half its thickness
                // and raised by relativHeight. With thick 0.2 and relativHeight 0 the origin is at
                // z = -0.1 and the top face sits at 0.
                m.SetOrigin(0, 0, (-thick * 0.5 + relativHeight));
                // The plate becomes current so the material, and then the holes, apply to it.
                int plate = mMDI.NcTree.PLATE_Create(name, contour, 10502, thick, m);
                mMDI.NcTree.NODE_SetAsCurrent(plate);
                SolidObjMaterialW mat = Beaver.Forms.Wall.WallPropertiesDlg.SetWallMaterial(mMDI, true);
                if (mat != null)
                    mMDI.NcTree.NODE_SetMaterial(mat);

                // A null hole list ends the method after the plate is created. An empty list also
                // creates no holes.
                if (holes == null) //no holes
                    return true;

                // The inverse plate matrix is read while the plate is current. Hole points arrive
                // in the same space as the outer points and are moved into plate-local space
                // before they are placed.
                Matrix43W minv = mMDI.NcTree.NODE_GetCurrentMatrixInv();
                string hole = mMDI.StrMan.FindStringByKey("Hole") + " ";
                XYZW RefPoint = new XYZW();
                for (int i = 0; i != holes.Count; i++)
                {
                    contour = new PolygonW();
                    foreach (VecXYZ p in holes[i])
                        contour.Add(new PolyPointW(p.X, p.Y, p.Z));
                    contour.Trans(minv);

                    // Holes are named with the localized word "Hole" and a 1-based index, so the
                    // first hole is "Hole 1". Each hole is placed as a polygonal CNC unit on the
                    // plate.
                    mMDI.NcTree.PLATE_Create(hole + (i + 1).ToString(), contour, -1, 0.0, null);
                    mMDI.NcTree.CNC_SelectMachineUnit("CNC_Loch_Polygonal");
                    mMDI.NcTree.CNC_PlaceMachineUnit(RefPoint, contour);
                }
                return true;
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
                return false;
            }
        }

        /// <summary>
        /// Search all Styles in this BuildSection.
        /// Styles are part of logical nodes (80101)
        /// </summary>
        /// <returns>
        /// IDs from Tree: Type 80801
        /// </returns>
        private longArrayW RoofStyles()
        {
            try
            {
                NCTreeStructW tree = mMDI.NcTree;
                // Style nodes whose parent is a dormer node (type 80201) are dropped, so only roof
                // styles are listed and indexed.
                longArrayW nodeIDs = tree.BOUGH_GetTreeIDArray(Id, Beaver.ProjectData.RoofStylesArray()); 
                if (nodeIDs == null)
                    return null;
                longArrayW result = new longArrayW();
                for (int i = 0; i < nodeIDs.Count; i++)
                {
                    if (tree.NODE_SetAsCurrent(nodeIDs.ItemVal(i)))
                    {
                        int parent = tree.NODE_GetParentID();
                        if (tree.NODE_SetAsCurrent(parent) && tree.NODE_GetMachineNumber() != 80201)
                        {
                            result.Add(nodeIDs.ItemVal(i));
                        }
                    }
                }
                return result;
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
                return null;
            }
        }

        /// <summary>
        /// return the number of Styles in this BuildSection (Check Function RoofStyles())
        /// </summary>
        public int GetStyleCount
        {
            // RoofStyles returns null when it fails, and then this getter throws.
            get {    return RoofStyles().Count;}
        }

        /// <summary>
        /// create a new Style Scene, which is wrapped in a VelveRix Managed class
        /// </summary>
        /// <param name="iStyle">Index of RoofStyleID (see Function RoofStyles())</param>
        /// <returns></returns>
        public VelveRix.IRoof.IStyle GetStyle(int iStyle)
        {
            try
            {
                longArrayW styleIDs = RoofStyles();
                // An index outside 0..Count-1 is not checked here. Any resulting exception is
                // caught and logged, and null is returned.
                if (styleIDs.Count < 1)
                    return null;
                var style = Beaver.ProjectData.CreateRoofStyleFromTree87(mMDI.NcTree, styleIDs.ItemVal(iStyle));
                if (style == null)
                    return null;

                style.Compute();
                Beaver.Intern.Plugin.Roof.Style wstyle = new Roof.Style(style,mMDI);
                return wstyle;
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
                return null;
            }
        }

        /// <summary>
        /// Rebuild the complete BuildSection in 3D, after Manipulation form an VelveRix dll
        /// </summary>
        /// <returns></returns>
        public bool Rebuild()
        {
            try
            {
                NCTreeStructW tree = mMDI.NcTree;
                if (tree.SOLID_Compute(mID))
                {
                    //delete old parts from view
                    int cnt = tree.SOLID_CollectionCreate(mID);
                    if (cnt > 0)
                    {
                        for (int i = 0; i < cnt; i++)
                            mMDI.view.DeleteTesselObj(tree.SOLID_GetTreeID(i));

                        for (int i = 0; i < cnt; i++)
                        {
                            BeaverDll.View3D.XModel.MBaseObj tob = BeaverDll.View3D.XModel.MBaseObj.CreateFromSolid(tree, i);
                            if (tob != null)
                                mMDI.view.AddTesselObj(tob);
                        }
                    }
                    // The view update runs whenever the compute succeeds, even when there are no
                    // solids. A failed compute still returns true.
                    mMDI.view.UpdateSolidModel();
                }
                return true;
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
                return false;
            }
        }
        /// <summary>
        /// Deletes a Bough from the complete Tree. 
        /// The Bough can be every node item (like Wall, Plate, Roof).
        /// The User get no security question.
        /// </summary>
        /// <param name="treeID"></param>
        /// <returns></returns>
        public bool DeleteBoughFromTree(int treeID)
        {
            try{
                return mMDI.view.DeleteBough(treeID, true,true);
            }
            catch (System.Exception ex){
                Globals.AddError(ex);
                return false;
            }
        }
        /// <summary>
        /// Create a new VelveRix Style. This Style must be insert with CreateRoofStayle() into the
        /// Scene. You can make a empty style, create all partials on your side and at again create
        /// the style with all partials.
        /// </summary>
        /// <returns></returns>
        public VelveRix.IRoof.IStyle NewRoofStyle()
        {
            return new Beaver.Intern.Plugin.Roof.Style(mMDI);
        }

        /// <summary>
        /// Create a new Chimney
        /// </summary>
        /// <returns></returns>
        public VelveRix.IChimney NewChimney()
        {
            try
            {
                var template = new Beaver.Forms.Defaults.ChimneyParam();
                Chimney chimney= new Chimney(template);
                return chimney;
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
                return null;
            }
        }

        /// <summary>
        /// create a new Chimney in current roof style or in the root scene. At this you must set the right
        /// position for this chimney in 3D
        /// </summary>
        /// <param name="chimney"></param>
        /// <returns></returns>
        public bool CreateChimney(VelveRix.IChimney chimney)
        {
            try
            {
                Chimney mchimney = chimney as Chimney;
                if (mchimney == null)
                    return false;
                Beaver.Common.Chimney chim = new Beaver.Common.Chimney(mMDI, mchimney.mChimney);
                NCTreeStructW tree = mMDI.NcTree;

                // All chimneys share one logical node. It is created under the current project
                // build section, not necessarily under this section, only when none exists yet.
                int fchimneynodeID = Beaver.Common.Chimney.FindChimneyBought(mMDI);
                if (fchimneynodeID < 0 && tree.NODE_SetAsCurrent(mMDI.project.CurrentBuildSectionID))
                {

                    fchimneynodeID = tree.NODE_CreateLogicalClient(SRoof.Chimneys);
                    if (tree.NODE_SetAsCurrent(fchimneynodeID))
                        tree.NODE_SetMachineNumber(80012);
                }
                if (tree.NODE_SetAsCurrent(fchimneynodeID))
                {
                    int InsID = -1;
                    var cb = chim.GetChimneyTree(out InsID, true);
                    // The placing mode is switched off before the insert, then the new chimney's
                    // solids are added to the view without a full rebuild.
                    tree.SetPlacingTyp(false);
                    int nodeID = tree.BOUGH_InsertNode(fchimneynodeID, false, cb, InsID);
                    if (nodeID >= 0)
                    {
                        if (tree.SOLID_Compute(nodeID))
                        {
                            int cnt = tree.SOLID_CollectionCreate(nodeID);
                            if (cnt > 0)
                            {
                                for (int i = 0; i < cnt; i++)
                                {
                                    mMDI.NcTree.SOLID_CollectionGetCntMaterials();
                                    BeaverDll.View3D.XModel.MBaseObj tob = BeaverDll.View3D.XModel.MBaseObj.CreateFromSolid(tree, i);
                                    if (tob != null)
                                        mMDI.view.AddTesselObj(tob);
                                }
                            }
                        }
                        // The method returns true once the node is inserted, even if the solid
                        // compute fails.
                        return true;
                    }
                }
                return false;
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
                return false;
            }
        }
        /// <summary>
        /// Create a new VelveRix Project Points Collection
        /// </summary>
        /// <returns></returns>
        public VelveRix.IXYZCollection NewIXYZCollection()
        {
            return new Beaver.Intern.Plugin.XYZCollection();
        }

        /// <summary>
        /// creates dummy glass surfaces for HRB components. the dummy surfaces are children of the parent node with parentID.
        /// points must contain at least 3 points.
        /// </summary>
        /// <param name="points">reference points for the dummy surface</param>
        /// <param name="dummyName"> name of the dummy surface</param>
        /// <param name="parentID">node ID of the HRB component</param>
        public void CreateDummySurfaceForHRB(IXYZCollection points, string dummyName, int parentID)
        {
            try
            {
                // A surface needs at least three points. With fewer, or with no parent node, the
                // method returns without creating anything.
                if (mMDI == null || points == null || points.GetCount() < 3)
                {
                    return;
                }

                NCTreeStructW nctree = mMDI.NcTree;
                if (!nctree.NODE_SetAsCurrent(parentID))
                {
                    return;
                }

                PolygonW reference = new PolygonW();                             // compute the reference points
                for (int i = 0; i < points.GetCount(); i++)
                {
                    // Each point is copied, so later changes to the caller's collection do not
                    // reach the surface.
                    reference.Add(new PolyPointW(points.GetItem(i).X, points.GetItem(i).Y, points.GetItem(i).Z)); // clone a new point, so it wont be changed after function is called
                    reference.Item(reference.Count - 1).Typ = points.GetItem(i).Typ;
                }

                double pitch = 0;
                if (points.Pitch != 0d)
                {
                    // Pitch is given in degrees and passed in radians: 45 degrees becomes about
                    // 0.785. The "Pitch" attribute below keeps the value in degrees.
                    pitch = points.Pitch / 180d * Math.PI; // convert from degree to radians
                }

                EqRayW refLine = null;
                if (points.Refline != null)
                {
                    refLine = new EqRayW(points.Refline.Org.X, points.Refline.Org.Y, points.Refline.Org.Z, points.Refline.Dir.X, points.Refline.Dir.Y, points.Refline.Dir.Z);
                }
                else
                {
                    // Without a reference line, a default ray is used.
                    refLine = new EqRayW();
                }

                int sPlateID = nctree.NODE_CreateRoofSurface(dummyName, reference, refLine, points.WallHigh, 1E-006, 0.0, pitch, true, false);

                if (!nctree.NODE_SetAsCurrent(sPlateID))
                {
                    return;
                }

                // 80221 marks the node as a dummy surface. 80220 marks its logical root in
                // CreateLogicalDummyNode.
                nctree.NODE_SetMachineNumber(80221);
                nctree.NODE_AttribSet("VisuMat", "Glas_Rot", false);
                nctree.NODE_AttribSet("Pitch", points.Pitch.ToString(), false);
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
            }
        }
        /// <summary>
        /// Creates a new logical node for logical nodes that are not walls, but have children (dummy) surfaces.
        /// Geometry for this nodes is not created and must handled by code.
        /// </summary>
        /// <returns>ID of the new node</returns>
        public int CreateLogicalDummyNode()
        {
            NCTreeStructW nctree = mMDI.NcTree;
            if (!nctree.NODE_SetAsCurrent(mID))
            {
                return -1;
            }

            int dummyRootID = nctree.NODE_CreateLogicalClient("DummySurfaces");
            if (!nctree.NODE_SetAsCurrent(dummyRootID))
            {
                return -1;
            }

            nctree.NODE_SetMachineNumber(80220);
            return dummyRootID;
        }
}

    /// <summary>
    /// Implements a BuildSectionArray from the Plugin Interface
    /// </summary>
    public class BuildSectionArray : VelveRix.IBulidSectionArray
    {
        private MDIParent mMDI = null;
        public intCollection mIDs = new intCollection();

        public BuildSectionArray(MDIParent parent) { mMDI = parent; }

        
        public int Count
        {
            get { return mIDs.Count; }
        }

        public VelveRix.IBulidSection Item(int i)
        {
            try
            {
                // An invalid index returns a section with ID -1 instead of throwing. Every later
                // tree selection on that section then fails.
                return new BuildSection(mMDI, mIDs[i].mVal);
            }
            catch { return new BuildSection(mMDI, -1); }
        }
    }

    /// <summary>
    /// Implements a Storey from the Plugin Interface
    /// </summary>
    public class Storey : VelveRix.IStorey
    {
        private MDIParent mMDI = null;
        private double mStoreyNiveau = 0.0;
        private int mID = -1;

        public Storey(MDIParent parent, int id)
        { 
            mMDI = parent;
            mID = id;
        }
        /// <summary>
        /// Returns a Collections of all BuildSections in this Storey
        /// </summary>
        /// <returns></returns>
        public VelveRix.IBulidSectionArray GetBuildSections()
        {
            BuildSectionArray chlds = new BuildSectionArray(mMDI);
            if (mMDI.NcTree.NODE_SetAsCurrent(mID))
            {
                int cnt = mMDI.NcTree.NODE_ClientGetCnt();
                for (int i = 0; i < cnt; i++)
                    chlds.mIDs.Add(mMDI.NcTree.NODE_ClientGetID(i));
            }
            return chlds;
        }

        public double StoreyNiveau 
        {
            get
            {
                try
                {
                    // Only the Z value of the first movement is read as the storey level. A node
                    // without movements reads as 0.
                    mMDI.NcTree.NODE_SetAsCurrent(mID);
                    MovementW mdi = mMDI.NcTree.NODE_MovementGet(0);
                    if (mdi == null)
                        return 0.0;
                    mStoreyNiveau = mdi.dValZ;
                    return mStoreyNiveau;
                }
                catch (System.Exception ex)
                {
                    Globals.AddError(ex);
                    return 0;
                }
            }
            set
            {
                try
                {
                    if (mMDI.NcTree.NODE_SetAsCurrent(mID))
                    {
                        //clear all old Movements
                        mMDI.NcTree.NODE_MovementsClear();
                        string skot11 = value.ToString(System.Globalization.CultureInfo.InvariantCulture);
                        mMDI.NcTree.NODE_MovementAdd(1, "0.0", "0.0", skot11);
                    }
                }
                catch (System.Exception ex)
                {
                    Globals.AddError(ex);
                }
            }            
        }
        /// <summary>
        /// return the treeID of the this storey
        /// </summary>
        public int StoreyID{get{return mID;}}
        /// <summary>
        /// return or set the name of this storey
        /// </summary>
        public string StoreyName 
        { 
            get 
            {
                try
                {
                    if (mMDI == null)
                        return null;
                    if (!mMDI.NcTree.NODE_SetAsCurrent(mID))
                        return null;
                    return mMDI.NcTree.NODE_GetName();

                }
                catch (System.Exception ex)
                {
                    Globals.AddError(ex);
                    return null;
                }
            }
            set 
            {
                try
                {
                    // Null or empty names are ignored. The storey combo box is refreshed only
                    // after a real rename.
                    if (mMDI.NcTree.NODE_SetAsCurrent(mID) && value != null && value.Length > 0)
                    {
                        mMDI.NcTree.NODE_SetName(value);
                        mMDI.RefreshStoreyComboBox();
                    }
                }
                catch (System.Exception ex)
                {
                    Globals.AddError(ex);
                }
            }
        }

        /// <summary>
        /// Search all Styles (be aware of the dormers) in this storey.
        /// Styles are part of logical nodes (80101)
        /// </summary>
        /// <param name="withDormerStyles">TRUE = all style, FALSE = only roof styles</param>
        /// <returns>
        /// IDs from Tree: Type 80801        
        /// </returns>
        private longArrayW RoofStyles(bool withDormerStyles)
        {
            try
            {
                NCTreeStructW tree = mMDI.NcTree;
                longArrayW nodeIDs = tree.BOUGH_GetTreeIDArray(mID,Beaver.ProjectData.RoofStylesArray());
                // A null result yields null, and GetStyleCount and GetStyle then throw. The Count
                // < 0 test never holds.
                if (nodeIDs == null || nodeIDs.Count < 0)
                    return null;
                if (withDormerStyles)
                    return nodeIDs;

                longArrayW result = new longArrayW();
                for (int i = 0; i < nodeIDs.Count; i++)
                {
                    if (tree.NODE_SetAsCurrent(nodeIDs.ItemVal(i)))
                    {
                        int parent = tree.NODE_GetParentID();
                        if (tree.NODE_SetAsCurrent(parent) &&  tree.NODE_GetMachineNumber() != 80201)
                        {
                            result.Add(nodeIDs.ItemVal(i));
                        }
                    }
                }
                return result;
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
                return null;
            }
        }

        /// <summary>
        /// return the number of roof styles in this storey (be aware of the dormers)
        /// </summary>
        /// <param name="withDormerStyles">TRUE = with dormers, FALSE = only roof</param>
        /// <returns></returns>
        public int GetStyleCount(bool withDormerStyles)
        {
            return RoofStyles(withDormerStyles).Count;
        }

        /// <summary>
        /// create a new Style Scene, which is wrapped in a VelveRix Managed class
        /// </summary>
        /// <param name="iStyle">Index of RoofStyleID (see Function RoofStyles())</param>
        /// <param name="withDormerStyles">TRUE = with dormers, FALSE = only roof</param>
        /// <returns></returns>
        public VelveRix.IRoof.IStyle GetStyle(int iStyle, bool withDormerStyles)
        {
            try
            {
                longArrayW styleIDs = RoofStyles(withDormerStyles);
                if (styleIDs.Count < 1)
                    return null;
                var style = Beaver.ProjectData.CreateRoofStyleFromTree87(mMDI.NcTree,styleIDs.ItemVal(iStyle));
                if (style == null)
                    return null;

                style.Compute();
                
                Beaver.Intern.Plugin.Roof.Style wstyle = new Roof.Style(style, mMDI);
                return wstyle;
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
                return null;
            }
        }

        /// <summary>
        /// create a new build section with name on this storey 
        /// </summary>
        /// <param name="buildSecName">Name of build setcion</param>
        /// <returns></returns>
        public bool CreateNewBuildSection(string buildSecName)
        {
            try
            {
                if (mMDI == null)
                    return false;
                //Name is not allowed to exists, find unused name
                longArrayW existingStoreys = mMDI.NcTree.BOUGH_GetTreeIDArray(this.mID, (80002), (80002));
                if (existingStoreys != null && existingStoreys.Count > 0)
                {
                    for (int i = 0; i < existingStoreys.Count; i++)
                    {
                            if (mMDI.NcTree.NODE_SetAsCurrent(existingStoreys.ItemVal(i)))
                            {
                                if (mMDI.NcTree.NODE_GetName() == buildSecName)
                                {
                                    buildSecName = buildSecName + "_1";
                                }
                            }
                    }
                }
                // The new section takes this storey's current level.
                return mMDI.project.CreateBuildingSection(null, "", buildSecName , this.StoreyNiveau, false);

            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
                return false;
            }
        }
    }

    /// <summary>
    /// Implements a StoreyArray for the Building
    /// </summary>
    public class StoreyArray : VelveRix.IStoreyArray
    {
        private MDIParent mMDI = null;
        public intCollection mIds = new intCollection();
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="parent"></param>
        public StoreyArray(MDIParent parent){ mMDI = parent; }

        public int Count
        {
            get { return mIds.Count; }
         }

        public IStorey Item(int i)
        {
            try
            {
                // An invalid index returns a storey with ID -1 instead of throwing.
                return new Storey(mMDI, mIds[i].mVal);
            }
            catch { return new Storey(mMDI, -1); }
        }
    }

    /// <summary>
    /// Implements the BuildingClass of the VelveRix Plugin
    /// </summary>
    public class Building : VelveRix.IBuilding
    {
        private MDIParent mMDI = null;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="parent"></param>
        public Building(MDIParent parent) { mMDI = parent; }

        /// <summary>
        /// Return the Building ID (==1)
        /// </summary>
        public int Id { get { return 1; } }

        /// <summary>
        /// Return a Collection of all storeys in this building
        /// </summary>
        /// <returns></returns>
        public VelveRix.IStoreyArray GetStoreys()
        {
            StoreyArray chlds = new StoreyArray(mMDI);
            // GoToBuilding leaves the building node current, and its clients are the storeys.
            if (!mMDI.project.GoToBuilding())
                return chlds;

            int cnt = mMDI.NcTree.NODE_ClientGetCnt();
            for (int i = 0; i < cnt; i++)
                chlds.mIds.Add(mMDI.NcTree.NODE_ClientGetID(i));
            return chlds;
        }
        /// <summary>
        /// Create a new storey in this buidling on level niveau
        /// </summary>
        /// <param name="niveau">Hight of storey</param>
        /// <param name="withBasePlate">Create a basePlate (400/300, Th:20) for new storey</param>
        /// <param name="storeyName">the name for the new storey</param>
        /// <returns></returns>
        public bool CreateNewStorey(string storeyName, double niveau, bool withBasePlate, double ffb = 0.0)
        {
            try
            {
                if (mMDI == null)
                    return false;
                 //Name is not allowed to exists, search until we find free name
                longArrayW existingStoreys = mMDI.NcTree.BOUGH_GetTreeIDArray(0, (80001), (80001));
                if (existingStoreys != null && existingStoreys.Count > 0)
                {
                    for (int i = 0; i < existingStoreys.Count; i++)
                    {
                        if (mMDI.NcTree.NODE_SetAsCurrent(existingStoreys.ItemVal(i)))
                        {
                            if (mMDI.NcTree.NODE_GetName() == storeyName)
                            {
                                // The suffix is added at most once per match, so "A" can become
                                // "A_1" even if "A_1" already exists.
                                storeyName = storeyName + "_1";
                            }
                        }
   
                    }
                }
                bool stat = false;
                if (withBasePlate)
                    stat = mMDI.project.CreateStorey(storeyName, string.Empty, niveau, true, 400, 300, 20, null, ffb);
                        else
                            stat =  mMDI.project.CreateStorey(storeyName, niveau, true, ffb);

                if (stat)
                {
                    /*
                     * Storey collection is build only if storey active.
                     * Build 3D view
                     */
                    if (mMDI.cntChilds < 1)
                        mMDI.view.Open3DView(false);

                    ((ChildViewBase)mMDI.ActiveChild).RefreshStoreyColl();
                    mMDI.view.RebuildAll(true);
                    mMDI.SetButtons();
                    mMDI.ShowMenus();
                    mMDI.MenuItmVis(true);
                }
                return stat;
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
                return false;
            }
        }

        /// <summary>
        /// Refresh the storey collection when changes are made from the Velverix dll
        /// </summary>
        public void RefreshStoreyCollection()
        {
            if (mMDI == null)
                return;
            // Nothing is done when there is no active child view.
            ChildViewBase cview = (ChildViewBase)this.mMDI.ActiveChild;
            if (cview != null)
            cview.RefreshStoreyColl();
        }
    }

    /// <summary>
    /// Implements a Layer. Not implemented !!!
    /// </summary>
    public class Layer : VelveRix.ILayer
    {
        private MDIParent mMDI = null;
        private int mNumber = -1;
        public Layer(MDIParent parent, int number)
        {
            mMDI = parent;
            mNumber = number;
        }
        public int LayerNumber { get { return mNumber; } }
    }
}
