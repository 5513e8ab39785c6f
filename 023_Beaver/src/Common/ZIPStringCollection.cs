/*
 * Keeps a list of strings, taking only strings through its add, remove, lookup and index members,
 * so callers never cast from the untyped list underneath.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace Beaver.Common
{
    public class ZIPStringCollection : System.Collections.CollectionBase
    {
        public ZIPStringCollection()
        {
        }

        public int Add(string ZIPString)
        {
            // Returns the zero-based index at which the string was stored.
            return List.Add(ZIPString);
        }
        public void Remove(string ZIPString)
        {
            List.Remove(ZIPString);
        }
        public bool Contains(string ZIPString)
        {
            return List.Contains(ZIPString);
        }
        public string this[int i]
        {
            get { return (string)List[i]; }
            set { List[i] = value; }
        }
    }
}
