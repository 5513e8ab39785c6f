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
  public class DormerType
  {
    private DormerOptionsType dormerOptionsField;
    private RoofGeometryType geometryField;

    [XmlElement("DormerOptions", Form = XmlSchemaForm.Unqualified)]
    public DormerOptionsType DormerOptions
    {
      get
      {
        return this.dormerOptionsField;
      }
      set
      {
        this.dormerOptionsField = value;
      }
    }

    [XmlElement("Geometry", Form = XmlSchemaForm.Unqualified)]
    public RoofGeometryType Geometry
    {
      get
      {
        return this.geometryField;
      }
      set
      {
        this.geometryField = value;
      }
    }
  }
}
