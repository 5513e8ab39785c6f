/*
 * Text label for roof edge properties in the 2D view. It reuses the Obj2DTextMM constructors for
 * placing the text and then assigns a filter number after each base constructor has run. Cloning
 * relies on the parameterless constructor plus CopyBaseData.
 */
using BeaverDll.Common;
using BeaverDll;
using System;
using System.Drawing;

namespace BeaverDll.View2D
{
    [Serializable]
    public class Obj2DRoofEdgeProps : Obj2DTextMM
    {
        public Obj2DRoofEdgeProps() : base()            
        {
            // Assigned after the base constructor, so this value replaces whatever the base stored
            // in mFilterNumber.
            this.mFilterNumber = Filters.F_Roof_Edge_Props;
        }
        public Obj2DRoofEdgeProps(string text, int tableItem, eTextPlacePoint place, VecXYZ pos,
        double angle, Brush brush)
        : base(text, tableItem, place, pos, angle, brush)
        {
            this.mFilterNumber = Filters.F_Roof_Edge_Props;
        }


        public Obj2DRoofEdgeProps(string text, int tableItem, eTextPlacePoint place,
                                   VecXY lineP1, VecXY lineP2, double distance, Brush brush)
        : base(text, tableItem, place, lineP1, lineP2, distance, brush)
        {
            this.mFilterNumber = Filters.F_Roof_Edge_Props;
        }


        public Obj2DRoofEdgeProps(string text, int tableItem,  LineXY line1, LineXY  line2,
        double distance, Brush brush) : base(text, tableItem, line1,   line2, distance, brush)
        {
            this.mFilterNumber = Filters.F_C_SheetProps;
        }

        /// <summary>
        /// The new instance takes its filter from the parameterless constructor, and CopyBaseData
        /// then copies the source's data into it.
        /// </summary>
        public override Obj2D Clone()
        {
            Obj2DRoofEdgeProps clon = new Obj2DRoofEdgeProps();
            clon.CopyBaseData(this);
            return clon;
        }
    }
}
