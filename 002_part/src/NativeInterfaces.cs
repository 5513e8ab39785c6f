/*
 * COM-style contracts: IResourceScope lets an object hold an attached IDisposable, and the
 * chunk-reading, device-child and stream-opening interfaces build on it, while IHandleSink and
 * IComPointer expose attach and reference-count calls.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;

/// <summary>
/// The Guid is the COM ISequentialStream identifier, and ReadChunk and WriteChunk each take a raw
/// buffer and a byte count.
/// </summary>
[Guid("0c733a30-2a1c-11ce-ade5-00aa0044773d")]
[ur(typeof(aha))]
internal interface ICollectionView : IResourceScope, IDisposable {
    int ReadChunk(IntPtr buffer, int count);
    int WriteChunk(IntPtr buffer, int count);
}

[ur(typeof(iz))]
[Guid("dbf2e947-8e6c-4254-9eee-7738f71386c9")]
internal interface IDeviceChild : IResourceScope, IDisposable {
    new void Dispose();
}

internal interface IHandleSink {
    void Attach(lo handle);
    int Release();
}

public interface IResourceScope : IDisposable {
    IDisposable GetDisposable();
    void SetDisposable(IDisposable value);
}

[ur(typeof(od))]
internal interface IStreamProvider : IResourceScope, IDisposable {
    Stream OpenStream(ls kind, string name, Stream parent);
    void CloseStream(Stream stream);
}

/// <summary>
/// The Guid is that of IUnknown, the COM base interface.
/// </summary>
[Guid("00000000-0000-0000-C000-000000000046")]
internal interface IComPointer {
    vk QueryInterface(ref Guid id, out IntPtr result);
    int AddRef();
    int Release();
}
