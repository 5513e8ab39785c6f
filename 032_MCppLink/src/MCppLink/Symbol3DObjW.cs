using System;
using System.Runtime.InteropServices;
using System.Runtime.ConstrainedExecution;

namespace MCppLink
{
	// This class bundles the geo data with material
    public partial class Symbol3DObjW : IDisposable
    {
        /// <summary>
        /// Raw pointer to native ray data; this class never allocates or frees it, so whoever
        /// supplies it keeps it alive.
        /// </summary>
        private unsafe void* mTheRays; //<! ref to vecs
        public Matrix43W mMatrix; //<! Matrix class
        /// <summary>
        /// Counts pairs of rays, so the data behind mTheRays holds twice this many vectors.
        /// </summary>
        public int mCntRays;  //<! num of ray pairs
        public int mTreeId;   //<! TreeId (-1 = Default ID)
        public int mMmatItem; //<! ID of material defs (-1 = Material defined in Toolbox-Editor)
        public int mMachine;  //<! Machine to operate
        /// <summary>The Wall layer for which this symbol was used</summary>
        public int mWallLayer;
        /// <summary>The Layer for the ref point to insert</summary>
        public int mLayer;      


        // Constructor
        public unsafe Symbol3DObjW()
        {
            // A count of 0 together with a null pointer marks a symbol without geometry.
            mCntRays = 0;
            mTheRays = (void *)0;
            mMatrix = null;
            // -1 in these fields means default or not set, as the field comments describe.
            mTreeId = -1;
            mMmatItem = -1;
            mMachine = -1;
            mWallLayer = -1;
            mLayer = -1;
        }
        
        // Destructor
        ~Symbol3DObjW()
        {
            Dispose(false);
        }
        
        private void ReleaseManagedResources()
        {
            mMatrix = null;
        }

        private unsafe void ReleaseUnmanagedResources()
        {
            // The rays belong to whoever supplied them; only the reference is dropped.
            mTheRays = (void *)0;
        }

        public unsafe void SetDataPtr(void *raysPtr)
        {
            // Stores the pointer without copying the data, so it must stay valid as long as this
            // symbol uses it.
            mTheRays = raysPtr;
        }

        /// <summary>
        /// Ray i is the vector pair 2i (origin) and 2i + 1 (direction) behind mTheRays; null
        /// when there is no data or no such ray.
        /// </summary>
        public unsafe EqRayW Ray(int i)
        {
            if (mTheRays == (void *)0 || i < 0 || i >= mCntRays)
                return null;
            double* org = (double*)((byte*)mTheRays + 2 * i * sizeof(CXYZ));
            double* dir = (double*)((byte*)mTheRays + (2 * i + 1) * sizeof(CXYZ));
            return new EqRayW(org[0], org[1], org[2], dir[0], dir[1], dir[2]);
        }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                // Release managed resources
                ReleaseManagedResources();
            }
            else
            {
                // Release unmanaged resources. If disposing is false,
                // only the following code is executed.
                ReleaseUnmanagedResources();
            }
        }

        #region IDisposable Members
        // Implement IDisposable.
        // Do not make this method virtual.
        // A derived class should not be able to override this method.
        public void Dispose()
        {
            Dispose(true);
            // This object will be cleaned up by the Dispose method.
            // Therefore, you should call GC.SupressFinalize to
            // take this object off the finalization queue 
            // and prevent finalization code for this object
            // from executing a second time.
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
