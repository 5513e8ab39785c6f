/*
 * Holds a growable list of surface wrappers with count, indexed access, add and clear. Disposing
 * only empties the list; nothing is called on the surfaces themselves.
 */
using System.Collections.Generic;

namespace MCppRoof
{
    public partial class RoofSurfaceArrayW : System.IDisposable
    {
        private List<RoofSurfaceW> mSurfaces;
      
        public RoofSurfaceArrayW()
        {
            mSurfaces = new List<RoofSurfaceW>();
        }
        public int Count()
        {
            return mSurfaces.Count;
        }
        /// <summary>
        /// Uses the list indexer, so an index below 0 or at least Count() throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public RoofSurfaceW Item(int i)
        {
            return mSurfaces[i];
        }
        public void Clear()
        {
            mSurfaces.Clear();
        }
        public void Add(RoofSurfaceW sur)
        {
            mSurfaces.Add(sur);
        }
        private void OnDispose()
        {
            mSurfaces.Clear();
        }
        private void OnFinalize()
        {
        }
        /// <summary>
        /// With true the list is cleared; with false OnFinalize runs, which does nothing.
        /// </summary>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool A_0)
        {
            if (A_0)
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
            System.GC.SuppressFinalize(this);
        }
    }
}
