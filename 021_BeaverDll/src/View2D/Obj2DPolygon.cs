/*
 * Closed outline stored as its own array of VecXY and drawn in one call through Device2D.DrawPoly.
 * Transforming it maps every point through a Matrix43 into a new Obj2DPolygon that takes the base
 * data and the given partial graphics. It reports its type as eObj2DTypes.line.
 */
using System.Windows.Forms;
using BeaverDll.Common;
using MCppLink;
using BeaverDll;
namespace BeaverDll.View2D
{
    public class Obj2DPolygon : Obj2D
    {
        VecXY[] mPoints;
        public Obj2DPolygon(VecXY[] PolyPoints)
        {
            // Each input point is wrapped in a new VecXY, so the stored array is not the caller's
            // array.
            mPoints = new VecXY[PolyPoints.Length];
            for (int i = 0; i < PolyPoints.Length; i++)
            {
                VecXY p = new VecXY(PolyPoints[i]);
                mPoints[i] = p;
            }
        }

        public override eObj2DTypes typ => eObj2DTypes.line;
        public override void Draw(Device2D dev)
        {
            // With fewer than two points, for example an empty or single-point polygon, nothing is
            // drawn.
            if (mPoints.Length < 2)
                return;
            dev.DrawPoly(mPoints);
        }
        
        public override Obj2D TransCoordinates(Matrix43 matrix, D2DPartialGraphics partial)
        {
            VecXY[] points = new VecXY[mPoints.Length];
            for (int i = 0; i < mPoints.Length; i++)
            {
                points[i] = new VecXY(matrix.MultPoint(mPoints[i]));
            }
            Obj2DPolygon clip = new Obj2DPolygon(points);
            // CopyBaseData comes before the partial reference is set, so the given partial
            // graphics wins over anything copied.
            clip.CopyBaseData(this);
            clip.mPartialRef = partial;
            return clip;
        }
    }
}
