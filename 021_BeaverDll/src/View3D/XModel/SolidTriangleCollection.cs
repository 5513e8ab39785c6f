/*
 * Wraps CollectionBase's untyped list so that adding, finding, removing and indexing take
 * SolidTriangle values. Add returns the index where the item landed.
 */
using System.Collections;

namespace BeaverDll.View3D.XModel
{
    public class SolidTriangleCollection : CollectionBase
    {
        public int Add(SolidTriangle t)
        {
            return List.Add(t);
        }
        public int IndexOf(SolidTriangle t)
        {
            return List.IndexOf(t);
        }
        public void Remove(SolidTriangle t)
        {
            List.Remove(t);
        }
        public SolidTriangle this[int i]
        {
            get
            {
                // The cast throws if some other type was put in through CollectionBase's IList
                // interface.
                return (SolidTriangle)List[i];
            }
            set
            {
                List[i] = value;
            }
        }
    }
}
