/*
 * Private P/Invoke entry points into d3d11.dll that create a Direct3D 11 device, either directly
 * or layered over a Direct3D 12 device, and return an HRESULT as int, which is negative on
 * failure.
 */
using System.Runtime.InteropServices;

internal static class NativeMethods {

    [DllImport("d3d11.dll", EntryPoint = "D3D11CreateDevice", CallingConvention = CallingConvention.StdCall)]
    private static extern unsafe int CreateDevice(void* adapter, int driverType, void* software, int flags, void* featureLevels, int featureLevelCount, int sdkVersion, void* device, void* featureLevel, void* immediateContext);

    /// <summary>
    /// The output order differs from CreateDevice: here the immediate context comes before the
    /// chosen feature level.
    /// </summary>
    [DllImport("d3d11.dll", EntryPoint = "D3D11On12CreateDevice", CallingConvention = CallingConvention.StdCall)]
    private static extern unsafe int CreateDevice11On12(void* device, int flags, void* featureLevels, int featureLevelCount, void* commandQueues, int commandQueueCount, int nodeMask, void* d3d11Device, void* immediateContext, void* featureLevel);
}
