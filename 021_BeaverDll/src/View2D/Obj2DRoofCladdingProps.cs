/*
 * Text label for roof cladding in the 2D view. It takes its positioning from the Obj2DTextMM
 * constructors and marks itself with the roof cladding filter number in each of them, which groups
 * these labels when filtering.
 */
using BeaverDll.Common;
using BeaverDll;
using System;
using System.Drawing;

namespace BeaverDll.View2D
{
    [Serializable]
    public class Obj2DRoofCladdingProps : Obj2DTextMM
    {
        public Obj2DRoofCladdingProps() : base()            
        {
            // This runs after the base constructor, so this filter number replaces anything the
            // base stored.
            this.mFilterNumber = Filters.F_Roof_Cladding;
        }


        public Obj2DRoofCladdingProps(string text, int tableItem, eTextPlacePoint place, VecXYZ pos,
        double angle, Brush brush)
        : base(text, tableItem, place, pos, angle, brush)
        {
            this.mFilterNumber = Filters.F_Roof_Cladding;
        }


        public Obj2DRoofCladdingProps(string text, int tableItem, eTextPlacePoint place,
                                   VecXY lineP1, VecXY lineP2, double distance, Brush brush)
        : base(text, tableItem, place, lineP1, lineP2, distance, brush)
        {
            this.mFilterNumber = Filters.F_Roof_Cladding;
        }


        public Obj2DRoofCladdingProps(string text, int tableItem,  LineXY line1, LineXY  line2,
        double distance, Brush brush) : base(text, tableItem, line1,   line2, distance, brush)
        {
            this.mFilterNumber = Filters.F_Roof_Cladding;
        }


        /// <summary>
        /// Cloning creates an empty instance through the parameterless constructor and fills it
        /// from this object with CopyBaseData.
        /// </summary>
        public override Obj2D Clone()
        {
            Obj2DRoofCladdingProps clon = new Obj2DRoofCladdingProps();
            clon.CopyBaseData(this);
            return clon;
        }
    }
}
