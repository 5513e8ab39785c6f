using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Welvano
{
  [GeneratedCode("xsd", "4.0.30319.33440")]
  [Serializable]
  [DesignerCategory("code")]
  [DebuggerStepThrough]
  public class RoofSideType
  {
    private RoofSideEnumType typeField;
    private double overhangField;
    private List<Point2DType> point2DField;
    private List<RoofHeightSlopeType> roofPartHSField;
    private WallPlateDefType wallPlateDefField;
    private List<RoofPolygonType> roofPolygonField;

    [XmlAttribute]
    public RoofSideEnumType Type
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

    [XmlAttribute]
    public double Overhang
    {
      get
      {
        return this.overhangField;
      }
      set
      {
        this.overhangField = value;
      }
    }

    [XmlElement("Point2D", Form = XmlSchemaForm.Unqualified)]
    public List<Point2DType> Point2D
    {
      get
      {
        return this.point2DField;
      }
      set
      {
        this.point2DField = value;
      }
    }

    [XmlElement("RoofPartHS", Form = XmlSchemaForm.Unqualified)]
    public List<RoofHeightSlopeType> RoofPartHS
    {
      get
      {
        return this.roofPartHSField;
      }
      set
      {
        this.roofPartHSField = value;
      }
    }

    [XmlElement("WallPlateDef", Form = XmlSchemaForm.Unqualified)]
    public WallPlateDefType WallPlateDef
    {
      get
      {
        return this.wallPlateDefField;
      }
      set
      {
        this.wallPlateDefField = value;
      }
    }

    [XmlElement("RoofPolygon", Form = XmlSchemaForm.Unqualified)]
    public List<RoofPolygonType> RoofPolygon
    {
      get
      {
        return this.roofPolygonField;
      }
      set
      {
        this.roofPolygonField = value;
      }
    }
  }
}
