/*
 * Typed list of D2DPenMM objects on CollectionBase; Add ignores null and indexing casts stored
 * entries back to D2DPenMM.
 */
namespace BeaverDll.View2D
{
    public class D2DPenMMCollection : System.Collections.CollectionBase
    {

        public int Add(D2DPenMM obj)
        {
            if (obj != null)
            {
                return List.Add(obj);
            }
            // A null argument is not stored, and -1 stands in for the index.
            return -1;
        }

        public new D2DPenMM this[int i]
        {
            get
            {
                return (D2DPenMM)List[i];
            }
            set
            {
                List[i] = value;
            }
        }
    }
}
