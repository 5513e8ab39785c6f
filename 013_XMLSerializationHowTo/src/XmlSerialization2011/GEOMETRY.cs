namespace XmlSerialization2011
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Serialization;

    [GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace = "NOISchema.xsd")]
    public class GEOMETRY
    {

        private CNOI_Geometry itemField;

        [XmlElementAttribute("GEO_ARC2D", typeof(CNOI_GeoArc2D))]
        [XmlElementAttribute("GEO_ARC3D", typeof(CNOI_GeoArc3D))]
        [XmlElementAttribute("GEO_CIRCLE2D", typeof(CNOI_GeoCircle2D))]
        [XmlElementAttribute("GEO_CLOTHOID2D", typeof(CNOI_GeoClothoid2D))]
        [XmlElementAttribute("GEO_CONTAINER", typeof(CNOI_GeoContainer))]
        [XmlElementAttribute("GEO_LINE2D", typeof(CNOI_GeoLine2D))]
        [XmlElementAttribute("GEO_MESH_3D", typeof(CNOI_GeoMesh3D))]
        [XmlElementAttribute("GEO_MODELLED_EXTRUSION_BODY3D", typeof(CNOI_GeoModelledExtrusionBody3D))]
        [XmlElementAttribute("GEO_PACKED_POLYHEDRON3D", typeof(CNOI_GeoPolyhedron3D))]
        [XmlElementAttribute("GEO_POINT_2D", typeof(CNOI_GeoPoint2D))]
        [XmlElementAttribute("GEO_POINT_3D", typeof(CNOI_GeoPoint3D))]
        [XmlElementAttribute("GEO_POLYGON2D", typeof(CNOI_GeoPolygon2D))]
        [XmlElementAttribute("GEO_POLYLINE2D", typeof(CNOI_GeoPolyline2D))]
        [XmlElementAttribute("GEO_RECTANGLE2D", typeof(CNOI_GeoRectangle2D))]
        [XmlElementAttribute("GEO_REGULAR_POLYGON_WITH_N_EDGES2D", typeof(CNOI_GeoRegularPolygonWithNEdges2D))]
        [XmlElementAttribute("GEO_ROTATION_BODY", typeof(CNOI_GeoRotationBody))]
        [XmlElementAttribute("GEO_SPIRAL3D", typeof(CNOI_GeoSpiral3D))]
        [XmlElementAttribute("GEO_SPLINE2D", typeof(CNOI_GeoSpline2D))]
        [XmlElementAttribute("GEO_WIRE_SHAPE_3D", typeof(CNOI_GeoWireShape3D))]
        public CNOI_Geometry Item
        {
            get
            {
                return this.itemField;
            }
            set
            {
                this.itemField = value;
            }
        }
    }

    [GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace = "NOISchema.xsd")]
    public class CNOI_GeoArc2D : CNOI_GeoCurve2D
    {

        private CNOI_GeoPoint2D cENTERField;
        private double startAngleField;
        private double deltaAngleField;
        private double rotationAngleField;
        private double majorField;
        private double minorField;

        public CNOI_GeoPoint2D CENTER
        {
            get
            {
                return this.cENTERField;
            }
            set
            {
                this.cENTERField = value;
            }
        }

        [XmlAttributeAttribute()]
        public double startAngle
        {
            get
            {
                return this.startAngleField;
            }
            set
            {
                this.startAngleField = value;
            }
        }

        [XmlAttributeAttribute()]
        public double deltaAngle
        {
            get
            {
                return this.deltaAngleField;
            }
            set
            {
                this.deltaAngleField = value;
            }
        }

        [XmlAttributeAttribute()]
        public double rotationAngle
        {
            get
            {
                return this.rotationAngleField;
            }
            set
            {
                this.rotationAngleField = value;
            }
        }

        [XmlAttributeAttribute()]
        public double major
        {
            get
            {
                return this.majorField;
            }
            set
            {
                this.majorField = value;
            }
        }

        [XmlAttributeAttribute()]
        public double minor
        {
            get
            {
                return this.minorField;
            }
            set
            {
                this.minorField = value;
            }
        }
    }

    [GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace = "NOISchema.xsd")]
    [XmlIncludeAttribute(typeof(CNOI_GeoClothoid2D))]
    [XmlIncludeAttribute(typeof(CNOI_GeoSpline2D))]
    [XmlIncludeAttribute(typeof(CNOI_GeoArc2D))]
    [XmlIncludeAttribute(typeof(CNOI_GeoPolyline2D))]
    [XmlIncludeAttribute(typeof(CNOI_GeoLine2D))]
    public abstract class CNOI_GeoCurve2D : CNOI_Geometry2D
    {
    }

    [GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace = "NOISchema.xsd")]
    [XmlIncludeAttribute(typeof(CNOI_GeoCurve2D))]
    [XmlIncludeAttribute(typeof(CNOI_GeoClothoid2D))]
    [XmlIncludeAttribute(typeof(CNOI_GeoSpline2D))]
    [XmlIncludeAttribute(typeof(CNOI_GeoArc2D))]
    [XmlIncludeAttribute(typeof(CNOI_GeoPolyline2D))]
    [XmlIncludeAttribute(typeof(CNOI_GeoLine2D))]
    [XmlIncludeAttribute(typeof(CNOI_GeoShape2D))]
    [XmlIncludeAttribute(typeof(CNOI_GeoPolygon2D))]
    [XmlIncludeAttribute(typeof(CNOI_GeoCircle2D))]
    [XmlIncludeAttribute(typeof(CNOI_GeoRegularPolygonWithNEdges2D))]
    [XmlIncludeAttribute(typeof(CNOI_GeoRectangle2D))]
    public abstract class CNOI_Geometry2D : CNOI_Geometry
    {
    }

    [GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace = "NOISchema.xsd")]
    [XmlIncludeAttribute(typeof(CNOI_GeoPolygon2D))]
    [XmlIncludeAttribute(typeof(CNOI_GeoCircle2D))]
    [XmlIncludeAttribute(typeof(CNOI_GeoRegularPolygonWithNEdges2D))]
    [XmlIncludeAttribute(typeof(CNOI_GeoRectangle2D))]
    public abstract class CNOI_GeoShape2D : CNOI_Geometry2D
    {

        private CNOI_GeoPoint2D cENTERField;

        public CNOI_GeoPoint2D CENTER
        {
            get
            {
                return this.cENTERField;
            }
            set
            {
                this.cENTERField = value;
            }
        }
    }

    [GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace = "NOISchema.xsd")]
    public class CNOI_GeoPolygon2D : CNOI_GeoShape2D
    {

        private CNOI_GeoPoint2D[] gEO_POINT_LIST_2DField;

        private bool isProfileField;

        [XmlArrayItemAttribute("GEO_POINT", IsNullable = false)]
        public CNOI_GeoPoint2D[] GEO_POINT_LIST_2D
        {
            get
            {
                return this.gEO_POINT_LIST_2DField;
            }
            set
            {
                this.gEO_POINT_LIST_2DField = value;
            }
        }

        [XmlAttributeAttribute()]
        public bool isProfile
        {
            get
            {
                return this.isProfileField;
            }
            set
            {
                this.isProfileField = value;
            }
        }
    }

    [GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace = "NOISchema.xsd")]
    public class CNOI_GeoCircle2D : CNOI_GeoShape2D
    {

        private double radiusField;

        [XmlAttributeAttribute()]
        public double radius
        {
            get
            {
                return this.radiusField;
            }
            set
            {
                this.radiusField = value;
            }
        }
    }

    [GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace = "NOISchema.xsd")]
    public class CNOI_GeoRegularPolygonWithNEdges2D : CNOI_GeoShape2D
    {

        private double radiusField;

        private int countOfEdgesField;

        private bool tangentEdgesField;

        private double rotationAngleField;

        [XmlAttributeAttribute()]
        public double radius
        {
            get
            {
                return this.radiusField;
            }
            set
            {
                this.radiusField = value;
            }
        }

        [XmlAttributeAttribute()]
        public int countOfEdges
        {
            get
            {
                return this.countOfEdgesField;
            }
            set
            {
                this.countOfEdgesField = value;
            }
        }

        [XmlAttributeAttribute()]
        public bool tangentEdges
        {
            get
            {
                return this.tangentEdgesField;
            }
            set
            {
                this.tangentEdgesField = value;
            }
        }

        [XmlAttributeAttribute()]
        public double rotationAngle
        {
            get
            {
                return this.rotationAngleField;
            }
            set
            {
                this.rotationAngleField = value;
            }
        }
    }

    [GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace = "NOISchema.xsd")]
    public class CNOI_GeoRectangle2D : CNOI_GeoShape2D
    {

        private double heightField;

        private double widthField;

        private double rotationAngleField;

        [XmlAttributeAttribute()]
        public double height
        {
            get
            {
                return this.heightField;
            }
            set
            {
                this.heightField = value;
            }
        }

        [XmlAttributeAttribute()]
        public double width
        {
            get
            {
                return this.widthField;
            }
            set
            {
                this.widthField = value;
            }
        }

        [XmlAttributeAttribute()]
        public double rotationAngle
        {
            get
            {
                return this.rotationAngleField;
            }
            set
            {
                this.rotationAngleField = value;
            }
        }
    }

    [GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace = "NOISchema.xsd")]
    public class CNOI_GeoClothoid2D : CNOI_GeoCurve2D
    {

        private CNOI_GeoPoint2D sTART_POINTField;

        private CNOI_GeoPoint2D eND_POINTField;

        private CNOI_GeoPoint2D sTART_TANGENT_POINTField;

        private CNOI_EnumClothoidType typeField;

        private double curvatureAtStartField;

        private double curvatureAtEndField;

        private double lengthField;

        private double distanceOfParallelField;

        public CNOI_GeoPoint2D START_POINT
        {
            get
            {
                return this.sTART_POINTField;
            }
            set
            {
                this.sTART_POINTField = value;
            }
        }

        public CNOI_GeoPoint2D END_POINT
        {
            get
            {
                return this.eND_POINTField;
            }
            set
            {
                this.eND_POINTField = value;
            }
        }

        public CNOI_GeoPoint2D START_TANGENT_POINT
        {
            get
            {
                return this.sTART_TANGENT_POINTField;
            }
            set
            {
                this.sTART_TANGENT_POINTField = value;
            }
        }

        [XmlAttributeAttribute()]
        public CNOI_EnumClothoidType type
        {
            get
            {
                return this.typeField;
            }
            set
            {
                this.typeField = value;
            }
        }

        [XmlAttributeAttribute()]
        public double curvatureAtStart
        {
            get
            {
                return this.curvatureAtStartField;
            }
            set
            {
                this.curvatureAtStartField = value;
            }
        }

        [XmlAttributeAttribute()]
        public double curvatureAtEnd
        {
            get
            {
                return this.curvatureAtEndField;
            }
            set
            {
                this.curvatureAtEndField = value;
            }
        }

        [XmlAttributeAttribute()]
        public double length
        {
            get
            {
                return this.lengthField;
            }
            set
            {
                this.lengthField = value;
            }
        }

        [XmlAttributeAttribute()]
        public double distanceOfParallel
        {
            get
            {
                return this.distanceOfParallelField;
            }
            set
            {
                this.distanceOfParallelField = value;
            }
        }
    }

    [GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace = "NOISchema.xsd")]
    public class CNOI_GeoSpline2D : CNOI_GeoCurve2D
    {

        private CNOI_GeoVector2D sTART_TANGENTField;

        private CNOI_GeoVector2D eND_TANGENTField;

        private CNOI_GeoPoint2D[] gEO_POINT_LIST_2DField;

        public CNOI_GeoVector2D START_TANGENT
        {
            get
            {
                return this.sTART_TANGENTField;
            }
            set
            {
                this.sTART_TANGENTField = value;
            }
        }

        public CNOI_GeoVector2D END_TANGENT
        {
            get
            {
                return this.eND_TANGENTField;
            }
            set
            {
                this.eND_TANGENTField = value;
            }
        }

        [XmlArrayItemAttribute("GEO_POINT", IsNullable = false)]
        public CNOI_GeoPoint2D[] GEO_POINT_LIST_2D
        {
            get
            {
                return this.gEO_POINT_LIST_2DField;
            }
            set
            {
                this.gEO_POINT_LIST_2DField = value;
            }
        }
    }

    [GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace = "NOISchema.xsd")]
    public class CNOI_GeoVector2D : CNOI_Geometry
    {

        private double xField;

        private double yField;

        [XmlAttributeAttribute()]
        public double x
        {
            get
            {
                return this.xField;
            }
            set
            {
                this.xField = value;
            }
        }

        [XmlAttributeAttribute()]
        public double y
        {
            get
            {
                return this.yField;
            }
            set
            {
                this.yField = value;
            }
        }
    }

    [GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace = "NOISchema.xsd")]
    public class CNOI_GeoPolyline2D : CNOI_GeoCurve2D
    {

        private CNOI_GeoPoint2D[] gEO_POINT_LIST_2DField;

        [XmlArrayItemAttribute("GEO_POINT", IsNullable = false)]
        public CNOI_GeoPoint2D[] GEO_POINT_LIST_2D
        {
            get
            {
                return this.gEO_POINT_LIST_2DField;
            }
            set
            {
                this.gEO_POINT_LIST_2DField = value;
            }
        }
    }

    [GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace = "NOISchema.xsd")]
    public class CNOI_GeoLine2D : CNOI_GeoCurve2D
    {

        private CNOI_GeoPoint2D sTART_POINTField;

        private CNOI_GeoPoint2D eND_POINTField;

        public CNOI_GeoPoint2D START_POINT
        {
            get
            {
                return this.sTART_POINTField;
            }
            set
            {
                this.sTART_POINTField = value;
            }
        }

        public CNOI_GeoPoint2D END_POINT
        {
            get
            {
                return this.eND_POINTField;
            }
            set
            {
                this.eND_POINTField = value;
            }
        }
    }

    [GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace = "NOISchema.xsd")]
    public class CNOI_GeoArc3D : CNOI_GeoCurve3D
    {

        private CNOI_GeoPoint3D cENTERField;

        private CNOI_GeoVector3D uP_VECTORField;

        private double startAngleField;

        private double deltaAngleField;

        private double rotationAngleField;

        private double majorField;

        private double minorField;

        public CNOI_GeoPoint3D CENTER
        {
            get
            {
                return this.cENTERField;
            }
            set
            {
                this.cENTERField = value;
            }
        }

        public CNOI_GeoVector3D UP_VECTOR
        {
            get
            {
                return this.uP_VECTORField;
            }
            set
            {
                this.uP_VECTORField = value;
            }
        }

        [XmlAttributeAttribute()]
        public double startAngle
        {
            get
            {
                return this.startAngleField;
            }
            set
            {
                this.startAngleField = value;
            }
        }

        [XmlAttributeAttribute()]
        public double deltaAngle
        {
            get
            {
                return this.deltaAngleField;
            }
            set
            {
                this.deltaAngleField = value;
            }
        }

        [XmlAttributeAttribute()]
        public double rotationAngle
        {
            get
            {
                return this.rotationAngleField;
            }
            set
            {
                this.rotationAngleField = value;
            }
        }

        [XmlAttributeAttribute()]
        public double major
        {
            get
            {
                return this.majorField;
            }
            set
            {
                this.majorField = value;
            }
        }

        [XmlAttributeAttribute()]
        public double minor
        {
            get
            {
                return this.minorField;
            }
            set
            {
                this.minorField = value;
            }
        }
    }

    [GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace = "NOISchema.xsd")]
    public class CNOI_GeoVector3D : CNOI_Geometry
    {

        private double xField;

        private double yField;

        private double zField;

        [XmlAttributeAttribute()]
        public double x
        {
            get
            {
                return this.xField;
            }
            set
            {
                this.xField = value;
            }
        }

        [XmlAttributeAttribute()]
        public double y
        {
            get
            {
                return this.yField;
            }
            set
            {
                this.yField = value;
            }
        }

        [XmlAttributeAttribute()]
        public double z
        {
            get
            {
                return this.zField;
            }
            set
            {
                this.zField = value;
            }
        }
    }

    [GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace = "NOISchema.xsd")]
    [XmlIncludeAttribute(typeof(CNOI_GeoLine3D))]
    [XmlIncludeAttribute(typeof(CNOI_GeoArc3D))]
    [XmlIncludeAttribute(typeof(CNOI_GeoSpiral3D))]
    public abstract class CNOI_GeoCurve3D : CNOI_Geometry3D
    {
    }

    [GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace = "NOISchema.xsd")]
    [XmlIncludeAttribute(typeof(CNOI_GeoRotationBody))]
    [XmlIncludeAttribute(typeof(CNOI_GeoWireShape3D))]
    [XmlIncludeAttribute(typeof(CNOI_GeoMesh3D))]
    [XmlIncludeAttribute(typeof(CNOI_GeoExtrusionBodyWithEndConditions3D))]
    [XmlIncludeAttribute(typeof(CNOI_GeoPolyhedron3D))]
    [XmlIncludeAttribute(typeof(CNOI_GeoModelledExtrusionBody3D))]
    [XmlIncludeAttribute(typeof(CNOI_GeoCurve3D))]
    [XmlIncludeAttribute(typeof(CNOI_GeoLine3D))]
    [XmlIncludeAttribute(typeof(CNOI_GeoArc3D))]
    [XmlIncludeAttribute(typeof(CNOI_GeoSpiral3D))]
    public abstract class CNOI_Geometry3D : CNOI_Geometry
    {
    }

    [GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace = "NOISchema.xsd")]
    public class CNOI_GeoRotationBody : CNOI_Geometry3D
    {

        private CNOI_GeoArc3D gEO_ARC3DField;

        private CNOI_GeoPolyline3D gEO_POLYLINE3DField;

        public CNOI_GeoArc3D GEO_ARC3D
        {
            get
            {
                return this.gEO_ARC3DField;
            }
            set
            {
                this.gEO_ARC3DField = value;
            }
        }

        public CNOI_GeoPolyline3D GEO_POLYLINE3D
        {
            get
            {
                return this.gEO_POLYLINE3DField;
            }
            set
            {
                this.gEO_POLYLINE3DField = value;
            }
        }
    }

    [GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace = "NOISchema.xsd")]
    public class CNOI_GeoPolyline3D : CNOI_Geometry
    {

        private CNOI_GeoPoint3DVector gEO_POINT_LIST_3DField;

        public CNOI_GeoPoint3DVector GEO_POINT_LIST_3D
        {
            get
            {
                return this.gEO_POINT_LIST_3DField;
            }
            set
            {
                this.gEO_POINT_LIST_3DField = value;
            }
        }
    }

    [GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace = "NOISchema.xsd")]
    public class CNOI_GeoPoint3DVector
    {

        private CNOI_GeoPoint3D[] gEO_POINTField;

        private long countField;

        [XmlElementAttribute("GEO_POINT")]
        public CNOI_GeoPoint3D[] GEO_POINT
        {
            get
            {
                return this.gEO_POINTField;
            }
            set
            {
                this.gEO_POINTField = value;
            }
        }

        [XmlAttributeAttribute()]
        public long count
        {
            get
            {
                return this.countField;
            }
            set
            {
                this.countField = value;
            }
        }
    }

    [GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace = "NOISchema.xsd")]
    public class CNOI_GeoWireShape3D : CNOI_Geometry3D
    {

        private CNOI_GeoAttributePoint3DVector gEO_ATTR_POINT_LIST_3DField;

        private DOUBLE[] gEO_POINT_ATTRIBUTESField;

        public CNOI_GeoAttributePoint3DVector GEO_ATTR_POINT_LIST_3D
        {
            get
            {
                return this.gEO_ATTR_POINT_LIST_3DField;
            }
            set
            {
                this.gEO_ATTR_POINT_LIST_3DField = value;
            }
        }

        [XmlArrayItemAttribute(IsNullable = false)]
        public DOUBLE[] GEO_POINT_ATTRIBUTES
        {
            get
            {
                return this.gEO_POINT_ATTRIBUTESField;
            }
            set
            {
                this.gEO_POINT_ATTRIBUTESField = value;
            }
        }
    }

    [GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace = "NOISchema.xsd")]
    public class CNOI_GeoAttributePoint3DVector
    {

        private CNOI_GeoAttributePoint3D[] gEO_ATTR_POINTField;

        private long countField;

        [XmlElementAttribute("GEO_ATTR_POINT")]
        public CNOI_GeoAttributePoint3D[] GEO_ATTR_POINT
        {
            get
            {
                return this.gEO_ATTR_POINTField;
            }
            set
            {
                this.gEO_ATTR_POINTField = value;
            }
        }

        [XmlAttributeAttribute()]
        public long count
        {
            get
            {
                return this.countField;
            }
            set
            {
                this.countField = value;
            }
        }
    }

    [GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace = "NOISchema.xsd")]
    public class CNOI_GeoAttributePoint3D : CNOI_Geometry
    {

        private double xField;

        private double yField;

        private double zField;

        private double valueField;

        [XmlAttributeAttribute()]
        public double x
        {
            get
            {
                return this.xField;
            }
            set
            {
                this.xField = value;
            }
        }

        [XmlAttributeAttribute()]
        public double y
        {
            get
            {
                return this.yField;
            }
            set
            {
                this.yField = value;
            }
        }

        [XmlAttributeAttribute()]
        public double z
        {
            get
            {
                return this.zField;
            }
            set
            {
                this.zField = value;
            }
        }

        [XmlAttributeAttribute()]
        public double value
        {
            get
            {
                return this.valueField;
            }
            set
            {
                this.valueField = value;
            }
        }
    }

    [GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace = "NOISchema.xsd")]
    public class CNOI_GeoMesh3D : CNOI_Geometry3D
    {

        private PACKED_POINTS gEO_POINT_LIST_3DField;

        private CNOI_GeoMeshTriangles gEO_TRIANGLESField;

        private CNOI_GeoMeshBorder gEO_BORDERField;

        private CNOI_GeoMeshBreaklines gEO_BREAKLINESField;

        private CNOI_GeoMeshHoleVector gEO_HOLESField;

        private CNOI_GeoMeshHolePoints gEO_HOLES_START_INDEXField;

        public PACKED_POINTS GEO_POINT_LIST_3D
        {
            get
            {
                return this.gEO_POINT_LIST_3DField;
            }
            set
            {
                this.gEO_POINT_LIST_3DField = value;
            }
        }

        public CNOI_GeoMeshTriangles GEO_TRIANGLES
        {
            get
            {
                return this.gEO_TRIANGLESField;
            }
            set
            {
                this.gEO_TRIANGLESField = value;
            }
        }

        public CNOI_GeoMeshBorder GEO_BORDER
        {
            get
            {
                return this.gEO_BORDERField;
            }
            set
            {
                this.gEO_BORDERField = value;
            }
        }

        public CNOI_GeoMeshBreaklines GEO_BREAKLINES
        {
            get
            {
                return this.gEO_BREAKLINESField;
            }
            set
            {
                this.gEO_BREAKLINESField = value;
            }
        }

        public CNOI_GeoMeshHoleVector GEO_HOLES
        {
            get
            {
                return this.gEO_HOLESField;
            }
            set
            {
                this.gEO_HOLESField = value;
            }
        }

        public CNOI_GeoMeshHolePoints GEO_HOLES_START_INDEX
        {
            get
            {
                return this.gEO_HOLES_START_INDEXField;
            }
            set
            {
                this.gEO_HOLES_START_INDEXField = value;
            }
        }
    }

    [GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace = "NOISchema.xsd")]
    public class PACKED_POINTS
    {

        private string pOINTSField;

        private long countField;

        [XmlElementAttribute(DataType = "token")]
        public string POINTS
        {
            get
            {
                return this.pOINTSField;
            }
            set
            {
                this.pOINTSField = value;
            }
        }

        [XmlAttributeAttribute()]
        public long count
        {
            get
            {
                return this.countField;
            }
            set
            {
                this.countField = value;
            }
        }
    }
}
