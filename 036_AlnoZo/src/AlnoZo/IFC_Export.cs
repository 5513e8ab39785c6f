/*
 * Exports the building model held in the host's node tree to an IFC file through a native library.
 * The tree is walked storey by storey, then building by building, and each visible element found
 * under a building is sent as a beam, wall, chimney, roof, dormer, slab, hole or frame part.
 * Element calls such as SetBeam, AddSlab or AddRoof carry a name, sizes and placement. The point
 * and triangle calls that follow them (AddPointToSlab, AddPolyLoopToBRep and the like) carry no
 * name, so they depend on coming right after the element call they describe. The tree works as a
 * cursor: NODE_SetAsCurrent selects a node, and calls without an ID, such as NODE_GetName,
 * NODE_GetBox and NODE_GetMachineNumber, read that node, so call order matters throughout. Lengths
 * are scaled by 0.01, heights are made relative to the storey's elevation, and WriteFile is called
 * once after all storeys have been walked.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using BeaverDll.View3D.XModel;
using VelveRix;
using MCppLink;
using static BeaverDll.Common.Globals;
using BeaverDll.Common;
using System.Windows.Forms;

namespace AlnoZo
{
    /// <summary>
    /// Keeps the plugin, its host and the node tree in static fields, so every instance shares them
    /// and constructing another instance replaces them for all. IFC_LoadExport reads only these
    /// fields, so a constructor must have run before it.
    /// </summary>
    class IFC_Export
    {
        /// <summary>
        /// Plugin used for storey and building visibility and for the resource strings that name
        /// the layer option attributes.
        /// </summary>
        private static Plugin mPlug;
        /// <summary>
        /// Host whose ViewModell object collection maps tree IDs to view objects; each element is
        /// looked up there to test mIsActiveToView and to read its tessellated surfaces.
        /// </summary>
        private static IPluginHost mRaltalia;
        /// <summary>
        /// Node tree read by every export step; its current node is shared state that each step
        /// sets before reading names, boxes, movements or machine numbers.
        /// </summary>
        private static NCTreeStructW mTree;

        /// <summary>
        /// Copies the plugin, its host and its tree into the static fields. If reading them throws,
        /// the error is logged and not rethrown, and any field not yet assigned keeps its earlier
        /// value.
        /// </summary>
        public IFC_Export(Plugin plug)
        {
            try
            {
                mPlug = plug;
                mRaltalia = plug.Raltalia;
                mTree = mPlug.Raltalia.getNCTreeStruct;
            }
            catch (Exception e)
            {
                AddError(e);
            }
        }

        #region Dlls....

        /// <summary>
        /// Called once, after every storey has been walked, with the target path and the export
        /// flag unchanged. Every import in this region uses cdecl and passes strings as
        /// single-byte, null-terminated pointers (LPStr).
        /// </summary>
        [DllImport("Ifc_Interface.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void WriteFile([MarshalAs(UnmanagedType.LPStr)] string path, bool calmevexIFC);
        [DllImport("Ifc_Interface.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void SetStorey([MarshalAs(UnmanagedType.LPStr)] string name, double elevation);
        /// <summary>
        /// Beam element: width, height, length, a start point and a 4×4 matrix passed row by row.
        /// Callers fill the first three rows with the rotation part of a Matrix43 and the fourth
        /// row with its translation scaled by 0.01, and pass 0 as the fourth value of every row.
        /// </summary>
        [DllImport("Ifc_Interface.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void SetBeam([MarshalAs(UnmanagedType.LPStr)] string name, double width, double height, double length,
            double startX, double startY, double startZ,
            double matA1, double matA2, double matA3, double matA4,
            double matB1, double matB2, double matB3, double matB4,
            double matC1, double matC2, double matC3, double matC4,
            double matD1, double matD2, double matD3, double matD4);

        [DllImport("Ifc_Interface.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void SetBeamStartEnd([MarshalAs(UnmanagedType.LPStr)] string name, double width, double height, double length,
            double startX, double startY, double startZ,
        double endX, double endY, double endZ,
            double matA1, double matA2, double matA3, double matA4,
            double matB1, double matB2, double matB3, double matB4,
            double matC1, double matC2, double matC3, double matC4,
            double matD1, double matD2, double matD3, double matD4);
        /// <summary>
        /// Wall element with the same argument layout as SetBeam. The AddLayer, SetAttribute and
        /// SetHole calls for the wall come after it.
        /// </summary>
        [DllImport("Ifc_Interface.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void SetWall([MarshalAs(UnmanagedType.LPStr)] string name, double width, double height, double length,
            double startX, double startY, double startZ,
            double matA1, double matA2, double matA3, double matA4,
            double matB1, double matB2, double matB3, double matB4,
            double matC1, double matC2, double matC3, double matC4,
            double matD1, double matD2, double matD3, double matD4);
        [DllImport("Ifc_Interface.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void SetWallStartEnd([MarshalAs(UnmanagedType.LPStr)] string name, double width, double height, double length,
            double startX, double startY, double startZ,
            double endX, double endY, double endZ,
            double matA1, double matA2, double matA3, double matA4,
            double matB1, double matB2, double matB3, double matB4,
            double matC1, double matC2, double matC3, double matC4,
            double matD1, double matD2, double matD3, double matD4);

        /// <summary>
        /// Name and value pair; in this file it is called right after AddLayer, so it describes the
        /// layer just added.
        /// </summary>
        [DllImport("Ifc_Interface.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void SetAttribute([MarshalAs(UnmanagedType.LPStr)] string name, [MarshalAs(UnmanagedType.LPStr)] string val);
        /// <summary>
        /// Called after SetWall, once per layer node of that wall, with the layer's thickness
        /// scaled by 0.01.
        /// </summary>
        [DllImport("Ifc_Interface.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void AddLayer([MarshalAs(UnmanagedType.LPStr)] string name,double width);
        /// <summary>
        /// Opening in a wall: width, height, length and an insertion point. No matrix is passed, so
        /// only the point places it.
        /// </summary>
        [DllImport("Ifc_Interface.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void SetHole([MarshalAs(UnmanagedType.LPStr)] string name, double width, double height, double length,
            double startX, double startY, double startZ);
        /// <summary>
        /// Chimney element with the same argument layout as SetBeam.
        /// </summary>
        [DllImport("Ifc_Interface.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void SetChimney([MarshalAs(UnmanagedType.LPStr)] string name, double width, double height, double length,
            double startX, double startY, double startZ,
            double matA1, double matA2, double matA3, double matA4,
            double matB1, double matB2, double matB3, double matB4,
            double matC1, double matC2, double matC3, double matC4,
            double matD1, double matD2, double matD3, double matD4);
        /// <summary>
        /// One triangle given as three corner points. SetPointsFromSurface calls it once per
        /// triangle, after an element call, to give that element its tessellated body.
        /// </summary>
        [DllImport("Ifc_Interface.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void AddPolyLoopToBRep(double p1X, double p1Y, double p1Z, double p2X, double p2Y, double p2Z, double p3X, double p3Y, double p3Z);

        /// <summary>
        /// Slab element with thickness, start point and matrix; its outline follows as
        /// AddPointToSlab calls. Window and door frame parts are also sent through it, under the
        /// name Frame.
        /// </summary>
        [DllImport("Ifc_Interface.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void AddSlab([MarshalAs(UnmanagedType.LPStr)] string name, double width,
            double startX, double startY, double startZ,
            double matA1, double matA2, double matA3, double matA4,
            double matB1, double matB2, double matB3, double matB4,
            double matC1, double matC2, double matC3, double matC4,
            double matD1, double matD2, double matD3, double matD4);
        /// <summary>
        /// Outline point in the slab's own plane, with both coordinates already scaled by 0.01 by
        /// the caller.
        /// </summary>
        [DllImport("Ifc_Interface.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void AddPointToSlab(double X, double Y);

        
        [DllImport("Ifc_Interface.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void SetHoleSlab([MarshalAs(UnmanagedType.LPStr)] string name, double width, double height, double length,
            double startX, double startY, double startZ);
        /// <summary>
        /// Begins a roof. The surfaces, openings and dormers sent after it carry no roof name and
        /// follow it in call order.
        /// </summary>
        [DllImport("Ifc_Interface.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void AddRoof([MarshalAs(UnmanagedType.LPStr)] string name);
        /// <summary>
        /// Roof surface with thickness, placement and matrix; its outline follows as
        /// AddPointToRoofSurface calls.
        /// </summary>
        [DllImport("Ifc_Interface.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void AddSurfaceToRoof([MarshalAs(UnmanagedType.LPStr)] string name, double width,
            double startX, double startY, double startZ,
            double matA1, double matA2, double matA3, double matA4,
            double matB1, double matB2, double matB3, double matB4,
            double matC1, double matC2, double matC3, double matC4,
            double matD1, double matD2, double matD3, double matD4);
        /// <summary>
        /// Outline point of a roof surface. The caller shifts X by half the surface's sizeX before
        /// scaling it.
        /// </summary>
        [DllImport("Ifc_Interface.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void AddPointToRoofSurface(double X, double Y);

        /// <summary>
        /// Begins a dormer in the current roof; its surfaces follow through AddSurfaceToDormer.
        /// </summary>
        [DllImport("Ifc_Interface.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void AddDormerToRoof([MarshalAs(UnmanagedType.LPStr)] string name);
        /// <summary>
        /// Dormer surface with the same layout as AddSurfaceToRoof.
        /// </summary>
        [DllImport("Ifc_Interface.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void AddSurfaceToDormer([MarshalAs(UnmanagedType.LPStr)] string name, double width,
            double startX, double startY, double startZ,
            double matA1, double matA2, double matA3, double matA4,
            double matB1, double matB2, double matB3, double matB4,
            double matC1, double matC2, double matC3, double matC4,
            double matD1, double matD2, double matD3, double matD4);
        /// <summary>
        /// Outline point of a dormer surface, shifted and scaled the same way as roof surface
        /// points.
        /// </summary>
        [DllImport("Ifc_Interface.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void AddPointToDormerSurface(double X, double Y);
        /// <summary>
        /// Begins an opening in a roof surface; its outline follows as AddPointToOpening calls, and
        /// no points follow when the opening has no polygon.
        /// </summary>
        [DllImport("Ifc_Interface.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void AddOpening([MarshalAs(UnmanagedType.LPStr)] string name);
        [DllImport("Ifc_Interface.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void AddPointToOpening(double X, double Y);


        [DllImport("Ifc_Interface.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void AddBuildingElementProxy([MarshalAs(UnmanagedType.LPStr)] string name,
            double matA1, double matA2, double matA3, double matA4,
            double matB1, double matB2, double matB3, double matB4,
            double matC1, double matC2, double matC3, double matC4,
            double matD1, double matD2, double matD3, double matD4);
        #endregion


        /// <summary>
        /// Walks storey → building → element groups and streams every visible element to the native
        /// writer, then writes the file once. calmevexIFC also enables the extra export of codes
        /// 80600–80697, 10201 and 10202 when it is false. Each element group has its own try block,
        /// so a failure in one group is logged and the remaining groups still run.
        /// </summary>
        public void IFC_LoadExport(string path, bool calmevexIFC)
        {
            // This try covers the whole walk. An exception that no inner catch takes ends the
            // export here, and WriteFile is not reached.
            try
            {
                // Selects the root, ID 0, before the storeys under it are collected.
                mTree.NODE_SetAsCurrent(0);
                // Storey nodes under the root, matched by code 80001.
                longArrayW mIdsChilds = mTree.BOUGH_GetTreeIDArray(0, 80001, 80001);
                // Without storeys nothing is sent and no file is written.
                if (mIdsChilds == null || mIdsChilds.Count == 0) return;

                for (int i = 0; i < mIdsChilds.Count; i++)
                {
                    // Visibility is asked for by the storey's position i in this array, not by its
                    // tree ID, so the host's storey order has to match the order returned here.
                    if (!mPlug.Raltalia.GetVisiStorey(i))
                        continue;

                    // The storey becomes the current node so that its name and its movement can be
                    // read.
                    mTree.NODE_SetAsCurrent(mIdsChilds.ItemVal(i));
                    string storeyName = mTree.NODE_GetName();
                    // Movement 0 holds the storey's placement. Every element below subtracts this
                    // Z from its own Z.
                    MovementW mMoveStorey = mTree.NODE_MovementGet(0);

                    // Example: a dValZ of 280 gives a storey elevation of 2.8.
                    if (mMoveStorey != null)
                        SetStorey(storeyName, mMoveStorey.dValZ * 0.01);
                    else
                    {
                        // A storey without a movement gets a new MovementW, so the later
                        // mMoveStorey.dValZ reads have an object; SetStorey receives 0 directly in
                        // this case.
                        mMoveStorey = new MovementW();
                        SetStorey(storeyName, 0);
                    }

                    // Codes 40000 to 40009 without 40005. The list is used three ways below. An
                    // element whose grandparent has one of these codes is left out of the first
                    // beam group. A 10506 slab whose grandparent has one is left out. The layers
                    // of a 41010 wall are that wall's children found with these codes.
                    longArrayW mNotToExp = new longArrayW();
                    mNotToExp.Add(40000);
                    mNotToExp.Add(40001);
                    mNotToExp.Add(40002);
                    mNotToExp.Add(40003);
                    mNotToExp.Add(40004);
                    mNotToExp.Add(40006);
                    mNotToExp.Add(40007);
                    mNotToExp.Add(40008);
                    mNotToExp.Add(40009);

                    // Codes for the first beam group: 10000 to 10150 (151 codes) plus 10198 and
                    // 10207.
                    longArrayW ParentcodesWall = new longArrayW();
                    for (int z = 10000; z < 10151; z++) ParentcodesWall.Add(z);
                    ParentcodesWall.Add(10198);
                    ParentcodesWall.Add(10207);

                    // Codes for the beams inside each 41010 wall: the same 10000 to 10150 range
                    // and 10198, plus 10506 in place of 10207.
                    longArrayW ParentcodesBeam = new longArrayW();
                    for (int z = 10000; z < 10151; z++) ParentcodesBeam.Add(z);
                    ParentcodesBeam.Add(10198);
                    ParentcodesBeam.Add(10506);//Rahmen

                    // Nodes matching these codes, 80101 to 80103, are sent through AddRoof in the
                    // roof group below, while the single Provider code, 44001, is the one sent
                    // through SetChimney.
                    longArrayW Chimney = new longArrayW();
                    Chimney.Add(80101);
                    Chimney.Add(80102);
                    Chimney.Add(80103);

                    longArrayW Provider = new longArrayW();
                    Provider.Add(44001);

                    // Slab codes. 10506 is also in ParentcodesBeam, and in the slab group a 10506
                    // node is sent as a beam rather than as a slab.
                    longArrayW ParentcodesSlab = new longArrayW();
                    ParentcodesSlab.Add(10502);
                    ParentcodesSlab.Add(10501); //Decke
                    ParentcodesSlab.Add(10503);
                    ParentcodesSlab.Add(83010);//Podest
                    ParentcodesSlab.Add(83011);//Ueberstand
                    ParentcodesSlab.Add(10506);

                    // Building nodes, code 80002, under this storey. All the code lists above are
                    // rebuilt for every storey.
                    longArrayW mIdsChilds2 = mTree.BOUGH_GetTreeIDArray(mIdsChilds.ItemVal(i), 80002, 80002);
                    for (int z = 0; z < mIdsChilds2.Count; z++)
                    {
                        // Building visibility is asked for by storey position i and building
                        // position z, both positions in the returned arrays.
                        if (!mPlug.Raltalia.GetVisiBuilding(i, z))
                            continue;

                        // First beam group. It has no try of its own, so an exception here reaches
                        // the outer catch and ends the whole export, unlike the groups that
                        // follow.
                        longArrayW wallIds = mTree.BOUGH_GetTreeIDArray(mIdsChilds2.ItemVal(z), ParentcodesWall);
                        for (int q = 0; q < wallIds.Count; q++)
                        {
                            int itemID = wallIds.ItemVal(q);
                            MBaseObj tempObj = mRaltalia.ViewModell.objCollection.FindAboutTreeID(itemID);
                            // An element is sent only when the host has a view object for it and
                            // that object is active to view.
                            if (tempObj != null && tempObj.mIsActiveToView)
                            {
                                // Moves the cursor from the element up to its grandparent, whose
                                // machine number decides whether the element is exported.
                                mTree.NODE_SetAsCurrent(itemID);
                                mTree.NODE_SetAsCurrent(mTree.NODE_GetParentID());
                                mTree.NODE_SetAsCurrent(mTree.NODE_GetParentID());

                                int machnr = mTree.NODE_GetMachineNumber();
                                bool toExp = false;
                                // toExp becomes true when the grandparent's code is in mNotToExp,
                                // and only then is the element skipped; the loop has no break, so
                                // it scans the whole list either way.
                                for (int g = 0; g < mNotToExp.Count; g++)
                                {
                                    if (machnr == mNotToExp.ItemVal(g))
                                    {
                                        toExp = true;
                                    }
                                }
                                if (!toExp)
                                {
                                    //export the Surface!!
                                    mTree.NODE_SetAsCurrent(itemID);
                                    // The cursor was put back on the element just before this,
                                    // because the check above left it on the grandparent and the
                                    // name and box have to come from the element.
                                    string name = mTree.NODE_GetName();
                                    XYZW minP, maxP;
                                    minP = new XYZW();
                                    maxP = new XYZW();
                                    // Fills minP and maxP with the element's box; its X extent
                                    // becomes the beam length, and its Z values choose the axis
                                    // height.
                                    mTree.NODE_GetBox(true, minP, maxP, false);
                                    FormularCut wallCut = new FormularCut(mTree, itemID, ePageTypes.ReturnAsCircle);
                                    // The axis is taken half the width to one side. For Z it uses
                                    // minZ when |maxZ| exceeds 0.01, and half of minZ otherwise.
                                    // Example: maxZ 0 and minZ -20 give a Z offset of -10.
                                    EqRay axis = wallCut.GetAxis(-wallCut.sizeY * .5, Math.Abs(maxP.GetZ()) > 0.01 ? minP.GetZ() : minP.GetZ() * .5);

                                    VecXYZ nvecmaxP = new VecXYZ(maxP.GetX(), maxP.GetY(), maxP.GetZ());
                                    VecXYZ nvecminP = new VecXYZ(minP.GetX(), minP.GetY(), minP.GetZ());

                                    VecXYZ vec = axis.Dir;
                                    vec.Normalize();

                                    // The beam length is the box's X extent. Example: minX 100 and
                                    // maxX 550 give 450, which is sent as 4.5.
                                    double chainLength = nvecmaxP.X - nvecminP.X;

                                    // The axis origin is mapped by the inverse matrix into the
                                    // element's local frame. The origin is then moved along the
                                    // normalized axis direction by the X distance between that
                                    // local point and the box minimum. Example: a local X of 30
                                    // and a box minX of 0 move it by 30.
                                    VecXYZ p1 = wallCut.matrixInvers.MultPoint(axis.Org);
                                    double delta = Math.Abs(nvecminP.X - p1.X);
                                    vec *= delta;
                                    axis.Org += vec;

                                    //Chainlength Dir?? of the beam
                                    axis.Dir.Normalize();
                                    axis.Dir *= chainLength;
                                    Matrix43 m43 = wallCut.matrix;

                                    // Sizes are scaled by 0.01, and origin and translation values
                                    // are rounded to 10 decimals, with both Z values made relative
                                    // to the storey. Example: an origin Z of 300 in a storey at
                                    // 280 is sent as 0.2. The rotation rows are sent unscaled.
                                    SetBeam(name, wallCut.sizeY * .01, wallCut.sizeZ * .01, chainLength * .01,
                                    Math.Round(axis.Org.fX * .01, 10), Math.Round(axis.Org.fY * .01, 10), Math.Round((axis.Org.fZ - mMoveStorey.dValZ) * .01, 10),
                                    Math.Round(m43.M11, 10), Math.Round(m43.M12, 10), Math.Round(m43.M13, 10), 0,
                                    Math.Round(m43.M21, 10), Math.Round(m43.M22, 10), Math.Round(m43.M23, 10), 0,
                                    Math.Round(m43.M31, 10), Math.Round(m43.M32, 10), Math.Round(m43.M33, 10), 0,
                                    Math.Round(m43.M41 * .01, 10), Math.Round(m43.M42 * .01, 10), Math.Round((m43.M43 - mMoveStorey.dValZ) * .01, 10), 0);
                                    //Surface!!
                                    foreach (SolidTesselSurface sur in tempObj.mSurfaces)
                                    {
                                        // Each tessellated surface of the view object is then sent
                                        // as triangles following the SetBeam call. The storey
                                        // elevation is passed already scaled by 0.01.
                                        SetPointsFromSurface(sur, wallCut.matrix, mMoveStorey.dValZ * .01);
                                    }
                                }

                            }
                        }
                        //chimneys....
                        try
                        {
                            // Provider group: code 44001 nodes, sent with SetChimney. Its own try
                            // keeps a failure here from stopping the roof, slab and wall groups of
                            // this building.
                            longArrayW tempIds = mTree.BOUGH_GetTreeIDArray(mIdsChilds2.ItemVal(z), Provider);
                            for (int q = 0; q < tempIds.Count; q++)
                            {
                                int itemID = tempIds.ItemVal(q);
                                MBaseObj tempObj = mRaltalia.ViewModell.objCollection.FindAboutTreeID(itemID);
                                if (tempObj != null && tempObj.mIsActiveToView)
                                {
                                    mTree.NODE_SetAsCurrent(itemID);
                                    FormularCut wallCut = new FormularCut(mTree, itemID, ePageTypes.ReturnAsCircle);
                                    EqRay axis = wallCut.GetAxis();

                                    XYZW minP, maxP;
                                    minP = new XYZW();
                                    maxP = new XYZW();
                                    mTree.NODE_GetBox(true, minP, maxP, false);
                                    // The same axis offsets as in the first beam group.
                                    axis = wallCut.GetAxis(-wallCut.sizeY * .5, Math.Abs(maxP.GetZ()) > 0.01 ? minP.GetZ() : minP.GetZ() * .5);

                                    // Sent under a fixed name, with the cut's sizeX as length. X
                                    // and Y come from the axis origin, while the start Z is the
                                    // negated storey elevation rather than an axis value.
                                    SetChimney("Schornstein", wallCut.sizeY * .01, wallCut.sizeZ * .01, wallCut.sizeX * .01,
                                        Math.Round(axis.Org.fX * .01, 10), Math.Round(axis.Org.fY * .01, 10), -mMoveStorey.dValZ * .01,
                                        Math.Round(wallCut.matrix.M11, 10), Math.Round(wallCut.matrix.M12, 10), Math.Round(wallCut.matrix.M13, 10), 0,
                                        Math.Round(wallCut.matrix.M21, 10), Math.Round(wallCut.matrix.M22, 10), Math.Round(wallCut.matrix.M23, 10), 0,
                                        Math.Round(wallCut.matrix.M31, 10), Math.Round(wallCut.matrix.M32, 10), Math.Round(wallCut.matrix.M33, 10), 0,
                                        Math.Round(wallCut.matrix.M41 * .01, 10), Math.Round(wallCut.matrix.M42 * .01, 10), Math.Round((wallCut.matrix.M43 - mMoveStorey.dValZ) * .01, 10), 0);

                                    foreach (SolidTesselSurface sur in tempObj.mSurfaces)
                                    {
                                        SetPointsFromSurface(sur, wallCut.matrix, mMoveStorey.dValZ * .01);
                                    }
                                }
                            }
                        }
                        catch (Exception e)
                        {
                            AddError(e);
                        }
                        // Roof group, for the nodes that match the Chimney codes, in its own try.
                        try
                        {
                            longArrayW tempIds = mTree.BOUGH_GetTreeIDArray(mIdsChilds2.ItemVal(z), Chimney);
                            for (int q = 0; q < tempIds.Count; q++)
                            {
                                int itemID = tempIds.ItemVal(q);
                                MBaseObj tempObj = mRaltalia.ViewModell.objCollection.FindAboutTreeID(itemID);
                                // Here only an existing, inactive view object skips the node; a
                                // node without a view object is still sent.
                                if (tempObj != null && !tempObj.mIsActiveToView)
                                    continue;

                                mTree.NODE_SetAsCurrent(itemID);

                                // A node whose parent has code 80201 is skipped; 80201 is also the
                                // first code of the dormer list further down.
                                if (mTree.NODE_GetMachineNumber(mTree.NODE_GetParentID()) == 80201)
                                    continue;

                                string name = mTree.NODE_GetName();
                                FormularCut wallCut = new FormularCut(mTree, itemID, ePageTypes.ReturnAsCircle);

                                // Begins the roof that the surfaces, openings and dormers sent
                                // below follow.
                                AddRoof(name);

                                // Surface codes searched under the roof; the same codes reappear
                                // in the dormer surface list.
                                longArrayW roofParentCode = new longArrayW();
                                roofParentCode.Add(80400);//DECKUNG
                                roofParentCode.Add(80399);//DECKUNG_ABSCHNITT
                                roofParentCode.Add(80450);//TRAUFE
                                roofParentCode.Add(80469);//ELEMENT_MAUERLATTE
                                roofParentCode.Add(80459);//ANSPARUNG
                                roofParentCode.Add(80465);//SPARREN_KEHLE
                                roofParentCode.Add(80462);//AUFSCHIEFUNG_LISENE
                                roofParentCode.Add(80461);//AUFSCHIEFUNG_SCHIFTER
                                roofParentCode.Add(80460);//AUFSCHIEFUNG_SPARREN
                                roofParentCode.Add(80463);//AUFSCHIEFUNG_WALM

                                longArrayW surfaceIDs = mTree.BOUGH_GetTreeIDArray(itemID, roofParentCode);
                                for (int e = 0; e < surfaceIDs.Count; e++)
                                {
                                    int SurfaceItemPara = surfaceIDs.ItemVal(e);

                                    MBaseObj tempObjSurface = mRaltalia.ViewModell.objCollection.FindAboutTreeID(SurfaceItemPara);
                                    // Inactive surfaces are skipped. Surfaces without a view
                                    // object still go through, but their triangles are not sent.
                                    if (tempObjSurface != null && !tempObjSurface.mIsActiveToView)
                                        continue;

                                    mTree.NODE_SetAsCurrent(SurfaceItemPara);

                                    // The parent is passed with a depth argument of 6. When the
                                    // node reached that way has code 80201, both the surface and
                                    // its opening search are skipped.
                                    if (mTree.NODE_GetMachineNumber(mTree.NODE_GetParentID(mTree.NODE_GetParentID(), 6)) == 80201)
                                        continue;

                                    string name2 = mTree.NODE_GetName();
                                    FormularCut plateCut = new FormularCut(mTree, SurfaceItemPara, ePageTypes.ReturnAsCircle);
                                    EqRay axisPlate = plateCut.GetAxis();

                                    // Without a polygon no surface is sent, but the opening search
                                    // below still runs for this surface.
                                    PolygonW polygon = mTree.PLATE_GetPolygon(SurfaceItemPara);

                                    if (polygon != null)
                                    {
                                        // Thickness is sizeZ, and the origin's Z is lowered by
                                        // half of it. Example: origin Z 500, storey 280 and
                                        // thickness 20 give (500 - 280 - 10) × 0.01 = 2.1.
                                        AddSurfaceToRoof(name2, plateCut.sizeZ * .01,
                                            Math.Round(axisPlate.Org.fX * .01, 10), Math.Round(axisPlate.Org.fY * .01, 10), Math.Round((axisPlate.Org.fZ - mMoveStorey.dValZ - plateCut.sizeZ * .5) * .01, 10),
                                        Math.Round(plateCut.matrix.M11, 10), Math.Round(plateCut.matrix.M12, 10), Math.Round(plateCut.matrix.M13, 10), 0,
                                        Math.Round(plateCut.matrix.M21, 10), Math.Round(plateCut.matrix.M22, 10), Math.Round(plateCut.matrix.M23, 10), 0,
                                        Math.Round(plateCut.matrix.M31, 10), Math.Round(plateCut.matrix.M32, 10), Math.Round(plateCut.matrix.M33, 10), 0,
                                        Math.Round(plateCut.matrix.M41 * .01, 10), Math.Round(plateCut.matrix.M42 * .01, 10), Math.Round((plateCut.matrix.M43 - mMoveStorey.dValZ) * .01, 10), 0);

                                        for (int r = 0; r < polygon.Count; r++)
                                        {
                                            PolyPointW polyPoint = polygon.Item(r);
                                            // Polygon X is moved by half the cut's sizeX before
                                            // scaling. Example: with sizeX 400, X -200 becomes 0
                                            // and X 200 becomes 4.
                                            double x1 = (polyPoint.X + plateCut.sizeX * .5) * .01;
                                            AddPointToRoofSurface(x1, polyPoint.Y * .01);
                                        }
                                        //and now the tesselation polygon...
                                        if (tempObjSurface != null && tempObjSurface.mSurfaces != null)
                                        {
                                            // Triangles are sent only when the surface has a view
                                            // object with a surface list.
                                            foreach (SolidTesselSurface sur in tempObjSurface.mSurfaces)
                                            {
                                                SetPointsFromSurface(sur, wallCut.matrix, mMoveStorey.dValZ * .01);
                                            }
                                        }
                                    }

                                    // Opening codes, searched under the parent of the current
                                    // surface. The search runs once for every surface that reaches
                                    // this point.
                                    longArrayW roofParentCode3 = new longArrayW();
                                    roofParentCode3.Add(80455);//DECKUNG_DURCHBRUCH
                                    roofParentCode3.Add(80452);//DACHFLAECHENFENSTER
                                    roofParentCode3.Add(80453);//DACHFLAECHENLUK
                                    roofParentCode3.Add(80454);//DECKUNG_DACHFENSTER
                                    roofParentCode3.Add(80458);//DECKUNG_DURCHBRUCH_POLYGON
                                    roofParentCode3.Add(80456);//DECKUNG_DURCHLICHT
                                    roofParentCode3.Add(80457);//DECKUNG_DURCHLICHT_POLYGON
                                    roofParentCode3.Add(80451);//DACHFENSTER_SCHAECHTE

                                    longArrayW surfaceIDs2 = mTree.BOUGH_GetTreeIDArray(mTree.NODE_GetParentID(), roofParentCode3);
                                    for (int br = 0; br < surfaceIDs2.Count; br++)
                                    {
                                        int SurfaceItemPara2 = surfaceIDs2.ItemVal(br);
                                        // Each opening found begins with a fixed name, even when
                                        // it has no polygon and so gets no points.
                                        AddOpening("Oeffnung");

                                        PolygonW polygon2 = mTree.PLATE_GetPolygon(SurfaceItemPara2);
                                        if (polygon2 != null)
                                        {
                                            for (int r = 0; r < polygon2.Count; r++)
                                            {
                                                PolyPointW polyPoint = polygon2.Item(r);
                                                // Opening points use the enclosing roof surface's
                                                // sizeX for the shift, not the opening's own size.
                                                double x1 = (polyPoint.X + plateCut.sizeX * .5) * .01;
                                                AddPointToOpening(x1, polyPoint.Y * .01);
                                            }
                                        }
                                    }
                                }

                                //Dormer...
                                longArrayW parents = new longArrayW();
                                // Dormer codes, searched under the roof node; each match that is
                                // not an inactive view object becomes one AddDormerToRoof.
                                parents.Add(80201);//DACHGAUBE
                                parents.Add(80117);//SCHORNSTEINVORDACH
                                parents.Add(80116);//SCHNEEFANGGITTER_VERLAENGERUNG
                                parents.Add(80115);//SCHNEEFANGGITTER_VORDACH
                                parents.Add(80118);//SPARRENDRITTEL_VORDACH
                                parents.Add(80127);//UEBERSTAND_VORDACH

                                longArrayW surfaceIDs4 = mTree.BOUGH_GetTreeIDArray(itemID, parents);
                                for (int br = 0; br < surfaceIDs4.Count; br++)
                                {
                                    int dormerID = surfaceIDs4.ItemVal(br);
                                    MBaseObj tempObjDormerSurface = mRaltalia.ViewModell.objCollection.FindAboutTreeID(dormerID);
                                    if (tempObjDormerSurface != null && !tempObjDormerSurface.mIsActiveToView)
                                        continue;

                                    // Fixed dormer name; the dormer's surfaces follow directly
                                    // after it.
                                    AddDormerToRoof("DormerStyle");


                                    // Dormer surface codes: the dormer parts 80410 to 80415 plus
                                    // every roof surface code.
                                    longArrayW roofParentCode2 = new longArrayW();
                                    roofParentCode2.Add(80415);//GIEBEL
                                    roofParentCode2.Add(80413);//SEITE_AUSSEN
                                    roofParentCode2.Add(80412);//SEITE_INNEN
                                    roofParentCode2.Add(80411);//TRAUFBRETT

                                    roofParentCode2.Add(80410);//FUSSBODEN
                                    roofParentCode2.Add(80414);//GAUBE
                                    roofParentCode2.Add(80400);//DECKUNG
                                    roofParentCode2.Add(80399);//DECKUNG_ABSCHNITT
                                    roofParentCode2.Add(80450);//TRAUFE
                                    roofParentCode2.Add(80469);//ELEMENT_MAUERLATTE
                                    roofParentCode2.Add(80459);//ANSPARUNG
                                    roofParentCode2.Add(80465);//SPARREN_KEHLE
                                    roofParentCode2.Add(80462);//AUFSCHIEFUNG_LISENE
                                    roofParentCode2.Add(80461);//AUFSCHIEFUNG_SCHIFTER
                                    roofParentCode2.Add(80460);//AUFSCHIEFUNG_SPARREN
                                    roofParentCode2.Add(80463);//AUFSCHIEFUNG_WALM

                                    // Surfaces here are not checked against their view objects, so
                                    // every match with a polygon is sent.
                                    longArrayW surfaceIDs5 = mTree.BOUGH_GetTreeIDArray(dormerID, roofParentCode2);
                                    for (int e = 0; e < surfaceIDs5.Count; e++)
                                    {
                                        int SurfaceItemPara = surfaceIDs5.ItemVal(e);
                                        mTree.NODE_SetAsCurrent(SurfaceItemPara);

                                        string name2 = mTree.NODE_GetName();
                                        FormularCut plateCut = new FormularCut(mTree, SurfaceItemPara, ePageTypes.ReturnAsCircle);
                                        EqRay axisPlate = plateCut.GetAxis();

                                        PolygonW polygon = mTree.PLATE_GetPolygon(SurfaceItemPara);
                                        if (polygon != null)
                                        {
                                            // Same placement arithmetic as for roof surfaces:
                                            // thickness sizeZ, with the origin's Z lowered by half
                                            // of it and made relative to the storey.
                                            AddSurfaceToDormer(name2, plateCut.sizeZ * .01,
                                                Math.Round(axisPlate.Org.fX * .01, 10), Math.Round(axisPlate.Org.fY * .01, 10), Math.Round((axisPlate.Org.fZ - mMoveStorey.dValZ - plateCut.sizeZ * .5) * .01, 10),
                                            Math.Round(plateCut.matrix.M11, 10), Math.Round(plateCut.matrix.M12, 10), Math.Round(plateCut.matrix.M13, 10), 0,
                                            Math.Round(plateCut.matrix.M21, 10), Math.Round(plateCut.matrix.M22, 10), Math.Round(plateCut.matrix.M23, 10), 0,
                                            Math.Round(plateCut.matrix.M31, 10), Math.Round(plateCut.matrix.M32, 10), Math.Round(plateCut.matrix.M33, 10), 0,
                                            Math.Round(plateCut.matrix.M41 * .01, 10), Math.Round(plateCut.matrix.M42 * .01, 10), Math.Round((plateCut.matrix.M43 - mMoveStorey.dValZ) * .01, 10), 0);

                                            for (int r = 0; r < polygon.Count; r++)
                                            {
                                                PolyPointW polyPoint = polygon.Item(r);
                                                // Same half-sizeX shift as for roof surface points.
                                                double x1 = (polyPoint.X + plateCut.sizeX * .5) * .01;
                                                AddPointToDormerSurface(x1, polyPoint.Y * .01);
                                            }
                                            //and now the tesselation polygon...
                                            if (tempObj != null && tempObj.mSurfaces != null)
                                            {
                                                foreach (SolidTesselSurface sur in tempObj.mSurfaces)
                                                {
                                                    SetPointsFromSurfaceToDormer(sur, plateCut.matrix, mMoveStorey.dValZ * .01);
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                        }
                        catch (Exception e)
                        {
                            AddError(e);
                        }



                        //slab....
                        try
                        {
                            // Slab group, in its own try, so a failure here does not keep the
                            // walls of this building from being sent.
                            longArrayW tempIds = mTree.BOUGH_GetTreeIDArray(mIdsChilds2.ItemVal(z), ParentcodesSlab);
                            for (int q = 0; q < tempIds.Count; q++)
                            {
                                int itemID = tempIds.ItemVal(q);
                                MBaseObj tempObj = mRaltalia.ViewModell.objCollection.FindAboutTreeID(itemID);
                                if (tempObj != null && tempObj.mIsActiveToView)
                                {
                                    mTree.NODE_SetAsCurrent(itemID);
                                    int slabParentCode = mTree.NODE_GetMachineNumber();
                                    string slabName = mTree.NODE_GetName();
                                    // A node named exactly Gelände is not exported.
                                    if (slabName == "Gelände")
                                        continue;

                                    // A 10506 node is sent as a beam here, with the same
                                    // grandparent check as the first beam group, done through
                                    // mArray.Contains.
                                    if (slabParentCode == 10506)
                                    {
                                        //Export as Beam....
                                        MBaseObj tempObj2 = mRaltalia.ViewModell.objCollection.FindAboutTreeID(itemID);
                                        if (tempObj2 != null && tempObj2.mIsActiveToView)
                                        {
                                            // The grandparent is reached with a depth argument of
                                            // 2, and the element is left out when its code is in
                                            // mNotToExp.
                                            int tempID1 = mTree.NODE_GetMachineNumber(mTree.NODE_GetParentID(itemID, 2));
                                            if (!mNotToExp.mArray.Contains(tempID1))
                                            {
                                                mTree.NODE_SetAsCurrent(itemID);
                                                string name = mTree.NODE_GetName();
                                                XYZW minP, maxP;
                                                minP = new XYZW();
                                                maxP = new XYZW();
                                                mTree.NODE_GetBox(true, minP, maxP, false);
                                                FormularCut wallCut = new FormularCut(mTree, itemID, ePageTypes.ReturnAsCircle);
                                                // Unlike the first beam group, the axis offsets are
                                                // fixed at half the width and half the height, with
                                                // no box-based choice for Z.
                                                EqRay axis = wallCut.GetAxis(-wallCut.sizeY * .5, -wallCut.sizeZ * .5);

                                                VecXYZ nvecmaxP = new VecXYZ(maxP.GetX(), maxP.GetY(), maxP.GetZ());
                                                VecXYZ nvecminP = new VecXYZ(minP.GetX(), minP.GetY(), minP.GetZ());

                                                VecXYZ vec = axis.Dir;
                                                vec.Normalize();

                                                // Length and origin shift are computed as in the
                                                // first beam group.
                                                double chainLength = nvecmaxP.X - nvecminP.X;

                                                VecXYZ p1 = wallCut.matrixInvers.MultPoint(axis.Org);
                                                double delta = Math.Abs(nvecminP.X - p1.X);
                                                vec *= delta;
                                                axis.Org += vec;

                                                //Chainlength Dir?? of the beam
                                                axis.Dir.Normalize();
                                                axis.Dir *= chainLength;

                                                Matrix43 m43 = wallCut.matrix;

                                                SetBeam(name, wallCut.sizeY * .01, wallCut.sizeZ * .01, chainLength * .01,
                                                Math.Round(axis.Org.fX * .01, 10), Math.Round(axis.Org.fY * .01, 10), Math.Round((axis.Org.fZ - mMoveStorey.dValZ) * .01, 10),
                                                Math.Round(m43.M11, 10), Math.Round(m43.M12, 10), Math.Round(m43.M13, 10), 0,
                                                Math.Round(m43.M21, 10), Math.Round(m43.M22, 10), Math.Round(m43.M23, 10), 0,
                                                Math.Round(m43.M31, 10), Math.Round(m43.M32, 10), Math.Round(m43.M33, 10), 0,
                                                Math.Round(m43.M41 * .01, 10), Math.Round(m43.M42 * .01, 10), Math.Round((m43.M43 - mMoveStorey.dValZ) * .01, 10), 0);

                                                foreach (SolidTesselSurface sur in tempObj2.mSurfaces)
                                                {
                                                    SetPointsFromSurface(sur, wallCut.matrix, mMoveStorey.dValZ * .01);
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        //export as Slab or floor....
                                        FormularCut wallCut = new FormularCut(mTree, itemID, ePageTypes.ReturnAsCircle);
                                        EqRay axis = wallCut.GetAxis();
                                        // Slab reference point: the cut's matrix applied to X =
                                        // -sizeX/2, or to X = +sizeX/2 for codes 83010 and 83011.
                                        VecXYZ cutMidPoint = wallCut.matrix.MultPointX(-wallCut.sizeX * 0.5);

                                        if (slabParentCode == 83010 || slabParentCode == 83011)
                                            cutMidPoint = wallCut.matrix.MultPointX(wallCut.sizeX * 0.5);

                                        // For every code except 83010 the reference point is
                                        // replaced below, so the +sizeX/2 choice above stays only
                                        // for 83010.
                                        if (slabParentCode != 83010)
                                        {
                                            // Corner at (-sizeX/2, -sizeY/2, -sizeZ/2), mapped
                                            // into world X and Y.
                                            PolyPointW vMinPoint = wallCut.matrix.MultPointXY(new VecXYZ(-wallCut.sizeX * .5, -wallCut.sizeY * .5, -wallCut.sizeZ * .5));
                                            // With a positive axis rotation, the corner on the
                                            // +sizeY/2 side is taken and used as the reference
                                            // point unchanged. Otherwise X and Y come from the
                                            // -sizeY/2 corner, and Z is the axis origin's Z minus
                                            // that corner's Z.
                                            if (wallCut.matrix.ComputeAxisRotation() > 0)
                                            {
                                                vMinPoint = wallCut.matrix.MultPointXY(new VecXYZ(-wallCut.sizeX * .5, wallCut.sizeY * .5, -wallCut.sizeZ * .5));
                                                cutMidPoint = new VecXYZ(vMinPoint);//in this case the mid is the point of the base cut!!
                                            }
                                            else
                                            {
                                                cutMidPoint = new VecXYZ(vMinPoint.X, vMinPoint.Y, axis.Org.Z - vMinPoint.Z);
                                            }
                                        }


                                        // Thickness is sizeZ; the reference Z is made relative to
                                        // the storey and lowered by half the thickness, as for
                                        // roof surfaces.
                                        AddSlab(slabName, wallCut.sizeZ * .01,
                                        Math.Round(cutMidPoint.fX * .01, 10), Math.Round(cutMidPoint.fY * .01, 10), Math.Round((cutMidPoint.fZ - mMoveStorey.dValZ - wallCut.sizeZ * .5) * .01, 10),
                                        Math.Round(wallCut.matrix.M11, 10), Math.Round(wallCut.matrix.M12, 10), Math.Round(wallCut.matrix.M13, 10), 0,
                                        Math.Round(wallCut.matrix.M21, 10), Math.Round(wallCut.matrix.M22, 10), Math.Round(wallCut.matrix.M23, 10), 0,
                                        Math.Round(wallCut.matrix.M31, 10), Math.Round(wallCut.matrix.M32, 10), Math.Round(wallCut.matrix.M33, 10), 0,
                                        Math.Round(wallCut.matrix.M41 * .01, 10), Math.Round(wallCut.matrix.M42 * .01, 10), Math.Round((wallCut.matrix.M43 - mMoveStorey.dValZ) * .01, 10), 0);

                                        //lets analyse the points of the solid...
                                        PolygonW polygon = mTree.PLATE_GetPolygon(itemID);
                                        // Without a polygon the slab is sent with no outline and
                                        // no triangles.
                                        if (polygon != null)
                                        {
                                            for (int r = 0; r < polygon.Count; r++)
                                            {
                                                PolyPointW polyPoint = polygon.Item(r);
                                                // X is shifted by half sizeX, except for 83010 and
                                                // 83011, whose polygon X is used unshifted. Example:
                                                // X -150 with sizeX 300 becomes 0.
                                                double x1 = polyPoint.X + wallCut.sizeX * .5;
                                                if (slabParentCode == 83010 || slabParentCode == 83011) x1 = polyPoint.X;
                                                AddPointToSlab(x1 * .01, polyPoint.Y * .01);
                                            }

                                            // Triangles are sent only inside the polygon branch.
                                            foreach (SolidTesselSurface sur in tempObj.mSurfaces)
                                            {
                                                SetPointsFromSurface(sur, wallCut.matrix, mMoveStorey.dValZ * .01);
                                            }
                                        }
                                    }


                                }
                            }

                        }
                        catch (Exception e)
                        {
                            AddError(e);
                        }

                        // Wall group: the building's 41010 nodes, each with its beams, layers,
                        // holes and frame parts. An exception inside ends this group for the
                        // building, and the optional group after it still runs.
                        try
                        {
                            //Walls....
                            longArrayW toReturn = mTree.BOUGH_GetTreeIDArray(mIdsChilds2.ItemVal(z), 41010, 41010);

                            for (int y = 0; y < toReturn.Count; y++)
                            {
                                int itemID2 = toReturn.ItemVal(y);

                                // Beams inside the wall, sent like the first beam group but
                                // without the grandparent check and with fixed half-size axis
                                // offsets.
                                longArrayW tempIds2 = mTree.BOUGH_GetTreeIDArray(itemID2, ParentcodesBeam);
                                for (int q = 0; q < tempIds2.Count; q++)
                                {
                                    int itemID = tempIds2.ItemVal(q);
                                    MBaseObj tempObj = mRaltalia.ViewModell.objCollection.FindAboutTreeID(itemID);
                                    if (tempObj != null && tempObj.mIsActiveToView)
                                    {
                                        mTree.NODE_SetAsCurrent(itemID);
                                        string name = mTree.NODE_GetName();

                                        XYZW minP, maxP;
                                        minP = new XYZW();
                                        maxP = new XYZW();
                                        mTree.NODE_GetBox(true, minP, maxP, false);

                                        FormularCut wallCut = new FormularCut(mTree, itemID, ePageTypes.ReturnAsCircle);
                                        EqRay axis = wallCut.GetAxis(-wallCut.sizeY * .5, -wallCut.sizeZ * .5);

                                        VecXYZ nvecmaxP = new VecXYZ(maxP.GetX(), maxP.GetY(), maxP.GetZ());
                                        VecXYZ nvecminP = new VecXYZ(minP.GetX(), minP.GetY(), minP.GetZ());

                                        VecXYZ vec = axis.Dir;
                                        vec.Normalize();

                                        double chainLength = nvecmaxP.X - nvecminP.X;

                                        VecXYZ p1 = wallCut.matrixInvers.MultPoint(axis.Org);
                                        double delta = Math.Abs(nvecminP.X - p1.X);
                                        vec *= delta;
                                        axis.Org += vec;

                                        //Chainlength Dir?? of the beam
                                        axis.Dir.Normalize();
                                        axis.Dir *= chainLength;
                                        Matrix43 m43 = wallCut.matrix;

                                        SetBeam(name, wallCut.sizeY * .01, wallCut.sizeZ * .01, chainLength * .01,
                                        Math.Round(axis.Org.fX * .01, 10), Math.Round(axis.Org.fY * .01, 10), Math.Round((axis.Org.fZ - mMoveStorey.dValZ) * .01, 10),
                                        Math.Round(m43.M11, 10), Math.Round(m43.M12, 10), Math.Round(m43.M13, 10), 0,
                                        Math.Round(m43.M21, 10), Math.Round(m43.M22, 10), Math.Round(m43.M23, 10), 0,
                                        Math.Round(m43.M31, 10), Math.Round(m43.M32, 10), Math.Round(m43.M33, 10), 0,
                                        Math.Round(m43.M41 * .01, 10), Math.Round(m43.M42 * .01, 10), Math.Round((m43.M43 - mMoveStorey.dValZ) * .01, 10), 0);

                                        foreach (SolidTesselSurface sur in tempObj.mSurfaces)
                                        {
                                            SetPointsFromSurface(sur, wallCut.matrix, mMoveStorey.dValZ * .01);
                                        }
                                    }
                                }

                                // The wall itself is considered only when its own view object
                                // exists and is active.
                                MBaseObj tempObj1 = mRaltalia.ViewModell.objCollection.FindAboutTreeID(itemID2);
                                if (tempObj1 != null && tempObj1.mIsActiveToView)
                                {
                                    mTree.NODE_SetAsCurrent(itemID2);
                                    string name = mTree.NODE_GetName();
                                    FormularCut wallCut = new FormularCut(mTree, itemID2, ePageTypes.ReturnAsCircle);
                                    EqRay axis = wallCut.GetAxis();

                                    // The layer nodes are the wall's children with mNotToExp
                                    // codes. The wall is sent only if at least one of them has an
                                    // active view object; otherwise its layers, holes and frame
                                    // parts are skipped as well.
                                    longArrayW layers = mTree.BOUGH_GetTreeIDArray(itemID2, mNotToExp);
                                    bool haveLayers = false;
                                    foreach (int ia in layers.mArray)
                                    {
                                        MBaseObj tempObj = mRaltalia.ViewModell.objCollection.FindAboutTreeID(ia);
                                        if (tempObj != null && tempObj.mIsActiveToView)
                                        {
                                            haveLayers = true;
                                            break;
                                        }
                                    }

                                    if (haveLayers)
                                    {
                                        // Wall thickness is sizeY, height sizeZ and length sizeX,
                                        // each scaled by 0.01.
                                        SetWall(name, wallCut.sizeY * .01, wallCut.sizeZ * .01, wallCut.sizeX * .01,
                                        Math.Round(axis.Org.fX * .01, 10), Math.Round(axis.Org.fY * .01, 10), Math.Round((axis.Org.fZ - mMoveStorey.dValZ) * .01, 10),
                                        Math.Round(wallCut.matrix.M11, 10), Math.Round(wallCut.matrix.M12, 10), Math.Round(wallCut.matrix.M13, 10), 0,
                                        Math.Round(wallCut.matrix.M21, 10), Math.Round(wallCut.matrix.M22, 10), Math.Round(wallCut.matrix.M23, 10), 0,
                                        Math.Round(wallCut.matrix.M31, 10), Math.Round(wallCut.matrix.M32, 10), Math.Round(wallCut.matrix.M33, 10), 0,
                                        Math.Round(wallCut.matrix.M41 * .01, 10), Math.Round(wallCut.matrix.M42 * .01, 10), Math.Round((wallCut.matrix.M43 - mMoveStorey.dValZ) * .01, 10), 0);

                                        //layers
                                        for (int j = 0; j < layers.Count; j++)
                                        {
                                            // Each layer is sent whether it is active or not; only
                                            // sending its triangles needs a view object.
                                            int layer2ID = layers.ItemVal(j);
                                            MBaseObj layer2Obj = mRaltalia.ViewModell.objCollection.FindAboutTreeID(layer2ID);
                                            FormularCut layer2Cut = new FormularCut(mTree, layer2ID, ePageTypes.ReturnAsCircle);

                                            mTree.NODE_SetAsCurrent(layer2ID);
                                            string name2 = mTree.NODE_GetName();
                                            // The layer thickness comes from the HZ parameter.
                                            // Example: 12.5 is sent as 0.125.
                                            ParameterW para = mTree.NODE_ParameterGet("HZ");
                                            AddLayer(name2, para.dVal * .01);
                                            // The material and option attributes follow AddLayer,
                                            // so they come right after the layer they describe.
                                            SetAttribute("Material", mTree.NODE_AttribGet("BauteilMat", layer2ID));
                                            string options = mTree.NODE_AttribGet("LayerValueOption", layer2ID);
                                            if (options != null)
                                            {
                                                // Options are separated by semicolons. The first two
                                                // entries give inner and outer visibility, where 0
                                                // means false and anything else true; the next two
                                                // are sent as inner and outer material. Example:
                                                // 1;0;A;B gives true, false, A, B. A string with
                                                // fewer than four entries throws, and the wall
                                                // group's catch then ends this building's walls.
                                                string[] subOptions = options.Split(new char[] { ';' });
                                                SetAttribute(mPlug.ResMan.GetString("InnVisi"), subOptions[0] == "0" ? "false" : "true");
                                                SetAttribute(mPlug.ResMan.GetString("AusVisi"), subOptions[1] == "0" ? "false" : "true");
                                                SetAttribute(mPlug.ResMan.GetString("InnMat"), subOptions[2]);
                                                SetAttribute(mPlug.ResMan.GetString("AusMat"), subOptions[3]);
                                                // The Horizontal attribute is converted to lower
                                                // case before it is written.
                                                SetAttribute(mPlug.ResMan.GetString("FaserHoriz"), mTree.NODE_AttribGet("Horizontal", layer2ID).ToLower());
                                            }

                                            if (layer2Obj != null)
                                            foreach (SolidTesselSurface sur in layer2Obj.mSurfaces)
                                            {
                                                // Layer triangles are placed with the wall's matrix
                                                // rather than a layer matrix.
                                                SetPointsFromSurface(sur, wallCut.matrix, mMoveStorey.dValZ * .01);
                                            }
                                        }

                                        // Puts the cursor back on the wall before its openings are
                                        // collected.
                                        mTree.NODE_SetAsCurrent(itemID2);
                                        //Open and window....
                                        try
                                        {
                                            // 30002 and 30003 are the opening codes, and the hole
                                            // name below is chosen by them. A failure in this try
                                            // is logged and ends only the openings of this wall.
                                            longArrayW Openings = new longArrayW();
                                            Openings.Add(30002);
                                            Openings.Add(30003);
                                            longArrayW Openings2 = mTree.BOUGH_GetTreeIDArray(itemID2, Openings);
                                            VecXYZ normalVector;
                                            for (int j = 0; j < Openings2.Count; j++)
                                            {
                                                int Opening2ID = Openings2.ItemVal(j);
                                                mTree.NODE_SetAsCurrent(Opening2ID);
                                                FormularCut wallCut2 = new FormularCut(mTree, Opening2ID, ePageTypes.ReturnAsCircle);
                                                // The Z offset of the axis uses half of the wall's
                                                // sizeY, not the opening's. The hole's insertion
                                                // point is the end of this axis: origin plus
                                                // direction.
                                                EqRay axisOpen = wallCut2.GetAxis(0, wallCut.sizeY * .5);

                                                VecXYZ insertPoint = axisOpen.Org + axisOpen.Dir;
                                                double mwelg = 0;
                                                // With two movements the second one is used,
                                                // otherwise the first. Its Z becomes the hole's Z
                                                // unless its type is 2, which gives 0.
                                                int cntmovement2 = mTree.NODE_MovementGetCnt();
                                                MovementW mMovement2 = null;
                                                if (cntmovement2 == 2)
                                                {
                                                    mMovement2 = mTree.NODE_MovementGet(1);
                                                }
                                                else
                                                {
                                                    mMovement2 = mTree.NODE_MovementGet(0);
                                                }

                                                if (mMovement2 != null)
                                                {
                                                    // Example: a dValZ of 90 with a type other than 2
                                                    // gives a hole Z of 0.9. This Z is not made relative
                                                    // to the storey.
                                                    if (mMovement2.lTyp != 2)//TregType::eTreg_Abs
                                                    {
                                                        mwelg = mMovement2.dValZ;

                                                    }
                                                    else
                                                    {
                                                        mwelg = 0;
                                                    }
                                                }

                                                // The cursor is set on the opening again before its
                                                // attributes and machine number are read.
                                                mTree.NODE_SetAsCurrent(Opening2ID);
                                                string wallname = mTree.NODE_AttribGet("Name").cVal;
                                                string wallModel = mTree.NODE_AttribGet("TypName") == null ? null : mTree.NODE_AttribGet("TypName").cVal;
                                                longArrayW mCodes = new longArrayW();
                                                for (int i2 = 30004; i2 <= 30013; i2++) mCodes.Add(i2);
                                                longArrayW mnchildIDs = mTree.BOUGH_GetTreeIDArray(Opening2ID, mCodes);

                                                try
                                                {
                                                    // Hole width is sizeY, height sizeZ and length
                                                    // sizeX. A node with neither code sends nothing, and
                                                    // a failing hole is logged without stopping the
                                                    // others.
                                                    if (mTree.NODE_GetMachineNumber() == 30003)
                                                        SetHole("Tuer", wallCut2.sizeY * .01, wallCut2.sizeZ * .01, wallCut2.sizeX * .01,
                                                    Math.Round(insertPoint.fX * .01, 10), Math.Round(insertPoint.fY * .01, 10), Math.Round((mwelg) * .01, 10));
                                                    else if (mTree.NODE_GetMachineNumber() == 30002)
                                                        SetHole("Fenster", wallCut2.sizeY * .01, wallCut2.sizeZ * .01, wallCut2.sizeX * .01,
                                                    Math.Round(insertPoint.fX * .01, 10), Math.Round(insertPoint.fY * .01, 10), Math.Round((mwelg) * .01, 10));
                                                }
                                                catch (Exception e)
                                                {
                                                    AddError(e);
                                                }
                                            }

                                            // Direction perpendicular to the wall axis in the XY
                                            // plane: (x, y, z) becomes (-y, x, z). Example: an
                                            // axis along (1, 0, 0) gives (0, 1, 0). The faces of
                                            // frame parts are matched against it.
                                            normalVector = VecXYZ.Normalize(axis.Dir);
                                            normalVector = new VecXYZ(-normalVector.Y, normalVector.X, normalVector.Z);

                                            // Second pass over the same openings, sending their
                                            // frame parts as Frame slabs after all holes of the
                                            // wall have been sent.
                                            foreach (int openID in Openings2.mArray)
                                            {
                                                //Exported as Slab....
                                                mTree.NODE_SetAsCurrent(openID);
                                                // toMatrix is the opening's own matrix; it places
                                                // the lining slabs and the triangles of every frame
                                                // part.
                                                Matrix43 toMatrix = new Matrix43(mTree.NODE_GetMatrix(openID));

                                                Matrix43 toMatrix2 = new Matrix43(toMatrix.ConvertW());
                                                toMatrix2.Normalize();

                                                int OpenMname = mTree.NODE_GetMachineNumber(openID);

                                                // Movement 1 is read directly, so an opening without
                                                // a second movement gets no frame parts. Its Y
                                                // gives the depth offset of the frame parts.
                                                MovementW mMoveKey2 = mTree.NODE_MovementGet(1);
                                                if (mMoveKey2 == null) continue;

                                                // n2 is the normalized inverse of the wall's matrix
                                                // and maps world points into the wall's frame.
                                                Matrix43 n2 = new Matrix43(wallCut.matrixInvers.ConvertW());
                                                n2.Normalize();

                                                // mw2 starts as the normalized opening matrix and is
                                                // then multiplied by n2 and by the wall matrix, in
                                                // that order; it is the matrix sent with the parts
                                                // of each body.
                                                Matrix43 mw2 = new Matrix43(toMatrix2.ConvertW());
                                                mw2.Multiply(n2);
                                                mw2.Multiply(wallCut.matrix);
                                                // timberParam is split at semicolons, and its last
                                                // entry is parsed as a number, using the current
                                                // culture's format, for several offsets below. A
                                                // missing attribute or a non-numeric last entry
                                                // throws and ends this wall's openings through the
                                                // block's catch.
                                                string gts = mTree.NODE_AttribGet("timberParam", openID);
                                                string[] gt1 = gts.Split(new char[] { ';' });

                                                // Bodies of the opening. Each body contributes its
                                                // 30004 and 30005 children, and the first body also
                                                // receives the opening's nodes returned for 30008
                                                // and 30009.
                                                longArrayW bodyIds = mTree.BOUGH_GetTreeIDArray(openID, 30006, 30007);
                                                for (int k = 0; k < bodyIds.Count; k++)
                                                {
                                                    longArrayW childrenIds = new longArrayW();
                                                    childrenIds.Add(30004);
                                                    childrenIds.Add(30005);
                                                    longArrayW tempchildren = mTree.BOUGH_GetTreeIDArray(bodyIds.ItemVal(k), childrenIds);
                                                    if (k == 0)
                                                    {
                                                        longArrayW iKomforcrossIds = mTree.BOUGH_GetTreeIDArray(openID, 30008, 30009);
                                                        for (int p = 0; p < iKomforcrossIds.Count; p++)
                                                        {
                                                            tempchildren.Add(iKomforcrossIds.ItemVal(p));
                                                        }
                                                    }
                                                    for (int c = 0; c < tempchildren.Count; c++)
                                                    {
                                                        // Missing or inactive parts are skipped.
                                                        MBaseObj obj = mRaltalia.ViewModell.objCollection.FindAboutTreeID(tempchildren.ItemVal(c));
                                                        if (obj == null || !obj.mIsActiveToView)
                                                            continue;

                                                        FormularCut fromCutChild = new FormularCut(mTree, tempchildren.ItemVal(c), ePageTypes.ReturnAsCircle);
                                                        VecXYZ xaxis = new VecXYZ();

                                                        // The reference point starts as the translation of
                                                        // the wall matrix, mapped by n2 into the wall's
                                                        // frame.
                                                        xaxis = new VecXYZ(wallCut.matrix.M41, wallCut.matrix.M42, wallCut.matrix.M43);

                                                        xaxis = n2.MultPoint(xaxis);

                                                        // Y is offset by the Y of the opening's second
                                                        // movement plus half a thickness: half the last
                                                        // timberParam entry for a code 30010 part, and half
                                                        // the part's own sizeZ otherwise. Example: dValY 10
                                                        // and sizeZ 6 give +13.
                                                        if (mTree.NODE_GetMachineNumber(tempchildren.ItemVal(c)) == 30010)
                                                        { xaxis = new VecXYZ(xaxis.X, xaxis.Y + (mMoveKey2.dValY + Double.Parse(gt1[gt1.Length - 1]) * 0.5), xaxis.Z); }
                                                        else
                                                        { xaxis = new VecXYZ(xaxis.X, xaxis.Y + (mMoveKey2.dValY + fromCutChild.sizeZ * 0.5), xaxis.Z); }
                                                        // The point is mapped back to world coordinates
                                                        // before sending, and its Z is made relative to the
                                                        // storey.
                                                        xaxis = wallCut.matrix.MultPoint(xaxis);
                                                        AddSlab("Frame", fromCutChild.sizeZ * .01,
                                                        xaxis.X * .01, xaxis.Y * .01, xaxis.Z * .01 - mMoveStorey.dValZ * .01,
                                                        Math.Round(mw2.M11, 10), Math.Round(mw2.M12, 10), Math.Round(mw2.M13, 10), 0,
                                                        Math.Round(mw2.M21, 10), Math.Round(mw2.M22, 10), Math.Round(mw2.M23, 10), 0,
                                                        Math.Round(mw2.M31, 10), Math.Round(mw2.M32, 10), Math.Round(mw2.M33, 10), 0,
                                                        Math.Round(mw2.M41 * .01, 10), Math.Round(mw2.M42 * .01, 10), Math.Round((mw2.M43) * .01, 10), 0);

                                                        // The part's outline is the first face whose normal
                                                        // equals normalVector to 4 decimals. Its points are
                                                        // multiplied by 100, mapped by n2, and sent as X and
                                                        // Z scaled by 0.01. The break stops after one face,
                                                        // and a part with no such face gets a slab without
                                                        // outline points.
                                                        for (int tt = 0; tt < obj.mSurfaces.Count; tt++)
                                                        {
                                                            SolidTesselSurface surface = obj.mSurfaces[tt];
                                                            surface.GetType();
                                                            int mmtyp = (int)surface.mTyp;
                                                            List<VecXYZ> vecs = surface.GetSurfacePolygon(false);
                                                            VecXYZ normal = surface.mNormalVector;
                                                            PolygonW toreturn2 = new PolygonW();
                                                            for (int r = 0; r < vecs.Count; r++)
                                                            {
                                                                toreturn2.Add(new PolyPointW(vecs[r].X, vecs[r].Y, vecs[r].Z));
                                                            }



                                                            if (Math.Round(normal.X, 4) == Math.Round(normalVector.X, 4)
                                                                && Math.Round(normal.Y, 4) == Math.Round(normalVector.Y, 4)
                                                                && Math.Round(normal.Z, 4) == Math.Round(normalVector.Z, 4))
                                                            {
                                                                foreach (VecXYZ vecc1 in vecs)
                                                                {
                                                                    VecXYZ pp1 = vecc1 * 100;

                                                                    pp1 = pp1.TransformCoordinate(n2);
                                                                    AddPointToSlab(pp1.X * 0.01, pp1.Z * 0.01);
                                                                }
                                                                break;
                                                            }
                                                        }

                                                        // All triangles of the part follow, placed with the
                                                        // opening's matrix and with no storey shift.
                                                        foreach (SolidTesselSurface sur in obj.mSurfaces)
                                                        {
                                                            SetPointsFromSurface(sur, toMatrix, 0);
                                                        }

                                                    }

                                                    // Linings of each body; how many there are decides
                                                    // below which offsets and thicknesses are used.
                                                    longArrayW bodyIds2 = mTree.BOUGH_GetTreeIDArray(bodyIds.ItemVal(k), 30012, 30013);
                                                    for (int ig = 0; ig < bodyIds2.Count; ig++)
                                                    {
                                                        MBaseObj obj1 = mRaltalia.ViewModell.objCollection.FindAboutTreeID(bodyIds2.ItemVal(ig));
                                                        if (obj1 == null || !obj1.mIsActiveToView)
                                                            continue;

                                                        FormularCut fromCutChild = new FormularCut(mTree, tempchildren.ItemVal(ig), ePageTypes.ReturnAsCircle);

                                                        VecXYZ xaxis = new VecXYZ();

                                                        xaxis = new VecXYZ(wallCut.matrix.M41, wallCut.matrix.M42, wallCut.matrix.M43);

                                                        xaxis = n2.MultPoint(xaxis);

                                                        // The first lining is moved by +1.5 times the part
                                                        // thickness in Y, and every later one by -1.5 times.
                                                        // Example: dValY 10 and sizeZ 2 give 13 and 7.
                                                        if (ig == 0)
                                                        {
                                                            if (bodyIds2.Count != 3)
                                                            {
                                                                xaxis = new VecXYZ(xaxis.X, xaxis.Y + (mMoveKey2.dValY + fromCutChild.sizeZ * 1.5), xaxis.Z);
                                                            }
                                                            else
                                                            { xaxis = new VecXYZ(xaxis.X, xaxis.Y + (mMoveKey2.dValY + fromCutChild.sizeZ * 1.5), xaxis.Z - 0); }
                                                        }
                                                        else
                                                        { xaxis = new VecXYZ(xaxis.X, xaxis.Y + (mMoveKey2.dValY - fromCutChild.sizeZ * 1.5), xaxis.Z); }

                                                        List<List<VecXYZ>> liningOutlines = new List<List<VecXYZ>>();
                                                        // From the third lining on, the outline is a
                                                        // rectangle built from the lining's box and the
                                                        // smallest X and Z of its transformed vertices. It
                                                        // is 0.025 wide in X and runs from the box's first Z
                                                        // plus the smallest Z up to its second Z minus the
                                                        // scaled storey elevation, with every value
                                                        // multiplied by 100.
                                                        if (ig > 1)
                                                        {
                                                            VecXYZ v1 = new VecXYZ();
                                                            VecXYZ v2 = new VecXYZ();
                                                            obj1.GetBox(ref v1, ref v2, false);
                                                            double minx = 0;
                                                            double minz = 0;
                                                            for (int thw = 0; thw < obj1.mSurfaces.Count; thw++)
                                                            {
                                                                List<VecXYZ> vecs = obj1.mSurfaces[thw].GetSurfacePolygon(false);
                                                                for (int thwx = 0; thwx < vecs.Count; thwx++)
                                                                {
                                                                    VecXYZ pp = vecs[thwx] * 100;
                                                                    pp = pp.TransformCoordinate(n2);
                                                                    pp *= 0.01;

                                                                    // The first vertex seeds both minima, so no starting
                                                                    // sentinel is needed.
                                                                    if (thw == 0 && thwx == 0)
                                                                    {
                                                                        minx = pp.X;
                                                                        minz = pp.Z;
                                                                    }
                                                                    else
                                                                    {
                                                                        minx = Math.Min(minx, pp.X);
                                                                        minz = Math.Min(minz, pp.Z);
                                                                    }
                                                                }
                                                            }

                                                            liningOutlines.Add(new List<VecXYZ>());
                                                            liningOutlines[0].Add(new VecXYZ(v1.X + minx + 0.025, 0, v1.Z + minz) * 100);
                                                            liningOutlines[0].Add(new VecXYZ(v1.X + minx + 0.025, 0, v2.Z - mMoveStorey.dValZ * 0.01) * 100);
                                                            liningOutlines[0].Add(new VecXYZ(v1.X + minx, 0, v2.Z - mMoveStorey.dValZ * 0.01) * 100);
                                                            liningOutlines[0].Add(new VecXYZ(v1.X + minx, 0, v1.Z + minz) * 100);
                                                        }
                                                        else
                                                        {
                                                            // For the first two linings the outlines come from
                                                            // the lining's own faces, in the order of its
                                                            // surface list.
                                                            for (int th = 0; th < obj1.mSurfaces.Count; th++)
                                                            {
                                                                SolidTesselSurface surface1 = obj1.mSurfaces[th];
                                                                List<VecXYZ> vecs = surface1.GetSurfacePolygon(false);
                                                                VecXYZ normal = surface1.mNormalVector;
                                                                PolygonW toreturn2 = new PolygonW();
                                                                for (int r = 0; r < vecs.Count; r++)
                                                                {
                                                                    toreturn2.Add(new PolyPointW(vecs[r].X, vecs[r].Y, vecs[r].Z));
                                                                }

                                                                // The normal must equal normalVector or its opposite
                                                                // on each axis, to 4 decimals. Every such face
                                                                // becomes its own outline, so liningOutlines can hold
                                                                // several.
                                                                if (Math.Round(normal.X, 4) == Math.Round(normalVector.X, 4)
                                                                    || Math.Round(normal.X, 4) == Math.Round(-normalVector.X, 4))
                                                                {
                                                                    if (Math.Round(normal.Y, 4) == Math.Round(normalVector.Y, 4)
                                                                        || Math.Round(normal.Y, 4) == Math.Round(-normalVector.Y, 4))
                                                                    {
                                                                        if (Math.Round(normal.Z, 4) == Math.Round(normalVector.Z, 4)
                                                                        || Math.Round(normal.Z, 4) == Math.Round(-normalVector.Z, 4))
                                                                        {
                                                                            liningOutlines.Add(new List<VecXYZ>());
                                                                            foreach (VecXYZ vecc1 in vecs)
                                                                            {
                                                                                VecXYZ pp1 = vecc1 * 100;

                                                                                pp1 = pp1.TransformCoordinate(n2);

                                                                                liningOutlines[liningOutlines.Count - 1].Add(pp1);
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }

                                                        // Each outline becomes its own Frame slab. The
                                                        // thickness is the part's sizeZ by default, and 5, 2
                                                        // and 1 for the first three outlines.
                                                        for (int iu = 0; iu < liningOutlines.Count; iu++)
                                                        {
                                                            List<VecXYZ> currentVecs = liningOutlines[iu];
                                                            double elev = fromCutChild.sizeZ;

                                                            if (iu == 0) elev = 5.0;
                                                            else if (iu == 1) elev = 2.0;
                                                            else if (iu == 2) elev = 1.0;

                                                            // With exactly two linings, or for the first lining,
                                                            // the reference point is set per outline and per
                                                            // opening type; any fourth or later outline is
                                                            // skipped.
                                                            if (bodyIds2.Count == 2 || ig == 0)
                                                            {
                                                                // Second outline: X is 2 and Z is 0 for a door
                                                                // (30003), and X is 0 and Z is 2 for a window. Y is
                                                                // dValY - 8 for later linings and dValY + 9 for a
                                                                // door's first lining. For a window's first lining
                                                                // it is dValY plus half the last timberParam entry
                                                                // plus 8. Example: dValY 10 and an entry of 8 give
                                                                // 22.
                                                                if (iu == 1)
                                                                {
                                                                    if (OpenMname == 30003)
                                                                    {
                                                                        xaxis.X = 2;
                                                                        xaxis.Z = 0;
                                                                    }
                                                                    else
                                                                    {
                                                                        xaxis.X = 0;
                                                                        xaxis.Z = 2;
                                                                    }

                                                                    if (ig != 0)
                                                                    {
                                                                        if (xaxis.Y < 1)
                                                                        {
                                                                            xaxis.Y = mMoveKey2.dValY - 8;
                                                                        }
                                                                        else
                                                                        {
                                                                            xaxis.Y = mMoveKey2.dValY - 8;
                                                                        }
                                                                    }
                                                                    else
                                                                    {
                                                                        if (OpenMname == 30003)
                                                                        {
                                                                            xaxis.Y = mMoveKey2.dValY + 9;
                                                                        }
                                                                        else
                                                                        {
                                                                            xaxis.Y = mMoveKey2.dValY + Double.Parse(gt1[gt1.Length - 1]) * 0.5 + 8;
                                                                        }
                                                                    }
                                                                }
                                                                else if (iu == 2)
                                                                {
                                                                    // Third outline: X is -0.5 for a door and 0
                                                                    // otherwise, and Z is 0. Example for a window's
                                                                    // first lining: dValY 10 and an entry of 8 give a Y
                                                                    // of 15.
                                                                    if (OpenMname == 30003)
                                                                    {
                                                                        xaxis.X = -0.5;
                                                                        xaxis.Z = 0;
                                                                    }
                                                                    else
                                                                    {
                                                                        xaxis.Z = 0;
                                                                        xaxis.X = 0;
                                                                    }

                                                                    if (ig != 0)
                                                                    {
                                                                        if (xaxis.Y < 1)
                                                                        {
                                                                            xaxis.Y = mMoveKey2.dValY + Double.Parse(gt1[gt1.Length - 1]) * 0.5 + 1;
                                                                        }
                                                                        else
                                                                        {
                                                                            xaxis.Y = mMoveKey2.dValY - 2;
                                                                        }
                                                                    }
                                                                    else
                                                                    {
                                                                        if (OpenMname == 30003)
                                                                        {
                                                                            xaxis.Y = mMoveKey2.dValY + 2;
                                                                        }
                                                                        else
                                                                        {
                                                                            xaxis.Y = mMoveKey2.dValY + Double.Parse(gt1[gt1.Length - 1]) * 0.5 + 1;
                                                                        }
                                                                    }
                                                                }
                                                                else if (iu == 0)
                                                                {
                                                                    // First outline: for a door, a later lining restarts
                                                                    // at (0, dValY - 3, 0) and the first lining moves 3
                                                                    // further in Y. A window moves back in Y by the
                                                                    // distance of the last timberParam entry from 6.
                                                                    // Example: an entry of 8 moves it by -2.
                                                                    if (OpenMname == 30003)
                                                                    {
                                                                        if (ig != 0)
                                                                            xaxis = new VecXYZ(0, mMoveKey2.dValY - 3, 0);
                                                                        else
                                                                            xaxis.Y += 3;
                                                                    }
                                                                    else
                                                                    {
                                                                        xaxis.Y -= Math.Abs(Double.Parse(gt1[gt1.Length - 1]) - 6);
                                                                    }
                                                                }
                                                                else continue;
                                                            }
                                                            else if (bodyIds2.Count == 3)
                                                            {
                                                                // With three linings and a lining past the first,
                                                                // thickness and point are fixed. The third lining on
                                                                // uses 2 and dValY - 7, and the second uses 5.5 and
                                                                // dValY - 2, skipping any outline past the third.
                                                                if (ig > 1)
                                                                {
                                                                    elev = 2.0;
                                                                    xaxis = new VecXYZ(0, mMoveKey2.dValY - 7, 0);
                                                                }
                                                                else
                                                                {
                                                                    elev = 5.5;
                                                                    xaxis = new VecXYZ(0, mMoveKey2.dValY - 2, 0);

                                                                    if (iu == 1 || iu == 2) { }
                                                                    else if (iu == 0) { }
                                                                    else continue;
                                                                }
                                                            }

                                                            // In all remaining cases the point from the ±1.5
                                                            // thickness offset and the thickness chosen above
                                                            // are kept. The point is then mapped to world
                                                            // coordinates.
                                                            xaxis = wallCut.matrix.MultPoint(xaxis);

                                                            // Lining slabs carry the opening's matrix, toMatrix,
                                                            // and the thickness in hundredths. Example: an elev
                                                            // of 5 is sent as 0.05.
                                                            AddSlab("Frame", elev * .01,
                                                            xaxis.X * .01, xaxis.Y * .01, xaxis.Z * .01 - mMoveStorey.dValZ * .01,
                                                            Math.Round(toMatrix.M11, 10), Math.Round(toMatrix.M12, 10), Math.Round(toMatrix.M13, 10), 0,
                                                            Math.Round(toMatrix.M21, 10), Math.Round(toMatrix.M22, 10), Math.Round(toMatrix.M23, 10), 0,
                                                            Math.Round(toMatrix.M31, 10), Math.Round(toMatrix.M32, 10), Math.Round(toMatrix.M33, 10), 0,
                                                            Math.Round(toMatrix.M41 * .01, 10), Math.Round(toMatrix.M42 * .01, 10), Math.Round((toMatrix.M43) * .01, 10), 0);

                                                            // Outline X and Z are scaled by 0.01; for the
                                                            // rectangle outline this undoes its multiplication
                                                            // by 100.
                                                            foreach (VecXYZ pp in currentVecs)
                                                            {
                                                                AddPointToSlab(pp.X * .01, pp.Z * .01);
                                                            }
                                                        }

                                                        // Lining triangles, placed with the opening's matrix
                                                        // and with no storey shift.
                                                        foreach (SolidTesselSurface sur in obj1.mSurfaces)
                                                        {
                                                            SetPointsFromSurface(sur, toMatrix, 0);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        catch (Exception e)
                                        {
                                            AddError(e);
                                        }
                                    }
                                }
                            }
                        }
                        catch (Exception e)
                        {
                            AddError(e);
                        }

                        if (!calmevexIFC)
                        {
                            longArrayW ParentcodesVorbaugow = new longArrayW();
                            // 80600 to 80697 is 98 codes; with 10201 and 10202 the list holds 100.
                            for (int u = 80600; u < 80698; u++) ParentcodesVorbaugow.Add(u);
                            ParentcodesVorbaugow.Add(10201);//Laenderwand
                            ParentcodesVorbaugow.Add(10202);//Holzwand

                            longArrayW tempIdsVorbaugow = mTree.BOUGH_GetTreeIDArray(mIdsChilds2.ItemVal(z), ParentcodesVorbaugow);
                            for (int q = 0; q < tempIdsVorbaugow.Count; q++)
                            {
                                int itemID = tempIdsVorbaugow.ItemVal(q);
                                MBaseObj tempObj = mRaltalia.ViewModell.objCollection.FindAboutTreeID(itemID);
                                // Here a node without a view object is also sent, as a beam
                                // without triangles; only an existing inactive object skips it.
                                if (tempObj == null || tempObj.mIsActiveToView)
                                {
                                    mTree.NODE_SetAsCurrent(itemID);
                                    string name = mTree.NODE_GetName();
                                    FormularCut wallCut = new FormularCut(mTree, itemID, ePageTypes.ReturnAsCircle);
                                    // Plain axis with no origin shift; the length is the cut's
                                    // sizeX rather than a box extent.
                                    EqRay axis = wallCut.GetAxis();

                                    SetBeam(name, wallCut.sizeY * .01, wallCut.sizeZ * .01, wallCut.sizeX * .01,
                                    Math.Round(axis.Org.fX * .01, 10), Math.Round(axis.Org.fY * .01, 10), Math.Round((axis.Org.fZ - mMoveStorey.dValZ) * .01, 10),
                                    Math.Round(wallCut.matrix.M11, 10), Math.Round(wallCut.matrix.M12, 10), Math.Round(wallCut.matrix.M13, 10), 0,
                                    Math.Round(wallCut.matrix.M21, 10), Math.Round(wallCut.matrix.M22, 10), Math.Round(wallCut.matrix.M23, 10), 0,
                                    Math.Round(wallCut.matrix.M31, 10), Math.Round(wallCut.matrix.M32, 10), Math.Round(wallCut.matrix.M33, 10), 0,
                                    Math.Round(wallCut.matrix.M41 * .01, 10), Math.Round(wallCut.matrix.M42 * .01, 10), Math.Round((wallCut.matrix.M43 - mMoveStorey.dValZ) * .01, 10), 0);

                                    if (tempObj != null)
                                    {
                                        foreach (SolidTesselSurface sur in tempObj.mSurfaces)
                                        {
                                            SetPointsFromSurface(sur, wallCut.matrix, mMoveStorey.dValZ * .01);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // Called once after all storeys and buildings have been walked. An exception that
                // reaches the outer catch skips this call, and then no file is written.
                WriteFile(path, calmevexIFC);
            }
            catch (Exception e)
            {
                AddError(e);
            }
        }
        /// <summary>
        /// Walks each triangle of the surface, copies its three corners, calls TransformNormal with
        /// mat on each of them and lowers their Z by elevation. A surface with no triangles returns
        /// at once, and exceptions are logged.
        /// </summary>
        private void SetPointsFromSurfaceToDormer(SolidTesselSurface sur, Matrix43 mat, double elevation)
        {
            try
            {
                if (sur.mCntTriangles == 0) return;
                List<VecXYZ> returnList = new List<VecXYZ>();
                for (int g = 0; g < sur.mCntTriangles; g++)
                {
                    SolidTriangle tri = sur.mArray[g];

                    VecXYZ v1 = new VecXYZ(tri.v1.X, tri.v1.Y, tri.v1.Z);
                    VecXYZ v2 = new VecXYZ(tri.v2.X, tri.v2.Y, tri.v2.Z);
                    VecXYZ v3 = new VecXYZ(tri.v3.X, tri.v3.Y, tri.v3.Z);

                    v1.TransformNormal(mat);
                    v2.TransformNormal(mat);
                    v3.TransformNormal(mat);

                    v1.Z -= elevation;
                    v2.Z -= elevation;
                    v3.Z = v3.Z - elevation;
                }
            }
            catch (Exception e)
            {
                AddError(e);
            }
        }

        /// <summary>
        /// Sends a surface's triangles as AddPolyLoopToBRep calls following the element call made
        /// just before. Each corner goes through TransformNormal with mat and has elevation
        /// subtracted from its Z. Callers pass the storey elevation already scaled by 0.01, or 0
        /// for opening parts. The return value is null on every path.
        /// </summary>
        private List<VecXYZ> SetPointsFromSurface(SolidTesselSurface sur, Matrix43 mat, double elevation)
        {
            try
            {
                // A surface with no triangles sends nothing. If an exception occurs partway
                // through, the triangles already sent remain sent, and the exception is logged.
                if (sur.mCntTriangles == 0) return null;
                for (int g = 0; g < sur.mCntTriangles; g++)
                {
                    SolidTriangle tri = sur.mArray[g];

                    VecXYZ v1 = new VecXYZ(tri.v1.X, tri.v1.Y, tri.v1.Z);
                    VecXYZ v2 = new VecXYZ(tri.v2.X, tri.v2.Y, tri.v2.Z);
                    VecXYZ v3 = new VecXYZ(tri.v3.X, tri.v3.Y, tri.v3.Z);

                    v1.TransformNormal(mat);
                    v2.TransformNormal(mat);
                    v3.TransformNormal(mat);

                    v1.Z -= elevation;
                    v2.Z -= elevation;
                    v3.Z -= elevation;

                    AddPolyLoopToBRep(v1.X, v1.Y, v1.Z, v2.X, v2.Y, v2.Z, v3.X, v3.Y, v3.Z);
                }
            }
            catch (Exception e)
            {
                AddError(e);
            }
            return null;
        }

        /// <summary>
        /// Linear search for a point within 0.0001 of p. An empty list gives false, and an
        /// exception is logged and also gives false.
        /// </summary>
        private bool IsPointInList(List<VecXYZ> pts, VecXYZ p)
        {
            try
            {
                foreach (VecXYZ v in pts)
                {
                    if (v.GetDistanceTo(p) < 0.0001)
                    {
                        return true;
                    }
                }
            }
            catch (Exception e)
            {
                AddError(e);
            }
            return false;
        }
    }
}
