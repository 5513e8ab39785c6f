/*
 * Text label for roof names in the 2D view. It is positioned by one of the Obj2DTextMM
 * constructors, and each constructor then writes a filter number once the base has run. Clone
 * builds an empty instance and copies this one's data into it.
 */
using BeaverDll.Common;
using BeaverDll;
using System;
using System.Drawing;

namespace BeaverDll.View2D
{
    [Serializable]
    public class Obj2DRoofNames : Obj2DTextMM
    {
        public Obj2DRoofNames() : base()            
        {
            // This runs after the base constructor, so the value set here replaces anything the
            // base assigned.
            this.mFilterNumber = 81000;
        }
        public Obj2DRoofNames(string text, int tableItem, eTextPlacePoint place, VecXYZ pos,
        double angle, Brush brush)
        : base(text, tableItem, place, pos, angle, brush)
        {
            this.mFilterNumber = 81015;
        }


        public Obj2DRoofNames(string text, int tableItem, eTextPlacePoint place,
                                   VecXY lineP1, VecXY lineP2, double distance, Brush brush)
        : base(text, tableItem, place, lineP1, lineP2, distance, brush)
        {
            this.mFilterNumber = 81015;
        }


        public Obj2DRoofNames(string text, int tableItem,  LineXY line1, LineXY  line2,
        double distance, Brush brush) : base(text, tableItem, line1,   line2, distance, brush)
        {
            this.mFilterNumber = Filters.F_C_SheetProps;
        }

        /// <summary>
        /// The copy starts from the parameterless constructor, and CopyBaseData then transfers the
        /// source's data.
        /// </summary>
        public override Obj2D Clone()
        {
            Obj2DRoofNames clon = new Obj2DRoofNames();
            clon.CopyBaseData(this);
            return clon;
        }
    }
}
