/*
 * Adds four doubles to TagObject, all set by one constructor that also forwards value, position
 * and a single tree id to the base.
 */
namespace BeaverLists.CommonList
{
    public class TagObjectDouble : TagObject
    {
        public double mdVal { get; set; }
        public double mdVal2 { get; set; }
        public double mdVal3 { get; set; }
        public double mdVal4 { get; set; }

        public TagObjectDouble(int val, int pos, int treeId, double dVal, double dVal2, double dVal3, double dVal4) : base(val, pos, treeId)
        {
            this.mdVal = dVal;
            this.mdVal2 = dVal2;
            this.mdVal3 = dVal3;
            this.mdVal4 = dVal4;
        }
    }
}
