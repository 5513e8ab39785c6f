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
  public class OpeningType
  {
    private OpeningTypeName typeField;
    private double widthField;
    private double heightField;
    private double sillHeightField;
    private Point2DType point2DField;

    [XmlAttribute]
    public OpeningTypeName Type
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

    [XmlAttribute]
    public double Height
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

    [XmlAttribute]
    public double SillHeight
    {
      get
      {
        return this.sillHeightField;
      }
      set
      {
        this.sillHeightField = value;
      }
    }

    [XmlElement("Point2D", Form = XmlSchemaForm.Unqualified)]
    public Point2DType Point2D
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
