/*
 * Running mark for a Line3DObj: Create stores its two end points, and the base Draw turns the
 * single pair from GetLines into one coloured line.
 */
using BeaverDll.Common;
using BeaverDll.View3D.XModel;
using System;
using System.Collections.Generic;

namespace BeaverDll.View3D.XDevice
{
    /// <summary>
    /// Running line between the two points of a Line3DObj.
    /// </summary>
    public class RunningLine : RunningBaseObj
    {
        private VecXYZ mP1;
        private VecXYZ mP2;

        public RunningLine(D3DSolidDevice device) : base(device)
        {
        }

        /// <summary>
        /// Returns false for anything but a Line3DObj and leaves the mark unset; unlike the point
        /// marks it needs no mIdentPoint.
        /// </summary>
        public override bool Create(MBaseObj TObj)
        {
            Line3DObj line = TObj as Line3DObj;
            if (line == null)
                return false;
            mTreeID = line.mTreeID;
            mBoxTyp = line.mBoxTyp;
            mP1 = new VecXYZ(line.NewP1);
            mP2 = new VecXYZ(line.NewP2);
            return true;
        }

        protected override List<VecXYZ> GetLines()
        {
            return new List<VecXYZ> { mP1, mP2 };
        }
    }
}
