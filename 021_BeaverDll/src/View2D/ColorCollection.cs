/*
 * Keeps an ordered list of Color values on top of CollectionBase, whose untyped List stores each
 * color as a boxed object; every member forwards to that List, and the indexer casts items back to
 * Color.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
namespace BeaverDll.View2D
{
    public class ColorCollection : System.Collections.CollectionBase
    {
        public Color this[int index]
        {
            get
            {
                return (Color)List[index];
            }
            set
            {
                List[index] = value;
            }
        }

        /// <summary>
        /// Returns the zero-based position where the color was appended.
        /// </summary>
        public int Add(Color value)
        {
            return List.Add(value);
        }

        public int IndexOf(Color value)
        {
            return List.IndexOf(value);
        }

        public void Insert(int index, Color value)
        {
            List.Insert(index, value);
        }

        public void Remove(Color value)
        {
            List.Remove(value);
        }

        public bool Contains(Color value)
        {
            return (List.Contains(value));
        }
    }
}
