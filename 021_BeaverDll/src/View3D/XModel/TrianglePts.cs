/*
 * Holds three triangle corners together with their Triangle, copied from VertexW coordinates or
 * taken as given VecXYZ points.
 */
namespace BeaverDll.View3D.XModel
{
	using BeaverDll.Common;
	using MCppLink;

	internal struct TrianglePts
	{
		internal VecXYZ mP1;
		internal VecXYZ mP2;
		internal VecXYZ mP3;
        internal Triangle mT;


        internal TrianglePts(VertexW p1, VertexW p2, VertexW p3, Triangle t)
		{
			mP1 = new VecXYZ(p1.GetX(), p1.GetY(), p1.GetZ());
			mP2 = new VecXYZ(p2.GetX(), p2.GetY(), p2.GetZ());
			mP3 = new VecXYZ(p3.GetX(), p3.GetY(), p3.GetZ());
            mT = t;
		}

		internal TrianglePts(VecXYZ p1, VecXYZ p2, VecXYZ p3, Triangle t)
		{
			mP1 = p1;
			mP2 = p2;
			mP3 = p3;
            mT = t;
		}

        internal bool IsPointInTriangle(VecXYZ pt)
        {

            // Matches only corners: true if pt is within 1e-4 of any of the three, so a point
            // inside the face but away from them gives false.
            if (mP1.GetDistanceTo(pt) < 1e-4)
                return true;

            if (mP2.GetDistanceTo(pt) < 1e-4)
                return true;

            if (mP3.GetDistanceTo(pt) < 1e-4)
                return true;

            return false;
        }
	}
}
