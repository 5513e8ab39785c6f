/*
 * Text label for timber work properties in the 2D view. All four constructors, after placing text
 * through Obj2DTextMM, set the same F_C_SheetProps filter number. Clone goes through the
 * parameterless constructor and CopyBaseData.
 */
using BeaverDll.Common;
using BeaverDll;
using System;
using System.Drawing;

namespace BeaverDll.View2D
{
    [Serializable]
    public class Obj2DTimberWorkProps : Obj2DTextMM
    {
        public Obj2DTimberWorkProps() : base()            
        {
            // Set after the base constructor, so this filter number replaces whatever the base
            // stored.
            this.mFilterNumber = Filters.F_C_SheetProps;
        }
        public Obj2DTimberWorkProps(string text, int tableItem, eTextPlacePoint place, VecXYZ pos,
        double angle, Brush brush)
        : base(text, tableItem, place, pos, angle, brush)
        {
            this.mFilterNumber = Filters.F_C_SheetProps;
        }


        public Obj2DTimberWorkProps(string text, int tableItem, eTextPlacePoint place,
                                   VecXY lineP1, VecXY lineP2, double distance, Brush brush)
        : base(text, tableItem, place, lineP1, lineP2, distance, brush)
        {
            this.mFilterNumber = Filters.F_C_SheetProps;
        }


        public Obj2DTimberWorkProps(string text, int tableItem,  LineXY line1, LineXY  line2,
        double distance, Brush brush) : base(text, tableItem, line1,   line2, distance, brush)
        {
            this.mFilterNumber = Filters.F_C_SheetProps;
        }

        /// <summary>
        /// The parameterless constructor supplies the filter, and CopyBaseData copies the remaining
        /// data from this instance.
        /// </summary>
        public override Obj2D Clone()
        {
            Obj2DTimberWorkProps clon = new Obj2DTimberWorkProps();
            clon.CopyBaseData(this);
            return clon;
        }
    }
}
