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
  public class Object3DType
  {
    private string nameField;
    private string materialField;
    private int timberKindNumberField;
    private TimberKindType timberKindField;
    private List<Point3DType> point3DField;
    private List<SurfaceType> surfaceField;

    [XmlAttribute]
    public string Name
    {
      get
      {
        return this.nameField;
      }
      set
      {
        this.nameField = value;
      }
    }

    [XmlAttribute]
    public string Material
    {
      get
      {
        return this.materialField;
      }
      set
      {
        this.materialField = value;
      }
    }

    [XmlAttribute]
    public int TimberKindNumber
    {
      get
      {
        return this.timberKindNumberField;
      }
      set
      {
        this.timberKindNumberField = value;
      }
    }

    [XmlAttribute]
    public TimberKindType TimberKind
    {
      get
      {
        return this.timberKindField;
      }
      set
      {
        this.timberKindField = value;
      }
    }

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

    [XmlElement("Surface", Form = XmlSchemaForm.Unqualified)]
    public List<SurfaceType> Surface
    {
      get
      {
        return this.surfaceField;
      }
      set
      {
        this.surfaceField = value;
      }
    }
  }
}
