/*
 * Typed list of EavesPointParam objects built on CollectionBase. Add, IndexOf, the indexer and
 * Insert each pass straight to the inner List, and items are cast back to EavesPointParam when
 * read.
 */
using System;
using System.Collections;

using BeaverDll.Common;

namespace Beaver.Forms.Roof.Defaults
{
    public class EavesPointParamCollection :CollectionBase 
    {
        public EavesPointParamCollection()
        {
        }

        public int Add(EavesPointParam val)
        {
            return this.List.Add(val);
        }

        public int IndexOf(EavesPointParam val)
        {
            // EavesPointParam does not override Equals, so the match is by reference and a Clone
            // of a stored item returns -1.
            return this.List.IndexOf(val);
        }

        public EavesPointParam this[int i]
        {
            get { return (EavesPointParam)this.List[i]; }
            set { this.List[i] = value; }
        }

        public void Insert(EavesPointParam obj, int i)
        {
            // The arguments come in as item then index, and are swapped here for List.Insert.
            this.List.Insert(i, obj);
        }
    }
}
