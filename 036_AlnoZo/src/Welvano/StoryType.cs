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
  public class StoryType
  {
    private string nameField;
    private double floorHeightField;
    private double niveauHeightField;
    private double constructionalHeightField;
    private double heightField;
    private List<WallType> wallField;
    private List<CeilingType> ceilingField;
    private List<CeilingHoleType> ceilingHoleField;
    private List<ChimneySupportType> chimneyField;
    private List<RoofType> roofField;
    private List<ClippPlaneType> clippPlaneField;
    private List<Object3DType> object3DField;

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
    public double FloorHeight
    {
      get
      {
        return this.floorHeightField;
      }
      set
      {
        this.floorHeightField = value;
      }
    }

    [XmlAttribute]
    public double NiveauHeight
    {
      get
      {
        return this.niveauHeightField;
      }
      set
      {
        this.niveauHeightField = value;
      }
    }

    [XmlAttribute]
    public double ConstructionalHeight
    {
      get
      {
        return this.constructionalHeightField;
      }
      set
      {
        this.constructionalHeightField = value;
      }
    }

    [XmlAttribute]
    public double Height
    {
      get
      {
        return this.heightField;
      }
      set
      {
        this.heightField = value;
      }
    }

    [XmlElement("Wall", Form = XmlSchemaForm.Unqualified)]
    public List<WallType> Wall
    {
      get
      {
        return this.wallField;
      }
      set
      {
        this.wallField = value;
      }
    }

    [XmlElement("Ceiling", Form = XmlSchemaForm.Unqualified)]
    public List<CeilingType> Ceiling
    {
      get
      {
        return this.ceilingField;
      }
      set
      {
        this.ceilingField = value;
      }
    }

    [XmlElement("CeilingHole", Form = XmlSchemaForm.Unqualified)]
    public List<CeilingHoleType> CeilingHole
    {
      get
      {
        return this.ceilingHoleField;
      }
      set
      {
        this.ceilingHoleField = value;
      }
    }

    [XmlElement("Chimney", Form = XmlSchemaForm.Unqualified)]
    public List<ChimneySupportType> Chimney
    {
      get
      {
        return this.chimneyField;
      }
      set
      {
        this.chimneyField = value;
      }
    }

    [XmlElement("Roof", Form = XmlSchemaForm.Unqualified)]
    public List<RoofType> Roof
    {
      get
      {
        return this.roofField;
      }
      set
      {
        this.roofField = value;
      }
    }

    [XmlElement("ClippPlane", Form = XmlSchemaForm.Unqualified)]
    public List<ClippPlaneType> ClippPlane
    {
      get
      {
        return this.clippPlaneField;
      }
      set
      {
        this.clippPlaneField = value;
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
