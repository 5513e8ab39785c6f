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
  public class RoofGeometryType
  {
    private double baseHeightField;
    private List<RoofSideType> roofSidesField;

    [XmlAttribute]
    public double BaseHeight
    {
      get
      {
        return this.baseHeightField;
      }
      set
      {
        this.baseHeightField = value;
      }
    }

    [XmlElement("RoofSides", Form = XmlSchemaForm.Unqualified)]
    public List<RoofSideType> RoofSides
    {
      get
      {
        return this.roofSidesField;
      }
      set
      {
        this.roofSidesField = value;
      }
    }
  }
}
