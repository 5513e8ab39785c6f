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
  public class RoofType
  {
    private RoofGeometryType geometryField;
    private RoofOptionsType roofOptionsField;
    private TimberType timberField;
    private List<DormerType> dormerField;
    private List<RoofWindowType> roofWindowField;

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

    [XmlElement("RoofOptions", Form = XmlSchemaForm.Unqualified)]
    public RoofOptionsType RoofOptions
    {
      get
      {
        return this.roofOptionsField;
      }
      set
      {
        this.roofOptionsField = value;
      }
    }

    [XmlElement("Timber", Form = XmlSchemaForm.Unqualified)]
    public TimberType Timber
    {
      get
      {
        return this.timberField;
      }
      set
      {
        this.timberField = value;
      }
    }

    [XmlElement("Dormer", Form = XmlSchemaForm.Unqualified)]
    public List<DormerType> Dormer
    {
      get
      {
        return this.dormerField;
      }
      set
      {
        this.dormerField = value;
      }
    }

    [XmlElement("RoofWindow", Form = XmlSchemaForm.Unqualified)]
    public List<RoofWindowType> RoofWindow
    {
      get
      {
        return this.roofWindowField;
      }
      set
      {
        this.roofWindowField = value;
      }
    }
  }
}
