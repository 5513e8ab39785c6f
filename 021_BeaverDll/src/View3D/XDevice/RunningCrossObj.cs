using BeaverDll.Common;
using BeaverDll.View3D.XModel;
using System;
using System.Collections.Generic;

namespace BeaverDll.View3D.XDevice
{
    /// <summary>
    /// Cross of three axis lines through a point, mCrossLengthInPixel long.
    /// </summary>
    public class RunningCrossObj : RunningBaseObj
    {
        public int mCrossLengthInPixel = 12;
        private VecXYZ mPoint;

        public RunningCrossObj(D3DSolidDevice device) : base(device)
        {
        }

        public override bool Create(MBaseObj TObj)
        {
            if (TObj == null || TObj.mIdentPoint == null)
                return false;
            mTreeID = TObj.mTreeID;
            mBoxTyp = TObj.mBoxTyp;
            mPoint = new VecXYZ(TObj.mIdentPoint.P);
            return true;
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
