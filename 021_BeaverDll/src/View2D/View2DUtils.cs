/*
 * Maps filter numbers to a colour and pen index. Each ComponentColor pairs one colour and pen
 * index with a collection of filter numbers. ComponentColorCollection answers lookups for a filter
 * number by scanning its entries in insertion order.
 */
using System.Drawing;
using BeaverDll.Common;


namespace BeaverDll.View2D
{
    public class ComponentColor
    {
        public Color mColor = Color.Black;
        public intCollection mFilterNumbers;
        public byte mPenIndex;
        /// <summary>
        /// mPenIndex stays 0 here, the same value getPenIndex returns when no entry matches.
        /// </summary>
        public ComponentColor(Color c, intCollection ic)
        {
            mColor = c;
            mFilterNumbers = new intCollection(ic);
        }

        public ComponentColor(Color c, intCollection ic, byte penIndex)
        {
            mColor = c;
            mFilterNumbers = new intCollection(ic);
            mPenIndex = penIndex;
        }
    }

    public class ComponentColorCollection : System.Collections.CollectionBase
    {
        public int Add(ComponentColor cc)
        {
            return List.Add(cc);
        }

        public Color getColor(int filterNumber)
        {
            // The first entry whose FindVal result is non-negative wins, so a number in several
            // entries gets the earliest colour; with no match the result is Color.Empty.
            foreach (ComponentColor compColor in List)
            {
                if (compColor.mFilterNumbers.FindVal(filterNumber) >= 0)
                {
                    return compColor.mColor;
                }
            }
            return Color.Empty;
        }

        public byte getPenIndex(int filterNumber)
        {
            foreach (ComponentColor compColor in List)
            {
                if (compColor.mFilterNumbers.FindVal(filterNumber) >= 0)
                {
                    return compColor.mPenIndex;
                }
            }
            return 0;
        }

        public new ComponentColor this[int index]
        {
            get
            {
                return (ComponentColor)List[index];
            }
            set
            {
                List[index] = value;
            }
        }
    }
}
