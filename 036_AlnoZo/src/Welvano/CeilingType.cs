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
  public class CeilingType
  {
    private string descriptionField;
    private double floorThicknessField;
    private double bottomHeightField;
    private List<Point2DType> point2DField;

    [XmlAttribute]
    public string Description
    {
      get
      {
        return this.descriptionField;
      }
      set
      {
        this.descriptionField = value;
      }
    }

    [XmlAttribute]
    public double FloorThickness
    {
      get
      {
        return this.floorThicknessField;
      }
      set
      {
        this.floorThicknessField = value;
      }
    }

    [XmlAttribute]
    public double BottomHeight
    {
      get
      {
        return this.bottomHeightField;
      }
      set
      {
        this.bottomHeightField = value;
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
  }
}
