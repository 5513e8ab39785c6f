/*
 * Imports an IFC file through the native Ifc_Interface.dll. The constructor registers one managed
 * callback per element kind. IFC_LoadImport starts the read, and the native library then calls
 * back as it meets storeys, beams, plates, walls, holes, slabs, faced objects and attributes.
 * Beams, plates and faced objects go straight into the node tree. Walls and slabs are buffered in
 * fields and only written out when the next storey begins and once more after the read returns.
 * Every Z is made storey-relative by subtracting mStoreyElevation, which SetStorey changes only
 * after flushing, so buffered slabs are written with the elevation they were read under.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VelveRix;
using IHrbWall = VelveRix.IHrbWall;

using System.Windows.Forms;
using System.Runtime.InteropServices;
using BeaverDll.Common;

namespace AlnoZo
{
    /// <summary>
    /// Holds the buffers that the callbacks share. Holes attach to the last queued wall, slab
    /// points and openings attach to the last queued slab, and face points collect until
    /// CreateFacedObject consumes them. The callback delegates are static, so constructing a second
    /// instance re-registers the native callbacks to point at that newer instance.
    /// </summary>
    class IFC_Import_Old
    {
        Plugin mPlug;
        
        /// <summary>
        /// mRaltalia and mNcTree both come from the plugin passed to the constructor and are used
        /// by every callback that creates storeys, nodes or objects.
        /// </summary>
        IPluginHost mRaltalia;
        /// <summary>
        /// The tree works on a "current node": most creation calls first make a node current and
        /// then act on it, so the order of the NODE_ calls inside each method matters.
        /// </summary>
        MCppLink.NCTreeStructW mNcTree;

        /// <summary>
        /// Elevation of the storey being read, 0 until the first successful SetStorey. Subtracted
        /// from Z values so elements sit relative to their storey, e.g. a beam at Z 307.5 in a
        /// storey at 280 is placed at 27.5.
        /// </summary>
        double mStoreyElevation = 0;
        /// <summary>
        /// Walls read since the last flush. Its Count + 1 numbers each new wall, and the hole
        /// callbacks always edit its last entry, so a hole must arrive after the wall it belongs
        /// to.
        /// </summary>
        List<IHrbWall.IHrbWall> mListWalls = new List<IHrbWall.IHrbWall>();
        /// <summary>
        /// Slabs read since the last flush. Outline points and finished openings are appended to
        /// the last entry, so SetSlab must precede its point callbacks.
        /// </summary>
        List<MyIFCSlab> mSlabs = new List<MyIFCSlab>();
        /// <summary>
        /// Collects the points of the slab opening currently being read until a point arrives with
        /// its end flag set.
        /// </summary>
        List<VecXYZ> mSlabOpening = new List<VecXYZ>();
        /// <summary>
        /// One inner list per face of the faced object being read. Set to null after each object is
        /// created and rebuilt on the next point.
        /// </summary>
        List<List<VecXYZ>> mFacePoints = new List<List<VecXYZ>>();
        /// <summary>
        /// Created per import in IFC_LoadImport. The final slab loop and CreateFacedObject read it,
        /// so faced objects need IFC_LoadImport to have run first.
        /// </summary>
        MaterialDefaults mMatDefs;

        /// <summary>
        /// The native side keeps only function pointers. Keeping each delegate in a static field
        /// keeps it reachable, so the garbage collector cannot reclaim it while the library may
        /// still call it.
        /// </summary>
        static StoreyCallBackDelegate s_StoreyCallBackDelegate;
        static BeamCallBackDelegate s_BeamCallBackDelegate;
        static BeamCallBackDelegateStartEnd s_BeamCallBackDelegateStartEnd;
        static PlateCallBackDelegate s_PlateCallBackDelegate;
        static PlateCallBackDelegateStartEnd s_PlateCallBackDelegateStartEnd;
        static WallCallBackDelegate s_WallCallBackDelegate;
        static WallCallBackDelegateStartEnd s_WallCallBackDelegateStartEnd;
        static WallCallBackDelegateWithNegate s_WallCallBackDelegateWithNegate;
        static WallCallBackDelegateStartEndWithNegate s_WallCallBackDelegateStartEndWithNegate;
        static SlabCallBackDelegate s_SlabCallBackDelegate;
        static HoleCallBackDelegate s_HoleCallBackDelegate;
        static HoleCallBackMinMaxDelegate s_HoleCallBackMinMaxDelegate;
        static SlabPointBackDelegate s_SlabPointBackDelegate;
        static SlabPointOpeningBackDelegate s_SlabPointOpeningBackDelegate;
        static FacedPointCallBackDelegate s_FacedPointCallBackDelegate;
        static CreateFacedObjectCallBackDelegate s_CreateFaceObjectCallBackDelegate;
        static AttribCallBackDelegate s_AttribCallBackDelegate;

        /// <summary>
        /// Registers every callback with the native library. After this, IFC_LoadImport may be
        /// called. Any exception is logged, and the registrations after the failing step are then
        /// not made.
        /// </summary>
        public IFC_Import_Old(Plugin plug)
        {
            try
            {
                mPlug = plug;
                mRaltalia = plug.Raltalia;
                mNcTree = mPlug.Raltalia.getNCTreeStruct;

                // The helper is initialised before any Set...CallBack call, so that the
                // registrations have something to attach to.
                InitCallBackHelper();

                // Each delegate is stored in its static field first and then passed, so the same
                // instance that is kept alive is the one the native side calls.
                s_StoreyCallBackDelegate = new StoreyCallBackDelegate(SetStorey);
                SetStoreyCallBack(s_StoreyCallBackDelegate);

                s_BeamCallBackDelegate = new BeamCallBackDelegate(SetBeam);
                SetBeamCallBack(s_BeamCallBackDelegate);
                s_BeamCallBackDelegateStartEnd = new BeamCallBackDelegateStartEnd(SetBeamStartEnd);
                SetBeamCallBackStartEnd(s_BeamCallBackDelegateStartEnd);

                s_PlateCallBackDelegate = new PlateCallBackDelegate(SetPlate);
                SetPlateCallBack(s_PlateCallBackDelegate);
                s_PlateCallBackDelegateStartEnd = new PlateCallBackDelegateStartEnd(SetPlateStartEnd);
                SetPlateCallBackStartEnd(s_PlateCallBackDelegateStartEnd);

                s_WallCallBackDelegate = new WallCallBackDelegate(SetWall);
                SetWallCallBack(s_WallCallBackDelegate);
                s_WallCallBackDelegateStartEnd = new WallCallBackDelegateStartEnd(SetWallStartEnd);
                SetWallCallBackStartEnd(s_WallCallBackDelegateStartEnd);

                s_WallCallBackDelegateWithNegate = new WallCallBackDelegateWithNegate(SetWallWithNegate);
                SetWallCallBackWithNegate(s_WallCallBackDelegateWithNegate);
                s_WallCallBackDelegateStartEndWithNegate = new WallCallBackDelegateStartEndWithNegate(SetWallStartEndWithNegate);
                SetWallCallBackStartEndWithNegate(s_WallCallBackDelegateStartEndWithNegate);

                s_HoleCallBackDelegate = new HoleCallBackDelegate(SetHoleInWall);
                SetHoleCallBack(s_HoleCallBackDelegate);
                s_HoleCallBackMinMaxDelegate = new HoleCallBackMinMaxDelegate(SetHoleInWallMinMax);
                SetHoleCallBackMinMaxBox(s_HoleCallBackMinMaxDelegate);

                s_SlabCallBackDelegate = new SlabCallBackDelegate(SetSlab);
                SetSlabCallBack(s_SlabCallBackDelegate);
                s_SlabPointBackDelegate = new SlabPointBackDelegate(SetPointToSlab);
                SetSlabPointCallBack(s_SlabPointBackDelegate);
                s_SlabPointOpeningBackDelegate = new SlabPointOpeningBackDelegate(SetPointOpeningToSlab);
                SetSlabPointOpeningCallBack(s_SlabPointOpeningBackDelegate);

                s_FacedPointCallBackDelegate = new FacedPointCallBackDelegate(SetFacedPoint);
                SetFacedPointCallBack(s_FacedPointCallBackDelegate);
                s_CreateFaceObjectCallBackDelegate = new CreateFacedObjectCallBackDelegate(CreateFacedObject);
                // The end-of-object callback is registered through EndCreateFacedObjectCallBack
                // rather than a Set... function. It triggers CreateFacedObject, which consumes the
                // points SetFacedPoint collected.
                EndCreateFacedObjectCallBack(s_CreateFaceObjectCallBackDelegate);

                s_AttribCallBackDelegate = new AttribCallBackDelegate(SetAttrib);
                SetAttribCallBack(s_AttribCallBackDelegate);
            }
            catch (Exception ex)
            {
                // Errors are logged rather than thrown, so construction always completes even if
                // some callbacks were never registered.
                Globals.AddError(ex);
            }
        }




        /// <summary>
        /// Runs a full import of sFilePath. The native reader fires the callbacks during
        /// StartCallBackHelper. Afterwards the walls and slabs of the last storey, which no
        /// following SetStorey flushed, are written out, the callbacks are released and the model
        /// is rebuilt.
        /// </summary>
        public void IFC_LoadImport(string sFilePath)
        {
            try
            {
                // A new instance for each import. CreateFacedObject reads this field during the
                // callbacks, so it has to exist before the read starts.
                mMatDefs = new MaterialDefaults();

                // Drives the native read. The code after it relies on the callbacks having queued
                // the last storey's walls and slabs by the time this returns.
                StartCallBackHelper(sFilePath);

                //Nur Wände managen, da man da die Commands rausnehmen muss.
                mPlug.HRB.SetWallsIntoRaltalia(mListWalls, null, false, false);
                // Cleared after handing over, so that a later flush or import does not send the
                // same walls again.
                mListWalls.Clear();

                // Same slab output as the flush in SetStorey, here applied to the slabs of the
                // final storey.
                for (int s = 0; s < mSlabs.Count; s++)
                {
                    MyIFCSlab slb = mSlabs[s];
                    MCppLink.PolygonW ndPoly = new MCppLink.PolygonW();
                    // The loop stops one short of the end, so an outline delivered as 5 points
                    // becomes a 4-corner polygon. Fewer than 2 points give an empty polygon.
                    for (int i = 0; i < slb.slabPoints.Count - 1; i++)
                    {
                        ndPoly.Add(new MCppLink.PolyPointW(slb.slabPoints[i].X, slb.slabPoints[i].Y, slb.slabPoints[i].Z));
                    }

                    // Selects the plate component and makes the last ID returned by
                    // BOUGH_GetTreeIDArray current, so that PLATE_Create attaches the new plate
                    // beneath that node.
                    mNcTree.NODE_SelectComponent("PLATE");
                    MCppLink.longArrayW ans = mNcTree.BOUGH_GetTreeIDArray(0, 80002, 80002);
                    mNcTree.NODE_SetAsCurrent(ans.ItemVal(ans.Count - 1));
                    // A zero thickness is replaced by 1.0 before it is used both for the origin
                    // shift and for PLATE_Create.
                    if (slb.slabHeight == 0.0)
                        slb.slabHeight = 1.0;
                    // Moves the origin up by half the thickness and down by the storey elevation.
                    // For example, Z 300, height 20 and elevation 280 give 300 + 10 - 280 = 30.
                    slb.slabMatrix.SetOrigin(slb.slabMatrix.Get41(), slb.slabMatrix.Get42(), slb.slabMatrix.Get43() + slb.slabHeight * 0.5 - mStoreyElevation);
                    // Creates the plate from the outline with machine number 10502. The returned
                    // ID is used below for the attributes and as the parent of every hole.
                    int id1 = mNcTree.PLATE_Create("Plate", ndPoly, 10502, slb.slabHeight, slb.slabMatrix);
                    if (mNcTree.NODE_SetAsCurrent(id1))
                    {
                        // Material and visual material are set only if the new plate could be made
                        // current, so a failed creation writes no attributes onto another node.
                        mNcTree.NODE_AttribSet("Material", mMatDefs.GetMatStringByMachine(10502), true);
                        mNcTree.NODE_AttribSet("VisuMat", "Standard", false);
                    }
                    // Each opening is cut out of the plate as a polygonal hole; its points are in the
                    // outline's axes and, as there, the last one repeats the first.
                    for (int o = 0; o < slb.slabOpenings.Count; o++)
                    {
                        MCppLink.PolygonW opPoly = new MCppLink.PolygonW();
                        for (int i = 0; i < slb.slabOpenings[o].Count - 1; i++)
                            opPoly.Add(new MCppLink.PolyPointW(slb.slabOpenings[o][i].X, slb.slabOpenings[o][i].Y, slb.slabOpenings[o][i].Z));
                        // The plate is made current again before each hole, because creating the
                        // previous hole and placing its machine unit both acted on the current
                        // node.
                        mNcTree.NODE_SetAsCurrent(id1);
                        // The hole is a polygon plate with machine 0, zero thickness and no
                        // matrix. It is named by its 1-based index, e.g. "Hole 1", "Hole 2".
                        mNcTree.PLATE_Create("Hole " + (o + 1), opPoly, 0, 0.0, null);
                        // The polygonal machine unit is selected and then placed with a default
                        // XYZW and the same polygon, which cuts the opening into the plate.
                        mNcTree.CNC_SelectMachineUnit("CNC_Loch_Polygonal");
                        mNcTree.CNC_PlaceMachineUnit(new MCppLink.XYZW(), opPoly);
                    }
                }
                // Clearing the opening buffer also drops any opening points whose end flag never
                // arrived.
                mSlabs.Clear();
                mSlabOpening.Clear();
                // Frees the native helper. The delegate fields nulled after this are no longer
                // kept alive by this class.
                ReleaseCallBackHelper();
                s_BeamCallBackDelegate = null;
                s_BeamCallBackDelegateStartEnd = null;
                s_PlateCallBackDelegate = null;
                s_PlateCallBackDelegateStartEnd = null;
                s_HoleCallBackDelegate = null;
                s_StoreyCallBackDelegate = null;
                s_WallCallBackDelegate = null;
                s_WallCallBackDelegateStartEnd = null;
                s_WallCallBackDelegateWithNegate = null;
                s_WallCallBackDelegateStartEndWithNegate = null;
                s_SlabCallBackDelegate = null;
                // The solid model update and the full rebuild run once, after all walls, plates
                // and holes of every storey exist.
                mPlug.Raltalia.UpdateSolidModel(true);
                mRaltalia.RebuildAllFromPlugin();
            }
            catch (Exception ex)
            {
                // Import errors are shown to the user here, whereas errors inside callbacks are
                // only logged through Globals.AddError and reported to the native side as false.
                MessageBox.Show(ex.Message);
            }
        }



        // Delegates for Ifc_Interface.dll
        delegate bool StoreyCallBackDelegate(string h, double t);

        /// <summary>
        /// The delegate types have no UnmanagedFunctionPointer attribute, so they are marshaled
        /// with the platform default convention. Each parameter list must match the native callback
        /// exactly in order and type.
        /// </summary>
        [DllImport("Ifc_Interface.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static void SetStoreyCallBack(MulticastDelegate callback);

        /// <summary>
        /// 24 parameters: name, three sizes, a start point, 16 matrix values read as four rows of
        /// four, and a final flag.
        /// </summary>
        delegate bool BeamCallBackDelegate(string h, double w, double d, double z, double o, double n, double r, double e1, double e2, double e3, double e4, double e5, double e6, double e7, double e8, double t1, double t2, double t3, double t4, double t5, double t6, double t7, double t8, bool m);
        [DllImport("Ifc_Interface.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static void SetBeamCallBack(MulticastDelegate callback);

        /// <summary>
        /// As the beam callback, with an end point (e, f, g) inserted after the start point, giving
        /// 27 parameters.
        /// </summary>
        delegate bool BeamCallBackDelegateStartEnd(string h, double w, double d, double z, double o, double n, double r, double e, double f, double g, double e1, double e2, double e3, double e4, double e5, double e6, double e7, double e8, double t1, double t2, double t3, double t4, double t5, double t6, double t7, double t8, bool m);
        [DllImport("Ifc_Interface.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static void SetBeamCallBackStartEnd(MulticastDelegate callback);


        /// <summary>
        /// Same layout as the beam callback. SetPlate reads the values in the same positions.
        /// </summary>
        delegate bool PlateCallBackDelegate(string h, double w, double d, double z, double o, double n, double r, double e1, double e2, double e3, double e4, double e5, double e6, double e7, double e8, double t1, double t2, double t3, double t4, double t5, double t6, double t7, double t8, bool m);
        [DllImport("Ifc_Interface.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static void SetPlateCallBack(MulticastDelegate callback);

        /// <summary>
        /// Same layout as the start/end beam callback.
        /// </summary>
        delegate bool PlateCallBackDelegateStartEnd(string h, double w, double d, double z, double o, double n, double r, double e, double f, double g, double e1, double e2, double e3, double e4, double e5, double e6, double e7, double e8, double t1, double t2, double t3, double t4, double t5, double t6, double t7, double t8, bool m);
        [DllImport("Ifc_Interface.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static void SetPlateCallBackStartEnd(MulticastDelegate callback);


        /// <summary>
        /// Same 24-parameter layout. SetWall reads these values as name, width, height, length,
        /// start and matrix.
        /// </summary>
        delegate bool WallCallBackDelegate(string h, double w, double d, double z, double o, double n, double r, double e1, double e2, double e3, double e4, double e5, double e6, double e7, double e8, double t1, double t2, double t3, double t4, double t5, double t6, double t7, double t8, bool m);
        [DllImport("Ifc_Interface.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static void SetWallCallBack(MulticastDelegate callback);
        /// <summary>
        /// Start/end wall layout, 27 parameters.
        /// </summary>
        delegate bool WallCallBackDelegateStartEnd(string h, double w, double d, double z, double o, double n, double r, double e, double f, double g, double e1, double e2, double e3, double e4, double e5, double e6, double e7, double e8, double t1, double t2, double t3, double t4, double t5, double t6, double t7, double t8, bool m);
        [DllImport("Ifc_Interface.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static void SetWallCallBackStartEnd(MulticastDelegate callback);

        /// <summary>
        /// The wall layout plus an int and a double before the final bool. SetWallWithNegate reads
        /// these as the side switch and the offset from the reference line.
        /// </summary>
        delegate bool WallCallBackDelegateWithNegate(string h, double w, double d, double z, double o, double n, double r, double e1, double e2, double e3, double e4, double e5, double e6, double e7, double e8, double t1, double t2, double t3, double t4, double t5, double t6, double t7, double t8, int i, double dd, bool m);
        [DllImport("Ifc_Interface.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static void SetWallCallBackWithNegate(MulticastDelegate callback);
        /// <summary>
        /// Start/end wall layout with the same two extra values, 29 parameters in all.
        /// </summary>
        delegate bool WallCallBackDelegateStartEndWithNegate(string h, double w, double d, double z, double o, double n, double r, double e, double f, double g, double e1, double e2, double e3, double e4, double e5, double e6, double e7, double e8, double t1, double t2, double t3, double t4, double t5, double t6, double t7, double t8, int i, double dd, bool m);
        [DllImport("Ifc_Interface.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static void SetWallCallBackStartEndWithNegate(MulticastDelegate callback);

        /// <summary>
        /// 23 parameters: name, three sizes, a start point and 16 matrix values. Unlike the element
        /// callbacks there is no trailing flag.
        /// </summary>
        delegate bool SlabCallBackDelegate(String n, double w, double d, double r, double o, double m, double p, double o1, double o2, double o3, double o4, double p1, double p2, double p3, double p4, double q1, double q2, double q3, double q4, double r1, double r2, double r3, double r4);
        [DllImport("Ifc_Interface.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static void SetSlabCallBack(MulticastDelegate callback);

        /// <summary>
        /// Hole callback. The last parameter is an int, not a bool, and SetHoleInWall tests it
        /// against 1.
        /// </summary>
        delegate bool HoleCallBackDelegate(string h, double w, double d, bool s, double a, double b, double c, bool f, int isMiddle);
        [DllImport("Ifc_Interface.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static void SetHoleCallBack(MulticastDelegate callback);
        /// <summary>
        /// As the hole callback, with a min and a max corner inserted before the final int.
        /// </summary>
        delegate bool HoleCallBackMinMaxDelegate(string h, double w, double d, bool s, double a, double b, double c, bool f, double minX, double minY, double minZ, double maxX, double maxY, double maxZ, int isMiddle);
        [DllImport("Ifc_Interface.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static void SetHoleCallBackMinMaxBox(MulticastDelegate callback);

        /// <summary>
        /// One outline point of the most recent slab.
        /// </summary>
        delegate bool SlabPointBackDelegate(double x, double y, double z);
        [DllImport("Ifc_Interface.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static void SetSlabPointCallBack(MulticastDelegate callback);

        /// <summary>
        /// One opening point. The bool marks the last point of that opening.
        /// </summary>
        delegate bool SlabPointOpeningBackDelegate(double x, double y, double z, bool end);
        [DllImport("Ifc_Interface.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static void SetSlabPointOpeningCallBack(MulticastDelegate callback);

        /// <summary>
        /// Called once at the end of IFC_LoadImport, after all callbacks have run.
        /// </summary>
        [DllImport("Ifc_Interface.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static void ReleaseCallBackHelper();
        /// <summary>
        /// Must run before the Set...CallBack registrations, which is the order used in the
        /// constructor.
        /// </summary>
        [DllImport("Ifc_Interface.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static void InitCallBackHelper();
        /// <summary>
        /// The path is marshaled as a null-terminated ANSI string. This call performs the read that
        /// fires the callbacks.
        /// </summary>
        [DllImport("Ifc_Interface.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static void StartCallBackHelper([MarshalAs(UnmanagedType.LPStr)]string path);

        /// <summary>
        /// Face index, a second int that SetFacedPoint does not read, point index within the face,
        /// then the coordinates.
        /// </summary>
        delegate bool FacedPointCallBackDelegate(int f, int b, int p, double x, double y, double z);
        [DllImport("Ifc_Interface.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static void SetFacedPointCallBack(MulticastDelegate callback);
        /// <summary>
        /// 16 matrix values in four rows of four. CreateFacedObject uses the first three of each
        /// row.
        /// </summary>
        delegate bool CreateFacedObjectCallBackDelegate(double a1, double a2, double a3, double a4, double b1, double b2, double b3, double b4, double c1, double c2, double c3, double c4, double d1, double d2, double d3, double d4);
        [DllImport("Ifc_Interface.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static void EndCreateFacedObjectCallBack(MulticastDelegate callback);

        /// <summary>
        /// Attribute name, value and description. SetAttrib uses only the name and the value.
        /// </summary>
        delegate bool AttribCallBackDelegate(string name, string val, string desc);
        [DllImport("Ifc_Interface.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static void SetAttribCallBack(MulticastDelegate callback);

        /// <summary>
        /// Starts a new storey. If storeys already exist, it first writes the pending walls and
        /// slabs into the current one, then creates the new storey and makes its section current.
        /// The first storey instead loads the display filter. mStoreyElevation changes only after
        /// success, so the flush still uses the previous storey's elevation.
        /// </summary>
        internal bool SetStorey([MarshalAs(UnmanagedType.LPStr)]string name, double elevation)
        {
            try
            {
                IStoreyArray storeys = mRaltalia.getCurrentBuilding.GetStoreys();
                // The flush happens only when at least one storey exists, because on the first
                // call nothing can have been queued for an earlier storey.
                if (storeys != null && storeys.Count > 0)
                {
                    //Nur Wände managen, da man da die Commands rausnehmen muss.
                    mPlug.HRB.SetWallsIntoRaltalia(mListWalls, null, false, false);
                    mListWalls.Clear();

                    //Platten einfügen.
                    MaterialDefaults matDefs = new MaterialDefaults();
                    // Same conversion as in IFC_LoadImport, but with a local MaterialDefaults,
                    // since mMatDefs belongs to the import run.
                    for (int s = 0; s < mSlabs.Count; s++)
                    {
                        MyIFCSlab slb = mSlabs[s];
                        MCppLink.PolygonW ndPoly = new MCppLink.PolygonW();
                        for (int i = 0; i < slb.slabPoints.Count - 1; i++)
                        {
                            ndPoly.Add(new MCppLink.PolyPointW(slb.slabPoints[i].X, slb.slabPoints[i].Y, slb.slabPoints[i].Z));
                        }

                        mNcTree.NODE_SelectComponent("PLATE");
                        MCppLink.longArrayW ans = mNcTree.BOUGH_GetTreeIDArray(0, 80002, 80002);
                        mNcTree.NODE_SetAsCurrent(ans.ItemVal(ans.Count - 1));
                        if (slb.slabHeight == 0.0)
                            slb.slabHeight = 1.0;
                        // mStoreyElevation still holds the storey these slabs were read under,
                        // because it is reassigned only at the end of this method.
                        slb.slabMatrix.SetOrigin(slb.slabMatrix.Get41(), slb.slabMatrix.Get42(), slb.slabMatrix.Get43() + slb.slabHeight * 0.5 - mStoreyElevation);
                        int id1 = mNcTree.PLATE_Create("Plate", ndPoly, 10502, slb.slabHeight, slb.slabMatrix);
                        if (mNcTree.NODE_SetAsCurrent(id1))
                        {
                            mNcTree.NODE_AttribSet("Material", matDefs.GetMatStringByMachine(10502), true);
                            mNcTree.NODE_AttribSet("VisuMat", "Standard", false);
                        }
                        for (int o = 0; o < slb.slabOpenings.Count; o++)
                        {
                            MCppLink.PolygonW opPoly = new MCppLink.PolygonW();
                            for (int i = 0; i < slb.slabOpenings[o].Count - 1; i++)
                                opPoly.Add(new MCppLink.PolyPointW(slb.slabOpenings[o][i].X, slb.slabOpenings[o][i].Y, slb.slabOpenings[o][i].Z));
                            mNcTree.NODE_SetAsCurrent(id1);
                            mNcTree.PLATE_Create("Hole " + (o + 1), opPoly, 0, 0.0, null);
                            mNcTree.CNC_SelectMachineUnit("CNC_Loch_Polygonal");
                            mNcTree.CNC_PlaceMachineUnit(new MCppLink.XYZW(), opPoly);
                        }
                    }
                    mSlabs.Clear();
                    mSlabOpening.Clear();

                    // On failure, false is returned and mStoreyElevation stays unchanged, although
                    // the pending walls and slabs have already been written.
                    if (!mRaltalia.getCurrentBuilding.CreateNewStorey(name, elevation, false, 0.0))
                        return false;
                    // Takes the StoreyID of the last storey in the list, which is expected to be
                    // the one just created, and makes ID + 1 the current build section.
                    int n = mRaltalia.getCurrentBuilding.GetStoreys().Item(mRaltalia.getCurrentBuilding.GetStoreys().Count - 1).StoreyID;
                    mRaltalia.setCurrentBulidSection = n + 1;
                }
                else
                {
                    // First storey: nothing is flushed, and the display filter is loaded before
                    // the storey is created.
                    mRaltalia.LoadDisplayFilter();
                    if (!mRaltalia.getCurrentBuilding.CreateNewStorey(name, elevation, false, 0.0))
                        return false;
                }
                mStoreyElevation = elevation;
                return true;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return false;
        }
        /// <summary>
        /// Places one beam node. It builds a rotation from the matrix values, shifts a local corner
        /// offset by the start point and the storey elevation, and places the beam between that
        /// point and a point along the rotated X axis. isMiddle is not read.
        /// </summary>
        internal bool SetBeam([MarshalAs(UnmanagedType.LPStr)]string name, double width, double height, double length, double startX, double startY, double startZ, double matA1, double matA2, double matA3, double matA4, double matB1, double matB2, double matB3, double matB4, double matC1, double matC2, double matC3, double matC4, double matD1, double matD2, double matD3, double matD4, bool isMiddle)
        {
            try
            {
                // Only the 3×3 rotation is taken, and the origin is set to zero. The start point
                // is added separately after rotation.
                Matrix43 mat = new Matrix43(matA1, matA2, matA3, matB1, matB2, matB3, matC1, matC2, matC3, 0, 0, 0);

                double modeInt = 0.0;

                // Zero sizes are replaced by 10 wide and 15 high. The length has no default.
                if (width == 0.0) width = 10.0;
                if (height == 0.0) height = 15.0;

                VecXYZ ori = new VecXYZ(0, width * 0.5, height * 0.5);
                // Rejects any beam whose height exceeds its length. After the defaults, a
                // zero-length beam with zero height is therefore also rejected (15 > 0).
                if (height > length)
                    return false;

                // Example: with an identity rotation, width 10, height 15, start (100, 0, 300) and
                // elevation 280, the offset (0, 5, 7.5) becomes (100, 5, 27.5).
                ori = mat.MultPoint(ori);

                ori = new VecXYZ(ori.X + startX, ori.Y + startY, ori.Z + startZ);
                ori.Z -= mStoreyElevation;

                // The ray from GetXAxis is moved so that its origin coincides with ori. NewP2 of
                // the moved ray is passed as the second placement point.
                EqRay rayDir = mat.GetXAxis(length);
                VecXYZ delt = ori - rayDir.Org;
                rayDir.Org = rayDir.Org + delt;
                delt = rayDir.NewP2;

                mNcTree.NODE_SelectComponent("Beam");
                MCppLink.longArrayW ans = mNcTree.BOUGH_GetTreeIDArray(0, 80002, 80002);
                // Makes the last ID returned for the beam component current, so
                // NODE_PlaceComponent places the beam beneath it.
                mNcTree.NODE_SetAsCurrent(ans.ItemVal(ans.Count - 1));
                int id1 = mNcTree.NODE_PlaceComponent(name, ori.convertW(), delt.convertW(), modeInt, width, height);

                mNcTree.NODE_SetAsCurrent(id1);

                // The matrix is applied to the new node, and the current node is then set back to
                // 0.
                mNcTree.NODE_SetMatrix(mat.ConvertW());
                mNcTree.NODE_SetAsCurrent(0);

                return true;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return false;
        }
        /// <summary>
        /// Beam variant that derives the orientation from the end and start points instead of a
        /// matrix. The origin comes from the D row scaled by 100.
        /// </summary>
        internal bool SetBeamStartEnd([MarshalAs(UnmanagedType.LPStr)]string name, double width, double height, double length, double startX, double startY, double startZ, double endX, double endY, double endZ, double matA1, double matA2, double matA3, double matA4, double matB1, double matB2, double matB3, double matB4, double matC1, double matC2, double matC3, double matC4, double matD1, double matD2, double matD3, double matD4, bool isMiddle)
        {
            try
            {
                //                Rotation Matrix
                //                Rotationsmatrix = Koordinatenensystem
                Matrix43 mat = Matrix43.FromTwoPoints(new VecXYZ(endX, endY, endZ), new VecXYZ(startX, startY, startZ));
                // The D row is multiplied by 100 before use. In the matrix-based SetBeam it is
                // ignored.
                mat.SetOrigin(matD1 * 100.0, matD2 * 100.0, matD3 * 100.0);

                if (width == 0.0) width = 10.0;
                if (height == 0.0) height = 15.0;
                double modeInt = 0.0;
                VecXYZ ori = new VecXYZ(0, width * 0.5, height * 0.5);
                if (height > length)
                    return false;

                // If isMiddle is set, the start point is used unchanged. Otherwise, the corner
                // offset (0, w/2, h/2) is transformed by the frame, origin included.
                if (isMiddle)
                    ori = new VecXYZ(startX, startY, startZ);
                else
                    ori = mat.MultPoint(ori);

                ori.Z -= mStoreyElevation;

                EqRay rayDir = mat.GetXAxis(length);
                VecXYZ delt = ori - rayDir.Org;
                rayDir.Org = rayDir.Org + delt;
                delt = rayDir.NewP2;

                mNcTree.NODE_SelectComponent("Beam");
                MCppLink.longArrayW ans = mNcTree.BOUGH_GetTreeIDArray(0, 80002, 80002);
                mNcTree.NODE_SetAsCurrent(ans.ItemVal(ans.Count - 1));
                int id1 = mNcTree.NODE_PlaceComponent(name, ori.convertW(), delt.convertW(), modeInt, width, height);

                mNcTree.NODE_SetAsCurrent(id1);
                mNcTree.NODE_SetMatrix(mat.ConvertW());
                mNcTree.NODE_SetAsCurrent(0);

                return true;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return false;
        }
        /// <summary>
        /// Places a plate node. If height exceeds length the two are swapped, and the placement
        /// point is chosen from isMiddle. A zero length is rejected. The matrix includes the D row
        /// as origin.
        /// </summary>
        internal bool SetPlate([MarshalAs(UnmanagedType.LPStr)]string name, double width, double height, double length, double startX, double startY, double startZ, double matA1, double matA2, double matA3, double matA4, double matB1, double matB2, double matB3, double matB4, double matC1, double matC2, double matC3, double matC4, double matD1, double matD2, double matD3, double matD4, bool isMiddle)
        {
            try
            {
                Matrix43 mat = new Matrix43(matA1, matA2, matA3, matB1, matB2, matB3, matC1, matC2, matC3, matD1, matD2, matD3);

                double modeInt = 0.0;

                if (width == 0.0) width = 10.0;
                // Default sizes here are 10 by 10. The length check runs after these defaults, so
                // only a zero length fails.
                if (height == 0.0) height = 10.0;
                if (length == 0.0)
                    return false;

                VecXYZ ori = new VecXYZ(0, width * 0.5, height * 0.5);

                // Swaps so that the larger value becomes the length. For example, height 200 and
                // length 100 become height 100 and length 200.
                if (height > length)
                {
                    double fTemp = height;
                    height = length;
                    length = fTemp;
                    // The local point is (0, -w/2, h) with isMiddle and (0, 0, h) without it. In
                    // both cases it is transformed by mat before the elevation is removed.
                    if (isMiddle)
                        ori = new VecXYZ(0d, -width * 0.5, height);
                    else
                        ori = new VecXYZ(0d, 0d, height);

                    ori = mat.MultPoint(ori);
                    ori.Z -= mStoreyElevation;

                    EqRay rayDir = mat.GetXAxis(length);
                    VecXYZ delt = ori - rayDir.Org;
                    rayDir.Org = rayDir.Org + delt;
                    delt = rayDir.NewP2;

                    mNcTree.NODE_SelectComponent("Plate");
                    MCppLink.longArrayW ans = mNcTree.BOUGH_GetTreeIDArray(0, 80002, 80002);
                    mNcTree.NODE_SetAsCurrent(ans.ItemVal(ans.Count - 1));
                    int id1 = mNcTree.NODE_PlaceComponent(name, ori.convertW(), delt.convertW(), modeInt, width, height);

                    mNcTree.NODE_SetAsCurrent(id1);
                    mNcTree.NODE_SetMatrix(mat.ConvertW());
                    mNcTree.NODE_SetAsCurrent(0);
                }
                else
                {
                    // Here an isMiddle point (0, -w/2, h) is used without transformation. Without
                    // isMiddle, the default offset (0, w/2, h/2) is transformed.
                    if (isMiddle)
                        ori = new VecXYZ(0d, -width * 0.5, height);
                    else
                        ori = mat.MultPoint(ori);
                    ori.Z -= mStoreyElevation;
                    EqRay rayDir = mat.GetXAxis(length);
                    VecXYZ delt = ori - rayDir.Org;
                    rayDir.Org = rayDir.Org + delt;
                    delt = rayDir.NewP2;
                    mNcTree.NODE_SelectComponent("Plate");
                    MCppLink.longArrayW ans = mNcTree.BOUGH_GetTreeIDArray(0, 80002, 80002);
                    mNcTree.NODE_SetAsCurrent(ans.ItemVal(ans.Count - 1));
                    int id1 = mNcTree.NODE_PlaceComponent(name, ori.convertW(), delt.convertW(), modeInt, width, height);

                    mNcTree.NODE_SetAsCurrent(id1);
                    mNcTree.NODE_SetMatrix(mat.ConvertW());
                    mNcTree.NODE_SetAsCurrent(0);
                }
                return true;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return false;
        }
        /// <summary>
        /// Plate variant using an end/start frame with its origin at 100 × the D row. In the
        /// swapped case the frame is moved to the placement point and turned by RotationY(0, -1).
        /// Otherwise the plate is placed with a tripled axis and half sizes.
        /// </summary>
        internal bool SetPlateStartEnd([MarshalAs(UnmanagedType.LPStr)]string name, double width, double height, double length, double startX, double startY, double startZ, double endX, double endY, double endZ, double matA1, double matA2, double matA3, double matA4, double matB1, double matB2, double matB3, double matB4, double matC1, double matC2, double matC3, double matC4, double matD1, double matD2, double matD3, double matD4, bool isMiddle)
        {
            try
            {
                Matrix43 mat = Matrix43.FromTwoPoints(new VecXYZ(endX, endY, endZ), new VecXYZ(startX, startY, startZ));
                mat.SetOrigin(matD1 * 100.0, matD2 * 100.0, matD3 * 100.0);

                double modeInt = 0.0;
                // Initial local offset (0, -w/4, h/4). It is replaced when the sizes are swapped,
                // and also when isMiddle is set.
                VecXYZ ori = new VecXYZ(0, -width * 0.25, height * 0.25);

                if (height > length)
                {
                    double fTemp = height;
                    height = length;
                    length = fTemp;
                    if (isMiddle)
                        ori = new VecXYZ(0d, -width * 0.5, 0d);
                    else
                        ori = new VecXYZ(0d, 0d, height);

                    ori = mat.MultPoint(ori);
                    ori.Z -= mStoreyElevation;

                    // The frame origin is replaced by the storey-relative placement point before
                    // the extra rotation is multiplied in. GetXAxis therefore starts from that
                    // point.
                    mat.M41 = ori.X;
                    mat.M42 = ori.Y;
                    mat.M43 = ori.Z;

                    Matrix43 matadd = Matrix43.RotationY(0, -1);
                    mat *= matadd;

                    EqRay rayDir = mat.GetXAxis(length);
                    VecXYZ delt = ori - rayDir.Org;
                    rayDir.Org = rayDir.Org + delt;
                    delt = rayDir.NewP2;

                    mNcTree.NODE_SelectComponent("Plate");
                    MCppLink.longArrayW ans = mNcTree.BOUGH_GetTreeIDArray(0, 80002, 80002);
                    mNcTree.NODE_SetAsCurrent(ans.ItemVal(ans.Count - 1));
                    int id1 = mNcTree.NODE_PlaceComponent(name, ori.convertW(), delt.convertW(), modeInt, width, height);

                    mNcTree.NODE_SetAsCurrent(id1);
                    mNcTree.NODE_SetMatrix(mat.ConvertW());
                    mNcTree.NODE_SetAsCurrent(0);
                }
                else
                {
                    // Without isMiddle the quarter offset stays. For example, width 40 and height
                    // 20 give (0, -10, 5) before the transform.
                    if (isMiddle)
                        ori = new VecXYZ(0d, -width * 0.5, height);
                    ori = mat.MultPoint(ori);

                    ori.Z -= mStoreyElevation;

                    // The axis ray is built three times as long as the given length.
                    EqRay rayDir = mat.GetXAxis(length * 3.0);


                    VecXYZ delt = ori - rayDir.Org;
                    rayDir.Org = rayDir.Org + delt;
                    delt = rayDir.NewP2;

                    mNcTree.NODE_SelectComponent("Plate");
                    MCppLink.longArrayW ans = mNcTree.BOUGH_GetTreeIDArray(0, 80002, 80002);
                    mNcTree.NODE_SetAsCurrent(ans.ItemVal(ans.Count - 1));
                    // The node is placed with half the width and half the height, e.g. 40 × 20
                    // becomes 20 × 10.
                    int id1 = mNcTree.NODE_PlaceComponent(name, ori.convertW(), delt.convertW(), modeInt, width * 0.5, height * 0.5);

                    mNcTree.NODE_SetAsCurrent(id1);
                    mNcTree.NODE_SetMatrix(mat.ConvertW());
                    mNcTree.NODE_SetAsCurrent(0);
                }
                return true;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return false;
        }
        /// <summary>
        /// Queues one wall in mListWalls instead of creating it right away. The start is the
        /// storey-relative image of the matrix origin, and the end lies length units along the
        /// matrix X axis. The wall gets one bearing layer as thick as the wall.
        /// </summary>
        internal bool SetWall([MarshalAs(UnmanagedType.LPStr)]string name, double width, double height, double length, double startX, double startY, double startZ, double matA1, double matA2, double matA3, double matA4, double matB1, double matB2, double matB3, double matB4, double matC1, double matC2, double matC3, double matC4, double matD1, double matD2, double matD3, double matD4, bool isMiddle)
        {
            try
            {
                Matrix43 mat = new Matrix43(matA1, matA2, matA3, matB1, matB2, matB3, matC1, matC2, matC3, matD1, matD2, matD3);
                // Two copies of the same matrix: mat is only used to find the start point, while
                // matOri has its origin moved to that point to compute the end point.
                Matrix43 matOri = new Matrix43(matA1, matA2, matA3, matB1, matB2, matB3, matC1, matC2, matC3, matD1, matD2, matD3);

                // Zero sizes default to 20 wide, 10 long and 20 high.
                if (width == 0.0) width = 20.0;
                if (length == 0.0) length = 10.0;
                if (height == 0.0) height = 20.0;

                VecXYZ v2 = new VecXYZ(0, 0, 0);
                v2 = mat.MultPoint(v2);
                v2.Z -= mStoreyElevation;
                // Holds only when the raw Z was exactly 0 and the elevation is positive. For
                // example, Z 0 in a storey at 280 would become -280 and is reset to 0, while Z 10
                // gives -270 and is kept.
                if (v2.Z == -mStoreyElevation && v2.Z < 0)
                    v2.Z = 0;
                matOri.SetOrigin(v2.X, v2.Y, v2.Z);

                // End point at distance length along the X axis of matOri, whose origin is now the
                // adjusted start.
                VecXYZ v3 = matOri.MultPointX(length);

                IHrbWall.IHrbWall w1 = mPlug.HRB.NewWall();
                IHrbWall.ILayerParamObj lyr = w1.NewLayerParam();
                // Names use the queue size + 1. With two walls already queued, name "W" gives
                // layer "WLayer3", wall "W3" and number 3.
                lyr.LayerName = name + "Layer" + (mListWalls.Count + 1);
                lyr.LayerThick = width;
                // Every imported wall layer gets the material name "HWF-Platte" and the main
                // bearing layer type.
                lyr.MatName = "HWF-Platte";
                lyr.LayerTyp = IHrbWall.eILayerTypes.TVIS_MAIN_BEARING_LAYER;
                w1.layers.AddLpObj(lyr);
                w1.NewStartAndEndPoint(v2.X, v2.Y, v2.Z, v3.X, v3.Y, v3.Z);
                w1.WallHight = height;
                w1.WallWidth = width;
                // Empty window and door collections are created here, so that later hole callbacks
                // can add apertures to this wall.
                w1.NewWindowCollection();
                w1.NewDoorCollection();
                w1.WallName = name + (mListWalls.Count + 1);
                w1.WallNumber = mListWalls.Count + 1;
                mListWalls.Add(w1);

                return true;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return false;
        }
        /// <summary>
        /// Wall variant whose frame comes from the end and start points, with its origin at 100 ×
        /// the D row. It otherwise follows SetWall.
        /// </summary>
        internal bool SetWallStartEnd([MarshalAs(UnmanagedType.LPStr)]string name, double width, double height, double length, double startX, double startY, double startZ, double endX, double endY, double endZ, double matA1, double matA2, double matA3, double matA4, double matB1, double matB2, double matB3, double matB4, double matC1, double matC2, double matC3, double matC4, double matD1, double matD2, double matD3, double matD4, bool isMiddle)
        {
            try
            {
                Matrix43 mat = Matrix43.FromTwoPoints(new VecXYZ(endX, endY, endZ), new VecXYZ(startX, startY, startZ));
                mat.SetOrigin(matD1 * 100.0, matD2 * 100.0, matD3 * 100.0);


                Matrix43 matOri = Matrix43.FromTwoPoints(new VecXYZ(endX, endY, endZ), new VecXYZ(startX, startY, startZ));
                matOri.SetOrigin(matD1 * 100.0, matD2 * 100.0, matD3 * 100.0);

                // Only height is defaulted before use, and width after NewWall. A zero length
                // leaves the end point equal to the start.
                if (height <= 0.0) height = 20.0;

                VecXYZ v2 = new VecXYZ(0, 0, 0);
                v2 = mat.MultPoint(v2);
                v2.Z -= mStoreyElevation;
                if (v2.Z == -mStoreyElevation && v2.Z < 0)
                    v2.Z = 0;
                matOri.SetOrigin(v2.X, v2.Y, v2.Z);

                VecXYZ v3 = matOri.MultPointX(length);

                IHrbWall.IHrbWall w1 = mPlug.HRB.NewWall();
                if (width == 0) width = 20.0;
                IHrbWall.ILayerParamObj lyr = w1.NewLayerParam();
                lyr.LayerName = name + "Layer" + (mListWalls.Count + 1);
                lyr.LayerThick = width;
                lyr.MatName = "HWF-Platte";
                lyr.LayerTyp = IHrbWall.eILayerTypes.TVIS_MAIN_BEARING_LAYER;
                w1.layers.AddLpObj(lyr);
                w1.NewStartAndEndPoint(v2.X, v2.Y, v2.Z, v3.X, v3.Y, v3.Z);
                w1.WallHight = height;
                w1.WallWidth = width;
                w1.NewWindowCollection();
                w1.NewDoorCollection();
                w1.WallName = name + (mListWalls.Count + 1);
                w1.WallNumber = mListWalls.Count + 1;
                mListWalls.Add(w1);

                return true;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return false;
        }
        /// <summary>
        /// Like SetWall, but both wall points are moved sideways by 100 × OffsetFromReferenceLine.
        /// isNegate chooses the side. Height and width default to 20 when not positive or zero.
        /// </summary>
        internal bool SetWallWithNegate([MarshalAs(UnmanagedType.LPStr)]string name, double width, double height, double length, double startX, double startY, double startZ, double matA1, double matA2, double matA3, double matA4, double matB1, double matB2, double matB3, double matB4, double matC1, double matC2, double matC3, double matC4, double matD1, double matD2, double matD3, double matD4, int isNegate, double OffsetFromReferenceLine, bool isMiddle)
        {
            try
            {
                Matrix43 mat = new Matrix43(matA1, matA2, matA3, matB1, matB2, matB3, matC1, matC2, matC3, matD1, matD2, matD3);
                Matrix43 matOri = new Matrix43(matA1, matA2, matA3, matB1, matB2, matB3, matC1, matC2, matC3, matD1, matD2, matD3);

                if (height <= 0.0) height = 20.0;

                VecXYZ v2 = new VecXYZ(0, 0, 0);
                v2 = mat.MultPoint(v2);
                v2.Z -= mStoreyElevation;
                if (v2.Z == -mStoreyElevation && v2.Z < 0)
                    v2.Z = 0;
                matOri.SetOrigin(v2.X, v2.Y, v2.Z);

                VecXYZ v3 = matOri.MultPointX(length);

                // (x, y, z) → (y, -x, z) turns the unit direction a quarter turn in plan. For a
                // wall along +X, (1, 0, 0) becomes (0, -1, 0). With offset 0.1 this becomes (0,
                // -10, 0).
                VecXYZ vDiff = v3 - v2;
                vDiff.Normalize();
                vDiff = new VecXYZ(vDiff.Y, -vDiff.X, vDiff.Z);
                vDiff = vDiff * (OffsetFromReferenceLine * 100.0);

                // isNegate 1 adds the offset, and any other value subtracts it. In the example
                // above, 1 moves the wall to Y - 10, and anything else moves it to Y + 10.
                if (isNegate == 1)
                {
                    v2 = v2 + vDiff;
                    v3 = v3 + vDiff;
                }
                else
                {
                    v2 = v2 - vDiff;
                    v3 = v3 - vDiff;
                }

                IHrbWall.IHrbWall w1 = mPlug.HRB.NewWall();
                if (width == 0) width = 20.0;
                IHrbWall.ILayerParamObj lyr = w1.NewLayerParam();
                lyr.LayerName = name + "Layer" + (mListWalls.Count + 1);
                lyr.LayerThick = width;
                lyr.MatName = "HWF-Platte";
                lyr.LayerTyp = IHrbWall.eILayerTypes.TVIS_MAIN_BEARING_LAYER;
                w1.layers.AddLpObj(lyr);
                w1.NewStartAndEndPoint(v2.X, v2.Y, v2.Z, v3.X, v3.Y, v3.Z);
                w1.WallHight = height;
                w1.WallWidth = width;
                w1.NewWindowCollection();
                w1.NewDoorCollection();
                w1.WallName = name + (mListWalls.Count + 1);
                w1.WallNumber = mListWalls.Count + 1;
                mListWalls.Add(w1);

                return true;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return false;
        }
        /// <summary>
        /// Start/end-frame version of SetWallWithNegate. The frame's origin is the D row × 100, and
        /// the same sideways shift is applied.
        /// </summary>
        internal bool SetWallStartEndWithNegate([MarshalAs(UnmanagedType.LPStr)]string name, double width, double height, double length, double startX, double startY, double startZ, double endX, double endY, double endZ, double matA1, double matA2, double matA3, double matA4, double matB1, double matB2, double matB3, double matB4, double matC1, double matC2, double matC3, double matC4, double matD1, double matD2, double matD3, double matD4, int isNegate, double OffsetFromReferenceLine, bool isMiddle)
        {
            try
            {
                Matrix43 mat = Matrix43.FromTwoPoints(new VecXYZ(endX, endY, endZ), new VecXYZ(startX, startY, startZ));
                mat.SetOrigin(matD1 * 100.0, matD2 * 100.0, matD3 * 100.0);


                Matrix43 matOri = Matrix43.FromTwoPoints(new VecXYZ(endX, endY, endZ), new VecXYZ(startX, startY, startZ));
                matOri.SetOrigin(matD1 * 100.0, matD2 * 100.0, matD3 * 100.0);

                if (height <= 0.0) height = 20.0;

                VecXYZ v2 = new VecXYZ(0, 0, 0);
                v2 = mat.MultPoint(v2);
                v2.Z -= mStoreyElevation;
                if (v2.Z == -mStoreyElevation && v2.Z < 0)
                    v2.Z = 0;
                matOri.SetOrigin(v2.X, v2.Y, v2.Z);

                VecXYZ v3 = matOri.MultPointX(length);

                VecXYZ vDiff = v3 - v2;
                // The direction is normalised before the quarter turn, so the shift is exactly 100
                // × OffsetFromReferenceLine long whatever the wall length.
                vDiff.Normalize();
                vDiff = new VecXYZ(vDiff.Y, -vDiff.X, vDiff.Z);
                vDiff = vDiff * (OffsetFromReferenceLine * 100.0);

                if (isNegate == 1)
                {
                    v2 = v2 + vDiff;
                    v3 = v3 + vDiff;
                }
                else
                {
                    v2 = v2 - vDiff;
                    v3 = v3 - vDiff;
                }

                IHrbWall.IHrbWall w1 = mPlug.HRB.NewWall();
                if (width == 0) width = 20.0;
                IHrbWall.ILayerParamObj lyr = w1.NewLayerParam();
                lyr.LayerName = name + "Layer" + (mListWalls.Count + 1);
                lyr.LayerThick = width;
                lyr.MatName = "HWF-Platte";
                lyr.LayerTyp = IHrbWall.eILayerTypes.TVIS_MAIN_BEARING_LAYER;
                w1.layers.AddLpObj(lyr);
                w1.NewStartAndEndPoint(v2.X, v2.Y, v2.Z, v3.X, v3.Y, v3.Z);
                w1.WallHight = height;
                w1.WallWidth = width;
                w1.NewWindowCollection();
                w1.NewDoorCollection();
                w1.WallName = name + (mListWalls.Count + 1);
                w1.WallNumber = mListWalls.Count + 1;
                mListWalls.Add(w1);

                return true;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return false;
        }
        /// <summary>
        /// Adds a window or door to the most recently queued wall. It converts the hole's plan
        /// position into a distance along that wall and its Z into a sill height, then pulls both
        /// into range. The name "Fenster" creates a window and "Tuer" a door.
        /// </summary>
        internal bool SetHoleInWall([MarshalAs(UnmanagedType.LPStr)]string name, double width, double height, bool startLeft, double startX, double startY, double startZ, bool fromPoly, int isMiddle)
        {
            try
            {
                // Without a queued wall there is nothing to attach to, and the hole is reported as
                // not handled.
                if (mListWalls.Count <= 0)
                    return false;
                IHrbWall.IHrbWall w1 = mListWalls[mListWalls.Count - 1];
                VecXYZ s1 = w1.StartCoordinate;
                VecXYZ v1 = w1.EndCoordinate - s1;

                // The wall direction is flattened to plan, so the plane through the start point
                // has a horizontal normal. For that reason the Z of pt does not affect the
                // distance measured.
                v1.Z = 0;
                v1.Normalize();
                EqPlane loc = new EqPlane(s1, v1);
                VecXYZ pt = new VecXYZ(startX, startY, 0);

                double posInWallLengthDir = 0;
                double posInWallHeightDir = 1;

                // With isMiddle equal to 1 the distance is used as it is. Otherwise half the width
                // is subtracted first.
                if (isMiddle == 1)
                {
                    posInWallLengthDir = loc.DistanceToPoint(pt);
                }
                else
                {
                    posInWallLengthDir = loc.DistanceToPoint(pt) - 0.5 * width;
                }

                // Steps the hole by whole widths until it fits. Wall 300, width 100, pos 250: 350
                // > 300, so pos becomes 150. A pos of -30 becomes 70. The width > 0 test stops the
                // loops when the width is zero or negative.
                if (posInWallLengthDir + width > w1.WallLength)
                {
                    while (width > 0 && posInWallLengthDir + width > w1.WallLength)
                        posInWallLengthDir -= width;

                }
                else if (posInWallLengthDir < 0)
                {
                    while (width > 0 && posInWallLengthDir < 0)
                        posInWallLengthDir += width;

                }
                else if (!startLeft)
                {
                    posInWallLengthDir -= width;

                }

                // Wall points are already storey-relative, so this gives the height above the wall
                // base. For example, startZ 380, elevation 280 and wall base 0 give 100.
                posInWallHeightDir = startZ - mStoreyElevation - s1.Z;
                if (mStoreyElevation < 0 && posInWallHeightDir < 0)
                {
                    //single storey, storey elevation is negative because of the minus conversion
                    //if storey elevation is 0, its just the z derivate
                    posInWallHeightDir = startZ - s1.Z;
                    // In this branch the hole is lowered by its own height if its top would pass
                    // the wall top. A door sill is then set to 10 regardless.
                    if (posInWallHeightDir + height > w1.WallHight)
                        posInWallHeightDir -= height;

                    if (name == "Tuer")
                        posInWallHeightDir = 10;
                }
                else if (posInWallHeightDir < 0)
                {
                    posInWallHeightDir = startZ - s1.Z;
                }
                else if (name == "Tuer" && posInWallHeightDir + height > w1.WallHight && w1.WallHight > 180)
                {
                    posInWallHeightDir = 10;
                }

                if (name == "Tuer")
                {
                    // Door heights over 250 are cut to 225. Heights of 250 and below are kept.
                    if (height > 250)
                        height = 225;
                }


                if (name == "Fenster")
                {
                    // Windows get a frame of 5 × 5 with board and border, no front border, and a
                    // single wing row.
                    IHrbWall.IAperture aper = w1.NewWindow();
                    aper.Parapet = posInWallHeightDir;
                    aper.Height = height;
                    aper.Width = width;
                    aper.PositionInWall = posInWallLengthDir;
                    aper.AddWingRow(false, null);
                    aper.WithFrame = true;
                    aper.CreateBoard = true;
                    aper.CreateBorder = true;
                    aper.CreateBorderFront = false;
                    aper.FrameWidth = 5.0;
                    aper.FrameHeight = 5.0;

                    // One all-zero enlargement is added per wall layer, so that the aperture has
                    // as many entries as the wall has layers.
                    int layercount = w1.layers.GetCount();
                    for (int i = 0; i < layercount; i++)
                        //insert for front not necessary, insertion only in back
                        aper.AddEnlargement(0.0, 0.0, 0.0, 0.0);
                    // The collection is created if it is missing. SetWall and its variants already
                    // create both collections, so this applies only to walls that lack them.
                    if ((IHrbWall.IApertureCollection)w1.windows == null)
                        w1.NewWindowCollection();
                    w1.windows.AddAperture(aper);
                }
                else if (name == "Tuer")
                {
                    IHrbWall.IAperture aper = w1.NewDoor();
                    aper.Parapet = posInWallHeightDir;
                    aper.Height = height;
                    aper.Width = width;
                    aper.PositionInWall = posInWallLengthDir;
                    aper.AddWingRow(false, null);
                    aper.WithFrame = true;
                    aper.CreateBoard = true;
                    aper.CreateBorder = true;
                    aper.CreateBorderFront = false;
                    aper.FrameWidth = 5.0;
                    aper.FrameHeight = 5.0;

                    int layercount = w1.layers.GetCount();
                    for (int i = 0; i < layercount; i++)
                        //insert for front not necessary, insertion only in back
                        aper.AddEnlargement(0.0, 0.0, 0.0, 0.0);
                    if ((IHrbWall.IApertureCollection)w1.doors == null)
                        w1.NewDoorCollection();
                    w1.doors.AddAperture(aper);
                }
                // Names other than "Fenster" and "Tuer" add nothing, but still report success.
                return true;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return false;
        }
        /// <summary>
        /// Same as SetHoleInWall with extra box parameters that are not read. One difference: a
        /// negative storey elevation alone selects the first height branch, even if the computed
        /// height is not negative.
        /// </summary>
        internal bool SetHoleInWallMinMax([MarshalAs(UnmanagedType.LPStr)]string name, double width, double height, bool startLeft, double startX, double startY, double startZ, bool fromPoly, double minX, double minY, double minZ, double maxX, double maxY, double maxZ, int isMiddle)
        {
            try
            {
                if (mListWalls.Count <= 0)
                    return false;
                IHrbWall.IHrbWall w1 = mListWalls[mListWalls.Count - 1];
                VecXYZ s1 = w1.StartCoordinate;
                VecXYZ v1 = w1.EndCoordinate - s1;

                v1.Z = 0;
                v1.Normalize();
                EqPlane loc = new EqPlane(s1, v1);
                VecXYZ pt = new VecXYZ(startX, startY, 0);

                double posInWallLengthDir = 0;
                double posInWallHeightDir = 1;

                if (isMiddle == 1)
                {
                    posInWallLengthDir = loc.DistanceToPoint(pt);
                }
                else
                {
                    posInWallLengthDir = loc.DistanceToPoint(pt) - 0.5 * width;
                }

                if (posInWallLengthDir + width > w1.WallLength)
                {
                    while (width > 0 && posInWallLengthDir + width > w1.WallLength)
                        posInWallLengthDir -= width;

                }
                else if (posInWallLengthDir < 0)
                {
                    while (width > 0 && posInWallLengthDir < 0)
                        posInWallLengthDir += width;

                }
                else if (!startLeft)
                {
                    posInWallLengthDir -= width;

                }

                posInWallHeightDir = startZ - mStoreyElevation - s1.Z;
                // Unlike SetHoleInWall, the result does not have to be negative. Any negative
                // elevation re-measures from startZ and applies the wall-top and door rules.
                if (mStoreyElevation < 0)
                {
                    //single storey, storey elevation is negative because of the minus conversion
                    //if storey elevation is 0, its just the z derivate

                    posInWallHeightDir = startZ - s1.Z;
                    if (posInWallHeightDir + height > w1.WallHight)
                        posInWallHeightDir -= height;

                    if (name == "Tuer")
                        posInWallHeightDir = 10;
                }
                else if (posInWallHeightDir < 0)
                {
                    posInWallHeightDir = startZ - s1.Z;
                }
                else if (name == "Tuer" && posInWallHeightDir + height > w1.WallHight && w1.WallHight > 180)
                {
                    posInWallHeightDir = 10;
                }

                if (name == "Tuer")
                {
                    if (height > 250)
                        height = 225;
                }

                if (name == "Fenster")
                {
                    IHrbWall.IAperture aper = w1.NewWindow();
                    aper.Parapet = posInWallHeightDir;
                    aper.Height = height;
                    aper.Width = width;
                    aper.PositionInWall = posInWallLengthDir;
                    aper.AddWingRow(false, null);
                    aper.WithFrame = true;
                    aper.CreateBoard = true;
                    aper.CreateBorder = true;
                    aper.CreateBorderFront = false;
                    aper.FrameWidth = 5.0;
                    aper.FrameHeight = 5.0;

                    int layercount = w1.layers.GetCount();
                    for (int i = 0; i < layercount; i++)
                        //insert for front not necessary, insertion only in back
                        aper.AddEnlargement(0.0, 0.0, 0.0, 0.0);
                    if ((IHrbWall.IApertureCollection)w1.windows == null)
                        w1.NewWindowCollection();
                    w1.windows.AddAperture(aper);
                }
                else if (name == "Tuer")
                {
                    IHrbWall.IAperture aper = w1.NewDoor();
                    aper.Parapet = posInWallHeightDir;
                    aper.Height = height;
                    aper.Width = width;
                    aper.PositionInWall = posInWallLengthDir;
                    aper.AddWingRow(false, null);
                    aper.WithFrame = true;
                    aper.CreateBoard = true;
                    aper.CreateBorder = true;
                    aper.CreateBorderFront = false;
                    aper.FrameWidth = 5.0;
                    aper.FrameHeight = 5.0;

                    int layercount = w1.layers.GetCount();
                    for (int i = 0; i < layercount; i++)
                        //insert for front not necessary, insertion only in back
                        aper.AddEnlargement(0.0, 0.0, 0.0, 0.0);
                    if ((IHrbWall.IApertureCollection)w1.doors == null)
                        w1.NewDoorCollection();
                    w1.doors.AddAperture(aper);
                }
                return true;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return false;
        }
        /// <summary>
        /// Queues a slab with its full matrix, D row included. Its outline and openings arrive
        /// afterwards through the point callbacks, and the plate itself is created only at the next
        /// flush.
        /// </summary>
        internal bool SetSlab([MarshalAs(UnmanagedType.LPStr)]string name, double width, double height, double length, double startX, double startY, double startZ, double matA1, double matA2, double matA3, double matA4, double matB1, double matB2, double matB3, double matB4, double matC1, double matC2, double matC3, double matC4, double matD1, double matD2, double matD3, double matD4)
        {
            try
            {
                MCppLink.Matrix43W mat = new MCppLink.Matrix43W(matA1, matA2, matA3, matB1, matB2, matB3, matC1, matC2, matC3, matD1, matD2, matD3);
                MyIFCSlab i1 = new MyIFCSlab(name, width, height, length, mat);
                mSlabs.Add(i1);

                return true;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return false;
        }
        /// <summary>
        /// Appends an outline point to the newest slab. If no slab is queued, indexing at -1
        /// throws, and the exception is logged and reported as false.
        /// </summary>
        internal bool SetPointToSlab(double x, double y, double z)
        {
            try
            {
                mSlabs[mSlabs.Count - 1].slabPoints.Add(new VecXYZ(x, y, z));
                return true;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return false;
        }
        /// <summary>
        /// Buffers opening points. On the point flagged end, the buffer is copied into a new list
        /// and attached to the newest slab. For example, p1, p2, p3, p4, p1(end) becomes one
        /// 5-point opening, which the flush turns into a 4-corner hole.
        /// </summary>
        internal bool SetPointOpeningToSlab(double x, double y, double z, bool end)
        {
            try
            {
                mSlabOpening.Add(new VecXYZ(x, y, z));
                if (end)
                {
                    MyIFCSlab slab = mSlabs[mSlabs.Count - 1];
                    // A copy is needed because the buffer is cleared right after and reused for
                    // the next opening.
                    List<VecXYZ> vecs = new List<VecXYZ>();
                    for (int i = 0; i < mSlabOpening.Count; i++)
                        vecs.Add(mSlabOpening[i]);
                    slab.slabOpenings.Add(vecs);
                    mSlabOpening.Clear();
                }
                return true;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return false;
        }
        /// <summary>
        /// Collects faced-object points. Point index 0 opens a new face list, and each point is
        /// appended to list f. Faces must therefore arrive in order with f equal to the index of
        /// the face just opened, otherwise indexing fails and false is returned.
        /// </summary>
        internal bool SetFacedPoint(int f, int b, int p, double pX, double pY, double pZ)
        {
            try
            {
                // mFacePoints is nulled after each faced object, so the first point of the next
                // object recreates it here.
                if (mFacePoints == null)
                    mFacePoints = new List<List<VecXYZ>>();

                if (p == 0)
                    mFacePoints.Add(new List<VecXYZ>());

                mFacePoints[f].Add(new VecXYZ(pX, pY, pZ));

                return true;
            }
            catch(Exception ex)
            {
                Globals.AddError(ex);
            }
            return false;
        }

        /// <summary>
        /// Builds the object frame with its Z made storey-relative, zeroes the X and Y of points
        /// whose X rounds to 1001, and creates one 3D object from all collected faces. The face
        /// buffer is then dropped for the next object.
        /// </summary>
        internal bool CreateFacedObject(double matA1, double matA2, double matA3, double matA4, double matB1, double matB2, double matB3, double matB4, double matC1, double matC2, double matC3, double matC4, double matD1, double matD2, double matD3, double matD4)
        {
            try
            {
                MCppLink.Matrix43W m1 = new MCppLink.Matrix43W(matA1, matA2, matA3, matB1, matB2, matB3, matC1, matC2, matC3, matD1, matD2, matD3 - mStoreyElevation);
                // If the raw Z equals the negated elevation, the origin Z becomes 0 instead of
                // matD3 - elevation. For example, with elevation -50 and Z 50, the result is 0
                // rather than 100.
                if (matD3 == -mStoreyElevation)
                    m1 = new MCppLink.Matrix43W(matA1, matA2, matA3, matB1, matB2, matB3, matC1, matC2, matC3, matD1, matD2, 0);

                if (mFacePoints == null)
                    return false;

                for (int p = 0; p < mFacePoints.Count(); p++)
                {
                    foreach (VecXYZ vec in mFacePoints[p])
                    {
                        // Math.Round rounds halves to even: 1000.6 and 1001.4 match, while 1000.5
                        // rounds to 1000 and 1001.5 to 1002, so neither matches.
                        if(Math.Round(vec.X) == 1001)
                        {
                            vec.X = 0;
                            vec.Y = 0;
                        }
                    }
                }
                // Uses mMatDefs, which only IFC_LoadImport creates. The material comes from
                // machine 10502, the same as the slab plates.
                mRaltalia.CreateObject3D("FaceObj", mMatDefs.GetMatStringByMachine(10502), mFacePoints, m1);

                // Nulled so that the next object's points start in a fresh list instead of being
                // added to this object's faces.
                mFacePoints = null;

                return true;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return false;
        }

        /// <summary>
        /// Gives the node a material named from its colour and texture flag. For example, red (255,
        /// 0, 0) with iTex 0 gives "RGB_255_0_0_0". Returns false without changes if the node
        /// cannot be made current.
        /// </summary>
        private bool SetComponentColor(MCppLink.NCTreeStructW tree, int nodeID, System.Drawing.Color col, int iTex = 0)
        {
            if (tree.NODE_SetAsCurrent(nodeID))
            {
                MCppLink.SolidObjMaterialW material = new MCppLink.SolidObjMaterialW();
                material.MatName = ("RGB_" + col.R.ToString() + "_" + col.G.ToString() + "_" + col.B.ToString() + "_" + iTex.ToString());
                material.lIsTextured = iTex;
                material.SetColor(col.R, col.G, col.B);
                tree.NODE_SetMaterial(material);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Component-wise minimum of the points. It starts from 1e16 on each axis, so an empty list
        /// returns (1e16, 1e16, 1e16). An exception returns a default VecXYZ instead.
        /// </summary>
        VecXYZ GetMinPointFromObjs(List<VecXYZ> pts)
        {
            try
            {
                VecXYZ min = new VecXYZ(1e16, 1e16, 1e16);
                foreach (VecXYZ vec in pts)
                {
                    min.X = Math.Min(min.X, vec.X);
                    min.Y = Math.Min(min.Y, vec.Y);
                    min.Z = Math.Min(min.Z, vec.Z);
                }
                return min;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return new VecXYZ();
        }

        /// <summary>
        /// Distinct point indexes used by all faces, sorted ascending. For example, faces [3, 1, 2]
        /// and [2, 4] give [1, 2, 3, 4]. The Contains check scans the list for every index, and an
        /// exception returns null.
        /// </summary>
        List<int> GetPointIndexList(List<MCppLink.Face> faces)
        {
            try
            {
                List<int> indexes = new List<int>();
                foreach (MCppLink.Face face in faces)
                {
                    for (int j = 0; j < face.m_Pts.Count; j++)
                    {
                        if (!indexes.Contains(face.m_Pts[j]))
                            indexes.Add(face.m_Pts[j]);
                    }
                }
                indexes.Sort();
                return indexes;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return null;
        }

        /// <summary>
        /// Rewrites every occurrence of oldIdx in every face to newIdx, in place. For example,
        /// replacing 4 by 2 turns [2, 4] into [2, 2]. The change is visible through the caller's
        /// face objects.
        /// </summary>
        void ReplacePointIndexes(List<MCppLink.Face> faces, int oldIdx, int newIdx)
        {
            try
            {
                foreach (MCppLink.Face face in faces)
                {
                    for (int j = 0; j < face.m_Pts.Count; j++)
                    {
                        if (face.m_Pts[j] == oldIdx)
                        {
                            face.m_Pts[j] = newIdx;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Sets the attribute on whatever node is current in mNcTree at that moment, i.e. the one
        /// the preceding callbacks left current. The description is not used, and any exception is
        /// swallowed and reported as false without logging.
        /// </summary>
        internal bool SetAttrib([MarshalAs(UnmanagedType.LPStr)]string name, [MarshalAs(UnmanagedType.LPStr)]string val, [MarshalAs(UnmanagedType.LPStr)]string desc)
        {
            try
            {
                mNcTree.NODE_AttribSet(name, val, true);
                return true;
            }
            catch (Exception)
            { 
            }

            return false;
        }
    }

}
