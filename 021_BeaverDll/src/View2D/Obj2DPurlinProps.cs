/*
 * Text label for purlin properties in the 2D view. It reuses every way of placing the text from
 * Obj2DTextMM and sets the purlin filter number in each constructor, so filtering can group these
 * labels.
 */
using BeaverDll.Common;
using BeaverDll;
using System;
using System.Drawing;
namespace BeaverDll.View2D
{
    [Serializable]
    public class Obj2DPurlinProps : Obj2DTextMM
    {
        public Obj2DPurlinProps() : base()            
        {
            // This is set after the base constructor, so this filter number replaces any value the
            // base assigned.
            this.mFilterNumber = Filters.F_purlin_Props;
        }
        public Obj2DPurlinProps(string text, int tableItem, eTextPlacePoint place, VecXYZ pos,
        double angle, Brush brush)
        : base(text, tableItem, place, pos, angle, brush)
        {
            this.mFilterNumber = Filters.F_purlin_Props;
        }


        public Obj2DPurlinProps(string text, int tableItem, eTextPlacePoint place,
                                   VecXY lineP1, VecXY lineP2, double distance, Brush brush)
        : base(text, tableItem, place, lineP1, lineP2, distance, brush)
        {
            this.mFilterNumber = Filters.F_purlin_Props;
        }


        public Obj2DPurlinProps(string text, int tableItem,  LineXY line1, LineXY  line2,
        double distance, Brush brush) : base(text, tableItem, line1,   line2, distance, brush)
        {
            this.mFilterNumber = Filters.F_purlin_Props;
        }

        /// <summary>
        /// The copy starts from the parameterless constructor, which supplies the filter, and
        /// CopyBaseData then takes the source's data.
        /// </summary>
        public override Obj2D Clone()
        {
            Obj2DPurlinProps clon = new Obj2DPurlinProps();
            clon.CopyBaseData(this);
            return clon;
        }
    }
}
