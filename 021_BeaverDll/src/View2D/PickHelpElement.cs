/*
 * Records one pick hit (the 2D object, hit kind, distance and optional edge ray, point and plane)
 * and gathers hits in a list. Clone rebuilds through the constructor, so the same copying rules
 * apply to clones.
 */
using System.Collections;
using System.Collections.Generic;
using BeaverDll.Common;
namespace BeaverDll.View2D
{
    public  class PickHelpElement
    {
        public Obj2D mObj2DRef;
        public ePickResults mTyp;
        public EqRay mEdge = null;
        public VecXYZ mSounderPoint = null;
        public EqPlane mIP = null;
        public double mDis;

        public PickHelpElement(Obj2D obj2d,
        ePickResults typ,
        EqRay edge,
        VecXYZ sounder,
        EqPlane IP, double dis)
        {
            mObj2DRef = obj2d;
            mTyp = typ;
            // Only the optional geometry goes through Clone or the copy constructor. mObj2DRef is
            // kept as the caller's reference, and null arguments leave these fields null.
            if (edge != null) 
                mEdge = EqRay.Clone(edge);
            if (sounder != null)
                mSounderPoint = new VecXYZ(sounder);
            if (IP != null) 
                mIP = EqPlane.Clone(IP);
            mDis = dis;
        }

        public static PickHelpElement Clone(PickHelpElement e)
        {
            PickHelpElement rc =
             new PickHelpElement(
             e.mObj2DRef,
             e.mTyp,
             e.mEdge,
             e.mSounderPoint,
             e.mIP,
             e.mDis);
            return rc;
        }
    }

    public class PickHelpElementCollection : CollectionBase
    {
        public int Add(PickHelpElement e)
        {
            return this.List.Add(e);
        }

        /// <summary>
        /// CollectionBase throws ArgumentException when e is not in the list.
        /// </summary>
        public void Remove(PickHelpElement e)
        {
            this.List.Remove(e);
        }
    }
}
