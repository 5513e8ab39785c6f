/*
 * Managed wrappers for native geometry objects, a managed 4x3 transform, and plain parameter
 * holders. Matrix43W keeps its twelve entries as doubles and maps points, vectors and rays as row
 * vectors, so the translation row is added only for points. HiddenLineW, TesselSolidObjW,
 * SurfacePolyW and SurfaceSolidW each own one natively allocated block. Their constructors
 * allocate it with Module1.AllocateMemory, run the native constructor in place and free the raw
 * block if that throws; Dispose runs the native destructor, frees the same byte count and nulls
 * the pointer. Their native-backed accessors check the pointer first and return a fixed fallback
 * when it is null. Most other classes only hold public fields with defaults, and their Dispose
 * methods free nothing.
 */
using System;


namespace MCppLink
{
    /// <summary>
    /// A 4x3 affine transform: m11..m33 form the linear part and m41..m43 the translation row. A
    /// point (x, y, z, 1) is multiplied from the left, so result component j is x*m1j + y*m2j +
    /// z*m3j + m4j. Nothing is native, so disposing frees nothing.
    /// </summary>
    public class Matrix43W : IDisposable
    {
        private double m11;
        private double m12;
        private double m13;
        private double m21;
        private double m22;
        private double m23;
        private double m31;
        private double m32;
        private double m33;
        private double m41;
        private double m42;
        private double m43;
        /// <summary>
        /// Arguments come in row order, three per row, with the translation row last.
        /// </summary>
        public Matrix43W(double d11, double d12, double d13, double d21, double d22, double d23, double d31, double d32, double d33, double d41, double d42, double d43)
        {
            m11 = d11;
            m12 = d12;
            m13 = d13;
            m21 = d21;
            m22 = d22;
            m23 = d23;
            m31 = d31;
            m32 = d32;
            m33 = d33;
            m41 = d41;
            m42 = d42;
            m43 = d43;
        }
        /// <summary>
        /// Starts as the identity, so MultPoint, MultVec and MultRay return their input unchanged
        /// until Set or SetOrigin is called.
        /// </summary>
        public Matrix43W()
        {
            m11 = 1.0;
            m12 = 0.0;
            m13 = 0.0;
            m21 = 0.0;
            m22 = 1.0;
            m23 = 0.0;
            m31 = 0.0;
            m32 = 0.0;
            m33 = 1.0;
            m41 = 0.0;
            m42 = 0.0;
            m43 = 0.0;
        }
        private void OnDispose()
        {
        }

        private void OnFinalize()
        {
        }
        public double Get11()
        {
            return m11;
        }

        public double Get12()
        {
            return m12;
        }

        public double Get13()
        {
            return m13;
        }

        /// <summary>
        /// Get14, Get24 and Get34 always return 0.0 and Get44 returns 1.0; the fourth column is not
        /// stored, and these fixed values complete the 4x3 storage to a 4x4 affine matrix.
        /// </summary>
        public double Get14()
        {
            return 0.0;
        }

        public double Get21()
        {
            return m21;
        }

        public double Get22()
        {
            return m22;
        }

        public double Get23()
        {
            return m23;
        }

        public double Get24()
        {
            return 0.0;
        }

        public double Get31()
        {
            return m31;
        }

        public double Get32()
        {
            return m32;
        }

        public double Get33()
        {
            return m33;
        }

        public double Get34()
        {
            return 0.0;
        }

        public double Get41()
        {
            return m41;
        }

        public double Get42()
        {
            return m42;
        }

        public double Get43()
        {
            return m43;
        }

        public double Get44()
        {
            return 1.0;
        }

        /// <summary>
        /// Overwrites all twelve entries in the same row order as the constructor; any values are
        /// accepted, including a singular linear part.
        /// </summary>
        public void Set(double d11, double d12, double d13, double d21, double d22, double d23, double d31, double d32, double d33, double d41, double d42, double d43)
        {
            m11 = d11;
            m12 = d12;
            m13 = d13;
            m21 = d21;
            m22 = d22;
            m23 = d23;
            m31 = d31;
            m32 = d32;
            m33 = d33;
            m41 = d41;
            m42 = d42;
            m43 = d43;
        }

        /// <summary>
        /// Replaces only the translation row, so a rotation or scaling set earlier is kept.
        /// </summary>
        public void SetOrigin(double x, double y, double z)
        {
            m41 = x;
            m42 = y;
            m43 = z;
        }

        /// <summary>
        /// Built from the three doubles, so later SetOrigin calls do not change the returned
        /// vector.
        /// </summary>
        public VecXYZW GetOrigin()
        {
            return new VecXYZW(m41, m42, m43);
        }

        /// <summary>
        /// Adds the nine entries of the linear part row by row (m11, m12, m13, m21, ...) to a new
        /// array; the translation row is left out.
        /// </summary>
        public doubleArrayW GetElements()
        {
            doubleArrayW doubleArrayW = new doubleArrayW();
            doubleArrayW.Add(m11);
            doubleArrayW.Add(m12);
            doubleArrayW.Add(m13);
            doubleArrayW.Add(m21);
            doubleArrayW.Add(m22);
            doubleArrayW.Add(m23);
            doubleArrayW.Add(m31);
            doubleArrayW.Add(m32);
            doubleArrayW.Add(m33);
            return doubleArrayW;
        }

        /// <summary>
        /// Worked example: with an identity linear part and origin (5, 0, 0), MultPoint(1, 2, 3)
        /// gives (6, 2, 3), because the translation row is added after the linear part.
        /// </summary>
        public XYZW MultPoint(double x, double y, double z)
        {
            return new XYZW(m11 * x + m21 * y + m31 * z + m41, m12 * x + m22 * y + m32 * z + m42, m13 * x + m23 * y + m33 * z + m43);
        }

        /// <summary>
        /// The locals z and x hold pt.X and pt.Z, so the formula matches the (x, y, z) overload:
        /// pt.X pairs with row 1 and pt.Z with row 3. pt.Typ is passed through unchanged.
        /// </summary>
        public PolyPointW MultPoint(PolyPointW pt)
        {
            double z = pt.X;
            double y = pt.Y;
            double x = pt.Z;
            return new PolyPointW(m11 * z + m21 * y + m31 * x + m41, m12 * z + m22 * y + m32 * x + m42, m13 * z + m23 * y + m33 * x + m43, pt.Typ);
        }
        /// <summary>
        /// The origin is mapped like a point, with the translation row, while the direction is
        /// mapped like a vector, without it. A pure translation therefore moves the ray but keeps
        /// its direction. The direction is not normalised, so a scaling matrix changes its length.
        /// Tag is carried over.
        /// </summary>
        public Ray MultRay(Ray r)
        {
            double dirX = r.DirX;
            double dirY = r.DirY;
            double dirZ = r.DirZ;
            double orgX = r.OrgX;
            double orgY = r.OrgY;
            double orgZ = r.OrgZ;
            // Fields are read into locals once; the arithmetic is the same as in MultPoint for the
            // origin and MultVec for the direction.
            double m12 = this.m12;
            double m13 = this.m13;
            double m22 = this.m22;
            double m23 = this.m23;
            double m32 = this.m32;
            double m33 = this.m33;
            double m41 = this.m41;
            double m42 = this.m42;
            double m43 = this.m43;
            double m11 = this.m11;
            double m21 = this.m21;
            double m31 = this.m31;
            return new Ray(m41 + (orgX * m11 + orgY * m21 + orgZ * m31), m42 + (orgX * m12 + orgY * m22 + orgZ * m32), m43 + (orgX * m13 + orgY * m23 + orgZ * m33), m21 * dirY + m11 * dirX + m31 * dirZ, m12 * dirX + m22 * dirY + m32 * dirZ, m13 * dirX + m23 * dirY + m33 * dirZ, r.Tag);
        }

        /// <summary>
        /// MultRay for an EqRayW; the result is an EqRayW again.
        /// </summary>
        public EqRayW MultRay(EqRayW r)
        {
            // The cast makes overload resolution pick the Ray version instead of this method. The
            // result is then rebuilt as an EqRayW from its six coordinates and Tag.
            Ray t = MultRay((Ray)r);
            return new EqRayW(t.OrgX, t.OrgY, t.OrgZ, t.DirX, t.DirY, t.DirZ, t.Tag);
        }

        /// <summary>
        /// Vectors use only the linear part: with an identity linear part and origin (5, 0, 0),
        /// MultVec(1, 2, 3) still gives (1, 2, 3).
        /// </summary>
        public VecXYZW MultVec(double x, double y, double z)
        {
            return new VecXYZW(m11 * x + m21 * y + m31 * z, m12 * x + m22 * y + m32 * z, m13 * x + m23 * y + m33 * z);
        }

        /// <summary>
        /// X and Y are computed as in MultPoint, including the translation, and Z is set to 0.0,
        /// which projects the result onto the XY plane. The locals z and x hold P.X and P.Z.
        /// </summary>
        public PolyPointW MultPointXY(PolyPointW P)
        {
            double z = P.X;
            double y = P.Y;
            double x = P.Z;
            return new PolyPointW(m11 * z + m21 * y + m31 * x + m41, m12 * z + m22 * y + m32 * x + m42, 0.0);
        }

        /// <summary>
        /// Z is dropped only from the result; the input z still affects the resulting X and Y
        /// through m31 and m32.
        /// </summary>
        public PolyPointW MultPointXY(double x, double y, double z)
        {
            return new PolyPointW(m11 * x + m21 * y + m31 * z + m41, m12 * x + m22 * y + m32 * z + m42, 0.0);
        }
        /// <summary>
        /// Resets to the identity, the same state the parameterless constructor produces.
        /// </summary>
        public void Init()
        {
            m11 = 1.0;
            m12 = 0.0;
            m13 = 0.0;
            m21 = 0.0;
            m22 = 1.0;
            m23 = 0.0;
            m31 = 0.0;
            m32 = 0.0;
            m33 = 1.0;
            m41 = 0.0;
            m42 = 0.0;
            m43 = 0.0;
        }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                OnDispose();
            }
            else
            {
                OnFinalize();
            }
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
    public class NodeRefpageW : IDisposable
    {
        public double mLx;
        public double mWy;
        public double mHz;
        /// <summary>
        /// Both matrices start null and are not created here, so code that reads them must assign
        /// them or check for null first. Dispose does not touch them.
        /// </summary>
        public Matrix43W mpMatrix;
        public Matrix43W mpMatrixInv;
        public NodeRefpageW()
        {
            mLx = 0.0;
            mWy = 0.0;
            mHz = 0.0;
            mpMatrix = null;
            mpMatrixInv = null;
        }
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
    public class HiddenTriangleW : IDisposable
    {
        public Point3 mV1;
        public Point3 mV2;
        public Point3 mV3;
        public bool Edge12Flag;
        public bool Edge23Flag;
        public bool Edge31Flag;
        public bool mTrans;
        public int mIndex;
        public HiddenTriangleW(Point3 v1, Point3 v2, Point3 v3, bool b12, bool b23, bool b31, bool transparent, int XModelIndex)
        {
            // Each corner is rebuilt from its coordinates into a new Point3, so changing v1, v2 or
            // v3 afterwards does not change this triangle.
            mV1 = new Point3(v1.GetX(), v1.GetY(), v1.GetZ());
            mV2 = new Point3(v2.GetX(), v2.GetY(), v2.GetZ());
            mV3 = new Point3(v3.GetX(), v3.GetY(), v3.GetZ());
            Edge12Flag = b12;
            Edge23Flag = b23;
            Edge31Flag = b31;
            mTrans = transparent;
            mIndex = XModelIndex;
        }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
    /// <summary>
    /// Owns one 32-byte native CNetHidden block from construction until Dispose or finalization.
    /// </summary>
    public class HiddenLineW : IDisposable
    {
        public const int VIEW_ARCITECTURE = 1;
        public const int VIEW_CIVILINGENIEUR = 2;
        private unsafe CNetHidden* mpHidden;
        /// <summary>
        /// viewDir is handed unchanged to the native constructor; VIEW_ARCITECTURE and
        /// VIEW_CIVILINGENIEUR are the two values this class declares.
        /// </summary>
        public unsafe HiddenLineW(int viewDir)
        {
            // Allocation and construction are separate steps. If AllocateMemory returns null, no
            // constructor runs and mpHidden ends up null, so OnFinalize later has nothing to
            // release.
            CNetHidden* ptr = (CNetHidden*)Module1.AllocateMemory(32uL);
            bool flag = false;
            CNetHidden* ptr2;
            try
            {
                if (ptr != null)
                {
                    ptr2 = Module1.CNetHidden_ctor(ptr, viewDir);
                }
                else
                {
                    ptr2 = null;
                }
                // flag turns true only after the native constructor has returned. If the
                // constructor throws, the finally block sees false and frees the raw block so it
                // does not leak, and the exception still propagates.
                flag = true;
            }
            finally
            {
                if (!flag)
                {
                    // This byte count must match the one passed to AllocateMemory and the one used
                    // in OnFinalize.
                    Module1.delete(ptr, 32uL);
                }
            }
            mpHidden = ptr2;
            // Keeps the wrapper reachable until mpHidden has been stored, so the finalizer cannot
            // run on a half-built object.
            GC.KeepAlive(this);
        }
        /// <summary>
        /// Releases the native object through the same teardown as the finalizer path.
        /// </summary>
        private void OnDispose()
        {
            OnFinalize();
        }

        /// <summary>
        /// Runs only if Dispose was never called, because Dispose suppresses finalization; both
        /// routes end in OnFinalize.
        /// </summary>
        ~HiddenLineW()
        {
            Dispose(false);
        }

        private unsafe void OnFinalize()
        {
            // The native destructor runs first and the 32 bytes are freed after it; in the
            // opposite order the destructor would run on freed memory. Nulling the pointer
            // afterwards makes a repeated call a no-op.
            CNetHidden* ptr = mpHidden;
            if (ptr != null)
            {
                Module1.CNetHidden_dtor(ptr);
                Module1.delete(ptr, 32uL);
            }
            mpHidden = null;
            GC.KeepAlive(this);
        }
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                OnDispose();
            }
            else
            {
                OnFinalize();
            }
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
    /// <summary>
    /// Reads three doubles from a native block. Unlike the other wrappers, release calls no native
    /// destructor and only frees the 40 bytes.
    /// </summary>
    public class VertexW : IDisposable
    {
        private unsafe void* m_pVertex;

        private unsafe void OnDispose()
        {
            // Frees the block and nulls the pointer, so a second call finds null and does nothing;
            // OnFinalize has the same body.
            void* pVertex = m_pVertex;
            if (pVertex != null)
            {
                Module1.delete(pVertex, 40uL);
                m_pVertex = null;
                GC.KeepAlive(this);
            }
        }

        private unsafe void OnFinalize()
        {
            void* pVertex = m_pVertex;
            if (pVertex != null)
            {
                Module1.delete(pVertex, 40uL);
                m_pVertex = null;
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Returns the raw block without handing over ownership; the pointer is no longer valid
        /// once Dispose has freed the block.
        /// </summary>
        public unsafe void* GetDataPtr()
        {
            return m_pVertex;
        }

        /// <summary>
        /// Reads the first double at the start of the block. Without a block it returns 0.0, which
        /// cannot be told apart from a real zero coordinate.
        /// </summary>
        public unsafe double GetX()
        {
            void* pVertex = m_pVertex;
            if (pVertex == null)
            {
                return 0.0;
            }
            return *(double*)pVertex;
        }

        /// <summary>
        /// The second double of the native block; 0.0 without a block, as for GetX.
        /// </summary>
        public unsafe double GetY()
        {
            void* pVertex = m_pVertex;
            if (pVertex == null)
            {
                return 0.0;
            }
            return ((double*)pVertex)[1];
        }

        /// <summary>
        /// The third double of the native block; 0.0 without a block, as for GetX.
        /// </summary>
        public unsafe double GetZ()
        {
            void* pVertex = m_pVertex;
            if (pVertex == null)
            {
                return 0.0;
            }
            return ((double*)pVertex)[2];
        }
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                OnDispose();
            }
            else
            {
                OnFinalize();
            }
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
    public partial class TesselSolidObjW : IDisposable
    {
        /// <summary>
        /// The native CGluTessAreaObj this wrapper owns; each native accessor below checks it for
        /// null before use.
        /// </summary>
        private unsafe void* m_pTObj;

        /// <summary>
        /// ane resets this to null together with m_pTObj.
        /// </summary>
        private unsafe void* m_pCurrentArea;

        /// <summary>
        /// The filter, wall layer and layer numbers and the sharp flag are plain managed values
        /// kept beside the native object; their getters and setters only read and write the fields.
        /// </summary>
        private int m_lFilterNumber;

        private int m_lWallLayerNumber;

        private int m_lLayerNumber;

        private bool m_bSharp;

        /// <summary>
        /// Allocates a 144-byte block, constructs it in place and frees it again if the constructor
        /// throws. If allocation fails, m_pTObj stays null and the accessors return their
        /// fallbacks.
        /// </summary>
        public unsafe TesselSolidObjW()
        {
            CGluTessAreaObj* ptr = (CGluTessAreaObj*)Module1.AllocateMemory(144uL);
            bool flag = false;
            CGluTessAreaObj* ptr2;
            try
            {
                if (ptr != null)
                {
                    ptr2 = Module1.CGluTessAreaObj_ctor(ptr);
                }
                else
                {
                    ptr2 = null;
                }
                flag = true;
            }
            finally
            {
                if (!flag)
                {
                    Module1.delete(ptr, 144uL);
                }
            }
            m_pTObj = ptr2;
            m_pCurrentArea = null;
            m_lFilterNumber = -1;
            m_lWallLayerNumber = -1;
            m_lLayerNumber = -1;
            m_bSharp = true;
            GC.KeepAlive(this);
        }

        public unsafe void* GetDataPtr()
        {
            return m_pTObj;
        }

        /// <summary>
        /// Returns -1 without a native object, while GetAreaObjPointCount and GetCntTriangles
        /// return 0 in that case; only this count lets a caller tell a missing object from an empty
        /// one.
        /// </summary>
        public unsafe int GetCntSurfaces()
        {
            void* pTObj = m_pTObj;
            if (pTObj == null)
            {
                return -1;
            }
            int result = Module1.CGluTessAreaObj_GetCntSurfaces((CGluTessAreaObj*)pTObj);
            GC.KeepAlive(this);
            return result;
        }

        public int GetFilterNumber()
        {
            return m_lFilterNumber;
        }

        public void SetFilterNumber(int item)
        {
            m_lFilterNumber = item;
        }

        public int GetWallLayerNumber()
        {
            return m_lWallLayerNumber;
        }

        public int GetLayerNumber()
        {
            return m_lLayerNumber;
        }

        public void SetLayerNumber(int item)
        {
            m_lLayerNumber = item;
        }

        public bool GetSharp()
        {
            return m_bSharp;
        }

        public void SetSharp(bool val)
        {
            m_bSharp = val;
        }

        public void SetWallLayerNumber(int item)
        {
            m_lWallLayerNumber = item;
        }

        /// <summary>
        /// Returns false both when there is no native object and when the native call reports
        /// false.
        /// </summary>
        public unsafe bool bTextureOffset()
        {
            void* pTObj = m_pTObj;
            if (pTObj == null)
            {
                return false;
            }
            bool result = Module1.CGluTessAreaObj_bTextureOffset((CGluTessAreaObj*)pTObj);
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// Hands the object to the native clear call but does not free it, so m_pTObj stays set and
        /// the wrapper stays usable; without a native object it does nothing.
        /// </summary>
        public unsafe void Clear()
        {
            void* pTObj = m_pTObj;
            if (pTObj != null)
            {
                Module1.CGluTessAreaObj_Clear((CGluTessAreaObj*)pTObj);
            }
        }

        public unsafe int GetAreaObjPointCount()
        {
            void* pTObj = m_pTObj;
            if (pTObj == null)
            {
                return 0;
            }
            int result = Module1.CGluTessAreaObj_GetCntPoints((CGluTessAreaObj*)pTObj);
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// Returns 0 without a native object, so a loop bounded by this count runs zero times.
        /// </summary>
        public unsafe int GetCntTriangles()
        {
            void* pTObj = m_pTObj;
            if (pTObj == null)
            {
                return 0;
            }
            int result = Module1.CGluTessAreaObj_GetCntTriangles((CGluTessAreaObj*)pTObj);
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// The native call writes into stack locals, not into the ref arguments. x, y and z are
        /// updated only when it returns true, so after a failure a caller's (7, 8, 9) is still (7,
        /// 8, 9).
        /// </summary>
        public unsafe bool GetAreaObjPoint(int i, ref double x, ref double y, ref double z)
        {
            void* pTObj = m_pTObj;
            if (pTObj == null)
            {
                return false;
            }
            double px = 0.0;
            double py = 0.0;
            double pz = 0.0;
            bool result = Module1.CGluTessAreaObj_GetPoint((CGluTessAreaObj*)pTObj, i, &px, &py, &pz);
            GC.KeepAlive(this);
            if (result)
            {
                x = px;
                y = py;
                z = pz;
            }
            return result;
        }

        /// <summary>
        /// Fills m_T1 to m_T3 of t with the point indexes of triangle i; t stays unchanged when
        /// there is no such triangle.
        /// </summary>
        public unsafe bool GetTrianglePointsIndex(int i, Triangle t)
        {
            void* pTObj = m_pTObj;
            if (pTObj == null)
            {
                return false;
            }
            int t1 = 0;
            int t2 = 0;
            int t3 = 0;
            bool result = Module1.CGluTessAreaObj_GetTriangle((CGluTessAreaObj*)pTObj, i, &t1, &t2, &t3);
            GC.KeepAlive(this);
            if (result)
            {
                t.m_T1 = t1;
                t.m_T2 = t2;
                t.m_T3 = t3;
            }
            return result;
        }

        /// <summary>
        /// The tree id of the solid the object was tessellated from; -1 without a native object.
        /// </summary>
        public unsafe int GetNcTreeID()
        {
            void* pTObj = m_pTObj;
            if (pTObj == null)
            {
                return -1;
            }
            int result = Module1.CGluTessAreaObj_GetNcTreeID((CGluTessAreaObj*)pTObj);
            GC.KeepAlive(this);
            return result;
        }
        /// <summary>
        /// Runs the native teardown before freeing the 144-byte block; the pointer is then nulled
        /// so a second call does nothing.
        /// </summary>
        private unsafe void ane()
        {
            void* pTObj = m_pTObj;
            if (pTObj != null)
            {
                Module1.CGluTessAreaObj_dtor((CGluTessAreaObj*)pTObj);
                Module1.delete(pTObj, 144uL);
            }
            m_pTObj = null;
            m_pCurrentArea = null;
            GC.KeepAlive(this);
        }

        /// <summary>
        /// The finalizer-side teardown does exactly what ane does, so Dispose(true) and
        /// Dispose(false) release the native object the same way.
        /// </summary>
        private void anf()
        {
            ane();
        }
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                ane();
            }
            else
            {
                anf();
            }
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
    /// <summary>
    /// Public fields only: mMatrix starts as an identity Matrix43W, the integer fields at -1 and
    /// mLen at 0.0. Dispose does not dispose mMatrix.
    /// </summary>
    public class Line3DSolidObjW : IDisposable
    {
        public Matrix43W mMatrix;

        public int mTreeId;

        public int mMmatItem;

        public int mMachine;

        public int mWallLayer;

        public int mLayer;

        public double mLen;

        public Line3DSolidObjW()
        {
            mTreeId = -1;
            mMmatItem = -1;
            mMachine = -1;
            mWallLayer = -1;
            mLayer = -1;
            mMatrix = new Matrix43W();
            mLen = 0.0;
        }
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
    /// <summary>
    /// Owns one 8-byte native CPoly block, built with the same allocate, construct and
    /// free-on-throw sequence as the other native wrappers.
    /// </summary>
    public class SurfacePolyW : IDisposable
    {
        private unsafe CPoly* m_pPoly;
        public unsafe SurfacePolyW()
        {
            CPoly* ptr = (CPoly*)Module1.AllocateMemory(8uL);
            bool flag = false;
            CPoly* ptr2;
            try
            {
                if (ptr != null)
                {
                    ptr2 = Module1.CPoly_ctor(ptr);
                }
                else
                {
                    ptr2 = null;
                }
                flag = true;
            }
            finally
            {
                if (!flag)
                {
                    Module1.delete(ptr, 8uL);
                }
            }
            m_pPoly = ptr2;
            GC.KeepAlive(this);
        }
        /// <summary>
        /// Runs CPoly_dtor before freeing the block, then nulls m_pPoly so a repeated call does
        /// nothing; OnFinalize has the same body.
        /// </summary>
        private unsafe void OnDispose()
        {
            CPoly* pPoly = m_pPoly;
            if (pPoly != null)
            {
                Module1.CPoly_dtor(pPoly);
                Module1.delete(pPoly, 8uL);
            }
            m_pPoly = null;
            GC.KeepAlive(this);
        }

        private unsafe void OnFinalize()
        {
            CPoly* pPoly = m_pPoly;
            if (pPoly != null)
            {
                Module1.CPoly_dtor(pPoly);
                Module1.delete(pPoly, 8uL);
            }
            m_pPoly = null;
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Returns false without calling native code when this wrapper has no block or pPoly is
        /// null. Otherwise CPoly_Assign gets the wrapper's own block as its first argument and
        /// pPoly as the second. m_pPoly is not replaced, and nothing here frees pPoly.
        /// </summary>
        public unsafe bool SetData(CPoly* pPoly)
        {
            CPoly* pPoly2 = m_pPoly;
            if (pPoly2 == null)
            {
                return false;
            }
            if (pPoly == null)
            {
                return false;
            }
            Module1.CPoly_Assign(pPoly2, pPoly);
            GC.KeepAlive(this);
            return true;
        }

        /// <summary>
        /// Returns the owned pointer without handing over ownership; it is invalid once Dispose has
        /// run. SurfaceSolidW passes it to native calls as the target to fill.
        /// </summary>
        public unsafe CPoly* GetDataPtr()
        {
            return m_pPoly;
        }

        /// <summary>
        /// -1 is the fallback when there is no native block.
        /// </summary>
        public unsafe int GetCnt()
        {
            CPoly* pPoly = m_pPoly;
            if (pPoly == null)
            {
                return -1;
            }
            int result = Module1.CPoly_GetCnt(pPoly);
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// The native call writes into the block that Point.GetDataPtr() returns; its boolean
        /// result is passed back unchanged.
        /// </summary>
        public unsafe bool GetPoint(int item, Point3 Point)
        {
            CPoly* pPoly = m_pPoly;
            if (pPoly == null)
            {
                return false;
            }
            bool result = Module1.CPoly_GetPoint(pPoly, item, Point.GetDataPtr());
            GC.KeepAlive(this);
            return result;
        }

        public bool Trans(Matrix43W M)
        {
            return false;
        }
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                OnDispose();
            }
            else
            {
                OnFinalize();
            }
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
    /// <summary>
    /// Owns one 8-byte native CSurfaceSolid block, built and released the same way as the CPoly in
    /// SurfacePolyW.
    /// </summary>
    public class SurfaceSolidW : IDisposable
    {
        private unsafe CSurfaceSolid* m_pSolid;
        public unsafe SurfaceSolidW()
        {
            CSurfaceSolid* ptr = (CSurfaceSolid*)Module1.AllocateMemory(8uL);
            bool flag = false;
            CSurfaceSolid* ptr2;
            try
            {
                if (ptr != null)
                {
                    ptr2 = Module1.CSurfaceSolid_ctor(ptr);
                }
                else
                {
                    ptr2 = null;
                }
                flag = true;
            }
            finally
            {
                if (!flag)
                {
                    Module1.delete(ptr, 8uL);
                }
            }
            m_pSolid = ptr2;
            GC.KeepAlive(this);
        }
        private unsafe void OnDispose()
        {
            CSurfaceSolid* pSolid = m_pSolid;
            if (pSolid != null)
            {
                Module1.CSurfaceSolid_dtor(pSolid);
                Module1.delete(pSolid, 8uL);
            }
            m_pSolid = null;
            GC.KeepAlive(this);
        }

        private unsafe void OnFinalize()
        {
            CSurfaceSolid* pSolid = m_pSolid;
            if (pSolid != null)
            {
                Module1.CSurfaceSolid_dtor(pSolid);
                Module1.delete(pSolid, 8uL);
            }
            m_pSolid = null;
            GC.KeepAlive(this);
        }

        public unsafe CSurfaceSolid* GetDataPtr()
        {
            return m_pSolid;
        }

        /// <summary>
        /// Same rules as SurfacePolyW.SetData: both pointers must be non-null, the wrapper's block
        /// is the first argument to CSurfaceSolid_Assign, and the wrapper keeps its own pointer.
        /// </summary>
        public unsafe bool SetData(CSurfaceSolid* pSolid)
        {
            CSurfaceSolid* pSolid2 = m_pSolid;
            if (pSolid2 == null)
            {
                return false;
            }
            if (pSolid == null)
            {
                return false;
            }
            Module1.CSurfaceSolid_Assign(pSolid2, pSolid);
            GC.KeepAlive(this);
            return true;
        }

        /// <summary>
        /// Returns -1 without a native block; SurfaceHoleGetCnt uses the same fallback.
        /// </summary>
        public unsafe int SurfaceGetCnt()
        {
            CSurfaceSolid* pSolid = m_pSolid;
            if (pSolid == null)
            {
                return -1;
            }
            int result = Module1.CSurfaceSolid_SurfaceGetCnt(pSolid);
            GC.KeepAlive(this);
            return result;
        }

        public unsafe int SurfaceHoleGetCnt(int itemSurface)
        {
            CSurfaceSolid* pSolid = m_pSolid;
            if (pSolid == null)
            {
                return -1;
            }
            int result = Module1.CSurfaceSolid_SurfaceHoleGetCnt(pSolid, itemSurface);
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// The outline of surface itemSurface is written into the block of Poly through
        /// Poly.GetDataPtr(). Afterwards Poly.GetCnt and Poly.GetPoint read the result back, so
        /// Poly must be a live SurfacePolyW when this is called.
        /// </summary>
        public unsafe bool SurfaceGetOutlinePoly(int itemSurface, SurfacePolyW Poly)
        {
            CSurfaceSolid* pSolid = m_pSolid;
            if (pSolid == null)
            {
                return false;
            }
            bool result = Module1.CSurfaceSolid_SurfaceGetOutlinePoly(pSolid, itemSurface, Poly.GetDataPtr());
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// Works like SurfaceGetOutlinePoly but for hole itemHole of surface itemSurface;
        /// SurfaceHoleGetCnt(itemSurface) gives the number of holes to loop over.
        /// </summary>
        public unsafe bool SurfaceGetHolePoly(int itemSurface, int itemHole, SurfacePolyW Poly)
        {
            CSurfaceSolid* pSolid = m_pSolid;
            if (pSolid == null)
            {
                return false;
            }
            bool result = Module1.CSurfaceSolid_SurfaceGetHolePoly(pSolid, itemSurface, itemHole, Poly.GetDataPtr());
            GC.KeepAlive(this);
            return result;
        }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                OnDispose();
            }
            else
            {
                OnFinalize();
            }
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
    /// <summary>
    /// Parameter holder with public fields only; its Dispose path reaches empty methods and frees
    /// nothing.
    /// </summary>
    public class WitchCutParamW : IDisposable
    {
        public int lCutTyp;
        public int lLeft;
        public int lPage;
        public double dAnRight;
        public double dPitchRight;
        public double dAnLeft;
        public double dPitchLeft;
        public double dZ;
        public double dY;
        public double dX;
        public WitchCutParamW()
        {
            lCutTyp = 0;
            lLeft = 1;
            lPage = 2;
            dAnRight = 90.0;
            dPitchRight = 90.0;
            dAnLeft = 0.0;
            dPitchLeft = 0.0;
            dZ = 0.0;
            dY = 0.0;
            dX = 0.0;
        }
        private void OnDispose()
        {
        }

        private void OnFinalize()
        {
        }
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                OnDispose();
            }
            else
            {
                OnFinalize();
            }
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
    /// <summary>
    /// Another field-only holder; here lTyp and lPage2 start at -1 and lPage at 2.
    /// </summary>
    public class PlaceParamW : IDisposable
    {
        public int lTyp;
        public int lLeft;
        public int lPage;
        public int lPage2;
        public int lSide;
        public double dLapJointLen;
        public double dPageWidth;
        public double dPageHeight;
        public double dAngle;
        public double dPitch;
        public double dAngle2;
        public double dX;
        public double dY;
        public double dZ;
        public PlaceParamW()
        {
            lTyp = -1;
            lLeft = 0;
            lPage = 2;
            lPage2 = -1;
            lSide = 0;
            dLapJointLen = 0.0;
            dPageWidth = 0.0;
            dPageHeight = 0.0;
            dAngle = 0.0;
            dPitch = 0.0;
            dAngle2 = 0.0;
            dX = 0.0;
            dY = 0.0;
            dZ = 0.0;
        }
        private void OnDispose()
        {
        }

        private void OnFinalize()
        {
        }
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                OnDispose();
            }
            else
            {
                OnFinalize();
            }
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
    /// <summary>
    /// Another field-only holder; unlike the two before it, lPage starts at 4.
    /// </summary>
    public class PegAndHoleParamW : IDisposable
    {
        public int lTyp;
        public int lLeft;
        public int lPage;
        public double dAngle;
        public double dPitch;
        public double dAngleX;
        public double dX;
        public double dY;
        public double dZ;
        public double PegDisplacement;
        public double MaxPegLength;
        public double PegWidth;
        public PegAndHoleParamW()
        {
            lTyp = 0;
            lLeft = 0;
            lPage = 4;
            dAngle = 0.0;
            dPitch = 0.0;
            dAngleX = 0.0;
            dX = 0.0;
            dY = 0.0;
            dZ = 0.0;
            PegDisplacement = 0.0;
            MaxPegLength = 0.0;
            PegWidth = 0.0;
        }
        private void OnDispose()
        {
        }

        private void OnFinalize()
        {
        }
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                OnDispose();
            }
            else
            {
                OnFinalize();
            }
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
    /// <summary>
    /// All defaults live in Init, and the constructor only calls it.
    /// </summary>
    public class LogcabinSlidewaysW : IDisposable
    {
        public string m_MatName;

        public bool m_OnLeftSide;

        public bool m_OnRightSide;

        public double m_SizeY;

        public double m_SizeZ;

        public double m_OverhangBottom;

        public double m_OverhangTop;

        public double m_Rabbet;

        public bool m_IsFrontWork;
        public LogcabinSlidewaysW()
        {
            Init();
        }

        /// <summary>
        /// Can also be called later to reset every field to its default, including m_MatName.
        /// </summary>
        public void Init()
        {
            m_OnLeftSide = false;
            m_OnRightSide = false;
            m_SizeY = 3.0;
            m_SizeZ = 4.0;
            m_OverhangBottom = 0.0;
            m_OverhangTop = 0.0;
            m_Rabbet = 0.0;
            m_MatName = "S185";
            m_IsFrontWork = false;
        }

        /// <summary>
        /// Copies every field into a new instance. m_MatName shares its reference, but strings are
        /// immutable, so a change to one copy cannot show in the other.
        /// </summary>
        public LogcabinSlidewaysW Clone()
        {
            return new LogcabinSlidewaysW
            {
                m_OnLeftSide = m_OnLeftSide,
                m_OnRightSide = m_OnRightSide,
                m_SizeY = m_SizeY,
                m_SizeZ = m_SizeZ,
                m_OverhangBottom = m_OverhangBottom,
                m_OverhangTop = m_OverhangTop,
                m_Rabbet = m_Rabbet,
                m_IsFrontWork = m_IsFrontWork,
                m_MatName = m_MatName
            };
        }

        /// <summary>
        /// True when the left flag, the right flag or both are set; false only when both are false.
        /// </summary>
        public bool isWithSlideways()
        {
            return m_OnLeftSide || m_OnRightSide;
        }
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
    public class LogcabinApertureParamW : IDisposable
    {
        public double m_dMinDepth;

        public int m_lPlaceSawCut;

        /// <summary>
        /// NOTHING equals 0, the value Init gives m_lPlaceSawCut.
        /// </summary>
        public const int NOTHING = 0;

        public const int SAWCUT_MEASURE_INSIDE = 1;

        public const int SAWCUT_MEASURE_OUTSIDE = 2;

        public const int SAWCUT_MEASURE_OUTSIDE_BOTH = 3;

        public const int LAPJOINT = 4;

        public LogcabinSlidewaysW m_Slideways;
        public LogcabinApertureParamW()
        {
            Init();
        }

        /// <summary>
        /// Replaces m_Slideways with a new object instead of resetting the old one, so a reference
        /// taken before Init keeps its old values.
        /// </summary>
        public void Init()
        {
            m_dMinDepth = 1.0;
            m_lPlaceSawCut = 0;
            m_Slideways = new LogcabinSlidewaysW();
        }

        /// <summary>
        /// m_Slideways is cloned, not shared, so changing the copy's slideways leaves this instance
        /// unchanged. The constructor has already built a default slideways object, which the clone
        /// then replaces.
        /// </summary>
        public LogcabinApertureParamW Clone()
        {
            LogcabinApertureParamW logcabinApertureParamW = new LogcabinApertureParamW();
            logcabinApertureParamW.m_dMinDepth = m_dMinDepth;
            logcabinApertureParamW.m_lPlaceSawCut = m_lPlaceSawCut;
            logcabinApertureParamW.m_Slideways = m_Slideways.Clone();
            return logcabinApertureParamW;
        }
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
    public class LogcabinCogDepthParamW : IDisposable
    {
        public double m_dRabbet;

        public int m_lCogDepthTyp;

        public bool m_CreateJoints;

        /// <summary>
        /// HZ_minus_Q_diff_4 equals 0, the type code Init sets.
        /// </summary>
        public const int HZ_minus_Q_diff_4 = 0;

        public const int STEIGMASS_diff_4_plus_Q_diff_2 = 1;

        public const int TIROLER_SCHLOSS = 2;

        public const int TIROLER_SCHLOSS_TU_EQ_TO = 3;

        public const int DOVETAIL_TU_EQ_TO = 4;

        public LogcabinCogDepthParamW()
        {
            Init();
        }

        public void Init()
        {
            m_lCogDepthTyp = 0;
            m_dRabbet = 0.0;
            m_CreateJoints = true;
        }
        /// <summary>
        /// All three fields are value types, so these assignments give a fully independent copy.
        /// </summary>
        public LogcabinCogDepthParamW Clone()
        {
            LogcabinCogDepthParamW logcabinCogDepthParamW = new LogcabinCogDepthParamW();
            logcabinCogDepthParamW.m_dRabbet = m_dRabbet;
            logcabinCogDepthParamW.m_lCogDepthTyp = m_lCogDepthTyp;
            logcabinCogDepthParamW.m_CreateJoints = m_CreateJoints;
            return logcabinCogDepthParamW;
        }
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
