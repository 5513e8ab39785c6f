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
  public class MaterialType
  {
    private string nameField;
    private string textureField;
    private double scalUField;
    private double scalVField;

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
    public string Texture
    {
      get
      {
        return this.textureField;
      }
      set
      {
        this.textureField = value;
      }
    }

    [XmlAttribute]
    public double ScalU
    {
      get
      {
        return this.scalUField;
      }
      set
      {
        this.scalUField = value;
      }
    }

    [XmlAttribute]
    public double ScalV
    {
      get
      {
        return this.scalVField;
      }
      set
      {
        this.scalVField = value;
      }
    }
  }
}
