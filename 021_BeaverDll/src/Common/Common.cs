/*
 * Defines the display-filter tables, number helpers and small collections used by the 3D view
 * code. DisplayFilters turns a filter type constant into a DisplayFilterItem whose mEntrys hold a
 * fixed set of numeric entries, and myList hands a list of MBaseObj to a DisplayFilter on a
 * background task. doubleObj and intObj wrap single values so they can be stored by reference in
 * the CollectionBase-derived doubleCollection and intCollection. Those collections add lookups by
 * value, removal of every match, and copying that builds new wrapper objects instead of sharing
 * the caller's.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using BeaverDll.View3D.XModel;
using MCppLink;


namespace BeaverDll.Common
{
    /// <summary>
    /// List of MBaseObj that can run a display filter over its own contents on a worker thread.
    /// </summary>
    class myList : List<View3D.XModel.MBaseObj>
    {

        internal myList() { }
        /// <summary>
        /// A null or empty input leaves the list empty; otherwise its elements are copied into this
        /// list, so later changes to the source list do not affect this one.
        /// </summary>
        internal myList(List<View3D.XModel.MBaseObj> objs)
        {
            if (objs != null && objs.Count != 0)
            {
                this.AddRange(objs);
            }
        }
        /// <summary>
        /// Returns at once with a thread-pool task that runs SetDisplaymode with this list as its
        /// object set. List&lt;T&gt; is not thread-safe, so this list should not be changed until
        /// the task has completed.
        /// </summary>
        internal System.Threading.Tasks.Task StartAsync(DisplayFilter filter, longArrayW validIDs, eBoxTypes type, NCTreeStructW tree)
        {
            return System.Threading.Tasks.Task.Run(() =>
            {
                filter.SetDisplaymode(validIDs, this, type, tree);
            });
        }

    }
    /// <summary>
    /// Standard filter definitions keyed by the integer type constants below.
    /// </summary>
    public class DisplayFilters
    {
        /// <summary>
        /// Filter type ids accepted by GetStandardFilter; CEILING and MANUAL have no case there.
        /// </summary>
        public const int STRUCTURE = 0;
        public const int ROOF_SURFACES = 1;
        public const int ALLOTHERS = 2;
        public const int WALLS = 3;
        public const int CEILING = 4;
        public const int LAYER = 5;
        public const int LAYER_BC = 6;
        public const int MANUAL = 7;

        /// <summary>
        /// Maps each of 80300 to 80312 to the matching MN_EDGERAFTER_BORDER constant, in order, so
        /// 80300 gives BORDER1 and 80312 gives BORDER13. Any other number returns 0.
        /// </summary>
        public static int SetMachineNumbersForRoofEdge(int number)
        {
            int ret = 0;
            switch (number)
            {
                case 80300:
                    ret = eGlobalE.MN_EDGERAFTER_BORDER1;
                    break;
                case 80301:
                    ret = eGlobalE.MN_EDGERAFTER_BORDER2;
                    break;
                case 80302:
                    ret = eGlobalE.MN_EDGERAFTER_BORDER3;
                    break;
                case 80303:
                    ret = eGlobalE.MN_EDGERAFTER_BORDER4;
                    break;
                case 80304:
                    ret = eGlobalE.MN_EDGERAFTER_BORDER5;
                    break;
                case 80305:
                    ret = eGlobalE.MN_EDGERAFTER_BORDER6;
                    break;
                case 80306:
                    ret = eGlobalE.MN_EDGERAFTER_BORDER7;
                    break;
                case 80307:
                    ret = eGlobalE.MN_EDGERAFTER_BORDER8;
                    break;
                case 80308:
                    ret = eGlobalE.MN_EDGERAFTER_BORDER9;
                    break;
                case 80309:
                    ret = eGlobalE.MN_EDGERAFTER_BORDER10;
                    break;
                case 80310:
                    ret = eGlobalE.MN_EDGERAFTER_BORDER11;
                    break;
                case 80311:
                    ret = eGlobalE.MN_EDGERAFTER_BORDER12;
                    break;
                case 80312:
                    ret = eGlobalE.MN_EDGERAFTER_BORDER13;
                    break;
            }
            return ret;
        }
        /// <summary>
        /// Builds a new item for the given type, passes setShow to it and fills mEntrys with that
        /// type's fixed list. A type with no case, such as CEILING or MANUAL, returns null, so
        /// callers must check the result.
        /// </summary>
        public static DisplayFilterItem GetStandardFilter(int filterType, bool setShow)
        {
            DisplayFilterItem item = null;
            switch (filterType)
            {
                case DisplayFilters.STRUCTURE:
                    item = new DisplayFilterItem(STRUCTURE, setShow);
                    item.mEntrys.Add(10001);
                    item.mEntrys.Add(10118);
                    item.mEntrys.Add(10040);
                    item.mEntrys.Add(10203);
                    item.mEntrys.Add(10010);
                    item.mEntrys.Add(10112);
                    item.mEntrys.Add(10019);
                    item.mEntrys.Add(10020);
                    item.mEntrys.Add(10002);
                    item.mEntrys.Add(10503);
                    item.mEntrys.Add(10009);
                    item.mEntrys.Add(10008);
                    item.mEntrys.Add(10006);
                    item.mEntrys.Add(10007);
                    item.mEntrys.Add(10022);
                    item.mEntrys.Add(10026);
                    item.mEntrys.Add(10024);
                    item.mEntrys.Add(10023);
                    item.mEntrys.Add(10027);
                    item.mEntrys.Add(10025);
                    item.mEntrys.Add(10021);
                    item.mEntrys.Add(10030);
                    item.mEntrys.Add(70002);
                    item.mEntrys.Add(10201);
                    item.mEntrys.Add(10206);
                    item.mEntrys.Add(70006);
                    item.mEntrys.Add(10121);
                    item.mEntrys.Add(10124);
                    item.mEntrys.Add(10125);
                    item.mEntrys.Add(10131);
                    item.mEntrys.Add(10130);
                    item.mEntrys.Add(10122);
                    item.mEntrys.Add(10123);
                    item.mEntrys.Add(10133);
                    item.mEntrys.Add(10126);
                    item.mEntrys.Add(10127);
                    item.mEntrys.Add(10129);
                    item.mEntrys.Add(10003);
                    break;
                case DisplayFilters.ROOF_SURFACES:
                    item = new DisplayFilterItem(ROOF_SURFACES, setShow);
                    item.mEntrys.Add(80004);
                    item.mEntrys.Add(80501);
                    item.mEntrys.Add(80121);
                    item.mEntrys.Add(80400);
                    item.mEntrys.Add(80415);
                    item.mEntrys.Add(80413);
                    item.mEntrys.Add(80412);
                    item.mEntrys.Add(80411);
                    item.mEntrys.Add(80410);
                    item.mEntrys.Add(80414);
                    item.mEntrys.Add(80221);
                    // Appends every integer from MN_EDGERAFTER_BORDER1 up to and including 80312
                    // after the fixed entries. If the constant is above 80312, nothing is added.
                    for (int tempEntry = eGlobalE.MN_EDGERAFTER_BORDER1; tempEntry <= 80312; tempEntry++)
                    {
                        item.mEntrys.Add(tempEntry);
                    }
                    break;
                case DisplayFilters.WALLS:
                    item = new DisplayFilterItem(WALLS, setShow);
                    item.mEntrys.Add(41000);
                    item.mEntrys.Add(41010);
                    item.mEntrys.Add(44001);
                    item.mEntrys.Add(10501);
                    break;
                case DisplayFilters.ALLOTHERS:
                    item = new DisplayFilterItem(ALLOTHERS, setShow);
                    item.mEntrys.Add(70001);
                    item.mEntrys.Add(60003);
                    item.mEntrys.Add(70003);
                    item.mEntrys.Add(70015);
                    item.mEntrys.Add(70009);
                    item.mEntrys.Add(70010);
                    item.mEntrys.Add(70021);
                    item.mEntrys.Add(70011);
                    item.mEntrys.Add(70012);
                    item.mEntrys.Add(70031);
                    item.mEntrys.Add(70101);
                    item.mEntrys.Add(70022);
                    break;
                // LAYER and LAYER_BC share a case and are told apart inside it.
                case DisplayFilters.LAYER:
                case DisplayFilters.LAYER_BC:
                    if (filterType == DisplayFilters.LAYER)
                    {
                        item = new DisplayFilterItem(LAYER, setShow);
                        // The loop stops before 11, so LAYER gets the entries 1 to 10.
                        for (int i = 1; i != 11; i++) item.mEntrys.Add(i);
                    }
                    else
                    {
                        item = new DisplayFilterItem(LAYER_BC, setShow);
                        // LAYER_BC gets the entries 11 to 20.
                        for (int i = 11; i != 21; i++) item.mEntrys.Add(i);
                    }
                    break;
            }
            return item;
        }
    }
    // simple double class
    public class doubleObj
    {
        public const double GEO_EPS = 1E-06;
        /// <summary>
        /// Equals GEO_EPS squared.
        /// </summary>
        public const double GEO_EPS_POW2 = 1E-12;
        public const double EPS_DIM_COMPARE = 0.001;
        public double mVal;

        public doubleObj() { }
        public doubleObj(double val)
        {
            this.mVal = val;
        }

        /// <summary>
        /// Narrows a double to float. Values within 1E-09 of zero become exactly 0, and values at
        /// or beyond the float range are clamped to a fixed large magnitude of the same sign
        /// instead of becoming infinity. Any exception is logged and yields 0.
        /// </summary>
        public static float ValueToFloat(double dV)
        {
            try
            {
                if (Math.Abs(dV) < 1E-09) return 0.0f;
                if (dV >= float.MaxValue) return +1.7014117e+038f;
                if (dV <= float.MinValue) return -1.7014117e+038f;
                return (float)dV;
            }
            catch (Exception ex)
            {
                Common.Globals.AddError(ex);
                return 0.0f;
            }
        }
        /// <summary>
        /// Uses Math.Round's default midpoint-to-even rounding, then formats with the current
        /// culture and turns a comma into a dot. For example, 3.14159 with 2 decimals gives "3,14"
        /// under a comma culture, which becomes "3.14".
        /// </summary>
        public static string ConvertToText(double dis, int decimals)
        {
            return System.Math.Round(dis, decimals).ToString().Replace(",", ".");
        }

        /// <summary>
        /// Converts an angle in degrees to a percent slope, tan(angle) times 100. It then trims
        /// trailing zeros within the decimal part and drops a trailing comma. For example, 45
        /// degrees with 2 decimals gives "100,00" under a comma culture, which becomes "100," and
        /// then "100%".
        /// </summary>
        public static string ConvertAngelToPCString(double val, int decimals, bool withUnit = true)
        {
            try
            {
                double dMyVal = Math.Tan(val * Math.PI / 180) * 100;
                string ret = dMyVal.ToString("F" + decimals, System.Globalization.NumberFormatInfo.CurrentInfo);
                // Looks only at the last `decimals` characters, so zeros before the separator are
                // never removed. With 0 decimals the loop does not run.
                for (int i = ret.Length - 1, stop = ret.Length - decimals - 1; i != stop; i--)
                {
                    if (ret.Substring(i, 1) == "0")
                        ret = ret.Remove(i);
                    else
                        break;
                }
                if (ret.Substring(ret.Length - 1) == ",")
                {
                    ret = ret.Remove(ret.Length - 1);
                }
                if (withUnit)
                    return ret + "%";
                else return ret;
            }
            catch (Exception ex)
            {
                Common.Globals.AddError(ex);
                return "";
            }
        }
        /// <summary>
        /// Radians to degrees; for example, Math.PI gives 180.
        /// </summary>
        public static double toGRAD87(double rad)
        {
            try
            {
                return rad * 180 / Math.PI;
            }
            catch (Exception ex)
            {
                Common.Globals.AddError(ex);
                return 0;
            }
        }
        /// <summary>
        /// Degrees to radians; for example, 90 gives Math.PI / 2.
        /// </summary>
        public static double toRAD87(double grad)
        {
            try
            {
                return grad * Math.PI / 180;
            }
            catch (Exception ex)
            {
                Common.Globals.AddError(ex);
                return 0;
            }
        }
    }
    // double collection
    public class doubleCollection : CollectionBase
    {
        public int Add(doubleObj val)
        {
            return (List.Add(val));
        }
        public int Add(double val)
        {
            return (List.Add(new doubleObj(val)));
        }
        /// <summary>
        /// doubleObj does not override Equals, so IndexOf and Remove match the same object, not an
        /// equal value.
        /// </summary>
        public int IndexOf(doubleObj val)
        {
            return (List.IndexOf(val));
        }
        public void Remove(doubleObj val)
        {
            List.Remove(val);
        }
        public doubleObj this[int i]
        {
            get { return (doubleObj)List[i]; }
            set { List[i] = value; }
        }
        /// <summary>
        /// Returns the index of the first wrapper whose value is exactly equal to val, or -1. There
        /// is no tolerance, so values that differ by rounding do not match, and NaN never matches.
        /// </summary>
        public int FindVal(double val)
        {
            int iReturn = 0;
            foreach (doubleObj teil in this)
            {
                if (teil.mVal == val)
                    return iReturn;
                iReturn += 1;
            }
            return -1;
        }
        public void Insert(int idx, doubleObj val)
        {
            List.Insert(idx, val);
        }
    }
    // simple int class
    public class intObj
    {
        public int mVal;
        public intObj() { }
        public intObj(int val)
        {
            this.mVal = val;
        }
    }
    // int collection
    public class intCollection : CollectionBase
    {
        public intCollection() { }
        /// <summary>
        /// Each value goes into its own new intObj wrapper.
        /// </summary>
        public intCollection(params int[] iFld)
        {
            for (int i = 0; i < iFld.Length; i++)
            {
                this.Add(new intObj(iFld[i]));
            }
        }
        /// <summary>
        /// Copies the array's values by index, from 0 to Count - 1, into new wrappers.
        /// </summary>
        public intCollection(MCppLink.longArrayW array)
        {
            for (int i = 0; i < array.Count; i++)
            {
                this.Add(new intObj(array.ItemVal(i)));
            }
        }
        /// <summary>
        /// Copies the values, not the wrappers, so changing an element of one collection leaves the
        /// other unchanged.
        /// </summary>
        public intCollection(intCollection iFldCol)
        {
            for (int i = 0; i < iFldCol.Count; i++)
            {
                this.Add(new intObj(iFldCol[i].mVal));
            }
        }
        public int Add(intObj val)
        {
            return (List.Add(val));
        }
        public int Add(int val)
        {
            return (List.Add(new intObj(val)));
        }
        /// <summary>
        /// A null argument is ignored. Values are appended in order as new wrappers.
        /// </summary>
        public void Add(intCollection iFldCol)
        {
            if (iFldCol == null) return;
            foreach (intObj val in iFldCol)
            {
                List.Add(new intObj(val.mVal));
            }
        }
        /// <summary>
        /// Matches by object reference, because intObj does not override Equals; use IndexOf(int)
        /// to search by value.
        /// </summary>
        public int IndexOf(intObj val)
        {
            return (List.IndexOf(val));
        }
        /// <summary>
        /// Linear search that returns the first index holding val, or -1.
        /// </summary>
        public int IndexOf(int val)
        {
            for(int i=0;i<this.Count;i++)
            {
                if(val == this[i].mVal) return i;
            }
            return -1;
        }
        public void Remove(intObj val)
        {
            List.Remove(val);
        }
        /// <summary>
        /// Removes every occurrence, not only the first, by searching again from the start after
        /// each removal. For example, {5, 3, 5} with Remove(5) leaves {3}.
        /// </summary>
        public void Remove(int val)
        {
            for (int idx = IndexOf(val); idx > -1; idx = IndexOf(val))
            {
                this.RemoveAt(idx);
            }
        }
        public intObj this[int i]
        {
            get { return (intObj)List[i]; }
            set { List[i] = value; }
        }
        /// <summary>
        /// Deep copy: each value gets a new wrapper, as in the copy constructor.
        /// </summary>
        public intCollection Clone()
        {
            intCollection clone = new intCollection();
            foreach (intObj val in this)
            {
                clone.Add(new intObj(val.mVal));
            }
            return clone;
        }
        /// <summary>
        /// An empty collection returns Int32.MaxValue, which cannot be told apart from a stored
        /// Int32.MaxValue.
        /// </summary>
        public int GetMinValue()
        {
            int min = Int32.MaxValue;
            foreach (intObj val in this)
            {
                if (val.mVal < min)
                    min = val.mVal;
            }
            return min;
        }
        /// <summary>
        /// Gives the same result as IndexOf(int): the first matching index, or -1.
        /// </summary>
        public int FindVal(int val)
        {
            int iReturn = 0;
            foreach (intObj teil in this)
            {
                if (teil.mVal == val)
                    return iReturn;
                iReturn += 1;
            }
            return -1;
        }
        public void Insert(int index, intObj val)
        {
            List.Insert(index, val);
        }
    }
}
