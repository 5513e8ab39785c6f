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
  public class RoofHeightSlopeType
  {
    private double heightField;
    private double slopeField;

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
    public double Slope
    {
      get
      {
        return this.slopeField;
      }
      set
      {
        this.slopeField = value;
      }
    }
  }
}
