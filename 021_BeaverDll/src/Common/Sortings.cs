/*
 * BubbleSort offers static in-place ascending bubble sorts over several collection types, and some
 * of them move a parallel list along with the keys. Each pass moves the largest remaining key to
 * the end, so the inner bound shrinks by one per pass. The strict > comparison keeps equal keys in
 * their original order. Exceptions are caught and passed to Globals.AddError, which leaves the
 * data in whatever order it reached. QuickSort is a separate instance-based quicksort for int
 * arrays; it keeps the array in a field during its recursive calls.
 */
using System;
using System.Collections.Generic;
using MCppLink;

namespace BeaverDll.Common
{
    public class BubbleSort
    {
        /// <summary>
        /// Rows are ordered by column 0, and the column 1 value moves with its row. For example,
        /// {{3,7},{1,9}} becomes {{1,9},{3,7}}. Only columns 0 and 1 are swapped.
        /// </summary>
        public static void Sort(ref double[,] toSort)
        {
            try
            {
                int n = toSort.GetLength(0);
                for (int pass = 0; pass < n; pass++)
                {
                    for (int i = 0; i < n - 1 - pass; i++)
                    {
                        if (toSort[i, 0] > toSort[i + 1, 0])
                        {
                            double first = toSort[i, 0];
                            toSort[i, 0] = toSort[i + 1, 0];
                            toSort[i + 1, 0] = first;
                            double second = toSort[i, 1];
                            toSort[i, 1] = toSort[i + 1, 1];
                            toSort[i + 1, 1] = second;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
        }

        public static void DateSort(string[] Dates)
        {
            try
            {
                // pass counts down, so after each round the last element in the range holds the
                // latest date so far.
                for (int pass = Dates.Length; pass > 1; pass--)
                {
                    for (int i = 1; i < pass; i++)
                    {
                        // A string that does not parse is logged and counted as -1, so it sorts
                        // before every valid date. Both strings are parsed again at each
                        // comparison.
                        if (getLongDate(Dates, i - 1) > getLongDate(Dates, i))
                            exchange(Dates, i - 1, i);
                    }
                }
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
        }


        private static void exchange(string[] Dates, int i, int j)
        {
            try
            {
                string temp = Dates[i];
                Dates[i] = Dates[j];
                Dates[j] = temp;
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
        }

        private static long getLongDate(string[] Dates, int index)
        {
            try
            {
                // Convert.ToDateTime(string) reads the text with the current culture's date
                // format.
                DateTime dt = Convert.ToDateTime(Dates[index]);
                return dt.Ticks;
            }
            catch (Exception e)
            {
                Globals.AddError(e);
                return -1;
            }
        }

        /// <summary>
        /// Whole doubleObj elements are swapped, ordered by their mVal.
        /// </summary>
        public static void Sort(ref doubleCollection toSort)
        {
            try
            {
                int n = toSort.Count;
                for (int pass = 0; pass < n; pass++)
                {
                    for (int i = 0; i < n - 1 - pass; i++)
                    {
                        if (toSort[i].mVal > toSort[i + 1].mVal)
                        {
                            doubleObj dObj = toSort[i];
                            toSort[i] = toSort[i + 1];
                            toSort[i + 1] = dObj;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
        }

        public static void Sort(ref intCollection toSort)
        {
            try
            {
                int n = toSort.Count;
                for (int pass = 0; pass < n; pass++)
                {
                    for (int i = 0; i < n - 1 - pass; i++)
                    {
                        if (toSort[i].mVal > toSort[i + 1].mVal)
                        {
                            intObj iObj = toSort[i];
                            toSort[i] = toSort[i + 1];
                            toSort[i + 1] = iObj;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
        }

        /// <summary>
        /// Elements are ordered by mKey, and each value list moves with its key.
        /// </summary>
        public static void Sort(ref List<KeyValue<int, List<int>>> toSort)
        {
            try
            {
                int n = toSort.Count;
                for (int pass = 0; pass < n; pass++)
                {
                    for (int i = 0; i < n - 1 - pass; i++)
                    {
                        if (toSort[i].mKey > toSort[i + 1].mKey)
                        {
                            KeyValue<int, List<int>> value = toSort[i];
                            toSort[i] = toSort[i + 1];
                            toSort[i + 1] = value;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }


        }

        /// <summary>
        /// Rays are ordered by OrgX, read through Item and written back through SetItem.
        /// </summary>
        public static void Sort(EqRayArrayW toSort)
        {
            try
            {
                int n = toSort.Count;
                for (int pass = 0; pass < n; pass++)
                {
                    for (int i = 0; i < n - 1 - pass; i++)
                    {
                        if (toSort.Item(i).OrgX > toSort.Item(i + 1).OrgX)
                        {
	                        EqRayW value = toSort.Item(i);
	                        toSort.SetItem(i, toSort.Item(i + 1));
	                        toSort.SetItem(i + 1, value);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
        }

        /// <summary>
        /// planes is swapped in step with toSort, so planes[i] stays paired with toSort[i]. If
        /// planes is shorter, the index exception is caught and logged, and both lists stay partly
        /// sorted.
        /// </summary>
        public static void Sort(List<double> toSort, List<EqPlane> planes)
        {
            try
            {
                int n = toSort.Count;
                for (int pass = 0; pass < n; pass++)
                {
                    for (int i = 0; i < n - 1 - pass; i++)
                    {
                        if (toSort[i] > toSort[i + 1])
                        {
                            double sortVal = toSort[i];
                            toSort[i] = toSort[i + 1];
                            toSort[i + 1] = sortVal;
                            EqPlane plane = planes[i];
                            planes[i] = planes[i + 1];
                            planes[i + 1] = plane;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
        }

        /// <summary>
        /// Rays are ordered by the distance from their origin to startPt, nearest first, and the
        /// planes follow. Distances are computed again at each comparison.
        /// </summary>
        public static void Sort(List<EqRay> toSort, List<EqPlane> planes, VecXYZ startPt)
        {
            try
            {
                int n = toSort.Count;
                for (int pass = 0; pass < n; pass++)
                {
                    for (int i = 0; i < n - 1 - pass; i++)
                    {
                        if (toSort[i].Org.GetDistanceTo(startPt) > toSort[i + 1].Org.GetDistanceTo(startPt))
                        {
                            EqRay sortVal = toSort[i];
                            toSort[i] = toSort[i + 1];
                            toSort[i + 1] = sortVal;
                            EqPlane plane = planes[i];
                            planes[i] = planes[i + 1];
                            planes[i + 1] = plane;           
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
        }

    }

    public class QuickSort
    {

        int[] a;
        int n;

        /// <summary>
        /// Sorts the caller's array in place; an empty array returns with no change.
        /// </summary>
        public void sort(int[] a)
        {
            this.a = a;
            n = a.Length;
            if (n > 0)
                quicksort(0, n - 1);
        }

        private void quicksort(int lo, int hi)
        {
            int i = lo;
            int j = hi;
            // The pivot is the value at the middle index; for example, lo=0 and hi=4 give a[2].
            int m = a[(lo + hi) / 2];
            do
            {
                // The pivot value lies inside the range, so these scans stop at or before it and
                // do not run past lo or hi.
                for (; a[i] < m; i++) ;
                for (; a[j] > m; j--) ;
                // Equal elements are swapped as well and both indices move on, so runs of equal
                // values still shrink the range.
                if (i <= j)
                {
                    exchange(i, j);
                    i++;
                    j--;
                }
            } while (i <= j);

            // Only subranges holding more than one element are sorted again.
            if (lo < j)
            {
                quicksort(lo, j);
            }
            if (i < hi)
            {
                quicksort(i, hi);
            }
        }

        private void exchange(int i, int j)
        {
            int temp = a[i];
            a[i] = a[j];
            a[j] = temp;
        }
    }
}
