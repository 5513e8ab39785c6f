// Stand-in for SharpDX.Direct3D9 (Direct3D 9 is a device): a plain stand-in that lets the 3D code
// run without drawing. The device keeps the states, transforms, lights and
// resources it is given, so what the code reads back is what it set; every draw call is a no-op.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SharpDX.Mathematics.Interop;

namespace SharpDX.Direct3D9
{
    public class Device : IDisposable
    {
        private readonly Dictionary<RenderState, int> mRenderStates = new Dictionary<RenderState, int>();
        private readonly Dictionary<long, int> mSamplerStates = new Dictionary<long, int>();
        private readonly Dictionary<TransformState, RawMatrix> mTransforms = new Dictionary<TransformState, RawMatrix>();
        private readonly Dictionary<int, Light> mLights = new Dictionary<int, Light>();
        private readonly Dictionary<int, BaseTexture> mTextures = new Dictionary<int, BaseTexture>();

        /// <summary>
        /// A zero back-buffer size takes the window's client size, as a windowed device does, and
        /// is written back into the parameters.
        /// </summary>
        public Device(Direct3D direct3D, int adapter, DeviceType deviceType, IntPtr controlHandle, CreateFlags createFlags, params PresentParameters[] presentParameters)
        {
            Direct3D = direct3D;
            PresentParameters p = presentParameters != null && presentParameters.Length > 0 ? presentParameters[0] : new PresentParameters();
            Control control = controlHandle != IntPtr.Zero ? Control.FromHandle(controlHandle) : null;
            if (p.BackBufferWidth <= 0) p.BackBufferWidth = control != null ? control.ClientSize.Width : 1;
            if (p.BackBufferHeight <= 0) p.BackBufferHeight = control != null ? control.ClientSize.Height : 1;
            Viewport = new Viewport { Width = p.BackBufferWidth, Height = p.BackBufferHeight, MaxDepth = 1f };
            Capabilities = direct3D != null ? direct3D.GetDeviceCaps(adapter, deviceType) : new Capabilities();
            var identity = new RawMatrix { M11 = 1f, M22 = 1f, M33 = 1f, M44 = 1f };
            mTransforms[TransformState.World] = identity;
            mTransforms[TransformState.View] = identity;
            mTransforms[TransformState.Projection] = identity;
        }

        public Direct3D Direct3D { get; private set; }
        public Viewport Viewport { get; set; }
        public Capabilities Capabilities { get; private set; }
        public VertexFormat VertexFormat { get; set; }
        public IndexBuffer Indices { get; set; }
        public Material Material { get; set; }
        public bool IsDisposed { get; private set; }

        public void SetRenderState(RenderState state, bool value) { mRenderStates[state] = value ? 1 : 0; }
        public void SetRenderState(RenderState state, int value) { mRenderStates[state] = value; }
        public void SetRenderState(RenderState state, float value) { mRenderStates[state] = BitConverter.ToInt32(BitConverter.GetBytes(value), 0); }
        public void SetRenderState<T>(RenderState state, T value) where T : struct, IConvertible { mRenderStates[state] = value.ToInt32(null); }

        public int GetRenderState(RenderState state)
        {
            int value;
            // A state never set reads as 0 here, while a real device starts some states at
            // non-zero values, lighting on among them.
            return mRenderStates.TryGetValue(state, out value) ? value : 0;
        }

        public T GetRenderState<T>(RenderState state) where T : struct, IConvertible
        {
            return (T)Enum.ToObject(typeof(T), GetRenderState(state));
        }

        public void SetSamplerState(int sampler, SamplerState type, int value) { mSamplerStates[((long)sampler << 32) | (long)type] = value; }
        public void SetSamplerState(int sampler, SamplerState type, TextureFilter value) { SetSamplerState(sampler, type, (int)value); }

        public int GetSamplerState(int sampler, SamplerState type)
        {
            int value;
            return mSamplerStates.TryGetValue(((long)sampler << 32) | (long)type, out value) ? value : 0;
        }

        public void SetTransform(TransformState state, RawMatrix matrix) { mTransforms[state] = matrix; }
        public void SetTransform(TransformState state, ref RawMatrix matrix) { mTransforms[state] = matrix; }

        public RawMatrix GetTransform(TransformState state)
        {
            RawMatrix m;
            // Transforms other than world, view and projection read as all zeros until set, while
            // a real device starts them as identity.
            return mTransforms.TryGetValue(state, out m) ? m : new RawMatrix();
        }

        public void SetLight(int index, ref Light light) { mLights[index] = light; }

        public Light GetLight(int index)
        {
            Light light;
            return mLights.TryGetValue(index, out light) ? light : new Light();
        }

        /// <summary>
        /// Ignored here; a real device switches the light at this index on or off.
        /// </summary>
        public void EnableLight(int index, bool enable) { }

        public void SetTexture(int sampler, BaseTexture texture) { mTextures[sampler] = texture; }

        public BaseTexture GetTexture(int sampler)
        {
            BaseTexture texture;
            return mTextures.TryGetValue(sampler, out texture) ? texture : null;
        }

        public void SetStreamSource(int stream, VertexBuffer streamData, int offsetInBytes, int stride) { }
        public void DrawPrimitives(PrimitiveType primitiveType, int startVertex, int primitiveCount) { }
        public void DrawIndexedPrimitive(PrimitiveType primitiveType, int baseVertexIndex, int minimumVertexIndex, int numVertices, int startIndex, int primCount) { }
        public void Clear(ClearFlags clearFlags, RawColorBGRA color, float zdepth, int stencil) { }
        public void BeginScene() { }
        public void EndScene() { }
        public void Present() { }
        public void EvictManagedResources() { }
        public void SetCursorPosition(int x, int y, bool immediateUpdate) { }

        /// <summary>
        /// A blank surface of the viewport's size.
        /// </summary>
        public Surface GetBackBuffer(int swapChain, int backBuffer)
        {
            // A new blank surface on each call, not a back buffer holding what was drawn.
            return new Surface(this, Viewport.Width, Viewport.Height);
        }

        public void Dispose()
        {
            IsDisposed = true;
        }
    }
}
