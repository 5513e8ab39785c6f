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
  public class RoofEdgeType
  {
    private List<Point3DType> point3DField;

    [XmlElement("Point3D", Form = XmlSchemaForm.Unqualified)]
    public List<Point3DType> Point3D
    {
      get
      {
        return this.point3DField;
      }
      set
      {
        this.point3DField = value;
      }
    }
  }
}
