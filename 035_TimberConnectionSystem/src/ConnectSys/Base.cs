/*
 * Abstract base for connector builders that add steel parts next to a timber. A subclass reads its
 * sizes, finds the timber with id mParentId in a source tree, and builds its parts in the
 * protected tree mTree. It records each part node in mlogicalPartIDs and the last one in mLogId,
 * and returns mTree. mDlgViewTree is a separate tree for the dialog view. The shared helpers
 * supply an identity placement matrix and express a timber's axis origin in local coordinates; on
 * an exception they log it through Globals.AddError and return null.
 */
using System;
using System.Xml;
using MCppLink;
using BeaverRes;
using BeaverDll.Common;

namespace TimberConnectionSystem.ConnectSys
{
    abstract class Base
    {
        /// <summary>
        /// Id of the timber node in the source tree that the connector attaches to; it is -1 until
        /// the constructor sets it.
        /// </summary>
        protected int mParentId=-1;
        protected XMLManager mXMan;
        protected BeaverRes.StringManager StrMan;
        public int mLogId;
        /// <summary>
        /// Gets the id of each logical part node that Create adds. Nothing here clears it, so
        /// repeated Create calls on one instance accumulate ids.
        /// </summary>
        protected intCollection mlogicalPartIDs = new intCollection();
        public NCTreeStructW mDlgViewTree;

        public Base(int parID, BeaverRes.StringManager StrMan)
        {
            mXMan = new XMLManager();
            this.StrMan = StrMan;
            this.mParentId = parID;
            mDlgViewTree = new NCTreeStructW();
        }

        /// <summary>
        /// bMainTree is handed to the tree the connector is built in.
        /// </summary>
        public Base(int parID, BeaverRes.StringManager StrMan, bool bMainTree)
            : this(parID, StrMan)
        {
            // Replaces the tree from the field initializer, which otherwise is built with true.
            mTree = new NCTreeStructW(bMainTree);
        }

        public abstract NCTreeStructW Create(XmlNode node, NCTreeStructW oriTree, DockingInfo dock);

        /// <summary>
        /// Creates a connector by its name; only connectors that are not built from the catalogue
        /// XML support it, the others return null.
        /// </summary>
        public virtual NCTreeStructW Create(string name, NCTreeStructW oriTree, DockingInfo dock)
        {
            return null;
        }

        protected NCTreeStructW mTree = new NCTreeStructW(true);


        protected Matrix43W MakeMatrix()
        {
            // The twelve values are a 3x3 identity followed by a zero translation. Plates
            // therefore start unrotated, and the movements added after PLATE_Create place them.
            Matrix43 mat = new Matrix43(1, 0, 0, 0, 1, 0, 0, 0, 1, 0, 0, 0);
            return mat.ConvertW();
        }

        Matrix43W GetAxisMatrixFromParentTimber(NCTreeStructW tree)
        {
            try
            {
                // FormularCut reads the node mParentId from the given tree; its matrix is that
                // timber's frame.
                FormularCut CutHelp = new FormularCut(tree, mParentId);

                return CutHelp.matrix.ConvertW();

            }
            catch (System.Exception ex)
            { Globals.AddError(ex); return null; }
        }

        VecXYZ GetPointGlobalToLokal(Matrix43 mat, VecXYZ point)
        {
            try
            {
                if (mat == null || point == null)
                {
                    return null;                
                }

                // Applying the inverse maps a point from the matrix's outer frame back into its
                // local frame.
                Matrix43 invM = Matrix43.Invert(mat);

                return invM.MultPoint(point);

            }
            catch (System.Exception ex)
            { Globals.AddError(ex); return null; }       
        }

        protected VecXYZ GetAxisPointLokal(NCTreeStructW tree, int nodeID, Matrix43W mat)
        {
            try
            {
                if (tree == null)
                {
                    return null;
                }

                FormularCut CutHelp = new FormularCut(tree, nodeID);

                // Only the ray's origin is used below; its direction is not.
                EqRay ray = CutHelp.GetAxis();

                // The wrapper matrix is turned back into a Matrix43 so it can be inverted.
                return GetPointGlobalToLokal(new Matrix43(mat), ray.Org);       

            }
            catch (System.Exception ex)
            { Globals.AddError(ex); return null; }      
        }

        public intCollection LogialPartIDs
        { get { return this.mlogicalPartIDs; } }
    }
}
