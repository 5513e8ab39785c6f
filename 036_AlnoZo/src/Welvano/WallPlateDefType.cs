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
  public class WallPlateDefType
  {
    private double thicknessField;
    private double widthField;
    private double heightField;
    private double upwoodField;

    [XmlAttribute]
    public double Thickness
    {
      get
      {
        return this.thicknessField;
      }
      set
      {
        this.thicknessField = value;
      }
    }

    [XmlAttribute]
    public double Width
    {
      get
      {
        return this.widthField;
      }
      set
      {
        this.widthField = value;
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

    [XmlAttribute]
    public double Upwood
    {
      get
      {
        return this.upwoodField;
      }
      set
      {
        this.upwoodField = value;
      }
    }
  }
}
