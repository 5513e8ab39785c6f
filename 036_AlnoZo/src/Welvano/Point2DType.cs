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
  public class Point2DType
  {
    private double xField;
    private double yField;

    [XmlAttribute]
    public double X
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

    [XmlAttribute]
    public double Y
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
}
