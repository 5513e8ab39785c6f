/*
 * Holds Pen2D objects in CollectionBase's untyped List and casts them back to Pen2D on read.
 */
using System.Collections.Generic;
using BeaverDll.View2D;

namespace BeaverDll.View2D
{
    public class Pen2DCollection : System.Collections.CollectionBase
    {
        public int Add(Pen2D obj)
        {
            // A null pen is not stored, and -1 marks that no index was given.
            if (obj != null)
                return base.List.Add(obj);
            else
                return -1;
        }

        public Pen2D this[int i]
        {
            get { return ((Pen2D)base.List[i]); }
            set { base.List[i] = value; }
        }
    }
}
