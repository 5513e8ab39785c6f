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
  public class RoofWindowType
  {
    private double widthField;
    private double heightField;
    private Point2DType point2DField;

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
