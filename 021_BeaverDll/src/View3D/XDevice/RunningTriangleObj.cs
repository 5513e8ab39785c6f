/*
 * Outlines a TriangleObj as a running mark: Create takes the first corner from mIdentPoint and the
 * other two from mPoint2 and mPoint3, and GetLines closes the loop.
 */
using BeaverDll.Common;
using BeaverDll.View3D.XModel;
using System;
using System.Collections.Generic;

namespace BeaverDll.View3D.XDevice
{
    /// <summary>
    /// Outline of the running triangle of a TriangleObj.
    /// </summary>
    public class RunningTriangleObj : RunningBaseObj
    {
        private VecXYZ mP1;
        private VecXYZ mP2;
        private VecXYZ mP3;

        public RunningTriangleObj(D3DSolidDevice device) : base(device)
        {
        }

        public override bool Create(MBaseObj TObj)
        {
            TriangleObj tri = TObj as TriangleObj;
            // The first corner comes from mIdentPoint, so a null one fails Create.
            if (tri == null || tri.mIdentPoint == null)
                return false;
            mTreeID = tri.mTreeID;
            mBoxTyp = tri.mBoxTyp;
            mP1 = new VecXYZ(tri.mIdentPoint.P);
            mP2 = new VecXYZ(tri.mPoint2);
            mP3 = new VecXYZ(tri.mPoint3);
            return true;
        }

        protected override List<VecXYZ> GetLines()
        {
            // Three pairs, one per edge, the last ending back at mP1, so the base Draw renders
            // three separate lines.
            return new List<VecXYZ> { mP1, mP2, mP2, mP3, mP3, mP1 };
        }
    }
}
