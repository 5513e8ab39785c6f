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
  public class RoofPolygonType
  {
    private List<RoofEdgeType> roofEdgeField;

    [XmlElement("RoofEdge", Form = XmlSchemaForm.Unqualified)]
    public List<RoofEdgeType> RoofEdge
    {
      get
      {
        return this.roofEdgeField;
      }
      set
      {
        this.roofEdgeField = value;
      }
    }
  }
}
