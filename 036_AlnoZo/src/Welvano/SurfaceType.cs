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
  public class SurfaceType
  {
    private Point3DType normalField;
    private List<Point2DType> point2DField;
    private List<TriangleType> triangleField;

    [XmlElement("Normal", Form = XmlSchemaForm.Unqualified)]
    public Point3DType Normal
    {
      get
      {
        return this.normalField;
      }
      set
      {
        this.normalField = value;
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

    [XmlElement("Triangle", Form = XmlSchemaForm.Unqualified)]
    public List<TriangleType> Triangle
    {
      get
      {
        return this.triangleField;
      }
      set
      {
        this.triangleField = value;
      }
    }
  }
}
