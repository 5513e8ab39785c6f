/*
 * Draws a square around a picked point, mCrossLengthInPixel wide on screen, in the model XY plane;
 * RunningCrossObj derives from it and reuses its point and size.
 */
using BeaverDll.Common;
using BeaverDll.View3D.XModel;
using System;
using System.Collections.Generic;

namespace BeaverDll.View3D.XDevice
{
    /// <summary>
    /// Square outline of mCrossLengthInPixel around a point, in the XY plane.
    /// </summary>
    public class RunningRectangleObj : RunningBaseObj
    {
        public int mCrossLengthInPixel = 12;
        /// <summary>
        /// Protected so that the derived cross mark draws through the same point.
        /// </summary>
        protected VecXYZ mPoint;

        public RunningRectangleObj(D3DSolidDevice device) : base(device)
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
            // Half the side in model units; with the default of 12 pixels each corner sits 6
            // pixels' worth from mPoint along X and Y.
            double d = PixelLength(mCrossLengthInPixel) * 0.5;
            VecXYZ a = mPoint + new VecXYZ(-d, -d, 0), b = mPoint + new VecXYZ(d, -d, 0);
            VecXYZ c = mPoint + new VecXYZ(d, d, 0), e = mPoint + new VecXYZ(-d, d, 0);
            return new List<VecXYZ> { a, b, b, c, c, e, e, a };
        }
    }
}
