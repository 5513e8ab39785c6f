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
  public class WallType
  {
    private string descriptionField;
    private double widthField;
    private List<Point2DType> point2DField;
    private List<OpeningType> openingField;
    private List<Object3DType> object3DField;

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
    public double Width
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

    [XmlElement("Opening", Form = XmlSchemaForm.Unqualified)]
    public List<OpeningType> Opening
    {
      get
      {
        return this.openingField;
      }
      set
      {
        this.openingField = value;
      }
    }

    [XmlElement("Object3D", Form = XmlSchemaForm.Unqualified)]
    public List<Object3DType> Object3D
    {
      get
      {
        return this.object3DField;
      }
      set
      {
        this.object3DField = value;
      }
    }
  }
}
