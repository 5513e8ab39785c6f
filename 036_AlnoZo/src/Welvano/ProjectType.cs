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
  [XmlRoot("Project", Namespace = "", IsNullable = false)]
  [DesignerCategory("code")]
  [DebuggerStepThrough]
  public class ProjectType
  {
    private List<BuildingType> buildingField;
    private List<MaterialType> materialsField;
    private string descriptionField;
    private UnitsType unitsField;
    private string versionField;
    private List<Object3DType> object3DField;

    [XmlElement("Building", Form = XmlSchemaForm.Unqualified)]
    public List<BuildingType> Building
    {
      get
      {
        return this.buildingField;
      }
      set
      {
        this.buildingField = value;
      }
    }

    [XmlElement("Material", Form = XmlSchemaForm.Unqualified)]
    public List<MaterialType> Material
    {
      get
      {
        return this.materialsField;
      }
      set
      {
        this.materialsField = value;
      }
    }

    [XmlAttribute]
    public string Description
    {
      get
      {
        return this.descriptionField;
      }
      set
      {
        this.descriptionField = value;
      }
    }

    [XmlAttribute]
    public UnitsType Units
    {
      get
      {
        return this.unitsField;
      }
      set
      {
        this.unitsField = value;
      }
    }

    [XmlAttribute]
    public string Version
    {
      get
      {
        return this.versionField;
      }
      set
      {
        this.versionField = value;
      }
    }

    [XmlElement("Object3D", Form = XmlSchemaForm.Unqualified)]
    public List<Object3DType> Object3D
    {
      get
      {
        return this.object3DField;
      }
      set
      {
        this.object3DField = value;
      }
    }
  }
}
