// Stand-in for SharpDX.Direct3D9 (Direct3D 9 is a device): a plain stand-in that lets the 3D code
// run without drawing. It reports one adapter with the primary screen's mode and no hardware capabilities.
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SharpDX.Direct3D9
{
    public class Direct3D : IDisposable
    {
        public Direct3D()
        {
            var screen = Screen.PrimaryScreen;
            var info = new AdapterInformation();
            info.CurrentDisplayMode = new DisplayMode
            {
                Width = screen != null ? screen.Bounds.Width : 0,
                Height = screen != null ? screen.Bounds.Height : 0,
                Format = Format.X8R8G8B8
            };
            Adapters = new List<AdapterInformation> { info };
        }

        public List<AdapterInformation> Adapters { get; private set; }

        public int AdapterCount { get { return Adapters.Count; } }

        public Capabilities GetDeviceCaps(int adapter, DeviceType deviceType)
        {
            return new Capabilities();
        }

        /// <summary>
        /// Without a device no depth format is checked, so only the default one is taken.
        /// </summary>
        public bool CheckDepthStencilMatch(int adapter, DeviceType deviceType, Format adapterFormat, Format renderTargetFormat, Format depthStencilFormat, out Result result)
        {
            result = Result.Fail;
            return false;
        }

        public bool CheckDepthStencilMatch(int adapter, DeviceType deviceType, Format adapterFormat, Format renderTargetFormat, Format depthStencilFormat)
        {
            Result result;
            return CheckDepthStencilMatch(adapter, deviceType, adapterFormat, renderTargetFormat, depthStencilFormat, out result);
        }

        public bool IsDisposed { get; private set; }

        public void Dispose()
        {
            IsDisposed = true;
        }
    }
}
