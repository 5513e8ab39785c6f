using System;
using System.Collections.Generic;

namespace MCppLink
{
    /// <summary>
    /// One node of the NC tree (storey, wall, plate, timber, processing unit, view ...).
    /// The matrix is the placement in the parent, row 4 is the translation (see Matrix43W).
    /// </summary>
    internal class NcTreeNode
    {
        public int mID;
        public string mName = "";
        public int mMachine = 0;
        public int mLayer = -1;
        public int mWallLayer = -1;
        public int mGenLevel = 0;
        public int mRefPage = -1;
        public bool mLogical = true;
        public int mParentID = -1;
        public List<int> mClients = new List<int>();
        public List<AttributeW> mAttribs = new List<AttributeW>();
        public List<ParameterW> mParams = new List<ParameterW>();
        public List<MovementW> mMoves = new List<MovementW>();
        public double[] mMatrix = NcTreeStore.Identity();

        // plate
        public List<PolyPointW> mPolygon;
        public double mThickness;
        public int mLocation;
        public List<List<PolyPointW>> mSurfaces;

        // face object and symbol lines
        public List<double[]> mFacePoints;
        public List<Face> mFaces;
        public List<double[]> mLines;

        public string mMaterial;

        /// <summary>
        /// The names the code reads a component's length, width and height by; each group is one
        /// parameter, kept under the first name that is set.
        /// </summary>
        private static readonly string[][] sParamAliases = { new[] { "LX", "L", "Lx" }, new[] { "WY", "B", "Wy" }, new[] { "HZ", "H", "Hz" } };

        /// <summary>
        /// The index of the parameter name, or of the one it stands for under another name; -1
        /// when there is none.
        /// </summary>
        public int ParamIndex(string name)
        {
            int item = mParams.FindIndex(x => x.cName == name);
            string[] group = item >= 0 ? null : Array.Find(sParamAliases, g => Array.IndexOf(g, name) >= 0);
            return group == null ? item : mParams.FindIndex(x => Array.IndexOf(group, x.cName) >= 0);
        }

        public ParameterW Param(string name) { int item = ParamIndex(name); return item < 0 ? null : mParams[item]; }

        /// <summary>
        /// Copies the node's own data; the client list is left empty for the caller to fill.
        /// </summary>
        public NcTreeNode Clone(int id)
        {
            NcTreeNode n = (NcTreeNode)MemberwiseClone();
            n.mID = id;
            n.mClients = new List<int>();
            n.mAttribs = mAttribs.ConvertAll(a => new AttributeW { cName = a.cName, cVal = a.cVal, bForCompare = a.bForCompare, bForList = a.bForList, iUnit = a.iUnit });
            n.mParams = mParams.ConvertAll(p => new ParameterW { cName = p.cName, cVal = p.cVal, cText = p.cText, dVal = p.dVal, bReadOnly = p.bReadOnly });
            n.mMoves = mMoves.ConvertAll(m => new MovementW { lTyp = m.lTyp, cValX = m.cValX, cValY = m.cValY, cValZ = m.cValZ, dValX = m.dValX, dValY = m.dValY, dValZ = m.dValZ });
            n.mMatrix = (double[])mMatrix.Clone();
            if (mPolygon != null) n.mPolygon = mPolygon.ConvertAll(p => p.Clone());
            if (mSurfaces != null) n.mSurfaces = mSurfaces.ConvertAll(s => s.ConvertAll(p => p.Clone()));
            if (mFacePoints != null) n.mFacePoints = mFacePoints.ConvertAll(p => (double[])p.Clone());
            if (mFaces != null) n.mFaces = mFaces.ConvertAll(f => new Face(new List<int>(f.m_Pts)));
            if (mLines != null) n.mLines = mLines.ConvertAll(p => (double[])p.Clone());
            return n;
        }
    }
}
