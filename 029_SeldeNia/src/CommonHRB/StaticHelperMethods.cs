/*
 * Provides stateless static helpers for geometry and data handling. They cover tolerance
 * comparisons of doubles and points, matrix transforms of wall coordinates and point lists, and
 * culture-aware number parsing. Several helpers clean up or reorder point lists in place, and
 * others read layer names and polygons from a node tree and turn the polygon edges into rays and
 * then planes. Most methods catch exceptions, pass them to Globals.AddError and return null, false
 * or 0, so callers must treat those results as failure. No state is shared except the tolerance
 * constants, and the in-place list helpers mutate the caller's lists directly.
 */
namespace SeldeNia.CommonHRB
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;

    using BeaverDll.Common;
    using SeldeNia.HrbWalls;
    using System.Windows.Forms;

    /// <summary>
    /// Value holder for four dimensions that the constructor assigns together; nothing is checked
    /// or derived.
    /// </summary>
    public struct TimberParams
    { 
        #region Felder
        public double length;
        public double width;
        public double height;
        public double grooveHigh;
        #endregion Felder

        #region Konstruktor
        public TimberParams(double length,double width, double height, double grooveHigh)
        {
            this.length = length;
            this.width = width;
            this.height = height;
            this.grooveHigh = grooveHigh;
            
        }
        #endregion
    }

  
    /// <summary>
    /// Has no instance state; every member is static, and only the compile-time tolerances below
    /// are shared.
    /// </summary>
    public class StaticHelperMethods
    {
        #region Konstanten
        /// <summary>
        /// EPS6, EPS4, EPS2 and EPS1 back IsEqual, IsEqualFour, IsEqualTwo and IsEqualOne in that
        /// order. EPS2 also sets the flat-edge threshold in AnalysePolygonEdges, and EPS1 sets the
        /// minimum XY length in GetPlaneListAboutEqrays.
        /// </summary>
        const double EPS6 = 1.0e-6, EPS4 = 1.0e-4, EPS2 = 1.0e-2, EPS1 = 1.0e-1;
        #endregion Konstanten

        #region Statische Methoden

        

        /// <summary>
        /// The test is strict, so a difference exactly equal to dTol is not equal: a=2, b=2.5,
        /// dTol=0.5 gives 0.5 &lt; 0.5, which is false. A zero or negative dTol makes every pair
        /// unequal, and NaN in either input also yields false.
        /// </summary>
        public static bool IsEqual(double a, double b, double dTol)
        {
            double dH = Math.Abs(a - b);
            if (dH < dTol)
                return true;
            return false;
        }


        /// <summary>
        /// Same strict test with the fixed tolerance 1e-6.
        /// </summary>
        public static bool IsEqual(double a, double b)
        {
            double dH = Math.Abs(a - b);
            if (dH < EPS6)
                return true;
            return false;

        }

        /// <summary>
        /// Same strict test with the fixed tolerance 1e-4.
        /// </summary>
        public static bool IsEqualFour(double a, double b)
        {
            double dH = Math.Abs(a - b);
            if (dH < EPS4)
                return true;
            return false;

        }
        /// <summary>
        /// Same strict test with the fixed tolerance 1e-2.
        /// </summary>
        public static bool IsEqualTwo(double a, double b)
        {
            double dH = Math.Abs(a - b);
            if (dH < EPS2)
                return true;
            return false;

        }

        /// <summary>
        /// Both values are rounded to one decimal before the strict 0.1 test, so the outcome
        /// depends on rounding, not raw distance. 1.06 and 1.14 both become 1.1 and count as equal,
        /// while 1.04 and 1.06 become 1.0 and 1.1 and do not. Math.Round rounds midpoints to even
        /// by default.
        /// </summary>
        public static bool IsEqualOne(double a, double b)
        {
            a = Math.Round(a, 1);
            b = Math.Round(b, 1);
            double dH = Math.Abs(a - b);
            if (dH < EPS1)
                return true;
            return false;
        }
        

        /// <summary>
        /// Compares each axis on its own against dTol, which is a box test, not a distance. When
        /// with_Z is false, only X and Y are checked. A null point on either side always gives
        /// false.
        /// </summary>
        public static bool AreTheSamePoints(VecXYZ p1, VecXYZ p2, bool with_Z, double dTol = 0.001)
        {
            if (p1 == null || p2 == null)
                return false;
            if (with_Z)
            {
                if (IsEqual(p1.X, p2.X, dTol) &&
                       IsEqual(p1.Y, p2.Y, dTol) &&
                       IsEqual(p1.Z, p2.Z, dTol))
                    return true;
            }
            else
            {
                if (IsEqual(p1.X, p2.X, dTol) &&
                    IsEqual(p1.Y, p2.Y, dTol))
                    return true;
            }
            return false;
        }


        /// <summary>
        /// Same per-axis box test for PolyPointW, but the tolerance must be given explicitly.
        /// </summary>
        public static bool AreTheSamePoints(MCppLink.PolyPointW p1, MCppLink.PolyPointW p2, bool with_Z, double dTol)
        {
            if (p1 == null || p2 == null)
                return false;
            if (with_Z)
            {
                if (IsEqual(p1.X, p2.X, dTol) &&
                       IsEqual(p1.Y, p2.Y, dTol) &&
                       IsEqual(p1.Z, p2.Z, dTol))
                    return true;
            }
            else
            {
                if (IsEqual(p1.X, p2.X, dTol) &&
                    IsEqual(p1.Y, p2.Y, dTol))
                    return true;
            }
            return false;
        }


        /// <summary>
        /// Uses a fixed tolerance of 0.001 and includes Z. A null search point, a null list or an
        /// empty list returns false, and the search stops at the first match.
        /// </summary>
        public static bool IsPointInList(BeaverDll.Common.VecXYZ searchPoint, List<BeaverDll.Common.VecXYZ> points)
        {
            try
            {
                if(! (searchPoint!= null && points != null) || points.Count < 1)
                    return false;
                foreach (BeaverDll.Common.VecXYZ point in points)
                {
                    if (StaticHelperMethods.AreTheSamePoints(point, searchPoint, true, 0.001))
                        return true;
                }
                return false;
            }
            catch (Exception exc)
            {
                Globals.AddError(exc);
                return false;
            }
        }

        /// <summary>
        /// Wraps the native matrix in a Matrix43 and delegates, so both overloads behave the same.
        /// </summary>
        public static bool ConvertPointsGlobalToLokal(MCppLink.Matrix43W mat, HRBWall w)
        {
            if (mat == null || w == null)
                return false;

            return ConvertPointsGlobalToLokal(new Matrix43(mat), w);
        }

        /// <summary>
        /// Converts the points of the wall from global to local cordinates.
        /// </summary>
        public static bool ConvertPointsGlobalToLokal(Matrix43 mat, HRBWall w)
        {
            try
            {
                if (mat == null || w == null)
                    return false;
                // The matrix is inverted before use, so mat must be the transform from the wall's
                // local system to global. A matrix that cannot be inverted ends in the catch and
                // returns false.
                Matrix43 lokalMat = Matrix43.Invert(mat);
                // Overwrites the wall's coordinates in place. Calling the method twice applies the
                // inverse twice, and if the end point fails, the start point has already been
                // changed.
                w.StartCoordinate = lokalMat.MultPoint(w.StartCoordinate);
                w.EndCoordinate = lokalMat.MultPoint(w.EndCoordinate);
                return true;
            }
            catch (Exception exc)
            {
                Globals.AddError(exc);
                return false;
            }
        }

        /// <summary>
        /// This method is needed to regard system delimeters
        /// </summary>
        public static double GetDoubleOfString(string val)
        {
            // Whichever of "." or "," is not the culture's decimal separator is replaced by it, so
            // "1.5" and "1,5" both parse in either culture. Every comma or dot therefore becomes a
            // decimal separator, so grouped numbers such as "1,000.5" cannot be read. A null
            // string throws from Replace.
            string systemValDelimeter = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            if (systemValDelimeter == ",")
                val = val.Replace(".", systemValDelimeter);
            else
                val = val.Replace(",", systemValDelimeter);

            return Convert.ToDouble(val, CultureInfo.CurrentCulture);
            // throws ExC if the string isnt convertable into double
        }

        public static List<VecXYZ> ConvertPoints(Matrix43 mat, List<KeyValue<VecXYZ, bool>> points)
        {
            try
            {
                if (mat == null || points == null)
                    return null;

                List<VecXYZ> newPoints = new List<VecXYZ>();
                // Only the key point of each pair is transformed. The bool values are dropped, and
                // the result has one entry per input in the same order.
                foreach (KeyValue<VecXYZ, bool> kPoint in points)
                {
                    newPoints.Add(mat.MultPoint(kPoint.mKey));
                    // Copies iFlag from the source point onto the transformed point so later
                    // flag-based sorting still sees it.
                    newPoints[newPoints.Count - 1].iFlag = kPoint.mKey.iFlag;
                }

                return newPoints;
            }
            catch (Exception exc)
            {
                Globals.AddError(exc);
                return null;
            }
        }

        public static List<VecXYZ> ConvertPoints(Matrix43 mat, List<VecXYZ> points)
        {
            try
            {
                if (mat == null || points == null)
                    return null;

                List<VecXYZ> newPoints = new List<VecXYZ>();
                // Same transform for a plain list, again carrying iFlag over to each new point. A
                // null entry throws and the whole call returns null.
                foreach (VecXYZ point in points)
                {
                    newPoints.Add(mat.MultPoint(point));
                    newPoints[newPoints.Count - 1].iFlag = point.iFlag;
                }

                return newPoints;
            }
            catch (Exception exc)
            {
                Globals.AddError(exc);
                return null;
            }
        }

        public static List<string> GetLayerNameList(MCppLink.NCTreeStructW tree, int wallID)
        {
            // Returns null when the tree is null or the wall node cannot be made current.
            if (tree == null || !tree.NODE_SetAsCurrent(wallID))
                return null;

            MCppLink.longArrayW layerIDs = new MCppLink.longArrayW();
            // Builds nine consecutive identifiers, 40000 through 40008, and the tree then filters
            // the wall's subtree by them.
            for (int i = 10000 * 4; i < (10000 * 4) + 9; i++)
            {
                layerIDs.Add(i);
            }

            MCppLink.longArrayW layers = tree.BOUGH_GetTreeIDArray(wallID, layerIDs);

            return StaticHelperMethods.GetLayerNameList(tree, layers);
        }

        public static List<string> GetLayerNameList(MCppLink.NCTreeStructW tree, MCppLink.longArrayW layers)
        {
            // An empty layer array returns null rather than an empty list.
            if (tree == null || layers == null || layers.Count < 1)
                return null;

            int layersCount = layers.Count;
            List<string> layerNames = new List<string>(layersCount);
            for (int i = 0; i < layersCount; i++)
            {
                // Layers that cannot be made current are skipped, so the result can be shorter
                // than layers. The tree's current node is left at the last layer that was set.
                if (!tree.NODE_SetCurrent(layers.ItemVal(i)))
                    continue;

                layerNames.Add(tree.NODE_GetName());
            }

            return layerNames;
        }

        /// <returns>Returns a list with deleted points within points</returns>
        public static List<VecXYZ> RemoveSamePoints(List<VecXYZ> points, double dTol)
        {
            try
            {
                // Stays null unless a duplicate is found, so a null result means either null input
                // or no duplicates.
                List<VecXYZ> samePoints = null;
                if (points == null)
                    return null;
                // For each point i, every later point within dTol on all three axes is removed
                // from the caller's list, and a copy is collected.
                for (int i = 0; i < points.Count; i++)
                {
                    for (int j = i + 1; j < points.Count; j++)
                    {
                        if (AreTheSamePoints(points[i], points[j], true, dTol))
                        {
                            if (samePoints == null)
                                samePoints = new List<VecXYZ>();
                            samePoints.Add(new VecXYZ(points[j]));
                            // j is stepped back so the element that shifted into slot j is tested
                            // too. i is also stepped back when above zero, so the rest of this
                            // inner pass compares against the previous point and the outer loop
                            // revisits i. For example, [P0, P1, P1'] with P1' near P1 becomes [P0,
                            // P1] and returns [P1'].
                            points.RemoveAt(j);
                            if (i > 0)
                                i--;
                            j--;
                        }
                    }
                }

                return samePoints;
            }
            catch (Exception exc)
            {
                Globals.AddError(exc);
                return null;
            }
        }

        /// <returns>Returns a list with deleted points within points</returns>
        public static List<VecXYZ> RemoveSamePoints(List<KeyValue<VecXYZ, bool>> points, double dTol)
        {
            try
            {
                // Same removal on the key points. The bool of each removed entry is lost, and only
                // a copy of its key point is returned.
                List<VecXYZ> samePoints = null;
                if (points == null)
                    return null;
                for (int i = 0; i < points.Count; i++)
                {
                    for (int j = i + 1; j < points.Count; j++)
                    {
                        if (AreTheSamePoints(points[i].mKey, points[j].mKey, true, dTol))
                        {
                            if (samePoints == null)
                                samePoints = new List<VecXYZ>();
                            samePoints.Add(new VecXYZ(points[j].mKey));
                            points.RemoveAt(j);
                            if (i > 0)
                                i--;
                            j--;
                        }
                    }
                }

                return samePoints;
            }
            catch (Exception exc)
            {
                Globals.AddError(exc);
                return null;
            }
        }

        public static void RemovePointsAboutLine(List<VecXYZ> points, double dTol)
        {
            try
            {
                if (points == null)
                    return;

                // Tests each consecutive triple in list order and removes the middle point when it
                // lies on the line through its neighbours within dTol. The closing triple that
                // wraps from the last point back to the first is never tested, and lists with
                // fewer than three points are left unchanged.
                for (int i = 0; i < points.Count - 2; i++)
                {
                    if (VecXYZ.IsPointOnLine(points[i + 1], points[i], points[i + 2], dTol))
                        points.RemoveAt(i + 1);
                }
            }
            catch (Exception exc)
            {
                Globals.AddError(exc);
            }
        }

        /// <summary>
        /// Sorts the rows of an n-by-2 array ascending by column 0 and moves column 1 along with
        /// it. Only the first two columns are swapped. Rows with equal keys keep their order
        /// because a swap needs a strictly greater key, so {{3,a},{1,b}} becomes {{1,b},{3,a}}.
        /// </summary>
        public static void BubbleSort(ref double[,] toSort)
        {
            try
            {
                int l = toSort.GetLength(0);

                for (int i = 0; i < (l); i++)
                {
                    for (int j = 0; j < (l - 1) - i; j++)
                    {
                        if (toSort[j, 0] > toSort[j + 1, 0])
                        {
                            double d = toSort[j, 0];
                            toSort[j, 0] = toSort[j + 1, 0];
                            toSort[j + 1, 0] = d;
                            d = toSort[j, 1];
                            toSort[j, 1] = toSort[j + 1, 1];
                            toSort[j + 1, 1] = d;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Exchange sort ascending by X, with no guarantee of keeping the order of equal X values.
        /// points2 is optional, but when given it is swapped at the same indices and must be at
        /// least as long as points. Otherwise the exception is logged and both lists are left
        /// partly sorted.
        /// </summary>
        public static void SortVecxyzListOnX(List<VecXYZ> points, List<KeyValue<VecXYZ, bool>> points2)
        {
            try
            {
                for (int i = 0; i < points.Count; i++)
                {
                    for (int j = i + 1; j < points.Count; j++)
                    {
                        if (points[j].X < points[i].X)
                        {
                            VecXYZ tempPoint = new VecXYZ(points[i]);
                            points[i] = points[j];
                            points[j] = tempPoint;

                            if (points2 != null)
                            {
                                KeyValue<VecXYZ, bool> tempPoint2 = new KeyValue<VecXYZ, bool>(new VecXYZ(points2[i].mKey),
                                                                                                    points2[i].mValue);
                                points2[i] = points2[j];
                                points2[j] = tempPoint2;
                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                Globals.AddError(exc);
            }
        }



        /// <summary>
        /// This methods sorts as follow: if points have the same flag then the first one stays as first point.
        /// If not then the first and third points are compared and so on.
        /// </summary>
        /// <param name="points">This is the list that will be sorted.</param>
        internal static void CheckSortWithFlag(List<KeyValue<VecXYZ, bool>> points)
        {
            if (points == null)
                return;

            // Makes one forward pass over triples. When i and i+1 differ in flag but i and i+2
            // share one, i+1 and i+2 are swapped, so flags [1,2,1] become [1,1,2]. It never looks
            // further than two places ahead, and lists with fewer than three entries stay
            // unchanged.
            for (int i = 0; i < points.Count - 2; i++)
            {
                if (points[i].mKey.iFlag == points[i + 1].mKey.iFlag)
                    continue;
                else if (points[i].mKey.iFlag == points[i + 2].mKey.iFlag)
                {
                    KeyValue<VecXYZ, bool> tempPoint = new KeyValue<VecXYZ, bool>(new VecXYZ(points[i + 1].mKey),
                                                                               points[i + 1].mValue);
                    points[i + 1] = points[i + 2];
                    points[i + 2] = tempPoint;
                }
            }
        }

        /// <summary>
        /// This methods sorts as follow: if points have the same flag then the first one stays as first point.
        /// If not then the first and third points are compared and so on.
        /// </summary>
        /// <param name="points">This is the list that will be sorted.</param>
        /// <param name="pointsKey">This list will be sorted depending on sorting of points list.</param>
        internal static void CheckSortWithFlagAnd_X(List<VecXYZ> points, List<KeyValue<VecXYZ, bool>> pointsKey)
        {
            // Only points is checked for null. pointsKey must be non-null and at least as long as
            // points, because this method has no catch.
            if (points == null)
                return;

            // Uses the same one-pass triple scan as CheckSortWithFlag, but on the iFlag of the
            // plain points, with an extra X condition before each swap.
            for (int i = 0; i < points.Count - 2; i++)
            {
                if (points[i].iFlag == points[i + 1].iFlag)
                    continue;
                else if (points[i].iFlag == points[i + 2].iFlag)
                {
                    // There is no swap only when the two points differ in XY and the rounded X at
                    // i + 1 is below the X at i + 2. Note that both X values are rounded to four
                    // decimals. Points that coincide in XY, with or without Z, are always
                    // swapped.
                    if (!StaticHelperMethods.AreTheSamePoints(points[i + 1], points[i + 2], true, 1e-3))
                        if (!StaticHelperMethods.AreTheSamePoints(points[i + 1], points[i + 2], false, 1e-3))
                            if (Math.Round(points[i + 1].X, 4) < Math.Round(points[i + 2].X, 4))
                                continue;

                    // Swaps entries i+1 and i+2 of points.
                    VecXYZ tempPoint = new VecXYZ(points[i + 1]);
                    points[i + 1] = points[i + 2];
                    points[i + 2] = tempPoint;

                    // Swaps pointsKey at the same indices, so the two lists stay parallel.
                    KeyValue<VecXYZ, bool> tempPointKey = new KeyValue<VecXYZ, bool>(new VecXYZ(pointsKey[i + 1].mKey),
                                                                                pointsKey[i + 1].mValue);
                    pointsKey[i + 1] = pointsKey[i + 2];
                    pointsKey[i + 2] = tempPointKey;
                }
            }
        }


        internal static List<EqRay> MakeRayListFromPolygon(MCppLink.NCTreeStructW tree, int layerID)
        {
            try
            {
                // Returns null when the layer cannot be made current or has no polygon. A null
                // tree throws and also ends in null.
                if (!tree.NODE_SetAsCurrent(layerID))
                    return null;
                MCppLink.PolygonW polygonL = tree.PLATE_GetPolygon(-1);
                if(polygonL == null)
                    return null;
                // The orientation is reversed before the transform, so the rays run opposite to
                // the stored point order.
                polygonL.ChangeSenseOfRotation();
                int machineNumber = tree.NODE_GetMachineNumber();
                // Layers whose machine number is 40007 are transformed with the plate matrix of
                // layerID, and all others with the current node matrix.
                if (machineNumber == (10000 * 4) + 7)
                    polygonL.Trans(tree.PLATE_GetMatrix(layerID));
                else
                    polygonL.Trans(tree.NODE_GetCurrentMatrix());

                List<EqRay> rays = new List<EqRay>();
                EqRay ray;
                // Builds one ray per edge, closing with the edge from the last point back to the
                // first, so n points give n rays. Each ray is tagged with its start point's iTyp.
                for (int i = 0; i < polygonL.Count; i++)
                {
                    if (i < polygonL.Count - 1)
                    {
                        MCppLink.PolyPointW p1 = polygonL.Item(i);
                        MCppLink.PolyPointW p2 = polygonL.Item(i + 1);
                        ray = new EqRay(true, p1.X, p1.Y, p1.Z, p2.X, p2.Y, p2.Z, p1.iTyp);
                    }
                    else
                    {
                        MCppLink.PolyPointW p1 = polygonL.Item(i);
                        MCppLink.PolyPointW p2 = polygonL.Item(0);
                        ray = new EqRay(true, p1.X, p1.Y, p1.Z, p2.X, p2.Y, p2.Z, p1.iTyp);
                    }
                    rays.Add(ray);
                }

                return rays;
            }
            catch (Exception exc)
            {
                Globals.AddError(exc);
                return null;
            }
        }
        /// <summary>
        /// Returns a list of EqPlanes that contain the points and the normalized second direction.
        /// </summary>
        /// <param name="rays">Los rayos</param>
        /// <returns>Die EqPlanes</returns>
        internal static List<EqPlane> GetPlaneListAboutEqrays(List<EqRay> rays)
        {
            try
            {
                if (rays == null)
                    return null;

                List<EqPlane> eqPlanes = new List<EqPlane>();
                // The fallback direction comes from the first ray whose XY length exceeds 0.1,
                // projected to Z = 0 and normalized. If no ray qualifies, xyz stays null, and a
                // later fallback throws and makes the call return null.
                VecXYZ xyz = null;
                foreach (EqRay ray in rays)
                {
                    if (ray.Dir.LengthXY() > EPS1)
                    {
                        xyz = new VecXYZ(ray.Dir);
                        xyz.Z = 0;
                        xyz.Normalize();
                        break;
                    }
                }
                foreach (EqRay ray in rays)
                {
                    EqPlane plane = new EqPlane(ray.Org, VecXYZ.Normalize(ray.Dir));
                    // Rotates the ray's XY direction by +90 degrees about Z, so (1,0,z) becomes
                    // (0,1,0). This gives a horizontal direction perpendicular to the ray.
                    VecXYZ dir = new VecXYZ((-1) * ray.Dir.Y, ray.Dir.X, 0);

                    dir.Normalize();
                    EqPlane secondPlane = new EqPlane(ray.Org, dir);
                    EqRay interRay = EqPlane.GetInterRay(plane, secondPlane);
                    // When GetInterRay returns null for the two planes, the horizontal fallback
                    // direction is used in its place.
                    if (interRay == null)
                        interRay = new EqRay(false, ray.Org, new VecXYZ(xyz));
                    // Produces one plane per ray, in ray order. Each sits at Org plus half of Dir
                    // and uses the normalized intersection direction and the ray's tag as an int.
                    eqPlanes.Add(new EqPlane((ray.Org + (ray.Dir * 0.5)), VecXYZ.Normalize(interRay.Dir), (int)ray.Tag));
                }

                return eqPlanes;
            }
            catch (Exception exc)
            {
                Globals.AddError(exc);
            }

            return null;
        }

        /// <summary>
        /// Schneidet die polyPointW in ebenen Flächen und bestimmt die Typen von diesen, entweder die Drehrichtung oder 
        /// die Ausnehmung
        /// </summary>
        public static void AnalysePolygonEdges(MCppLink.PolygonW poly, bool clockWise, bool setTypToNext)
        {
            try
            {
                // Polygons with fewer than three points are left untouched.
                if (poly == null || poly.Count < 3)
                    return;

                // Visits every edge from point i to the next point, wrapping from the last point
                // to point 0. The type is written to the edge's start point, or to its end point
                // when setTypToNext is set, so each point is written exactly once.
                for (int i = 0; i < poly.Count; i++)
                {
                    MCppLink.PolyPointW nextPoint;
                    if (i == poly.Count - 1)
                        nextPoint = poly.Item(0);
                    else
                        nextPoint = poly.Item(i + 1);

                    MCppLink.PolyPointW p;
                    if (setTypToNext)
                        p = nextPoint;
                    else
                        p = poly.Item(i);

                    // An X change under 0.01 gives Typ 0. For clockwise, decreasing X gives 1 and
                    // increasing X gives 2, and counter-clockwise swaps the two. For example,
                    // clockwise from X=0 to X=5 gives 2, and from X=0 to X=-5 gives 1.
                    if (clockWise)
                    {
                        if (Math.Abs(nextPoint.X - poly.Item(i).X) < EPS2)
                            p.Typ = 0;
                        else if (nextPoint.X < poly.Item(i).X)
                            p.Typ = 1; //der falsche Typ
                        else
                            p.Typ = 2; //richtige Typ
                    }
                    else
                    {
                        if (Math.Abs(nextPoint.X - poly.Item(i).X) < EPS2)
                            p.Typ = 0;
                        else if (nextPoint.X > poly.Item(i).X)
                            p.Typ = 1; //der falsche Typ
                        else
                            p.Typ = 2; //richtige Typ
                    }
                }
            }
            catch (Exception exc)
            {
                Globals.AddError(exc);
            }
        }

        public static bool IsArrisCorner(VecXY a, VecXY b)
        {
            try
            {
                // new VecXY(-a.Y, a.X) is a rotated 90 degrees to the left, and its dot with a is
                // zero. The value therefore equals a.X*b.Y - a.Y*b.X, which is positive when b
                // turns counter-clockwise from a. a=(1,0) with b=(0,1) gives 1 and true, b=(0,-1)
                // gives -1 and false, and collinear vectors give 0 and false.
                double d = VecXY.Dot(new VecXY(-a.Y, a.X), a + b);
                if (d > 0)
                    return true;
            }
            catch (Exception exc)
            {
                Globals.AddError(exc);
            }

            return false;
        }
        /// <summary>
        /// Drops Z by building VecXY values and then applies the same left-turn test.
        /// </summary>
        public static bool IsArrisCorner(VecXYZ a, VecXYZ b)
        {
            try
            {
                return IsArrisCorner(new VecXY(a), new VecXY(b));
            }
            catch (Exception exc)
            {
                Globals.AddError(exc);
            }

            return false;
        }
        #endregion Statische Methoden

        /// <summary>
        /// Splits the string into groups on ':' and each group into fields on ';'. It adds up field
        /// index 1 of every group that has at least eight fields and skips shorter groups. Two such
        /// groups with "0,5" and "0.25" in that field give 0.75.
        /// </summary>
        public static double GetSillsHeightFromString(string vals)
        {//Bsp."10;0,5;0:10;0,5;0,42"
            try
            {
                if (string.IsNullOrEmpty(vals))
                    return 0;
                string[] split1 = vals.Split(':');
                if(split1 == null || split1.Length == 0)
                    return 0;
                double result = 0;
                for (int i = 0; i < split1.Length; i++)
                {
                    string[] split2 = split1[i].Split(';');
                    if (split2 == null || split2.Length < 8)
                        continue;
                    // Parsing goes through GetDoubleOfString, so either decimal separator works. A
                    // field that cannot be parsed throws, and the whole call returns 0, not a
                    // partial sum.
                    result += StaticHelperMethods.GetDoubleOfString(split2[1]);
                }

                return result;
            }
            catch (Exception exc)
            {
                Globals.AddError(exc);
            }

            return 0;
        }
    }




}
