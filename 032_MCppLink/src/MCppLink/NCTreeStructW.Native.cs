/*
 * Implements the wrapper's tree calls as static functions over a managed NcTreeStore, reached
 * through m_pTree, which holds a GCHandle cast to a pointer rather than a real address. Store
 * turns that pointer back into the store, and every function starts from it. Many functions take
 * an explicit node id; others act on the store's cursor, the current node (Cur, mCurrent) and
 * mParent, whose clients the index-based client calls count and pick. Joints form a separate
 * id-keyed map with their own current joint, and a solid collection holds a bough's component ids
 * that the per-item solid calls index.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace MCppLink
{
    /// <summary>
    /// The functions the wrapper calls on m_pTree, written over the managed NcTreeStore that the
    /// handle m_pTree stands for. The solid, tessellation, boolean, collision and CNC computations
    /// belong to the native geometry kernel, which this build does not have: of those only the
    /// raw solids of the components and their tessellation are computed (see RawSolid); the
    /// processings, roof surfaces, booleans of solids, collision and CNC functions are plain
    /// stand-ins that compute nothing and answer false, 0, -1 or null.
    /// </summary>
    public unsafe partial class NCTreeStructW
    {
        /// <summary>
        /// Error texts are shared by every tree, since the list is static; each access below locks
        /// it.
        /// </summary>
        private static List<string> sErrors = new List<string>();
        /// <summary>
        /// GetError turns error texts into char pointers through this separate store rather than
        /// through any tree's own store.
        /// </summary>
        private static NcTreeStore sErrorStrings = new NcTreeStore(1);

        public NCTreeStructW() : this(1) { }

        /// <summary>
        /// The main tree and the buffer trees are built alike.
        /// </summary>
        public NCTreeStructW(bool bMainTree) : this(1) { }

        /// <summary>
        /// New ids start at lastID, so a buffer made with the project's GetLastID() keeps ids
        /// that are free in the project.
        /// </summary>
        public NCTreeStructW(int lastID)
        {
            // The normal GCHandle keeps the store alive, and only the handle's integer value goes
            // into m_pTree; the store cannot be collected until DestroyTree frees the handle.
            m_pTree = (CNCTreeStruct*)GCHandle.ToIntPtr(GCHandle.Alloc(new NcTreeStore(lastID)));
        }

        ~NCTreeStructW()
        {
            Dispose(false);
        }

        /// <summary>
        /// The pointer must be a live handle made by a constructor of this class; Store only
        /// reverses the cast made there.
        /// </summary>
        internal static NcTreeStore Store(CNCTreeStruct* pTree) { return (NcTreeStore)GCHandle.FromIntPtr((IntPtr)pTree).Target; }

        private void DestroyTree()
        {
            // Makes repeated calls harmless: m_pTree is nulled once the handle is freed.
            if (m_pTree == null) return;
            // The store's strings and solids are released while the handle still resolves; after
            // Free the target is no longer reachable.
            GCHandle handle = GCHandle.FromIntPtr((IntPtr)m_pTree);
            ((NcTreeStore)handle.Target).FreeStrings();
            ((NcTreeStore)handle.Target).FreeSolids();
            handle.Free();
            m_pTree = null;
        }

        private void ReleaseTree() { DestroyTree(); }

        private static string StandardPath;

        public static void SetStandardPath(string path) { StandardPath = path; }

        private static void AddError(string text) { lock (sErrors) sErrors.Add(text); }
        private static void ClearError() { lock (sErrors) sErrors.Clear(); }
        private static int GetErrorCnt() { lock (sErrors) return sErrors.Count; }
        /// <summary>
        /// The index is used on the list as given, so it must lie in 0 to GetErrorCnt() - 1 while
        /// the lock is not held between the two calls.
        /// </summary>
        private static char* GetError(int index) { lock (sErrors) return sErrorStrings.Native(sErrors[index]); }
        private static void IsWriting() { }

        private static bool CheckIfFileWriting(CNCTreeStruct* t) { return Store(t).mWriting; }
        /// <summary>
        /// Chooses how the parameterless NODE_GetAxisPoints places the current node's axis: through
        /// the node's local matrix or in the world.
        /// </summary>
        private static void SetNCPlacementType(CNCTreeStruct* t, bool bLocal) { Store(t).mLocalPlacing = bLocal; }

        //
        // ids
        //
        private static double GetBoughLastID(CNCTreeStruct* t) { return Store(t).mNextID; }
        /// <summary>
        /// Counts every node the store holds, the root node 0 included.
        /// </summary>
        private static double NODE_GetCntElemSource(CNCTreeStruct* t) { return Store(t).mNodes.Count; }
        private static bool BOUGH_ChangeIDsAndMoveNodes(CNCTreeStruct* t, int lSrcID, int lNextID) { return Store(t).ChangeIDs(lSrcID, lNextID); }
        private static int BOUGH_IDCreateNew(CNCTreeStruct* t) { return Store(t).NewID(); }

        private static double BOUGH_GetMinID(CNCTreeStruct* t, int IDoffset)
        {
            // Finds the smallest id above IDoffset, with -1 marking no candidate yet; example: ids
            // {0, 3, 7} with IDoffset 2 give 3, with IDoffset 7 give -1.
            int min = -1;
            foreach (int id in Store(t).mNodes.Keys) if (id > IDoffset && (min < 0 || id < min)) min = id;
            return min;
        }

        /// <summary>
        /// Numbers all nodes anew from 1 in tree order.
        /// </summary>
        private static bool BOUGH_ChangeIDs(CNCTreeStruct* t)
        {
            NcTreeStore s = Store(t);
            int max = 0;
            foreach (int id in s.mNodes.Keys) max = Math.Max(max, id);
            // Every client bough of the root is first shifted past the highest id, so the second
            // pass never hands out an id a not yet renumbered node still holds; the client list is
            // copied because ChangeIDs rewrites those ids while they are walked.
            foreach (int c in new List<int>(s.mNodes[0].mClients)) s.ChangeIDs(c, max + 1);
            int next = 1;
            // Each bough gets a consecutive block as long as its node count, so next ends one past
            // the last id given; example: client boughs of 3 and 2 nodes get ids 1 to 3 and 4 to
            // 5, and mNextID becomes 6.
            foreach (int c in new List<int>(s.mNodes[0].mClients)) { int cnt = s.Bough(c).Count; s.ChangeIDs(c, next); next += cnt; }
            s.mNextID = next;
            return true;
        }

        /// <summary>
        /// Gen levels are a list on the store, read by index, and separate from the mGenLevel of
        /// each node that NODE_SetGenLevel writes.
        /// </summary>
        private static bool NODE_AddGenLevel(CNCTreeStruct* t, int level) { Store(t).mGenLevels.Add(level); return true; }
        /// <summary>
        /// An index outside the list gives 0 rather than failing.
        /// </summary>
        private static int NODE_GetGenLevel(CNCTreeStruct* t, int lItem) { List<int> l = Store(t).mGenLevels; return lItem >= 0 && lItem < l.Count ? l[lItem] : 0; }
        private static bool NODE_ClearGenLevels(CNCTreeStruct* t) { Store(t).mGenLevels.Clear(); return true; }
        private static bool NODE_SetGenLevel(CNCTreeStruct* t, int level) { NcTreeNode n = Store(t).Cur; if (n == null) return false; n.mGenLevel = level; return true; }

        //
        // cursor: the current node and the current parent whose clients are counted and selected
        //
        private static bool NODE_ChangeElemSourceAsCurrentwith(CNCTreeStruct* t, int lNodeID, bool bExpand) { return Store(t).SetCurrent(lNodeID, true); }
        private static int NODE_GetCurrentID(CNCTreeStruct* t) { return Store(t).mCurrent; }
        /// <summary>
        /// Counts the clients of mParent, not of the current node; NODE_ClientSetCurrentAsParent
        /// moves mParent onto the current node first.
        /// </summary>
        private static double NODE_ClientGetCnt(CNCTreeStruct* t) { NcTreeStore s = Store(t); return s.Get(s.mParent).mClients.Count; }
        private static double NODE_ClientGetID(CNCTreeStruct* t, int nodeID, int item) { return Store(t).ClientID(nodeID, item); }
        private static double NODE_ClientGetID(CNCTreeStruct* t, int itemClient) { NcTreeStore s = Store(t); return s.ClientID(s.mParent, itemClient); }
        /// <summary>
        /// Both overloads pick a client of mParent by index and differ only in the flag handed to
        /// SetCurrent (true here, false below); -1 reports that SetCurrent refused the id.
        /// </summary>
        private static double NODE_ClientSetAsCurrent(CNCTreeStruct* t, int item) { NcTreeStore s = Store(t); int id = s.ClientID(s.mParent, item); return s.SetCurrent(id, true) ? id : -1; }
        private static double NODE_ClientSetCurrent(CNCTreeStruct* t, int item) { NcTreeStore s = Store(t); int id = s.ClientID(s.mParent, item); return s.SetCurrent(id, false) ? id : -1; }
        /// <summary>
        /// Makes the current node the parent whose clients the index-based client calls walk, and
        /// returns its id.
        /// </summary>
        private static double NODE_ClientSetCurrentAsParent(CNCTreeStruct* t) { NcTreeStore s = Store(t); s.mParent = s.mCurrent; return s.mCurrent; }
        private static double NODE_ClientSetCurrentAsParent(CNCTreeStruct* t, int item) { return NODE_ClientSetAsCurrent(t, item); }

        /// <summary>
        /// The parent of the current parent becomes current parent and current node.
        /// </summary>
        private static double NODE_ClientParentAsCurrent(CNCTreeStruct* t)
        {
            NcTreeStore s = Store(t);
            int id = s.Get(s.mParent).mParentID;
            return s.SetCurrent(id, true) ? id : -1;
        }

        /// <summary>
        /// With num2 == -1 the node num1 steps above id, else the first parent whose machine
        /// number lies within num1 and num2, becomes current.
        /// </summary>
        private static double NODE_ParentSetCurrent(CNCTreeStruct* t, int id, int num1, int num2)
        {
            NcTreeStore s = Store(t);
            // Example: num1 2 with num2 -1 makes the grandparent of id current; num1 100 with num2
            // 199 takes the first parent whose machine number lies in 100 to 199. Either way -1
            // comes back when SetCurrent refuses the found id.
            int res = num2 == -1 ? NODE_GetParentID(t, id, num1) : s.FindParent(id, -1, m => m >= num1 && m <= num2);
            return s.SetCurrent(res, true) ? res : -1;
        }

        private static bool NODE_ClientSetCurrentParentThatPassesFilter(CNCTreeStruct* t, int rootID, int cntSteps, int filter1, int filter2)
        {
            NcTreeStore s = Store(t);
            // Differs from the overload below only in passing cntSteps instead of -1 to FindParent
            // and in returning a bool rather than the id.
            return s.SetCurrent(s.FindParent(rootID, cntSteps, m => m >= filter1 && m <= filter2), true);
        }

        private static double NODE_ClientSetCurrentParentThatPassesFilter(CNCTreeStruct* t, int rootID, int FilterBegin, int FilterEnd)
        {
            NcTreeStore s = Store(t);
            int id = s.FindParent(rootID, -1, m => m >= FilterBegin && m <= FilterEnd);
            return s.SetCurrent(id, true) ? id : -1;
        }

        private static int NODE_GetParentID(CNCTreeStruct* t, int nodeID, int cntSteps)
        {
            NcTreeNode n = Store(t).Get(nodeID);
            // A negative parent id ends the walk with null, so climbing past the root gives -1;
            // example: a node two levels below the root with cntSteps 3 gives -1, and cntSteps 0
            // gives the node itself when it exists.
            for (int i = 0; n != null && i < cntSteps; i++) n = n.mParentID < 0 ? null : Store(t).Get(n.mParentID);
            return n == null ? -1 : n.mID;
        }

        private static double NODE_GetParentID(CNCTreeStruct* t) { NcTreeNode n = Store(t).Cur; return n == null ? -1 : n.mParentID; }

        private static bool NODE_HasChildWithId(CNCTreeStruct* t, int lNodeID, int lChildID) { return lNodeID != lChildID && Store(t).Bough(lNodeID).Contains(lChildID); }

        //
        // node data
        //
        private static char* NODE_GetName(CNCTreeStruct* t, int nodeId) { NcTreeNode n = Store(t).Get(nodeId); return n == null ? null : Store(t).Native(n.mName); }
        private static char* NODE_GetName(CNCTreeStruct* t) { return NODE_GetName(t, -1); }

        /// <summary>
        /// -1 stands for a missing node, so a node whose machine number is itself -1 reads the
        /// same.
        /// </summary>
        private static int NODE_GetMachineNumber(CNCTreeStruct* t, int lNodeID) { NcTreeNode n = Store(t).Get(lNodeID); return n == null ? -1 : n.mMachine; }
        private static int NODE_GetMachineNumber(CNCTreeStruct* t) { return NODE_GetMachineNumber(t, -1); }
        private static bool NODE_SetMachineNumber(CNCTreeStruct* t, int nodeID, int number) { NcTreeNode n = Store(t).Get(nodeID); if (n == null) return false; n.mMachine = number; return true; }
        private static bool NODE_SetMachineNumber(CNCTreeStruct* t, int number) { return NODE_SetMachineNumber(t, -1, number); }
        private static int NODE_GetWallLayerNumber(CNCTreeStruct* t, int nodeID) { NcTreeNode n = Store(t).Get(nodeID); return n == null ? -1 : n.mWallLayer; }
        private static int NODE_GetWallLayerNumber(CNCTreeStruct* t) { return NODE_GetWallLayerNumber(t, -1); }
        private static bool NODE_SetWallLayerNumber(CNCTreeStruct* t, int nodeID, int number) { NcTreeNode n = Store(t).Get(nodeID); if (n == null) return false; n.mWallLayer = number; return true; }
        private static bool NODE_SetWallLayerNumber(CNCTreeStruct* t, int number) { return NODE_SetWallLayerNumber(t, -1, number); }
        private static int NODE_GetLayerNumber(CNCTreeStruct* t, int nodeID) { NcTreeNode n = Store(t).Get(nodeID); return n == null ? -1 : n.mLayer; }
        private static int NODE_GetLayerNumber(CNCTreeStruct* t) { return NODE_GetLayerNumber(t, -1); }
        /// <summary>
        /// Takes the number before the node id, the reverse order of the machine and wall layer
        /// setters.
        /// </summary>
        private static bool NODE_SetLayerNumber(CNCTreeStruct* t, int number, int nodeID) { NcTreeNode n = Store(t).Get(nodeID); if (n == null) return false; n.mLayer = number; return true; }
        private static bool NODE_SetLayerNumber(CNCTreeStruct* t, int number) { return NODE_SetLayerNumber(t, number, -1); }

        /// <summary>
        /// -1 marks a missing current node, which keeps it apart from an empty list counted as 0.
        /// </summary>
        private static double NODE_AttribCnt(CNCTreeStruct* t) { NcTreeNode n = Store(t).Cur; return n == null ? -1 : n.mAttribs.Count; }
        private static double NODE_ParameterCnt(CNCTreeStruct* t) { NcTreeNode n = Store(t).Cur; return n == null ? -1 : n.mParams.Count; }
        private static double NODE_MovementGetCnt(CNCTreeStruct* t) { NcTreeNode n = Store(t).Cur; return n == null ? -1 : n.mMoves.Count; }
        private static bool NODE_MovementsClear(CNCTreeStruct* t) { NcTreeNode n = Store(t).Cur; if (n == null) return false; n.mMoves.Clear(); return true; }

        /// <summary>
        /// Sets the parameter item of nodeID; a list shorter than item is filled with empty ones.
        /// </summary>
        private static bool NODE_ParameterSet(CNCTreeStruct* t, int nodeID, int item, double val)
        {
            NcTreeNode n = Store(t).Get(nodeID);
            // A negative item fails; a larger one grows the list, e.g. item 3 on a node with two
            // parameters adds items 2 and 3 as new ParameterW and then sets item 3.
            if (n == null || item < 0) return false;
            while (n.mParams.Count <= item) n.mParams.Add(new ParameterW());
            n.mParams[item].dVal = val;
            // The text form is kept in step with the value, since
            // NODE_ComputeTheMovementsAndParameter later parses cVal back into dVal.
            n.mParams[item].cVal = NcTreeStore.Str(val);
            return true;
        }

        /// <summary>
        /// Takes the values anew from the expressions of the current node's movements and
        /// parameters.
        /// </summary>
        private static bool NODE_ComputeTheMovementsAndParameter(CNCTreeStruct* t)
        {
            NcTreeNode n = Store(t).Cur;
            if (n == null) return false;
            foreach (MovementW m in n.mMoves) { m.dValX = NcTreeStore.Parse(m.cValX); m.dValY = NcTreeStore.Parse(m.cValY); m.dValZ = NcTreeStore.Parse(m.cValZ); }
            // A parameter with empty or null text keeps its current dVal; the movements above are
            // reparsed without such a check.
            foreach (ParameterW p in n.mParams) if (!string.IsNullOrEmpty(p.cVal)) p.dVal = NcTreeStore.Parse(p.cVal);
            return true;
        }

        /// <summary>
        /// Sets or adds to the node's first movement of the type (2 rotation, 1 move); a missing
        /// one is added. A rotation set anew is the node's whole turn against its parent, as the
        /// callers compute it: the turn of the node's matrix gives way, and the matrix's shift
        /// goes to the node's move after it, so the node keeps its place.
        /// </summary>
        private static bool NODE_MovementSet(CNCTreeStruct* t, int lNodeID, bool bRot, bool bAdd, double dX, double dY, double dZ)
        {
            NcTreeNode n = Store(t).Get(lNodeID);
            if (n == null) return false;
            int typ = bRot ? 2 : 1;
            MovementW m = n.mMoves.Find(x => x.lTyp == typ);
            // A new rotation that is set, not added, goes first in the list ahead of any moves;
            // any other new movement is appended. An existing one with bAdd gets the values added
            // to its old ones, e.g. X 10 plus 5 stores 15.
            if (m == null && bRot && !bAdd) n.mMoves.Insert(0, m = new MovementW { lTyp = typ });
            else if (m == null) n.mMoves.Add(m = new MovementW { lTyp = typ });
            else if (bAdd) { dX += m.dValX; dY += m.dValY; dZ += m.dValZ; }
            if (bRot && !bAdd)
            {
                double[] mat = n.mMatrix;
                n.mMatrix = NcTreeStore.Identity();
                // The old matrix is kept before the reset, and the recursive call adds its shift
                // (elements 9, 10, 11) to the move, creating the move when missing; example: a
                // shift of (100, 0, 50) and a move of (10, 0, 0) leave a move of (110, 0, 50). The
                // matrix's turn is dropped, replaced by the rotation set below.
                NODE_MovementSet(t, n.mID, false, true, mat[9], mat[10], mat[11]);
            }
            // Written after the recursion, which changed the move movement, a different object
            // from m when bRot is set.
            m.dValX = dX; m.dValY = dY; m.dValZ = dZ;
            m.cValX = NcTreeStore.Str(dX); m.cValY = NcTreeStore.Str(dY); m.cValZ = NcTreeStore.Str(dZ);
            return true;
        }

        /// <summary>
        /// Moves the node along its own axes; without bMoveClients its clients keep their place.
        /// </summary>
        private static bool NODE_LocalMove(CNCTreeStruct* t, int lNodeID, bool bMoveClients, double dX, double dY, double dZ)
        {
            NcTreeStore s = Store(t);
            NcTreeNode n = s.Get(lNodeID);
            if (n == null) return false;
            n.mMatrix = NcTreeStore.Mul(NcTreeStore.Translation(dX, dY, dZ), n.mMatrix);
            if (!bMoveClients)
                foreach (int c in n.mClients) s.Get(c).mMatrix = NcTreeStore.Mul(s.Get(c).mMatrix, NcTreeStore.Translation(-dX, -dY, -dZ));
            return true;
        }

        private static bool NODE_TranslateCoordinates(CNCTreeStruct* t, int lNodeID, double dx, double dy, double dz)
        {
            NcTreeNode n = Store(t).Get(lNodeID);
            if (n == null) return false;
            // Unlike NODE_LocalMove, the translation is multiplied on the other side of the matrix
            // and no client is corrected.
            n.mMatrix = NcTreeStore.Mul(n.mMatrix, NcTreeStore.Translation(dx, dy, dz));
            return true;
        }

        private static bool NODE_SetElemSourceInZeroPosition(CNCTreeStruct* t, int lNodeID)
        {
            NcTreeNode n = Store(t).Get(lNodeID);
            if (n == null) return false;
            n.mMatrix = NcTreeStore.Identity();
            // Both are cleared because the node's place comes from its matrix and its movements
            // together, as NODE_MovementSet moving a matrix shift into a move shows; clearing one
            // would leave the node offset.
            n.mMoves.Clear();
            return true;
        }

        private static bool NODE_Symbol3DAddLine(CNCTreeStruct* t, double orgx, double orgy, double dirx, double diry)
        {
            NcTreeNode n = Store(t).Cur;
            if (n == null) return false;
            // The line list is created on first use, so a node without lines counts 0 in
            // NODE_GetCntSymbol3DLines.
            if (n.mLines == null) n.mLines = new List<double[]>();
            n.mLines.Add(new[] { orgx, orgy, dirx, diry });
            return true;
        }

        private static int NODE_GetCntSymbol3DLines(CNCTreeStruct* t) { NcTreeNode n = Store(t).Cur; return n == null || n.mLines == null ? 0 : n.mLines.Count; }

        private static int NODE_CNC_GetReferencePage(CNCTreeStruct* t) { NcTreeNode n = Store(t).Cur; return n == null ? -1 : n.mRefPage; }
        /// <summary>
        /// Sets the store's reference page, while NODE_CNC_GetReferencePage reads the current
        /// node's own mRefPage, a separate field.
        /// </summary>
        private static bool CNC_SetReferencePage(CNCTreeStruct* t, int RefPage) { Store(t).mRefPage = RefPage; return true; }

        /// <summary>
        /// The two ends of the component axis: its origin and the point at the length "L" along
        /// its X axis, in the component's own axes (bLocal) or in the world.
        /// </summary>
        private static bool NODE_GetAxisPoints(CNCTreeStruct* t, int lNodeID, bool bLocal, CXYZ* p1, CXYZ* p2)
        {
            NcTreeStore s = Store(t);
            NcTreeNode n = s.Get(lNodeID);
            return n != null && AxisPoints(n, bLocal ? NcTreeStore.Identity() : s.Global(n.mID), p1, p2);
        }

        /// <summary>
        /// The axis of the current node as the placing type reads it: placed by the node's parent
        /// (local placing) or in the world.
        /// </summary>
        private static bool NODE_GetAxisPoints(CNCTreeStruct* t, CXYZ* p1, CXYZ* p2)
        {
            NcTreeStore s = Store(t);
            NcTreeNode n = s.Cur;
            // Any value but true, an unset one included, reads as world placing.
            return n != null && AxisPoints(n, s.mLocalPlacing == true ? NcTreeStore.Local(n) : s.Global(n.mID), p1, p2);
        }

        private static bool AxisPoints(NcTreeNode n, double[] m, CXYZ* p1, CXYZ* p2)
        {
            // A node without an LX parameter gives both ends at its origin, a zero-length axis,
            // and still reports true.
            ParameterW l = n.Param("LX");
            SetPoint(p1, m, 0.0, 0.0, 0.0);
            SetPoint(p2, m, l == null ? 0.0 : l.dVal, 0.0, 0.0);
            return true;
        }

        private static void SetPoint(CXYZ* p, double[] m, double x, double y, double z)
        {
            // CXYZ is written as three consecutive doubles. Elements 0 to 2, 3 to 5 and 6 to 8 of
            // the matrix are the X, Y and Z axes, 9 to 11 the shift; example: identity axes with
            // shift (5, 0, 0) take (2, 0, 0) to (7, 0, 0).
            double* d = (double*)p;
            d[0] = m[0] * x + m[3] * y + m[6] * z + m[9];
            d[1] = m[1] * x + m[4] * y + m[7] * z + m[10];
            d[2] = m[2] * x + m[5] * y + m[8] * z + m[11];
        }

        /// <summary>
        /// The box around the plate outlines, face points and component axes of the current
        /// node's bough, in the node's own axes (bLocal) or in the world.
        /// </summary>
        private static bool NODE_GetBox(CNCTreeStruct* t, bool bLocal, CXYZ* pMin, CXYZ* pMax, bool withHLP_Numbers)
        {
            // With bLocal the inverse of the current node's world matrix takes world points into
            // its axes; otherwise the identity leaves them in the world.
            return Box(t, -1, bLocal ? NcTreeStore.Inverse(Store(t).Global(-1)) : NcTreeStore.Identity(), pMin, pMax);
        }

        /// <summary>
        /// The box of the bough nodeID with the world points taken into the frame matrix.
        /// </summary>
        private static bool Box(CNCTreeStruct* t, int nodeID, double[] inv, CXYZ* pMin, CXYZ* pMax)
        {
            NcTreeStore s = Store(t);
            // min starts above max, so a bough that yields no point leaves it that way for the
            // check below.
            double[] min = { double.MaxValue, double.MaxValue, double.MaxValue }, max = { double.MinValue, double.MinValue, double.MinValue };
            foreach (int id in s.Bough(nodeID))
            {
                NcTreeNode n = s.Get(id);
                List<double[]> pts = new List<double[]>();
                // Each outline point gives two corners, one on the plate's underside and one at Z
                // plus the thickness.
                if (n.mPolygon != null) foreach (PolyPointW p in n.mPolygon) { pts.Add(new[] { p.X, p.Y, p.Z }); pts.Add(new[] { p.X, p.Y, p.Z + n.mThickness }); }
                if (n.mFacePoints != null) pts.AddRange(n.mFacePoints);
                ParameterW l = n.Param("LX");
                // A node that is not logical and has LX adds its axis ends, the origin and LX
                // along X; a logical node adds only its outline and face points.
                if (l != null && !n.mLogical) { pts.Add(new double[3]); pts.Add(new[] { l.dVal, 0.0, 0.0 }); }
                // One combined matrix takes each point from the node's own axes through its world
                // matrix into the frame of inv.
                double[] m = NcTreeStore.Mul(s.Global(id), inv);
                foreach (double[] p in pts)
                    for (int j = 0; j < 3; j++)
                    {
                        // Same column layout as SetPoint: coordinate j sums the point's X, Y and Z
                        // times column j entries plus the shift.
                        double v = m[j] * p[0] + m[3 + j] * p[1] + m[6 + j] * p[2] + m[9 + j];
                        min[j] = Math.Min(min[j], v);
                        max[j] = Math.Max(max[j], v);
                    }
            }
            // Only when no point was seen does min stay above max; pMin and pMax are then left
            // unwritten.
            if (min[0] > max[0]) return false;
            for (int j = 0; j < 3; j++) { ((double*)pMin)[j] = min[j]; ((double*)pMax)[j] = max[j]; }
            return true;
        }

        //
        // boughs
        //
        private static bool NODE_Delete(CNCTreeStruct* t, int lNodeID, bool bDeleteRoot, bool bDeleteJoints) { return Store(t).Delete(lNodeID, bDeleteRoot, bDeleteJoints); }

        /// <summary>
        /// The overloads differ in the bool handed to Insert: the first passes bTransferIDs, the
        /// second the inverse of bNewIDs, and the last two false.
        /// </summary>
        private static int NODE_InsertElemSourceNode(CNCTreeStruct* t, int lDesID, bool bTransferIDs, CNCTreeStruct* pSrc, int lSrcID) { return Store(t).Insert(lDesID, Store(pSrc), lSrcID, bTransferIDs); }
        private static int NODE_InsertElemSourceNode(CNCTreeStruct* t, int lDesID, CNCTreeStruct* pSrc, int lSrcID, bool bNewIDs) { return Store(t).Insert(lDesID, Store(pSrc), lSrcID, !bNewIDs); }
        private static int NODE_InsertElemSourceNode(CNCTreeStruct* t, int lDesID, CNCTreeStruct* pSrc, int lSrcID) { return Store(t).Insert(lDesID, Store(pSrc), lSrcID, false); }
        private static int NODE_InsertElemSourceNodeForNemetschek(CNCTreeStruct* t, int lDesID, CNCTreeStruct* pSrc, int lSrcID, int lastBoughIdMachine) { return Store(t).Insert(lDesID, Store(pSrc), lSrcID, false); }

        private static bool NODE_InsertElemSourceClients(CNCTreeStruct* t, int lDesID, CNCTreeStruct* pSrc, int lSrcParentID, bool bTransferIDs)
        {
            NcTreeNode src = Store(pSrc).Get(lSrcParentID);
            if (src == null || Store(t).Get(lDesID) == null) return false;
            // The client list is copied so the inserts cannot disturb the walk, e.g. when pSrc and
            // t are the same tree.
            foreach (int c in new List<int>(src.mClients)) Store(t).Insert(lDesID, Store(pSrc), c, bTransferIDs);
            return true;
        }

        /// <summary>
        /// The node lDesID takes the data and the clients of lSrcID, keeping its id, its parent
        /// and, without copyMaterial, its material.
        /// </summary>
        private static bool NODE_Replace(CNCTreeStruct* t, int lDesID, CNCTreeStruct* pSrc, int lSrcID, bool copyMaterial)
        {
            NcTreeStore s = Store(t), src = Store(pSrc);
            NcTreeNode des = s.Get(lDesID), sn = src.Get(lSrcID);
            if (des == null || sn == null) return false;
            // Delete is asked to keep the root (bDeleteRoot false), then the clone under the same
            // id overwrites the map entry, so the parent's client list still points at it.
            s.Delete(des.mID, false, false);
            NcTreeNode n = sn.Clone(des.mID);
            n.mParentID = des.mParentID;
            if (!copyMaterial) n.mMaterial = des.mMaterial;
            s.mNodes[des.mID] = n;
            // The source's clients are inserted under the new node with true for the id argument.
            foreach (int c in sn.mClients) s.Insert(n.mID, src, c, true);
            s.mCurrent = n.mID;
            return true;
        }

        /// <summary>
        /// Hangs SourceNodeID under DestinationNodeID; with staticPosition it keeps its place in
        /// the world.
        /// </summary>
        private static bool BOUGH_MoveLogical(CNCTreeStruct* t, int DestinationNodeID, int SourceNodeID, bool staticPosition)
        {
            NcTreeStore s = Store(t);
            NcTreeNode des = s.Get(DestinationNodeID), n = s.Get(SourceNodeID);
            // Refuses the root (id 0) and any move of a node under itself or into its own bough,
            // which would cut the bough off from the root.
            if (des == null || n == null || n.mID == 0 || s.Bough(n.mID).Contains(des.mID)) return false;
            if (staticPosition)
            {
                // The new local matrix is the node's world matrix taken out of the new parent's
                // world matrix, so its world place stays; the moves are cleared because they would
                // shift it again.
                n.mMatrix = NcTreeStore.Mul(s.Global(n.mID), NcTreeStore.Inverse(s.Global(des.mID)));
                n.mMoves.Clear();
            }
            // The node leaves its old parent's client list before joining the new one, so it stays
            // in exactly one list.
            s.Get(n.mParentID).mClients.Remove(n.mID);
            des.mClients.Add(n.mID);
            n.mParentID = des.mID;
            return true;
        }

        //
        // joints: named groups of nodes with a machine number
        //
        private static NcTreeNode Joint(CNCTreeStruct* t) { NcTreeNode j; return Store(t).mJoints.TryGetValue(Store(t).mCurrentJoint, out j) ? j : null; }
        private static double JOINT_GetCnt(CNCTreeStruct* t) { return Store(t).mJoints.Count; }
        private static bool JOINT_SetAsCurrent(CNCTreeStruct* t, int JointID) { if (!Store(t).mJoints.ContainsKey(JointID)) return false; Store(t).mCurrentJoint = JointID; return true; }

        private static bool JOINT_SetItemAsCurrent(CNCTreeStruct* t, int itemJoint)
        {
            // The item index follows the order in which mJoints enumerates its keys.
            List<int> ids = new List<int>(Store(t).mJoints.Keys);
            if (itemJoint < 0 || itemJoint >= ids.Count) return false;
            Store(t).mCurrentJoint = ids[itemJoint];
            return true;
        }

        private static char* JOINT_GetName(CNCTreeStruct* t) { NcTreeNode j = Joint(t); return j == null ? null : Store(t).Native(j.mName); }
        private static double JOINT_GetID(CNCTreeStruct* t) { NcTreeNode j = Joint(t); return j == null ? -1 : j.mID; }
        private static int JOINT_GetMachineNumber(CNCTreeStruct* t) { NcTreeNode j = Joint(t); return j == null ? -1 : j.mMachine; }
        private static double JOINT_GetCntNodes(CNCTreeStruct* t) { NcTreeNode j = Joint(t); return j == null ? -1 : j.mClients.Count; }
        private static double JOINT_GetNodeID(CNCTreeStruct* t, int itemNode) { NcTreeNode j = Joint(t); return j == null || itemNode < 0 || itemNode >= j.mClients.Count ? -1 : j.mClients[itemNode]; }
        private static bool JOINT_ExistNode(CNCTreeStruct* t, int id) { NcTreeNode j = Joint(t); return j != null && j.mClients.Contains(id); }
        private static bool JOINT_Add(CNCTreeStruct* t, int nodeID) { return JOINT_Add(t, nodeID, false, true); }

        /// <summary>
        /// Adds the node to the current joint; with checkIsExist a node already in it is not
        /// added twice.
        /// </summary>
        private static bool JOINT_Add(CNCTreeStruct* t, int nodeID, bool autoDelete, bool checkIsExist)
        {
            NcTreeNode j = Joint(t);
            // nodeID -1 is refused even where the lookup would resolve it to a node.
            if (j == null || Store(t).Get(nodeID) == null || nodeID == -1) return false;
            // A duplicate answers false here; without checkIsExist the same id can be listed
            // twice.
            if (checkIsExist && j.mClients.Contains(nodeID)) return false;
            j.mClients.Add(nodeID);
            return true;
        }

        private static bool JOINT_Delete(CNCTreeStruct* t, bool bWithNodes)
        {
            NcTreeNode j = Joint(t);
            if (j == null) return false;
            Store(t).mJoints.Remove(j.mID);
            Store(t).mCurrentJoint = -1;
            // The current joint is cleared first; with bWithNodes every member is then deleted
            // together with its root (true).
            if (bWithNodes) foreach (int id in j.mClients) Store(t).Delete(id, true, false);
            return true;
        }

        /// <summary>
        /// The first node of the current joint with machine number machine1, or within machine1
        /// and machine2.
        /// </summary>
        private static int JOINT_GetNodeIdBy(CNCTreeStruct* t, int machine1, int machine2)
        {
            NcTreeNode j = Joint(t);
            if (j == null) return -1;
            foreach (int id in j.mClients)
            {
                int m = NODE_GetMachineNumber(t, id);
                // machine2 -1 asks for an exact match on machine1, otherwise the range is
                // inclusive; example: 10 and 12 match 10, 11 or 12.
                if (machine2 == -1 ? m == machine1 : m >= machine1 && m <= machine2) return id;
            }
            return -1;
        }

        private static int NODE_GetJointID(CNCTreeStruct* t, int nodeID)
        {
            NcTreeStore s = Store(t);
            // -1 stands for the current node; when a node is in several joints the first listed by
            // mJoints wins.
            int id = nodeID == -1 ? s.mCurrent : nodeID;
            foreach (NcTreeNode j in s.mJoints.Values) if (j.mClients.Contains(id)) return j.mID;
            return -1;
        }

        private static int NODE_GetJointID(CNCTreeStruct* t) { return NODE_GetJointID(t, -1); }

        //
        // face objects
        //
        private static void NODE_MirrorFaceObj(CNCTreeStruct* t, int lNodeID)
        {
            NcTreeNode n = Store(t).Get(lNodeID);
            if (n == null || n.mFacePoints == null) return;
            // Negating X mirrors the face points in the node's YZ plane; reversing each face's
            // point order keeps the faces' turning direction after the mirror.
            foreach (double[] p in n.mFacePoints) p[0] = -p[0];
            foreach (Face f in n.mFaces) f.m_Pts.Reverse();
        }

        //
        // stand-ins for the geometry kernel
        //
        private static bool NODE_SolidCompute(CNCTreeStruct* t, int lRoot, bool turbo) { return Store(t).Get(lRoot) != null; }
        private static int NODE_ChildsAreSolidCompute(CNCTreeStruct* t) { return 0; }
        private static bool NODE_CompAreasFromBough(CNCTreeStruct* t, int lRootID) { return Store(t).Get(lRootID) != null; }

        /// <summary>
        /// Collects the components (the nodes that are not logical) of the bough.
        /// </summary>
        private static int NODE_SolidCollectionCreate(CNCTreeStruct* t, int lRoot)
        {
            NcTreeStore s = Store(t);
            // Earlier solids are freed first, so item indexes refer only to this collection.
            s.FreeSolids();
            // Items are the bough's nodes that are not logical, in Bough order; every per-item
            // getter below indexes this list.
            s.mSolids = s.Bough(lRoot).FindAll(id => !s.Get(id).mLogical);
            return s.mSolids.Count;
        }

        /// <summary>
        /// An item outside the list gives null, which the getters turn into 0 or -1.
        /// </summary>
        private static NcTreeNode Solid(CNCTreeStruct* t, int item) { List<int> l = Store(t).mSolids; return item >= 0 && item < l.Count ? Store(t).Get(l[item]) : null; }
        private static int NODE_SolidGetMachineNumber(CNCTreeStruct* t, int item) { NcTreeNode n = Solid(t, item); return n == null ? 0 : n.mMachine; }
        private static int NODE_SolidGetWallLayerNumber(CNCTreeStruct* t, int item) { NcTreeNode n = Solid(t, item); return n == null ? 0 : n.mWallLayer; }
        private static int NODE_SolidGetLayerNumber(CNCTreeStruct* t, int item) { NcTreeNode n = Solid(t, item); return n == null ? 0 : n.mLayer; }
        private static double NODE_SolidGetTreeID(CNCTreeStruct* t, int item) { NcTreeNode n = Solid(t, item); return n == null ? -1 : n.mID; }
        private static bool NODE_SolidGetSharp(CNCTreeStruct* t, int item) { return false; }
        private static bool NODE_SolidCollectionGetItem(CNCTreeStruct* t, int item, void* pSolid) { return false; }
        private static int NODE_SolidCollectionCreateMaterials(CNCTreeStruct* t) { return 0; }
        private static int NODE_SolidCollectionGetCntMaterials(CNCTreeStruct* t) { return 0; }
        private static bool NODE_GetTextureOffset(CNCTreeStruct* t, int iMat) { return false; }
        /// <summary>
        /// The raw solid of the collection's item, handed out as a handle that the tree keeps until
        /// the next collection; null when the item has none.
        /// </summary>
        private static void* NODE_SolidCollectionGetPointer(CNCTreeStruct* t, int item)
        {
            NcTreeNode n = Solid(t, item);
            // The solid is computed anew on each call, so two calls for one item give two handles.
            RawSolid solid = n == null ? null : ComputeRawSolid(Store(t), n.mID);
            if (solid == null) return null;
            GCHandle h = GCHandle.Alloc(solid);
            Store(t).mSolidHandles.Add(h);
            return (void*)GCHandle.ToIntPtr(h);
        }

        private static void* NODE_SolidCollectionGetMaterialPointer(CNCTreeStruct* t, int item) { return null; }
        /// <summary>
        /// pSolid must be a handle from NODE_SolidCollectionGetPointer; its target is handed to the
        /// tessellation as a RawSolid.
        /// </summary>
        private static bool CGluTessAreaObj_AssumeSolid(CGluTessAreaObj* pTess, void* pMaterial, void* pSolid, bool b) { return Module1.CGluTessAreaObj_Assume(pTess, (RawSolid)GCHandle.FromIntPtr((IntPtr)pSolid).Target); }

        /// <summary>
        /// The raw solid of a component in the world: a timber's box (LX along its X axis, WY and
        /// HZ centred about it), a plate's polygon extruded by its thickness. Null for a logical
        /// node, a processing unit (a client of a component), a surface without thickness and a
        /// component without length, width or height.
        /// </summary>
        private static RawSolid ComputeRawSolid(NcTreeStore s, int id)
        {
            NcTreeNode n = s.Get(id);
            // A parent id below zero skips the parent check, so a top-level component still gets a
            // solid.
            if (n == null || n.mLogical || (n.mParentID >= 0 && !s.Get(n.mParentID).mLogical)) return null;
            RawSolid solid = new RawSolid { mTreeID = id };
            if (n.mPolygon != null)
            {
                // A plate needs at least three outline points and a thickness other than zero; a
                // negative thickness is passed on to Extrude.
                if (n.mPolygon.Count < 3 || n.mThickness == 0.0) return null;
                solid.Extrude(n.mPolygon, n.mThickness);
            }
            else
            {
                ParameterW l = n.Param("LX"), b = n.Param("WY"), h = n.Param("HZ");
                // All of LX, WY and HZ must exist and be positive; e.g. HZ 0 gives no solid.
                if (l == null || b == null || h == null || l.dVal <= 0.0 || b.dVal <= 0.0 || h.dVal <= 0.0) return null;
                solid.Box(l.dVal, b.dVal, h.dVal);
            }
            // The solid is built in the component's own axes and then placed in the world by its
            // global matrix.
            solid.Transform(s.Global(id));
            return solid;
        }
        private static double NODE_SolidMovementGetX(CNCTreeStruct* t, int lNodeID)
        {
            NcTreeNode n = Store(t).Get(lNodeID);
            double x = 0.0;
            // Sums X over every move movement (type 1) and skips rotations; e.g. moves of 10 and 5
            // give 15.
            if (n != null) foreach (MovementW m in n.mMoves) if (m.lTyp == 1) x += m.dValX;
            return x;
        }
        private static bool NODE_SolidMovementSet(CNCTreeStruct* t, int lNodeID, int lPlaceType) { return Store(t).Get(lNodeID) != null; }
        /// <summary>
        /// Goes through NODE_ParameterSet, so the parameter list grows the same way.
        /// </summary>
        private static bool NODE_SolidParameterSet(CNCTreeStruct* t, int lNodeID, int lIndex, double dValue) { return NODE_ParameterSet(t, lNodeID, lIndex, dValue); }
        private static double NODE_SolidGetCnt(CNCTreeStruct* t) { return 0; }
        private static double NODE_SolidGetID(CNCTreeStruct* t, int itemSolid) { return -1; }
        private static char* NODE_SolidGetName(CNCTreeStruct* t, int itemSolid) { return null; }
        private static double NODE_SolidParameterGetCnt(CNCTreeStruct* t, int itemSolid) { return 0; }
        private static double NODE_SolidMovementGetCnt(CNCTreeStruct* t, int itemSolid) { return 0; }
        private static int NODE_StandardVisuMatGetCnt(CNCTreeStruct* t) { return 0; }
        private static int NODE_StandardMaterialGetCnt(CNCTreeStruct* t) { return 0; }
        /// <summary>
        /// The operation is only stored in the store, and the call always answers true.
        /// </summary>
        private static bool NODE_SetBoolOperation(CNCTreeStruct* t, int typ) { Store(t).mBoolOperation = typ; return true; }
        private static bool Boolean(CNCTreeStruct* t, int node1ID, int node2ID, int boolean) { return false; }
        private static bool NODE_IsCollision(CNCTreeStruct* t, int lNodeID1, int lNodeID2, double dTolerance) { return false; }
        private static bool NODE_Client_CNC_IsCuttingUnit(CNCTreeStruct* t, int item, bool bBegin) { return false; }
        private static bool NODE_Client_CNC_IsPenetrateWithParentBox(CNCTreeStruct* t, int ClientID, double dTol) { return false; }
        private static bool NODE_CNC_DeleteCuttingUnits(CNCTreeStruct* t, bool bBegin) { return false; }
        private static bool NODE_CNC_TestAreCuttingUnitsOnTheEnd(CNCTreeStruct* t, bool bBegin) { return false; }
        private static bool NODE_TrimArrowSymbol3D(CNCTreeStruct* t, double dLen, int lNodeID) { return false; }
        private static double CNC_DislocationClients(CNCTreeStruct* t, int lPartID) { return 0.0; }
        private static int CNC_PlaceMarking(CNCTreeStruct* t, int suppNodeID, int suppPage, int compoNodeID) { return -1; }
        private static void BOUGH_SimplifyModel(CNCTreeStruct* t, int lRootID) { }
        /// <summary>
        /// byteLen is set to 0 before the null return, so a caller reading the length sees an empty
        /// buffer.
        /// </summary>
        private static byte* GetByteArrayForNodeText(CNCTreeStruct* t, int nodeID, int* byteLen) { *byteLen = 0; return null; }
        private static bool ReadTextFromByteArray(CNCTreeStruct* t, byte* blob, int blobLen, bool parentAsAttib) { return false; }
        private static bool GetLine3DNemetschek(CNCTreeStruct* t, int parentNode, double* x1, double* x2, double* y1, double* y2, double* z1, double* z2) { return false; }
        private static char* GetTexturePath(CNCTreeStruct* t, int nodeId) { return null; }
        private static void DeleteNemeBlob(CNCTreeStruct* t) { }
    }
}
