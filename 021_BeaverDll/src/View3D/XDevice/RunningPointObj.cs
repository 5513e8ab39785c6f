/*
 * Marks a picked point with a small square and its two diagonals that keep a fixed screen size:
 * Create takes the point from mIdentPoint, and GetLines rebuilds the shape from the current pixel
 * scale at each draw.
 */
using BeaverDll.Common;
using BeaverDll.View3D.XModel;
using System;
using System.Collections.Generic;

namespace BeaverDll.View3D.XDevice
{
    /// <summary>
    /// Dot of mSizeInPixel at a point, drawn as a small square with its diagonals.
    /// </summary>
    public class RunningPointObj : RunningBaseObj
    {
        public int mSizeInPixel = 4;
        private VecXYZ mPoint;

        public RunningPointObj(D3DSolidDevice device) : base(device)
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
            double d = PixelLength(mSizeInPixel) * 0.5;
            VecXYZ a = mPoint + new VecXYZ(-d, -d, 0), b = mPoint + new VecXYZ(d, -d, 0);
            VecXYZ c = mPoint + new VecXYZ(d, d, 0), e = mPoint + new VecXYZ(-d, d, 0);
            // Six pairs give six lines: the sides a-b, b-c, c-e and e-a, then the diagonals a-c
            // and b-e.
            return new List<VecXYZ> { a, b, b, c, c, e, e, a, a, c, b, e };
        }
    }
}
