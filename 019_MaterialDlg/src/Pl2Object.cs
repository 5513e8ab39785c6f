/*
 * Defines a tree node that holds a child list and a parent reference; a new node starts as a group
 * with no children and no parent.
 */
using System;
using System.Collections.Generic;

namespace MaterialDlg
{
    public class Pl2Object
    {
        public eNodeType mNodeType = eNodeType.ctGroup;
        public Guid mId;
        public string mName;
        public string mLongName;
        public List<Pl2Object> mChilds = new List<Pl2Object>();
        public Pl2Object mParent = null;
        public string AbsIdx;
    }
}
