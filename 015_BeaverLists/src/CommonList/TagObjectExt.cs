using MCppLink;

namespace BeaverLists.CommonList
{
    public class TagObjectExt : TagObject
    {
        /* for optiruns: also how many pieces have been counted already */
        public int miPiecesCounted;
        public double mdLeftOverLength;
        public eOptiProfile mProfileTyp;

        /// <summary>
        /// The three extra fields keep their defaults: zero, 0.0 and the enum's zero value.
        /// </summary>
        public TagObjectExt(int val, int pos, int treeId) : base(val, pos, treeId)
        {
            /* Empty, because Base constructor does everything */
        }
    }
}
