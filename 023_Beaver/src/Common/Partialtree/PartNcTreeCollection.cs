/*
 * Pairs a source NC tree with a source and a destination ID, and keeps such pairs in a list built
 * on ArrayList. Disposing the collection disposes each pair held, and each pair in turn disposes
 * its tree.
 */
using MCppLink;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using BeaverDll.Common;
using Newtonsoft.Json;

namespace Beaver.Common.Partialtree
{
    /// <summary>
    /// This object owns its tree. After Dispose, sourceNcTree returns null and both IDs read -1.
    /// </summary>
    public class PartialNcTreeObj
    {
        private int mSourceID = -1;
        private int mDestinationID = -1;
        private NCTreeStructW mSourceNcTree = null;

        public PartialNcTreeObj(NCTreeStructW sourceNcTree, int sourceID, int destinationID)
        {
            mSourceID = sourceID;
            mDestinationID = destinationID;
            mSourceNcTree = sourceNcTree;
        }
        public void Dispose()
        {
            if (mSourceNcTree != null)
                mSourceNcTree.Dispose();
            mSourceNcTree = null;
            mDestinationID = -1;
            mSourceID = -1;
        }
        public int sourceID
        {
            get { return mSourceID; }
        }
        public int destinationID
        {
            get { return mDestinationID; }
        }
        public NCTreeStructW sourceNcTree
        {
            get { return mSourceNcTree; }
        }
    }
    /// <summary>
    /// The typed methods are overloads that sit beside ArrayList's object-typed members, so items
    /// of other types can still be stored through those members. The typed indexer getter would
    /// then throw InvalidCastException.
    /// </summary>
    public class PartNcTreeCollection : System.Collections.ArrayList
    {
        public PartNcTreeCollection() { }

        public virtual void Insert(int i, PartialNcTreeObj obj)
        {
            base.Insert(i, obj);
        }
        public virtual void Add(PartialNcTreeObj obj)
        {
            base.Add(obj);
        }
        public virtual int IndexOf(PartialNcTreeObj undoObj)
        {
            return base.IndexOf(undoObj);
        }
        public virtual bool Contains(PartialNcTreeObj obj)
        {
            return base.Contains(obj);
        }
        public virtual void Remove(PartialNcTreeObj obj)
        {
            base.Remove(obj);
        }

        public PartialNcTreeObj this[int i]
        {
            get { return ((PartialNcTreeObj)base[i]); }
            set { base[i] = value; }
        }
        /// <summary>
        /// Disposes the items but leaves them in the list, so each one afterwards holds a null tree
        /// and IDs of -1.
        /// </summary>
        public void Dispose()
        {
            foreach (PartialNcTreeObj obj in this)
                obj.Dispose();
        }
    }
}
