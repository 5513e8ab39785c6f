/*
 * Text label for collar properties in the 2D view. It keeps every way of placing the text from
 * Obj2DTextMM and only tags the object with the collar filter number, which groups these labels
 * for filtering.
 */
using BeaverDll.Common;
using BeaverDll;
using System;
using System.Drawing;

namespace BeaverDll.View2D
{
    [Serializable]
    public class Obj2DCollarProps : Obj2DTextMM
    {
        public Obj2DCollarProps() : base()            
        {
            // This runs after the base constructor has finished, so this filter number replaces
            // whatever the base left in mFilterNumber.
            this.mFilterNumber = Filters.F_collar_Props;
        }
        public Obj2DCollarProps(string text, int tableItem, eTextPlacePoint place, VecXYZ pos,
        double angle, Brush brush)
        : base(text, tableItem, place, pos, angle, brush)
        {
            this.mFilterNumber = Filters.F_collar_Props;
        }


        public Obj2DCollarProps(string text, int tableItem, eTextPlacePoint place,
                                   VecXY lineP1, VecXY lineP2, double distance, Brush brush)
        : base(text, tableItem, place, lineP1, lineP2, distance, brush)
        {
            this.mFilterNumber = Filters.F_collar_Props;
        }


        public Obj2DCollarProps(string text, int tableItem,  LineXY line1, LineXY  line2,
        double distance, Brush brush) : base(text, tableItem, line1,   line2, distance, brush)
        {
            this.mFilterNumber = Filters.F_collar_Props;
        }
        
        /// <summary>
        /// Starts from the parameterless constructor, which sets the filter, and then CopyBaseData
        /// copies the source's data into the new object.
        /// </summary>
        public override Obj2D Clone()
        {
            Obj2DCollarProps clon = new Obj2DCollarProps();
            clon.CopyBaseData(this);
            return clon;
        }
    }
}
