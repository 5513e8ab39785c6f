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
  public class RoofOptionsType
  {
    private double roofCoveringThicknessField;
    private double outerConstructionThicknessField;

    [XmlAttribute]
    public double RoofCoveringThickness
    {
      get
      {
        return this.roofCoveringThicknessField;
      }
      set
      {
        this.roofCoveringThicknessField = value;
      }
    }

    [XmlAttribute]
    public double OuterConstructionThickness
    {
      get
      {
        return this.outerConstructionThicknessField;
      }
      set
      {
        this.outerConstructionThicknessField = value;
      }
    }
  }
}
