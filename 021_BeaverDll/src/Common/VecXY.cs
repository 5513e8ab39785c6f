/*
 * Represents a mutable 2D point or vector with double X and Y, adds arithmetic operators, and
 * gathers static plane-geometry helpers. The helpers cover projection of a point onto a line,
 * point-on-segment tests, line, segment, circle and rectangle intersections, circumcircle centre
 * and radius, direction angle and polygon width. They turn point pairs into direction vectors,
 * often unit ones via Normalize, then combine Dot and cross-product expressions. Many of them
 * return null, an empty array, a sentinel value or false for degenerate input instead of throwing.
 * Constructors and overloads that take VecXYZ or MCppLink points read only X and Y.
 * VecXYCollection stores VecXY objects in a CollectionBase list and can reorder them by distance
 * from a start point.
 */
using System;
using System.Collections.Generic;

using BeaverDll.Common;

namespace BeaverDll.Common
{
    /// <summary>
    /// Fields are public and writable, so a helper can change a VecXY handed to it, as
    /// LineMoveParallel does with its outputs. Min and Max hand back one of their argument objects
    /// rather than a copy.
    /// </summary>
    [Serializable]
    public class VecXY
    {
        public Double X;
        public Double Y;

        #region Constructors
        public VecXY()                          { this.X = this.Y = 0; }
        public VecXY(Double x, Double y)        { this.X = x; this.Y = y; }
        /// <summary>
        /// Float inputs are widened to double, so any float rounding already in x and y carries
        /// over.
        /// </summary>
        public VecXY(float x, float y) { this.X = x; this.Y = y; }
        public VecXY(VecXY v)                   { this.X = v.X; this.Y = v.Y; }
        /// <summary>
        /// The Z of the VecXYZ is dropped.
        /// </summary>
        public VecXY(VecXYZ v)                  { this.X = v.X; this.Y = v.Y; }
        /// <summary>
        /// Builds the unit direction from P1 to P2. The PolyPointW pair constructor instead keeps
        /// the raw difference. Two equal points give (0,0), and the error is logged.
        /// </summary>
        public VecXY(VecXY P1, VecXY P2)
        {
            Double vx = P2.X - P1.X;
            Double vy = P2.Y - P1.Y;
            // Example: P1 (1,1) and P2 (4,5) give vx 3, vy 4, d 5 and the unit vector (0.6, 0.8).
            Double d = Math.Sqrt(vx * vx + vy * vy);
            try
            {
                // Throwing into its own catch sends the zero-length case to Globals.AddError. X
                // and Y then keep their default 0, because neither assignment ran.
                if (d == 0) throw new DivideByZeroException();
                this.X = vx / d;
                this.Y = vy / d;
            }
            catch(Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        public VecXY(MCppLink.PolyPointW point)
        {
            this.X = point.X;
            this.Y = point.Y;
        }

        public VecXY(MCppLink.XYZW point)
        {
            this.X = point.GetX();
            this.Y = point.GetY();
        }

        public VecXY(MCppLink.Matrix43W M, bool bDirY)
        {
            // The entries from Get11 and Get12 are rearranged: with bDirY the result is (−m12,
            // m11), otherwise (−m11, m12). For example, m11 0 and m12 1 give (−1, 0) or (0, 1). No
            // normalizing is applied.
            if (bDirY)
            {
                this.X = -M.Get12();
                this.Y = M.Get11();
                return;
            }

            this.X = -M.Get11();
            this.Y = M.Get12();
        }

        public VecXY(MCppLink.PolyPointW P1, MCppLink.PolyPointW P2)
        {
            // Nothing is divided here, so equal points simply give (0,0) without logging.
            this.X = P2.X - P1.X;
            this.Y = P2.Y - P1.Y;
        }


        #endregion Constructors

        public float fX
        {
            get { return doubleObj.ValueToFloat(X); }
        }

        public float fY
        {
            get { return doubleObj.ValueToFloat(Y); }
        }


        public static void Exchange(ref VecXY a, ref VecXY b)
        {
            // a's object is copied before the swap, so afterwards b holds a new copy of a's old
            // values, not that object itself. Any other reference to the old object is not swapped
            // along with it.
            VecXY temp = new VecXY(a);
            a = b;
            b = temp;
        }

        public static VecXY Subtract(VecXY v1, VecXY v2)
        {
            return new VecXY(v1.X - v2.X, v1.Y - v2.Y);
        }

        public static VecXY Add(VecXY v1, VecXY v2)
        {
            return new VecXY(v1.X + v2.X, v1.Y + v2.Y);
        }

        /// <summary>
        /// 투영점 계산
        /// 선분 P1-P2에 Point를 투영한 점을 계산한다.
        /// P1과 P2가 같은 경우도 처리되어 P1을 반환한다.
        /// </summary>
        /// <param name="Point">투영할 점</param>
        /// <param name="LinePoint1">선분의 첫 번째 끝점</param>
        /// <param name="LinePoint2">선분의 두 번째 끝점</param>
        /// <returns>선 위의 투영된 점</returns>
        public static VecXY SounderPoint(VecXYZ Point, VecXY LinePoint1, VecXY LinePoint2)
        {
            // The Z of Point is ignored, and the projection is done in the XY plane.
            return SounderPoint(new VecXY(Point.X, Point.Y), LinePoint1, LinePoint2);
        }

        public static VecXY SounderPoint(VecXY Point, VecXY LinePoint1, VecXY LinePoint2)
        {
            double nx, ny, u;
            // With n = P2 − P1, the foot is P1 + u·n where u = ((Point − P1)·n)/(n·n). u is not
            // clamped, so the result can lie on the extension beyond either endpoint. Example:
            // Point (2,3) onto (0,0)-(4,0) gives dp 8, dq 16, u 0.5 and the result (2,0).
            nx = LinePoint2.X - LinePoint1.X;
            ny = LinePoint2.Y - LinePoint1.Y;

            double dp = nx * (Point.X - LinePoint1.X) + ny * (Point.Y - LinePoint1.Y);
            double dq = nx * nx + ny * ny;

            // A squared length of 1e-12 or less, meaning a line shorter than 1e-6, is treated as a
            // single point. This avoids dividing by a near-zero dq.
            if (dq > 1e-12)
            {
                u = dp / dq;

                return new VecXY(LinePoint1.X + u * nx, LinePoint1.Y + u * ny);
            }
            else
            {
                return new VecXY(LinePoint1.X, LinePoint1.Y);
            }
        }

        /// <summary>
        /// 투영점 계산
        /// 선분 P1-P2에 Point를 투영한 점을 계산한다.
        /// 점이 선분위에 있으면 true 반환
        /// </summary>
        /// <param name="Point">투영할 점</param>
        /// <param name="LinePoint1">선분의 첫 번째 끝점</param>
        /// <param name="LinePoint2">선분의 두 번째 끝점</param>
        /// <param name="dTol">선분고 떨어진 오차 허용</param>
        /// <returns>선 위의 투영된 점</returns>

        public static VecXY SounderPoint(VecXY Point, 
            VecXY LinePoint1, VecXY LinePoint2, 
            double dTol, ref bool isPointOnLine, ref double dAbst)
        {
            // Both outputs are reset first, so a caller can reuse the same variables across calls
            // without carrying stale values.
            isPointOnLine = false;
            dAbst = 0.0;

            double nx, ny, u;
            nx = LinePoint2.X - LinePoint1.X;
            ny = LinePoint2.Y - LinePoint1.Y;

            double dp = nx * (Point.X - LinePoint1.X) + ny * (Point.Y - LinePoint1.Y);
            double dq = nx * nx + ny * ny;

            if (dq > 1e-12)
            {
                u = dp / dq;
                double px = LinePoint1.X + u * nx;
                double py = LinePoint1.Y + u * ny;
                VecXY retPt = new VecXY(px, py);


                double dx = px - Point.X;
                double dy = py - Point.Y;
                 
                dAbst = Math.Sqrt(dx * dx + dy * dy);
                // dTol bounds u, which is a fraction of the line length, not a distance.
                // isPointOnLine reflects only this range and not dAbst, so callers check the
                // distance separately. Example: Point (5,1) on (0,0)-(4,0) with dTol 0.5 gives u
                // 1.25, inside (−0.5, 1.5), so true, with dAbst 1.
                if (u > -dTol && u < 1 + dTol)
                {
                    isPointOnLine = true;
                }
                return retPt;
            }

            // For a degenerate line dAbst stays 0 and isPointOnLine stays false. A caller that
            // tests only dAbst < tol therefore sees the point as lying on the line.
            return new VecXY(new VecXY(LinePoint1.X, LinePoint1.Y));
         
        }


        /// <summary>
        /// Treats two segments as overlapping when they lie on a common line within dTol and share
        /// some extent. P3 and P4 must both be within dTol of line P1-P2, and at least one of them
        /// must project inside P1-P2, widened by dTol in parameter units. Otherwise the same test
        /// runs with the roles swapped. Example: (0,0)-(10,0) against (5,0.01)-(15,0.01) with dTol
        /// 0.1 passes in the first block, since P3 projects at u 0.5.
        /// </summary>
        public static bool OverlapingTwoLines(VecXY P1, VecXY P2, VecXY P3, VecXY P4, double dTol)
        {
            bool p1_on = false;
            bool p2_on = false;
            double d12 = 0;


            // d12 receives each distance in turn, and the second call overwrites it only after the
            // first result has been tested.
            VecXY p34 = SounderPoint(P3, P1, P2, dTol, ref p1_on, ref d12);
            if (d12 < dTol)
            {
                VecXY p12 = SounderPoint(P4, P1, P2, dTol, ref p2_on, ref d12);
                if (d12 < dTol)
                {
                    if (p1_on || p2_on)
                    {
                        return true;
                    }
                }

            }

            // The swapped test catches a short P1-P2 lying inside a longer P3-P4, where neither P3
            // nor P4 projects onto P1-P2. Example: (4,0)-(6,0) inside (0,0)-(10,0) fails the first
            // block, but P1 projects at u 0.4 here.
            p34 = SounderPoint(P1, P3, P4, dTol, ref p1_on, ref d12);
            if (d12 < dTol)
            {
                VecXY p12 = SounderPoint(P2, P3, P4, dTol, ref p2_on, ref d12);
                if (d12 < dTol)
                {
                    if (p1_on || p2_on)
                    {
                        return true;
                    }
                }
            }


            return false;
        }

        /// <summary>
        /// 박스안의 점 검사
        /// </summary>
        /// <param name="Point">조사할 점</param>
        /// <param name="BoxPoint1">박스의 한 코너</param>
        /// <param name="BoxPoint2">코너1의 대각선 점</param>
        /// <param name="dTol">박스사이즈보다 크면 false</param>
        public static bool IsPointInBox(VecXY Point, VecXY BoxPoint1, VecXY BoxPoint2, double dTol)
        {

            // The box is axis-aligned, built from two opposite corners in either order, and grown
            // by dTol on every side. Points exactly on the grown boundary count as inside, and a
            // negative dTol shrinks the box.
            if (Point.X< Math.Min(BoxPoint1.X, BoxPoint2.X)-dTol)
            {
                return false;
            }
            if (Point.Y< Math.Min(BoxPoint1.Y, BoxPoint2.Y)-dTol)
            {
                return false;
            }
            if (Point.X> Math.Max(BoxPoint1.X, BoxPoint2.X)+dTol)
            {
                return false;
            }
            if (Point.Y> Math.Max(BoxPoint1.Y, BoxPoint2.Y)+dTol)
            {
                return false;
            }
            return true;
        }

       /// <summary>
       /// 점이 선분위에 있는지 검사한다.
       /// </summary>
        public static bool IsPointOnLine(VecXY Point, VecXY LinePoint1, VecXY LinePoint2, double dTol)
        {
            // The box test rejects points beyond the segment's ends, up to dTol. The unclamped
            // projection below would otherwise accept them on the extended line.
            if (!IsPointInBox(Point, LinePoint1, LinePoint2, dTol))
            {
                return false;
            }
            VecXY PointF =SounderPoint(Point, LinePoint1, LinePoint2);
            if (PointF != null)
            {
                VecXY vecLen = VecXY.Subtract(PointF, Point);
                // The final test is the perpendicular distance from Point to its foot on the line.
                if (vecLen.Length() < dTol)
                {
                    return true;
                }
            }


            
            return false;
        }



        public static Double Cross(VecXY v1, VecXY v2)
        {
            // Returns the z-component of the 3D cross product. It is positive when v2 turns
            // counterclockwise from v1, e.g. (1,0) and (0,1) give 1, and zero when the vectors are
            // parallel.
            return v1.X * v2.Y - v1.Y * v2.X;
        }

        /// <summary>
        /// 좌표변환
        /// </summary>
        /// <param name="mat">변환행렬</param>
        /// <returns>계산결과</returns>
        public VecXY TransformCoordinate(Matrix32 mat)
        {
            return mat.MultPoint(this);
        }

        public Double Length()
        {
            return Math.Sqrt(X * X + Y * Y);
        }


        public override string ToString()
        {
            return "X " + X.ToString() + " Y " + Y.ToString();
        }


        #region Operator overloads

        public static VecXY operator -(VecXY a, VecXY b)
        {
            return new VecXY(a.X - b.X, a.Y - b.Y);
        }

        public static VecXY operator +(VecXY a, VecXY b)
        {
            return new VecXY(a.X + b.X, a.Y + b.Y);
        }

        public static VecXY operator *(VecXY a, Double d)
        {
            return new VecXY(a.X * d, a.Y * d);
        }

        public static VecXY operator /(VecXY a, Double d)
        {
            // Division by zero follows double rules and yields infinities or NaN rather than an
            // exception.
            return new VecXY(a.X / d, a.Y / d);
        }

        public static VecXY operator -(VecXY a, VecXYZ b)
        {
            // The mixed overloads ignore the Z of the VecXYZ operand.
            return new VecXY(a.X - b.X, a.Y - b.Y);
        }

        public static VecXY operator +(VecXY a, VecXYZ b)
        {
            return new VecXY(a.X + b.X, a.Y + b.Y);
        }

        #endregion Operator overloads


        public Double GetDistanceTo(VecXY p2)
        {
            Double dx = this.X - p2.X;
            Double dy = this.Y - p2.Y;
            return Math.Sqrt(dx * dx + dy * dy);
        }

        /// <summary>
        /// Distance is measured in XY only, and p2's Z is ignored.
        /// </summary>
        public Double GetDistanceTo(VecXYZ p2)
        {
            Double dx = this.X - p2.X;
            Double dy = this.Y - p2.Y;
            return Math.Sqrt(dx * dx + dy * dy);
        }

        /// <summary>
        /// 선분의 간격을 distance만큼 띄워 복사
        /// 두 선분사이의 거리가 distance 인것들 찾기에 좋다
        /// </summary>
        public static bool LineMoveParallel(VecXY baseP1, VecXY baseP2, double distance,
                    ref VecXY movedP1, ref VecXY movedP2)
        {
            double lineDirX, lineDirY, normDirx, normDiry, normVecX, normVecY;

            // The offset is the direction turned clockwise, (dy, −dx)/length, times distance, so a
            // positive distance moves the line to the right of P1→P2. Example: (0,0)-(10,0) with
            // distance 2 gives (0,−2)-(10,−2).
            lineDirX = baseP2.X - baseP1.X;
            lineDirY = baseP2.Y - baseP1.Y;
            double dist = Math.Sqrt(lineDirX * lineDirX + lineDirY * lineDirY);
            // Returns false before touching movedP1 and movedP2 when the base segment is shorter
            // than 1e-6. Otherwise both must be non-null, because their fields are written in
            // place.
            if (dist < 1e-6)
                return false;
            normDirx = lineDirY / dist;
            normDiry = lineDirX / dist;
            normVecX = distance * normDirx;
            normVecY = distance * -normDiry;

            movedP1.X = baseP1.X + normVecX;
            movedP1.Y = baseP1.Y + normVecY;
            movedP2.X = baseP2.X + normVecX;
            movedP2.Y = baseP2.Y + normVecY;

            return true;
        }
        /// <summary>
        /// 직선과 직선의 교차점 검사
        /// </summary>
        /// <param name="L1P1">선분1의 첫 번째 점</param>
        /// <param name="L1P2">선분1의 두 번째 점</param>
        /// <param name="L2P1">선분2의 첫 번째 점</param>
        /// <param name="L2P2">선분2의 두 번째 점</param>
        /// <param name="S">교차점</param>
        /// <returns>교차점이 있으면 True, 없으면 False</returns>
        public static bool IntersectionPoint(VecXY L1P1, VecXY L1P2, VecXY L2P1, VecXY L2P2, out VecXY S)
        {
            double A, B, C, D, dx1, dy1, dx2, dy2;
            const double dAIntervalMin = 0.000000001;

            // S starts as (0,0) and is set to null on the parallel paths, so check the return
            // value before using it.
            S = new VecXY();
            dx1 = L1P2.X - L1P1.X;
            dy1 = L1P2.Y - L1P1.Y;

            dx2 = L2P2.X - L2P1.X;
            dy2 = L2P2.Y - L2P1.Y;

            // A near-vertical line (|dx| ≤ 1e-9) is given slope 1e10 and its dx is set to 0. The
            // zero makes sure the strict vertical tests below pick it up.
            if (Math.Abs(dx1) > dAIntervalMin)	// 분모가 0이 아닌 경우
                A = dy1 / dx1;
            else				// 분모가 0인 경우
            {
                A = 1e10;
                dx1 = 0.0;
            }

            if (Math.Abs(dx2) > dAIntervalMin)	// 분모가 0이 아닌 경우
                B = dy2 / dx2;
        	else				// 분모가 0인 경우
            {
                B = 1e10;
                dx2 = 0.0;
            }

            if (Math.Abs(A) < dAIntervalMin && Math.Abs(B) < dAIntervalMin)
            {
                S = null;
                return false;						// 평행한 경우 처리 
            }

            // Equal slopes mean parallel or coincident lines, including two vertical lines that
            // both carry 1e10. No point is returned for either case.
            if (Math.Abs(B - A) < dAIntervalMin)
            {
                S = null;
                return false;						// 기울기가 비슷한 경우 처리
            }

            // A vertical Line1 fixes X at L1P1.X, and Y comes from Line2's equation y = Bx +
            // (L2P1.Y − B·L2P1.X).
            if (Math.Abs(dx1) < dAIntervalMin)			// Line1의 기울기가 무한대인 경우 처리
            {
                S.X = L1P1.X;
                S.Y = B * L1P1.X + (L2P1.Y - B * L2P1.X);
            }
            else if (Math.Abs(dx2) < dAIntervalMin)		// Line2의 기울기가 무한대인 경우 처리
            {
                S.X = L2P1.X;
                S.Y = A * L2P1.X + (L1P1.Y - A * L1P1.X);
            }
            else
            {
                // In the general case the intercepts C and D give x = (C − D)/(B − A). Example:
                // (0,0)-(2,2) and (0,2)-(2,0) give A 1, B −1, C 0, D 2, so S = (1,1). The lines
                // are infinite, so S may lie outside both segments.
                C = L1P1.Y - A * L1P1.X;
                D = L2P1.Y - B * L2P1.X;

                S.X = (C - D) / (B - A);
                S.Y = A * S.X + C;
            }
            return true;		// 정상적인 교차점을 리턴	
        }
        private static double Weight(VecXY vector)
        {
            // The weight is X + Y, so Min and Max compare that sum, not each component. For
            // example, (3,0) weighs 3 and (1,1) weighs 2, so Min picks (1,1).
            return vector.X + vector.Y;
        }
        public static VecXY Min(VecXY vecA, VecXY vecB)
        {
            double weightOfA = Weight(vecA);
            double weightOfB = Weight(vecB);
            double weight = Math.Min(weightOfA, weightOfB);
            // On equal weights vecA is returned, and the result is the argument object itself.
            if (weightOfA == weight)
                return vecA;
            return vecB;
        }

        public static VecXY Max(VecXY vecA, VecXY vecB)
        {
            double weightOfA = Weight(vecA);
            double weightOfB = Weight(vecB);
            double weight = Math.Max(weightOfA, weightOfB);
            if (weightOfA == weight)
                return vecA;
            return vecB;
        }

        public static VecXY Normalize(VecXY V)
        {
            Double len = V.Length();
            // Vectors shorter than 1e-12 are divided by 1, so a zero vector comes back as (0,0)
            // and a very short one comes back unscaled. The double overload instead uses 1e-6 and
            // returns (0,0).
            if (len < 1e-12)
                len = 1.0;
            return new VecXY(V.X / len, V.Y / len);
        }



        // v1 * v2 = abs(v1)*abs(v2)*cos(theta)
        //  v1 . v2 = v1.x * v2.x + v1.y*v2.y 
        public static double Dot(VecXY v1, VecXY v2)
        {
            return v1.X * v2.X + v1.Y * v2.Y;
        }

        /// <summary>
        /// sounderPoint을 구한다
        /// </summary>
        /// <param name="P">sounderPoint를 찾을 점</param>
        /// <param name="P1">P1&P2는 직선 </param>
        /// <param name="P2">P1&P2는 직선 </param>
        /// <returns>lambda</returns>
        public static double GetLambdaSounder(VecXY P1, VecXY P2, VecXY P)
        {
            VecXY N, V;

            // N is the unit direction of P1→P2, and the result is the signed distance from P1 to
            // P's foot along it. Example: P1 (0,0), P2 (10,0), P (3,5) give 3, and a P behind P1
            // gives a negative value.
            N = Normalize(P2 - P1);

            // When P1 and P2 coincide, Normalize leaves N at (0,0), so this check returns the
            // sentinel 1e16.
            if (Dot(N, N) < 1e-6)
                return 1e16;					// 경로가 없는 경우 처리

            V = P - P1;

            return Dot(N, V);					// lambda 값 계산
        }

       
        public static double GetDistanePointLine(VecXY LP1, VecXY LP2, VecXY P)
        {
            // The result is signed: cross(UV, PV)/|UV|, positive when P lies left of LP1→LP2.
            // Example: line (0,0)-(4,0) with P (1,2) gives 2, and with P (1,−2) gives −2.
            VecXY UV = LP2 - LP1;  //P1P2
            VecXY PV = P - LP1;   //Pp

            // For a degenerate line the unsigned distance to LP1 is returned instead.
            if (Math.Abs(UV.X) < 1e-6 && Math.Abs(UV.Y) < 1e-6)
                return PV.Length();

            double d = ((UV.X * PV.Y) - (UV.Y * PV.X)) / UV.Length(); ;
            return d;

        }

        public static double GetDistanePointLine(VecXYZ LP1, VecXYZ LP2, VecXYZ P)
        {
            // Uses the same signed formula as the VecXY overload, computed from X and Y only.
            VecXY LPos1 = new VecXY(LP2.X - LP1.X, LP2.Y - LP1.Y);   //P1P2
            VecXY LPos2 = new VecXY(P.X - LP1.X, P.Y - LP1.Y);    //Pp
            if (Math.Abs(LPos1.X) < 1e-6 && Math.Abs(LPos1.Y) < 1e-6)
                return LPos2.Length();
            return ((LPos1.X * LPos2.Y) - (LPos1.Y * LPos2.X)) / LPos1.Length(); ;
        }

        /// <summary>
        ///  동차선(선위의 점)의 P를 구한다. 
        ///  https://ko.wikipedia.org/wiki/%EB%82%B4%EC%A0%81
        /// </summary>
        public static VecXY GetSounderPoint(VecXY P1, VecXY P2, VecXY P, out double lambda, ref double sigma)
        {
            VecXY UV = P2 - P1;
            double length = Math.Sqrt(UV.X * UV.X + UV.Y * UV.Y);
            // For a degenerate line both outputs become −1e16, and the returned value is the tiny
            // difference vector P2 − P1, not a point. bPointOnLine relies on this negative lambda
            // to reject the case.
            if (length < 1e-16)
            {
                lambda = sigma = -1e16;
                return UV;
            }
            UV.X /= length;
            UV.Y /= length;

            VecXY PV = P - P1;
            // lambda is the signed distance along the unit direction, and sigma is the unsigned
            // perpendicular distance, taken as a dot with the left normal. Example: P1 (0,0), P2
            // (10,0), P (3,−4) give lambda 3, sigma 4 and the foot (3,0).
            lambda = Dot(UV, PV);//.doc
            sigma = Math.Abs(Dot(new VecXY(-UV.Y, UV.X), PV));

            return new VecXY(P1.X + UV.X * lambda, P1.Y + UV.Y * lambda);
        }

       
        public static bool IsLineIntersection(VecXY P1, VecXY P2, VecXY Q1, VecXY Q2)
        {
            // Both directions are unit vectors, so den is the sine of the angle between them. The
            // 1e-6 test therefore rejects near-parallel pairs regardless of segment length, and
            // zero-length inputs normalize to (0,0), giving den 0.
            VecXY p = Normalize(P2 - P1);
            VecXY q = Normalize(Q2 - Q1);
            double den = q.X * p.Y - p.X * q.Y;
            if (Math.Abs(den) > 1e-6)
            {
                // den is reused as the distance along p from P1 to where the two infinite lines
                // cross.
                den = (q.X * (Q1.Y - P1.Y) - q.Y * (Q1.X - P1.X)) / den;
                VecXY tV = new VecXY(P1.X + p.X * den, P1.Y + p.Y * den);
                // The four strict tests require the crossing to lie strictly between P1 and P2 and
                // strictly between Q1 and Q2, so touching at an endpoint returns false. Example:
                // (0,0)-(4,4) and (0,4)-(4,0) give den 1, a distance of about 2.83, and the
                // crossing (2,2).
                if (Dot(p, tV - P1) > 0 && Dot(p, tV - P2) < 0 && Dot(q, tV - Q1) > 0 && Dot(q, tV - Q2) < 0)
                    return true;
            }
            return false;
        }

        public static bool IsLineIntersection(VecXYZ P1, VecXYZ P2, VecXY Q1, VecXY Q2)
        {
            // Runs the same test with P given as VecXYZ, reading only X and Y.
            VecXY p = Normalize(P2.X - P1.X, P2.Y - P1.Y);
            VecXY q = Normalize(Q2.X - Q1.X, Q2.Y - Q1.Y);
            double den = q.X * p.Y - p.X * q.Y;
            if (Math.Abs(den) > 1e-6)
            {
                den = (q.X * (Q1.Y - P1.Y) - q.Y * (Q1.X - P1.X)) / den;
                VecXY tV = new VecXY(P1.X + p.X * den, P1.Y + p.Y * den);
                if (Dot(p, new VecXY(tV.X - P1.X, tV.Y - P1.Y)) > 0 && Dot(p, new VecXY(tV.X - P2.X, tV.Y - P2.Y)) < 0 && Dot(q, tV - Q1) > 0 && Dot(q, tV - Q2) < 0)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Returns no points when the circles are apart or one lies inside the other.
        /// Otherwise there are two slots, and the second is null when the circles touch. Example:
        /// centres (0,0) and (8,0), both radius 5, give l = 4, d = 3 and points (4,3) and (4,−3).
        /// </summary>
        static public VecXY[] GetInterPoint_Circle_Circle(VecXY C1, VecXY C2, double r1, double r2)
        {

            double dist = C1.GetDistanceTo(C2);
            if (dist > r1 + r2 || dist + r2 < r1 || dist + r1 < r2)
                return new VecXY[0];
            VecXY[] clcP = new VecXY[2];

            VecXY N = Normalize(C2 - C1);
            // l is the distance from C1 along N to the chord through both intersection points,
            // from r1² − l² = r2² − (dist − l)². d is half that chord's length.
            double l = (dist * dist + r1 * r1 - r2 * r2) / (2 * dist);
            double d = Math.Sqrt(r1 * r1 - l * l);
            if (d < 1e-6)
                clcP[0] = C1 + N * l;
            else
            {
                // Slot 0 takes the point left of C1→C2, using the normal (−N.Y, N.X), and slot 1
                // takes the right one. A d below 1e-6 is treated as touching.
                clcP[0] = C1 + N * l + (new VecXY(-N.Y, N.X) * d);		// 교차원이 2개 인 경우
                clcP[1] = C1 + N * l + (new VecXY(N.Y, -N.X) * d);
            }
            return clcP;
        }

        static public VecXY[] GetInterPoint_Circle_Line(VecXY C, VecXY P, VecXY v, double r)
        {

            double m, c, t;
            VecXY[] X;

            X = new VecXY[2];

            // P is moved into a frame centred on C, so the circle becomes x² + y² = r². The
            // caller's P is unchanged, because the operator returns a new object.
            P = P - C;
            // A direction with |v.X| < 1e-6 is handled as the vertical line x = P.X, giving y =
            // ±√(r² − x²). Apart from this test, only the direction of v matters, not its length.
            if (Math.Abs(v.X) < 1e-6) // vel.x == 0, vertical line
            {
                t = r * r - P.X * P.X;
                if (t < -1e-12)
                    return new VecXY[0];

                if (t < 1e-12)
                    X[0] = C + new VecXY(P.X, 0);
                else
                {
                    X[0] = C + new VecXY(P.X, Math.Sqrt(t));
                    X[1] = C + new VecXY(P.X, -Math.Sqrt(t));
                }
                return X;
            }

            // Otherwise the line is y = m·x + c, and substituting gives (1 + m²)x² + 2mc·x + c² −
            // r² = 0 with reduced discriminant t. Example: C (0,0), r 5, P (0,3), v (1,0) give m
            // 0, c 3, t 16 and the points (4,3) and (−4,3).
            m = v.Y / v.X;
            c = P.Y - P.X * m;

            t = r * r * (1.0 + m * m) - c * c;
            // The result is an empty array when the line misses the circle. A t within ±1e-12
            // gives a single tangent point in slot 0, with slot 1 left null.
            if (t < -1e-12)
                return new VecXY[0];

            double alpha = 1.0 + m * m;
            if (t < 1e-12)
            {
                X[0] = C + new VecXY(-m * c / alpha, c / alpha);
            }
            else
            {
                // y follows from y = m·x + c, since m(−mc ± √t)/α + c = (c ± m√t)/α.
                X[0] = C + new VecXY((-m * c + Math.Sqrt(t)) / alpha,
                                        (c + m * Math.Sqrt(t)) / alpha);
                X[1] = C + new VecXY((-m * c - Math.Sqrt(t)) / alpha,
                                        (c - m * Math.Sqrt(t)) / alpha);
            }
            return X;
        }

        /// <summary>
        /// Finds the circumcentre by solving (P1 − P2)·c = m1 and (P1 − P3)·c = m2, which say the
        /// centre is as far from P1 as from each other point. rad is written only on success, and
        /// null is returned for near-collinear points.
        /// </summary>
        public static VecXY ComputeCircleCenter(VecXY P1, VecXY P2, VecXY P3, ref double rad)
        {
            double xx, yy;
            double xd1 = P1.X - P2.X;
            double xd2 = P1.X - P3.X;
            double yd1 = P1.Y - P2.Y;
            double yd2 = P1.Y - P3.Y;
            double m1 = 0.5 * (P1.X * P1.X + P1.Y * P1.Y - P2.X * P2.X - P2.Y * P2.Y);
            double m2 = 0.5 * (P1.X * P1.X + P1.Y * P1.Y - P3.X * P3.X - P3.Y * P3.Y);
            // When yd1 is near zero, y cannot be solved from the first equation, so it is taken
            // from the second. The 1e-5 thresholds are absolute, not scaled to the point spread.
            // Example: (0,0), (2,0), (0,2) take this branch and give denom 4, xx 1, yy 1 and rad
            // √2.
            if (Math.Abs(yd1) < 1e-5)
            {
                var denom = xd1 * yd2 - xd2 * yd1;
                if (Math.Abs(denom) < 1e-5)
                    return null;
                xx = (yd2 * m1 - yd1 * m2) / denom;
                yy = (m2 - xd2 * xx) / yd2;
            }
            else
            {
                var denom = xd2 * yd1 - xd1 * yd2;
                if (Math.Abs(denom) < 1e-5)
                    return null;
                xx = (yd1 * m2 - yd2 * m1) / denom;
                yy = (m1 - xd1 * xx) / yd1;
            }
            var xq = (P1.X - xx) * (P1.X - xx) + (P1.Y - yy) * (P1.Y - yy);
            if (xq < 0)
                return null;
            rad = Math.Sqrt(xq);
            return new VecXY(xx, yy);
        }

        static public bool Intersection_Rect_Line(VecXY a,
                                                    VecXY b,
                                                    VecXYZ c,
                                                    VecXYZ d,
                                                    VecXY[] IPs)

        {
            // IPs needs at least two slots, and both are cleared first. The range tests read a.X <
            // x < b.X and a.Y < y < b.Y, so a is used as the lower-left and b as the upper-right
            // corner. The segment runs from c to d, using X and Y only.
            IPs[0] = IPs[1] = null;
            VecXY N = Normalize(d.X - c.X, d.Y - c.Y);

            double t;
            VecXY P;
            // When the segment is not horizontal, its line is cut with the edges y = a.Y and y =
            // b.Y, where t is the X offset from that edge's corner. A hit is kept only if it lies
            // strictly inside the edge and strictly between c and d.
            if (Math.Abs(N.Y) > 1e-5)
            {
                t = (N.X * (c.Y - a.Y) - N.Y * (c.X - a.X)) / -N.Y;
                P = new VecXY(a.X + t, a.Y);
                if (P.X > a.X && P.X < b.X && Dot(N, new VecXY(P.X - c.X, P.Y - c.Y)) > 0 &&
                    Dot(N, new VecXY(P.X - d.X, P.Y - d.Y)) < 0)
                    IPs[0] = P;

                t = (N.X * (c.Y - b.Y) - N.Y * (c.X - b.X)) / -N.Y;
                P = new VecXY(b.X + t, b.Y);
                if (P.X > a.X && P.X < b.X && Dot(N, new VecXY(P.X - c.X, P.Y - c.Y)) > 0 &&
                    Dot(N, new VecXY(P.X - d.X, P.Y - d.Y)) < 0)
                {
                    if (IPs[0] == null)
                        IPs[0] = P;
                    else
                        IPs[1] = P;
                }
            }

            // Two hits are already found, so the vertical edges are not checked.
            if (IPs[1] != null)
                return true;

            // The vertical edges x = a.X and x = b.X are handled the same way when the segment is
            // not vertical, with t now an offset in Y.
            if (Math.Abs(N.X) > 1e-5)
            {
                t = (N.X * (c.Y - a.Y) - N.Y * (c.X - a.X)) / N.X;
                P = new VecXY(a.X, a.Y + t);
                if (P.Y > a.Y && P.Y < b.Y && Dot(N, new VecXY(P.X - c.X, P.Y - c.Y)) > 0 &&
                    Dot(N, new VecXY(P.X - d.X, P.Y - d.Y)) < 0)
                {
                    if (IPs[0] == null)
                        IPs[0] = P;
                    else
                        IPs[1] = P;
                }
                if (IPs[1] != null)
                    return true;

                t = (N.X * (c.Y - b.Y) - N.Y * (c.X - b.X)) / N.X;
                P = new VecXY(b.X, b.Y + t);
                if (P.Y > a.Y && P.Y < b.Y && Dot(N, new VecXY(P.X - c.X, P.Y - c.Y)) > 0 &&
                    Dot(N, new VecXY(P.X - d.X, P.Y - d.Y)) < 0)
                {
                    if (IPs[0] == null)
                        IPs[0] = P;
                    else
                        IPs[1] = P;
                }
            }

            // With no edge hit, a segment whose start c lies strictly inside is returned as c and
            // d. With one hit, the second slot gets c if c is inside, else d. Example: a (0,0), b
            // (10,10), c (−5,5), d (15,5) hit the vertical edges at (0,5) and (10,5).
            if (IPs[0] == null)
            {
                if (c.X > a.X && c.X < b.X && c.Y > a.Y && c.Y < b.Y)
                {
                    IPs[0] = new VecXY(c);
                    IPs[1] = new VecXY(d);
                }
            }
            else if (IPs[1] == null)
            {
                if (c.X > a.X && c.X < b.X && c.Y > a.Y && c.Y < b.Y)
                    IPs[1] = new VecXY(c);
                else
                    IPs[1] = new VecXY(d);
            }
            return IPs[0] != null;
        }

        static public VecXY Intersection_Line_Line(VecXY a, VecXY b, VecXY c, VecXY d)
        {
            // b and d are turned locally into the directions a − b and c − d. The caller's objects
            // are untouched, since the operator returns new ones.
            b = a - b;
            d = c - d;
            double Denom = d.X * b.Y - b.X * d.Y;
            // The 1e-6 test is on the cross product of unnormalised directions, so it depends on
            // segment lengths, and parallel lines give null. Example: (0,0)-(2,2) and (0,2)-(2,0)
            // give Denom 8, parameter −0.5 and the result (1,1).
            if (Math.Abs(Denom) > 1e-6)
            {
                Denom = (d.X * (c.Y - a.Y) - d.Y * (c.X - a.X)) / Denom;
                return new VecXY(new VecXY(a.X + b.X * Denom, a.Y + b.Y * Denom));
            }
            return null;
        }

        static public VecXY Intersection_Line_Line(VecXYZ a, VecXYZ b, VecXYZ c, VecXYZ d)
        {
            // Gives the same solution as the VecXY overload, using the X and Y of the VecXYZ
            // points.
            VecXY v1 = new VecXY(a.X - b.X, a.Y - b.Y);
            VecXY v2 = new VecXY(c.X - d.X, c.Y - d.Y);
            double Denom = v2.X * v1.Y - v1.X * v2.Y;
            if (Math.Abs(Denom) > 1e-6)
            {
                Denom = (v2.X * (c.Y - a.Y) - v2.Y * (c.X - a.X)) / Denom;
                return new VecXY(new VecXY(a.X + v1.X * Denom, a.Y + v1.Y * Denom));
            }
            return null;
        }

        static public VecXY GetInterPoint_Line_Line(VecXYZ P, VecXYZ u, VecXYZ Q, VecXYZ v)
        {
            // The lines are given as point plus direction, P + s·u and Q + t·v, and Denom is
            // reused to hold s.
            double Denom = v.X * u.Y - u.X * v.Y;
            if (Math.Abs(Denom) > 1e-6)
            {
                Denom = (v.X * (Q.Y - P.Y) - v.Y * (Q.X - P.X)) / Denom;
                return new VecXY(P.X + u.X * Denom, P.Y + u.Y * Denom);
            }
            return null;
        }

      
        public static VecXY Normalize(double x, double y)
        {
            double len = Math.Sqrt(x * x + y * y);
            // Unlike Normalize(VecXY), anything shorter than 1e-6 becomes (0,0).
            if (len > 1e-6)
            {
                return new VecXY(x / len, y / len);
            }
            return new VecXY();
        }

        public static double DotAbs(VecXY v1, VecXY v2)
        {
            // This is the absolute dot product; for unit vectors it is |cos| of the angle between
            // them.
            return Math.Abs(v1.X * v2.X + v1.Y * v2.Y);
        }
        public static double DotAbs(MCppLink.VecXYZW v1, MCppLink.VecXYZW v2)
        {
            // Only the X and Y of the VecXYZW values take part.
            return Math.Abs(v1.X * v2.X + v1.Y * v2.Y);
        }

        // atan2(): 1, 2사분면에서 0~pi, 3, 4사분면에서 0~ -pi 값 반환
        // acos(): radian값 반환
        // asin(): radian값 반환
        public static double ComputeLineAngle(VecXY vec, bool bDegree)
        {
            //0~ PI 반환 radian
            // 코사인(cos) : cos이 90°~180°까지 커지면 -1사이가 되고, 180°~270°에서는 다시 작아져서 0이 되고,
            //   180도 이상이면 180이하와 대칭되어 cos값이 동일하며, 여기에는 + 또는 -가 부여됨.
            // 사인(sin) : sin의 경우 90° 이상에서 다시 작아져서 0이 되고, 180도 이상이면 180이하와 대칭되어 sin값이 동일하며, 
            //    여기에는 + 또는 -가 부여됨.
            // x/length() 값이 +넘어가면 90이하 -이면 이상값이 나오다보니 360도까지 나오지 않는다. 

            double ret = Math.Acos(vec.X / vec.Length());   

            // A zero-length vector makes vec.X / Length() NaN (0/0), and 0 is then returned in
            // radians or degrees alike.
            if (double.IsNaN(ret))
                return 0.0;
            // acos covers only 0..π, so for negative Y the angle is mirrored to 2π − ret,
            // spreading results between 0 and 2π. Example: (0, −1) gives acos(0) = π/2, mirrored
            // to 3π/2, or 270 in degrees.
            if (vec.Y < 0.0)
                ret = Math.PI * 2.0 - ret;

            if (bDegree)
                ret = ret / (Math.PI) * 180.0;

            return ret;
        }

        public static double ComputeLineAngle(VecXY P1, VecXY P2, bool bDegree)
        {
            VecXY vec = P2 - P1;

            // Works like the single-vector overload on the direction P2 − P1 and its length, and
            // coincident points return 0.
            double len = P1.GetDistanceTo(P2);

            double ret = Math.Acos(vec.X / len);   //0~ PI 반환
            if (double.IsNaN(ret))
                return 0.0;
            if (vec.Y < 0.0)
                ret = Math.PI * 2.0 - ret;
            if (bDegree)
            {
                ret = ret / (Math.PI) * 180.0;
            }

            return ret;
        }
        public static double ComputeLineAngle(VecXY P1, VecXY P2, bool bDegree, out VecXY vec, out double dis)
        {
            // vec and dis are assigned before the NaN check, so the caller gets them even when 0
            // is returned for coincident points.
            vec = P2 - P1;

            dis = P1.GetDistanceTo(P2);

            double ret = Math.Acos(vec.X / dis);   
            if (double.IsNaN(ret))
                return 0.0;
            if (vec.Y < 0.0)
                ret = Math.PI * 2.0 - ret;
            if (bDegree)
            {
                ret = ret / (Math.PI) * 180.0;
            }

            return ret;
        }
        /// <summary>
        /// pts must hold at least two points. When the longest edge is not already pts[0]→pts[1],
        /// the ref array is replaced by a rotated copy, so the caller sees the reordered array.
        /// </summary>
        public static double ComputePolygonWidth(ref VecXY[] pts)
        {
            double maxC;
            double minn = 1e16;
            // The closing edge last→first is the starting candidate, marked by iEdge = Length. A
            // later edge replaces it only if strictly longer, so ties keep the earlier candidate.
            maxC = pts[0].GetDistanceTo(pts[pts.Length - 1]);
            int iEdge = pts.Length;
            for (int k = 1; k != pts.Length; k++)
            {
                double checkMax = pts[k - 1].GetDistanceTo(pts[k]);
                if (checkMax > maxC)
                {
                    maxC = checkMax;
                    iEdge = k;
                }
            }

            // Rotation starts at index iEdge − 1 so that the longest edge becomes pts[0]→pts[1];
            // for the closing edge iEdge − 1 is the last index. Example: with 4 points and longest
            // edge 2→3, iEdge is 3 and the order becomes 2, 3, 0, 1.
            if (iEdge != 1)
            {
                VecXY[] newPts = new VecXY[pts.Length];
                int t1 = iEdge - 1;
                int t2 = 0;
                while (t1 != pts.Length)
                {
                    newPts[t2] = pts[t1];
                    t1++;
                    t2++;
                }
                t1 = 0;
                while (t2 != pts.Length)
                {
                    newPts[t2] = pts[t1];
                    t1++;
                    t2++;
                }
                pts = newPts;
            }

            // mC is built from the unit direction of that edge, and every point is mapped through
            // it. The spread of the mapped Y values, largest minus smallest, is returned.
            VecXY cosin = Normalize(pts[1].X - pts[0].X, pts[1].Y - pts[0].Y);
            Matrix32 mC = new Matrix32(cosin.X, cosin.Y, -cosin.Y, cosin.X, 0, 0);
            maxC = -1e16;

            for (int k = 0; k != pts.Length; k++)
            {
                double L = mC.MultPoint(pts[k]).Y;
                if (L < minn)
                    minn = L;
                if (L > maxC)
                    maxC = L;
            }
            return maxC - minn;
        }

        /// <summary>
        /// Works in place, unlike the static overloads, and leaves vectors shorter than 1e-6
        /// unchanged.
        /// </summary>
        public void Normalize()
        {
            Double len = Math.Sqrt(X * X + Y * Y);
            if (len > 1e-6)
            {
                X /= len;
                Y /= len;
            }
        }

        public MCppLink.XYZW Convert()
        {
            // Z is set to 0.
            return new MCppLink.XYZW(this.X, Y, 0.0);
        }

        public bool CompareLocation(VecXY P)
        {
            // Uses a per-axis tolerance of 0.0001, a square rather than a circle, fixed regardless
            // of coordinate scale.
            return Math.Abs(this.X - P.X) < 0.0001 && Math.Abs(this.Y - P.Y) < 0.0001;
        }

        public static bool bPointOnLine(VecXY P, VecXY P1, VecXY P2, double tol)
        {
            double lambda;
            double sigma = 0;
            // Accepts P when its perpendicular distance sigma is below tol and its foot lies from
            // −tol to length + tol along P1→P2. Example: P1 (0,0), P2 (10,0), P (3,−4) with tol 5
            // give sigma 4 and lambda 3, so true. Coincident P1 and P2 give lambda −1e16 and
            // return false.
            GetSounderPoint(P1, P2, P, out lambda, ref sigma);
            return sigma < tol && lambda > -tol && lambda < P1.GetDistanceTo(P2) + tol;
        }

        /// <summary>
        /// Measures only distance from P1 and the sign of the projection on P1→P2, never the
        /// perpendicular distance. A negative tol requires P to project at least |tol| ahead of P1
        /// and lie within length − |tol| of P1. A non-negative tol accepts P within tol of P1,
        /// rejects P behind P1, and otherwise accepts P within length + tol.
        /// </summary>
        public static bool IsIPointOnLine(VecXY P, VecXY P1, VecXY P2, double tol)
        {
            double dist;
            if (tol < 0)
            {
                // The dot product equals the projection times the length, which is why it is
                // compared with −tol·length. Example: P1 (0,0), P2 (10,0), tol −1, P (0.5,0) give
                // dot 5 < 10, so false.
                dist = Dot(P2 - P1, P - P1);
                if (dist < -tol * P1.GetDistanceTo(P2))
                    return false;
                dist = P.GetDistanceTo(P1);
            }
            else
            {
                dist = P.GetDistanceTo(P1);
                if (dist < tol)
                    return true;
                if (Dot(P2 - P1, P - P1) < 0)
                    return false;
            }
            if (dist < P1.GetDistanceTo(P2) + tol)
                return true;
            return false;
        }

        /// <summary>
        /// Solves the same circumcircle equations as ComputeCircleCenter, with P taking the second
        /// point's role. Here the branch divides by whichever of yd1 and yd2 is larger in size, the
        /// threshold is 1e-9, and −1 is returned instead of null for near-collinear points.
        /// Example: P1 (0,0), P2 (0,2), P (2,0) give radius √2.
        /// </summary>
        public static double ComputeRadius3Pts(VecXY P1, VecXY P2, VecXY P)
        {
            double xx, yy;
            double xd1 = P1.X - P.X;
            double xd2 = P1.X - P2.X;
            double yd1 = P1.Y - P.Y;
            double yd2 = P1.Y - P2.Y;
            double m1 = 0.5 * (P1.X * P1.X + P1.Y * P1.Y - P.X * P.X - P.Y * P.Y);
            double m2 = 0.5 * (P1.X * P1.X + P1.Y * P1.Y - P2.X * P2.X - P2.Y * P2.Y);
            double denom;
            if (Math.Abs(yd1) < Math.Abs(yd2))
            {
                denom = xd1 * yd2 - xd2 * yd1;
                if (Math.Abs(denom) < 1e-9)
                    return -1;
                xx = (yd2 * m1 - yd1 * m2) / denom;
                yy = (m2 - xd2 * xx) / yd2;
            }
            else
            {
                denom = xd2 * yd1 - xd1 * yd2;
                if (Math.Abs(denom) < 1e-9)
                    return -1;
                xx = (yd1 * m2 - yd2 * m1) / denom;
                yy = (m1 - xd1 * xx) / yd1;
            }
            var xq = (P1.X - xx) * (P1.X - xx) + (P1.Y - yy) * (P1.Y - yy);
            if (xq < 0)
                return -1;
            return Math.Sqrt(xq);
        }


    } // End class VecXY



    /// <summary>
    /// List of VECXYs
    /// </summary>
    public class VecXYCollection : System.Collections.CollectionBase
    {

        #region CollectionBase overrides

        /// <summary>
        /// Add, IndexOf and Remove go through CollectionBase.List. VecXY does not override Equals,
        /// so IndexOf and Remove match by object reference, not by coordinates.
        /// </summary>
        public Int32 Add(VecXY xy) { return List.Add(xy); }
        public Int32 IndexOf(VecXY xy) { return List.IndexOf(xy); }
        public void Remove(VecXY xy) { List.Remove(xy); }

        public VecXY this[int i]
        {
            get { return (VecXY)List[i]; }
            set { List[i] = value; }
        }



        /// <summary>
        /// Orders the items by ascending distance from StartPoint with a quadratic exchange sort,
        /// swapping slot i with any later, nearer item. Swapped slots receive new copies, so
        /// afterwards IndexOf or Remove with the original objects may not find them. Example:
        /// (5,0), (1,0), (3,0) from (0,0) end as (1,0), (3,0), (5,0).
        /// </summary>
        public void SortOnDistance(VecXY StartPoint)
        {

            for (int i = 0; i < Count; i++)
            {
                for (int j = i + 1; j < Count; j++)
                {
                    VecXY Pi = new VecXY(this[i]);
                    VecXY Pj = new VecXY(this[j]);

                    double d1 = StartPoint.GetDistanceTo(Pi);
                    double d2 = StartPoint.GetDistanceTo(Pj);
                    // The comparison is strict, so items at equal distance are not swapped.
                    if (d2 < d1)
                    {
                        this[i] = Pj;
                        this[j] = Pi;
                    }
                }
            }
        }

        public void Dispose()
        {

        }
        #endregion CollectionBase overrides


    }


}

/********************************* END OF FILE ********************************/
