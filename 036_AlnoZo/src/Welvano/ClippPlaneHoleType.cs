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
  public class ClippPlaneHoleType
  {
    private List<Point3DType> polygonField;

    [XmlElement("Polygon", Form = XmlSchemaForm.Unqualified)]
    public List<Point3DType> Polygon
    {
      get
      {
        return this.polygonField;
      }
      set
      {
        this.polygonField = value;
      }
    }
  }
}
