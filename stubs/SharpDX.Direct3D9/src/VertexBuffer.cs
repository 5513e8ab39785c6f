// Stand-in for SharpDX.Direct3D9 (Direct3D 9 is a device): a plain stand-in that lets the 3D code
// run without drawing. The buffer holds its bytes in memory, so what is
// written through Lock stays there; nothing reads it to draw.
using System;

namespace SharpDX.Direct3D9
{
    public class VertexBuffer : Resource
    {
        private IntPtr mData;

        public VertexBuffer(Device device, int sizeInBytes, Usage usage, VertexFormat format, Pool pool) : base(device)
        {
            SizeInBytes = sizeInBytes;
            VertexFormat = format;
            mData = Utilities.AllocateClearedMemory(Math.Max(sizeInBytes, 1));
        }

        public int SizeInBytes { get; private set; }
        public VertexFormat VertexFormat { get; private set; }

        /// <summary>
        /// A size of 0 locks the rest of the buffer from the offset.
        /// </summary>
        public DataStream Lock(int offsetToLock, int sizeToLock, LockFlags flags)
        {
            if (sizeToLock == 0) sizeToLock = SizeInBytes - offsetToLock;
            if (offsetToLock < 0 || sizeToLock < 0 || offsetToLock + sizeToLock > SizeInBytes)
                throw new ArgumentOutOfRangeException("sizeToLock");
            return new DataStream(mData + offsetToLock, sizeToLock, true, true);
        }

        public void Unlock() { }

        protected override void Dispose(bool disposing)
        {
            Utilities.FreeMemory(mData);
            mData = IntPtr.Zero;
        }
    }
}
