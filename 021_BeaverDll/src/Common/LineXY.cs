/*
 * Models a 2D segment by two endpoints plus a direction vector, and offers perpendicular
 * offsetting, a unit normal, a direction comparison and projection of a point onto the line. The
 * offset and the normal both use the right-hand normal (Δy, -Δx)/length, so a line moved by a
 * positive distance lies on the side GetVerticalDir points to. Degenerate segments shorter than
 * 1e-6 yield null from those two methods.
 */
using System;

namespace BeaverDll.Common
{
    [Serializable]
    public class LineXY
    {
        public LineXY()
        {
            mP1 = new VecXY();
            mP2 = new VecXY();
            Dir = new VecXY();
        }

        public LineXY(VecXY p1, VecXY p2)
        {
            mP1 = new VecXY(p1);
            mP2 = new VecXY(p2);
            // Dir is the unnormalized p2 - p1 and is set only in constructors, so later writes to
            // mP1 or mP2 leave it stale.
            Dir = p2 - p1;
        }

        public LineXY(VecXYZ p1, VecXYZ p2)
        {
            mP1 = new VecXY(p1);
            mP2 = new VecXY(p2);
            Dir = mP2 - mP1;
        }

        public LineXY(double x1, double y1, double x2, double y2)
        {
            mP1 = new VecXY(x1, y1);
            mP2 = new VecXY(x2, y2);
            Dir = new VecXY(x2 - x1, y2 - y1);
        }

        public LineXY(LineXY line)
        {
            mP1 = new VecXY(line.mP1);
            mP2 = new VecXY(line.mP2);
            Dir = line.mP2 - line.mP1;
        }

        public static LineXY LineMoveParallel(LineXY baseLine, double distance)
        {
            return LineMoveParallel(baseLine.mP1, baseLine.mP2, distance);
        }

        /// <summary>
        /// For p1=(0,0), p2=(1,0) and distance 2, the offset is (0,-2), giving (0,-2)-(2,-2):
        /// positive distances shift right of p1→p2.
        /// </summary>
        public static LineXY LineMoveParallel(VecXY p1, VecXY p2, double distance)
        {
            double dy = p2.X - p1.X;
            double dx = p2.Y - p1.Y;

            double length = Math.Sqrt(dy * dy + dx * dx);
            if (length < 1.0e-6)
            {
                return null;
            }

            double nx = dx / length;
            double ny = dy / length;

            double moveX = distance * nx;
            double moveY = distance * -ny;

            return new LineXY(p1.X + moveX, p1.Y + moveY, p2.X + moveX, p2.Y + moveY);
        }

        public VecXY GetVerticalDir()
        {
            double dy = mP2.X - mP1.X;
            double dx = mP2.Y - mP1.Y;

            double length = Math.Sqrt(dy * dy + dx * dx);
            if (length < 1.0e-6)
            {
                return null;
            }

            double ny = dx / length;
            double nx = dy / length;
            return new VecXY(ny, -nx);
        }

        public static VecXY InterSectionTwoRays(LineXY r1, LineXY r2)
        {
            return VecXY.Intersection_Line_Line(r1.mP1, r1.mP2, r2.mP1, r2.mP2);
        }


        public bool SameDirection(VecXY LineP1, VecXY LineP2)
        {
            VecXY dir1 = VecXY.Normalize(mP2 - mP1);
            VecXY dir2 = VecXY.Normalize(LineP2 - LineP1);
            // Only matching orientation counts; a reversed copy of the same line gives false.
            if ((dir2 - dir1).Length() < 0.0001)
            {
                return true;
            }
            return false;
        }

        public bool SameDirection(LineXY line)
        {
            return SameDirection(line.mP1, line.mP2);
        }

        /// <summary>
        /// Returns the signed distance of P's projection from mP1 along the line, e.g. line
        /// (0,0)-(2,0) and P=(3,5) give 3, or 1e16 when the direction cannot be normalized.
        /// </summary>
        public static double GetLambdaSounder(LineXY line, VecXY P)
        {
            VecXY unitDir = VecXY.Normalize(line.mP2 - line.mP1);
    
            if (VecXY.Dot(unitDir, unitDir) < 1e-6)
            {
                return 1e+16;
            }

            return VecXY.Dot(unitDir, P - line.mP1);
        }

        public VecXY mP1;
        public VecXY mP2;
        public VecXY Dir;
    }
}
