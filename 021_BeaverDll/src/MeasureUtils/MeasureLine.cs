/*
 * Pairs a two-point line with a line-type tag and keeps such lines in a typed list that skips null
 * on add and insert, while its indexer casts stored items back to MeasureLine.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using BeaverDll.Common;
namespace BeaverDll.MeasureUtils
{
    public class MeasureLine : LineXY    {
        public eLineTypes mLineType;

        /// <summary>
        /// Leaves mLineType at the enum's default (zero) value.
        /// </summary>
        public MeasureLine(VecXY p1, VecXY p2)
            : base(p1, p2)
        {
        }

        public MeasureLine(VecXY p1, VecXY p2, eLineTypes lineType)
            : base(p1, p2)
        {
            this.mLineType = lineType;
        }
    }

    public  class MeasureLineCollection : CollectionBase
    {
        public void Add(MeasureLine obj)
        {
            // CollectionBase rejects null with ArgumentNullException, so this check turns a null
            // argument into a silent no-op instead.
            if (obj != null)
            {
                this.List.Add(obj);
            }
        }

        public void Insert(int i, MeasureLine obj)
        {
            if (obj != null)
            {
                this.List.Insert(i, obj);
            }
        }

        public MeasureLine this[int i]
        {
            get
            {
                return (MeasureLine)this.List[i];
            }
            set
            {
                this.List[i] = value;
            }
        }
        public int IndexOf(MeasureLine line)
        {
            return List.IndexOf(line);
        }
    }
}
