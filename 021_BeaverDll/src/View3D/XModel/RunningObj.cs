/*
 * Model objects for overlay markers: arrows, crosses, free 3D lines, and a wrapper that carries an
 * existing 2D object. Each object picks its output from mBoxTyp. CreateD3DSolidDeviceObj builds a
 * Direct3D device object, and CreateObj2D projects the object through a 3D-to-2D matrix into a
 * drawing object. A failed build or an unmatched type yields null, and most exceptions are logged
 * via Globals.AddError. Line3DObj stores a line as a matrix whose local X axis runs along the
 * line, plus a length along it. Its end points, bounding box, clipping, selection shapes and
 * collision tests all derive from that pair.
 */
using System;
using System.Linq;
using System.IO;
using System.Drawing;
using BeaverDll.Common;
using BeaverDll.View3D.XDevice;
using BeaverDll.View2D;


namespace BeaverDll.View3D.XModel
{
    /// <summary>
    /// Arrow stored in mIdentPoint: P is the start point and N is the vector to the end point, so P
    /// + N gives the tip.
    /// </summary>
    public class ArrowObj : MBaseObj
    {
        private int mFixLengthInPixel;
        private int mArrowWidthInPixel = 8;
        private int mArrowLengthInPixel = 12;
        private Color mColor = Color.Red;
        
        /// <summary>
        /// N is point2 - point1. For (1,0,0) to (4,0,0), N is (3,0,0).
        /// </summary>
        public ArrowObj(VecXYZ point1, VecXYZ point2)
        {
            mBoxTyp = eBoxTypes.box_running_arrow;
            mIdentPoint = new EqPlane(point1, point2 - point1);
        }

        /// <summary>
        /// Copies the identifying fields and the pixel sizes, and clones the ident plane.
        /// </summary>
        public ArrowObj(ArrowObj obj)
        {
            mFilterNumber = obj.mFilterNumber;
            mWallLayerNumber = obj.mWallLayerNumber;
            mLayerNumber = obj.mLayerNumber;
            mTreeID = obj.mTreeID;
            mMaterialItem = obj.mMaterialItem;

            mArrowLengthInPixel = obj.mArrowLengthInPixel;
            mArrowWidthInPixel = obj.mArrowWidthInPixel;
            mFixLengthInPixel = obj.mFixLengthInPixel;
            mColor = obj.mColor;
            mBoxTyp = obj.mBoxTyp;
            mIdentPoint = EqPlane.Clone(obj.mIdentPoint);
        }

        public override MBaseObj Clone()
        {
            return new ArrowObj(this);
        }

        public Color color
        {
            get { return mColor;  }
            set { mColor = value;  }
        }

        public int arrowWidthInPixel
        {
            get { return mArrowWidthInPixel; }
            set { mArrowWidthInPixel = value; }
        }

        public int arrowLengthInPixel
        {
            get { return mArrowLengthInPixel; }
            set { mArrowLengthInPixel = value; }
        }
        public int fixLengthInPixel
        {
            get { return mFixLengthInPixel; }
            set { mFixLengthInPixel = value; }
        }

        /// <summary>
        /// Only box_running_arrow produces an object. The pixel sizes and the material are applied
        /// only after Create accepts this arrow; otherwise the method returns null.
        /// </summary>
        public override BaseObj CreateD3DSolidDeviceObj(D3DSolidDevice solidDevice)
        {
            try
            {
                switch (mBoxTyp)
                {
                    case eBoxTypes.box_running_arrow:
                        RunningArrowObj obj = new RunningArrowObj(solidDevice);
                        if (obj.Create(this))
                        {
                            obj.mArrowLengthInPixel = mArrowLengthInPixel;
                            obj.mArrowWidthInPixel = mArrowWidthInPixel;
                            obj.mFixLengthInPixel = mFixLengthInPixel;
                            // The material is looked up from the arrow's colour on the device, not
                            // taken from mMaterialItem.
                            obj.mMaterialItem = solidDevice.GetBoxMaterialItem(mColor);

                            return obj;
                        }
                        obj = null;
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return null;
            }

            return null;
        }

        public override Obj2D CreateObj2D(Matrix43 matrix3dTo2d)
        {
            try
            {
                switch (mBoxTyp)
                {
                    case eBoxTypes.box_running_arrow:
                        // Both the start point and the tip P + N are projected, so the 2D arrow
                        // keeps the 3D direction.
                        VecXY v1 = matrix3dTo2d.MultPoint2(mIdentPoint.P);
                        VecXY v2 = matrix3dTo2d.MultPoint2(mIdentPoint.P + mIdentPoint.N);
                        return new Obj2DArrow(v1, v2, mColor) { arrowLengthInPixel = arrowLengthInPixel, arrowWidthInPixel = arrowWidthInPixel, fixLengthInPixel = fixLengthInPixel };
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return null;
            }
            return null;
        }

    }

    /// <summary>
    /// Wraps a ready-made 2D object so it can sit in a model collection.
    /// </summary>
    public class Carrier2DObj : MBaseObj
    {
        /// <summary>
        /// Copies the tree ID and filter number so collection lookups such as FindAboutTreeID also
        /// find the wrapper.
        /// </summary>
        public Carrier2DObj(Obj2D obj2d)
        {
            mTag = obj2d;
            mTreeID = obj2d.mTreeID;
            mFilterNumber = obj2d.mFilterNumber;
        }

        /// <summary>
        /// Ignores the matrix and returns the stored instance itself, not a new object, whenever
        /// mTag holds an Obj2D.
        /// </summary>
        public override Obj2D CreateObj2D(Matrix43 matrix3dTo2d)
        {
            try
            {
                if (mTag != null && mTag is Obj2D)
                    return (Obj2D)mTag;
                return null;
            }
            catch (Exception exc)
            {
                Globals.AddError(exc);
                return null;
            }
        }
    }

    /// <summary>
    /// Cross marker at mIdentPoint.P; only P of the plane is used.
    /// </summary>
    public class CrossObj : MBaseObj
    {
        private int mCrossLengthInPixel = 12;
        private Color mColor = Color.Red;

        public CrossObj(VecXYZ point)
        {
            mBoxTyp = eBoxTypes.box_running_cross;
            mIdentPoint = new EqPlane(point, new VecXYZ());
        }

        public CrossObj(VecXYZ point, Color color)
        {
            mBoxTyp = eBoxTypes.box_running_cross;
            mIdentPoint = new EqPlane(point, new VecXYZ());
            mColor = color;
        }

        public Color color
        {
            get { return mColor; }
            set { mColor = value; }
        }


        public int crossLengthInPixel
        {
            get { return mCrossLengthInPixel; }
            set { mCrossLengthInPixel = value; }
        }

        public override BaseObj CreateD3DSolidDeviceObj(D3DSolidDevice solidDevice)
        {
            try
            {
                switch (mBoxTyp)
                {
                    case eBoxTypes.box_running_cross:
                        // Only box_running_cross produces an object; the size and colour material
                        // are set after Create succeeds.
                        RunningCrossObj obj = new RunningCrossObj(solidDevice);
                        if (obj.Create(this))
                        {
                            obj.mCrossLengthInPixel = mCrossLengthInPixel;
                            obj.mMaterialItem = solidDevice.GetBoxMaterialItem(mColor);
                            return obj;
                        }
                        obj = null; 
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return null;
            }
            return null;
        }

        public override Obj2D CreateObj2D(Matrix43 matrix3dTo2d)
        {
            try
            {
                switch (mBoxTyp)
                {
                    case eBoxTypes.box_running_cross:
                        VecXYZ v1 = matrix3dTo2d.MultPoint(mIdentPoint.P);
                        // The point is projected in 3D and Z is dropped. The half length uses
                        // integer division, so 12 gives 6 and 13 also gives 6.
                        return new Obj2DCross(new VecXY(v1.X, v1.Y), mColor, mCrossLengthInPixel / 2);
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return null;
            }
            return null;
        }
    }

    /// <summary>
    /// A line segment: the start point is mMatrix.NewOrigin, and the end point lies mAxisLen along
    /// the matrix's local X axis.
    /// </summary>
    public class Line3DObj : MBaseObj
    {
        protected Matrix43 mMatrix;
        /// <summary>
        /// Length of the line along the local X axis; NewP2 and the box and selection shapes depend
        /// on it.
        /// </summary>
        protected double mAxisLen;
        public Color mColor = Color.Blue;

        /// <summary>
        /// Leaves the matrix null, so members that read mMatrix fail until Create sets it.
        /// </summary>
        public Line3DObj()
        {
            mIdentPoint = null;
            mMatrix = null;
        }

        /// <summary>
        /// mAxisLen is the distance from p1 to p2. For (0,0,0) to (3,4,0) it is 5.
        /// </summary>
        public Line3DObj(VecXYZ p1, VecXYZ p2, Color color)
        {
            mIdentPoint = null;
            mMatrix = Matrix43.FromTwoPoints(p1, p2);
            mAxisLen = p1.GetDistanceTo(p2);
            mColor = color;
            mBoxTyp = eBoxTypes.box_running_line;
        }

        public Line3DObj(EqRay ray, Color color)
        {
            mIdentPoint = null;
            mMatrix = Matrix43.FromTwoPoints(ray.Org, ray.NewP2);
            mAxisLen = ray.Dir.Length();
            mColor = color;
            mBoxTyp = eBoxTypes.box_running_line;
        }

        public Line3DObj(EqRay ray, Color color, int treeID)
        {
            mMatrix = Matrix43.FromTwoPoints(ray.Org, ray.NewP2);
            mAxisLen = ray.Dir.Length();
            mTreeID = treeID;
            mColor = color;
            mBoxTyp = eBoxTypes.box_running_line;
        }

        public Line3DObj(VecXYZ p1, VecXYZ p2, eBoxTypes typ, int treeID, int filter, short material)
        {
            mIdentPoint = null;
            mMatrix = Matrix43.FromTwoPoints(p1, p2);
            mAxisLen = p1.GetDistanceTo(p2);
            mBoxTyp = typ;
            mFilterNumber = filter;
            mTreeID = treeID;
            mMaterialItem = material;
        }

        public Line3DObj(EqRay ray, eBoxTypes typ, int treeID, int filter, short wallLayer, short material)
        {
            mIdentPoint = null;
            mMatrix = Matrix43.FromTwoPoints(ray.Org, ray.NewP2);
            mAxisLen = ray.Dir.Length();
            mBoxTyp = typ;
            mFilterNumber = filter;
            mWallLayerNumber = wallLayer;
            mTreeID = treeID;
            mMaterialItem = material;
        }

        public Line3DObj(Line3DObj obj)
        {
            mIdentPoint = null;
            mFilterNumber = obj.mFilterNumber;
            mWallLayerNumber = obj.mWallLayerNumber;
            mLayerNumber = obj.mLayerNumber;
            mTreeID = obj.mTreeID;
            mMaterialItem = obj.mMaterialItem;
            mMatrix = Matrix43.Clone(obj.mMatrix);

            mAxisLen = obj.mAxisLen;
            mBoxTyp = obj.mBoxTyp;
            mColor = obj.mColor;
        }

        /// <summary>
        /// Composes the source matrix with mat and keeps the source length unchanged.
        /// TransformCoordinates builds its result this way.
        /// </summary>
        public Line3DObj(Line3DObj obj, Matrix43 mat)
        {
            mIdentPoint = null;
            mFilterNumber = obj.mFilterNumber;
            mWallLayerNumber = obj.mWallLayerNumber;
            mLayerNumber = obj.mLayerNumber;
            mTreeID = obj.mTreeID;
            mMaterialItem = obj.mMaterialItem;
            mMatrix = obj.mMatrix * mat;

            mAxisLen = obj.mAxisLen;
            mBoxTyp = obj.mBoxTyp;
            mColor = obj.mColor;
        }

        public VecXYZ NewP1
        {
            get { return mMatrix.NewOrigin; }
        }

        /// <summary>
        /// Maps the point at x = mAxisLen on the local X axis to global coordinates.
        /// </summary>
        public VecXYZ NewP2
        {
            get { return mMatrix.MultPointX(mAxisLen); }
        }

        public EqRay XAxis
        {
            get { return mMatrix.GetXAxis(mAxisLen);  }
        }

        /// <summary>
        /// Fills the line from a native line object and returns false when the resulting length is
        /// near zero.
        /// </summary>
        public bool Create(MCppLink.Line3DSolidObjW lineObj)
        {
            mTreeID = lineObj.mTreeId;
            mMaterialItem = (short)lineObj.mMmatItem;
            mFilterNumber = lineObj.mMachine;
            mWallLayerNumber = (short)lineObj.mWallLayer;
            mLayerNumber = (short)lineObj.mLayer;
            // The native matrix and length are both scaled by 0.01, so a native length of 250
            // becomes 2.5.
            mMatrix = new Matrix43(lineObj.mMatrix, 0.01);
            mAxisLen = lineObj.mLen * 0.01;
            // Lengths under 1e-6 are rejected, and the ID fields set above stay as they are.
            if (Math.Abs(mAxisLen) < 0.000001)
                return false;

            // Any scaled length over 500 throws instead of returning false, so callers must catch.
            if (mAxisLen > 500)
                throw new Exception("mAxisLen > 500.0");

            return true;
        }

        public override Matrix43 globalMatrix
        {
            get { return Matrix43.Clone(mMatrix);  }
        }

        public VecXYZ NormalXZ
        {
            get { return mMatrix.MultNormal(new VecXYZ(0, 1, 0));  }
        }

        public VecXYZ NormalXY
        {
            get { return mMatrix.MultNormal(new VecXYZ(0, 0, 1)); }
        }

        /// <summary>
        /// Adds nothing unless withLine is set. Otherwise it widens the caller's PMin/PMax with
        /// both end points, so the caller must supply initialized extents.
        /// </summary>
        public override bool GetBox(ref VecXYZ PMin, ref VecXYZ PMax, bool withLine)
        {
            if (!withLine)
                return false;

            VecXYZ v1 = NewP1;
            VecXYZ v2 = NewP2;

            PMin.Min(v1);
            PMin.Min(v2);
            PMax.Max(v1);
            PMax.Max(v2);
            return true;
        }

        public override MBaseObj Clone()
        {
            return new Line3DObj(this);
        }

        public override MBaseObj TransformCoordinates(Matrix43 mat)
        {
            return new Line3DObj(this, mat);
        }

        /// <summary>
        /// Keeps the line whole (as a clone) or drops it, and never splits it. An end point counts
        /// as kept when dot(v, N) - dot(P, N) &gt; -0.0001, which means it lies on or in front of
        /// the plane along N.
        /// </summary>
        public override MBaseObj Clipp(Matrix43 PlaneTopMatrix, Matrix43 PlaneTopMatrixInv, EqPlane ClippPlaneTop, EqPlane ClippPlaneBottom)
        {
            const double verySmallDistance = 0.0001;
            VecXYZ v1 = NewP1;
            VecXYZ v2 = NewP2;
            
            // Example: top plane P=(0,0,3), N=(0,0,-1) gives d=-3. An end at z=2 gives -2 - (-3) =
            // 1, so it is kept.
            double d = VecXYZ.Dot(ClippPlaneTop.P, ClippPlaneTop.N);
            double d2 = 0;
            if (ClippPlaneBottom != null)
            {
                d2= VecXYZ.Dot(ClippPlaneBottom.P, ClippPlaneBottom.N);
               
                // && binds tighter than ||, so the line stays when either end point passes both
                // planes.
                if ((VecXYZ.Dot(v1, ClippPlaneTop.N) - d) > -verySmallDistance
                    && (VecXYZ.Dot(v1, ClippPlaneBottom.N) - d2) > -verySmallDistance
                    || (VecXYZ.Dot(v2, ClippPlaneTop.N) - d) > -verySmallDistance
                    && (VecXYZ.Dot(v2, ClippPlaneBottom.N) - d2) > -verySmallDistance)
                    return Clone();
            }
            else
            {
                if ((VecXYZ.Dot(v1, ClippPlaneTop.N) - d) > -verySmallDistance
                    || (VecXYZ.Dot(v2, ClippPlaneTop.N) - d) > -verySmallDistance)
                    return Clone();
            }
            
            return null;
        }

        public override MBaseObj CreateBoxElement(eBoxTypes typ, VecXYZ InterPoint, eBorderThickness border)
        {
            MBaseObj SolidObjPtr = null;
            // The surface normal for the ident plane is the matrix's local Y direction.
            VecXYZ PlaneNormal = mMatrix.MultNormal(new VecXYZ(0, 1, 0));

            switch (typ)
            {
                case eBoxTypes.box_and_side:
                case eBoxTypes.box_surface:
                case eBoxTypes.box_surface_strips:
                    Matrix43 selectionMatrix = Matrix43.Clone(mMatrix);
                    double axisLen = mAxisLen;

                    // Lines longer than 100 get a selection surface only 10 long, centred on the
                    // offset computed for InterPoint.
                    if (mAxisLen > 100.0)
                    {
                        double offset = EqRay.GetLambdaSounder(mMatrix.GetXAxis(mAxisLen), InterPoint);
                        axisLen = 10;
                        // The translation is applied in local X before the line matrix, shifting
                        // the piece so its middle sits at offset. For offset 80 the piece spans 75
                        // to 85.
                        selectionMatrix = Matrix43.Translation(offset - (axisLen * 0.5), 0, 0) * selectionMatrix;
                        
                    }
                    SolidObjPtr = SolidTesselObj.CreateSelectionSurface(selectionMatrix, axisLen, 0.1);
                    SolidObjPtr.mIdentPoint = new EqPlane(InterPoint, PlaneNormal);
                    break;
                case eBoxTypes.box_verge_line:
                    Matrix43 selectionMatrix1 = Matrix43.Clone(mMatrix);
                    double axisLen1 = mAxisLen;

                    SolidObjPtr = SolidTesselObj.CreateSelectionSurface(selectionMatrix1, axisLen1, 0.1);
                    SolidObjPtr.mIdentPoint = new EqPlane(InterPoint, PlaneNormal);
                    break;
                case eBoxTypes.box:
                case eBoxTypes.box_grid:
                    // Box selections use the full length, with 0.025 for the box size argument and
                    // the given border.
                    SolidObjPtr = SolidTesselObj.CreateSelectionBox(mMatrix, mAxisLen, 0.025, border);
                    SolidObjPtr.mIdentPoint = new EqPlane(InterPoint, PlaneNormal);
                    break;
                // Any other type gets a plain clone with material item 0.
                default:
                    SolidObjPtr = this.Clone();
                    SolidObjPtr.mMaterialItem = 0;
                    break;
            }

            SolidObjPtr.mBoxTyp = typ;
            SolidObjPtr.mTreeID = mTreeID;
            SolidObjPtr.mFilterNumber = mFilterNumber;
            return SolidObjPtr;
        }


        /// <summary>
        /// A running line gets a RunningLine coloured from mColor; every other type gets a LineObj.
        /// Any exception returns null without logging.
        /// </summary>
        public override BaseObj CreateD3DSolidDeviceObj(D3DSolidDevice solidDevice)
        {
            try
            {
                switch (mBoxTyp)
                {
                    case eBoxTypes.box_running_line:
                        RunningLine obj2 = new RunningLine(solidDevice);
                        if (obj2.Create(this))
                        {
                            obj2.mMaterialItem = solidDevice.GetBoxMaterialItem(mColor);
                            return obj2;
                        }
                        obj2 = null; 
                        break;
                    default:
                        LineObj obj;
                        // Highlighted lines are always drawn red, whatever mColor is.
                        if (mBoxTyp == eBoxTypes.box_highlight)
                            obj = new LineObj(solidDevice, Color.Red.ToArgb());
                        else
                            obj = new LineObj(solidDevice, mColor.ToArgb());

                        if (obj.Create(this))
                            return obj;
                        obj = null;
                        break;
                }
            }
            catch
            {
                return null;
            }
            return null;
        }

        /// <summary>
        /// Uses P and P + N of mIdentPoint when it is set, and the matrix end points otherwise. Any
        /// exception yields null.
        /// </summary>
        public override Obj2D CreateObj2D(Matrix43 matrix3dTo2d)
        {
            try
            {
                VecXYZ v1 = null;
                VecXYZ v2 = null;
                if (mIdentPoint == null)
                {
                    v1 = matrix3dTo2d.MultPoint(NewP1);
                    v2 = matrix3dTo2d.MultPoint(NewP2);
                }
                else
                {
                    v1 = matrix3dTo2d.MultPoint(mIdentPoint.P);
                    v2 = matrix3dTo2d.MultPoint(mIdentPoint.P + mIdentPoint.N);
                }
                // Lines whose projected XY length is under 0.0001 produce no 2D object.
                if (VecXYZ.GetDistanceXY(v1, v2) < 0.0001)
                    return null;
                Obj2DLine ret = new Obj2DLine(v1, v2, mColor, false);
                // For filter number 70013 the pen style and pen index are overridden.
                if (this.mFilterNumber == 70013)
                {
                    ret.mPenStyle = 1;
                    ret.mPenIndex = 3;
                }
                return ret;
            }
            catch
            {
                return null;
            }
        }


        /// <summary>
        /// A null solid never collides. Otherwise the segment between the two end points is tested
        /// by the solid's IntersectionWithLine.
        /// </summary>
        public override bool IsCollisionWithSolid(SolidTesselObj obj, bool completeInside)
        {
            try
            {
                if (obj == null)
                    return false;
                
                return obj.IntersectionWithLine(NewP1, NewP2, completeInside);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return false;
            }
        }


        /// <summary>
        /// Transforms both end points by M and passes P, the transformed start point, the Z
        /// direction (0,0,1) and the transformed line direction to VecXYZ.IntersectionLines.
        /// </summary>
        public override VecXYZ ComputeViewPoint3D(VecXYZ P, Matrix43 M)
        {
            VecXYZ PM = M.MultPoint(NewP1);
            return VecXYZ.IntersectionLines(P, PM, new VecXYZ(0f, 0f, 1f), M.MultPoint(NewP2) - PM);
        }


        /// <summary>
        /// Multiplies matrix elements 9 to 11 by 100, the inverse of the 0.01 factor that Create
        /// applies.
        /// </summary>
        public VecXYZ P1cm
        {
            get 
            {
                return new VecXYZ(mMatrix[9] * 100.0, mMatrix[10] * 100.0, mMatrix[11] * 100.0);
            }
        }

        public VecXYZ Dir
        {
            get 
            {
                return mMatrix[0, -1];
            }
        }

        public VecXYZ DirN
        {            
            get 
            {
                return mMatrix[1, -1];
            }
        }
    }



}
