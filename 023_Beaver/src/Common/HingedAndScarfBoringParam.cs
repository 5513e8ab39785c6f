/*
 * Holds one set of boring settings as public fields with preset defaults. Clone copies them field
 * by field into a new instance, so a caller can change the copy and leave the source as it was.
 */
namespace Beaver.Common
{
    public class HingedAndScarfBoringParam
    {
        public int miRefSide1 = 2;
        public int miRefSide2 = 4;
        public double mdBohrDia = 1.6;
        public int miARF = 1;
        public double mdPosX1 = 25.0;
        public double mdPosX2 = 25.0;
        public double mdCross1 = 5.0;
        public double mdCross2 = 5.0;

        public HingedAndScarfBoringParam()
        {

        }

        /// <summary>
        /// All eight fields are value types, so the copy shares nothing with the source; a field
        /// added to the class must also be listed here, or the copy keeps its default.
        /// </summary>
        public HingedAndScarfBoringParam Clone()
        {
            return new HingedAndScarfBoringParam()
            {
                miRefSide1 = miRefSide1,
                miRefSide2 = miRefSide2,
                miARF = miARF,
                mdBohrDia = mdBohrDia,
                mdPosX1 = mdPosX1,
                mdPosX2 = mdPosX2,
                mdCross1 = mdCross1,
                mdCross2 = mdCross2
            };
        }
    }
}
