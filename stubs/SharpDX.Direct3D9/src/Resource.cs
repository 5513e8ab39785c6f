// Stand-in for SharpDX.Direct3D9 (Direct3D 9 is a device): a plain stand-in that lets the 3D code
// run without drawing. Base of the device resources.
using System;

namespace SharpDX.Direct3D9
{
    public abstract class Resource : IDisposable
    {
        protected Resource(Device device)
        {
            Device = device;
        }

        public Device Device { get; private set; }
        public object Tag { get; set; }
        public bool IsDisposed { get; private set; }

        protected virtual void Dispose(bool disposing) { }

        public void Dispose()
        {
            if (IsDisposed) return;
            Dispose(true);
            IsDisposed = true;
        }
    }

    public abstract class BaseTexture : Resource
    {
        protected BaseTexture(Device device) : base(device) { }
    }
}
