/*
 * Keeps an in-memory tree of NcTreeNode objects keyed by integer id, with node 0 as its root, plus
 * a separate dictionary of joints whose client lists name tree nodes. Callers create nodes under
 * the current parent, move the current node and parent, walk and filter boughs, copy boughs
 * between stores, renumber and delete, and each of these keeps parent ids, client lists, joints
 * and the current and parent pointers in step. A node's placement is a 12-double affine matrix
 * combined with its movements, and Global multiplies these up to the root. Save and Load write and
 * read the whole tree as nested XML, while native string copies and GC handles stay alive until
 * FreeStrings or FreeSolids releases them.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml;

namespace MCppLink
{
    /// <summary>
    /// The node store behind NCTreeStructW: nodes by id, the id counter, the current node and the
    /// current parent whose clients the client calls walk, joints, and the XML file.
    /// </summary>
    internal class NcTreeStore
    {
        /// <summary>
        /// Every tree node by id, the root 0 included; a node's mParentID and its parent's mClients
        /// must name each other.
        /// </summary>
        public Dictionary<int, NcTreeNode> mNodes = new Dictionary<int, NcTreeNode>();
        /// <summary>
        /// Joints share the id space with the nodes, since NewID skips ids taken in either
        /// dictionary, but they are not part of the tree: their mClients hold the ids of the tree
        /// nodes they join, not children.
        /// </summary>
        public Dictionary<int, NcTreeNode> mJoints = new Dictionary<int, NcTreeNode>();
        /// <summary>
        /// The id that Get(-1) resolves to; Delete and ChangeIDs move it when its node goes away or
        /// is renumbered.
        /// </summary>
        public int mCurrent;
        /// <summary>
        /// The node that Create(-1, ...) attaches new nodes to.
        /// </summary>
        public int mParent;
        /// <summary>
        /// -1 means no current joint; Load resets it to that.
        /// </summary>
        public int mCurrentJoint = -1;
        /// <summary>The next free id; GetLastID hands it out and a new node takes it.</summary>
        public int mNextID = 1;
        /// <summary>
        /// SetPlacingTyp: true local, false world; unset, components are placed in their parent's
        /// axes and axis points are read in the world, as the callers that never set it expect.
        /// </summary>
        public bool? mLocalPlacing;
        public bool mWriting;
        public List<int> mGenLevels = new List<int>();
        public string mSelected;
        public List<ParameterW> mPending = new List<ParameterW>();
        public int mRefPage = -1;
        public int mBoolOperation;
        public List<int> mSolids = new List<int>();
        /// <summary>
        /// Unmanaged copies keyed by content, so one string value is allocated only once for the
        /// life of the tree.
        /// </summary>
        private Dictionary<string, IntPtr> mStrings = new Dictionary<string, IntPtr>();

        /// <summary>
        /// Numbers are written and first read with the invariant culture, so a file reads back the
        /// same on any locale.
        /// </summary>
        static readonly CultureInfo IC = CultureInfo.InvariantCulture;

        /// <summary>
        /// A new tree numbers its first node 2, the node that the callers read a new tree's first
        /// node by (a saved group, a buffer's first component or wrapper).
        /// </summary>
        public NcTreeStore(int lastID)
        {
            // The root keeps the default mParentID -1, which is what ends the upward walks in
            // FindParent and Global.
            NcTreeNode root = new NcTreeNode { mID = 0, mName = "root" };
            mNodes[0] = root;
            // Ids 0 and 1 are never handed out by the counter: lastID 0 or 1 makes the first new
            // node 2, and lastID 10 makes it 10.
            mNextID = Math.Max(2, lastID);
        }

        /// <summary>
        /// -1 stands for the current node.
        /// </summary>
        public NcTreeNode Get(int id)
        {
            NcTreeNode n;
            // An unknown id gives null rather than throwing, and every caller here checks for it.
            return mNodes.TryGetValue(id == -1 ? mCurrent : id, out n) ? n : null;
        }

        /// <summary>
        /// Null only when mCurrent names no node.
        /// </summary>
        public NcTreeNode Cur { get { return Get(-1); } }

        public int NewID()
        {
            while (mNodes.ContainsKey(mNextID) || mJoints.ContainsKey(mNextID)) mNextID++;
            // The loop skips ids already taken in either dictionary, for example ids kept by
            // Insert with transferIDs or read by Load, and the post-increment keeps this counter
            // from returning the same id twice.
            return mNextID++;
        }

        /// <summary>
        /// New client of parentID (-1: the current parent); it becomes the current node.
        /// </summary>
        public NcTreeNode Create(int parentID, string name, bool logical)
        {
            // Here -1 means the current parent, not the current node as in Get.
            NcTreeNode parent = Get(parentID == -1 ? mParent : parentID);
            // With an unknown parent nothing is created and the current node stays as it was.
            if (parent == null) return null;
            NcTreeNode n = new NcTreeNode { mID = NewID(), mName = name ?? "", mLogical = logical, mParentID = parent.mID };
            mNodes[n.mID] = n;
            parent.mClients.Add(n.mID);
            // The new node becomes current but mParent is left alone, so repeated Create(-1, ...)
            // calls make siblings appended in call order.
            mCurrent = n.mID;
            return n;
        }

        /// <summary>
        /// -1 here is no node, so a failed search does not pass as the current node.
        /// </summary>
        public bool SetCurrent(int id, bool asParent)
        {
            NcTreeNode n;
            // A failed lookup changes neither the current node nor the parent.
            if (!mNodes.TryGetValue(id, out n)) return false;
            mCurrent = n.mID;
            if (asParent) mParent = n.mID;
            return true;
        }

        public int ClientID(int parentID, int item)
        {
            NcTreeNode n = Get(parentID);
            // parentID -1 resolves to the current node; an item out of range gives -1, so with 3
            // clients item 3 returns -1.
            return (n != null && item >= 0 && item < n.mClients.Count) ? n.mClients[item] : -1;
        }

        /// <summary>
        /// Walks up from nodeID (not counting itself), at most maxSteps steps (-1: to the root),
        /// to the first node whose machine number passes the filter.
        /// </summary>
        public int FindParent(int nodeID, int maxSteps, Predicate<int> filter)
        {
            NcTreeNode n = Get(nodeID);
            // The walk stops at the root, at a missing node, or after maxSteps parents; maxSteps 0
            // tests nothing and returns -1, and maxSteps 1 tests only the direct parent.
            for (int step = 0; n != null && n.mParentID >= 0 && (maxSteps < 0 || step < maxSteps); step++)
            {
                n = Get(n.mParentID);
                // The filter sees only the machine number, and the start node itself is never
                // tested.
                if (n != null && filter(n.mMachine)) return n.mID;
            }
            return -1;
        }

        /// <summary>
        /// The ids of the bough in pre-order, the root first.
        /// </summary>
        public List<int> Bough(int rootID)
        {
            List<int> ids = new List<int>();
            NcTreeNode root = Get(rootID);
            // An unknown root gives an empty list.
            if (root != null) AddBough(root, ids);
            return ids;
        }

        private void AddBough(NcTreeNode n, List<int> ids)
        {
            ids.Add(n.mID);
            foreach (int c in n.mClients)
            {
                NcTreeNode cn;
                // Client ids with no node are skipped along with anything below them; the
                // recursion goes one call deeper per tree level.
                if (mNodes.TryGetValue(c, out cn)) AddBough(cn, ids);
            }
        }

        public longArrayW Filter(IEnumerable<int> ids, Predicate<NcTreeNode> pass)
        {
            longArrayW res = new longArrayW();
            // Each id must be a node here, as ids from Bough are, or the indexer throws; the kept
            // ids stay in their input order.
            foreach (int id in ids) if (pass(mNodes[id])) res.Add(id);
            return res;
        }

        public bool Delete(int id, bool deleteRoot, bool deleteJoints)
        {
            // -1 deletes the current node.
            NcTreeNode n = Get(id);
            if (n == null) return false;
            // Clients go first, each with its whole bough; the list is copied because each
            // recursive call removes its id from n.mClients.
            foreach (int c in new List<int>(n.mClients)) Delete(c, true, deleteJoints);
            // With deleteRoot false only the clients are removed; node 0 is never removed, so the
            // tree always keeps its root.
            if (!deleteRoot || n.mID == 0) return true;
            NcTreeNode p = Get(n.mParentID);
            if (p != null) p.mClients.Remove(n.mID);
            mNodes.Remove(n.mID);
            // The joint values are copied because a joint may be removed from mJoints inside the
            // loop.
            foreach (NcTreeNode j in new List<NcTreeNode>(mJoints.Values))
            {
                j.mClients.Remove(n.mID);
                // Every joint forgets the deleted id; with deleteJoints a joint left with no nodes
                // is dropped as well.
                if (deleteJoints && j.mClients.Count == 0) mJoints.Remove(j.mID);
            }
            // When the current node or the parent lay in the deleted bough they fall back to the
            // deleted node's parent, or to the root when it has none.
            if (!mNodes.ContainsKey(mCurrent)) mCurrent = p != null ? p.mID : 0;
            if (!mNodes.ContainsKey(mParent)) mParent = p != null ? p.mID : 0;
            return true;
        }

        /// <summary>
        /// Copies the bough srcID of src as a client of desID. With transferIDs the source ids are
        /// kept where they are free here; every other node gets a new id. Returns the new root id.
        /// </summary>
        public int Insert(int desID, NcTreeStore src, int srcID, bool transferIDs) { return Insert(desID, src, srcID, transferIDs, false); }

        /// <summary>
        /// withJoints also copies the source's joints whose nodes all lie in the bough. The source's
        /// node 0 stands for its clients: they are copied, and desID is returned. With transferIDs
        /// the nodes created here afterwards take ids beyond the source's, which no node copied
        /// from it needs.
        /// </summary>
        public int Insert(int desID, NcTreeStore src, int srcID, bool transferIDs, bool withJoints)
        {
            // -1 on either side means that store's current node.
            NcTreeNode des = Get(desID), s = src.Get(srcID);
            if (des == null || s == null) return -1;
            // Source id to new id; it sets each copy's parent and translates the joints' node
            // lists.
            Dictionary<int, int> map = new Dictionary<int, int>();
            int id = des.mID;
            // The client list is copied first because src may be this store with des as its root,
            // and then the copies are appended to the very list being walked.
            if (s.mID == 0) foreach (int c in new List<int>(s.mClients)) CopyBough(des, src, src.mNodes[c], transferIDs, map);
            else id = CopyBough(des, src, s, transferIDs, map);
            // Raises the counter past the source's ids: with src.mNextID 50 and this store's 12
            // the counter becomes 50.
            if (transferIDs && src != this) mNextID = Math.Max(mNextID, src.mNextID);
            // A joint is copied only when it has nodes and every one of them was copied; the copy
            // gets a fresh id, the source's name and machine, and the copies' ids.
            if (withJoints)
                foreach (NcTreeNode j in new List<NcTreeNode>(src.mJoints.Values))
                    if (j.mClients.Count > 0 && j.mClients.TrueForAll(map.ContainsKey))
                    {
                        NcTreeNode nj = new NcTreeNode { mID = NewID(), mName = j.mName, mMachine = j.mMachine };
                        nj.mClients = j.mClients.ConvertAll(c => map[c]);
                        mJoints[nj.mID] = nj;
                    }
            // The new root, or desID when the source root 0 was copied, becomes current; mParent
            // is not changed.
            mCurrent = id;
            return id;
        }

        /// <summary>
        /// The source bough is listed before copying, so a bough may be copied into itself.
        /// </summary>
        private int CopyBough(NcTreeNode des, NcTreeStore src, NcTreeNode s, bool transferIDs, Dictionary<int, int> map)
        {
            // Bough lists the whole source before any copy is added, so copies hung inside the
            // bough are not visited again, and pre-order puts every parent in map before its
            // clients.
            foreach (int srcID in src.Bough(s.mID))
            {
                NcTreeNode sn = src.mNodes[srcID];
                // A source id is kept only when free in both dictionaries here; copying within one
                // store therefore always gets new ids.
                int id = transferIDs && !mNodes.ContainsKey(srcID) && !mJoints.ContainsKey(srcID) ? srcID : NewID();
                // Clone starts with no clients, and the children are appended below as they are
                // copied, in the source's sibling order.
                NcTreeNode n = sn.Clone(id);
                n.mParentID = srcID == s.mID ? des.mID : map[sn.mParentID];
                map[srcID] = id;
                mNodes[id] = n;
                mNodes[n.mParentID].mClients.Add(id);
                // Keeps the counter past any kept source id.
                if (id >= mNextID) mNextID = id + 1;
            }
            return map[s.mID];
        }

        /// <summary>
        /// Renumbers the bough rootID in pre-order, starting with nextID.
        /// </summary>
        public bool ChangeIDs(int rootID, int nextID)
        {
            List<int> ids = Bough(rootID);
            // Node 0 and unknown ids are refused, and nothing is changed.
            if (ids.Count == 0 || rootID == 0) return false;
            Dictionary<int, int> map = new Dictionary<int, int>();
            List<NcTreeNode> nodes = ids.ConvertAll(i => mNodes[i]);
            // The bough's nodes are removed first so that their old ids count as free: bough 5, 6,
            // 7 renumbered from 6 becomes 6, 7, 8.
            foreach (int i in ids) mNodes.Remove(i);
            foreach (int i in ids)
            {
                while (mNodes.ContainsKey(nextID)) nextID++;
                map[i] = nextID;
                // The ids are distinct, so map.Count - 1 is the position of the id just mapped,
                // the same position its node has in nodes.
                mNodes[nextID] = nodes[map.Count - 1];
                nextID++;
            }
            // Ids, parents and clients are translated only after every new id is known; the bough
            // root's own parent lies outside the map and stays.
            foreach (NcTreeNode n in nodes)
            {
                n.mID = map[n.mID];
                if (map.ContainsKey(n.mParentID)) n.mParentID = map[n.mParentID];
                n.mClients = n.mClients.ConvertAll(c => map.ContainsKey(c) ? map[c] : c);
            }
            NcTreeNode p = Get(nodes[0].mParentID);
            // The outside parent still lists the old root id; it is replaced in place, keeping its
            // sibling position.
            if (p != null) p.mClients = p.mClients.ConvertAll(c => c == rootID ? map[rootID] : c);
            // Joint node lists follow the renumbering; ids outside the bough stay as they are.
            foreach (NcTreeNode j in mJoints.Values) j.mClients = j.mClients.ConvertAll(c => map.ContainsKey(c) ? map[c] : c);
            if (map.ContainsKey(mCurrent)) mCurrent = map[mCurrent];
            if (map.ContainsKey(mParent)) mParent = map[mParent];
            // The counter ends past the last id used.
            mNextID = Math.Max(mNextID, nextID);
            return true;
        }

        //
        // matrices: 12 doubles m11 m12 m13 m21 .. m43, a point is a row vector times the matrix
        //

        public static double[] Identity() { return new double[] { 1, 0, 0, 0, 1, 0, 0, 0, 1, 0, 0, 0 }; }

        public static double[] FromW(Matrix43W m)
        {
            // A null matrix counts as no placement.
            if (m == null) return Identity();
            return new double[] { m.Get11(), m.Get12(), m.Get13(), m.Get21(), m.Get22(), m.Get23(), m.Get31(), m.Get32(), m.Get33(), m.Get41(), m.Get42(), m.Get43() };
        }

        /// <summary>
        /// The array must hold at least 12 entries in the order FromW writes.
        /// </summary>
        public static Matrix43W ToW(double[] a) { return new Matrix43W(a[0], a[1], a[2], a[3], a[4], a[5], a[6], a[7], a[8], a[9], a[10], a[11]); }

        /// <summary>
        /// a first, then b.
        /// </summary>
        public static double[] Mul(double[] a, double[] b)
        {
            double[] r = new double[12];
            // Row r of the result is row r of a times b's 3x3 part, and the translation row also
            // adds b's translation, so a point goes through a first: Translation(1,0,0) then a -90
            // turn about Z takes the origin to (0,1,0).
            for (int i = 0; i < 4; i++)
                for (int j = 0; j < 3; j++)
                    r[i * 3 + j] = a[i * 3] * b[j] + a[i * 3 + 1] * b[3 + j] + a[i * 3 + 2] * b[6 + j] + (i == 3 ? b[9 + j] : 0.0);
            return r;
        }

        public static double[] Inverse(double[] m)
        {
            double a = m[0], b = m[1], c = m[2], d = m[3], e = m[4], f = m[5], g = m[6], h = m[7], k = m[8];
            // Determinant of the 3x3 part; a singular one gives the identity instead of dividing
            // by it.
            double det = a * (e * k - f * h) - b * (d * k - f * g) + c * (d * h - e * g);
            if (Math.Abs(det) < 1e-300) return Identity();
            double[] r = new double[12];
            // The adjugate divided by the determinant is the 3x3 inverse.
            r[0] = (e * k - f * h) / det; r[1] = (c * h - b * k) / det; r[2] = (b * f - c * e) / det;
            r[3] = (f * g - d * k) / det; r[4] = (a * k - c * g) / det; r[5] = (c * d - a * f) / det;
            r[6] = (d * h - e * g) / det; r[7] = (b * g - a * h) / det; r[8] = (a * e - b * d) / det;
            // The inverse translation is minus the old translation times the inverse 3x3, so
            // Mul(m, Inverse(m)) has no translation left; Translation(1,2,3) inverts to
            // (-1,-2,-3).
            for (int j = 0; j < 3; j++) r[9 + j] = -(m[9] * r[j] + m[10] * r[3 + j] + m[11] * r[6 + j]);
            return r;
        }

        public static double[] Translation(double x, double y, double z) { double[] r = Identity(); r[9] = x; r[10] = y; r[11] = z; return r; }

        /// <summary>
        /// Clockwise seen from the axis' tip, as the angles of VecXYZ.ComputeRotations turn: about
        /// Z, -90 takes X to (0,1,0); about Y, -90 takes X to (0,0,-1).
        /// </summary>
        private static double[] Rotation(int axis, double deg)
        {
            double w = deg * Math.PI / 180.0, c = Math.Cos(w), s = Math.Sin(w);
            double[] r = Identity();
            // i and j are the other two axes in cyclic order: X gives Y and Z, Y gives Z and X, Z
            // gives X and Y.
            int i = (axis + 1) % 3, j = (axis + 2) % 3;
            // For Y at -90, cos is 0 and sin -1, so r[2] is -1 and the X row becomes (0,0,-1).
            r[i * 3 + i] = c; r[i * 3 + j] = -s; r[j * 3 + i] = s; r[j * 3 + j] = c;
            return r;
        }

        /// <summary>
        /// The movements (1 move, 2 rotation in degrees about X, then Y, then Z, so that the angles
        /// VecXYZ.ComputeRotations reads from a frame turn the node into that frame, 3 mirror on
        /// each axis that is not 0) in their order, then the node's matrix.
        /// </summary>
        public static double[] Local(NcTreeNode n)
        {
            double[] r = Identity();
            // The movements are applied in list order; a movement of any other type is skipped.
            foreach (MovementW m in n.mMoves)
            {
                if (m.lTyp == 1) r = Mul(r, Translation(m.dValX, m.dValY, m.dValZ));
                else if (m.lTyp == 2) r = Mul(Mul(Mul(r, Rotation(0, m.dValX)), Rotation(1, m.dValY)), Rotation(2, m.dValZ));
                else if (m.lTyp == 3) { double[] s = Identity(); s[0] = m.dValX != 0 ? -1 : 1; s[4] = m.dValY != 0 ? -1 : 1; s[8] = m.dValZ != 0 ? -1 : 1; r = Mul(r, s); }
            }
            // The movements act in the node's own axes before its matrix places it in the parent.
            return Mul(r, n.mMatrix);
        }

        public double[] Global(int id)
        {
            NcTreeNode n = Get(id);
            double[] r = Identity();
            // The node's Local comes first and each ancestor's after it, the root's included, so
            // the result takes the node's points to root coordinates; the walk ends at parent -1
            // or a missing node.
            for (; n != null; n = n.mParentID >= 0 ? Get(n.mParentID) : null) r = Mul(r, Local(n));
            return r;
        }

        public static double Parse(string s)
        {
            double d;
            // A comma decimal such as "1,5" fails the invariant parse and is read by the current
            // culture when that culture uses a comma; text neither culture reads gives 0.0.
            return double.TryParse(s, NumberStyles.Float, IC, out d) || double.TryParse(s, NumberStyles.Float, CultureInfo.CurrentCulture, out d) ? d : 0.0;
        }

        /// <summary>
        /// The round-trip format lets Load read back exactly the double that was saved.
        /// </summary>
        public static string Str(double d) { return d.ToString("R", IC); }

        /// <summary>
        /// A native copy of s that lives as long as the tree.
        /// </summary>
        public unsafe char* Native(string s)
        {
            // Null maps to a null pointer without touching the cache.
            if (s == null) return null;
            IntPtr p;
            // Equal strings share one allocation, so the caller must not write into it or free it.
            if (!mStrings.TryGetValue(s, out p)) mStrings[s] = p = Marshal.StringToHGlobalUni(s);
            return (char*)p;
        }

        public void FreeStrings()
        {
            // Every pointer handed out by Native before this call is no longer valid afterwards.
            foreach (IntPtr p in mStrings.Values) Marshal.FreeHGlobal(p);
            mStrings.Clear();
        }

        /// <summary>The handles of the raw solids the last solid collection handed out.</summary>
        public List<GCHandle> mSolidHandles = new List<GCHandle>();

        public void FreeSolids()
        {
            // Releases each handle from the last collection and empties the list for the next one.
            foreach (GCHandle h in mSolidHandles) h.Free();
            mSolidHandles.Clear();
        }

        //
        // XML file: <NCTree LastID=".."> with nested <Node> elements and <Joint> elements
        //

        public void Save(string fileName)
        {
            XmlWriterSettings settings = new XmlWriterSettings { Indent = true };
            using (XmlWriter w = XmlWriter.Create(fileName, settings))
            {
                w.WriteStartElement("NCTree");
                // LastID stores the counter so a loaded tree keeps numbering where this one
                // stopped.
                w.WriteAttributeString("LastID", mNextID.ToString(IC));
                // The tree is written from root 0 downward; the joints follow as siblings of that
                // Node element.
                WriteNode(w, mNodes[0]);
                foreach (NcTreeNode j in mJoints.Values)
                {
                    w.WriteStartElement("Joint");
                    w.WriteAttributeString("ID", j.mID.ToString(IC));
                    w.WriteAttributeString("Name", j.mName);
                    w.WriteAttributeString("Machine", j.mMachine.ToString(IC));
                    // A joint's node ids as a space-separated list, read back by Load through
                    // Doubles.
                    w.WriteAttributeString("Nodes", string.Join(" ", j.mClients));
                    w.WriteEndElement();
                }
                w.WriteEndElement();
            }
        }

        private static string Join(IEnumerable<double> v) { return string.Join(" ", new List<double>(v).ConvertAll(Str)); }

        private void WriteNode(XmlWriter w, NcTreeNode n)
        {
            w.WriteStartElement("Node");
            w.WriteAttributeString("ID", n.mID.ToString(IC));
            w.WriteAttributeString("Name", n.mName);
            w.WriteAttributeString("Machine", n.mMachine.ToString(IC));
            w.WriteAttributeString("Layer", n.mLayer.ToString(IC));
            w.WriteAttributeString("WallLayer", n.mWallLayer.ToString(IC));
            w.WriteAttributeString("GenLevel", n.mGenLevel.ToString(IC));
            w.WriteAttributeString("RefPage", n.mRefPage.ToString(IC));
            w.WriteAttributeString("Logical", n.mLogical ? "1" : "0");
            w.WriteAttributeString("Matrix", Join(n.mMatrix));
            // Written only when set, so Load can tell a missing material, null, from an empty one.
            if (n.mMaterial != null) w.WriteAttributeString("Material", n.mMaterial);
            foreach (AttributeW a in n.mAttribs)
            {
                w.WriteStartElement("Attrib");
                w.WriteAttributeString("Name", a.cName);
                w.WriteAttributeString("Val", a.cVal);
                w.WriteAttributeString("Compare", a.bForCompare ? "1" : "0");
                w.WriteAttributeString("List", a.bForList ? "1" : "0");
                w.WriteAttributeString("Unit", a.iUnit.ToString(IC));
                w.WriteEndElement();
            }
            foreach (ParameterW p in n.mParams)
            {
                w.WriteStartElement("Param");
                w.WriteAttributeString("Name", p.cName);
                w.WriteAttributeString("Val", p.cVal);
                w.WriteAttributeString("Text", p.cText);
                w.WriteAttributeString("D", Str(p.dVal));
                w.WriteAttributeString("ReadOnly", p.bReadOnly ? "1" : "0");
                w.WriteEndElement();
            }
            foreach (MovementW m in n.mMoves)
            {
                w.WriteStartElement("Move");
                w.WriteAttributeString("Typ", m.lTyp.ToString(IC));
                w.WriteAttributeString("X", m.cValX);
                w.WriteAttributeString("Y", m.cValY);
                w.WriteAttributeString("Z", m.cValZ);
                w.WriteAttributeString("D", Join(new[] { m.dValX, m.dValY, m.dValZ }));
                w.WriteEndElement();
            }
            if (n.mPolygon != null)
            {
                w.WriteStartElement("Plate");
                w.WriteAttributeString("Thickness", Str(n.mThickness));
                w.WriteAttributeString("Location", n.mLocation.ToString(IC));
                WritePoints(w, n.mPolygon);
                w.WriteEndElement();
            }
            if (n.mSurfaces != null)
                foreach (List<PolyPointW> s in n.mSurfaces)
                {
                    w.WriteStartElement("Surface");
                    WritePoints(w, s);
                    w.WriteEndElement();
                }
            if (n.mFacePoints != null)
            {
                w.WriteStartElement("FaceObj");
                foreach (double[] p in n.mFacePoints) w.WriteElementString("P", Join(p));
                // mFaces is written together with mFacePoints; Load and Clone set both of them at
                // once.
                foreach (Face f in n.mFaces) w.WriteElementString("F", string.Join(" ", f.m_Pts));
                w.WriteEndElement();
            }
            if (n.mLines != null)
                foreach (double[] l in n.mLines) w.WriteElementString("Line", Join(l));
            // Clients are nested in their order, so Load rebuilds the same parent links and
            // sibling order.
            foreach (int c in n.mClients) WriteNode(w, mNodes[c]);
            w.WriteEndElement();
        }

        private static void WritePoints(XmlWriter w, List<PolyPointW> pts)
        {
            // Four numbers per point, X Y Z and type, which ReadPoints reads back by position.
            foreach (PolyPointW p in pts) w.WriteElementString("P", Join(new[] { p.X, p.Y, p.Z, p.Typ }));
        }

        private static double[] Doubles(string s)
        {
            // A missing or empty attribute gives an empty array; any token neither culture parses
            // becomes 0.
            if (string.IsNullOrEmpty(s)) return new double[0];
            return Array.ConvertAll(s.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries), Parse);
        }

        private static List<PolyPointW> ReadPoints(XmlElement e)
        {
            List<PolyPointW> pts = new List<PolyPointW>();
            // Each P element must carry at least four numbers, as WritePoints writes them.
            foreach (XmlElement p in e.SelectNodes("P")) { double[] d = Doubles(p.InnerText); pts.Add(new PolyPointW(d[0], d[1], d[2], d[3])); }
            return pts;
        }

        private static int Int(XmlElement e, string name, int def)
        {
            int i;
            // GetAttribute gives an empty string for a missing attribute, which fails to parse and
            // yields def.
            return int.TryParse(e.GetAttribute(name), NumberStyles.Integer, IC, out i) ? i : def;
        }

        /// <summary>
        /// Replaces the whole tree by the file's tree.
        /// </summary>
        public void Load(string fileName)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(fileName);
            XmlElement root = doc.DocumentElement;
            XmlElement node = root == null ? null : root["Node"];
            // Everything thrown up to here happens before the store is cleared, so a file that is
            // not an NC tree leaves the tree as it was.
            if (root.Name != "NCTree" || node == null) throw new XmlException("no NC tree: " + fileName);
            mNodes.Clear();
            mJoints.Clear();
            // Only the first Node under the root element is read, and it becomes node 0 whatever
            // its ID says.
            ReadNode(node, -1);
            foreach (XmlElement j in root.SelectNodes("Joint"))
            {
                NcTreeNode jn = new NcTreeNode { mID = Int(j, "ID", 0), mName = j.GetAttribute("Name"), mMachine = Int(j, "Machine", 0) };
                // Ids are parsed as doubles and truncated to int.
                jn.mClients = new List<int>(Array.ConvertAll(Doubles(j.GetAttribute("Nodes")), d => (int)d));
                mJoints[jn.mID] = jn;
            }
            int max = 0;
            foreach (int id in mNodes.Keys) max = Math.Max(max, id);
            foreach (int id in mJoints.Keys) max = Math.Max(max, id);
            // The counter goes past every id read even when LastID is lower or missing: LastID 5
            // with a node 9 gives 10.
            mNextID = Math.Max(Int(root, "LastID", 1), max + 1);
            // The cached native strings are kept; only the current node, parent and joint are
            // reset.
            mCurrent = mParent = 0;
            mCurrentJoint = -1;
        }

        private void ReadNode(XmlElement e, int parentID)
        {
            // Only the top Node is forced to 0; nested nodes keep their file ids, 0 when missing.
            NcTreeNode n = new NcTreeNode
            {
                mID = parentID < 0 ? 0 : Int(e, "ID", 0),
                mName = e.GetAttribute("Name"),
                mMachine = Int(e, "Machine", 0),
                mLayer = Int(e, "Layer", -1),
                mWallLayer = Int(e, "WallLayer", -1),
                mGenLevel = Int(e, "GenLevel", 0),
                mRefPage = Int(e, "RefPage", -1),
                mLogical = e.GetAttribute("Logical") != "0",
                mParentID = parentID,
                mMaterial = e.HasAttribute("Material") ? e.GetAttribute("Material") : null,
            };
            // The matrix is taken only with exactly 12 numbers; otherwise the node keeps the
            // identity from its initializer.
            double[] m = Doubles(e.GetAttribute("Matrix"));
            if (m.Length == 12) n.mMatrix = m;
            mNodes[n.mID] = n;
            // Appended in document order, so the file's sibling order is kept.
            if (parentID >= 0) mNodes[parentID].mClients.Add(n.mID);
            // Child elements with any other name are ignored.
            foreach (XmlElement c in e.ChildNodes.OfType<XmlElement>())
            {
                switch (c.Name)
                {
                    case "Attrib":
                        n.mAttribs.Add(new AttributeW { cName = c.GetAttribute("Name"), cVal = c.GetAttribute("Val"), bForCompare = c.GetAttribute("Compare") == "1", bForList = c.GetAttribute("List") == "1", iUnit = Int(c, "Unit", -1) });
                        break;
                    case "Param":
                        n.mParams.Add(new ParameterW { cName = c.GetAttribute("Name"), cVal = c.GetAttribute("Val"), cText = c.GetAttribute("Text"), dVal = Parse(c.GetAttribute("D")), bReadOnly = c.GetAttribute("ReadOnly") == "1" });
                        break;
                    case "Move":
                        // The D attribute must carry three numbers, the movement's X, Y and Z
                        // values.
                        double[] d = Doubles(c.GetAttribute("D"));
                        n.mMoves.Add(new MovementW { lTyp = Int(c, "Typ", 0), cValX = c.GetAttribute("X"), cValY = c.GetAttribute("Y"), cValZ = c.GetAttribute("Z"), dValX = d[0], dValY = d[1], dValZ = d[2] });
                        break;
                    case "Plate":
                        n.mThickness = Parse(c.GetAttribute("Thickness"));
                        n.mLocation = Int(c, "Location", 0);
                        n.mPolygon = ReadPoints(c);
                        break;
                    case "Surface":
                        if (n.mSurfaces == null) n.mSurfaces = new List<List<PolyPointW>>();
                        n.mSurfaces.Add(ReadPoints(c));
                        break;
                    case "FaceObj":
                        // Each FaceObj replaces the lists, so the last one wins, while Surface and
                        // Line elements append.
                        n.mFacePoints = new List<double[]>();
                        n.mFaces = new List<Face>();
                        foreach (XmlElement p in c.SelectNodes("P")) n.mFacePoints.Add(Doubles(p.InnerText));
                        foreach (XmlElement f in c.SelectNodes("F")) n.mFaces.Add(new Face(new List<int>(Array.ConvertAll(Doubles(f.InnerText), x => (int)x))));
                        break;
                    case "Line":
                        if (n.mLines == null) n.mLines = new List<double[]>();
                        n.mLines.Add(Doubles(c.InnerText));
                        break;
                    case "Node":
                        // Nested Node elements become clients of this node in the order they
                        // appear.
                        ReadNode(c, n.mID);
                        break;
                }
            }
        }
    }
}
