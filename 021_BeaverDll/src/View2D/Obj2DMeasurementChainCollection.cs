/*
 * Typed list of Obj2DMeasurementChain objects built on CollectionBase. Add drops null entries,
 * while the indexer casts on read and stores on write without any check.
 */
using BeaverDll.Common;
using BeaverDll;
using BeaverRes;
namespace BeaverDll.View2D
{
    public class Obj2DMeasurementChainCollection : System.Collections.CollectionBase
    {
        public void Add(Obj2DMeasurementChain obj)
        {
            // A null chain is silently skipped, so Count does not grow for it.
            if (obj != null)
            {
                List.Add(obj);
            }
        }
        public Obj2DMeasurementChain this[int i]
        {
            get
            {
                return ((Obj2DMeasurementChain)List[i]);
            }
            set
            {
                List[i] = value;
            }
        }
    }
}
