using BeaverDll.Common;
using System;
using System.Collections.Generic;

namespace BeaverDll.View3D.XDevice
{
    /// <summary>
    /// Cross of three axis lines through a point, mCrossLengthInPixel long; placed like the
    /// rectangle mark.
    /// </summary>
    public class RunningCrossObj : RunningRectangleObj
    {
        public RunningCrossObj(D3DSolidDevice device) : base(device)
        {
        }

        protected override List<VecXYZ> GetLines()
        {
            double d = PixelLength(mCrossLengthInPixel) * 0.5;
            return new List<VecXYZ>
            {
                mPoint + new VecXYZ(-d, 0, 0), mPoint + new VecXYZ(d, 0, 0),
                mPoint + new VecXYZ(0, -d, 0), mPoint + new VecXYZ(0, d, 0),
                mPoint + new VecXYZ(0, 0, -d), mPoint + new VecXYZ(0, 0, d)
            };
        }
    }
}
