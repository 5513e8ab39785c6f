/*
 * Plain data holders for IFC import results: a storey groups the ids and objects it contains
 * together with a matrix, and each object record carries its identity, a parent link, grouped
 * properties, transforms and geometry in several forms. Neither class has methods or checks. Every
 * property hands out the field itself, so a list, dictionary or array read from one is the live
 * instance, and edits made through it change the stored object.
 */
using System.Collections.Generic;
using Mesh = devDept.Eyeshot.Entities.Mesh;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Translators;
using devDept.Geometry;


namespace AlnoZo
{
    internal class IFCStorey
    {
        private string mGUID = "";
        private string mName = "";
        /// <summary>
        /// Both lists start empty rather than null, so callers can add to them at once; a setter
        /// replaces the whole list, and null is accepted.
        /// </summary>
        private List<string> mContElem = new List<string>();
        private List<IFCObi> mContObis = new List<IFCObi>();
        /// <summary>
        /// No initializer, so this stays null until assigned, and nothing enforces its size.
        /// </summary>
        private double[,] mContMat;
        public string GUID { get => mGUID; set => mGUID = value; }

        public double[,] ContMat { get => mContMat; set => mContMat = value; }
        public string Name { get => mName; set => mName = value; }
        public List<string> ContElem { get => mContElem; set => mContElem = value; }
        public List<IFCObi> ContObis { get => mContObis; set => mContObis = value; }
    }
}


namespace AlnoZo
{
    /// <summary>
    /// Bricka för att lagra info om definierad obi från Ifc.
    /// </summary>
    internal class IFCObi
    {
        // attribut i IFC-objekter - IfcOwnerHistory.IfcApplication.GUID
        private string mGUID = "";
        // parent obi
        private string mParGUID = "";
        // attribut i IFC-objekter - IfcRoot.Name
        private string mName = "";
        private string mObiName = "";
        // attribut i IFC-objekter - IfcProduct.IfcObjectType
        private string mElemTyp = "";
        /// <summary>
        /// Outer key names a group and inner key names a property within it, for example
        /// Properties["A"]["B"]; values are untyped objects, so readers must cast.
        /// </summary>
        private Dictionary<string, Dictionary<string, object>> mProperties = new Dictionary<string, Dictionary<string, object>>();
        // global TransformationMatrix för objektet
        private Transformation mGlobTransformation;
        // local TransformationMatrix i objektet
        private Transformation mLocalTransformation;
        // OBB för komponenten
        private OrientedBoundingRect mOrientedBBox;
        private Solid mSolidElem;
        public string GUID { get => mGUID; set => mGUID = value; }
        public string ParGUID { get => mParGUID; set => mParGUID = value; }
        public string Name { get => mName; set => mName = value; }
        public string ObiName { get => mObiName; set => mObiName = value; }
        public string ElemTyp { get => mElemTyp; set => mElemTyp = value; }
        public Dictionary<string, Dictionary<string, object>> Properties { get => mProperties; set => mProperties = value; }
        public Transformation GlobTransformation { get => mGlobTransformation; set => mGlobTransformation = value; }
        public Transformation LocalTransformation { get => mLocalTransformation; set => mLocalTransformation = value; }
        public OrientedBoundingRect OrientedBBox { get => mOrientedBBox; set => mOrientedBBox = value; }
        public Solid SolidElem { get => mSolidElem; set => mSolidElem = value; }
        // mTriangles -> mSolidElem/mesh
        private IndexTriangle[] mTriangles;
        public IndexTriangle[] Triangles { get => mTriangles; set => mTriangles = value; }
        // mVertices -> mSolidElem/mesh
        private Point3D[] mVertices;
        public Point3D[] Vertices { get => mVertices; set => mVertices = value; }
        private string mLayerName = "";
        public string LayerName { get => mLayerName; set => mLayerName = value; }

        private IndexLine[] mEdges;        
        public IndexLine[] Edges { get => mEdges; set => mEdges = value; }

        /// <summary>
        /// The IFC mesh and the plain mesh are independent references; setting one leaves the other
        /// unchanged.
        /// </summary>
        private IfcMesh mOrgObiIFC;
        public IfcMesh OrgObiIFC { get => mOrgObiIFC; set => mOrgObiIFC = value; }
        private Mesh mOrgObi;
        public Mesh OrgObi { get => mOrgObi; set => mOrgObi = value; }
        /// <summary>
        /// Unlike ContElem and Properties, Axis has no initializer and stays null until assigned.
        /// </summary>
        private List<ICurve> mAxis;
        public List<ICurve> Axis { get => mAxis; set => mAxis = value; }
        private BlockReference mParent;
        public BlockReference Parent { get => mParent; set => mParent = value; }
    }
}
