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
  public class ClippPlaneType
  {
    private List<Point3DType> polygonField;
    private List<ClippPlaneHoleType> holeField;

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

    [XmlElement("Hole", Form = XmlSchemaForm.Unqualified)]
    public List<ClippPlaneHoleType> Hole
    {
      get
      {
        return this.holeField;
      }
      set
      {
        this.holeField = value;
      }
    }
  }
}
