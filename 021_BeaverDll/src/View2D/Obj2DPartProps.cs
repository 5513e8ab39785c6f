/*
 * Text label for part drawing schematic properties. It places text through any of the Obj2DTextMM
 * constructors and then gives the object its own filter number. Cloning goes through the
 * parameterless constructor and CopyBaseData, which this class overrides without adding data of
 * its own.
 */
using BeaverDll.Common;
using BeaverDll;
using System;
using System.Drawing;
using BeaverRes;
namespace BeaverDll.View2D
{
    [Serializable]
    public class Obj2DPartProps : Obj2DTextMM
    {
        public Obj2DPartProps() : base()            
        {
            // Each constructor assigns the filter after the base has run, so every instance
            // carries this class's filter number.
            this.mFilterNumber = Filters.F_Part_Drawing_Schematic_Porps;
        }
        public Obj2DPartProps(string text, int tableItem, eTextPlacePoint place, VecXYZ pos,
        double angle, Brush brush)
        : base(text, tableItem, place, pos, angle, brush)
        {
            this.mFilterNumber = Filters.F_Part_Drawing_Schematic_Porps;
        }


        public Obj2DPartProps(string text, int tableItem, eTextPlacePoint place,
                                   VecXY lineP1, VecXY lineP2, double distance, Brush brush)
        : base(text, tableItem, place, lineP1, lineP2, distance, brush)
        {
            this.mFilterNumber = Filters.F_Part_Drawing_Schematic_Porps;
        }


        public Obj2DPartProps(string text, int tableItem, LineXY line1, LineXY  line2,
        double distance, Brush brush) : base(text, tableItem, line1,   line2, distance, brush)
        {
            this.mFilterNumber = Filters.F_Part_Drawing_Schematic_Porps;
        }

        /// <summary>
        /// The new object gets the filter from the parameterless constructor, and everything else
        /// comes from CopyBaseData.
        /// </summary>
        public override Obj2D Clone()
        {
            Obj2DPartProps clon = new Obj2DPartProps();
            clon.CopyBaseData(this);
            return clon;
        }
        /// <summary>
        /// The class has no fields beyond its base, so copying defers entirely to the base
        /// implementation.
        /// </summary>
        public override void CopyBaseData(Obj2D baseObj)
        {
            base.CopyBaseData(baseObj);
        }
    }
}
