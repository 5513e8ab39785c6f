using BeaverDll.Common;
using SharpDX;
using SharpDX.Direct3D9;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace BeaverDll.View3D.XDevice
{
    /// <summary>
    /// Base of the running (cursor) marks. Their size is given in pixels, so the lines are built
    /// anew at every draw from the current view, in the colour of the box material.
    /// </summary>
    public abstract class RunningBaseObj : BaseObj
    {
        private VertexBuffer mVertexBuffer = null;

        protected RunningBaseObj(D3DSolidDevice device) : base(device)
        {
        }

        ~RunningBaseObj()
        {
            Dispose();
        }

        public override void Dispose()
        {
            if (mVertexBuffer != null) { mVertexBuffer.Dispose(); mVertexBuffer = null; }
        }

        /// <summary>
        /// The lines of the mark as pairs of points.
        /// </summary>
        protected abstract List<VecXYZ> GetLines();

        /// <summary>
        /// Model length of the given number of pixels in the current view.
        /// </summary>
        protected double PixelLength(int pixel)
        {
            return mParentDevice.GetRadiusFromPixel(pixel);
        }

        protected virtual int GetArgb()
        {
            if (mMaterialItem >= 0 && mMaterialItem < mParentDevice.mMatBox.Count)
            {
                SharpDX.Mathematics.Interop.RawColor4 c = mParentDevice.mMatBox[mMaterialItem].mMaterial.Ambient;
                return System.Drawing.Color.FromArgb((int)(Math.Min(1f, c.R) * 255), (int)(Math.Min(1f, c.G) * 255), (int)(Math.Min(1f, c.B) * 255)).ToArgb();
            }
            return System.Drawing.Color.Red.ToArgb();
        }

        public override void Draw(int MatItem)
        {
            List<VecXYZ> lines = GetLines();
            if (lines == null || lines.Count < 2)
                return;
            int cnt = lines.Count / 2;
            Dispose();
            mVertexBuffer = new VertexBuffer(mParentDevice.device, cnt * 32, Usage.WriteOnly, PositionColored.Format, Pool.Managed);
            DataStream ds = mVertexBuffer.Lock(0, cnt * 32, LockFlags.None);
            PositionColored[] opV = new PositionColored[cnt * 2];
            int argb = GetArgb();
            for (int i = 0; i < cnt * 2; i++)
            {
                opV[i].X = lines[i].fX; opV[i].Y = lines[i].fY; opV[i].Z = lines[i].fZ; opV[i].C = argb;
            }
            ds.WriteRange(opV, 0, cnt * 2);
            mVertexBuffer.Unlock();
            ds.Close();
            mParentDevice.device.SetRenderState(RenderState.Lighting, false);
            mParentDevice.device.VertexFormat = PositionColored.Format;
            mParentDevice.device.SetStreamSource(0, mVertexBuffer, 0, 16);
            mParentDevice.device.DrawPrimitives(PrimitiveType.LineList, 0, cnt);
            mParentDevice.device.SetRenderState(RenderState.Lighting, true);
        }

        /// <summary>
        /// A unit vector at right angles to v.
        /// </summary>
        protected static VecXYZ Perpendicular(VecXYZ v)
        {
            VecXYZ p = VecXYZ.Cross(v, new VecXYZ(0, 0, 1));
            if (p.Length() < 1e-9)
                p = VecXYZ.Cross(v, new VecXYZ(1, 0, 0));
            return VecXYZ.Normalize(p.X, p.Y, p.Z);
        }
    }
}
